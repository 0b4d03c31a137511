// Stand-in for the server core's Connectivity.Core.DataAccess.
namespace Connectivity.Core.DataAccess.Sites
{
    public static partial class Servers
    {
        /// <summary>The role name of the file store server of a site.</summary>
        public const string FileStore = "FileStore";
    }
}
