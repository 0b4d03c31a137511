// Stand-in for the server's Connectivity.Server.Common.Extensions SOAP header support: the attribute that
// every web-service operation carries. Under WCF it is an operation behavior: the operation's invoker
// checks an incoming SecurityHeader with the installed security plugin (SecurityExtension.SecurityPlugin)
// before the call, and coded errors go back to the client as SOAP faults (SoapFaults).
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Connectivity.Server.Common.Extensions
{
    public enum SoapHeaderDirection
    {
        In = 1,
        Out = 2,
        InOut = 3,
        Fault = 4
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public partial class SoapHeaderAttribute : Attribute, IOperationBehavior
    {
        public SoapHeaderAttribute(string memberName, Type headerType)
        {
            MemberName = memberName;
            HeaderType = headerType;
            Direction = SoapHeaderDirection.In;
        }

        /// <summary>The header's element name ("SecurityHeader", "KnowledgeLibraryHeader", ...).</summary>
        public string MemberName { get; private set; }

        public Type HeaderType { get; private set; }

        public SoapHeaderDirection Direction { get; set; }

        /// <summary>The header's XML namespace; the service contract's namespace when not given.</summary>
        public string Namespace { get; set; }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation) { }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            dispatchOperation.Invoker = new SoapHeaderInvoker(dispatchOperation.Invoker, this, Namespace ?? operationDescription.DeclaringContract.Namespace);
            SoapFaults.Install(dispatchOperation.Parent.ChannelDispatcher);
        }

        public void Validate(OperationDescription operationDescription) { }
    }
}
