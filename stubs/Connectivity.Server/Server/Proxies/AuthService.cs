// Stand-in for the WCF client proxy Connectivity.Server.Proxies.AuthService of the separate sign-in
// (authentication) service. The sign-in service is not rebuilt: the proxy answers in-process, accepting the
// users of the store (Connectivity.Core.Services.SecurityService). Its licence check always refuses:
// SignInAltLicense and GetLicense fail with SecurityErrCodes.LicenseNotAvailable.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Security;

namespace Connectivity.Server.Proxies.AuthService
{
    public partial class SecurityHeader
    {
        public string Ticket { get; set; }
        public long UserId { get; set; }
    }

    public enum LicenseType { Network = 0, Standalone = 1 }

    public enum LicenseBehavior { Permanent = 0, Term = 1, Trial = 2 }

    public enum LicenseUsage { Commercial = 0, Trial = 1 }

    public partial class License
    {
        public string Name;
        public string ProdKey;
        public LicenseType Typ;
        public LicenseBehavior Bhv;
        public string Id;
        public string FeatureVer;
        public string Server;
        public string Host;
        public string SerialNum;
        public DateTime ExpireDate;
        public bool ExpireDateSpecified;
        public LicenseUsage UsageTyp;
    }

    [ServiceContract(Name = "AuthService")]
    public partial interface AuthService
    {
        [OperationContract] SecurityHeader SignIn(string dataServer, string userName, string userPassword, string knowledgeVault);
        [OperationContract] SecurityHeader SignIn2(string dataServer, string userName, string userPassword);
        [OperationContract] SecurityHeader SignInReadOnly(string dataServer, string userName, string userPassword, string knowledgeVault);
        [OperationContract] SecurityHeader SignInAltLicense(string dataServer, string userName, string userPassword, string knowledgeVault, byte[] p);
        [OperationContract] void SignOut(ref SecurityHeader header);
        [OperationContract] License GetLicense(SecurityHeader header);
    }

    public partial class AuthServiceClient : ClientBase<AuthService>, AuthService
    {
        public AuthServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        static SecurityHeader Header(Token token)
        {
            return new SecurityHeader { Ticket = token.Ticket, UserId = token.UserId };
        }

        public SecurityHeader SignIn(string dataServer, string userName, string userPassword, string knowledgeVault)
        {
            return Header(new Connectivity.Core.Services.SecurityService().SignIn(userName, userPassword, knowledgeVault, false));
        }

        public SecurityHeader SignIn2(string dataServer, string userName, string userPassword)
        {
            return Header(new Connectivity.Core.Services.SecurityService().SignIn(userName, userPassword, null, false));
        }

        public SecurityHeader SignInReadOnly(string dataServer, string userName, string userPassword, string knowledgeVault)
        {
            return Header(new Connectivity.Core.Services.SecurityService().SignIn(userName, userPassword, knowledgeVault, true));
        }

        /// <summary>Signs in on another licence: the user must be valid, then the licence check refuses.</summary>
        public SecurityHeader SignInAltLicense(string dataServer, string userName, string userPassword, string knowledgeVault, byte[] p)
        {
            Token token = new Connectivity.Core.Services.SecurityService().SignIn(userName, userPassword, knowledgeVault, false);
            SessionManager.Destroy(token.Ticket);
            throw new EncodableException(SecurityErrCodes.LicenseNotAvailable, userName);
        }

        public void SignOut(ref SecurityHeader header)
        {
            if (!SessionManager.Destroy(header.Ticket))
                throw new EncodableException(SecurityErrCodes.InvalidToken);
            header = new SecurityHeader();
        }

        /// <summary>The licence of a session: the ticket must be valid, then the licence check refuses.</summary>
        public License GetLicense(SecurityHeader header)
        {
            if (SessionManager.Find(header.Ticket) == null)
                throw new EncodableException(SecurityErrCodes.InvalidToken);
            throw new EncodableException(SecurityErrCodes.LicenseNotAvailable);
        }
    }
}
