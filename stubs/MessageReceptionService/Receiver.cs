// Stand-in for the message reception program (the log viewer or collector that receives what
// DataManagement.Common.Messaging dispatches; not in the tree). It hosts IMessageReceptionService
// over net.tcp on the loopback address and writes one line per message it gets.
//   MessageReceptionService.exe [port] [output file]
// Port defaults to MessageReceptionService.DefaultPort; without a file the lines go to the console.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using DataManagement.Common.Messaging;

namespace MessageReceptionService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Receiver : IMessageReceptionService
    {
        private readonly TextWriter m_output;

        public Receiver(TextWriter output)
        {
            m_output = TextWriter.Synchronized(output);
        }

        public void ReceiveMessage(Message message)
        {
            Write(message);
        }

        public void ReceiveMessageEnd(MessageEnd messageEnd)
        {
            Write(messageEnd);
        }

        private void Write(MessageBase message)
        {
            m_output.WriteLine(MessageLogWriter.Format(message));
            m_output.Flush();
        }

        /// <summary>
        /// Listens at net.tcp://127.0.0.1:port/MessageReceptionService/key, the address the
        /// dispatch service builds for "127.0.0.1:port,key".
        /// </summary>
        public ServiceHost Open(int port, string communicationKey)
        {
            var binding = new NetTcpBinding(SecurityMode.None);
            binding.ReaderQuotas.MaxStringContentLength = 2000000;
            binding.MaxReceivedMessageSize = 2000000;
            binding.MaxBufferSize = 2000000;
            var host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IMessageReceptionService), binding,
                string.Format("net.tcp://127.0.0.1:{0}/MessageReceptionService/{1}", port, communicationKey));
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            int port = (args.Length > 0) ? int.Parse(args[0]) : MessageReceptionService.DefaultPort;
            TextWriter output = (args.Length > 1) ? new StreamWriter(args[1], true) : Console.Out;
            using (new Receiver(output).Open(port, MessageReceptionService.DefaultCommunicationKey))
            {
                Console.WriteLine("Receiving messages on port {0}.", port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
