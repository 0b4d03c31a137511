/*
 * Carries association property values between the core AssociationPropertyItem and an
 * XML-serializable wire form. Each item has an id, the from and to ids of the association, a
 * property definition id, a value and a value-type string. Construction from a core item goes
 * through Set, which rejects null. The static helpers convert whole collections in both
 * directions. They differ on empty input: the ArrayList-based helpers produce null, while the
 * core-array ToArray and FromArray produce an empty array when given a zero-length array.
 */
using System.Xml.Serialization;
using System.Collections;

using Connectivity.Services.XMLObjects;

using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Serialized as "AssocPropItem". The value is written as a "Val" element and everything else
    /// as attributes.
    /// </summary>
    [XmlType(TypeName = "AssocPropItem")]
    public class AssociationPropertyItem
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_ID;

        [XmlAttribute(AttributeName = "FromId")]
        public long m_fromId;

        [XmlAttribute(AttributeName = "ToId")]
        public long m_toId;

        [XmlAttribute(AttributeName = "PropDefId")]
        public long m_propertyDefinitionId;

        /// <summary>
        /// Typed as object, so the XML serializer emits it with its runtime type. m_valueType
        /// carries the core item's type string alongside it.
        /// </summary>
        [XmlElement(ElementName = "Val")]
        public object m_value;

        [XmlAttribute(AttributeName = "ValTyp")]
        public string m_valueType = "";


        #region Construction etc

        public AssociationPropertyItem()
        {

        }

        public AssociationPropertyItem(Connectivity.Core.Objects.AssociationPropertyItem srvSidePropItem)
        {
            Set(srvSidePropItem);
        }

        /// <summary>
        /// Overwrites every field from the core item, so calling it on an existing instance
        /// replaces all of its previous state.
        /// </summary>
        public void Set(Connectivity.Core.Objects.AssociationPropertyItem srvSidePropItem)
        {
            if (srvSidePropItem == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.AssociationPropertyItem));

            m_ID = srvSidePropItem.Id;
            m_fromId = srvSidePropItem.FromId;
            m_toId = srvSidePropItem.ToId;
            m_propertyDefinitionId = srvSidePropItem.PropertyDefinitionId;
            m_value = srvSidePropItem.Value;
            m_valueType = srvSidePropItem.ValueTypeString;
        }

        #endregion // Construction etc



        #region Utility methods

        /// <summary>
        /// Result is returned through the out parameter, which is set to null first. It stays null
        /// when the list is empty instead of becoming a zero-length array.
        /// </summary>
        public static void SetArray(
            out AssociationPropertyItem[] propItemArr, ArrayList propItemArrList)
        {
            propItemArr = null;

            // ArrayList.ToArray(Type) throws InvalidCastException if any element is not a core
            // AssociationPropertyItem.
            Connectivity.Core.Objects.AssociationPropertyItem[]
                items = (Connectivity.Core.Objects.AssociationPropertyItem[])
                propItemArrList.ToArray(typeof(Connectivity.Core.Objects.AssociationPropertyItem));

            if (items.Length > 0)
            {
                propItemArr = new AssociationPropertyItem[items.Length];

                for (int i = 0; i < items.Length; i++)
                    propItemArr[i] = new AssociationPropertyItem(items[i]);
            }
        }

        /// <summary>
        /// Null or empty input yields null. A null element reaches Set through the constructor and
        /// raises XmlSerializeException.
        /// </summary>
        public static AssociationPropertyItem[] ToArray(ArrayList svrObjs)
        {
            if (svrObjs == null || svrObjs.Count == 0)
                return null;

            AssociationPropertyItem[] xobjs = new AssociationPropertyItem[svrObjs.Count];
            for (int i = 0; i < svrObjs.Count; i++)
                xobjs[i] = new AssociationPropertyItem((Connectivity.Core.Objects.AssociationPropertyItem)svrObjs[i]);
            return xobjs;
        }

        /// <summary>
        /// Null yields null, but a zero-length array yields a zero-length core array. Each field
        /// maps straight back into the core constructor in the same order that Set reads it.
        /// </summary>
        public static Connectivity.Core.Objects.AssociationPropertyItem[] FromArray(AssociationPropertyItem[] itemArray)
        {
            if (itemArray == null)
                return null;

            Connectivity.Core.Objects.AssociationPropertyItem[] items =
                new Connectivity.Core.Objects.AssociationPropertyItem[itemArray.Length];

            for (int i = 0; i < itemArray.Length; i++)
            {
                AssociationPropertyItem propItem = itemArray[i];

                items[i] = new Connectivity.Core.Objects.AssociationPropertyItem(
                    propItem.m_ID,
                    propItem.m_fromId,
                    propItem.m_toId,
                    propItem.m_propertyDefinitionId,
                    propItem.m_value,
                    propItem.m_valueType);
            }

            return items;
        }

        /// <summary>
        /// For example, a three-element core array yields three web items in the same order. A
        /// zero-length array yields a zero-length array, not null.
        /// </summary>
        public static AssociationPropertyItem[] ToArray(Connectivity.Core.Objects.AssociationPropertyItem[] propDefs)
        {
            AssociationPropertyItem[] assocItems = new AssociationPropertyItem[propDefs.Length];

            for (int i = 0; i < propDefs.Length; i++)
                assocItems[i] = new AssociationPropertyItem(propDefs[i]);

            return assocItems;
        }

        #endregion // Utility methods

    }
}
