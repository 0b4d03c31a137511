/*
 * Drives sign-in and sign-out through two versions of a SOAP security service, each at its own
 * path with its own namespace, and checks each ticket by using it on a call that needs one. Most
 * tests are theories run once per version, so both versions must give the same fault codes. Those
 * codes are 300 for a missing, unknown or signed-out ticket, 301 for a bad password or an unknown
 * user, 322 for an unknown vault and 308 for every licence call. SignIn is static so SiteTests can
 * use it to get a ticket quickly.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests
{
    /// <summary>Sign-in through the v16 and v17 SecurityService, tickets checked by Global's TokenSecurity.</summary>
    [Collection("host")]
    public class SecurityTests
    {
        /// <summary>
        /// Each namespace goes with one service path, and the InlineData rows below always keep v16
        /// with V16 and v17 with V17.
        /// </summary>
        public const string V16 = "http://AutodeskDM/Services/Security/1/20/2011/";
        public const string V17 = "http://AutodeskDM/Services/Security/11/15/2011/";
        readonly Host host;

        public SecurityTests(Host host) { this.host = host; }

        public static string SignIn(Host host, string vault = "Vault")
        {
            // Signs in as Administrator with an empty password through the newer service, then
            // reads the ticket back from host.ReplyTicket right after the call.
            host.Call("v17/SecurityService.svc", V17, "SignIn", null, "userName", "Administrator", "userPassword", "", "knowledgeVault", vault);
            return host.ReplyTicket;
        }

        /// <summary>A call that needs a ticket: the ACLs of an entity.</summary>
        void UseTicket(string path, string ns, string ticket)
        {
            // Asks for the ACLs of entity id 1, with the long element built in the called
            // service's namespace; a refused ticket comes out as a SoapFault thrown by host.Call.
            host.Call(path, ns, "GetACLsByEntityIds", ticket, "entityIds", new XElement(XName.Get("long", ns), 1));
        }

        [Theory]
        [InlineData("v16/SecurityService.svc", V16)]
        [InlineData("v17/SecurityService.svc", V17)]
        public void SignInFormsGiveWorkingTicketsUntilSignOut(string path, string ns)
        {
            host.Call(path, ns, "SignIn", null, "userName", "Administrator", "userPassword", "", "knowledgeVault", "Vault");
            string t1 = host.ReplyTicket;
            host.Call(path, ns, "SignIn2", null, "userName", "administrator", "userPassword", "");
            string t2 = host.ReplyTicket;
            host.Call(path, ns, "SignInReadOnly", null, "userName", "Administrator", "userPassword", "", "knowledgeVault", "Vault");
            string t3 = host.ReplyTicket;
            // The three sign-in forms must give three different tickets, none of them empty: Where
            // drops null or empty tickets before Distinct, so an empty ticket or a repeated one
            // makes the count less than 3.
            Assert.Equal(3, new[] { t1, t2, t3 }.Where(t => !string.IsNullOrEmpty(t)).Distinct().Count());
            // The first reply header element is in the namespace of the service that was called,
            // so each version answers in its own namespace.
            Assert.Equal(ns, host.Headers.Elements().First().Name.NamespaceName);
            foreach (string t in new[] { t1, t2, t3 })
                UseTicket(path, ns, t);

            // Signing out t1 revokes only that ticket: afterwards t1 faults with 300 while t2
            // still works.
            host.Call(path, ns, "SignOut", t1);
            Assert.Equal(300, Assert.Throws<SoapFault>(() => UseTicket(path, ns, t1)).Code);
            UseTicket(path, ns, t2);
        }

        [Theory]
        [InlineData("v16/SecurityService.svc", V16)]
        [InlineData("v17/SecurityService.svc", V17)]
        public void WrongPasswordUnknownVaultAndMissingOrBadTicketsAreRefused(string path, string ns)
        {
            Assert.Equal(301, Assert.Throws<SoapFault>(() => host.Call(path, ns, "SignIn", null, "userName", "Administrator", "userPassword", "x", "knowledgeVault", "Vault")).Code);
            Assert.Equal(301, Assert.Throws<SoapFault>(() => host.Call(path, ns, "SignIn2", null, "userName", "nobody", "userPassword", "")).Code);
            Assert.Equal(322, Assert.Throws<SoapFault>(() => host.Call(path, ns, "SignIn", null, "userName", "Administrator", "userPassword", "", "knowledgeVault", "NoSuchVault")).Code);
            // A null ticket and a ticket that was never issued are both refused with 300, the same
            // code a signed-out ticket gets.
            Assert.Equal(300, Assert.Throws<SoapFault>(() => UseTicket(path, ns, null)).Code);
            Assert.Equal(300, Assert.Throws<SoapFault>(() => UseTicket(path, ns, "0123456789abcdef")).Code);
            // SignOut with an unknown ticket faults too, rather than quietly doing nothing.
            Assert.Equal(300, Assert.Throws<SoapFault>(() => host.Call(path, ns, "SignOut", "0123456789abcdef")).Code);
        }

        [Theory]
        [InlineData("v16/SecurityService.svc", V16)]
        [InlineData("v17/SecurityService.svc", V17)]
        public void LicenceCheckAlwaysRefuses(string path, string ns)
        {
            // Correct credentials still end in 308, so SignInAltLicense never yields a ticket
            // here.
            Assert.Equal(308, Assert.Throws<SoapFault>(() => host.Call(path, ns, "SignInAltLicense", null, "userName", "Administrator", "userPassword", "", "knowledgeVault", "Vault", "p", "AQI=")).Code);
            // A wrong password is refused before the licence is looked at.
            Assert.Equal(301, Assert.Throws<SoapFault>(() => host.Call(path, ns, "SignInAltLicense", null, "userName", "Administrator", "userPassword", "x", "knowledgeVault", "Vault", "p", "AQI=")).Code);
            host.Call(path, ns, "SignIn2", null, "userName", "Administrator", "userPassword", "");
            string ticket = host.ReplyTicket;
            // A valid ticket does not help either: GetLicense faults with 308 as well.
            Assert.Equal(308, Assert.Throws<SoapFault>(() => host.Call(path, ns, "GetLicense", ticket)).Code);
        }

        [Fact]
        public void RefusedTicketsAreNotLoggedOtherErrorsAre()
        {
            Assert.Throws<SoapFault>(() => UseTicket("v17/SecurityService.svc", V17, "not-a-ticket-for-the-log"));
            Assert.Throws<SoapFault>(() => host.Call("v17/SecurityService.svc", V17, "SignIn2", null, "userName", "logged-user", "userPassword", ""));
            // Gives the host time to write its output before it is read; the 301 refusal is logged
            // with the user name, and the 300 ticket refusal is not logged at all.
            System.Threading.Thread.Sleep(500);
            Assert.Contains("[301] logged-user", host.Output);
            Assert.DoesNotContain("[300]", host.Output);
        }
    }
}
