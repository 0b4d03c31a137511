// Stand-in for the server core's Connectivity.Core.Util.EmailAttachment: a file sent with an e-mail.
using System.IO;

namespace Connectivity.Core.Util
{
    public partial class EmailAttachment
    {
        public EmailAttachment(Stream content, string name)
        {
            Content = content;
            Name = name;
        }

        public Stream Content { get; private set; }
        public string Name { get; private set; }
    }
}
