// Stand-in for the server core's Connectivity.Core.Util.ConfigServiceUtil: the web application's request
// limits, read from its configuration (system.web/httpRuntime; the framework's defaults where the host's
// config sets none).
using System;
using System.Configuration;
using System.Web.Configuration;

namespace Connectivity.Core.Util
{
    public partial class ConnectionParameter
    {
        /// <summary>The largest request accepted, in kilobytes.</summary>
        public long MaxRequestLength { get; set; }
        public TimeSpan ExecutionTimeout { get; set; }
    }

    public static partial class ConfigServiceUtil
    {
        public static ConnectionParameter GetConnectionParameter()
        {
            HttpRuntimeSection runtime = ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection ?? new HttpRuntimeSection();
            return new ConnectionParameter { MaxRequestLength = runtime.MaxRequestLength, ExecutionTimeout = runtime.ExecutionTimeout };
        }
    }
}
