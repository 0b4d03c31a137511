// Stand-in for the server's Connectivity.Server.Proxies.ByteEncoder (see ByteEncoder.cs): the contents as one array
// (018's v16 downloads).
using System.IO;

namespace Connectivity.Server.Proxies
{
    public partial class ByteEncoder
    {
        public byte[] GetUncompressedBytes()
        {
            using (MemoryStream copy = new MemoryStream())
            {
                GetUncompressed().CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
