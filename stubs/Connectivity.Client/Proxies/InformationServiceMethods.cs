// Stands in for the client framework's information service calls (Connectivity.Proxies.Information).
using Autodesk.Connectivity.WebServices;
using Connectivity.Proxies.Utils;

namespace Connectivity.Proxies.Information
{
    public static class InformationServiceMethods
    {
        /// <summary>The information service of that server.</summary>
        public static InformationService GetService(string server)
        {
            InformationService service = new InformationService();
            ServiceExtension.InitializeService(service, server);
            return service;
        }
    }
}
