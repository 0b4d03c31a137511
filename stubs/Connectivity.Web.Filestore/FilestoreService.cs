// Stand-in for the site's file store service (its SOAP face): v18 clients upload a file's content here in parts and
// get the upload ticket that v18's DocumentService.AddUploadedFile/CheckinUploadedFile take, and download a version's
// content with the download tickets that the DocumentService hands out. The work is the server core's file store
// (LocalFilestore); tickets are encrypted for the signed-in session, so every call carries its SecurityHeader.
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Core.Security;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Proxies;

namespace Connectivity.Web.Services.Filestore
{
    [ServiceContract(Namespace = UriUID, Name = "FilestoreService")]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class FilestoreService
    {
        public const string UriUID = "http://AutodeskDM/Filestore/Services/";

        /// <summary>Appends a part to an upload (Guid.Empty starts one) and returns the upload's id.</summary>
        [OperationContract(Action = UriUID + "UploadFilePart")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Guid UploadFilePart(Guid uploadIdentifier, byte[] filePart)
        {
            Guid id = uploadIdentifier == Guid.Empty ? Guid.NewGuid() : uploadIdentifier;
            LocalFilestore.Instance.UploadFilePart(Encode(filePart), SystemPrincipal.CurrentPrincipal.KnowledgeVault, id, "", false);
            return id;
        }

        /// <summary>Ends an upload (with a last part, which may be empty) and returns its upload ticket.</summary>
        [OperationContract(Action = UriUID + "CompleteUpload")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public byte[] CompleteUpload(Guid uploadIdentifier, byte[] lastPart, string extension)
        {
            return LocalFilestore.Instance.UploadFilePart(Encode(lastPart), SystemPrincipal.CurrentPrincipal.KnowledgeVault, uploadIdentifier, extension, true);
        }

        /// <summary>Bytes firstByte..lastByte (inclusive) of the content a download ticket names.</summary>
        [OperationContract(Action = UriUID + "DownloadFilePart")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public byte[] DownloadFilePart(byte[] downloadTicket, long firstByte, long lastByte, bool allowSync)
        {
            using (ByteEncoder part = LocalFilestore.Instance.DownloadFilePart(downloadTicket, firstByte, lastByte, allowSync, ByteEncoder.CompressionMethod.None))
                return part.GetUncompressedBytes();
        }

        static ByteEncoder Encode(byte[] bytes)
        {
            bytes = bytes ?? new byte[0];
            return ByteEncoder.Create(new ByteEncoder.ArrayRepresentation(bytes), ByteEncoder.CompressionMethod.None, bytes.Length);
        }
    }
}
