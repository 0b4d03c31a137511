/*
 * Exposes two WCF services that use XmlSerializer formatting and allow ASP.NET compatibility mode.
 * Each call is forwarded to a core service object held in a static field. KnowledgeVaultService
 * covers vault creation, vault and system options, persistent id mapping, compatibility checks and
 * server settings. Its three master-database calls first grant database-admin rights from the
 * supplied credentials to the current principal, then revoke them in a finally block.
 * SecurityService converts client ACE arrays to core entries, calls the core security service, and
 * wraps the ACLs and entity ACL sets it returns in v18 web objects. VaultConversion supplies the
 * extension method that maps a core vault to the v17 web vault.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using Connectivity.Server.Common.Extensions;
using System.ServiceModel;
using System.ServiceModel.Activation;
namespace Connectivity.Web.Services.v18
{
    #region KnowledgeVault Service

    [ServiceContract(Namespace = KnowledgeVaultService.UriUID, Name = "KnowledgeVaultService"), XmlSerializerFormat()]
    [AspNetCompatibilityRequirements(RequirementsMode=AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(Namespace = KnowledgeVaultService.UriUID)]
    public class KnowledgeVaultService
    {
        protected const string m_ServiceName = "KnowledgeVault";
        protected const string m_ServiceSignatureChange = "1/28/2013";
        
        /// <summary>
        /// Built at compile time from the signature constant. The contract and the behavior both
        /// use it as their namespace, so changing m_ServiceSignatureChange changes the namespace
        /// clients must match.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/KnowledgeVault/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// These fields are static, so every request on every instance shares these two core
        /// service objects. They are created once, before the class is first used.
        /// </summary>
        protected static Core.Services.KnowledgeVaultService m_knowledgeVaultService = new Core.Services.KnowledgeVaultService();
        protected static Core.Services.KnowledgeMasterService m_knowledgeMasterService = new Core.Services.KnowledgeMasterService();
        
        /// <summary>
        /// Carries no security header. The database credentials passed in are the only
        /// authorization the call sets up.
        /// </summary>
        [OperationContract]
        public void CreateKnowledgeVaultMaster(string dbUser, string dbPassword)
        {
            // The finally runs on every exit path, including when the grant or the master call
            // throws. RevokeDatabaseAdmin is therefore called even if AllowDatabaseAdmin itself
            // failed.
            try
            {
                Connectivity.Core.Security.DatabaseAuth dbAuth = new Connectivity.Core.Security.DatabaseAuth(dbUser, dbPassword);
                Core.Security.SystemPrincipal.CurrentPrincipal.AllowDatabaseAdmin(dbAuth);

                m_knowledgeMasterService.CreateKnowledgeVaultMaster();
            }
            finally
            {
                Core.Security.SystemPrincipal.CurrentPrincipal.RevokeDatabaseAdmin();
            }
        }

        [OperationContract]
        public bool DoesKnowledgeVaultMasterExist(string dbUser, string dbPassword)
        {
            // Same grant-and-revoke pattern. The result is read inside try, before finally revokes
            // the rights.
            try
            {
                Connectivity.Core.Security.DatabaseAuth dbAuth = new Connectivity.Core.Security.DatabaseAuth(dbUser, dbPassword);
                Core.Security.SystemPrincipal.CurrentPrincipal.AllowDatabaseAdmin(dbAuth);

                return m_knowledgeMasterService.DoesKnowledgeVaultMasterExist();
            }
            finally
            {
                Core.Security.SystemPrincipal.CurrentPrincipal.RevokeDatabaseAdmin();
            }
        }

        [OperationContract]
        public void UpdateDatabaseLogins(string dbUser, string dbPassword)
        {
            // Same grant-and-revoke pattern around the login update.
            try
            {
                Connectivity.Core.Security.DatabaseAuth dbAuth = new Connectivity.Core.Security.DatabaseAuth(dbUser, dbPassword);
                Core.Security.SystemPrincipal.CurrentPrincipal.AllowDatabaseAdmin(dbAuth);

                m_knowledgeMasterService.UpdateSQLLogins();
            }
            finally
            {
                Core.Security.SystemPrincipal.CurrentPrincipal.RevokeDatabaseAdmin();
            }
        }

        /// <summary>
        /// This method creates a Knowledge Vault (database) with a specific name.
        /// 
        /// The Vault is the unit for data isolation in Vault so one Vault cannot
        /// access another Vault's data. This call makes a vault database and
        /// the tables it requires for the basic operations.
        /// 
        /// </summary>
        /// <param name="vaultName">Name of the new Vault</param>
        /// <returns>information about the newly created vault</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v17.KnowledgeVault AddKnowledgeVault(string vaultName)
        {
            // The core vault is mapped through the VaultConversion extension, which puts the
            // database name into m_name.
            Core.Objects.KnowledgeVault addVault = m_knowledgeVaultService.AddKnowledgeVault(vaultName);
            return addVault.Convert();
        }

        /// <summary>
        /// Vault options go through the vault service, while system options use the master service
        /// below. Option names and values are passed on unchanged.
        /// </summary>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public string GetVaultOption(string optionName)
        {
            return m_knowledgeVaultService.GetClientOption(optionName);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void SetVaultOption(string optionName, string optionValue)
        {
            m_knowledgeVaultService.SetClientOption(optionName, optionValue);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public string GetSystemOption(string optionName)
        {
            return m_knowledgeMasterService.GetClientOption(optionName);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void SetSystemOption(string optionName, string optionValue)
        {
            m_knowledgeMasterService.SetClientOption(optionName, optionValue);
        }
        
        /// <summary>
        /// This method gets all the Ids for all the current objects. For entities this gets all the Ids
        /// for the Properties that are assinged to that Entity and all of the Property values 
        /// Ids for each of the Properties.
        /// </summary>
        /// <param name="entityClass">The Id that identifies the EntityClass</param>
        /// <param name="entityIds">Entity Ids we wish to retrieve the persistent IDs</param>
        /// <param name="persistOpt">Persist option that identifies the files
        /// and folders to be populated</param>
        /// <returns>The collection of Persistant IDs</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public string[] GetPersistentIds(string entityClass,
            long[] entityIds, Objects.v18.EntityPersistenceOption persistOpt)
        {
            // The v18 persistence option is passed directly to the core call.
            return
                m_knowledgeVaultService.GetPersistentIds(entityClass, entityIds, persistOpt);
        }

        /// <summary>
        /// This method return the Entities associated with the perminant identifiers passed in.
        /// </summary>
        /// <param name="persistantIds">perminant identifier</param>
        /// <returns>Entity Identifier</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v17.Entity[] ResolvePersistentIds(string[] persistantIds)
        {
            // The v17 Entity.ToArray converts the core result for the client.
            return Objects.v17.Entity.ToArray(m_knowledgeVaultService.ResolvePersistentIds(persistantIds));
        }

        /// <summary>
        /// Get compatibility info between the client and the KnowledgeMaster.
        /// </summary>
        /// <returns> Return compat.</returns>
        [OperationContract]
        public Objects.v17.SiteCompat GetSiteCompatibilityWithKnowledgeMaster()
        {
            // Like the vault check and GetExecutionTimeout below, this call has no security
            // header. It wraps the core compatibility data in a v17 SiteCompat.
            Core.Util.CompatibilityData coreCompat = m_knowledgeMasterService.GetSiteCompatibilityWithKnowledgeMaster();
            return new Objects.v17.SiteCompat(coreCompat);
        }

        /// <summary>
        /// Get compatibility info between the client and a Knowledgevault.
        /// </summary>
        /// <param name="vaultName">Vault Name</param>
        /// <returns>Return site compat</returns>
        [OperationContract]
        public Objects.v17.SiteCompat GetSiteCompatibilityWithKnowledgeVault(string vaultName)
        {
            Core.Util.CompatibilityData coreCompat = m_knowledgeVaultService.GetSiteCompatibilityWithKnowledgeVault(vaultName);
            return new Objects.v17.SiteCompat(coreCompat);
        }
        
        /// <summary>
        /// Gets the timeout seconds that was specified in the master db
        /// </summary>
        /// <returns> Return the execution timeout in seconds</returns>
        [OperationContract]
        public long GetExecutionTimeout()
        {
            // TotalSeconds is a double, and the cast to long truncates it. For example, 90.7
            // seconds gives 90.
            return (long) (Core.Util.ConfigServiceUtil.GetConnectionParameter().ExecutionTimeout.TotalSeconds);
        }

        /// <summary>
        /// Gets the search pagesize that was specified in the master db
        /// </summary>
        /// <returns> Return the search pagesize</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public int GetSearchPagesize()
        {
            return m_knowledgeMasterService.GetSearchPagesize();
        }
    }
    #endregion

    #region Conversion
    public static class VaultConversion
    {
        /// <summary>
        /// This extension method copies five fields, with the vault's DatabaseName becoming m_name.
        /// A null vault throws when its properties are read.
        /// </summary>
        public static Objects.v17.KnowledgeVault Convert(this Core.Objects.KnowledgeVault vault)
        {
            return new Objects.v17.KnowledgeVault
            {
                m_createDate = vault.CreateDate,
                m_createUser = vault.CreateUser,
                m_id = vault.Id,
                m_name = vault.DatabaseName,
                m_ntfsRoot = vault.NTFSRoot
            };
        }
    }
    #endregion

    #region SecuriyService

    [ServiceContract(Namespace = SecurityService.UriUID, Name = "SecurityService"), XmlSerializerFormat()]
    [AspNetCompatibilityRequirements(RequirementsMode=AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(Namespace = SecurityService.UriUID)]
    public class SecurityService
    {
        protected const string m_ServiceName = "Security";
        protected const string m_ServiceSignatureChange = "1/28/2013";
        
        /// <summary>
        /// Built like the vault service's UriUID, so it is tied to this class's own signature
        /// constant.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Security/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// Static, so all requests share one core security service.
        /// </summary>
        protected static Core.Services.SecurityService m_securityService = new Core.Services.SecurityService();

        /// <summary>
        /// Retrieves the ACLs of entity ids. 
        /// </summary>
        /// <param name="entityIds"> entity ids.</param>
        /// <returns>Retruns list of ACLs</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v18.ACL[] GetACLsByEntityIds(long[] entityIds)
        {
            // The core result is an untyped list of ACLs. A null or empty list reaches the client
            // as null.
            ArrayList acl = m_securityService.GetAccessControlListsByEntityIds(entityIds);
            return Objects.v18.ACL.ToClientSideArray(acl);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v18.ACL UpdateACL(long entityId, Objects.v18.ACE[] entries, Objects.v18.PropagationType prpgType)
        {
            // A null or empty entries array reaches the core update as null.
            Core.Objects.ACE[] serverSideAces = Objects.v18.ACE.ToSrvSideArray(entries);

            Core.Objects.ACL serverAcl = m_securityService.UpdateAccessControlList(
                entityId, serverSideAces, (Core.Objects.PropagationType)prpgType, Core.Objects.AclType.STD);

            // Returning null here avoids the XmlSerializeException the ACL constructor throws on
            // null.
            if (serverAcl != null)
            {
                return new Objects.v18.ACL(serverAcl);
            }

            return null;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v18.ACL UpdateSystemACL(long entityId, Objects.v18.ACE[] entries, Objects.v18.PropagationType prpgType)
        {
            Core.Objects.ACE[] serverSideAces = Objects.v18.ACE.ToSrvSideArray(entries);

            // Same as UpdateACL, except the core update is told the list is a system ACL (SYS)
            // rather than a standard one (STD).
            Core.Objects.ACL serverAcl = m_securityService.UpdateAccessControlList(entityId, serverSideAces, (Core.Objects.PropagationType)prpgType, Core.Objects.AclType.SYS);
            if (serverAcl != null)
            {
                return new Objects.v18.ACL(serverAcl);
            }
            return null;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v18.SecurityRestriction[] GetACLUpdateRestrictions(long entityId, Objects.v18.ACE[] entries)
        {
            // The entries are converted the same way as for an update, but the core service only
            // reports restrictions.
            Core.Objects.ACE[] serverSideAces = Objects.v18.ACE.ToSrvSideArray(entries);

            Core.Objects.SecurityRestrictions serverSideRestr = m_securityService.GetACLUpdateRestrictions(entityId, serverSideAces);

            return Objects.v18.SecurityRestriction.ToClientSideArray(serverSideRestr);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v18.ACL AddSystemACL(Objects.v18.ACE[] entries)
        {
            Core.Objects.ACE[] serverSideAces = Objects.v18.ACE.ToSrvSideArray(entries);
            // Unlike UpdateACL, the result is wrapped without a null check, so a null core ACL
            // makes the ACL constructor throw XmlSerializeException.
            Core.Objects.ACL serverSideSystemAcl = m_securityService.CreateSystemAccessControlList(serverSideAces, false);
            return new Objects.v18.ACL(serverSideSystemAcl);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void SetSystemACLs(long[] entityIds, long aclId)
        {
            m_securityService.SetSystemAccessControlLists(entityIds, aclId);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Objects.v18.EntityAclSets GetEntACLsByEntityIds(long[] entityIds)
        {
            // The EntityAclSets constructor throws XmlSerializeException if the core call returns
            // null.
            Core.Objects.EntityAclSets acl = m_securityService.GetEntityAclSetsByEntityIds(entityIds);
            return new Objects.v18.EntityAclSets(acl);
        }
    }

    #endregion
}
