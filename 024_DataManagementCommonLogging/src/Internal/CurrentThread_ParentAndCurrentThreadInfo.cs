using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using DataManagement.Common.Messaging;

namespace DataManagement.Common.Logging.Internal
{
    internal class ParentAndCurrentThreadInfo
    {
        public ParentAndCurrentThreadInfo(ThreadInfo current, ThreadInfo parent)
        {
            Current = current;
            Parent = parent;
        }

        public ThreadInfo Current { get; private set; }

        /// <summary>
        /// The thread that started the current one (or queued its work), when it logged before.
        /// </summary>
        public ThreadInfo Parent { get; private set; }
    }

    /// <summary>
    /// Gives each managed thread one ThreadInfo with its own instance id. The info is also left in
    /// the logical call context, which flows to the threads and thread-pool work started from this
    /// thread, so they report it as their parent.
    /// </summary>
    internal static class CurrentThread_ParentAndCurrentThreadInfo
    {
        private const string LogicalCallContextKey = "DataManagement.Common.Logging.ParentThreadInfo";

        private static int m_userInterfaceManagedThreadId = -1;

        [ThreadStatic]
        private static ParentAndCurrentThreadInfo t_info;

        public static void SetUserInterfaceManagedThreadId(int managedThreadId)
        {
            m_userInterfaceManagedThreadId = managedThreadId;
        }

        /// <summary>
        /// A null parent takes the one left in the logical call context by the starting thread.
        /// </summary>
        public static ParentAndCurrentThreadInfo Get(ThreadInfo parent)
        {
            var thread = Thread.CurrentThread;
            if (t_info == null || t_info.Current.UIThreadId != m_userInterfaceManagedThreadId)
            {
                var current = new ThreadInfo(thread.ManagedThreadId, Guid.NewGuid(), thread.Name ?? string.Empty, m_userInterfaceManagedThreadId);
                var inherited = parent ?? (CallContext.LogicalGetData(LogicalCallContextKey) as ThreadInfo);
                t_info = new ParentAndCurrentThreadInfo(current, (inherited != null && inherited.Id != current.Id) ? inherited : null);
                CallContext.LogicalSetData(LogicalCallContextKey, current);
            }
            return t_info;
        }
    }
}
