// Stand-in for the server core's site services (Connectivity.Core.Services.SiteServices): sites and their
// settings, the vaults enabled on each site (resource stores), the file contents they hold, site and
// user sessions for other sites, and the sites' scheduled events. Everything is kept in the store.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Connectivity.Core.EventMonitor;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Util;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class SiteServices
    {
        static Table<SiteConfig> Sites { get { return Store.Table<SiteConfig>(); } }
        static Table<ResourceStore> Stores { get { return Store.Table<ResourceStore>(); } }
        static Table<Resource> Resources { get { return Store.Table<Resource>(); } }
        static Table<ScheduledEvent> Events { get { return Store.Table<ScheduledEvent>(); } }

        static SiteConfig FindSite(string name)
        {
            return Sites.Where(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        static SiteConfig GetSite(string name)
        {
            SiteConfig site = FindSite(name);
            if (site == null) throw new EncodableException(SiteErrCodes.SiteNotFound, name);
            return site;
        }

        static KnowledgeVault GetVault(string name)
        {
            KnowledgeVault vault = Accounts.FindVault(name);
            if (vault == null) throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, name);
            return vault;
        }

        static ScheduledEvent GetEvent(long eventId)
        {
            ScheduledEvent e = Events.Find(eventId);
            if (e == null) throw new EncodableException(SiteErrCodes.ScheduledEventNotFound, eventId.ToString());
            return e;
        }

        #region Sites

        public SiteConfig AddSite(string sitename, int port, bool sslRequired)
        {
            if (string.IsNullOrEmpty(sitename)) throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "sitename");
            if (FindSite(sitename) != null) throw new EncodableException(SiteErrCodes.SiteExists, sitename);
            return Sites.Add(id => new SiteConfig { Id = id, Name = sitename, Port = port, SslRequired = sslRequired });
        }

        public void UpdateSite(string sitename, int port, bool sslRequired)
        {
            SiteConfig site = GetSite(sitename);
            Sites.Update(site.Id, s => { s.Port = port; s.SslRequired = sslRequired; });
        }

        public ICollection<RemoteSite> GetSitesWithResource(string filestore, long resourceId)
        {
            Resource resource = Resources.Find(resourceId);
            if (resource == null) throw new EncodableException(SiteErrCodes.ResourceNotFound, resourceId.ToString());
            return resource.Sites.Select(FindSite).Where(s => s != null)
                .Select(s => new RemoteSite { Id = s.Id, Name = s.Name, Port = s.Port, SslRequired = s.SslRequired }).ToList();
        }

        #endregion

        #region Vaults on sites (resource stores)

        public void EnableVault(string sitename, Guid vaultGuid, string rootPath, SiteValidation validation, ICollection<EventSchedule> initialSchedule)
        {
            SiteConfig site = GetSite(sitename);
            KnowledgeVault vault = Store.Table<KnowledgeVault>().Where(v => v.VaultGuid == vaultGuid).FirstOrDefault();
            if (vault == null) throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, vaultGuid.ToString());
            ResourceStore existing = FindStore(site.Name, vaultGuid);
            if (existing != null)
                Stores.Update(existing.Id, s => { s.NTFSRoot = rootPath; s.Validation = validation; s.FilestoreEnabled = true; });
            else
                Stores.Add(id => new ResourceStore(site.Name, vault.DatabaseName, vaultGuid, id, rootPath, SystemPrincipal.CurrentPrincipal?.Token?.UserId ?? 0, DateTime.UtcNow, vault.IndexingEnabled, true) { Validation = validation });
            if (initialSchedule != null && initialSchedule.Count > 0)
                ScheduleRecurringEvents(site.Name, initialSchedule);
        }

        public void DisableVault(string sitename, Guid vaultGuid)
        {
            ResourceStore store = FindStore(GetSite(sitename).Name, vaultGuid);
            if (store == null) throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, vaultGuid.ToString());
            Stores.Update(store.Id, s => s.FilestoreEnabled = false);
        }

        static ResourceStore FindStore(string site, Guid vaultGuid)
        {
            return Stores.Where(s => string.Equals(s.FilestoreServer, site, StringComparison.OrdinalIgnoreCase) && s.VaultGuid == vaultGuid).FirstOrDefault();
        }

        public ICollection<ResourceStore> GetResourceStores(string filestore, bool activeOnly)
        {
            string site = GetSite(filestore).Name;
            return Stores.Where(s => string.Equals(s.FilestoreServer, site, StringComparison.OrdinalIgnoreCase) && (s.FilestoreEnabled || !activeOnly));
        }

        #endregion

        #region Resources

        static bool IsOn(Resource r, string site)
        {
            return r.Sites.Any(s => string.Equals(s, site, StringComparison.OrdinalIgnoreCase));
        }

        static bool InVaultOf(Resource r, string site, bool activeOnly)
        {
            return Stores.Where(s => s.VaultGuid == r.VaultGuid && string.Equals(s.FilestoreServer, site, StringComparison.OrdinalIgnoreCase) && (s.FilestoreEnabled || !activeOnly)).Any();
        }

        /// <summary>A page of the resources of the site's vaults that the site lacks, from a resource id on.</summary>
        public ICollection<Resource> GetResourcesNotOnSite(string filestore, long startResource, int maxResources, bool ignoreFilters)
        {
            string site = GetSite(filestore).Name;
            return Resources.Where(r => r.Id >= startResource && !IsOn(r, site) && (ignoreFilters || InVaultOf(r, site, true))).Take(maxResources).ToList();
        }

        public ICollection<Resource> GetResourcesOnSite(string filestore, long startResource, int maxResources)
        {
            string site = GetSite(filestore).Name;
            return Resources.Where(r => r.Id >= startResource && IsOn(r, site)).Take(maxResources).ToList();
        }

        public ICollection<Resource> GetUploadedResources(string filestore, Guid[] resourceGuids)
        {
            string site = GetSite(filestore).Name;
            HashSet<Guid> wanted = new HashSet<Guid>(resourceGuids ?? new Guid[0]);
            return Resources.Where(r => wanted.Contains(r.ResourceGuid) && IsOn(r, site));
        }

        public void MarkResourceOnFilestore(string filestore, long resourceId, int checksum)
        {
            string site = GetSite(filestore).Name;
            if (!Resources.Update(resourceId, r => { if (!IsOn(r, site)) r.Sites.Add(site); r.Checksum = checksum; }))
                throw new EncodableException(SiteErrCodes.ResourceNotFound, resourceId.ToString());
        }

        public ResourceSummary SummarizeSiteResources(string filestore, bool includeOnsite, bool includeOffsite)
        {
            string site = GetSite(filestore).Name;
            List<Resource> list = Resources.Where(r => InVaultOf(r, site, false) && (IsOn(r, site) ? includeOnsite : includeOffsite));
            return new ResourceSummary { Count = list.Count, TotalSize = list.Sum(r => r.Size) };
        }

        public ResourceSummaries[] GetResourceSummaries(string filestore, string[] vaultNames)
        {
            string site = GetSite(filestore).Name;
            return (vaultNames ?? new string[0]).Select(name =>
            {
                Guid vaultGuid = GetVault(name).VaultGuid;
                List<Resource> list = Resources.Where(r => r.VaultGuid == vaultGuid);
                List<Resource> on = list.Where(r => IsOn(r, site)).ToList(), off = list.Where(r => !IsOn(r, site)).ToList();
                return new ResourceSummaries
                {
                    VaultName = name,
                    OnSite = new ResourceSummary { Count = on.Count, TotalSize = on.Sum(r => r.Size) },
                    OffSite = new ResourceSummary { Count = off.Count, TotalSize = off.Sum(r => r.Size) }
                };
            }).ToArray();
        }

        /// <summary>For each file master, the resources (its versions' contents) that must be kept.</summary>
        public Dictionary<long, ICollection<long>> GetVacuumSafelist(ICollection<long> masterIds)
        {
            Dictionary<long, ICollection<long>> result = new Dictionary<long, ICollection<long>>();
            foreach (long masterId in masterIds ?? new long[0])
                result[masterId] = Resources.Where(r => r.MasterId == masterId).Select(r => r.Id).ToList();
            return result;
        }

        public ICollection<ContentSourceMapping> GetContentMappings()
        {
            return Store.Table<ContentSourceMapping>().All();
        }

        /// <summary>The server's version and its content and filter configurations (empty until set).</summary>
        public void GetContentConfiguration(out string version, out string contentConfig, out string filterConfig)
        {
            version = FacilityConfiguration.Instance().Products.Cast<Util.Product>().Select(p => p.Version).FirstOrDefault();
            contentConfig = Store.Table<string>("ContentConfiguration").Find(1) ?? string.Empty;
            filterConfig = Store.Table<string>("ContentConfiguration").Find(2) ?? string.Empty;
        }

        #endregion

        #region Indexes

        static void DeleteIndex(string vaultname, string kind)
        {
            string dir = Path.Combine(Store.DataFolder, "index", GetVault(vaultname).DatabaseName);
            if (kind != null) dir = Path.Combine(dir, kind);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        public void DeleteIndexAll(string vaultname) { DeleteIndex(vaultname, null); }

        public void DeleteContentIndex(string vaultname) { DeleteIndex(vaultname, "content"); }

        public void DeleteDeepIndexingIndex(string vaultname) { DeleteIndex(vaultname, "deep"); }

        #endregion

        #region Ownership

        public void GiveUpAdminOwnership(string databaseName, long transferToWorkgroupID, DateTime leaseExpiration)
        {
            string db = GetVault(databaseName).DatabaseName;
            SetOwner(db, 0, transferToWorkgroupID, leaseExpiration);
        }

        public List<EntityOwnershipTransferStatus> GiveUpEntityGroupOwnership(long newOwnerWorkgroupID, EntityOwnershipRequest[] requests, DateTime leaseExpiration)
        {
            string db = SystemPrincipal.CurrentPrincipal?.KnowledgeVault?.DatabaseName;
            return (requests ?? new EntityOwnershipRequest[0]).Select(r =>
            {
                SetOwner(db, r.EntityId, newOwnerWorkgroupID, leaseExpiration);
                return new EntityOwnershipTransferStatus { EntityID = r.EntityId, IsSuccessful = true, IsComplete = true, ErrorParam = "" };
            }).ToList();
        }

        static void SetOwner(string db, long entityId, long workgroupId, DateTime lease)
        {
            Table<Ownership> owners = Store.Table<Ownership>();
            Ownership row = owners.Where(o => o.DatabaseName == db && o.EntityId == entityId).FirstOrDefault();
            if (row != null)
                owners.Update(row.Id, o => { o.OwnerWorkgroupId = workgroupId; o.LeaseExpiration = lease; });
            else
                owners.Add(id => new Ownership { Id = id, DatabaseName = db, EntityId = entityId, OwnerWorkgroupId = workgroupId, LeaseExpiration = lease });
        }

        #endregion

        #region Sessions

        /// <summary>A session for another site. The stand-in holds no site keys, so the signed data is
        /// not checked: the site must be one of the known sites.</summary>
        public Token SignInSite(string fromsite, byte[] data, byte[] signature, string vaultName)
        {
            SiteConfig site = GetSite(fromsite);
            if (vaultName != null) GetVault(vaultName);
            return SessionManager.Create(new Token { SiteName = site.Name, KnowledgeVaultName = vaultName });
        }

        /// <summary>A user session made for another site, which passes on its user's name and password.</summary>
        public Token CreateAuthSession(string filestore, string userName, string password, string knowledgeVaultName, bool isLicensed)
        {
            GetSite(filestore);
            Token token = new SecurityService().SignIn(userName, password, knowledgeVaultName, false);
            token.IsLicensed = isLicensed;
            return token;
        }

        /// <summary>A user session made for another site that signed its user in with Windows: the user must be known.</summary>
        public Token CreateWinauthSession(string filestore, string userName, string[] groups, string knowledgeVaultName, bool isLicensed)
        {
            GetSite(filestore);
            User user = Store.Table<User>().Where(u => string.Equals(u.Name, userName, StringComparison.OrdinalIgnoreCase) && u.IsActive).FirstOrDefault();
            if (user == null) throw new EncodableException(SecurityErrCodes.InvalidUserNameOrPassword, userName);
            Token token = SecurityService.StartSession(user, knowledgeVaultName, false);
            token.IsLicensed = isLicensed;
            return token;
        }

        public void DestroySession(string ticket)
        {
            SessionManager.Destroy(ticket);
        }

        public bool[] ValidateSessions(string sitename, string[] tickets)
        {
            GetSite(sitename);
            return (tickets ?? new string[0]).Select(t => SessionManager.Find(t) != null).ToArray();
        }

        #endregion

        #region Scheduled events

        public void ScheduleRecurringEvents(string sitename, ICollection<EventSchedule> schedules)
        {
            string site = GetSite(sitename).Name;
            foreach (EventSchedule s in schedules ?? new EventSchedule[0])
                Events.Add(id => new ScheduledEvent
                {
                    Id = id, EventClass = s.EventClass, SiteName = site, VaultGuid = s.VaultGuid,
                    Type = s.IntervalMinutes > 0 ? ScheduledEventType.Recurring : ScheduledEventType.OneTime,
                    IntervalMinutes = s.IntervalMinutes, NextRun = s.Start
                });
        }

        /// <summary>The site's events of these classes (all classes for null) that are due now.</summary>
        public ICollection<ScheduledEvent> GetCurrentEvents(string sitename, ICollection<string> eventClasses)
        {
            string site = GetSite(sitename).Name;
            DateTime now = DateTime.UtcNow;
            return Events.Where(e => !e.Done && e.NextRun <= now && string.Equals(e.SiteName, site, StringComparison.OrdinalIgnoreCase)
                && (eventClasses == null || eventClasses.Contains(e.EventClass)));
        }

        public bool IsEventScheduled(string eventClass, string sitename, Guid? vaultGuid, ScheduledEventType eventTypes)
        {
            return Events.Where(e => !e.Done && e.EventClass == eventClass && string.Equals(e.SiteName, sitename, StringComparison.OrdinalIgnoreCase)
                && e.VaultGuid == vaultGuid && (e.Type & eventTypes) != 0).Any();
        }

        public void UpdateScheduledEvent(long eventId, bool isSuccess)
        {
            GetEvent(eventId);
            Events.Update(eventId, e => e.Complete(isSuccess, DateTime.UtcNow));
        }

        public void UpdateEventProperties(long eventId, EventProperties props)
        {
            GetEvent(eventId);
            Events.Update(eventId, e => e.Properties = props ?? new EventProperties());
        }

        /// <summary>Keeps the event's last run and its messages in its history and clears the messages.</summary>
        public void SaveEventHistory(long eventId)
        {
            GetEvent(eventId);
            Events.Update(eventId, e =>
            {
                e.History.Add(new EventHistoryEntry { Date = e.LastRun ?? DateTime.UtcNow, Success = e.LastSuccess, Messages = e.Messages });
                e.Messages = new List<EventMessage>();
            });
        }

        public void AddEventMessage(long eventId, int code, ICollection<NameValuePair> messageParameters)
        {
            GetEvent(eventId);
            Events.Update(eventId, e => e.Messages.Add(new EventMessage { Code = code, Date = DateTime.UtcNow, Parameters = (messageParameters ?? new NameValuePair[0]).ToList() }));
        }

        #endregion

        /// <summary>Times count round trips to the store (the stand-in's database), in milliseconds;
        /// stops early once the time allowed is used up.</summary>
        public long[] GetSqlRoundTripTimes(int count, int timeoutMilliseconds)
        {
            List<long> times = new List<long>();
            Stopwatch total = Stopwatch.StartNew();
            for (int i = 0; i < count && total.ElapsedMilliseconds <= timeoutMilliseconds; i++)
            {
                Stopwatch one = Stopwatch.StartNew();
                Sites.All();
                times.Add(one.ElapsedMilliseconds);
            }
            return times.ToArray();
        }
    }
}
