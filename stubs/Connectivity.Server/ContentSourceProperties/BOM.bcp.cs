// Stand-in for the server core's Connectivity.ContentSourceProperties.Currency.BOM (see BOM.cs): a BOM
// written as XML and read back, as the bulk copy program (035) keeps BOMs in its package (bomBlob files).
// The XML is the BOM's public data as XmlSerializer writes it, without an XML declaration.
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.ContentSourceProperties.Currency
{
    public partial class BOM
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(BOM));

        public string CreateXmlStringFromBom()
        {
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                serializer.Serialize(writer, this);
            return text.ToString();
        }

        /// <summary>The BOM in this XML, as the content source's provider reads it (the stand-in's providers
        /// all read the one format above).</summary>
        public static BOM CreateBomFromXmlString(IContentSourcePropertyProvider provider, string xml)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
                return (BOM)serializer.Deserialize(reader);
        }
    }
}
