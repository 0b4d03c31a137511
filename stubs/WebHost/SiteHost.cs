// Stand-in for IIS (see WebHost.csproj): the part that runs inside the web application's domain, made by
// System.Web.Hosting.ApplicationHost. It starts the application as IIS would (its first request runs
// Global.Application_Start), opens a ServiceHost for every service class of the web-tier assemblies and
// passes every other request under the virtual directory (the .aspx pages) to System.Web's HttpRuntime.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Web;

namespace WebHost
{
    public class SiteHost : MarshalByRefObject
    {
        readonly List<ServiceHost> hosts = new List<ServiceHost>();
        HttpListener pages;
        string prefix;

        public override object InitializeLifetimeService() { return null; }

        public string[] Start(string address, int port, string virtualDir, string dataFolder)
        {
            List<string> opened = new List<string>();
            Connectivity.Server.Storage.Store.Open(dataFolder);
            opened.Add("data folder " + dataFolder);

            prefix = "http://" + address + ":" + port + virtualDir.TrimEnd('/') + "/";
            pages = new HttpListener();
            pages.Prefixes.Add(prefix);
            pages.Start();
            new Thread(ServePages) { IsBackground = true, Name = "pages" }.Start();

            // The application starts with its first request, as under IIS: this runs Global.Application_Start.
            using (WebClient client = new WebClient())
            {
                try { client.DownloadString(prefix); }
                catch (WebException) { }
            }
            opened.Add("application started " + prefix);

            foreach (Type type in ServiceClasses())
            {
                string path = type.Namespace.Length > "Connectivity.Web.Services".Length
                    ? type.Namespace.Substring("Connectivity.Web.Services.".Length).Replace('.', '/') + "/" : "";
                Uri uri = new Uri(prefix + path + type.Name + ".svc");
                ServiceHost host = new ServiceHost(type, uri);
                foreach (Type contract in Contracts(type))
                {
                    ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
                    // Mono's WCF reads [XmlSerializerFormat] only from interfaces; these contracts are classes.
                    if (contract.IsDefined(typeof(XmlSerializerFormatAttribute), false))
                        foreach (OperationDescription operation in endpoint.Contract.Operations)
                            if (operation.Behaviors.Find<XmlSerializerOperationBehavior>() == null)
                                operation.Behaviors.Add(new XmlSerializerOperationBehavior(operation));
                    foreach (OperationDescription operation in endpoint.Contract.Operations)
                        Connectivity.Server.Common.Extensions.SoapHeaders.Apply(operation);
                }
                // Mono's HTTP listener gives out one channel at a time; a second accept would only park a pool thread.
                host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 1 });
                host.Open();
                hosts.Add(host);
                opened.Add("service " + type.FullName + " " + uri);
            }
            // Each listener waits for requests on a pool thread, and Mono's pool adds at most 10 threads a second:
            // ask every service once, so that the first call after "WebHost ready" does not wait for them.
            using (WebClient client = new WebClient())
                foreach (ServiceHost host in hosts)
                {
                    try { client.DownloadString(host.BaseAddresses[0]); }
                    catch (WebException) { }
                }
            foreach (string page in Directory.GetFiles(HttpRuntime.AppDomainAppPath, "*.aspx", SearchOption.AllDirectories))
                opened.Add("page " + prefix + page.Substring(HttpRuntime.AppDomainAppPath.Length).TrimStart('/').Replace('\\', '/'));
            return opened.ToArray();
        }

        /// <summary>The concrete classes of the web-tier assemblies (bin/Connectivity.Web*.dll) that are
        /// service contracts or implement one.</summary>
        static IEnumerable<Type> ServiceClasses()
        {
            foreach (string file in Directory.GetFiles(HttpRuntime.BinDirectory, "Connectivity.Web*.dll").OrderBy(f => f))
                foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes().OrderBy(t => t.FullName))
                    if (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && Contracts(type).Any())
                        yield return type;
        }

        static IEnumerable<Type> Contracts(Type type)
        {
            if (type.IsDefined(typeof(ServiceContractAttribute), false))
                return new[] { type };
            return type.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false));
        }

        void ServePages()
        {
            while (pages.IsListening)
            {
                HttpListenerContext context;
                try { context = pages.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        void Serve(HttpListenerContext context)
        {
            try
            {
                WorkerRequest request = new WorkerRequest(context, prefix);
                HttpRuntime.ProcessRequest(request);
                request.Done.WaitOne(TimeSpan.FromMinutes(5));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                context.Response.Abort();
            }
        }

        public void Stop()
        {
            foreach (ServiceHost host in hosts)
                host.Abort();
            pages.Close();
        }
    }
}
