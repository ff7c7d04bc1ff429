// Stand-in for the outside SelroTro.MotoDB error log: appends each error as one line to SVLog.txt.
using System;
using System.IO;

namespace SelroTro.MotoDB
{
    public class SVLog
    {
        public void ZapiszBlad(string method, string description, Exception ex)
        {
            File.AppendAllText("SVLog.txt", method + " " + description + " " + ex.Message + Environment.NewLine);
        }
    }
}
