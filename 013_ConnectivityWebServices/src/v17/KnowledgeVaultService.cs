/*
 * Publishes vault and system administration as a SOAP service whose operations mostly pass through
 * to two shared core services, one for vaults and one for the master. Database administration
 * calls take a database login, grant admin rights to the current principal for the length of the
 * call, and revoke them in a finally block. The vault list and the lookups by id or name pass the
 * file store server as the site and filter for active vaults that are online and not locked, then
 * wrap the core results in web objects. Size and timeout limits come from the connection
 * configuration rather than from either core service.
 */
using System;
using Connectivity.Core.Util;
using Connectivity.Core.Services;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Web.Services.Objects.v17;
using System.ServiceModel.Activation;
using Connectivity.Core.DataAccess.Sites;
using Connectivity.Core.DataAccess;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// XmlSerializerFormat makes operations use XmlSerializer, so the XmlType, XmlAttribute and
    /// XmlArray names on the object classes define the wire format. Allowed lets the service run
    /// with or without ASP.NET compatibility mode.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceContractAttribute(Namespace = UriUID,
            Name = "KnowledgeVaultService")]
    [System.ServiceModel.ServiceBehaviorAttribute(Namespace = UriUID)]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    public class KnowledgeVaultService
    {
        protected const string m_ServiceName = "KnowledgeVault";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        /// <summary>
        /// The service namespace and every Action string are built from this value, so changing it
        /// changes the contract that clients call.
        /// </summary>
        public const string UriUID = @"http://AutodeskDM/Services/KnowledgeVault/" + m_ServiceSignatureChange + @"/";
        /// <summary>
        /// Both core services are static, so every service instance shares one vault service and
        /// one master service.
        /// </summary>
        protected static Connectivity.Core.Services.KnowledgeVaultService m_knowledgeVaultService = new Connectivity.Core.Services.KnowledgeVaultService();
        protected static Connectivity.Core.Services.KnowledgeMasterService m_knowledgeMasterService = new Connectivity.Core.Services.KnowledgeMasterService();
        /// <summary>
        /// This is passed as the site argument to every vault lookup below.
        /// </summary>
        private String localSite = Servers.FileStore; //For Data package will consider them to be in localsite


        [System.ServiceModel.OperationContractAttribute(
            Name = "CreateKnowledgeVaultMaster",
       Action = UriUID + "CreateKnowledgeVaultMaster")]
        public void CreateKnowledgeVaultMaster(string dbUser, string dbPassword)
        {
            try
            {
                // Admin rights are granted on the current principal before the master call and
                // revoked in finally, so they are dropped even when creation throws.
                SystemPrincipal.CurrentPrincipal.AllowDatabaseAdmin(new DatabaseAuth(dbUser, dbPassword));
                m_knowledgeMasterService.CreateKnowledgeVaultMaster();
            }
            finally
            {
                SystemPrincipal.CurrentPrincipal.RevokeDatabaseAdmin();
            }
        }

        [System.ServiceModel.OperationContractAttribute(
            Name = "DoesKnowledgeVaultMasterExist",
       Action = UriUID + "DoesKnowledgeVaultMasterExist")]
        public bool DoesKnowledgeVaultMasterExist(string dbUser, string dbPassword)
        {
            try
            {
                // The return happens inside try, and finally still revokes the rights before the
                // value reaches the caller.
                SystemPrincipal.CurrentPrincipal.AllowDatabaseAdmin(new DatabaseAuth(dbUser, dbPassword));
                return (m_knowledgeMasterService.DoesKnowledgeVaultMasterExist());
            }
            finally
            {
                SystemPrincipal.CurrentPrincipal.RevokeDatabaseAdmin();
            }
        }


        [System.ServiceModel.OperationContractAttribute(
            Name = "UpdateDatabaseLogins",
            Action = UriUID + "UpdateDatabaseLogins")]
        public void UpdateDatabaseLogins(string dbUser, string dbPassword)
        {
            try
            {
                SystemPrincipal.CurrentPrincipal.AllowDatabaseAdmin(new DatabaseAuth(dbUser, dbPassword));
                // Follows the same grant-then-revoke order, so the login update runs with admin
                // rights only during this call.
                m_knowledgeMasterService.UpdateSQLLogins();
            }
            finally
            {
                SystemPrincipal.CurrentPrincipal.RevokeDatabaseAdmin();
            }
        }

        /// <summary>
        /// SoapHeader declares SecurityHeader as an incoming header on this operation. Operations
        /// without the attribute, such as the vault lookups, declare none.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(
            Name = "AddKnowledgeVault",
            Action = UriUID + "AddKnowledgeVault")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.KnowledgeVault AddKnowledgeVault(String vaultName)
        {
            // The name goes to the core vault service unchanged, and its result is wrapped in the
            // v17 KnowledgeVault type.
            return (new Connectivity.Web.Services.Objects.v17.KnowledgeVault(m_knowledgeVaultService.AddKnowledgeVault(vaultName)));
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [System.ServiceModel.OperationContractAttribute(
        Name = "GetVaultOption",
        Action = UriUID + "GetVaultOption")]
        public String GetVaultOption(String optionName)
        {
            // Vault options are read and written through the vault service, while system options
            // below go through the master service.
            return m_knowledgeVaultService.GetClientOption(optionName);
        }

        [System.ServiceModel.OperationContractAttribute(
        Name = "SetVaultOption",
        Action = UriUID + "SetVaultOption")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetVaultOption(String optionName, String optionValue)
        {
            m_knowledgeVaultService.SetClientOption(optionName, optionValue);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [System.ServiceModel.OperationContractAttribute(
        Name = "GetSystemOption",
        Action = UriUID + "GetSystemOption")]
        public String GetSystemOption(String optionName)
        {
            return m_knowledgeMasterService.GetClientOption(optionName);
        }

        [System.ServiceModel.OperationContractAttribute(
        Name = "SetSystemOption",
        Action = UriUID + "SetSystemOption")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetSystemOption(String optionName, String optionValue)
        {
            m_knowledgeMasterService.SetClientOption(optionName, optionValue);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [System.ServiceModel.OperationContractAttribute(
        Name = "GetPersistentIds",
        Action = UriUID + "GetPersistentIds")]
        public String[] GetPersistentIds(string entityClass, long[] entityIds, Connectivity.Web.Services.Objects.v17.EntityPersistenceOption persistOpt)
        {
            // persistOpt is the v17 web enum and is passed straight to the core service.
            return (m_knowledgeVaultService.GetPersistentIds(entityClass, entityIds,persistOpt));
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [System.ServiceModel.OperationContractAttribute(
        Name = "ResolvePersistentIds",
        Action = UriUID + "ResolvePersistentIds")]
        public Connectivity.Web.Services.Objects.v17.Entity[] ResolvePersistentIds(string[] persistantIds) 
        {
            // Entity.ToArray converts the resolved core entities for the reply.
            return Connectivity.Web.Services.Objects.v17.Entity.ToArray(m_knowledgeVaultService.ResolvePersistentIds(persistantIds));
        }


        [System.ServiceModel.OperationContractAttribute(
        Name = "GetSiteCompatibilityWithKnowledgeMaster",
        Action = UriUID + "GetSiteCompatibilityWithKnowledgeMaster")]

        public SiteCompat GetSiteCompatibilityWithKnowledgeMaster()
        {
            // Both compatibility operations hand the core result to SiteCompat. SiteCompat throws
            // XmlSerializeException when that result is null and fills the incompatible product
            // and facility arrays only when the status is not EqualToSystem.
            CompatibilityData compatData = m_knowledgeMasterService.GetSiteCompatibilityWithKnowledgeMaster();
            return new SiteCompat(compatData);
        }

        [System.ServiceModel.OperationContractAttribute(
        Name = "GetSiteCompatibilityWithKnowledgeVault",
        Action = UriUID + "GetSiteCompatibilityWithKnowledgeVault")]
        public SiteCompat GetSiteCompatibilityWithKnowledgeVault(string vaultName)
        {
            CompatibilityData compatData = m_knowledgeVaultService.GetSiteCompatibilityWithKnowledgeVault(vaultName);
            return new SiteCompat(compatData);
        }

        [System.ServiceModel.OperationContractAttribute(
            Name = "GetAllKnowledgeVaults",
            Action = UriUID + "GetAllKnowledgeVaults")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeVault[] GetAllKnowledgeVaults()
        {
            // Active | OnlineNoLock combines two flags, so only vaults matching this filter come
            // back. KnowledgeVault.ToArray then converts them.
            return (Connectivity.Web.Services.Objects.v17.KnowledgeVault.ToArray(m_knowledgeVaultService.GetAllKnowledgeVaults(localSite, Connectivity.Core.Objects.VaultFilter.Active | Connectivity.Core.Objects.VaultFilter.OnlineNoLock)));
        }


        [System.ServiceModel.OperationContractAttribute(
            Name = "GetKnowledgeVaultById",
            Action = UriUID + "GetKnowledgeVaultById")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeVault GetKnowledgeVaultById(long id)
        {
            // The single-vault lookups by id and by name wrap the core result directly in the
            // KnowledgeVault constructor.
            return (new Connectivity.Web.Services.Objects.v17.KnowledgeVault(m_knowledgeVaultService.GetKnowledgeVaultById(localSite, id, Connectivity.Core.Objects.VaultFilter.Active | Connectivity.Core.Objects.VaultFilter.OnlineNoLock)));
        }

        [System.ServiceModel.OperationContractAttribute(
        Name = "GetKnowledgeVaultsByIds",
        Action = UriUID + "GetKnowledgeVaultsByIds")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeVault[] GetKnowledgeVaultsByIds(long[] ids)
        {
            // Uses the same site and filter as the single lookup, and converts the result with
            // KnowledgeVault.ToArray.
            return (Connectivity.Web.Services.Objects.v17.KnowledgeVault.ToArray(m_knowledgeVaultService.GetKnowledgeVaultsByIds(localSite, ids, Connectivity.Core.Objects.VaultFilter.Active | Connectivity.Core.Objects.VaultFilter.OnlineNoLock)));
        }

        [System.ServiceModel.OperationContractAttribute(
            Name = "GetKnowledgeVaultByName",
            Action = UriUID + "GetKnowledgeVaultByName")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeVault GetKnowledgeVaultByName(string name)
        {
            return (new Connectivity.Web.Services.Objects.v17.KnowledgeVault(m_knowledgeVaultService.GetKnowledgeVaultByName(localSite, name, Connectivity.Core.Objects.VaultFilter.Active | Connectivity.Core.Objects.VaultFilter.OnlineNoLock)));
        }

        [System.ServiceModel.OperationContractAttribute(
        Name = "GetKnowledgeVaultsByNames",
        Action = UriUID + "GetKnowledgeVaultsByNames")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeVault[] GetKnowledgeVaultsByNames(string[] names)
        {
            return (Connectivity.Web.Services.Objects.v17.KnowledgeVault.ToArray(m_knowledgeVaultService.GetKnowledgeVaultsByNames(localSite, names, Connectivity.Core.Objects.VaultFilter.Active | Connectivity.Core.Objects.VaultFilter.OnlineNoLock)));
        }

        [System.ServiceModel.OperationContractAttribute(
        Name = "GetMaximumFileSize",
        Action = UriUID + "GetMaximumFileSize")]
        public long GetMaximumFileSize()
        {
            // The limit is taken from the configured connection parameters, not from a core
            // service.
            return ConfigServiceUtil.GetConnectionParameter().MaxRequestLength;
        }

        [System.ServiceModel.OperationContractAttribute(
        Name = "GetExecutionTimeout",
        Action = UriUID + "GetExecutionTimeout")]
        public long GetExecutionTimeout()
        {
            // The cast truncates TotalSeconds toward zero, so a timeout of 90.7 seconds is
            // reported as 90.
            return (Int64)ConfigServiceUtil.GetConnectionParameter().ExecutionTimeout.TotalSeconds;
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [System.ServiceModel.OperationContractAttribute(
        Name = "GetSearchPagesize",
        Action = UriUID + "GetSearchPagesize")]
        public int GetSearchPagesize()
        {
            // The page size comes from the master service, not from a vault.
            return m_knowledgeMasterService.GetSearchPagesize();
        }

    }
}
