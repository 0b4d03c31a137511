using System;
using System.Configuration;		//Access the App.config files for the tests
using System.Collections;			//To hold the config collections from the App.config file
using System.Xml;					//To hold the XML  node information.
using System.Xml.Serialization;		//For deserializing the config file

namespace Connectivity.Install.Configuration {
    /// <summary>
    /// Product data deserialized from a product element. CommandGroupName names a CommandGroup in
    /// the commands section.
    /// </summary>
    [XmlRoot("product")]
    public class Product
    {
        /// <summary>
        /// Null when the supportedVersions element is missing.
        /// </summary>
        [XmlElement("supportedVersions")] public SupportedVersion SupportedVersion;
        [XmlAttribute("productname")] public string ProductName = string.Empty;
        [XmlAttribute("commandgroup")] public string CommandGroupName = string.Empty;

        public Product()
        {
        }

        public Product(string productname)
        {
            ProductName = productname;
        }
    }

    public class SupportedVersion {
        [XmlElement(Type=typeof(Version), ElementName="version")] public ArrayList Versions;
    }

    [XmlRoot("version")] 
    public class Version
    {
        /// <summary>
        /// Maps the "number" attribute, despite the field being named Schema.
        /// </summary>
        [XmlAttribute("number")]
        public string Schema = string.Empty;
    }
}
