// Stand-in for the server core's Connectivity.Core.SMTP: the base of the event handlers that e-mail
// event notifications. The stand-in sends no mail.
namespace Connectivity.Core.SMTP
{
    public abstract class EmailEventHandler
    {
    }
}

// Named by callers' using lines only; the class makes the namespace exist.
namespace Connectivity.Core.Configuration.Provider
{
    public static class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Extensions
{
    public static class NamespaceMarker
    {
    }
}

namespace Connectivity.Support
{
    public static class NamespaceMarker
    {
    }
}

namespace Connectivity.PlatformServices
{
    public static class NamespaceMarker
    {
    }
}

namespace Connectivity.ServerCommon
{
    public static class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Behaviors.Objects
{
    public static class NamespaceMarker
    {
    }
}
