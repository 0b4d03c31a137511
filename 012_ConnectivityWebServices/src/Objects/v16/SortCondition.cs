/*
 * Turns client-supplied search sort conditions, each a property definition id plus an ascending
 * flag and serialized as "SrchSort", into core SortCondition objects. Null input and null entries
 * are tolerated rather than rejected.
 */
using Connectivity.Core.Objects;
using System.Xml.Serialization;
using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType(TypeName = "SrchSort")]
    public class SortCondition
    {
        [XmlAttribute(AttributeName = "PropDefId")]
        public long m_propertyDefId;

        /// <summary>
        /// True sorts ascending; false sorts descending.
        /// </summary>
        [XmlAttribute(AttributeName = "SortAsc")]
        public bool m_ascending;

        /// <summary>
        /// The 'Id' of property to sort on.
        /// </summary>
        public long PropertyDefinitionId { get { return m_propertyDefId; } }

        /// <summary>
        /// Direction of sorting.
        /// </summary>
        public bool Ascending { get { return m_ascending; } }

        /// <summary>
        /// The result has one slot per input slot. For example, [c1, null] becomes [core(c1),
        /// null].
        /// </summary>
        public static Connectivity.Core.Objects.SortCondition[] FromArray(SortCondition[] webObjs)
        {
            // A null input array is treated as zero-length, so the method returns an empty array
            // instead of null.
            var length = (null != webObjs) ? webObjs.Length : 0;
            var array = new Connectivity.Core.Objects.SortCondition[length];

            for (int i = 0; i < length; i++)
            {
                // need to account for null array values in the deserialized HTTP request payload
                var condition = webObjs[i];

                if (null == condition)
                    array[i] = null;
                else
                    array[i] = new Connectivity.Core.Objects.SortCondition(condition.PropertyDefinitionId,
                                                                           condition.Ascending);
            }
            return array;
        }
    }
}
