/*
 * Exercises an internal site service through SOAP actions. Sites are added and updated, the
 * signed-in vault is enabled and disabled on them, recurring events are scheduled, run and
 * recorded, and a site session creates user sessions. A notification service is also called to run
 * the local machine's due events and to reset web sessions. Each test first gets a ticket from
 * SecurityTests.SignIn and then checks the fault codes the service returns: 1400 for an unknown
 * site, 1401 for a duplicate site, 1402 for an unknown event, 322 for an unknown vault and 300 for
 * a missing or reset ticket.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests
{
    /// <summary>011's SiteService (sites, the vaults enabled on them, scheduled events) and NotificationService.</summary>
    [Collection("host")]
    public class SiteTests
    {
        const string Ns = "http://AutodeskDM/Services/Site/1/28/2013/";
        const string Notification = "http://AutodeskDM/Notification/";
        /// <summary>
        /// These are the data-contract namespaces that string arrays, event schedules and xsi:nil
        /// values are written in when they go to the service.
        /// </summary>
        static readonly XNamespace Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        static readonly XNamespace Events = "http://schemas.datacontract.org/2004/07/Connectivity.Core.EventMonitor";
        static readonly XNamespace Nil = "http://www.w3.org/2001/XMLSchema-instance";
        readonly Host host;

        public SiteTests(Host host) { this.host = host; }

        XElement Site(string operation, string ticket, params object[] parameters)
        {
            // The SOAP action is the namespace followed by "SiteService/" and the operation name,
            // for example the namespace plus "SiteService/AddSite"; the parameters go on to
            // CallAction as name/value pairs.
            return host.CallAction("Internal/SiteService.svc", Ns, Ns + "SiteService/" + operation, operation, ticket, parameters);
        }

        /// <summary>
        /// Runs a call that has to fault and returns its fault code; the test fails if the call
        /// throws nothing.
        /// </summary>
        static int Code(Action call) { return Assert.Throws<SoapFault>(call).Code; }

        /// <summary>
        /// Returns the value of the first descendant with this local name at any depth, whatever
        /// its namespace; it throws if there is none.
        /// </summary>
        static string Field(XElement e, string name) { return e.Descendants().First(x => x.Name.LocalName == name).Value; }

        /// <summary>
        /// The start is five minutes ago in UTC, so both the 0-minute and the 30-minute schedules
        /// used below are already due when they are added.
        /// </summary>
        static XElement Schedule(string eventClass, int intervalMinutes)
        {
            return new XElement(Events + "EventSchedule",
                new XElement(Events + "EventClass", eventClass),
                new XElement(Events + "IntervalMinutes", intervalMinutes),
                new XElement(Events + "Start", DateTime.UtcNow.AddMinutes(-5).ToString("o")));
        }

        [Fact]
        public void SitesAndTheVaultsEnabledOnThem()
        {
            string ticket = SecurityTests.SignIn(host);
            // EnableVault and DisableVault take the signed-in vault's guid, read here from the
            // session's authenticated store.
            string vaultGuid = Field(Site("GetAuthenticatedStore", ticket), "VaultGuid");

            Assert.Equal("east", Field(Site("AddSite", ticket, "sitename", "east", "port", 8081, "sslRequired", false), "Name"));
            Site("AddSite", ticket, "sitename", "west", "port", 8082, "sslRequired", false);
            // "East" is refused as a duplicate of "east", so duplicate site names are found
            // without regard to case.
            Assert.Equal(1401, Code(() => Site("AddSite", ticket, "sitename", "East", "port", 1, "sslRequired", false)));
            Site("UpdateSite", ticket, "sitename", "east", "port", 9443, "sslRequired", true);
            // UpdateSite is written to SiteConfig.json in the host's data folder, where the new
            // port 9443 shows up.
            Assert.Contains("9443", File.ReadAllText(Path.Combine(host.DataFolder, "SiteConfig.json")));
            Assert.Equal(1400, Code(() => Site("UpdateSite", ticket, "sitename", "nowhere", "port", 1, "sslRequired", false)));

            foreach (string site in new[] { "east", "west" })
                Site("EnableVault", ticket, "sitename", site, "vaultGuid", vaultGuid, "rootPath", "/srv/" + site, "validation", "Validate", "initialSchedule", null);
            // Enabling the vault on east a second time replaces its store: exactly one active
            // store remains, with the new root, and the Backup schedule given here is recorded.
            Site("EnableVault", ticket, "sitename", "east", "vaultGuid", vaultGuid, "rootPath", "/srv/east2", "validation", "None", "initialSchedule", Schedule("Backup", 60));
            // The first Elements() step goes from the result element to its list, the second from
            // the list to each store.
            XElement[] stores = Site("GetResourceStores", ticket, "filestore", "east", "activeOnly", true).Elements().Elements().ToArray();
            Assert.Equal("/srv/east2", Field(stores.Single(), "NTFSRoot"));
            Assert.Equal("Vault", Field(stores.Single(), "DatabaseName"));
            // vaultGuid is sent as an xsi:nil element, and the reply's single child holds the
            // boolean result.
            Assert.True((bool)Site("IsEventScheduled", ticket, "eventClass", "Backup", "sitename", "east", "vaultGuid", new XAttribute(Nil + "nil", true), "eventTypes", "Recurring").Elements().Single());

            Site("DisableVault", ticket, "sitename", "west", "vaultGuid", vaultGuid);
            // After DisableVault the west store is left out when activeOnly is true, but it is
            // still listed with FilestoreEnabled false when activeOnly is false.
            Assert.Empty(Site("GetResourceStores", ticket, "filestore", "west", "activeOnly", true).Elements().Elements());
            Assert.Equal("false", Field(Site("GetResourceStores", ticket, "filestore", "west", "activeOnly", false), "FilestoreEnabled"));
            // A random guid is an unknown vault and is refused with 322, the same code as an
            // unknown vault at sign-in.
            Assert.Equal(322, Code(() => Site("DisableVault", ticket, "sitename", "west", "vaultGuid", Guid.NewGuid().ToString())));
            Assert.Equal(1400, Code(() => Site("GetResourceStores", ticket, "filestore", "nowhere", "activeOnly", false)));

            // Each ticket in the string array gets one boolean back, in the same order: the live
            // ticket gives true and "gone" gives false.
            bool[] valid = Site("ValidateSessions", ticket, "sitename", "east", "tickets", new object[] { new XElement(Arrays + "string", ticket), new XElement(Arrays + "string", "gone") })
                .Elements().Elements().Select(e => (bool)e).ToArray();
            Assert.Equal(new[] { true, false }, valid);
            // AddSite with no ticket faults with 300.
            Assert.Equal(300, Code(() => Site("AddSite", null, "sitename", "south", "port", 1, "sslRequired", false)));
        }

        [Fact]
        public void ScheduledEventsOfASite()
        {
            string ticket = SecurityTests.SignIn(host);
            Site("AddSite", ticket, "sitename", "north", "port", 80, "sslRequired", false);
            // Vacuum repeats every 30 minutes and Reindex has an interval of 0; both started five
            // minutes ago, so both are current.
            Site("ScheduleRecurringEvents", ticket, "sitename", "north", "schedules", new object[] { Schedule("Vacuum", 30), Schedule("Reindex", 0) });
            // Filtering on the Vacuum class gives exactly one current event, and its Id drives the
            // calls below; a nil class list instead returns both events.
            XElement[] due = Site("GetCurrentEvents", ticket, "sitename", "north", "eventClasses", new XElement(Arrays + "string", "Vacuum")).Elements().Elements().ToArray();
            string id = Field(due.Single(), "Id");
            Assert.Equal(2, Site("GetCurrentEvents", ticket, "sitename", "north", "eventClasses", new XAttribute(Nil + "nil", true)).Elements().Elements().Count());

            // Together, a message with code 7 and no parameters, a success mark and a history
            // record make up one run of the event.
            Site("AddEventMessage", ticket, "eventId", id, "code", 7, "messageParameters", null);
            Site("UpdateScheduledEvent", ticket, "eventId", id, "isSuccess", true);
            Site("SaveEventHistory", ticket, "eventId", id);
            // Run once: a recurring event is due again one interval later, so it is no longer current.
            Assert.Empty(Site("GetCurrentEvents", ticket, "sitename", "north", "eventClasses", new XElement(Arrays + "string", "Vacuum")).Elements().Elements());
            // The recurring Vacuum schedule is still there after the run, and Vacuum was never
            // scheduled as a one-time event.
            Assert.True((bool)Site("IsEventScheduled", ticket, "eventClass", "Vacuum", "sitename", "north", "vaultGuid", new XAttribute(Nil + "nil", true), "eventTypes", "Recurring").Elements().Single());
            Assert.False((bool)Site("IsEventScheduled", ticket, "eventClass", "Vacuum", "sitename", "north", "vaultGuid", new XAttribute(Nil + "nil", true), "eventTypes", "OneTime").Elements().Single());
            // No event has the id 987654, and both the update and the history call refuse it with
            // 1402.
            Assert.Equal(1402, Code(() => Site("UpdateScheduledEvent", ticket, "eventId", 987654, "isSuccess", false)));
            Assert.Equal(1402, Code(() => Site("SaveEventHistory", ticket, "eventId", 987654)));
        }

        [Fact]
        public void SiteSessionsAndTheUserSessionsTheyMake()
        {
            string ticket = SecurityTests.SignIn(host);
            Site("AddSite", ticket, "sitename", "remote", "port", 80, "sslRequired", false);
            // SignInSite2 takes no ticket; a fromsite that was never added is refused with 1400,
            // while an added one gets a site ticket back.
            Assert.Equal(1400, Code(() => Site("SignInSite2", null, "fromsite", "stranger", "data", "AA==", "signature", "AA==")));
            Site("SignInSite2", null, "fromsite", "remote", "data", "AA==", "signature", "AA==");
            string siteTicket = host.ReplyTicket;
            // A site session has no vault: its authenticated store is empty.
            Assert.Equal("true", (string)Site("GetAuthenticatedStore", siteTicket).Elements().Single().Attribute(Nil + "nil"));

            // A site ticket can create a user session for a vault; a wrong password gives 301
            // here, just as it does at a normal sign-in.
            Assert.Equal(301, Code(() => Site("CreateAuthSession", siteTicket, "filestore", "remote", "userName", "Administrator", "password", "x", "knowledgeVaultName", "Vault", "isLicensed", true)));
            Site("CreateAuthSession", siteTicket, "filestore", "remote", "userName", "Administrator", "password", "", "knowledgeVaultName", "Vault", "isLicensed", true);
            string userTicket = host.ReplyTicket;
            // Unlike the site session, the user session is bound to the vault named "Vault".
            Assert.Equal("Vault", Field(Site("GetAuthenticatedStore", userTicket), "DatabaseName"));

            // Signing out the user session revokes its ticket, which then gets 300, while the site
            // ticket that created it keeps working.
            Site("SignOut", userTicket);
            Assert.Equal(300, Code(() => Site("GetAuthenticatedStore", userTicket)));
            Site("GetAuthenticatedStore", siteTicket);
        }

        [Fact]
        public void NotificationsRunTheLocalSitesDueEventsAndResetSessions()
        {
            string ticket = SecurityTests.SignIn(host);
            // The local site is the one named after this machine; the notification calls below
            // work on it, not on the sites other tests add.
            string local = Environment.MachineName;
            // GetPollingInterval takes no ticket and returns a TimeSpan string, here one minute.
            Assert.Equal(TimeSpan.FromMinutes(1), TimeSpan.Parse(host.CallAction("Internal/NotificationService.svc", Notification, Notification + "NotificationService/GetPollingInterval", "GetPollingInterval", null).Value));

            Site("ScheduleRecurringEvents", ticket, "sitename", local, "schedules", Schedule("Purge", 0));
            host.CallAction("Internal/NotificationService.svc", Notification, Notification + "NotificationService/Notify", "Notify", null);
            // After Notify has run the local site's due events, Purge is not scheduled as a
            // one-time event.
            Assert.False((bool)Site("IsEventScheduled", ticket, "eventClass", "Purge", "sitename", local, "vaultGuid", new XAttribute(Nil + "nil", true), "eventTypes", "OneTime").Elements().Single());

            // ResetWebSession drops existing sessions: the earlier ticket now faults with 300,
            // while a fresh sign-in works and lists exactly one product name.
            host.CallAction("Internal/NotificationService.svc", Notification, Notification + "NotificationService/ResetWebSession", "ResetWebSession", null);
            Assert.Equal(300, Code(() => Site("GetSupportedProductNames", ticket)));
            Assert.Equal(new[] { "DataManagement" }, Site("GetSupportedProductNames", SecurityTests.SignIn(host)).Elements().Elements().Select(e => e.Value).ToArray());
        }
    }
}
