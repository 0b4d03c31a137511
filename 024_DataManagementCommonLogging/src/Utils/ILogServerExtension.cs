using System.Collections.Generic;
using System.Web.Services.Protocols;

namespace DataManagement.Common.Logging.Utils
{
    /// <summary>
    /// Contract for server-side web service logging that adds properties after deserialization.
    /// </summary>
    public interface ILogServerExtension
    {
        /// <summary>
        /// Expected to throw when the implementation cannot be used in the current host.
        /// </summary>
        void ValidateCompatibility();

        /// <summary>
        /// Scross the returned props from the called methods in the Consumer and apply the props to the LogMessage
        /// </summary>
        /// <param name="message">Holds the serialized object (not necessary the final version of what the LogMessage will look like).</param>
        /// <returns>
        /// Returns a Dictionary od properties that shuold be attached to the LogMessage.
        /// </returns>
        Dictionary<string, object> AfterDeserializeLogProperties(SoapMessage message);
    }
}
