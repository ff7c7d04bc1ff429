/*
 * Tests that MailService queues each mail as a file under MailsSender/Mails and starts the
 * RunMailStandardConsole sender once. When the sender is not present, the tests expect the mail to
 * stay queued and a RunMailProcess entry in SVLog.txt.
 */
using MailServiceModelStandard.Models;
using RunMailService;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

public class MailServiceTests
{
    static string NewBaseFolder()
    {
        // Waits for any sender left from an earlier test, so the single-process check starts from
        // zero.
        while (Process.GetProcessesByName("RunMailStandardConsole").Length > 0)
            Thread.Sleep(200);
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    }

    [Fact]
    public void SendMailQueuesEachMailAndStartsOneSender()
    {
        var baseFolder = NewBaseFolder();
        Directory.CreateDirectory(Path.Combine(baseFolder, "MailsSender"));
        File.Copy("RunMailStandardConsole.exe", Path.Combine(baseFolder, "MailsSender", "RunMailStandardConsole.exe"));
        var service = new MailService(baseFolder);
        service.SendMail(new GroupedInformations());
        service.SendMail(new GroupedInformations());
        var mails = Directory.GetFiles(Path.Combine(baseFolder, "MailsSender", "Mails"));
        Assert.Equal(2, mails.Length);
        Assert.All(mails, mail => Assert.Equal("{}", File.ReadAllText(mail).Trim()));
        // Two SendMail calls must still leave only one sender running.
        Assert.Single(Process.GetProcessesByName("RunMailStandardConsole"));
    }

    [Fact]
    public void SendMailLogsAndKeepsTheMailWhenTheSenderCannotStart()
    {
        var baseFolder = NewBaseFolder();
        // Clearing the log first means the check below sees only this run's entries.
        File.Delete("SVLog.txt");
        new MailService(baseFolder).SendMail(new GroupedInformations());
        Assert.Single(Directory.GetFiles(Path.Combine(baseFolder, "MailsSender", "Mails")));
        Assert.Contains("RunMailProcess", File.ReadAllText("SVLog.txt"));
    }
}
