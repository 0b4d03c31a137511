/*
 * Exposes Windows-authenticated sign-in operations as a SOAP web service that forwards each call
 * to the local filestore's Windows authentication service while impersonating the caller. Each
 * public operation passes a sign-in lambda to CallLocalWinauthSignin, which runs it through
 * CallLocalWinauth and copies the returned ticket and user id into the outgoing security header.
 * When the caller's host address is known, it is forwarded to the filestore in an extra HTTP
 * request header.
 */
using System;
using System.Security.Principal;
using System.ServiceModel;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Common.IO;
using Connectivity.Server.Common.Util;
using Connectivity.Server.Proxies;
using Connectivity.Server.Proxies.DataAccess;
using Connectivity.Server.Proxies.WinauthService;

namespace Connectivity.Web.Services.v17
{
    [ServiceContract(Name = "WinAuthService", Namespace = "http://AutodeskDM/Services/WinAuthService/11/15/2011/")]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/WinAuthService/11/15/2011/")]
    [XmlSerializerFormat]
    public class WinAuthService
    {
        protected const string m_ServiceName = "WinAuthService";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        public const string UriUID = "http://AutodeskDM/Services/WinAuthService/11/15/2011/";
        private string localSite = Connectivity.Core.DataAccess.Sites.Servers.FileStore;

        /// <summary>
        /// The security header is outbound only: SetHeader fills it after a successful sign-in, and
        /// it is not read from the request.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.Out, Namespace = "http://AutodeskDM/Services/WinAuthService/11/15/2011/")]
        [OperationContract(Action = "http://AutodeskDM/Services/WinAuthService/11/15/2011/SignIn")]
        public void SignIn(string knowledgeVault)
        {
            CallLocalWinauthSignin(ctx => ctx.Service.SignIn(LocalSiteConfiguration.Instance.DataManager.Uri, knowledgeVault));
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.Out, Namespace = "http://AutodeskDM/Services/WinAuthService/11/15/2011/")]
        [OperationContract(Action = "http://AutodeskDM/Services/WinAuthService/11/15/2011/SignInAltLicense")]
        public void SignInAltLicense(string knowledgeVault, byte[] p)
        {
            CallLocalWinauthSignin(ctx => ctx.Service.SignInAltLicense(LocalSiteConfiguration.Instance.DataManager.Uri, knowledgeVault, p));
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.Out, Namespace = "http://AutodeskDM/Services/WinAuthService/11/15/2011/")]
        [OperationContract(Action = "http://AutodeskDM/Services/WinAuthService/11/15/2011/SignInReadOnly")]
        public void SignInReadOnly(string knowledgeVault)
        {
            CallLocalWinauthSignin(ctx => ctx.Service.SignInReadOnly(LocalSiteConfiguration.Instance.DataManager.Uri, knowledgeVault));
        }

        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.Out, Namespace = "http://AutodeskDM/Services/WinAuthService/11/15/2011/")]
        [OperationContract(Action = "http://AutodeskDM/Services/WinAuthService/11/15/2011/SignIn2")]
        public void SignIn2()
        {
            CallLocalWinauthSignin(ctx => ctx.Service.SignIn2(LocalSiteConfiguration.Instance.DataManager.Uri));
        }

        /// <summary>
        /// Requires the incoming WCF security context to hold an authenticated, non-anonymous
        /// Windows identity, and otherwise throws an invalid-auth-method error. The accessor is
        /// created and the action is executed against the local filestore URI while impersonating
        /// that identity; disposing the impersonation context afterwards ends the impersonation,
        /// also when the action throws.
        /// </summary>
        public static void CallLocalWinauth(Action<ServiceContext<WinAuthServiceClient, Connectivity.Server.Proxies.WinauthService.WinAuthService, NullToken>> action)
        {
            var winauthToken = OperationContext.Current.ServiceSecurityContext != null ? OperationContext.Current.ServiceSecurityContext.WindowsIdentity : null;
            if (winauthToken == null || !winauthToken.IsAuthenticated || winauthToken.IsAnonymous)
            {
                throw new Connectivity.Core.Exceptions.EncodableException(Connectivity.Core.Exceptions.CommonErrCodes.UsrAuth_InvalidAuthMethod);
            }

            // Impersonation starts before the accessor is created, so both the proxy setup and the
            // call run as the caller.
            using (var context = winauthToken.Impersonate())
            using (var sa = new ServiceAccessor<WinAuthServiceClient, Connectivity.Server.Proxies.WinauthService.WinAuthService, NullToken>())
            {
                sa.Execute(LocalSiteConfiguration.Instance.Filestore.Uri, action);
            }
        }

        /// <summary>
        /// Copies the ticket and user id from the filestore's header type into this service's
        /// header type, then passes it to SetSecurityHeaderRaw with this service's URI.
        /// </summary>
        private static void SetHeader(Connectivity.Server.Proxies.WinauthService.SecurityHeader waheader)
        {
            var secHeader = new Connectivity.Server.Common.Extensions.SecurityHeader()
            {
                Ticket = waheader.Ticket,
                UserId = waheader.UserId,
            };
            secHeader.SetSecurityHeaderRaw(UriUID);
        }

        /// <summary>
        /// Runs one sign-in call and publishes its header; the host-address branch and the plain
        /// branch differ only in the extra HTTP header.
        /// </summary>
        private static void CallLocalWinauthSignin(Func<ServiceContext<WinAuthServiceClient, Connectivity.Server.Proxies.WinauthService.WinAuthService, NullToken>, Connectivity.Server.Proxies.WinauthService.SecurityHeader> signin)
        {
            CallLocalWinauth(ctx =>
            {
                if (System.Web.HttpContext.Current != null && System.Web.HttpContext.Current.Request != null && System.Web.HttpContext.Current.Request.UserHostAddress != null &&
                    System.Web.HttpContext.Current.Request.UserHostAddress.Length > 0)
                {
                    var userHost = System.Web.HttpContext.Current.Request.UserHostAddress;
                    Connectivity.Server.Proxies.WinauthService.SecurityHeader res = null;

                    // The scope makes OperationContext.Current refer to the outgoing call on the
                    // proxy's channel. The HTTP property set below therefore applies to the
                    // sign-in request rather than to the incoming message, and it must be set
                    // inside the scope before the call.
                    using (var scope = new OperationContextScope(ctx.Service.InnerChannel))
                    {
                        var requestMessage = new System.ServiceModel.Channels.HttpRequestMessageProperty();
                        requestMessage.Headers.Add("X-VALMETRA_UserHost", userHost);

                        OperationContext.Current.OutgoingMessageProperties[System.ServiceModel.Channels.HttpRequestMessageProperty.Name] = requestMessage;

                        res = signin(ctx);
                    }

                    // The header is set after the scope is disposed, so the current operation
                    // context is again the incoming one.
                    SetHeader(res);
                }
                else
                {
                    SetHeader(signin(ctx));
                }
            });
        }
    }
}
