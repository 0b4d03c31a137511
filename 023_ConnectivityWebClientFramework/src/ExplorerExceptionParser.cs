/*
 * Turns numeric error codes and exceptions into user-facing text from the "Resource" resource set.
 * It also pulls the server error code out of a SOAP fault's detail XML by plain text search rather
 * than XML parsing.
 */
using System;
using System.Text;
using System.Web;
using Connectivity.WebClient.Framework;

namespace Connectivity.WebClient.Framework
{
    public class ExplorerExceptionParser
    {
        static ResourceUtil m_resourceUtil = new ResourceUtil("Resource");

        /// <summary>
        /// Get Error message from errorcode
        /// </summary>
        /// <param name="errCode">error code</param>
        /// <returns>message</returns>
        public static string GetMessage(int errCode)
        {
            // The key is the code appended to "ERRMESSAGE_", so code 404 looks up
            // "ERRMESSAGE_404"; an empty result falls back to the entry for 10000.
            string message = m_resourceUtil.GetString("ERRMESSAGE_" + errCode.ToString());
            if (message == string.Empty)
                message = m_resourceUtil.GetString("ERRMESSAGE_10000");
            return message;
        }

        public static string GetMessage(Exception ex)
        {
            if (ex is ExplorerException)
            {
                ExplorerException exExp = ex as ExplorerException;

                // Only ExplorerException carries a code; any other exception, or a null lookup
                // result, yields the exception's own Message.
                string message = GetMessage(exExp.ErrCode);
                if (message != null)
                    return message;
            }
            return ex.Message;
        }

        public static string GetServerErrorCode(System.Web.Services.Protocols.SoapException soapEx)
        {
            return GetXMLTagString("<sl:errorcode>", "</sl:errorcode>", soapEx.Detail.InnerXml);
        }

        private static string GetXMLTagString(string starttag, string endtag, string xmlstring)
        {
            string tagval = null;

            if (xmlstring != null)
            {
                int postag = xmlstring.IndexOf(starttag);
                int endPos = postag > -1 ? xmlstring.IndexOf(endtag, postag) : -1;
                if (postag > -1 && endPos > -1)
                {
                    // For "<sl:errorcode>42</sl:errorcode>" the start tag (14 chars) is at 0 and
                    // endPos is 16, giving length 16-14-0 = 2, "42"; null if either tag is absent.
                    tagval = xmlstring.Substring(postag + starttag.Length, endPos - starttag.Length - postag);
                }
            }
            return tagval;
        }
    }
}
