// Stand-in for the server core's Connectivity.Core.Util.Utilities: helpers on files.
using System.IO;

namespace Connectivity.Core.Util
{
    public static partial class Utilities
    {
        /// <summary>The CRC-32 of a file's content: the checksum that the store keeps for a file version.</summary>
        public static int CalcCRC32(string path)
        {
            return Connectivity.Server.Proxies.LocalFilestore.Checksum(File.ReadAllBytes(path));
        }
    }
}
