/*
 * Defines the contract for sending mail from grouped information.
 */
using MailServiceModelStandard.Models;

namespace RunMailService
{
    public interface IMailService
    {
        void SendMail(GroupedInformations gi);
    }
}
