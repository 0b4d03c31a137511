// Stand-in for the WCF client proxy Connectivity.Server.Proxies.WinauthService of the Windows sign-in
// service. The sign-in service is not rebuilt: the proxy answers in-process. It signs in the active store
// user of Windows authentication whose name is the Windows identity the call runs as (the web services
// impersonate the caller first; here no caller brings a Windows identity, so they refuse before calling).
// Its licence check always refuses, as AuthService's does.
using System;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Server.Storage;

namespace Connectivity.Server.Proxies.WinauthService
{
    public partial class SecurityHeader
    {
        public string Ticket { get; set; }
        public long UserId { get; set; }
    }

    [ServiceContract(Name = "WinAuthService")]
    public partial interface WinAuthService
    {
        [OperationContract] SecurityHeader SignIn(string dataServer, string knowledgeVault);
        [OperationContract] SecurityHeader SignIn2(string dataServer);
        [OperationContract] SecurityHeader SignInReadOnly(string dataServer, string knowledgeVault);
        [OperationContract] SecurityHeader SignInAltLicense(string dataServer, string knowledgeVault, byte[] p);
    }

    public partial class WinAuthServiceClient : ClientBase<WinAuthService>, WinAuthService
    {
        public WinAuthServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>Starts a session for the Windows user the call runs as.</summary>
        static SecurityHeader SignInWindowsUser(string knowledgeVault, bool readOnly)
        {
            string name = WindowsIdentity.GetCurrent().Name;
            User user = Store.Table<User>().Where(u => u.IsActive && u.AuthenticationType == AuthType.Windows
                && string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (user == null)
                throw new EncodableException(SecurityErrCodes.InvalidUserNameOrPassword, name);
            Token token = Connectivity.Core.Services.SecurityService.StartSession(user, knowledgeVault, readOnly);
            return new SecurityHeader { Ticket = token.Ticket, UserId = token.UserId };
        }

        public SecurityHeader SignIn(string dataServer, string knowledgeVault) { return SignInWindowsUser(knowledgeVault, false); }

        public SecurityHeader SignIn2(string dataServer) { return SignInWindowsUser(null, false); }

        public SecurityHeader SignInReadOnly(string dataServer, string knowledgeVault) { return SignInWindowsUser(knowledgeVault, true); }

        /// <summary>Signs in on another licence: the licence check refuses.</summary>
        public SecurityHeader SignInAltLicense(string dataServer, string knowledgeVault, byte[] p)
        {
            SecurityHeader header = SignInWindowsUser(knowledgeVault, false);
            SessionManager.Destroy(header.Ticket);
            throw new EncodableException(SecurityErrCodes.LicenseNotAvailable);
        }
    }
}
