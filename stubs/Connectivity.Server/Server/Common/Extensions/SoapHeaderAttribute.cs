// Stand-in for the server's Connectivity.Server.Common.Extensions SOAP header support: the attribute that
// every web-service operation carries, one per header it takes (SecurityHeader, KnowledgeLibraryHeader...).
// Under WCF the host installs one operation behavior per operation (SoapHeaders.Apply; an attribute cannot
// be the behavior itself, as an operation may carry several and WCF keeps one behavior per type): the
// operation's invoker checks an incoming SecurityHeader with the installed security plugin
// (SecurityExtension.SecurityPlugin) before the call, and coded errors go back to the client as SOAP
// faults (SoapFaults).
using System;
using System.Linq;
using System.Reflection;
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
        Fault = 4,
        /// <summary>Sent by the client (015's package operations): checked as In.</summary>
        From = 9
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public partial class SoapHeaderAttribute : Attribute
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
    }

    /// <summary>The operation behavior of an operation's SoapHeader attributes.</summary>
    public partial class SoapHeaders : IOperationBehavior
    {
        readonly SoapHeaderAttribute[] headers;

        SoapHeaders(SoapHeaderAttribute[] headers) { this.headers = headers; }

        /// <summary>Installs the behavior of the operation's SoapHeader attributes (an operation without any
        /// runs without a session).</summary>
        public static void Apply(OperationDescription operation)
        {
            MethodInfo method = operation.SyncMethod ?? operation.BeginMethod;
            SoapHeaderAttribute[] headers = method == null ? new SoapHeaderAttribute[0]
                : method.GetCustomAttributes(typeof(SoapHeaderAttribute), true).Cast<SoapHeaderAttribute>().ToArray();
            if (operation.Behaviors.Find<SoapHeaders>() == null)
                operation.Behaviors.Add(new SoapHeaders(headers));
        }

        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation) { }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            SoapHeaderAttribute header = headers.FirstOrDefault(h => h.MemberName == "SecurityHeader") ?? headers.FirstOrDefault();
            dispatchOperation.Invoker = new SoapHeaderInvoker(dispatchOperation.Invoker, header, (header == null ? null : header.Namespace) ?? operationDescription.DeclaringContract.Namespace);
            SoapFaults.Install(dispatchOperation.Parent.ChannelDispatcher);
        }

        public void Validate(OperationDescription operationDescription) { }
    }
}
