using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;

namespace DataManagement.Common.Logging.Utils
{
    /// <summary>
    /// A processor instance that will be in the invocation chain after an invocation it did previously but before the invocation is returned.
    /// </summary>
    public interface IPostProcessor
    {
        /// <summary>
        /// This instance's logic, and processing chain.
        /// </summary>
        /// <param name="retMsg">[ref]The original method response message (out vars, ref vars, return value)</param>
        /// <param name="callMsg">The corresponding method call.</param>
        /// <param name="properties">If any properties need to be read out or written to.</param>
        /// <remarks>Defaulting 'retMsg' value to the beginning return message's value.</remarks>
        void Process(IMethodCallMessage callMsg, ref IMethodReturnMessage retMsg, Dictionary<string, object> properties);
    }
}
