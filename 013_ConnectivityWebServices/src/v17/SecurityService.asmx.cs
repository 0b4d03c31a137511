/*
 * Exposes security operations as a WCF SOAP service that uses the XML serializer. Sign-in,
 * sign-out and license calls are forwarded to a remote auth service, while ACL operations go to
 * one static core SecurityService shared by every instance. Remote calls go through CallLocalAuth,
 * which opens a ServiceAccessor against the local filestore address and disposes it after each
 * call. The sign-in variants go through CallLocalAuthSignin, which can attach the caller's host
 * address to the outgoing request and then passes the returned auth header to SetHeader. ACL
 * methods convert v16 ACE arrays to core objects and wrap core results in v17 client types.
 */
using Connectivity.Web.Services.Objects.v17;
using System;
using System.ServiceModel;
using Connectivity.Server.Services.Filestore;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Proxies.AuthService;
using Connectivity.Core.Exceptions;
using Connectivity.Core.DataAccess;
using Connectivity.Server.Proxies;
using Connectivity.Core.Behaviors.Objects;
using System.Collections;
using Connectivity.Server.Common.Util;

namespace Connectivity.Web.Services.v17
{
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceBehavior(Namespace = UriUID)]
    [System.ServiceModel.ServiceContract(Namespace = UriUID, Name = "SecurityService")]
    [System.ServiceModel.XmlSerializerFormat]
    public class SecurityService 
    {
        /// <summary>
        /// Static, so one core service instance serves every request and every instance of this
        /// class.
        /// </summary>
        protected static Connectivity.Core.Services.SecurityService m_securityService
            = new Connectivity.Core.Services.SecurityService();

        protected const string m_ServiceName = "Security";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        public const string UriUID = "http://AutodeskDM/Services/Security/11/15/2011/";

        /// <summary>
        /// The data manager address is passed as an argument, while the call itself goes to the
        /// filestore address chosen in CallLocalAuth. The header is declared outgoing only, so the
        /// client sends no ticket here.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = UriUID + "SignIn")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignIn(string userName, string userPassword, string knowledgeVault)
        {
            CallLocalAuthSignin(ctx =>
                ctx.Service.SignIn(LocalSiteConfiguration.Instance.DataManager.Uri, userName, userPassword, knowledgeVault));
        }

        /// <summary>
        /// Same flow as SignIn, with the extra byte array passed to the auth service unchanged.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = UriUID + "SignInAltLicense")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignInAltLicense(string userName, string userPassword, string knowledgeVault, byte[] p)
        {

            CallLocalAuthSignin(ctx =>
                ctx.Service.SignInAltLicense(LocalSiteConfiguration.Instance.DataManager.Uri, userName, userPassword, knowledgeVault, p));
        }
        
        /// <summary>
        /// Same flow as SignIn, but it calls the auth service's read-only sign-in.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = UriUID + "SignInReadOnly")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignInReadOnly(string userName, string userPassword, string knowledgeVault)
        {
            CallLocalAuthSignin (ctx=>
                ctx.Service.SignInReadOnly(LocalSiteConfiguration.Instance.DataManager.Uri, userName, userPassword, knowledgeVault));
        }

        /// <summary>
        /// Takes no vault argument and otherwise follows the same path through CallLocalAuthSignin.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = UriUID + "SignIn2")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignIn2(string userName, string userPassword)
        {
            CallLocalAuthSignin(ctx => ctx.Service.SignIn2(LocalSiteConfiguration.Instance.DataManager.Uri, userName, userPassword));
        }
        
        
        /// <summary>
        /// Rejects every call with a NOT_AUTHORIZED CoreException and uses none of its arguments.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = UriUID + "Impersonate")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void Impersonate(string userName, string knowledgeVault, bool readOnly, byte[] p)
        {
            throw new CoreException(Core.Exceptions.CoreErrCodes.NOT_AUTHORIZED);
        }

        /// <summary>
        /// Likewise throws NOT_AUTHORIZED for any user name.
        /// </summary>
        [System.ServiceModel.OperationContract(Action = UriUID + "Impersonate2")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void Impersonate2(string userName)
        {
            throw new CoreException(Core.Exceptions.CoreErrCodes.NOT_AUTHORIZED);
        }

        [System.ServiceModel.OperationContract(Action = UriUID + "SignOut")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SignOut() 
        {
            // The raw incoming header is read before the callback runs, and the callback captures
            // it.
            var securityHeader = Extension.GetHeaderRaw("SecurityHeader");

            CallLocalAuth((ctx)=>
            {
                // Only the ticket is copied into the proxy header; the user id is not forwarded.
                var header = new Connectivity.Server.Proxies.AuthService.SecurityHeader
                    {
                        Ticket = securityHeader.Lookup("Ticket"),
                    };
                // Passed by ref as the proxy signature requires; the header that comes back is
                // dropped when the callback ends.
                ctx.Service.SignOut(ref header);
            });
        }        
        
        [System.ServiceModel.OperationContract(Action = UriUID + "GetLicense")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.License GetLicense()
        {
            // Assigned inside the callback; if the callback never sets it, null is returned.
            Connectivity.Web.Services.Objects.v17.License result = null;
            
            Extension.RawHeader securityHeader = Extension.GetHeaderRaw("SecurityHeader");
            CallLocalAuth((ctx) =>
            {
                var header = new Connectivity.Server.Proxies.AuthService.SecurityHeader
                    {
                        Ticket = securityHeader.Lookup("Ticket"),
                    };
                var license = ctx.Service.GetLicense(header);
                // Maps the proxy fields one by one. The three enum casts convert by numeric value,
                // so the proxy and v17 enums must keep matching values, or the result holds a
                // value with no named member.
                result = new Connectivity.Web.Services.Objects.v17.License
                    {
                        Behavior = (Connectivity.Web.Services.Objects.v17.LicenseBehavior)license.Bhv,
                        ExpireDate = license.ExpireDate,
                        ExpireDateSpecified = license.ExpireDateSpecified,
                        FeatureVersion = license.FeatureVer,
                        Hostname = license.Host,
                        Id = license.Id,
                        Name = license.Name,
                        ProductKey = license.ProdKey,
                        SerialNumber = license.SerialNum,
                        Server = license.Server,
                        Type = (Connectivity.Web.Services.Objects.v17.LicenseType)license.Typ,
                        UsageType = (Connectivity.Web.Services.Objects.v17.LicenseUsage)license.UsageTyp
                    };
            });


            return result;
        }

        /// <summary>
        /// Gets the access control lists for security objects defined in DM.
        /// </summary>
        /// <param name="entityIds">Array of file master or folder ids</param>
        /// <returns>array of associated list of access control lists</returns>
        [System.ServiceModel.OperationContract(Action = UriUID + "GetACLsByEntityIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.ACL[] GetACLsByEntityIds(Int64[] entityIds)
        {
            // The core service returns an untyped ArrayList, and ACL.ToClientSideArray turns it
            // into the client array.
            System.Collections.ArrayList alist = m_securityService.GetAccessControlListsByEntityIds(entityIds);

            return Connectivity.Web.Services.Objects.v17.ACL.ToClientSideArray(alist);
        }

        /// <summary>
        /// Set or Update the the specified access control list associated
        /// with the entity.
        /// </summary>
        /// <param name="entityId">id of entity for which to update the ACL</param>
        /// <param name="prpgType">propagation to set</param>
        [System.ServiceModel.OperationContract(Action = UriUID + "UpdateACL")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.ACL UpdateACL(Int64 entityId, Connectivity.Web.Services.Objects.v16.ACE[] entries, Connectivity.Web.Services.Objects.v17.PropagationType prpgType)
        {
            // ACEs arrive in the v16 shape and are converted to core ACEs before the update.
            Connectivity.Core.Objects.ACE[] wentries = Connectivity.Web.Services.Objects.v16.ACE.ToSrvSideArray(entries);

            // The propagation type is cast through int, so the v17 and core enum values must match
            // numerically. AclType.Regular is the only difference from UpdateSystemACL.
            Connectivity.Core.Objects.ACL alist = m_securityService.UpdateAccessControlList(entityId, wentries, (Connectivity.Core.Objects.PropagationType)(int)prpgType, Core.Objects.AclType.Regular);

            // A null result from the core service reaches the client as null rather than as an
            // empty ACL.
            if (alist != null)
            {
                return new Connectivity.Web.Services.Objects.v17.ACL(alist);
            }
            else { return null; }
        }
        
        /// <summary>
        /// Set or Update the the specified system access control list associated
        /// with the entity.
        /// </summary>
        /// <param name="entityId">id of entity for which to update the 
        /// system ACL</param>
        /// <param name="prpgType">propagation to set</param>
        [System.ServiceModel.OperationContract(Action = UriUID + "UpdateSystemACL")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.ACL UpdateSystemACL(Int64 entityId, Connectivity.Web.Services.Objects.v16.ACE[] entries, Connectivity.Web.Services.Objects.v17.PropagationType prpgType)
        {
            Connectivity.Core.Objects.ACE[] wentries = Connectivity.Web.Services.Objects.v16.ACE.ToSrvSideArray(entries);

            // Identical to UpdateACL except that AclType.System is passed.
            Connectivity.Core.Objects.ACL alist = m_securityService.UpdateAccessControlList(entityId, wentries, (Connectivity.Core.Objects.PropagationType)(int)prpgType, Core.Objects.AclType.System);

            if (alist != null)
            {
                return new Connectivity.Web.Services.Objects.v17.ACL(alist);
            }
            else { return null; }
        }

        [System.ServiceModel.OperationContract(Action = UriUID + "GetACLUpdateRestrictions")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.SecurityRestriction[] GetACLUpdateRestrictions(Int64 entityId, Connectivity.Web.Services.Objects.v16.ACE[] entries)
        {
            Connectivity.Core.Objects.ACE[] wentries = Connectivity.Web.Services.Objects.v16.ACE.ToSrvSideArray(entries);

            // Passes the converted entries and the entity id to the core service, and converts the
            // restrictions it returns into the v17 array.
            Connectivity.Core.Objects.SecurityRestrictions restrictions = m_securityService.GetACLUpdateRestrictions(entityId, wentries);

            return Connectivity.Web.Services.Objects.v17.SecurityRestriction.ToClientSideArray(restrictions);
        }

        /// <summary>
        /// Creates system access control list.
        /// </summary>
        /// <param name="entries">access control entries</param> 
        [System.ServiceModel.OperationContract(Action = UriUID + "AddSystemACL")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.ACL AddSystemACL(Connectivity.Web.Services.Objects.v16.ACE[] entries)
        {
            Connectivity.Core.Objects.ACE[] wentries = Connectivity.Web.Services.Objects.v16.ACE.ToSrvSideArray(entries);

            // Builds the ACL from the converted entries alone; no entity id is involved, unlike
            // UpdateSystemACL.
            Connectivity.Core.Objects.ACL alist = m_securityService.CreateSystemAccessControlList(wentries, false);

            return new Connectivity.Web.Services.Objects.v17.ACL(alist);
        }

        /// <summary>
        /// Sets the system access control lists.
        /// </summary>
        /// <param name="entityIds">The entity ids.</param>
        /// <param name="aclId">The ACL id.</param>
        [System.ServiceModel.OperationContract(Action = UriUID + "SetSystemACLs")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetSystemACLs(Int64[] entityIds, Int64 aclId)
        {
            // Passes the entity ids and a single ACL id straight to the core service with no
            // conversion.
            m_securityService.SetSystemAccessControlLists(entityIds, aclId);
        }

        /// <summary>
        /// Gets the entity access control lists that defined in DM.
        /// </summary>
        /// <param name="entityIds">The entity ids.</param>
        /// <returns>pair of associated speical entity acls for each entity id in the list</returns>
        [System.ServiceModel.OperationContract(Action = UriUID + "GetEntACLsByEntityIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.EntityAclSets GetEntACLsByEntityIds(Int64[] entityIds)
        {
            // The result is wrapped in the v16 EntityAclSets type even though this is the v17
            // service.
            Connectivity.Core.Objects.EntityAclSets alist = m_securityService.GetEntityAclSetsByEntityIds(entityIds);
            return new Connectivity.Web.Services.Objects.v16.EntityAclSets(alist);
        }

        /// <summary>
        /// Each call creates a ServiceAccessor for the auth proxy and runs the action against the
        /// local filestore address. The using block disposes the accessor whether Execute returns
        /// or throws.
        /// </summary>
        public static void CallLocalAuth(Action<ServiceContext<AuthServiceClient, AuthService, NullToken>> action)
        {
            using (var acc = new ServiceAccessor<AuthServiceClient, AuthService, NullToken>())
            {
                acc.Execute(LocalSiteConfiguration.Instance.Filestore.Uri, action);                
            }
        }

        /// <summary>
        /// Copies only the ticket and user id from the proxy header into this service's header
        /// type. It then writes that header under this service's namespace, which matches the
        /// outgoing SoapHeader declared on the sign-in methods.
        /// </summary>
        private static void SetHeader(Connectivity.Server.Proxies.AuthService.SecurityHeader waheader)
        {
            var header = new Connectivity.Server.Common.Extensions.SecurityHeader
                    {
                        Ticket = waheader.Ticket,
                        UserId = waheader.UserId
                    };
            Connectivity.Server.Common.Extensions.SecurityExtension.SetSecurityHeaderRaw(header, UriUID);
        }

	    private string localSite = Sites.Servers.FileStore;

	    private static void CallLocalAuthSignin(Func<Connectivity.Server.Proxies.ServiceContext<Connectivity.Server.Proxies.AuthService.AuthServiceClient, Connectivity.Server.Proxies.AuthService.AuthService, Connectivity.Server.Proxies.NullToken>, Connectivity.Server.Proxies.AuthService.SecurityHeader> signin)
        {
            CallLocalAuth(ctx =>
            {
                // Each link is checked because the call may run with no HTTP context: the service
                // attribute only allows ASP.NET compatibility and does not require it.
                if ((System.Web.HttpContext.Current != null) &&
                    (System.Web.HttpContext.Current.Request != null) &&
                    (System.Web.HttpContext.Current.Request.UserHostAddress != null) &&
                    (System.Web.HttpContext.Current.Request.UserHostAddress.Length > 0))
                {
                    string userHostAddress = System.Web.HttpContext.Current.Request.UserHostAddress;
                    Connectivity.Server.Proxies.AuthService.SecurityHeader header = null;

                    // Properties set on OperationContext.Current apply only to calls made on this
                    // channel inside the scope, so the sign-in must run before the scope is
                    // disposed.
                    using (new System.ServiceModel.OperationContextScope(ctx.Service.InnerChannel))
                    {
                        System.ServiceModel.Channels.HttpRequestMessageProperty request = new System.ServiceModel.Channels.HttpRequestMessageProperty();
                        // Forwards the caller's address to the auth service as an HTTP header on
                        // the outgoing sign-in request.
                        request.Headers.Add("X-VALMETRA_UserHost", userHostAddress);
                        // Registering the property under HttpRequestMessageProperty.Name is what
                        // makes the HTTP transport put these headers on the request.
                        System.ServiceModel.OperationContext.Current.OutgoingMessageProperties[System.ServiceModel.Channels.HttpRequestMessageProperty.Name] = request;
                        header = signin(ctx);
                    }
                    // SetHeader runs after the scope is disposed, so OperationContext.Current is
                    // again the incoming request's context rather than the scope for the outgoing
                    // channel.
                    SetHeader(header);
                }
                else
                {
                    // Without a usable caller address, the sign-in runs with no extra header, and
                    // its result is written the same way.
                    SetHeader(signin(ctx));
                }
            });
        }
    }
}
