// Stands in for the client request runtime (Connectivity.Request.Runtime, Connectivity.Common.RequestRuntimeManager):
// a request object carries its inputs, is run by the executor and then holds its Result.
using System;

namespace Connectivity.Request.Runtime
{
    /// <summary>A unit of work against the server, run by a <see cref="RequestExecutor"/>.</summary>
    public abstract class RequestBase
    {
        /// <summary>Does the work (on the executor's call).</summary>
        protected internal abstract void Run();
    }

    /// <summary>A request that produces a result.</summary>
    public abstract class RequestBase<TResult> : RequestBase
    {
        public TResult Result { get; protected set; }
    }

    public class RequestExecutor
    {
        /// <summary>Runs the request now, on this thread; an error of the request is thrown on.</summary>
        public void Execute(RequestBase request)
        {
            request.Run();
        }
    }
}

namespace Connectivity.Common
{
    public class RequestRuntimeManager
    {
        public static readonly RequestRuntimeManager Instance = new RequestRuntimeManager();

        public Connectivity.Request.Runtime.RequestExecutor RequestExecutor { get; } = new Connectivity.Request.Runtime.RequestExecutor();
    }
}
