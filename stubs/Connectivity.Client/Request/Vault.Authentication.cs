// Stands in for the client request layer's sign-in helpers (Connectivity.Request.Vault.Request.Authentication).
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Connectivity.Request.Vault.Request.Authentication
{
    public static class Utils
    {
        /// <summary>Reads what the signed-in server can do; the stand-in server has no optional capabilities to read.</summary>
        public static void PostSignIn(Connection connection)
        {
        }
    }
}
