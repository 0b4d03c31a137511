// Stand-in for the server's Connectivity.Server.Proxies.LocalFilestore (see LocalFilestore.cs), the calls
// of a program that runs the server core in-process (the bulk copy program, 035): a whole content is
// stored from a stream, and a version's content is written to a local file. The crypto exchange is the
// site's (CryptoExchange.cs); in-process no ticket leaves the program, so none is encrypted.
using System;
using System.IO;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Common.Currency;

namespace Connectivity.Server.Proxies
{
    public partial class LocalFilestore
    {
        /// <summary>Stores the stream's content as a resource of the vault.</summary>
        public UploadTicket UploadFile(KnowledgeVault vault, Stream content, string extension, CryptoExchange cryptoExchange)
        {
            if (vault == null)
                throw new EncodableException(Connectivity.Core.Exceptions.SecurityErrCodes.InvalidKnowledgeVault, "");
            string path = UploadPath(Guid.NewGuid());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                content.CopyTo(file);
            return Commit(vault, path, extension);
        }

        /// <summary>Writes a resource's content to a local file (its folder is made); an unknown resource is refused.</summary>
        public void DownloadFile(KnowledgeVault vault, Resource resource, string localPath, CryptoExchange cryptoExchange)
        {
            Resource stored = resource == null ? null : Connectivity.Server.Storage.Store.Table<Resource>().Find(resource.Id);
            if (stored == null || !File.Exists(ContentPath(stored)))
                throw new EncodableException(Connectivity.Core.Exceptions.SiteErrCodes.ResourceNotFound, resource == null ? "" : resource.Id.ToString());
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localPath)));
            File.Copy(ContentPath(stored), localPath, true);
        }
    }
}
