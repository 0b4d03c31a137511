// Stand-in for IIS, the host of the web tier (see WebHost.csproj). Start: mono WebHost.exe
// [--port=N] [--data=folder] (the arguments override the config's Port and DataFolder; a relative --data is taken
// from the current folder). It prints what it opened, then "WebHost ready" and runs until stopped (Ctrl+C or a signal).
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Web.Hosting;

namespace WebHost
{
    class Program
    {
        static int Main(string[] args)
        {
            string address = ConfigurationManager.AppSettings["Address"] ?? "127.0.0.1";
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "8080");
            string virtualDir = ConfigurationManager.AppSettings["VirtualDirectory"] ?? "/AutodeskDM/Services";
            string dataFolder = ConfigurationManager.AppSettings["DataFolder"] ?? "data";
            foreach (string arg in args)
            {
                if (arg.StartsWith("--port=")) port = int.Parse(arg.Substring(7));
                else if (arg.StartsWith("--data=")) dataFolder = Path.GetFullPath(arg.Substring(7));
                else { Console.Error.WriteLine("usage: WebHost.exe [--port=N] [--data=folder]"); return 2; }
            }
            string binDir = AppDomain.CurrentDomain.BaseDirectory;
            dataFolder = Path.GetFullPath(Path.Combine(binDir, dataFolder));
            // The web site is the folder above bin/, as IIS would have it.
            string siteDir = Path.GetFullPath(Path.Combine(binDir, ".."));

            // Each service's listener parks a pool thread, and past its minimum Mono's pool grows slowly (without
            // this the first request waited about 100 s for a free thread).
            ThreadPool.SetMinThreads(200, 200);
            SiteHost site = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), virtualDir, siteDir);
            foreach (string line in site.Start(address, port, virtualDir, dataFolder))
                Console.WriteLine(line);
            Console.WriteLine("WebHost ready");

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            site.Stop();
            Console.WriteLine("WebHost stopped");
            return 0;
        }
    }
}
