/*
 * Exercises the logging library end to end, with one fresh application domain per test. Config
 * builds the configuration text and Run writes it into a new temporary folder. Run then creates
 * the domain and makes a Scenario proxy inside it, so every log call happens in that domain under
 * its own settings. Each scenario logs and then polls messages.log, the dispatch listener's file,
 * until a marker line appears, and returns the text. The tests split that text into lines and
 * check severities, categories, block ids, arguments and masking.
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
using System.Web.Services;
using System.Web.Services.Protocols;
using DataManagement.Common.Logging;
using DataManagement.Common.Logging.Utils;
using Xunit;

namespace Logging.Tests
{
    /// <summary>
    /// Each test runs in its own application domain with its own config file, because the logger
    /// reads its appSettings and the Enterprise Library section once per domain.
    /// </summary>
    public class LoggingTests
    {
        /// <summary>
        /// Builds the domain's config: enabled goes into the Enabled appSetting and destination
        /// into the dispatch listener. switchValue applies only to the General category, while
        /// WebServiceCall always lets All through. The values are pasted unescaped into
        /// single-quoted attributes, so they must not contain a single quote.
        /// </summary>
        static string Config(string enabled, string destination, string serviceMachine = "", string switchValue = "All")
        {
            return @"<?xml version='1.0'?>
<configuration>
  <configSections>
    <section name='loggingConfiguration' type='Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings, Microsoft.Practices.EnterpriseLibrary.Logging' />
  </configSections>
  <appSettings>
    <add key='DataManagement.Common.Logging.Enabled' value='" + enabled + @"' />
    <add key='DataManagement.Common.Logging.ServiceMachine' value='" + serviceMachine + @"' />
  </appSettings>
  <loggingConfiguration>
    <listeners>
      <add name='Dispatch' type='DataManagement.Common.Logging.TraceListener.MessageDispatchListener, DataManagement.Common.Logging'
           dispatchDestination='" + destination + @"' dispatchLogFileName='messages.log' dispatchLogFileCreation='New' />
    </listeners>
    <categorySources>
      <add name='General' switchValue='" + switchValue + @"'><listeners><add name='Dispatch' /></listeners></add>
      <add name='WebServiceCall' switchValue='All'><listeners><add name='Dispatch' /></listeners></add>
    </categorySources>
  </loggingConfiguration>
</configuration>";
        }

        /// <summary>
        /// Runs the scenario in a new domain whose config is the given text and whose current
        /// folder is a new temporary folder, and returns what it returns.
        /// </summary>
        static string Run(string config, Func<Scenario, string> scenario)
        {
            // The "N" format gives the Guid as 32 hex digits with no hyphens, so every run gets
            // its own folder name.
            string folder = Path.Combine(Path.GetTempPath(), "logging-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "app.config"), config);
            // ApplicationBase is the current base directory, so the new domain loads the same test
            // and logging assemblies; only its config file differs.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.Combine(folder, "app.config") };
            var domain = AppDomain.CreateDomain("logging-test", null, setup);
            try
            {
                // Scenario derives from MarshalByRefObject, so this returns a proxy, and every
                // call made through it runs inside the new domain. The returned strings come back
                // by value.
                var instance = (Scenario)domain.CreateInstanceAndUnwrap(typeof(Scenario).Assembly.FullName, typeof(Scenario).FullName);
                // Must come before the scenario, because WaitForFile reads messages.log by a
                // relative path.
                instance.SetFolder(folder);
                return scenario(instance);
            }
            finally
            {
                // Runs even when the scenario throws; the domain is unloaded before its folder is
                // removed.
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        static string[] Lines(string text)
        {
            // Splitting on '\n' and trimming '\r' handles both line endings, e.g. "a\r\nb\n" gives
            // ["a", "b"].
            return text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
        }

        [Fact]
        public void Enabled_ErrorWarningAndInformationReachTheFileOutput()
        {
            var lines = Lines(Run(Config("1", "ToFile"), s => s.LogBasics()));

            Assert.Contains(lines, l => l.Contains("Message Error General/ \"an error\""));
            Assert.Contains(lines, l => l.Contains("Message Warning General/ \"a warning\""));
            // The property dictionary is written on the same line as the message, after a "| "
            // separator.
            Assert.Contains(lines, l => l.Contains("Message Information General/ \"some information\"") && l.Contains("| Answer=42"));
        }

        [Theory]
        [InlineData("0")]
        [InlineData("DebugOnly")]
        public void Disabled_NothingIsLogged(string enabled)
        {
            // Both "0" and "DebugOnly" must switch logging off completely: IsLoggingEnabled
            // returns false and the file is never created.
            Assert.Equal("enabled=False file=False", Run(Config(enabled, "ToFile"), s => s.LogBasicsWhenDisabled()));
        }

        [Fact]
        public void SourceLevel_DropsSeveritiesItDoesNotLetThrough()
        {
            // A Warning switch on General lets Error and Warning through and drops Information.
            var text = Run(Config("1", "ToFile", switchValue: "Warning"), s => s.LogBasics());

            Assert.Contains("\"an error\"", text);
            Assert.Contains("\"a warning\"", text);
            Assert.DoesNotContain("\"some information\"", text);
        }

        [Fact]
        public void TimedBlocks_NestAndClose()
        {
            var lines = Lines(Run(Config("1", "ToFile"), s => s.NestedBlocks()));

            // The inner block's begin line must name the outer block's Id as its ParentId. A
            // message inside the inner block must name the inner Id.
            string outerId = Id(lines.Single(l => l.Contains("Begin Information General/Test \"outer\"")));
            string innerBegin = lines.Single(l => l.Contains("Begin Information General/Test \"inner\""));
            string innerId = Id(innerBegin);
            Assert.Contains("ParentId=" + outerId, innerBegin);
            Assert.Contains("ParentId=" + innerId, lines.Single(l => l.Contains("\"inside inner\"")));
            Assert.Contains(lines, l => l.Contains("End Information General Id=" + innerId));
            // The outer block was ended with TraceEventType.Warning, so its End line carries that
            // severity instead of the begin's Information.
            Assert.Contains(lines, l => l.Contains("End Warning General Id=" + outerId));
            // Once both blocks are closed, a message has no parent again.
            Assert.DoesNotContain("ParentId", lines.Single(l => l.Contains("\"after blocks\"")));
        }

        [Fact]
        public void TimedBlock_WhoseEndIsFilteredOut_StillCloses()
        {
            // Warning lets the Error begin through but not the end (tested at the default severity).
            var lines = Lines(Run(Config("1", "ToFile", switchValue: "Warning"), s => s.BlockWithFilteredEnd()));

            // The End line itself is filtered out, but the message logged afterwards has no
            // ParentId, which shows the block was still removed from the nesting.
            Assert.Contains(lines, l => l.Contains("Begin Error General/Test \"block\""));
            Assert.DoesNotContain("ParentId", lines.Single(l => l.Contains("\"after block\"")));
        }

        [Fact]
        public void WcfOutput_ReachesTheReceiverOnLoopback()
        {
            int port = FreePort();
            // The dispatch destination is "address:port,key"; the receiver inside the scenario
            // listens on the same port with the same key.
            var text = Run(Config("1", "ToReceptionService", "127.0.0.1:" + port + ",TestKey"), s => s.SendToReceiver(port, "TestKey"));

            Assert.Contains("Message Error General/ \"an error\"", text);
            Assert.Contains("Message Information General/ \"some information\"", text);
        }

        [Fact]
        public void MethodLogging_LogsArgumentsAndReturnValue()
        {
            var lines = Lines(Run(Config("1", "ToFile"), s => s.CallLoggedMethod()));

            string begin = lines.Single(l => l.Contains("Begin Information General/Adder \"Add\""));
            // Method arguments are logged as "[name] value" pairs joined by ';'.
            Assert.Contains("InArgs=[a] 2;[b] 3", begin);
            Assert.Contains(lines, l => l.Contains("End Information General Id=" + Id(begin)) && l.Contains("Return=5"));
        }

        [Fact]
        public void SoapClientCall_MasksPasswordParameters()
        {
            var lines = Lines(Run(Config("1", "ToFile"), s => s.CallWebService(FreePort())));

            string begin = lines.Single(l => l.Contains("Begin Information WebServiceCall/AuthProxy \"Login\""));
            // The parameter named userPassword is shown as <hidden>, and its value "secret" must
            // appear nowhere in the file.
            Assert.Contains("InArgs=[userName] bob;[userPassword] <hidden>", begin);
            Assert.DoesNotContain("secret", string.Join("\n", lines));
            // The SOAP client extension writes ReturnValue= on the End line, while method logging
            // writes Return=.
            Assert.Contains(lines, l => l.Contains("End Information WebServiceCall Id=" + Id(begin)) && l.Contains("ReturnValue=welcome bob"));
        }

        static string Id(string line)
        {
            // Returns the text after the first space-separated token that begins with "Id=".
            // ParentId= tokens do not match, e.g. "... Id=7 ParentId=3" gives "7". Throws if the
            // line has no Id.
            return line.Split(' ').First(p => p.StartsWith("Id=")).Substring(3);
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once so
            // the caller can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// The jobs, run inside the test's own domain.
    /// </summary>
    public class Scenario : MarshalByRefObject
    {
        public void SetFolder(string folder)
        {
            Directory.SetCurrentDirectory(folder);
        }

        /// <summary>
        /// The logger writes on a timer and the dispatcher on another, so the file is read once
        /// the expected line is there (or after a few seconds).
        /// </summary>
        static string WaitForFile(string expected)
        {
            // At most 100 polls of 100 ms each, so about ten seconds before giving up.
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(100);
                if (File.Exists("messages.log"))
                {
                    // Sharing ReadWrite and Delete lets the file be read while the listener still
                    // has it open for writing.
                    using (var reader = new StreamReader(new FileStream("messages.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    {
                        string text = reader.ReadToEnd();
                        if (text.Contains(expected))
                        {
                            return text;
                        }
                    }
                }
            }
            // After the timeout, whatever is there, or an empty string, is returned, so the test's
            // assertions report what is missing.
            return File.Exists("messages.log") ? File.ReadAllText("messages.log") : string.Empty;
        }

        public string LogBasics()
        {
            Logger.LogError("an error");
            Logger.LogWarning("a warning");
            Logger.LogInformation("some information", new Dictionary<string, object> { { "Answer", 42 } });
            // "last" is an Error, so it passes the Warning switch as well; it therefore works as
            // the end marker both in the basic test and in the source-level test.
            Logger.LogError("last");
            return WaitForFile("\"last\"");
        }

        public string LogBasicsWhenDisabled()
        {
            Logger.LogError("an error");
            Logger.LogInformation("some information");
            // There is no line to wait for here, so a fixed second is given to both timers before
            // the result is read.
            Thread.Sleep(1000);
            return "enabled=" + Logger.IsLoggingEnabled() + " file=" + File.Exists("messages.log");
        }

        public string NestedBlocks()
        {
            // The outer block is opened by hand, and its returned handle is passed to
            // LogMessageEnd later. The inner block ends when the using statement disposes it.
            var outer = Logger.LogMessageBegin("General", "Test", "outer", TraceEventType.Information, 1);
            using (new LogMessageBeginAndEnd("General", "Test", "inner", TraceEventType.Information, 1, null))
            {
                Logger.LogInformation("inside inner");
            }
            Logger.LogMessageEnd(outer, "outer done", TraceEventType.Warning);
            Logger.LogInformation("after blocks");
            return WaitForFile("\"after blocks\"");
        }

        public string BlockWithFilteredEnd()
        {
            // Begins at Error, which a Warning switch lets through; the end is logged at the
            // default severity and is filtered out.
            using (new LogMessageBeginAndEnd("General", "Test", "block", TraceEventType.Error, 1, null))
            {
            }
            Logger.LogError("after block");
            return WaitForFile("\"after block\"");
        }

        public string SendToReceiver(int port, string key)
        {
            var received = new StringWriter();
            using (new MessageReceptionService.Receiver(received).Open(port, key))
            {
                Logger.LogError("an error");
                Logger.LogInformation("some information");
                // Polls up to 100 times, 100 ms apart, until the second message has reached the
                // writer; the receiver is then closed before the text is read.
                for (int i = 0; i < 100 && !received.ToString().Contains("some information"); i++)
                {
                    Thread.Sleep(100);
                }
            }
            return received.ToString();
        }

        public string CallLoggedMethod()
        {
            // Under Mono, new Adder().Add(...) calls the object directly, past its context.
            var adder = new Adder();
            adder.Add(2, 3);
            return WaitForFile("Return=5");
        }

        public string CallWebService(int port)
        {
            // The listener accepts exactly one request, which AnswerLogin handles; its root prefix
            // also matches the proxy's /auth path.
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            try
            {
                server.BeginGetContext(AnswerLogin, server);
                // Read the logging settings before the web services configuration is loaded: under
                // Mono that swaps in a configuration that reads the program's file, not this domain's.
                Logger.LogInformation("calling Login");
                // Sends the SOAP call through the LogClient extension; WaitForFile then waits for
                // the End line that carries ReturnValue=.
                new AuthProxy { Url = "http://127.0.0.1:" + port + "/auth" }.Login("bob", "secret");
                return WaitForFile("ReturnValue=");
            }
            finally
            {
                server.Close();
            }
        }

        /// <summary>
        /// Answers one Login request with "welcome " and the user name it carries.
        /// </summary>
        static void AnswerLogin(IAsyncResult ar)
        {
            var context = ((HttpListener)ar.AsyncState).EndGetContext(ar);
            string request = new StreamReader(context.Request.InputStream).ReadToEnd();
            // Reads the userName element in the urn:test namespace; Single throws unless the
            // request carries exactly one.
            string user = System.Xml.Linq.XDocument.Parse(request).Descendants("{urn:test}userName").Single().Value;
            // The reply echoes the name, so "bob" comes back as "welcome bob", which is what the
            // test expects on the End line.
            var body = Encoding.UTF8.GetBytes("<?xml version='1.0'?><soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body>"
                + "<LoginResponse xmlns='urn:test'><LoginResult>welcome " + user + "</LoginResult></LoginResponse></soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// As a ContextBoundObject carrying the Logging attribute, Adder has its calls pass through its
    /// context, where the LogMethod attribute on Add causes Begin and End lines to be written under
    /// General/Adder.
    /// </summary>
    [Logging]
    public class Adder : ContextBoundObject
    {
        [LogMethod("General", "Adder", 1)]
        public int Add(int a, int b)
        {
            return a + b;
        }
    }

    /// <summary>
    /// Puts the logging client extension on a proxy method. (A client's config file names it under
    /// system.web/webServices/soapExtensionTypes, but Mono reads that section from the program's
    /// own config file, not from a test domain's.)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class LogClientAttribute : SoapExtensionAttribute
    {
        /// <summary>
        /// Names LogClientSoapExtension as the extension to insert into the call pipeline of the
        /// method carrying this attribute.
        /// </summary>
        public override Type ExtensionType { get { return typeof(LogClientSoapExtension); } }
        public override int Priority { get; set; }
    }

    [WebServiceBinding(Name = "AuthSoap", Namespace = "urn:test")]
    public class AuthProxy : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        [SoapDocumentMethod("urn:test/Login", RequestNamespace = "urn:test", ResponseNamespace = "urn:test")]
        [LogClient]
        public string Login(string userName, string userPassword)
        {
            // Invoke returns the response's out values as an array; the first element is Login's
            // return value.
            return (string)Invoke("Login", new object[] { userName, userPassword })[0];
        }
    }
}
