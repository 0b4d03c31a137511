using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace DynamoService
{
    /// <summary>
    /// Connects to a host that is already running on a known channel name. It never starts or stops
    /// a process; disposing it only unregisters the client channel.
    /// </summary>
    public class UnattachedDynamoService : DynamoServiceBase
    {
        /// <summary>
        /// Use this constructor to connect to a host that is already listening
        /// on the given channel.
        /// </summary>
        public UnattachedDynamoService(string channelName)
        {
            RegisterCommunicationChannel(channelName);
            // Initalize is the first remote call, so a wrong or dead channel name fails here,
            // during construction.
            DynamoServerProxy.Initalize();
        }
        
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
