// Stand-in for the server's Connectivity.Server.Common.Extensions security extension: the installed
// security plugin (Global.Application_Start installs TokenSecurity) and the SecurityHeader sent back.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Connectivity.Core.Exceptions;

namespace Connectivity.Server.Common.Extensions
{
    /// <summary>Checks the incoming security header of each call.</summary>
    public partial interface ISecurityPlugin
    {
        /// <summary>Accepts the header (and runs the call as its session) or throws a coded error.</summary>
        void Authenticate(Extension.RawHeader securityHeader);

        EncodableException FilterException(EncodableException e);
    }

    public partial class SecurityHeader
    {
        public string Ticket { get; set; }
        public long UserId { get; set; }
    }

    public static partial class SecurityExtension
    {
        public static ISecurityPlugin SecurityPlugin { get; set; }

        [System.ThreadStatic] static string currentHeaderNamespace;

        /// <summary>The SecurityHeader namespace of the operation running on this thread.</summary>
        internal static string CurrentHeaderNamespace
        {
            get { return currentHeaderNamespace; }
            set { currentHeaderNamespace = value; }
        }

        /// <summary>Sends this header back with the reply of the current call (null namespace: the
        /// operation's header namespace).</summary>
        public static void SetSecurityHeaderRaw(this SecurityHeader header, string ns)
        {
            MessageHeaders outgoing = OperationContext.Current.OutgoingMessageHeaders;
            ns = ns ?? CurrentHeaderNamespace;
            for (int i = outgoing.Count - 1; i >= 0; i--)
                if (outgoing[i].Name == "SecurityHeader")
                    outgoing.RemoveAt(i);
            outgoing.Add(new SecurityMessageHeader(header, ns));
        }

        class SecurityMessageHeader : MessageHeader
        {
            readonly SecurityHeader header;
            readonly string ns;

            public SecurityMessageHeader(SecurityHeader header, string ns)
            {
                this.header = header;
                this.ns = ns;
            }

            public override string Name { get { return "SecurityHeader"; } }

            public override string Namespace { get { return ns; } }

            protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
            {
                if (header.Ticket != null)
                    writer.WriteElementString("Ticket", ns, header.Ticket);
                writer.WriteElementString("UserId", ns, XmlConvert.ToString(header.UserId));
            }
        }
    }
}
