/*
 * Holds the client side of the IPC connection to a host. RegisterCommunicationChannel registers a
 * client channel under the given name and builds the service URL from that name. It then stores a
 * DynamoServerProxy's transparent proxy as IDynamoServer, which the DynamoServerProxy property
 * exposes and which it refuses to return until set. Dispose unregisters the channel and drops the
 * proxy at most once.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

// This class encapsulates all of the public methods that need to be exposed to the Client (i.e. the 
// Vault AddIn).  It is responsible for instantiating the rest of the DynamoService library overall.

namespace DynamoService
{
    public abstract class DynamoServiceBase : IDisposable
    {
        public const string PORTNAME = "DynamoServer";
        public const string PROTOCOLTYPE = "ipc://";

        protected IDynamoServer m_dynamoServerProxy;
        protected IChannel m_clientIpcChannel;

        private string m_channelName;
        private bool m_disposed;

        /// <exception cref="T:DynamoService.DynamoServiceException"></exception>
        public IDynamoServer DynamoServerProxy
        {
            get
            {
                // Throws instead of returning null, both before registration and after disposal
                // clears the field.
                if (m_dynamoServerProxy == null)
                {
                    throw new DynamoServiceException(Resource.E_PROXYUNINITIALIZED);
                }
                return m_dynamoServerProxy;
            }
        }

        public string ChannelName
        {
            get { return m_channelName; }
        }

        protected void RegisterCommunicationChannel(string channelName)
        {
            m_channelName = channelName;

            m_clientIpcChannel = new IpcClientChannel(
                    m_channelName,
                    new BinaryClientFormatterSinkProvider());

            // Registration is process-wide, which is how the DynamoServerProxy constructor finds
            // this channel in ChannelServices.RegisteredChannels when it creates its message sink.
            ChannelServices.RegisterChannel(m_clientIpcChannel, false);

            // ipc://PortName/DynamoServer
            string svcUrl = BuildServiceUrl(m_channelName);

            // Returns an uninitialized proxy object.
            DynamoServerProxy dynamoServerProxyObj = GetDynamoServerProxy(svcUrl);

            m_dynamoServerProxy = (IDynamoServer) dynamoServerProxyObj.GetTransparentProxy();

            if (m_dynamoServerProxy == null)
            {
                throw new DynamoServiceException(String.Format(Resource.E_DYNAMOSERVICECHANNELUNAVAILABLE, svcUrl));
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // m_disposed makes repeated calls do nothing. It is set only when cleanup completes or
            // a RemotingException is caught; when a wrapped exception is thrown, it stays false.
            if (!m_disposed)
            {
                if (disposing)
                {
                    // Clean up any managed objects here...
                    try
                    {
                        if (m_clientIpcChannel != null)
                        {
                            ChannelServices.UnregisterChannel(m_clientIpcChannel);
                            m_clientIpcChannel = null;
                        }
                        if (m_dynamoServerProxy != null)
                        {
                            m_dynamoServerProxy = null;
                        }
                    }
                    catch (RemotingException)
                    {
                        // don't log
                        m_dynamoServerProxy = null;
                        // A RemotingException from unregistering still drops both references, and
                        // the object then counts as disposed.
                        m_clientIpcChannel = null;
                    }
                    catch (Exception ex)
                    {
                        throw new DynamoServiceException(Resource.E_DISPOSEERROR, ex);
                    }
                }
                m_disposed = true;
            }
        }


        private string BuildServiceUrl(string channelName)
        {
            return PROTOCOLTYPE + channelName + "/" + PORTNAME;
        }

        private DynamoServerProxy GetDynamoServerProxy(string url)
        {
            Type dynamoServerType = typeof(IDynamoServer);

            // The proxy constructor throws if no registered sender channel can create a message
            // sink for url.
            return new DynamoServerProxy(dynamoServerType,url);
        }



    }
}
