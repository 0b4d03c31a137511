// Stand-in for the server's Connectivity.Server.Proxies: opening a WCF client proxy to another server's
// service (here only the sign-in service, AuthService) and running calls on it.
using System;
using System.ServiceModel;

namespace Connectivity.Server.Proxies
{
    /// <summary>No token: the call carries no session of its own (sign-in).</summary>
    public partial class NullToken
    {
    }

    public partial class ServiceContext<TClient, TService, TToken>
    {
        public ServiceContext(TClient service) { Service = service; }

        public TClient Service { get; private set; }
    }

    public partial class ServiceAccessor<TClient, TService, TToken> : IDisposable where TClient : class
    {
        TClient client;

        /// <summary>Makes a client for the service at this address and runs the action with it.</summary>
        public void Execute(string uri, Action<ServiceContext<TClient, TService, TToken>> action)
        {
            client = (TClient)Activator.CreateInstance(typeof(TClient), new BasicHttpBinding(), new EndpointAddress(uri));
            action(new ServiceContext<TClient, TService, TToken>(client));
        }

        public void Dispose()
        {
            ICommunicationObject channel = client as ICommunicationObject;
            if (channel != null && channel.State != CommunicationState.Created)
                channel.Abort();
        }
    }
}
