using System;
using System.Collections.Generic;

namespace DataManagement.Common.Logging.Internal
{
    /// <summary>
    /// The ids of the blocks that are open on the current thread, innermost last. A block begun
    /// here is the parent of every message logged on this thread until it ends.
    /// </summary>
    internal static class CurrentThread_LogMessageStack
    {
        [ThreadStatic]
        private static List<Guid> t_stack;

        /// <summary>
        /// Pushes the id and returns the block it opens inside (the parent), or null at the top.
        /// </summary>
        public static Guid? Add(Guid messageId)
        {
            Guid? parent = Parent();
            if (t_stack == null)
            {
                t_stack = new List<Guid>();
            }
            t_stack.Add(messageId);
            return parent;
        }

        /// <summary>
        /// The innermost open block, or null when none is open.
        /// </summary>
        public static Guid? Parent()
        {
            if (t_stack == null || t_stack.Count == 0)
            {
                return null;
            }
            return t_stack[t_stack.Count - 1];
        }

        /// <summary>
        /// Ends the block and any block still open inside it; an id that is not open on this
        /// thread is ignored.
        /// </summary>
        public static void Remove(Guid messageId)
        {
            if (t_stack == null)
            {
                return;
            }
            int index = t_stack.LastIndexOf(messageId);
            if (index >= 0)
            {
                t_stack.RemoveRange(index, t_stack.Count - index);
            }
        }
    }
}
