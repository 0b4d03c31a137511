// Stands in for the client proxy of the server's KnowledgeVaultService (Connectivity.Proxies.KnowledgeVault):
// the vaults of the connection's server, read from the in-memory server, as 007's Job names a job's vault.
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;

namespace Connectivity.Proxies.KnowledgeVault
{
    public static class KnowledgeVaultServiceMethods
    {
        public static Autodesk.Connectivity.WebServices.KnowledgeVault[] GetAllKnowledgeVaults(Connection connection)
        {
            if (connection == null)
                throw new ServerException(300, "Not signed in.");
            return VaultStore.OnServer(connection.Server)
                .Select(v => new Autodesk.Connectivity.WebServices.KnowledgeVault { Id = v.VaultId, Name = v.Name }).ToArray();
        }
    }
}
