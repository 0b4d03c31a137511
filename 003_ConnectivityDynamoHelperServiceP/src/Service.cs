using System;
using System.ServiceModel;
using Connectivity.DynamoHelperServiceProxy.DynamoHelperService;

namespace Connectivity.DynamoHelperServiceProxy
{
    public class Service
    {
        private static DynamoConnectionManagerServiceClient GetClient()
        {
            // Must match the service's binding at the fixed local endpoint: WSHttpBinding without
            // message security, as the service config gives (Mono's WCF has no secure sessions).
            var binding = new WSHttpBinding(SecurityMode.None);
            var address =
                new EndpointAddress("http://localhost:8000/DynamoHelperService/service");
            return new DynamoConnectionManagerServiceClient(binding, address);
        }

        public static string ReserveDynamoHostChannel(bool immediateOrFail)
        {
            string connectionName = null;
            DynamoConnectionManagerServiceClient client = null;
            try
            {
                client = GetClient();
                connectionName = client.ReserveDynamoHostChannel(immediateOrFail);
                // Close only after a successful call; a throw before this skips it and the catch
                // aborts instead.
                client.Close();
            }
            catch (Exception)
            {
                if (client != null)
                {
                    // Abort, not Close, because Close on a faulted channel throws and would hide
                    // the original error.
                    client.Abort();
                }

                throw;
            }
            return connectionName;
        }
    }
}
