using System.Collections.Generic;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The interface for modal that can persist property list
    /// </summary>
    public interface IPersistentObject
    {
        ///<summary>
        /// Load property list 
        /// </summary>
        /// <param name="serviceName">The service name</param>
        /// <returns>Column list</returns>
        List<long> LoadProperties(string serviceName);

        /// <summary>
        /// Load property list 
        /// </summary>
        /// <returns>Column list</returns>
        List<long> LoadProperties();
    }
}
