/*
 * Follows one signed-in session across requests that share a Browser and so its cookies. SignIn
 * authenticates through PSSecurityContext and saves the logon and security context. Resume
 * rebuilds the context and connection on the next request, uses them and signs out. AfterSignOut
 * shows that the leftover cookies then lead to a redirect to login.aspx. WrongPassword and
 * UnknownServer check that a failed sign-in writes a message script and yields no connection.
 */
using System.Web;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.WebClient.Framework;
using Xunit;

namespace WebClient.Tests
{
    public static class SignInSteps
    {
        public static void SignIn(HttpContext context)
        {
            Site.Vault("Auth");
            PSSecurityContext security = new PSSecurityContext();
            Connection connection = security.SignIn("bob", "secret", "Auth", "localhost", false);
            // Both saves follow the successful SignIn. What they store is what Resume reads back
            // on the next request through the browser's cookies.
            security.SaveLogonInfo("bob", "Auth", "localhost", false);
            security.SaveSecurityContext();
            context.Response.Write("signed in: " + connection.UserName);
        }

        /// <summary>The next request: the session from the cookies, used, then signed out.</summary>
        public static void Resume(HttpContext context)
        {
            PSSecurityContext logon = new PSSecurityContext();
            // The test expects UserName, Server and Vault, written below, to come back from the
            // earlier request.
            logon.LoadLogonInfo();
            Connection connection = logon.LoadVdfConnection();
            context.Response.Write(logon.UserName + "@" + logon.Server + "/" + logon.Vault + " user id " + connection.UserID
                + " items " + new SecurityGateway(connection).UserHasItemPermission());
            // Sign-out goes through a new context built on the live connection. Afterwards the
            // server is expected to drop the ticket, while the browser keeps its cookies.
            new PSSecurityContext(connection, "SecurityContext").SignOut();
        }

        /// <summary>The cookies still name the session, but the server no longer holds its ticket.</summary>
        public static void AfterSignOut(HttpContext context)
        {
            Connection connection = new PSSecurityContext().LoadVdfConnection();
            // This query is expected to fail on the dropped ticket and produce the login redirect
            // in the response. An exception escaping the step would instead fail the test in
            // WebHost.Get.
            new SecurityGateway(connection).UserHasItemPermission();
        }

        public static void WrongPassword(HttpContext context)
        {
            Site.Vault("Auth");
            // Nothing here catches: the refusal is expected as a message script in the response,
            // along with a null connection.
            Connection connection = new PSSecurityContext().SignIn("bob", "guess", "Auth", "localhost", false);
            context.Response.Write("connection: " + (connection == null ? "none" : connection.UserName));
        }

        public static void UnknownServer(HttpContext context)
        {
            // An unreachable server name is expected to produce an alert with history.back()
            // rather than an exception, and a null connection.
            Connection connection = new PSSecurityContext().SignIn("bob", "secret", "Auth", "nowhere", false);
            context.Response.Write("connection: " + (connection == null ? "none" : connection.UserName));
        }
    }

    [Collection("web")]
    public class SignInTests
    {
        readonly WebHost m_web;

        public SignInTests(WebHost web) { m_web = web; }

        [Fact]
        public void Sign_in_keeps_the_session_in_cookies_and_sign_out_ends_it()
        {
            Browser browser = new Browser();
            Assert.Contains("signed in: bob", m_web.Get("SignInSteps.SignIn", browser));
            Assert.Matches("bob@localhost/Auth user id [0-9]+ items True", m_web.Get("SignInSteps.Resume", browser));
            string after = m_web.Get("SignInSteps.AfterSignOut", browser);
            Assert.Contains("location.assign(\"login.aspx\")", after);
        }

        [Fact]
        public void A_wrong_password_is_refused()
        {
            string html = m_web.Get("SignInSteps.WrongPassword", new Browser());
            // Spaces appear as '+' because the message travels in the dialog's query string.
            Assert.Contains("msg=Wrong+user+name+or+password.", html);
            Assert.Contains("connection: none", html);
        }

        [Fact]
        public void An_unknown_server_is_reported_and_not_signed_in_to()
        {
            string html = m_web.Get("SignInSteps.UnknownServer", new Browser());
            Assert.Contains("alert(\"IncompatableServerNoVersion IDS_WEBCLIENT_TITLE_TEXT nowhere\");history.back()", html);
            Assert.Contains("connection: none", html);
        }
    }
}
