// Stand-in for the server's Connectivity.Server.Common.Extensions.KnowledgeLibraryHeader: the SOAP header
// that names the knowledge library a library operation works on.
namespace Connectivity.Server.Common.Extensions
{
    public partial class KnowledgeLibraryHeader
    {
        public string LibraryName { get; set; }
    }
}
