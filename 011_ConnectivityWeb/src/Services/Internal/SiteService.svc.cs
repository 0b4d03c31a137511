/*
 * Exposes site administration, resource, indexing, session and event-scheduling calls as a WCF
 * SOAP contract. Most operations forward their arguments unchanged to one static SiteServices
 * instance that every request shares. Session identity travels in the SecurityHeader: most
 * operations declare it as incoming, while the sign-in and session-creation operations write a new
 * token into it through TokenSecurity. GetAuthenticatedStore, SignOut and GetSupportedProductNames
 * work without SiteServices. GetAuthenticatedStore reads the current principal's vault, SignOut
 * removes the header, and GetSupportedProductNames copies names from an InformationService.
 */
using Connectivity.Core.EventMonitor;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Services;
using Connectivity.Core.Util;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace Connectivity.Web.Services.Internal {
	/// <summary>
	/// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode.
	/// The contract and the behavior both take UriUID as their XML namespace, so incoming messages
	/// are matched against that value.
	/// </summary>
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	[ServiceContract(Namespace = UriUID, Name="SiteService")]
	[ServiceBehavior(Namespace = UriUID)]
	public class SiteService {
    protected const string m_ServiceName = "Site";
    protected const string m_ServiceSignatureChange = @"1/28/2013";
    /// <summary>
    /// Changing this value changes the XML namespace of the contract and its messages. Clients
    /// built against the current value would then no longer match the service.
    /// </summary>
    public const string UriUID = @"http://AutodeskDM/Services/Site/1/28/2013/";

    /// <summary>
    /// Created once when the type is initialized and shared by every service instance and every
    /// concurrent request. This class keeps no per-call state of its own; that lives in
    /// SiteServices or in the security context.
    /// </summary>
    protected static SiteServices m_siteService = new SiteServices();

    /// <summary>
    /// The In direction declares that the SecurityHeader is expected from the caller on this
    /// operation, as on most operations below.
    /// </summary>
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void GiveUpAdminOwnership(string databaseName, long transferToWorkgroupID, DateTime leaseExpiration) {
      m_siteService.GiveUpAdminOwnership(databaseName, transferToWorkgroupID, leaseExpiration);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public EntityOwnershipTransferStatus[] GiveUpEntityGroupOwnership(long newOwnerWorkgroupID, EntityOwnershipRequest[] requests, DateTime leaseExpiration) {
      // The inner result is converted with ToArray, so the reply carries a plain array with one
      // status per entry SiteServices returns.
      return m_siteService.GiveUpEntityGroupOwnership(newOwnerWorkgroupID, requests, leaseExpiration).ToArray();
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void DeleteIndexAll(string vaultname) {
      m_siteService.DeleteIndexAll(vaultname);
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void DeleteContentIndex(string vaultname) {
      m_siteService.DeleteContentIndex(vaultname);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void DeleteDeepIndexingIndex(string vaultname) {
      m_siteService.DeleteDeepIndexingIndex(vaultname);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ICollection<ResourceStore> GetResourceStores(string filestore, bool activeOnly) {
      // activeOnly is passed through for SiteServices to apply, and the collection it returns is
      // sent back unchanged.
      return m_siteService.GetResourceStores(filestore, activeOnly);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ResourceSummaries[] GetResourceSummaries(string filestore, string[] vaultNames) {
      return m_siteService.GetResourceSummaries(filestore, vaultNames);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ICollection<ContentSourceMapping> GetContentMappings() {
      return m_siteService.GetContentMappings();
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ICollection<Resource> GetResourcesNotOnSite(string filestore, long startResource, int maxResources, bool ignoreFilters) {
      // startResource and maxResources are not range-checked here; zero or negative values reach
      // SiteServices as given.
      return m_siteService.GetResourcesNotOnSite(filestore, startResource, maxResources, ignoreFilters);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ICollection<Resource> GetResourcesOnSite(string filestore, long startResource, int maxResources) {
      return m_siteService.GetResourcesOnSite(filestore, startResource, maxResources);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ICollection<Resource> GetUploadedResources(string filestore, Guid[] resourceGuids) {
      return m_siteService.GetUploadedResources(filestore, resourceGuids);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ICollection<RemoteSite> GetSitesWithResource(string filestore, long resourceId) {
      return m_siteService.GetSitesWithResource(filestore, resourceId);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ResourceSummary SummarizeSiteResources(string filestore, bool includeOnsite, bool includeOffsite) {
      return m_siteService.SummarizeSiteResources(filestore, includeOnsite, includeOffsite);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [System.ServiceModel.OperationContract]
    public void MarkResourceOnFilestore(string filestore, long resourceId, int checksum) {
      m_siteService.MarkResourceOnFilestore(filestore, resourceId, checksum);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public Dictionary<long, ICollection<long>> GetVacuumSafelist(ICollection<long> masterIds) {
      // masterIds is not checked for null or emptiness here, so any such input goes straight to
      // SiteServices.
      return m_siteService.GetVacuumSafelist(masterIds);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void GetContentConfiguration(out string version, out string contentConfig, out string filterConfig) {
      // The three out values are whatever SiteServices assigns, and WCF returns them as output
      // parts of the reply.
      m_siteService.GetContentConfiguration(out version, out contentConfig, out filterConfig);
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void UpdateSite(string sitename, int port, bool sslRequired) {
      m_siteService.UpdateSite(sitename, port, sslRequired);
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public SiteConfig AddSite(string sitename, int port, bool sslRequired) {
      return m_siteService.AddSite(sitename, port, sslRequired);
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void EnableVault(string sitename, Guid vaultGuid, string rootPath, SiteValidation validation, ICollection<EventSchedule> initialSchedule) {
      m_siteService.EnableVault(sitename, vaultGuid, rootPath, validation, initialSchedule);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void DisableVault(string sitename, Guid vaultGuid) {
      m_siteService.DisableVault(sitename, vaultGuid);
    }

    /// <summary>
    /// The header is declared only in the Out direction. The operation does not expect one from the
    /// caller; it writes the new session token into the reply.
    /// </summary>
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.Out)]
    [OperationContract]
    public void SignInSite(string fromsite, byte[] data, byte[] signature, string vaultName) {
      // SiteServices checks the signed data and returns the token. Only after that call returns is
      // the token placed in the outgoing header.
      Token sessionTicket = m_siteService.SignInSite(fromsite, data, signature, vaultName);

      TokenSecurity.SetSecurityHeader(sessionTicket);
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.Out)]
    [OperationContract]
    public void SignInSite2(string fromsite, byte[] data, byte[] signature) {
      // This works like SignInSite but passes null as the vault name, so SiteServices receives no
      // vault for this sign-in.
      Token sessionTicket = m_siteService.SignInSite(fromsite, data, signature, null);

      TokenSecurity.SetSecurityHeader(sessionTicket);
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
    [OperationContract]
    public void CreateAuthSession(string filestore, string userName, string password, string knowledgeVaultName, bool isLicensed) {
      Token sessionTicket = m_siteService.CreateAuthSession(filestore, userName, password, knowledgeVaultName, isLicensed);

      // The header is set before the vault check, so the caller gets a token whether or not a
      // vault was named.
      TokenSecurity.SetSecurityHeader(sessionTicket);

      // Only sign-ins that name a vault notify the updater, and it receives the same token that
      // was just written to the header.
      if (knowledgeVaultName != null) {
        LuceneUpdater.OnVaultSignin(sessionTicket);
      }
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
    [OperationContract]
    public void CreateWinauthSession(string filestore, string userName, string[] groups, string knowledgeVaultName, bool isLicensed) {
      Token sessionTicket = m_siteService.CreateWinauthSession(filestore, userName, groups, knowledgeVaultName, isLicensed);

      TokenSecurity.SetSecurityHeader(sessionTicket);

      // As in CreateAuthSession, a null knowledgeVaultName leaves the updater untouched, and the
      // header already holds the token either way.
      if (knowledgeVaultName != null) {
        LuceneUpdater.OnVaultSignin(sessionTicket);
      }
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void DestroySession(string ticket) {
      m_siteService.DestroySession(ticket);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
    [OperationContract]
    public void SignOut() {
      // SignOut removes the header of the current call and makes no SiteServices call, unlike
      // DestroySession.
      TokenSecurity.DestroySecurityHeader();
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public bool[] ValidateSessions(string sitename, string[] tickets) {
      return m_siteService.ValidateSessions(sitename, tickets);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ResourceStore GetAuthenticatedStore() {
      // The vault comes from the principal attached to the current request rather than from any
      // argument.
      KnowledgeVault aVault = SystemPrincipal.CurrentPrincipal.KnowledgeVault;
      // The ResourceStore is a new object built field by field from the vault, so changing it does
      // not change the principal's vault.
      if (aVault != null) return new ResourceStore(aVault.FilestoreServer, aVault.DatabaseName, aVault.VaultGuid, aVault.Id, aVault.NTFSRoot, aVault.CreateUser, aVault.CreateDate,aVault.IndexingEnabled, aVault.FilestoreEnabled);

      // With no vault on the principal the method returns null instead of failing, so callers must
      // test the result.
      return null;
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public ICollection<ScheduledEvent> GetCurrentEvents(string sitename, ICollection<string> eventClasses) {
      return m_siteService.GetCurrentEvents(sitename, eventClasses);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void UpdateScheduledEvent(long eventId, bool isSuccess) {
      m_siteService.UpdateScheduledEvent(eventId, isSuccess);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void UpdateEventProperties(long eventId, EventProperties props) {
      m_siteService.UpdateEventProperties(eventId, props);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void SaveEventHistory(long eventId) {
      m_siteService.SaveEventHistory(eventId);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void AddEventMessage(long eventId, int code, ICollection<NameValuePair> messageParameters) {
      m_siteService.AddEventMessage(eventId, code, messageParameters);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public bool IsEventScheduled(string eventClass, string sitename, Guid? vaultGuid, ScheduledEventType eventTypes) {
      return m_siteService.IsEventScheduled(eventClass, sitename, vaultGuid, eventTypes);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public void ScheduleRecurringEvents(string sitename, ICollection<EventSchedule> schedules) {
      m_siteService.ScheduleRecurringEvents(sitename, schedules);
    }
    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public string[] GetSupportedProductNames() {
      // A new InformationService is created on every call instead of being shared like
      // m_siteService.
      Connectivity.Core.Services.InformationService service = new Connectivity.Core.Services.InformationService();
      ArrayList productList = service.GetSupportedProducts();
      // The array is sized from the list count before filling. For example, three products give a
      // three-element array holding names at indexes 0, 1 and 2 in list order, and an empty list
      // gives an empty array.
      string[] products = new string[productList.Count];
      int count = 0;
      // The foreach casts each ArrayList element to Product, so an element of any other type
      // raises InvalidCastException and ends the call.
      foreach (Core.Util.Product product in productList) {
        products[count++] = product.ProductName;
      }
      return products;
    }

    [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
    [OperationContract]
    public long[] GetSqlRoundTripTimes(int count, int timeoutMilliseconds) {
      // count and timeoutMilliseconds are not checked here; any range rules and the length of the
      // returned array are left to SiteServices.
      return m_siteService.GetSqlRoundTripTimes(count, timeoutMilliseconds);
    }
  }
}
