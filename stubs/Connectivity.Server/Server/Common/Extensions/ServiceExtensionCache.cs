// Stand-in for the server's Connectivity.Server.Common.Extensions.ServiceExtensionCache: the server's
// service extensions (plug-ins called around the services' operations). The stand-in loads none yet.
namespace Connectivity.Server.Common.Extensions
{
    /// <summary>The server's service extensions (plug-ins called around the services' operations). The
    /// stand-in loads none.</summary>
    public partial class ServiceExtensionCache
    {
        static readonly ServiceExtensionCache instance = new ServiceExtensionCache();

        public static ServiceExtensionCache GetCacheObject() { return instance; }
    }
}
