// Stands in for the SOAP client proxy class of the server's KnowledgeVaultService: a vault of the
// server, as 007's Job reads it to name a job's vault.
namespace Autodesk.Connectivity.WebServices
{
    public class KnowledgeVault
    {
        public long Id;
        public string Name;
    }
}
