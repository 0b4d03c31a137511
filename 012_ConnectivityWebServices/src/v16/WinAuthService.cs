using System;
using System.Web;
using System.Security;
using System.Web.Hosting;


using System.Security.Principal;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Activation;

using System.Web.Security;

using System.Xml.Serialization;

using Connectivity.Core;
using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Services;
using Connectivity.Core.Objects;
using Connectivity.Core.Extensions;
using Connectivity.Core.DataAccess.Sites;

using Connectivity.Server.Common;
using Connectivity.Server.Proxies;
using Connectivity.Server.Proxies.WinauthService;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Common.Util;

using SecurityHeader = Connectivity.Server.Common.Extensions.SecurityHeader;
using WinAuthProxy = Connectivity.Server.Proxies.WinauthService.WinAuthService;
using WinAuthSecurityHeader = Connectivity.Server.Proxies.WinauthService.SecurityHeader;


namespace Connectivity.Web.Services.v16
{
    // Service object
    [ServiceContract(Namespace = UriUID, Name = m_ServiceName)]
    [ServiceBehavior(Namespace = UriUID)]
    [XmlSerializerFormat]
    // Old .asmx-based web services introduced "impicit" centralisation of
    // session/request/application State (including current UserContext) in the Web hosting
    // context (the Http)... and some of our web service operation code has made use of this
    // "feature" that is provided "automatically" in an ASP.NET/http web service context (e.g.
    // see our web service operation invocation boiler-plate code). We replicate this behaviour
    // here because there is no easy equivalent in WCF Services. So... we "allow" (not require)
    // Ochestra endpoints to be Http-hosted, which will make such dependencies on HttpContext
    // work, thus "simplifying" our migration from web-service bindings to WCF for Ochestra
    // service clients.
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class WinAuthService
    {
        /// <summary>
        /// The service name is part of both the contract name and UriUID, so changing it changes
        /// the namespace and every SOAP action that clients bind to.
        /// </summary>
        protected const string m_ServiceName = "WinAuthService";

        //NOTE: DateTime of service signature change, kept here as magic number for legacy reasons (was part of original Namespace uri)
        protected const string m_ServiceSignatureChange = "1/20/2011";

        // Unique Namespace
        public const string UriUID = @"http://AutodeskDM/Services/" + m_ServiceName + @"/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// The security header goes out only, so the ticket reaches the caller in the response
        /// header and the body is empty.
        /// </summary>
        [OperationContract(Action = UriUID + "SignIn")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = WinAuthService.UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignIn(string knowledgeVault)
        {
            // The data manager URI and the vault name are forwarded to the local authentication
            // server, and the header it returns becomes this response's header.
            CallLocalWinauthSignin(ctx =>
            {
                return ctx.Service.SignIn(LocalSiteConfiguration.Instance.DataManager.Uri, knowledgeVault);
            });
        }


        [OperationContract(Action = UriUID + "SignInAltLicense")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = WinAuthService.UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignInAltLicense(string knowledgeVault, byte[] p)
        {
            CallLocalWinauthSignin(ctx =>
                {
                    return ctx.Service.SignInAltLicense(LocalSiteConfiguration.Instance.DataManager.Uri, knowledgeVault, p);
                });
        }


        [OperationContract(Action = UriUID + "SignInReadOnly")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = WinAuthService.UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignInReadOnly(string knowledgeVault)
        {
            CallLocalWinauthSignin(ctx =>
            {
                return ctx.Service.SignInReadOnly(LocalSiteConfiguration.Instance.DataManager.Uri, knowledgeVault);
            });
        }


        [OperationContract(Action = UriUID + "SignIn2")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = WinAuthService.UriUID, Direction = SoapHeaderDirection.Out)]
        public void SignIn2()
        {
            CallLocalWinauthSignin(ctx =>
            {
                return ctx.Service.SignIn2(LocalSiteConfiguration.Instance.DataManager.Uri);
            });
        }


#region Private/Protected helpers and wrappers

        // Helper for calling LocalWinAuthSecurity SignIn methods
        private static void CallLocalWinauthSignin(Func<ServiceContext<WinAuthServiceClient, WinAuthProxy, NullToken>, WinAuthSecurityHeader> signin)
        {
            CallLocalWinauth(ctx =>
            {
                // The caller's address is forwarded only when the request is HTTP-hosted and the
                // address is non-empty. HttpContext.Current is null without ASP.NET compatibility,
                // and then sign-in goes ahead without the extra header.
                if (HttpContext.Current != null && HttpContext.Current.Request != null && HttpContext.Current.Request.UserHostAddress != null && HttpContext.Current.Request.UserHostAddress.Length > 0)
                {
                    string userAddress = HttpContext.Current.Request.UserHostAddress;

                    WinAuthSecurityHeader header = null;
                    // The outgoing HTTP header has to be attached inside a scope on the proxy's
                    // channel, and the call must run inside that same scope, or the property is
                    // not sent with the request.
                    using (new OperationContextScope(ctx.Service.InnerChannel))
                    {
                        HttpRequestMessageProperty property = new HttpRequestMessageProperty();
                        property.Headers.Add("X-ADMS_UserHost", userAddress);
                        OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = property;
                        header = signin(ctx);
                    }

                    // This runs after the scope is disposed, so OperationContext.Current is again
                    // this service's own context when the response header is set.
                    SetHeader(header);
                }
                else
                {
                    SetHeader(signin(ctx));
                }
            });
        }

        /// <summary>
        /// Only Ticket and UserId are copied into this service's header type, which is written
        /// under this service's namespace rather than the proxy's.
        /// </summary>
        private static void SetHeader(WinAuthSecurityHeader waheader)
        {
            var header = new Connectivity.Server.Common.Extensions.SecurityHeader
             {
                 Ticket = waheader.Ticket,
                 UserId = waheader.UserId
             };
            header.SetSecurityHeaderRaw(UriUID);
        }

        /// <summary>
        /// Anonymous or unauthenticated Windows callers are rejected before any outbound call. The
        /// call to the file store runs impersonated as the caller, and impersonation ends only
        /// after the accessor is disposed.
        /// </summary>
        public static void CallLocalWinauth(Action<ServiceContext<WinAuthServiceClient, WinAuthProxy, NullToken>> action)
        {
            // ServiceSecurityContext is null when the binding carries no security, and that case
            // is treated the same as an unauthenticated caller.
            WindowsIdentity identity = OperationContext.Current.ServiceSecurityContext != null ? OperationContext.Current.ServiceSecurityContext.WindowsIdentity : null;
            if (identity == null || !identity.IsAuthenticated || identity.IsAnonymous)
            {
                throw new EncodableException(CommonErrCodes.E_PROXYERRORUNABLETOAUTHAPPSERVER);
            }
            using (WindowsImpersonationContext context = identity.Impersonate())
            {
                using (ServiceAccessor<WinAuthServiceClient, WinAuthProxy, NullToken> accessor = new ServiceAccessor<WinAuthServiceClient, WinAuthProxy, NullToken>())
                {
                    accessor.Execute(LocalSiteConfiguration.Instance.Filestore.Uri, action);
                }
            }
        }

#endregion Private/Protected helpers and wrappers

        private string localSite = Servers.FileStore;
    }
}
