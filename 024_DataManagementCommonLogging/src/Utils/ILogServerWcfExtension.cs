using System.Collections.Generic;

namespace DataManagement.Common.Logging.Utils
{
    /// <summary>
    /// Contract for WCF service calls; the returned properties are added to the log entry.
    /// </summary>
    public interface ILogServerWcfExtension
    {
        /// <summary>
        /// Called before a method on the asmx is invoked.
        /// </summary>
        /// <returns>
        /// Returns a Dictionary of property names and associated values.
        /// </returns>
        IDictionary<string, object> LogProperties_BeforeMethodCall();
    }
}
