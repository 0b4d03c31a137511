using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Documents
{
    /// <summary>The document services of one API version (16, 17, 18) as a client calls them over SOAP, signed in: the
    /// DocumentService, the DocumentServiceExtensions (17, 18) and the site's file store (v18 contents).</summary>
    public class DocApi
    {
        public readonly Host Host;
        public readonly int Version;
        public readonly string Ticket;

        public DocApi(Host host, int version)
        {
            Host = host;
            Version = version;
            Ticket = SecurityTests.SignIn(host);
        }

        public string DocNs
        {
            get { return "http://AutodeskDM/Services/Document/" + (Version == 16 ? "1/20/2011/" : Version == 17 ? "11/15/2011/" : "1/28/2013/"); }
        }

        public string ExtNs
        {
            get { return Version == 17 ? "http://AutodeskDM/Services/DocumentServiceExtensions/11/15/2011/" : "http://AutodeskDM/Services/DocumentExtensions/1/28/2013/"; }
        }

        public const string FilestoreNs = "http://AutodeskDM/Filestore/Services/";

        XElement Call(string service, string ns, string operation, object[] parameters)
        {
            foreach (XElement e in parameters.SelectMany(Elements).SelectMany(e => e.DescendantsAndSelf()).Where(e => e.Name.Namespace == XNamespace.None))
                e.Name = XName.Get(e.Name.LocalName, ns);
            // v18's operations name no action: WCF's default is the namespace, the contract name and the operation.
            string action = Version == 18 ? ns + service + "/" + operation : ns + operation;
            return Host.CallAction("v" + Version + "/" + service + ".svc", ns, action, operation, Ticket, parameters);
        }

        public XElement Doc(string operation, params object[] parameters) { return Call("DocumentService", DocNs, operation, parameters); }

        public XElement Ext(string operation, params object[] parameters) { return Call("DocumentServiceExtensions", ExtNs, operation, parameters); }

        public XElement Filestore(string operation, params object[] parameters)
        {
            return Host.Call("Filestore/FilestoreService.svc", FilestoreNs, operation, Ticket, parameters);
        }

        /// <summary>The elements among a parameter value (an element, or an array of them).</summary>
        static System.Collections.Generic.IEnumerable<XElement> Elements(object value)
        {
            if (value is XElement) return new[] { (XElement)value };
            return value is object[] ? ((object[])value).SelectMany(Elements) : new XElement[0];
        }

        /// <summary>An array parameter: one element of this name per value (in the namespace of the operation it goes to).</summary>
        public object[] Array(string itemName, params object[] values)
        {
            return values.Select(v => (object)new XElement(itemName, v)).ToArray();
        }

        public object[] Longs(params long[] values) { return Array("long", values.Cast<object>().ToArray()); }

        /// <summary>A wire object: an element with these attributes and children (in the namespace of the operation it goes to).</summary>
        public XElement Object(string name, params object[] content) { return new XElement(name, content); }

        public static string Attr(XElement e, string name) { return e == null ? null : (string)e.Attribute(name); }

        public static long Id(XElement e) { return long.Parse(Attr(e, "Id")); }

        /// <summary>The elements below the reply of this local name (any depth).</summary>
        public static XElement[] All(XElement reply, string name) { return reply.Descendants().Where(e => e.Name.LocalName == name).ToArray(); }

        public static XElement First(XElement reply, string name) { return All(reply, name).FirstOrDefault(); }

        public static string Text(XElement reply) { return reply.Elements().First().Value; }

        public XElement AddFolder(string name, long parentId)
        {
            return First(Doc("AddFolder", "name", name, "parentId", parentId, "isLibrary", false), "AddFolderResult");
        }

        /// <summary>Adds a file: by bytes (16, 17) or through the file store's upload ticket (18).</summary>
        public XElement AddFile(long folderId, string name, byte[] content, object associations = null, object bom = null)
        {
            object[] common = { "folderId", folderId, "fileName", name, "comment", "added", "lastWrite", new DateTime(2024, 1, 1), "associations", associations, "bom", bom };
            if (Version == 18)
                return First(Doc("AddUploadedFile", common.Concat(new object[] { "fileClass", "None", "hidden", false, "uploadTicket", Upload(content, ".x") }).ToArray()), "AddUploadedFileResult");
            return First(Doc("AddFile", common.Concat(new object[] { "fileClassification", "None", "hidden", false, "fileContents", Contents(content) }).ToArray()), "AddFileResult");
        }

        /// <summary>File contents as the version sends them: plain bytes (16) or a ByteArray (17).</summary>
        public object Contents(byte[] content)
        {
            if (Version == 16) return Convert.ToBase64String(content);
            return new object[] { new XAttribute("Compression", "None"), new XAttribute("UncompressedSize", content.Length), Object("Bytes", Convert.ToBase64String(content)) };
        }

        /// <summary>Uploads through the file store in two parts; the upload ticket as v18 takes it (a ByteArray).</summary>
        public object Upload(byte[] content, string extension)
        {
            XNamespace f = FilestoreNs;
            string id = Text(Filestore("UploadFilePart", "uploadIdentifier", Guid.Empty, "filePart", Convert.ToBase64String(content.Take(1).ToArray())));
            string ticket = Text(Filestore("CompleteUpload", "uploadIdentifier", id, "lastPart", Convert.ToBase64String(content.Skip(1).ToArray()), "extension", extension));
            return Object("Bytes", ticket);
        }

        public byte[] Download(string ticket)
        {
            return Convert.FromBase64String(Text(Filestore("DownloadFilePart", "downloadTicket", ticket, "firstByte", 0, "lastByte", 1L << 20, "allowSync", true)));
        }

        /// <summary>The server's error code of a call that must fail.</summary>
        public static int Fault(Action call)
        {
            return Assert.Throws<SoapFault>(call).Code;
        }
    }
}
