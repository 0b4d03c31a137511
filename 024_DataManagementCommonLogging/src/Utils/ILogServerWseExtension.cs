using System.Collections.Generic;

using System.Web.Services.Protocols;

namespace DataManagement.Common.Logging.Utils
{
    /// <summary>
    /// Contract for ASP.NET web service server calls; implementations read the incoming SOAP
    /// message to build log properties.
    /// </summary>
    public interface ILogServerWseExtension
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
