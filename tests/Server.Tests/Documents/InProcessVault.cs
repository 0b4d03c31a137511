using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Connectivity.Core.Security;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Proxies;
using Connectivity.Server.Storage;
using Xunit;
using File = Connectivity.Document.Objects.File;

namespace Server.Tests.Documents
{
    /// <summary>The server core in this process, on an empty data folder of its own, signed in as the
    /// administrator: for the rules that the document jobs rest on (life cycles, 008's search).</summary>
    public class InProcessVault
    {
        public readonly FolderService Folders = new FolderService();

        public InProcessVault()
        {
            Store.Open(Path.Combine(Path.GetTempPath(), "docs-tests-" + Guid.NewGuid().ToString("N")));
            SystemPrincipal.Assign(SessionManager.Create(new Token { UserId = 1, UserName = "Administrator", KnowledgeVaultName = "Vault" }));
        }

        public Folder AddFolder(string name) { return Folders.AddFolder(name, Folders.GetFolderRoot().FolderId, false); }

        /// <summary>Uploads the content through the file store and adds the file from its upload ticket.</summary>
        public File AddFile(Folder folder, string name, string content, FileAssociationParam[] associations = null)
        {
            byte[] ticket = LocalFilestore.Instance.UploadFilePart(new ByteEncoder { Contents = new ByteEncoder.ArrayRepresentation(Encoding.UTF8.GetBytes(content)) },
                SystemPrincipal.CurrentPrincipal.KnowledgeVault, Guid.Empty, Path.GetExtension(name), true);
            UploadTicket upload = TicketVendor<UploadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), ticket);
            return Folders.AddUploadedFile(folder.FolderId, name, "", DateTime.Now, associations, null, FileClassification.None, false, upload);
        }

        /// <summary>Sets property values of a file version (as the property services do).</summary>
        public void SetProperty(File file, long propertyDefId, string value)
        {
            typeof(FileService).GetMethod("SetProperties", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { file.IterationId, new Dictionary<long, string> { { propertyDefId, value } } });
        }
    }

    [CollectionDefinition("in-process vault", DisableParallelization = true)]
    public class InProcessVaultCollection { }
}
