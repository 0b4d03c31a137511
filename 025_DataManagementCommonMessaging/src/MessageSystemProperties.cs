/*
 * Turns the members of the Names enum into a list of strings, built once and cached, so other code
 * can tell which message property keys the messaging system reserves. The sender uses this list to
 * drop user-supplied properties whose keys match one of these names, ignoring case.
 */
using System;
using System.Collections.Generic;

namespace DataManagement.Common.Messaging
{
    public class MessageSystemProperties
    {
        /// <summary>
        /// Names registered as system message properties
        /// </summary>
        static IEnumerable<string> m_namesList;
        public static IEnumerable<string> NamesList
        {
            get
            {
                // The list is built on first access only, and later calls return the same cached
                // sequence. Enum.GetValues returns members in underlying-value order, which here
                // is declaration order.
                if (m_namesList == null)
                {
                    List<string> namesList = new List<string>();
                    var values = Enum.GetValues(typeof(Names));
                    foreach (Names name in values)
                    {
                        namesList.Add(name.ToString());
                    }
                    m_namesList = namesList;
                }
                return m_namesList;
            }
        }

        /// <summary>
        /// Names of the properties available for a Message's end (formed by this app)
        /// </summary>
        public enum Names
        {
            ProcessName,
            ProcessNameOrig,
            MessageId,
            ParentId,
            SequentialId,
            SequentialIdGlobal,
            ManagedThreadId,
            ManagedThreadInstId,
            ManagedThreadDescr,
            ManagedParentThreadId,
            ManagedParentThreadInstId,
            ManagedParentThreadDescr,
            Category,
            DisplayMessage,
            SubCategory,
            StartTime,
            EndTime,
            EndTimeOrig,
            Duration,
            Priority,
            Severity,
        };
    }
}
