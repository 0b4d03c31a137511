/*
 * Represents one mapping between two property definitions, with a from id, a to id and a priority,
 * as attributes of a PropDefMapAssoc element. Set copies the three values from a server-side
 * mapping. The converting constructor and the static helpers go through Set. The two SetArray
 * overloads fill an out array from an ArrayList or a typed List and leave it null when the source
 * is empty. ToArray converts an ArrayList and returns a zero-length array for an empty one.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("PropDefMapAssoc")]
    public class PropertyDefMapping
    {
        #region "PUBLIC MEMBERS"
        [XmlAttribute(AttributeName = "FromPropDefId")]
        public long m_fromPropertyDefID;

        [XmlAttribute(AttributeName = "ToPropDefId")]
        public long m_toPropertyDefID;

        [XmlAttribute(AttributeName = "Priority")]
        public int m_priority;
        #endregion

        #region "CTORS"
        public PropertyDefMapping()
        { }

        public PropertyDefMapping(Core.Objects.PropertyDefMapping srvSidePropDefMapping)
        {
            Set(srvSidePropDefMapping);
        }

        #endregion

        #region "PUBLIC FUNCS"
        public void Set(Core.Objects.PropertyDefMapping srvSidePropDefMapping)
        {
            if (null == srvSidePropDefMapping)
            {
                throw new XmlSerializeException(typeof(Core.Objects.PropertyDefMapping));
            }

            this.m_fromPropertyDefID = srvSidePropDefMapping.FromPropertyDefID;
            this.m_toPropertyDefID = srvSidePropDefMapping.ToPropertyDefID;
            this.m_priority = srvSidePropDefMapping.Priority;
        }

        public static void SetArray(out PropertyDefMapping[] propDefMapArr,
                                    System.Collections.ArrayList propDefMapArrList)
        {
            // The out parameter must be assigned before returning, and null is the result for
            // empty input.
            propDefMapArr = null;

            // ArrayList.ToArray(Type) copies into a typed array and throws InvalidCastException if
            // any element is not a server-side mapping.
            Core.Objects.PropertyDefMapping[] srvPropDefMapArr
                = (Core.Objects.PropertyDefMapping[])propDefMapArrList.ToArray(typeof(Core.Objects.PropertyDefMapping));
            // A source of 0 items leaves the out array null. A source of 2 items gives a
            // two-element array in the same order.
            if (srvPropDefMapArr.Length > 0)
            {
                propDefMapArr = new PropertyDefMapping[srvPropDefMapArr.Length];
                for (int i = 0; i < srvPropDefMapArr.Length; ++i)
                {
                    propDefMapArr[i] = new PropertyDefMapping(srvPropDefMapArr[i]);
                }
            }
        }

        public static void SetArray(out PropertyDefMapping[] propDefMapArr,
                                    List<Core.Objects.PropertyDefMapping> propDefMapArrList)
        {
            propDefMapArr = null;

            // List.ToArray takes a copy, and the same conversion loop as in the ArrayList overload
            // follows.
            Core.Objects.PropertyDefMapping[] srvPropDefMapArr
                = propDefMapArrList.ToArray();
            if (srvPropDefMapArr.Length > 0)
            {
                propDefMapArr = new PropertyDefMapping[srvPropDefMapArr.Length];
                for (int i = 0; i < srvPropDefMapArr.Length; ++i)
                {
                    propDefMapArr[i] = new PropertyDefMapping(srvPropDefMapArr[i]);
                }
            }
        }

        public static PropertyDefMapping[] ToArray(System.Collections.ArrayList propertyDefMappings)
        {
            // Unlike SetArray, an empty source gives a zero-length array here, not null.
            PropertyDefMapping[] ret = 
                new PropertyDefMapping[propertyDefMappings.Count];
            for (int i = 0; i < propertyDefMappings.Count; ++i)
            {
                // An element of another type fails the cast with InvalidCastException. A null
                // element casts to null and then makes Set throw.
                ret[i] = new PropertyDefMapping((Core.Objects.PropertyDefMapping)propertyDefMappings[i]);
            }

            return ret;
        }
        #endregion
    }
}
