/*
 * Serializes the GroupedInformations to JSON and saves it as a new text file in
 * Path\MailsSender\Mails, creating that folder first so the write has somewhere to go. It then
 * starts RunMailStandardConsole.exe from Path\MailsSender, unless a process with that name is
 * already running. The queued file and the external process are the only link between them.
 */
using MailServiceModelStandard.Models;
using SelroTro.MotoDB;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace RunMailService
{

    public class MailService : IMailService
    {
        public string Path { get; set; }
        string processName = "RunMailStandardConsole";
        public MailService(string path)
        {
            Path = path;
        }

        public void SendMail(GroupedInformations gi)
        {
            var informations = JsonConvert.SerializeObject(gi);

            CheckIfFolderExists();
            CreateFileWithEmailMessage(informations);
            RunMailProcess();
        }

        private void RunMailProcess()
        {
            try
            {
                var startInfo = new ProcessStartInfo(Path + "\\MailsSender\\" + processName + ".exe");
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                // ProcessName has no ".exe" suffix, so it is compared with the bare name; ToUpper
                // on both sides makes the match case-insensitive.
                var isMailProcessRunning = Process.GetProcesses().Any(a => a.ProcessName.ToUpper() == processName.ToUpper());
                if (!isMailProcessRunning)
                {
                    // Dispose only releases the Process handle, and the started program keeps
                    // running.
                    Process.Start(startInfo)?.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors from the process lookup or start are caught and logged here, so they
                // never propagate out of SendMail.
                new SVLog().ZapiszBlad("RunMailProcess", "Odpalenie procesu odpowiedzialnego za utworzenie maila", ex);
            }
        }

        private void CreateFileWithEmailMessage(string text)
        {
            // A fresh GUID gives each message its own file name, so repeated calls never overwrite
            // an earlier file.
            var guid = Guid.NewGuid().ToString();
            using (StreamWriter outputFile = new StreamWriter(Path + "\\MailsSender\\Mails\\" + guid + ".txt"))
            {
                outputFile.WriteLine(text);
            }
        }

        private void CheckIfFolderExists()
        {
            bool folderExists = Directory.Exists(Path + "\\MailsSender\\Mails");
            if (!folderExists)
            {
                Directory.CreateDirectory(Path + @"\MailsSender\Mails");
            }
        }
    }
}
