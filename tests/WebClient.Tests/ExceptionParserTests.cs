/*
 * Checks how ExplorerExceptionParser reads a server error code out of a SOAP fault's detail XML
 * and turns error codes and exceptions into message resource keys. Fault wraps the given markup in
 * a detail element that declares the sl prefix, so the markup can use sl: names.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml;
using Connectivity.WebClient.Framework;
using Xunit;

namespace WebClient.Tests
{
    public class ExceptionParserTests
    {
        static SoapException Fault(string detail)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<detail xmlns:sl=\"urn:fault\">" + detail + "</detail>");
            return new SoapException("fault", SoapException.ServerFaultCode, "", doc.DocumentElement);
        }

        [Fact]
        public void Server_error_codes_and_messages_are_read()
        {
            Assert.Equal("303", ExplorerExceptionParser.GetServerErrorCode(Fault("<sl:sldetail><sl:errorcode>303</sl:errorcode></sl:sldetail>")));
            // When there is no errorcode element, the code is null, not an empty string.
            Assert.Null(ExplorerExceptionParser.GetServerErrorCode(Fault("<sl:sldetail>none</sl:sldetail>")));

            Assert.Equal("ERRMESSAGE_13001", ExplorerExceptionParser.GetMessage((int)ItemExCode.ITEM_CANNOT_READ));
            // A code with no message of its own falls back to ERRMESSAGE_10000.
            Assert.Equal("ERRMESSAGE_10000", ExplorerExceptionParser.GetMessage(424242));
            Assert.Equal("ERRMESSAGE_303", ExplorerExceptionParser.GetMessage(new ExplorerException(303)));
            // An exception that is not an ExplorerException keeps its own message.
            Assert.Equal("plain", ExplorerExceptionParser.GetMessage(new Exception("plain")));
        }
    }
}
