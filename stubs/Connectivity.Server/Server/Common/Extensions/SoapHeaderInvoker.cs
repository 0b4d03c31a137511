// Stand-in for the server's Connectivity.Server.Common.Extensions SOAP header support (see
// SoapHeaderAttribute.cs): runs an operation behind its header check.
using System;
using System.Reflection;
using System.ServiceModel.Dispatcher;

namespace Connectivity.Server.Common.Extensions
{
    class SoapHeaderInvoker : IOperationInvoker
    {
        readonly IOperationInvoker inner;
        readonly SoapHeaderAttribute header;
        readonly string headerNamespace;

        public SoapHeaderInvoker(IOperationInvoker inner, SoapHeaderAttribute header, string headerNamespace)
        {
            this.inner = inner;
            this.header = header;
            this.headerNamespace = headerNamespace;
        }

        public object[] AllocateInputs() { return inner.AllocateInputs(); }

        public object Invoke(object instance, object[] inputs, out object[] outputs)
        {
            BeforeCall();
            return inner.Invoke(instance, inputs, out outputs);
        }

        public IAsyncResult InvokeBegin(object instance, object[] inputs, AsyncCallback callback, object state)
        {
            BeforeCall();
            return inner.InvokeBegin(instance, inputs, callback, state);
        }

        public object InvokeEnd(object instance, out object[] outputs, IAsyncResult result) { return inner.InvokeEnd(instance, out outputs, result); }

        public bool IsSynchronous { get { return inner.IsSynchronous; } }

        /// <summary>The call runs without a session unless an incoming SecurityHeader (In, InOut) carries a
        /// ticket the plugin accepts; an outgoing one is written in the header's namespace.</summary>
        void BeforeCall()
        {
            Connectivity.Core.Security.SystemPrincipal.Assign();
            if (header == null || header.MemberName != "SecurityHeader")
                return;
            SecurityExtension.CurrentHeaderNamespace = headerNamespace;
            ISecurityPlugin plugin = SecurityExtension.SecurityPlugin;
            if ((header.Direction & SoapHeaderDirection.In) != 0 && plugin != null)
            {
                try
                {
                    plugin.Authenticate(Extension.GetHeaderRaw(header.MemberName));
                }
                catch (Exception e)
                {
                    // Mono's dispatcher turns only a TargetInvocationException from the invoker into a fault.
                    throw new TargetInvocationException(e);
                }
            }
            else
            {
                // An outgoing-only header (sign-in, and 015's v16 items, 016's v17 change orders): the call runs as
                // the ticket the client sent when it is a good one, else as the server itself, never as the
                // thread's previous call.
                Connectivity.Core.Security.SystemPrincipal.Assign();
                Extension.RawHeader sent = plugin == null ? null : Extension.GetHeaderRaw(header.MemberName);
                if (sent != null && sent.Lookup("Ticket") != null)
                    try { plugin.Authenticate(sent); } catch (Exception) { Connectivity.Core.Security.SystemPrincipal.Assign(); }
            }
        }
    }
}
