// Stand-in for the server's Connectivity.Server.Proxies.ByteEncoder: bytes on the wire, maybe compressed.
// The stand-in reads uncompressed contents; LZ4-compressed contents are not supported.
using System;
using System.IO;

namespace Connectivity.Server.Proxies
{
    public partial class ByteEncoder : IDisposable
    {
        public enum CompressionMethod
        {
            None = 0,
            LZ4 = 1,
            Uncompressed = None,
            Default = None
        }

        public partial class ArrayRepresentation
        {
            readonly byte[] bytes;

            public ArrayRepresentation(byte[] bytes) { this.bytes = bytes ?? new byte[0]; }

            /// <summary>The bytes held (the count is the uncompressed size, which the array already has).</summary>
            public byte[] GetBytes(int uncompressedSize) { return bytes; }
        }

        public ArrayRepresentation Contents { get; set; } = new ArrayRepresentation(null);

        public CompressionMethod Compression { get; set; }

        public int UncompressedSize { get; set; }

        public static ByteEncoder Create(ArrayRepresentation contents, CompressionMethod compression, int uncompressedSize)
        {
            return new ByteEncoder { Contents = contents, Compression = compression, UncompressedSize = uncompressedSize };
        }

        /// <summary>Holds no unmanaged resources: the bytes are in memory.</summary>
        public void Dispose() { }

        public Stream GetUncompressed()
        {
            if (Compression != CompressionMethod.None)
                throw new NotSupportedException("LZ4-compressed contents");
            return new MemoryStream(Contents.GetBytes(UncompressedSize), false);
        }
    }
}
