// Stand-in for Web Services Enhancements 3.0 (Microsoft.Web.Services3), which no served package
// provides: the base class of WSE client proxies, with the one member DataManagement.Common.Logging
// calls, the web request of the current call in RequestSoapContext.
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        public WebServicesClientProtocol()
        {
            RequestSoapContext = new SoapContext();
        }

        public SoapContext RequestSoapContext { get; private set; }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            var request = base.GetWebRequest(uri);
            RequestSoapContext.WebRequest = request;
            return request;
        }
    }

    public class SoapContext
    {
        public WebRequest WebRequest { get; internal set; }
    }
}
