// Stand-in for the server's Connectivity.Server.Proxies.LocalFilestore: the file store of this site, in
// process. Contents are the store's resources (table Resource) kept as files under
// <data folder>/files/<vault>/<resource guid>; an upload in parts grows <data folder>/upload/<id> until
// its last part. Uploads end in an upload ticket and downloads start from a download ticket (Tickets.cs).
using System;
using System.IO;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Document.BusinessLogic;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Server.Proxies
{
    public partial class LocalFilestore
    {
        static readonly LocalFilestore instance = new LocalFilestore();

        public static LocalFilestore Instance { get { return instance; } }

        static string UploadPath(Guid id) { return Path.Combine(Store.DataFolder, "upload", id.ToString("N")); }

        static string ContentPath(Resource resource)
        {
            KnowledgeVault vault = Store.Table<KnowledgeVault>().Where(v => v.VaultGuid == resource.VaultGuid).FirstOrDefault();
            return Path.Combine(Store.DataFolder, "files", vault == null ? resource.VaultGuid.ToString("N") : vault.DatabaseName, resource.ResourceGuid.ToString("N"));
        }

        /// <summary>Appends a part to an upload (Guid.Empty: a new one). With the last part the content is
        /// stored as a resource of the vault and its upload ticket comes back (encrypted); before, null.</summary>
        public byte[] UploadFilePart(ByteEncoder bytes, KnowledgeVault vault, Guid uploadIdentifier, string extension, bool lastPart)
        {
            if (vault == null)
                throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, "");
            Guid id = uploadIdentifier == Guid.Empty ? Guid.NewGuid() : uploadIdentifier;
            string path = UploadPath(id);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Stream content = bytes.GetUncompressed())
            using (FileStream file = new FileStream(path, FileMode.Append, FileAccess.Write))
                content.CopyTo(file);
            if (!lastPart)
                return null;
            return TicketVendor<UploadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), Commit(vault, path, extension));
        }

        /// <summary>Stores a finished upload as a resource of the vault.</summary>
        static UploadTicket Commit(KnowledgeVault vault, string uploadPath, string extension)
        {
            byte[] content = File.ReadAllBytes(uploadPath);
            Resource resource = Store.Table<Resource>().Add(rid => new Resource
            {
                Id = rid, ResourceGuid = Guid.NewGuid(), VaultGuid = vault.VaultGuid, Size = content.Length, Checksum = Checksum(content),
                Sites = Store.Table<SiteConfig>().Where(s => s.IsLocal).Select(s => s.Name).ToList()
            });
            string target = ContentPath(resource);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(uploadPath, target, true);
            File.Delete(uploadPath);
            return new UploadTicket
            {
                ResourceId = resource.Id, ResourceGuid = resource.ResourceGuid, VaultGuid = vault.VaultGuid,
                Size = resource.Size, Checksum = resource.Checksum, Extension = extension ?? ""
            };
        }

        /// <summary>The CRC-32 of the content, the checksum that file versions carry.</summary>
        public static int Checksum(byte[] content)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in content)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return unchecked((int)~crc);
        }

        /// <summary>The resource an upload ticket names; an unknown one is refused.</summary>
        public Resource GetResource(UploadTicket ticket)
        {
            Resource resource = Store.Table<Resource>().Find(ticket.ResourceId);
            if (resource == null || resource.ResourceGuid != ticket.ResourceGuid)
                throw new EncodableException(SiteErrCodes.ResourceNotFound, ticket.ResourceId.ToString());
            return resource;
        }

        /// <summary>Bytes firstByte..lastByte (inclusive) of the content a download ticket names.</summary>
        public ByteEncoder DownloadFilePart(byte[] downloadTicket, long firstByte, long lastByte, bool allowSync, Enum compression)
        {
            DownloadTicket ticket = TicketVendor<DownloadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), downloadTicket);
            Resource resource = Store.Table<Resource>().Find(ticket.ResourceId);
            if (resource == null)
                throw new EncodableException(SiteErrCodes.ResourceNotFound, ticket.ResourceId.ToString());
            byte[] part;
            using (FileStream file = File.OpenRead(ContentPath(resource)))
            {
                long first = Math.Max(0, firstByte), last = Math.Min(file.Length - 1, lastByte);
                part = new byte[Math.Max(0, last - first + 1)];
                file.Position = first;
                int read = 0;
                while (read < part.Length)
                {
                    int n = file.Read(part, read, part.Length - read);
                    if (n <= 0) break;
                    read += n;
                }
            }
            return ByteEncoder.Create(new ByteEncoder.ArrayRepresentation(part), ByteEncoder.CompressionMethod.None, part.Length);
        }

        /// <summary>Runs a call against the file store service of this site.</summary>
        public void Execute(Action<FilestoreService.FilestoreServiceClient> call)
        {
            call(new FilestoreService.FilestoreServiceClient());
        }
    }
}

namespace Connectivity.Core.Util
{
    /// <summary>The largest part of a file that one call moves.</summary>
    public static partial class ResourceParts
    {
        public const long MaxPartsize = 50L * 1024 * 1024;

        public static bool PartsizeExceedsServerLimit(long size) { return size > MaxPartsize; }
    }
}
