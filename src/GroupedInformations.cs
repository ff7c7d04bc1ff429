/*
 * An empty mail model; the tests expect it to serialize as {}.
 */
namespace MailServiceModelStandard.Models
{
    public class GroupedInformations
    {
    }
}
