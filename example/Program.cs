/*
 * Sends one empty mail through a MailService built from the first argument.
 */
using MailServiceModelStandard.Models;
using RunMailService;

class Program
{
    static void Main(string[] args)
    {
        new MailService(args[0]).SendMail(new GroupedInformations());
    }
}
