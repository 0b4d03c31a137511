/*
 * Exposes SOAP operations for signing in and out, reading the license and managing access control
 * lists. Every sign-in variant goes through CallLocalAuthSignin, which calls the auth service at
 * the local filestore through CallLocalAuth. It forwards the client's host address as an HTTP
 * header when one is known, then copies the returned ticket and user id into the outgoing
 * SecurityHeader. SignOut and GetLicense read the Ticket from the incoming header and pass it on
 * to the auth service. ACL operations go to one shared static core security service, converting
 * between client-side and server-side objects.
 */
using System;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;

using Connectivity.Core.Services;
using Connectivity.Core.DataAccess.Sites;
using Connectivity.Server.Proxies;
using Connectivity.Server.Proxies.AuthService;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Common.Util;

using AuthService = Connectivity.Server.Proxies.AuthService;
using SrvObj = Connectivity.Web.Services.Objects.v16;

namespace Connectivity.Web.Services.v16
{
    #region SecurityService versioning history
    //
    // 1/20/2011 - Submission
    //  * Signature change to SignInAltLicense operation:
    //      - ADD Adds new p parameter of type byte[]
    //
    //////////////////////////////////////////////////////////////////////////
    #endregion

    [ServiceContract(Namespace = "http://AutodeskDM/Services/Security/1/20/2011/", Name = "SecurityService")]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/Security/1/20/2011/")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [XmlSerializerFormat()]
    public class SecurityService
    {
        protected const string m_ServiceName = "Security";
        /// <summary>
        /// Same date as the one in UriUID and the contract namespaces.
        /// </summary>
        protected const string m_ServiceSignatureChange = "1/20/2011";


        /// <summary>
        /// Serves as the namespace of every SecurityHeader and as the prefix of every operation
        /// Action, so changing it changes the wire contract.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Security/1/20/2011/";

        private string localSite = Servers.FileStore;
        /// <summary>
        /// Static, so one core service instance is shared by all requests and all instances of this
        /// class.
        /// </summary>
        protected static Connectivity.Core.Services.SecurityService m_securityService = new Connectivity.Core.Services.SecurityService();

        /// <summary>
        /// Out direction: the client receives the header that SetHeader writes after sign-in.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "SignIn")]
        public void SignIn(string userName, string userPassword, string knowledgeVault)
        {
            // The lambda only returns the auth header; CallLocalAuthSignin forwards the host
            // address and publishes the returned header.
            CallLocalAuthSignin(ctx =>
            {
                // The data manager URI goes in as an argument, while the call itself targets the
                // filestore URI chosen in CallLocalAuth.
                var acs = ctx.Service.SignIn(
                    LocalSiteConfiguration.Instance.DataManager.Uri,
                    userName, userPassword, knowledgeVault);
                return acs;
            });
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "SignInAltLicense")]
        public void SignInAltLicense(string userName, string userPassword, string knowledgeVault, byte[] p)
        {
            // The byte array p is passed to the auth service unchanged.
            CallLocalAuthSignin(ctx =>
            {
                var auth = ctx.Service.SignInAltLicense(
                    LocalSiteConfiguration.Instance.DataManager.Uri,
                    userName, userPassword, knowledgeVault, p);
                return auth;
            });
        }

        [OperationContract(Action = UriUID + "SignInReadOnly")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignInReadOnly(string userName, string userPassword, string knowledgeVault)
        {
            CallLocalAuthSignin(ctx =>
            {
                var acs = ctx.Service.SignInReadOnly(
                    LocalSiteConfiguration.Instance.DataManager.Uri,
                    userName, userPassword, knowledgeVault);
                return acs;
            });
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "SignIn2")]
        public void SignIn2(string userName, string userPassword)
        {
            CallLocalAuthSignin(ctx =>
            {
                var acs = ctx.Service.SignIn2(
                    LocalSiteConfiguration.Instance.DataManager.Uri,
                    userName, userPassword);
                return acs;
            });
        }

        /// <summary>
        /// InOut direction: the ticket is read from the request header.
        /// </summary>
        [OperationContract(Action = UriUID + "SignOut")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SignOut()
        {
            // The raw header is read before CallLocalAuth runs, so the lookup uses the incoming
            // request's context rather than the auth call's.
            var securityHeader = Extension.GetHeaderRaw("SecurityHeader");
            CallLocalAuth(ctx =>
            {
                // Only the Ticket is copied into the proxy header; UserId is left unset.
                AuthService.SecurityHeader ac = new AuthService.SecurityHeader()
                {
                    Ticket = securityHeader.Lookup("Ticket")
                };
                ctx.Service.SignOut(ref ac);
            });
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [OperationContract(Action = UriUID + "GetLicense")]
        public SrvObj.License GetLicense()
        {
            // Set from inside the lambda and returned once CallLocalAuth has finished.
            SrvObj.License result = null;
            var securityHeader = Extension.GetHeaderRaw("SecurityHeader");

            CallLocalAuth(ctx =>
            {
                AuthService.SecurityHeader ac = new AuthService.SecurityHeader()
                {
                    Ticket = securityHeader.Lookup("Ticket")
                };
                AuthService.License license = ctx.Service.GetLicense(ac);
                // The three enums are converted by numeric value, so Behavior, Type and UsageType
                // map one to one only while proxy and client enums share the same underlying
                // numbers.
                result = new SrvObj.License
                {
                    Behavior = (SrvObj.LicenseBehavior)license.Bhv,
                    ExpireDate = license.ExpireDate,
                    ExpireDateSpecified = license.ExpireDateSpecified,
                    FeatureVersion = license.FeatureVer,
                    Hostname = license.Host,
                    Id = license.Id,
                    Name = license.Name,
                    ProductKey = license.ProdKey,
                    SerialNumber = license.SerialNum,
                    Server = license.Server,
                    Type = (SrvObj.LicenseType)license.Typ,
                    UsageType = (SrvObj.LicenseUsage)license.UsageTyp
                };
            });

            return result;
        }

        [OperationContract(Action = UriUID + "GetACLsByEntityIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public SrvObj.ACL[] GetACLsByEntityIds(long[] entityIds)
        {
            // Converts the core result to the client-side ACL array.
            var acls = m_securityService.GetAccessControlListsByEntityIds(entityIds);
            return SrvObj.ACL.ToClientSideArray(acls);
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [OperationContract(Action = UriUID + "UpdateACL")]
        public SrvObj.ACL UpdateACL(long entityId, SrvObj.ACE[] entries, SrvObj.PropagationType prpgType)
        {
            // Client ACEs are converted to server-side objects before the core call.
            var e = SrvObj.ACE.ToSrvSideArray(entries);

            // PropagationType is cast through int, mapping by numeric value; this operation always
            // passes AclType.User.
            var acl = m_securityService.UpdateAccessControlList(entityId, e, (Connectivity.Core.Objects.PropagationType)(int)prpgType, Connectivity.Core.Objects.AclType.User);
            // A null ACL from the core service is returned to the client as null instead of being
            // wrapped.
            return acl == null ? null : new SrvObj.ACL(acl);
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [OperationContract(Action = UriUID + "GetACLUpdateRestrictions")]
        public SrvObj.SecurityRestriction[] GetACLUpdateRestrictions(long entityId, SrvObj.ACE[] entries)
        {
            // Same ACE conversion as UpdateACL, with the restrictions converted back to client
            // objects.
            var e = SrvObj.ACE.ToSrvSideArray(entries);
            var a = m_securityService.GetACLUpdateRestrictions(entityId, e);
            return SrvObj.SecurityRestriction.ToClientSideArray(a);
        }

        [OperationContract(Action = UriUID + "AddSystemACL")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public SrvObj.ACL AddSystemACL(SrvObj.ACE[] entries)
        {
            var e = SrvObj.ACE.ToSrvSideArray(entries);

            // Creates the ACL from the converted entries and wraps the result for the client.
            var acl = m_securityService.CreateSystemAccessControlList(e, false);
            return new SrvObj.ACL(acl);
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [OperationContract(Action = UriUID + "SetSystemACLs")]
        public void SetSystemACLs(long[] entityIds, long aclId)
        {
            // Passes the entity ids and the single ACL id straight to the core service.
            m_securityService.SetSystemAccessControlLists(entityIds, aclId);
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [OperationContract(Action = UriUID + "GetEntACLsByEntityIds")]
        public SrvObj.EntityAclSets GetEntACLsByEntityIds(long[] entityIds)
        {
            // Wraps the core entity ACL sets in the client-side container type.
            var entityAclSet = m_securityService.GetEntityAclSetsByEntityIds(entityIds);
            return new SrvObj.EntityAclSets(entityAclSet);
        }

        /// <summary>
        /// Builds a new ServiceAccessor for every call and disposes it when the using block ends.
        /// The action runs against the local filestore URI, so all auth calls in this class go to
        /// that site.
        /// </summary>
        public static void CallLocalAuth(Action<ServiceContext<AuthServiceClient, AuthService.AuthService, NullToken>> action)
        {
            using (var sc = new ServiceAccessor<AuthServiceClient, AuthService.AuthService, NullToken>())
            {
                sc.Execute(LocalSiteConfiguration.Instance.Filestore.Uri,
                    action);
            }
        }

        /// <summary>
        /// Copies only Ticket and UserId from the auth service header into the extension header
        /// type. The header is written under UriUID, matching the namespace declared on the sign-in
        /// operations.
        /// </summary>
        private static void SetHeader(AuthService.SecurityHeader waheader)
        {
            var sh = new Connectivity.Server.Common.Extensions.SecurityHeader()
            {
                Ticket = waheader.Ticket,
                UserId = waheader.UserId
            };
            SecurityExtension.SetSecurityHeaderRaw(sh, UriUID);
        }

        private static void CallLocalAuthSignin(Func<ServiceContext<AuthServiceClient, AuthService.AuthService, NullToken>, AuthService.SecurityHeader> signin)
        {

            // Both branches end by publishing the header that signin returns; they differ only in
            // whether the host address header is attached.
            CallLocalAuth((ctx) =>
            {
                // The HttpContext can be absent, because ASP.NET compatibility is only allowed,
                // not required. An empty or missing address also falls through to the plain call.
                if ((System.Web.HttpContext.Current != null) && (System.Web.HttpContext.Current.Request != null) && (System.Web.HttpContext.Current.Request.UserHostAddress != null) && (System.Web.HttpContext.Current.Request.UserHostAddress.Length > 0))
                {
                    string userHostAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                    AuthService.SecurityHeader sh = null;

                    // The scope makes OperationContext.Current refer to the auth client's channel,
                    // so the property set below is attached to the outgoing sign-in message. For
                    // that reason signin must be called inside the scope.
                    using (OperationContextScope scope = new OperationContextScope(ctx.Service.InnerChannel))
                    {
                        System.ServiceModel.Channels.HttpRequestMessageProperty property = new System.ServiceModel.Channels.HttpRequestMessageProperty();
                        // Forwards the original caller's address to the auth service under this
                        // header name.
                        property.Headers.Add("X-ADMS_UserHost", userHostAddress);

                        // Indexing by HttpRequestMessageProperty.Name tells WCF to add these HTTP
                        // headers to the outgoing request.
                        OperationContext.Current.OutgoingMessageProperties[System.ServiceModel.Channels.HttpRequestMessageProperty.Name] = property;

                        sh = signin(ctx);
                    }

                    // Runs after the scope is disposed, so OperationContext.Current refers to the
                    // incoming request again when the response header is set.
                    SecurityService.SetHeader(sh);
                }
                else
                {
                    // No host address is known here, so sign-in runs without the extra HTTP
                    // header.
                    var snh = signin(ctx);
                    SecurityService.SetHeader(snh);
                }
            });

        }
    }
}
