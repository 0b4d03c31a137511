using System.Collections.Generic;

using System.Web.Services.Protocols;

namespace DataManagement.Common.Logging.Utils
{
    /// <summary>
    /// Contract for ASP.NET web service client calls; implementations read the outgoing SOAP
    /// message to build log properties.
    /// </summary>
    public interface ILogClientWseExtension
    {
        /// <summary>
        /// Called before a method on the asmx is invoked.
        /// </summary>
        /// <param name="message">The input info.</param>
        /// <returns>
        /// Returns a Dictionary of property names and associated values.
        /// </returns>
        IDictionary<string, object> LogProperties_BeforeMethodCall(SoapMessage message);
    }
}
