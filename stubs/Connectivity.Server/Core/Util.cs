// Stand-in for the server core's Connectivity.Core.Util: products and facilities of this server, read by
// FacilityConfiguration from facilities.xml beside the program (shipped with this stand-in).
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace Connectivity.Core.Util
{
    public partial class Product
    {
        public Product(string productName, string version, string displayName, bool supported)
        {
            ProductName = productName;
            Version = version;
            DisplayName = displayName;
            Supported = supported;
        }

        public string ProductName { get; private set; }
        public string Version { get; private set; }
        public string DisplayName { get; private set; }
        public bool Supported { get; private set; }
    }

    public partial class Facility
    {
        public Facility(string name, string displayName, bool supported)
        {
            Name = name;
            DisplayName = displayName;
            Supported = supported;
        }

        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public bool Supported { get; private set; }
    }

    /// <summary>The server's products and facilities (facilities.xml); "supported" ones are offered to clients.</summary>
    public partial class FacilityConfiguration
    {
        static FacilityConfiguration instance;

        public static FacilityConfiguration Instance()
        {
            if (instance == null)
                instance = new FacilityConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "facilities.xml"));
            return instance;
        }

        public ArrayList Products { get; } = new ArrayList();
        public ArrayList Facilities { get; } = new ArrayList();

        FacilityConfiguration(string path)
        {
            string bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "facilities.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(File.Exists(path) ? path : bin);
            // The stand-in answers as the lowest edition whatever the file says: only the base product is supported.
            foreach (XmlElement e in doc.SelectNodes("/facilities/product"))
                Products.Add(new Product(e.GetAttribute("name"), e.GetAttribute("version"), e.GetAttribute("displayName"), e.GetAttribute("name") == "DataManagement"));
            foreach (XmlElement e in doc.SelectNodes("/facilities/facility"))
                Facilities.Add(new Facility(e.GetAttribute("name"), e.GetAttribute("displayName"), e.GetAttribute("supported") == "true"));
        }
    }
}
