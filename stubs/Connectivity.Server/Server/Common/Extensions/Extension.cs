// Stand-in for the server's Connectivity.Server.Common.Extensions.Extension: the SOAP headers of the
// current call.
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Linq;

namespace Connectivity.Server.Common.Extensions
{
    public static partial class Extension
    {
        /// <summary>An incoming header as sent, read by child element name.</summary>
        public partial class RawHeader
        {
            readonly XElement element;

            public RawHeader(XElement element) { this.element = element; }

            /// <summary>The text of the header's child element of this name, or null.</summary>
            public string Lookup(string name)
            {
                XElement child = element.Elements().FirstOrDefault(e => e.Name.LocalName == name);
                return child == null ? null : child.Value;
            }
        }

        /// <summary>The incoming header of this element name (any namespace), or null.</summary>
        public static RawHeader GetHeaderRaw(string name)
        {
            OperationContext context = OperationContext.Current;
            if (context == null)
                return null;
            MessageHeaders headers = context.IncomingMessageHeaders;
            for (int i = 0; i < headers.Count; i++)
                if (headers[i].Name == name)
                    using (XmlDictionaryReader reader = headers.GetReaderAtHeader(i))
                        return new RawHeader(XElement.Load(reader));
            return null;
        }
    }
}
