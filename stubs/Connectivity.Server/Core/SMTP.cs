// Stand-in for the server core's Connectivity.Core.SMTP: the base of the event handlers that e-mail
// event notifications. The stand-in sends no mail.
namespace Connectivity.Core.SMTP
{
    public abstract partial class EmailEventHandler
    {
    }
}
