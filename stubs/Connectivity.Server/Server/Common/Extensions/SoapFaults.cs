// Stand-in for the server's Connectivity.Server.Common.Extensions SOAP header support (see
// SoapHeaderAttribute.cs): a coded error (EncodableException) goes to the client as a SOAP fault whose
// string is "[code]" and whose detail holds <sl:errorcode>code</sl:errorcode> and the parameters, after
// the security plugin's exception filter; errors whose LoggingDisabled is set are not logged.
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;
using Connectivity.Core.Exceptions;

namespace Connectivity.Server.Common.Extensions
{
    public partial class SoapFaults : IErrorHandler
    {
        public const string DetailNamespace = "http://AutodeskDM/Services";

        public static void Install(ChannelDispatcher dispatcher)
        {
            foreach (IErrorHandler handler in dispatcher.ErrorHandlers)
                if (handler is SoapFaults) return;
            dispatcher.ErrorHandlers.Add(new SoapFaults());
        }

        static Exception Unwrap(Exception error)
        {
            while (error is TargetInvocationException && error.InnerException != null)
                error = error.InnerException;
            EncodableException coded = error as EncodableException;
            if (coded != null && SecurityExtension.SecurityPlugin != null)
                return SecurityExtension.SecurityPlugin.FilterException(coded);
            return error;
        }

        public bool HandleError(Exception error)
        {
            error = Unwrap(error);
            EncodableException coded = error as EncodableException;
            if (coded == null || !coded.LoggingDisabled)
                System.Console.Error.WriteLine("{0:u} {1}", DateTime.UtcNow, coded != null ? coded.Message : error.ToString());
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            EncodableException coded = Unwrap(error) as EncodableException;
            if (coded != null)
                fault = Message.CreateMessage(version, new CodedFault(coded), (string)null);
        }

        class CodedFault : MessageFault
        {
            readonly EncodableException error;

            public CodedFault(EncodableException error) { this.error = error; }

            public override FaultCode Code { get { return new FaultCode("Server", "http://schemas.xmlsoap.org/soap/envelope/"); } }

            public override FaultReason Reason { get { return new FaultReason(error.Message); } }

            public override bool HasDetail { get { return true; } }

            protected override void OnWriteDetailContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement("sl", "sldetail", DetailNamespace);
                writer.WriteElementString("sl", "errorcode", DetailNamespace, error.Code.ToString());
                foreach (string p in error.Params)
                    writer.WriteElementString("sl", "param", DetailNamespace, p);
                writer.WriteEndElement();
            }
        }
    }
}
