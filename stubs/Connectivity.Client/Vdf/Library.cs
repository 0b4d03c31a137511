// Stands in for the client SDK's error helpers (Autodesk.DataManagement.Client.Framework.Library,
// .Currency, .Internal): reads the error code, message and restrictions that a server call failed with.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Autodesk.DataManagement.Client.Framework.Currency;

namespace Autodesk.DataManagement.Client.Framework.Currency
{
    /// <summary>A reason the server refused an operation: a restriction code and its parameters.</summary>
    public class ExceptionRestriction
    {
        public ExceptionRestriction(uint restrictionCode, IList<string> parameters)
        {
            RestrictionCode = restrictionCode;
            Params = parameters ?? new List<string>();
        }
        public ExceptionRestriction(long restrictionCode, IList<string> parameters) : this((uint)restrictionCode, parameters) { }

        public uint RestrictionCode { get; private set; }
        public IList<string> Params { get; private set; }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Library
{
    public static class ExceptionParser
    {
        /// <summary>The server's error code ("303"...), or an empty string for a client-side error.</summary>
        public static string GetErrorCode(Exception ex)
        {
            global::Connectivity.Client.ServerException se = Find(ex);
            return se == null ? string.Empty : se.ErrorCode.ToString();
        }

        public static string GetMessage(Exception ex)
        {
            global::Connectivity.Client.ServerException se = Find(ex);
            return se != null ? se.Message : ex.Message;
        }

        public static IList<ExceptionRestriction> GetRestrictions(Exception ex)
        {
            global::Connectivity.Client.ServerException se = Find(ex);
            return se == null ? new List<ExceptionRestriction>() : new List<ExceptionRestriction>(se.Restrictions);
        }

        static global::Connectivity.Client.ServerException Find(Exception ex)
        {
            for (; ex != null; ex = ex.InnerException)
                if (ex is global::Connectivity.Client.ServerException)
                    return (global::Connectivity.Client.ServerException)ex;
            return null;
        }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Internal
{
    public static class ImageUtils
    {
        /// <summary>Reads an image kept as bytes (a thumbnail property); null when the bytes hold none.</summary>
        public static Image ClipBoardFormatToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;
            try
            {
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static Image ClipBoardFormatToImage(byte[] bytes, int maxSize, bool keepAspect)
        {
            Image img = ClipBoardFormatToImage(bytes);
            if (img == null || (img.Width <= maxSize && img.Height <= maxSize))
                return img;
            return new Bitmap(img, new Size(Math.Min(img.Width, maxSize), Math.Min(img.Height, maxSize)));
        }
    }
}
