/*
 * Calls the four Windows sign-in operations without a ticket and expects every one to fail with
 * the version's code, 319 for v16 and 320 for v17. It then fetches the login page with a continue
 * address and checks that it answers with HTML that holds no ticket.
 */
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>WinAuthService and 012's WinAuth Login page sign in with the caller's Windows identity; no
    /// caller brings one here, so they refuse as their code says.</summary>
    [Collection("host")]
    public class WinAuthTests
    {
        readonly Host host;

        public WinAuthTests(Host host) { this.host = host; }

        [Theory]
        [InlineData("v16", 319)]
        [InlineData("v17", 320)]
        public void SignInWithoutAWindowsIdentityIsRefused(string version, int code)
        {
            Svc s = Svc.Of(version, "WinAuthService", "WinAuthService");
            // The same code is expected from all four operations, whichever arguments each takes.
            Assert.Equal(code, host.Fault(s, "SignIn", null, "knowledgeVault", "Vault"));
            Assert.Equal(code, host.Fault(s, "SignIn2", null));
            Assert.Equal(code, host.Fault(s, "SignInReadOnly", null, "knowledgeVault", "Vault"));
            Assert.Equal(code, host.Fault(s, "SignInAltLicense", null, "knowledgeVault", "Vault", "p", "AA=="));
        }

        [Fact]
        public void LoginPageWithoutAWindowsIdentityDoesNotContinue()
        {
            string contentType, disposition;
            string page = host.Get("Login.aspx?vault=Vault&server=here&continue=http%3A%2F%2Fclient%2Fback", out contentType, out disposition);
            // The page holds no "Ticket=" text, so no ticket is handed out without a Windows
            // identity.
            Assert.DoesNotContain("Ticket=", page);
            Assert.StartsWith("text/html", contentType);
        }
    }
}
