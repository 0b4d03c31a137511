// Stand-in for the server's Connectivity.Server.Common.Extensions.Extension (see Extension.cs): an incoming
// SOAP header read as a typed object (019's CompressionHeader).
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Connectivity.Server.Common.Extensions
{
    public static partial class Extension
    {
        /// <summary>The incoming header of this element name (any namespace) read as T, or null when not sent.</summary>
        public static T GetHeader<T>(string name) where T : class
        {
            OperationContext context = OperationContext.Current;
            if (context == null)
                return null;
            MessageHeaders headers = context.IncomingMessageHeaders;
            for (int i = 0; i < headers.Count; i++)
                if (headers[i].Name == name)
                    return headers.GetHeader<T>(i);
            return null;
        }
    }
}
