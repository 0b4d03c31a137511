// Stands in for the client framework's proxy helpers (Connectivity.Proxies.Utils): pointing a service proxy at a server.
using System;
using System.Web.Services.Protocols;

namespace Connectivity.Proxies.Utils
{
    public static class ServiceExtension
    {
        /// <summary>Points the proxy at that server (host, or host:port).</summary>
        public static void InitializeService(WebClientProtocol service, string server)
        {
            service.Url = SecurityUtilities.AdjustWebMethodUrlHostName(service.Url, server);
        }
    }

    public static class SecurityUtilities
    {
        /// <summary>The address with its host (and port) replaced by the server's.</summary>
        public static string AdjustWebMethodUrlHostName(string url, string server)
        {
            Uri uri = new Uri(url);
            return uri.Scheme + "://" + server + uri.PathAndQuery;
        }
    }
}
