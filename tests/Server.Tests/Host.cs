/*
 * Starts the WebHost server under mono as a child process and talks SOAP to it for the tests. The
 * constructor picks a free loopback port, launches the newest WebHost.exe found above the test
 * sources, and blocks until the server prints its ready line. Dispose stops the process and
 * deletes its data folder. Call and CallAction build a SOAP 1.1 envelope from name/value pairs,
 * post it, keep the reply's headers for ReplyTicket, and turn an HTTP error reply into a
 * SoapFault.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests
{
    /// <summary>The server as the README starts it: mono WebHost.exe, here on a free loopback port and an
    /// empty data folder of its own.</summary>
    public class Host : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// Collects stdout and stderr lines, which arrive on other threads, so every access takes a
        /// lock.
        /// </summary>
        readonly StringBuilder output = new StringBuilder();
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "server-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string BaseUri;

        public Host()
        {
            int port;
            // Listening on port 0 lets the system pick a free port. The listener is stopped so
            // that the server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUri = "http://127.0.0.1:" + port + "/AutodeskDM/Services/";

            process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + FindWebHost() + "\" --port=" + port + " --data=\"" + DataFolder + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            ManualResetEvent ready = new ManualResetEvent(false);
            // Only the exact stdout line "WebHost ready" releases the constructor. Every line is
            // also kept for the error message.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); if (e.Data == "WebHost ready") ready.Set(); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Waits up to three minutes for the ready line. On timeout the process is killed and
            // the collected output goes into the exception.
            if (!ready.WaitOne(TimeSpan.FromMinutes(3)))
            {
                Dispose();
                throw new Exception("WebHost did not start:\n" + Output);
            }
        }

        public string Output { get { lock (output) return output.ToString(); } }

        /// <summary>The newest stubs/WebHost build, found above this file's folder (where it was built).</summary>
        static string FindWebHost([System.Runtime.CompilerServices.CallerFilePath] string source = null)
        {
            // CallerFilePath gives this source file's path at compile time, so the search climbs
            // from the test sources' folder until it reaches a folder holding stubs/WebHost.
            string dir = Path.GetDirectoryName(source);
            while (dir != null && !Directory.Exists(Path.Combine(dir, "stubs", "WebHost")))
                dir = Path.GetDirectoryName(dir);
            string bin = Path.Combine(dir, "stubs", "WebHost", "bin");
            // Of all builds under bin, the most recently written WebHost.exe is used.
            return Directory.GetFiles(bin, "WebHost.exe", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTimeUtc).First();
        }

        public void Dispose()
        {
            // Kills the process only if it is still running, then waits up to 10 seconds.
            // InvalidOperationException, as thrown when no process is associated, is ignored.
            try { if (!process.HasExited) process.Kill(); process.WaitForExit(10000); } catch (InvalidOperationException) { }
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }

        /// <summary>Calls an operation over SOAP 1.1 and returns its response element; a fault throws.</summary>
        public XElement Call(string path, string ns, string operation, string ticket, params object[] parameters)
        {
            // The SOAPAction is the namespace followed directly by the operation name.
            return CallAction(path, ns, ns + operation, operation, ticket, parameters);
        }

        public XElement CallAction(string path, string ns, string action, string operation, string ticket, params object[] parameters)
        {
            XNamespace s = "http://schemas.xmlsoap.org/soap/envelope/", n = ns;
            XElement body = new XElement(n + operation);
            // Parameters alternate element name and value, so their count must be even. A null
            // value gives an empty element.
            for (int i = 0; i < parameters.Length; i += 2)
                body.Add(new XElement(n + (string)parameters[i], parameters[i + 1]));
            // With no ticket, the null content is skipped and the envelope has no Header.
            XElement envelope = new XElement(s + "Envelope",
                ticket == null ? null : new XElement(s + "Header", new XElement(n + "SecurityHeader", new XElement(n + "Ticket", ticket))),
                new XElement(s + "Body", body));
            // Cleared first, so a call that throws leaves no headers from an earlier reply.
            Headers = null;
            string reply;
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"" + action + "\"";
                try
                {
                    reply = client.UploadString(BaseUri + path, envelope.ToString());
                }
                catch (WebException e) when (e.Response != null)
                {
                    // Only errors that carry a response become a SoapFault built from the reply
                    // body. Others, such as a refused connection, propagate as WebException.
                    using (StreamReader r = new StreamReader(e.Response.GetResponseStream()))
                        throw new SoapFault(XDocument.Parse(r.ReadToEnd()));
                }
            }
            XDocument doc = XDocument.Parse(reply);
            Headers = doc.Root.Element(s + "Header");
            // The operation's response element is the first child of Body.
            return doc.Root.Element(s + "Body").Elements().First();
        }

        /// <summary>The SOAP headers of the last reply.</summary>
        public XElement Headers { get; private set; }

        /// <summary>The ticket of the SecurityHeader of the last reply.</summary>
        public string ReplyTicket
        {
            // Finds Ticket by local name at any depth, whatever its namespace. Returns null when
            // the last reply had no header or no ticket.
            get { return Headers?.Descendants().FirstOrDefault(e => e.Name.LocalName == "Ticket")?.Value; }
        }

        public string Get(string pathAndQuery, out string contentType, out string disposition)
        {
            using (WebClient client = new WebClient())
            {
                string text = client.DownloadString(BaseUri + pathAndQuery);
                contentType = client.ResponseHeaders["Content-Type"];
                disposition = client.ResponseHeaders["content-disposition"];
                return text;
            }
        }
    }

    public class SoapFault : Exception
    {
        public SoapFault(XDocument fault) : base(fault.ToString())
        {
            // Matches any element with local name errorcode at any depth. Its text must parse as
            // an int.
            XElement code = fault.Descendants().FirstOrDefault(e => e.Name.LocalName == "errorcode");
            Code = code == null ? -1 : int.Parse(code.Value);
        }

        /// <summary>The server's error code (sl:errorcode), -1 when the fault has none.</summary>
        public int Code { get; private set; }
    }

    /// <summary>
    /// With ICollectionFixture, xUnit builds one Host for all classes in the "host" collection and
    /// disposes it after they finish.
    /// </summary>
    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<Host> { }
}
