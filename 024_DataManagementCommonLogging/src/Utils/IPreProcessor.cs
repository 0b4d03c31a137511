using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;

namespace DataManagement.Common.Logging.Utils
{
    /// <summary>
    /// An instance in processing chain before an invocation is made by the go chain.
    /// </summary>
    public interface IPreProcessor
    {
        /// <summary>
        /// This instance's logic, and processing chain.
        /// </summary>
        /// <param name="msg">The message to be processed.</param>
        /// <param name="properties">If any properties need to be read out or written to.</param>
        void Process(ref IMethodCallMessage msg, Dictionary<string, object> properties);
    }
}
