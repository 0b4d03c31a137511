/*
 * Checks the information service's unsigned operations against the shared host: the server name,
 * the system and supported product lists, and the system and supported facility lists. Each
 * supported list is expected to be shorter than its system list.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests
{
    [Collection("host")]
    public class InformationTests
    {
        const string Ns = "http://AutodeskDM/Services/InformationService";
        readonly Host host;

        public InformationTests(Host host) { this.host = host; }

        /// <summary>
        /// Passes null where ItemApi passes its signed-in value. Returns the elements two levels
        /// below the reply, which are the array entries of these operations.
        /// </summary>
        XElement[] Items(string operation)
        {
            return host.CallAction("InformationService.svc", Ns, Ns + "/" + operation, operation, null).Elements().Elements().ToArray();
        }

        [Fact]
        public void ServerNameProductsAndFacilities()
        {
            Assert.Equal(Environment.MachineName, host.CallAction("InformationService.svc", Ns, Ns + "/GetServerName", "GetServerName", null).Value);

            XElement[] system = Items("GetSystemProducts"), supported = Items("GetSupportedProducts");
            // The two product lists are only compared by size; the supported list must hold
            // exactly one product, with the expected name and version.
            Assert.True(system.Length > supported.Length);
            XElement product = supported.Single();
            Assert.Equal("DataManagement", (string)product.Attribute("ProductName"));
            Assert.Equal("18.1", (string)product.Attribute("ProductVersion"));
            Assert.Contains(system, p => (string)p.Attribute("ProductName") == "VaultPro");

            Assert.Contains(Items("GetSupportedFacilities"), f => (string)f.Attribute("Name") == "Document");
            Assert.True(Items("GetSystemFacilities").Length > Items("GetSupportedFacilities").Length);
        }
    }
}
