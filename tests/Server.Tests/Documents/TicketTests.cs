using System;
using System.Text;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Security;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.Services;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Proxies;
using Xunit;

namespace Server.Tests.Documents
{
    /// <summary>Upload and download tickets between the data server and the file store.</summary>
    [Collection("in-process vault")]
    public class TicketTests
    {
        [Fact]
        public void UploadTicketNamesTheContentThatTheDownloadTicketReturns()
        {
            InProcessVault vault = new InProcessVault();
            var file = vault.AddFile(vault.AddFolder("T"), "a.txt", "hello tickets");
            Assert.Equal(13, file.FileSize);
            Assert.Equal(LocalFilestore.Checksum(Encoding.UTF8.GetBytes("hello tickets")), file.Checksum);

            byte[] ticket = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), new FileService().GetFileById(file.IterationId).ToDownloadTicket());
            using (ByteEncoder part = LocalFilestore.Instance.DownloadFilePart(ticket, 6, 12, true, ByteEncoder.CompressionMethod.None))
                Assert.Equal("tickets", Encoding.UTF8.GetString(part.Contents.GetBytes(0)));
        }

        [Fact]
        public void ChangedOrForeignTicketsAreRefused()
        {
            DownloadTicket t = new DownloadTicket { ResourceId = 5, FileName = "x" };
            byte[] bytes = TicketVendor<DownloadTicket>.SerializeTicket("site-a", t);
            Assert.Equal(5, TicketVendor<DownloadTicket>.DeserializeTicket("site-a", bytes).ResourceId);

            Assert.Equal(TicketErrCodes.InvalidTicket, Assert.Throws<EncodableException>(() => TicketVendor<DownloadTicket>.DeserializeTicket("site-b", bytes)).Code);
            bytes[20] ^= 1;
            Assert.Equal(TicketErrCodes.InvalidTicket, Assert.Throws<EncodableException>(() => TicketVendor<DownloadTicket>.DeserializeTicket("site-a", bytes)).Code);
            Assert.Throws<EncodableException>(() => TicketVendor<DownloadTicket>.DeserializeTicket("site-a", new byte[10]));
        }
    }
}
