/*
 * Copies each XML string in order into the given writer as nodes, parsing each one with a fresh
 * reader over a string reader.
 */
namespace VaultBCP
{
    using System.IO;
    using System.Xml;

    internal static class XMLUtil
    {
        public static void writeRawXML(string[] xmls, XmlWriter toWrite)
        {
            foreach (string xml in xmls)
            {
                StringReader stringReader = new StringReader(xml);
                XmlReader xmlReader = XmlReader.Create(stringReader);
                toWrite.WriteNode(xmlReader, true);
                stringReader.Close();
            }
        }
    }
}
