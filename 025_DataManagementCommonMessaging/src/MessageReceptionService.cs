using System.ServiceModel;
using DataManagement.Common.Messaging;

namespace MessageReceptionService
{
    /// <summary>
    /// The contract of a message reception service (a message viewer or collector), which the
    /// dispatch service calls over WCF at net.tcp://machine:port/MessageReceptionService/key, or
    /// net.pipe://localhost/port/MessageReceptionService/key on the same machine.
    /// </summary>
    [ServiceContract]
    public interface IMessageReceptionService
    {
        [OperationContract]
        void ReceiveMessage(Message message);

        [OperationContract]
        void ReceiveMessageEnd(MessageEnd messageEnd);
    }

    public static class MessageReceptionService
    {
        public const int DefaultPort = 8733;
        public const string DefaultCommunicationKey = "Default";
    }
}
