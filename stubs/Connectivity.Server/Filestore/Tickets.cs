// Stand-in for the server's file store tickets (Connectivity.Server.Common.Currency): an upload ticket
// names the stored content of a finished upload, a download ticket the content of a file version. The
// data server and the file store hand them to each other encrypted with the site's crypto exchange
// (TicketVendor), so that a client can carry them but not forge or read them.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Connectivity.Core.Exceptions;
using Newtonsoft.Json;

namespace Connectivity.Server.Common.Currency
{
    public partial class UploadTicket
    {
        public long ResourceId { get; set; }
        public Guid ResourceGuid { get; set; }
        public Guid VaultGuid { get; set; }
        public long Size { get; set; }
        public int Checksum { get; set; }
        public string Extension { get; set; }
        /// <summary>The properties the content source read from the content (none in the stand-in).</summary>
        public ContentSourceProperties ContentSourceProperties { get; set; } = new ContentSourceProperties();
    }

    public partial class DownloadTicket
    {
        public long ResourceId { get; set; }
        public Guid VaultGuid { get; set; }
        public long FileIterationId { get; set; }
        public string FileName { get; set; }
        public long Size { get; set; }
    }

    /// <summary>The properties a content source read from a file's content.</summary>
    public partial class ContentSourceProperties
    {
        public NameValuePair[] Properties { get; set; } = new NameValuePair[0];
    }

    public static partial class TicketErrCodes
    {
        public const int InvalidTicket = 1500;
    }

    /// <summary>Turns tickets into bytes and back: JSON, AES-encrypted with a key made from the crypto exchange.</summary>
    public static partial class TicketVendor<T> where T : class
    {
        public static byte[] SerializeTicket(string cryptoExchange, T ticket)
        {
            byte[] plain = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(ticket));
            using (Aes aes = Create(cryptoExchange))
            {
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        cs.Write(plain, 0, plain.Length);
                    byte[] body = ms.ToArray();
                    byte[] mac = Mac(cryptoExchange, body);
                    byte[] result = new byte[body.Length + mac.Length];
                    Buffer.BlockCopy(body, 0, result, 0, body.Length);
                    Buffer.BlockCopy(mac, 0, result, body.Length, mac.Length);
                    return result;
                }
            }
        }

        /// <summary>The ticket in these bytes; bytes that were not made with this crypto exchange, or were changed, are refused.</summary>
        public static T DeserializeTicket(string cryptoExchange, byte[] bytes)
        {
            if (bytes == null || bytes.Length < 16 + 32)
                throw new EncodableException(TicketErrCodes.InvalidTicket);
            byte[] body = new byte[bytes.Length - 32], mac = new byte[32];
            Buffer.BlockCopy(bytes, 0, body, 0, body.Length);
            Buffer.BlockCopy(bytes, body.Length, mac, 0, 32);
            byte[] expected = Mac(cryptoExchange, body);
            int diff = 0;
            for (int i = 0; i < 32; i++) diff |= expected[i] ^ mac[i];
            if (diff != 0)
                throw new EncodableException(TicketErrCodes.InvalidTicket);
            using (Aes aes = Create(cryptoExchange))
            {
                byte[] iv = new byte[16];
                Buffer.BlockCopy(body, 0, iv, 0, 16);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(body, 16, body.Length - 16))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }

        static Aes Create(string cryptoExchange)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes("key:" + (cryptoExchange ?? "")));
            return aes;
        }

        static byte[] Mac(string cryptoExchange, byte[] body)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes("mac:" + (cryptoExchange ?? ""))))
                return hmac.ComputeHash(body);
        }
    }
}

namespace Connectivity.Document.BusinessLogic
{
    using System.Linq;
    using Connectivity.Core.Objects;
    using Connectivity.Core.Security;
    using Connectivity.Document.Objects;
    using Connectivity.Server.Common.Currency;
    using Connectivity.Server.Storage;

    public static partial class TicketExtensions
    {
        /// <summary>The crypto exchange of the local site, with which the data server and the file store exchange tickets.</summary>
        public static string GetCryptoExchange(this SystemPrincipal principal)
        {
            SiteConfig local = Store.Table<SiteConfig>().Where(s => s.IsLocal).FirstOrDefault();
            return local == null ? "" : local.CryptoExchange;
        }

        /// <summary>The download ticket of a file version's content.</summary>
        public static DownloadTicket ToDownloadTicket(this File file)
        {
            KnowledgeVault vault = SystemPrincipal.CurrentPrincipal == null ? null : SystemPrincipal.CurrentPrincipal.KnowledgeVault;
            return new DownloadTicket
            {
                ResourceId = file.ResourceId, VaultGuid = vault == null ? Guid.Empty : vault.VaultGuid,
                FileIterationId = file.IterationId, FileName = file.FileName, Size = file.FileSize
            };
        }
    }
}
