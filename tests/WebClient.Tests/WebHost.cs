/*
 * Hosts the web client in a separate ASP.NET application domain and runs test steps as requests.
 * WebHost copies the assemblies next to this one into a temporary bin folder, writes a web.config
 * that maps step.axd to StepHandler, and creates a Host there. Get sends "step=Type.Method" with
 * the Browser's cookies, and Request captures the Set-Cookie headers so that Browser can send them
 * on the next step. StepHandler finds the step by reflection and writes a marker if it throws,
 * which Get asserts against. xUnit collection fixtures give each collection one host, so its tests
 * share one application and its in-process sessions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The web client as an ASP.NET application at /WebClient, hosted by System.Web itself. A step is a static
    /// method "Type.Method(HttpContext)" of this assembly that runs as one request (in the application's domain,
    /// with session state); what it writes is the response. A step that throws fails the test.
    /// </summary>
    public class WebHost : IDisposable
    {
        /// <summary>
        /// MsgBoxPath names the folder that the message box script opens, seen as
        /// /WebClient/MsgBox/ in the tests. In-process, cookie-based sessions let consecutive steps
        /// share session state through the Browser's cookies.
        /// </summary>
        const string Config =
@"<?xml version=""1.0""?>
<configuration>
  <appSettings>
    <add key=""PageSize"" value=""2"" />
    <add key=""MsgBoxPath"" value=""MsgBox"" />
    <add key=""ImagePath"" value=""images"" />
  </appSettings>
  <system.web>
    <httpHandlers><add verb=""*"" path=""step.axd"" type=""WebClient.Tests.StepHandler, WebClient.Tests"" /></httpHandlers>
    <sessionState mode=""InProc"" cookieless=""false"" />
  </system.web>
</configuration>";

        readonly string m_dir;
        readonly Host m_host;

        public WebHost() : this("/WebClient")
        {
        }

        protected WebHost(string virtualPath)
        {
            // A fresh GUID-named directory keeps each host apart from other hosts and earlier
            // runs.
            m_dir = Path.Combine(Path.GetTempPath(), "webclient-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(m_dir, "bin"));
            // ASP.NET loads the application's assemblies from bin, so each DLL beside this one is
            // copied there, including this assembly, which holds StepHandler. CodeBase is a file
            // URI, and LocalPath turns it into a path.
            foreach (string dll in Directory.GetFiles(Path.GetDirectoryName(new Uri(typeof(WebHost).Assembly.CodeBase).LocalPath), "*.dll"))
                File.Copy(dll, Path.Combine(m_dir, "bin", Path.GetFileName(dll)));
            File.WriteAllText(Path.Combine(m_dir, "web.config"), Config);
            // The Host lives in the new application domain and is used through a proxy, which is
            // why it derives from MarshalByRefObject.
            m_host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), virtualPath, m_dir);
        }

        /// <summary>Runs the step as a request carrying the browser's cookies; the cookies it sets go back into them.</summary>
        public string Get(string step, Browser browser)
        {
            string[] setCookies;
            string body = m_host.Run("step=" + step, browser.CookieHeader, out setCookies);
            browser.Take(setCookies);
            // A throwing step does not fail the request itself. StepHandler writes the marker, and
            // this assert fails with the whole body, including the exception, as its message.
            Assert.False(body.Contains(StepHandler.Failed), body);
            return body;
        }

        public void Dispose()
        {
            // A delete that fails with an IOException, for instance on a file still in use, is
            // ignored.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("web")]
    public class WebCollection : ICollectionFixture<WebHost>
    {
    }

    /// <summary>The web client deployed at the site's root.</summary>
    public sealed class RootWebHost : WebHost
    {
        public RootWebHost() : base("/")
        {
        }
    }

    [CollectionDefinition("root")]
    public class RootCollection : ICollectionFixture<RootWebHost>
    {
    }

    /// <summary>The cookies a browser keeps (name to value) and sends back.</summary>
    public class Browser
    {
        public readonly Dictionary<string, string> Cookies = new Dictionary<string, string>();

        public string CookieHeader
        {
            get
            {
                List<string> parts = new List<string>();
                foreach (KeyValuePair<string, string> c in Cookies)
                    parts.Add(c.Key + "=" + c.Value);
                // It returns null rather than an empty string, so that a browser with no cookies
                // sends no Cookie header.
                return parts.Count == 0 ? null : string.Join("; ", parts.ToArray());
            }
        }

        public void Take(string[] setCookies)
        {
            foreach (string header in setCookies)
            {
                // Only the name=value part before the first ';' is kept, and attributes such as
                // path are dropped. For example, "ASP.NET_SessionId=abc; path=/" stores
                // ASP.NET_SessionId as abc, replacing any earlier value.
                string pair = header.Split(';')[0];
                int eq = pair.IndexOf('=');
                Cookies[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
        }
    }

    public class Host : MarshalByRefObject
    {
        public string Run(string query, string cookieHeader, out string[] setCookies)
        {
            StringWriter writer = new StringWriter();
            Request request = new Request(query, writer, cookieHeader);
            // The body reaches the writer through SimpleWorkerRequest, and cookie headers reach
            // SetCookies through the overrides in Request.
            HttpRuntime.ProcessRequest(request);
            setCookies = request.SetCookies.ToArray();
            return writer.ToString();
        }

        /// <summary>
        /// Returning null gives the remote object an unlimited lease, so the proxy that WebHost
        /// holds does not expire between tests.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    class Request : SimpleWorkerRequest
    {
        readonly string m_cookieHeader;
        public readonly List<string> SetCookies = new List<string>();

        public Request(string query, TextWriter output, string cookieHeader)
            : base("step.axd", query, output)
        {
            m_cookieHeader = cookieHeader;
        }

        public override string GetKnownRequestHeader(int index)
        {
            // Only the Cookie header is supplied from the browser, and it is null when the browser
            // has none.
            return index == HeaderCookie ? m_cookieHeader : base.GetKnownRequestHeader(index);
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            // Set-Cookie can arrive as a known or an unknown header, so both overrides collect it.
            // Every other response header is dropped.
            if (index == HeaderSetCookie)
                SetCookies.Add(value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name == "Set-Cookie")
                SetCookies.Add(value);
        }
    }

    public class StepHandler : IHttpHandler, IRequiresSessionState
    {
        public const string Failed = "STEP FAILED: ";

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            string step = context.Request.QueryString["step"];
            // The name is split at its last dot: "ItemSteps.Read" gives the type
            // WebClient.Tests.ItemSteps and the method Read.
            int dot = step.LastIndexOf('.');
            MethodInfo method = typeof(StepHandler).Assembly.GetType("WebClient.Tests." + step.Substring(0, dot)).GetMethod(step.Substring(dot + 1));
            try
            {
                // Steps are static, so the target is null. Invoke wraps an exception from the step
                // in a TargetInvocationException, and its inner exception is written after the
                // marker.
                method.Invoke(null, new object[] { context });
            }
            catch (TargetInvocationException e)
            {
                context.Response.Write(Failed + e.InnerException);
            }
        }
    }
}
