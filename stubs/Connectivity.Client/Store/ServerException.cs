// Part of the client stand-in: the error a stand-in server call fails with (code, restrictions),
// read back through Autodesk.DataManagement.Client.Framework.Library.ExceptionParser. It is the
// SOAP fault a server call raises, its code in the detail as the server writes it
// (<sl:sldetail><sl:errorcode>), for callers that read it there.
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Xml;
using Autodesk.DataManagement.Client.Framework.Currency;

namespace Connectivity.Client
{
    public class ServerException : SoapException
    {
        public ServerException(int errorCode, string message, params ExceptionRestriction[] restrictions)
            : base(message, ServerFaultCode, string.Empty, FaultDetail(errorCode))
        {
            ErrorCode = errorCode;
            Restrictions = restrictions;
        }

        public int ErrorCode { get; private set; }
        public IList<ExceptionRestriction> Restrictions { get; private set; }

        static XmlNode FaultDetail(int errorCode)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement detail = doc.CreateElement(DetailElementName.Name, DetailElementName.Namespace);
            const string ns = "http://AutodeskDM/Services/Fault";
            XmlElement sldetail = doc.CreateElement("sl", "sldetail", ns);
            XmlElement code = doc.CreateElement("sl", "errorcode", ns);
            code.InnerText = errorCode.ToString();
            sldetail.AppendChild(code);
            detail.AppendChild(sldetail);
            return detail;
        }
    }
}
