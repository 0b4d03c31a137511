// Stands in for small client helpers: Connectivity.Common.Utilities (dates, visualization files),
// Connectivity.Common.Utils.Security (symmetric encryption of stored secrets) and
// Connectivity.Explorer.ExplorerObjects.ExplorerObject (service objects to explorer objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Connectivity.Common
{
    public static class Utilities
    {
        /// <summary>A time in the local zone, written the way the current culture writes dates and times.</summary>
        public static string ConvertTimeToLocalCultureString(DateTime time)
        {
            if (time == DateTime.MinValue)
                return string.Empty;
            return (time.Kind == DateTimeKind.Utc ? time.ToLocalTime() : time).ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>Whether the file name is that of a visualization file (DWF).</summary>
        public static bool CheckForVisualizationFileExtension(string fileName)
        {
            string ext = Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            return ext == ".dwf" || ext == ".dwfx";
        }
    }
}

namespace Connectivity.Common.Utils
{
    /// <summary>
    /// Encrypts and decrypts text under the caller's key and IV (base64 text out and in): AES with
    /// a key and IV made from the caller's bytes (SHA-256 and MD5 of them), so any key the callers
    /// hold is accepted (DES refuses weak keys such as the ERP dialog's).
    /// </summary>
    public static class Security
    {
        public static string Encrypt(string text, byte[] key, byte[] iv)
        {
            using (ICryptoTransform encryptor = Create(key, iv, true))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string text, byte[] key, byte[] iv)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            using (ICryptoTransform decryptor = Create(key, iv, false))
            {
                byte[] cipher = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        static ICryptoTransform Create(byte[] key, byte[] iv, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            using (MD5 md5 = MD5.Create())
            {
                byte[] k = sha.ComputeHash(key), v = md5.ComputeHash(iv);
                return encrypt ? aes.CreateEncryptor(k, v) : aes.CreateDecryptor(k, v);
            }
        }
    }
}

namespace Connectivity.Explorer.ExplorerObjects
{
    using Connectivity.Explorer.Framework;

    public static class ExplorerObject
    {
        /// <summary>Wraps each service object in the explorer object type T (made by its constructor that takes the object).</summary>
        public static List<IExplorerObject> ToIExplorer<T>(IEnumerable serviceObjects, GridPageController.PageContext context)
            where T : IExplorerObject
        {
            List<IExplorerObject> result = new List<IExplorerObject>();
            if (serviceObjects == null)
                return result;
            foreach (object o in serviceObjects)
                result.Add((IExplorerObject)Activator.CreateInstance(typeof(T), o));
            return result;
        }
    }
}
