/*
 * Declares a sealed EmailEventHandler subclass that adds no members of its own.
 */
using Connectivity.Core.Configuration.Provider;
using Connectivity.Core.EventMonitor;
using Connectivity.Core.Exceptions;
using Connectivity.Core.SMTP;

namespace Connectivity.Web.Core.Services
{
    public sealed class EventEmailHandler_Entity : EmailEventHandler
    {
    }
}
