// Stands in for the Dynamo helper service (not in the tree) that 003's Service.ReserveDynamoHostChannel calls.
// Each reservation starts a CAD host (stubs/DynamoServiceHost) through 027's DynamoService and hands out its
// IPC channel name; the hosts stop when this program ends (Enter, or end of input).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using Connectivity.DynamoHelperServiceProxy.DynamoHelperService;

namespace DynamoHelperService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DynamoConnectionManagerService : IDynamoConnectionManagerService
    {
        private readonly List<global::DynamoService.DynamoService> m_hosts = new List<global::DynamoService.DynamoService>();

        // Every reservation gets a host of its own at once, so immediateOrFail never has to wait or fail.
        public string ReserveDynamoHostChannel(bool immediateOrFail)
        {
            string hostPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationManager.AppSettings["DynamoServiceHost"] ?? "DynamoServiceHost.exe");
            var host = new global::DynamoService.DynamoService(hostPath, Path.GetDirectoryName(hostPath), "DynamoHelperService");
            lock (m_hosts)
            {
                m_hosts.Add(host);
            }
            return host.ChannelName;
        }

        public void StopHosts()
        {
            lock (m_hosts)
            {
                m_hosts.ForEach(h => h.Dispose());
                m_hosts.Clear();
            }
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            DynamoServiceHost.SemaphoreRelay.Start();
            var service = new DynamoConnectionManagerService();
            var serviceHost = new ServiceHost(service);
            serviceHost.Open();
            foreach (var endpoint in serviceHost.Description.Endpoints)
            {
                Console.WriteLine("DynamoHelperService: listening on {0}", endpoint.Address);
            }
            Console.ReadLine();
            serviceHost.Close();
            service.StopHosts();
        }
    }
}
