using System;
using System.Collections;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Reflection;

namespace DynamoService
{
    /// <summary>
    /// Custom RealProxy that forwards every call directly to the sink of the registered IPC client
    /// channel. It also strips logical call context data from each message before it is sent.
    /// </summary>
    internal class DynamoServerProxy : RealProxy
    {
        private IMessageSink m_messageSink;
        private string m_objectURI = string.Empty;

        public DynamoServerProxy(Type proxyType, string url)
               : base(proxyType)
        {
            // Find a supported message sink with which this proxy can communicate 
            // with the server.
            IChannel[] registeredChannels =
                ChannelServices.RegisteredChannels;

            for (int i = 0;
                i < registeredChannels.Length; i++)
            {
                IChannel channel = registeredChannels[i];
                IChannelSender channelSender =
                    channel as IChannelSender;

                if (channelSender != null)
                {
                    m_messageSink =
                        channelSender.CreateMessageSink(
                        url, null, out m_objectURI);

                    if (m_messageSink != null)
                    {
                        break;
                    }
                }
            }

            if (m_messageSink == null)
            {
                throw (new Exception
                    ("A supported channel could not be found at: " + url));
            }
        }

        public override IMessage Invoke(IMessage msg)
        {
            SanitizeCallContext(ref msg);

            // The sink routes a message by __Uri. Setting it to the object URI parsed from the URL
            // directs the call to the DynamoServer endpoint.
            msg.Properties["__Uri"] = m_objectURI;
          
            return m_messageSink.SyncProcessMessage(msg);
        }

        // HACK: There is a problem using custom real proxies with the remoting infrastructure. 
        // 		 When using a custom real proxy, if __CallContext property is still set on the calling thread
        //		 the MethodCall constructor will fail giving a rather cryptic error message: 'The logical call context is corrupt'.
        // 		  Calling CallContext.FreeNamedDataSlot clears the slot properly but since we don't know what store is used to
        //		 support __CallContext that call will succeed in clearing the value but will leave the data in store that was already
        //		 retrieved creating a snapshot of it.
        private void SanitizeCallContext(ref IMessage msg)
        {
            var callContext = msg.Properties["__CallContext"] as LogicalCallContext;
      
            if (callContext == null)
            {
                return;
            }

            // The context is cloned so that slots are freed on a copy, not on the caller's thread
            // context. Datastore is a non-public member found by reflection; if it is renamed,
            // prop becomes null and this call throws.
            var data = (LogicalCallContext) callContext.Clone();
          
            PropertyInfo prop = typeof (LogicalCallContext).GetProperty("Datastore", BindingFlags.NonPublic | BindingFlags.Instance);
          
            var datastore = (Hashtable) prop.GetValue(data, null);
          
            // The keys are copied into an array first, because FreeNamedDataSlot modifies the
            // table being enumerated.
            foreach (var key in datastore.Keys.Cast<string>().ToArray())
            {
                data.FreeNamedDataSlot(key);
            }

            msg.Properties["__CallContext"] = data;
        }
    }
}
