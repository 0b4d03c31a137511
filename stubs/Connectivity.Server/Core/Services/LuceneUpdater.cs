// Stand-in for the server core's Connectivity.Core.Services.LuceneUpdater (keeps a vault's search index
// current). The stand-in has no search index of its own: a vault sign-in needs nothing done.
using Connectivity.Core.Security;

namespace Connectivity.Core.Services
{
    public static partial class LuceneUpdater
    {
        public static void OnVaultSignin(Token session) { }
    }
}
