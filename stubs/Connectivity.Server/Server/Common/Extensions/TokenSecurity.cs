// Stand-in for the server's TokenSecurity: the security plugin that Global.Application_Start installs.
// A call's SecurityHeader must carry the ticket of a live session (SessionManager); the call then runs as
// that session (SystemPrincipal). Otherwise it is refused with SecurityErrCodes.InvalidToken.
using System;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Security;

namespace Connectivity.Server.Common.Extensions
{
    public partial class TokenSecurity : ISecurityPlugin
    {
        readonly Func<EncodableException, EncodableException> exceptionFilter;

        public TokenSecurity(Func<EncodableException, EncodableException> exceptionFilter)
        {
            this.exceptionFilter = exceptionFilter;
        }

        public void Authenticate(Extension.RawHeader securityHeader)
        {
            Token token = SessionManager.Find(securityHeader == null ? null : securityHeader.Lookup("Ticket"));
            if (token == null)
                throw new EncodableException(SecurityErrCodes.InvalidToken);
            SystemPrincipal.Assign(token);
        }

        public EncodableException FilterException(EncodableException e)
        {
            return exceptionFilter == null ? e : exceptionFilter(e);
        }

        /// <summary>Sends the session's ticket back in the reply's SecurityHeader.</summary>
        public static void SetSecurityHeader(Token token)
        {
            SecurityExtension.SetSecurityHeaderRaw(new SecurityHeader { Ticket = token.Ticket, UserId = token.UserId }, null);
        }

        /// <summary>Ends the session of the incoming ticket and sends back an empty SecurityHeader.</summary>
        public static void DestroySecurityHeader()
        {
            Extension.RawHeader header = Extension.GetHeaderRaw("SecurityHeader");
            SessionManager.Destroy(header == null ? null : header.Lookup("Ticket"));
            SecurityExtension.SetSecurityHeaderRaw(new SecurityHeader(), null);
        }
    }
}
