/*
 * Defines XML-serializable web-service forms of property values and association property values,
 * and converts them to and from the matching Connectivity.Core.Objects types in both directions.
 * Each Set copies the fields of a core object into the public XML fields, and the static array
 * helpers run that copy over ArrayList, List or array input. The FromArray methods go the other
 * way, building core objects from the serialized fields. Value types cross between the two
 * DataType enums by a plain enum cast, so the two enums are matched by numeric value, not by name.
 */
namespace Connectivity.Web.Services.Objects.v17
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using Connectivity.Core.Objects;
    using System.Collections.Generic;

    /// <summary>
    /// Carries one entity's value for one property definition; the value is serialized as an
    /// element and the ids and type as attributes.
    /// </summary>
    [XmlType("PropInst")]
    public class PropertyInstance
    {
        [XmlAttribute(AttributeName = "EntityId")]
        public long m_entityId;

        [XmlAttribute(AttributeName = "PropDefId")]
        public long m_propertyDefinitionId;

        [XmlElement(ElementName = "Val")]
        public object m_value;

        [XmlAttribute(AttributeName = "ValTyp")]
        public DataType m_valueType;


        /// <summary>
        /// Needed by XmlSerializer, which creates the object empty and then fills the public
        /// fields.
        /// </summary>
        public PropertyInstance()
        {
        }

        public PropertyInstance(Connectivity.Core.Objects.PropertyInstance srvSidePropItem)
        {
            Set(srvSidePropItem);
        }

        /// <summary>
        /// A null source is rejected with an XmlSerializeException instead of leaving the fields at
        /// their defaults, so every constructed instance comes from a real core object.
        /// </summary>
        public void Set(Connectivity.Core.Objects.PropertyInstance srvSidePropItem)
        {
            if (srvSidePropItem == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyInstance));

            m_entityId = srvSidePropItem.EntityId;
            m_propertyDefinitionId = srvSidePropItem.PropertyDefinitionId;
            m_value = srvSidePropItem.Value;
            // The cast keeps the numeric value of the core enum, so both enums must list the same
            // members at the same values.
            m_valueType = (DataType)srvSidePropItem.ValueType;
        }

        /// <summary>
        /// An empty list leaves the out array null, not empty. ArrayList.ToArray(Type) throws
        /// InvalidCastException if any element is not a core PropertyInstance, and a null element
        /// reaches Set and throws there.
        /// </summary>
        public static void SetArray(out PropertyInstance[] propItemArr, ArrayList propItemArrList)
        {
            propItemArr = null;

            Connectivity.Core.Objects.PropertyInstance[] objsArr = (Connectivity.Core.Objects.PropertyInstance[])propItemArrList.ToArray(typeof(Connectivity.Core.Objects.PropertyInstance));

            if (objsArr.Length > 0)
            {
                propItemArr = new PropertyInstance[objsArr.Length];

                for (int i = 0; i < objsArr.Length; i++)
                {
                    propItemArr[i] = new PropertyInstance(objsArr[i]);
                }
            }
        }


        /// <summary>
        /// Null and empty input both give null, which matches SetArray. Each element is cast
        /// directly, so an element of another type throws InvalidCastException.
        /// </summary>
        public static PropertyInstance[] ToArray(ArrayList svrObjs)
        {
            if (svrObjs == null || svrObjs.Count == 0)
                return null;

            PropertyInstance[] objArr = new PropertyInstance[svrObjs.Count];

            for (int i = 0; i < svrObjs.Count; i++)
            {
                objArr[i] = new PropertyInstance((Connectivity.Core.Objects.PropertyInstance)svrObjs[i]);
            }

            return objArr;
        }

        /// <summary>
        /// Behaves like the ArrayList overload: null or empty gives null; otherwise each item is
        /// converted at the same index.
        /// </summary>
        public static PropertyInstance[] ToArray(List<Connectivity.Core.Objects.PropertyInstance> propDefList)
        {
            if ( propDefList == null || propDefList.Count == 0)
                return null;

            PropertyInstance[] propDefArr = new PropertyInstance[propDefList.Count];

            for (int i = 0; i < propDefList.Count; i++)
            {
                propDefArr[i] = new PropertyInstance(propDefList[i]);
            }

            return propDefArr;
        }

        /// <summary>
        /// Unlike the ToArray methods, an empty input gives an empty array here and only null input
        /// gives null.
        /// </summary>
        public static Connectivity.Core.Objects.PropertyInstance[] FromArray(PropertyInstance[] itemArray)
        {
            if (itemArray == null)
                return null;

            Connectivity.Core.Objects.PropertyInstance[] propItemArr = new Connectivity.Core.Objects.PropertyInstance[itemArray.Length];

            for (int i = 0; i < itemArray.Length; i++)
            {
                PropertyInstance wsPropItem = itemArray[i];

                propItemArr[i] = new Connectivity.Core.Objects.PropertyInstance(wsPropItem.m_entityId,
                    wsPropItem.m_propertyDefinitionId, 
                    wsPropItem.m_value, 
                    (Core.Enums.DataType)wsPropItem.m_valueType);
            }
            return propItemArr;
        }

        /// <summary>
        /// This overload has no null or empty check: an empty array gives an empty array.
        /// </summary>
        public static PropertyInstance[] ToArray(Connectivity.Core.Objects.PropertyInstance[] propDefs)
        {
            PropertyInstance[] outPropDefs = new PropertyInstance[propDefs.Length];
            for (int i = 0; i < propDefs.Length; i++)
                outPropDefs[i] = new PropertyInstance(propDefs[i]);
            return outPropDefs;
        }

    }

    /// <summary>
    /// Serialized form of a property on a link between two objects; m_relClass records which kind
    /// of core object the link came from.
    /// </summary>
    [XmlType("AssocPropItem")]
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

        [XmlElement(ElementName = "Val")]
        public object m_value;

        [XmlAttribute(AttributeName = "ValTyp")]
        public DataType m_valueType;

        [XmlAttribute(AttributeName = "AssocPropTyp")]
        public RelClass m_relClass;


        public AssociationPropertyItem()
        {
        }

        public AssociationPropertyItem(Connectivity.Core.Objects.AssociationPropertyItem srvSidePropItem)
        {
            Set(srvSidePropItem);
        }

        public AssociationPropertyItem(AssociationPropertyBOMLink srvSidePropItem)
        {
            Set(srvSidePropItem);
        }

        /// <summary>
        /// A core AssociationPropertyItem is always tagged ChangeOrderItem, whatever its ids hold.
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
            m_valueType = (DataType)srvSidePropItem.ValueType;
            m_relClass = RelClass.ChangeOrderItem;
        }

        /// <summary>
        /// A BOM link is tagged ItemBOMAssoc. Its entity id becomes m_ID, its parent item iteration
        /// becomes the from end and its child master becomes the to end.
        /// </summary>
        public void Set(AssociationPropertyBOMLink srvSidePropItem)
        {
            if (srvSidePropItem == null)
                throw new XmlSerializeException(typeof(AssociationPropertyBOMLink));

            m_ID = srvSidePropItem.EntityId;
            m_fromId = srvSidePropItem.ParentItemIterationId;
            m_toId = srvSidePropItem.ChildMasterId;
            m_propertyDefinitionId = srvSidePropItem.PropertyDefinitionId;
            m_value = srvSidePropItem.Value;
            m_valueType = (DataType)srvSidePropItem.ValueType;
            m_relClass = RelClass.ItemBOMAssoc;
        }

        /// <summary>
        /// Only core AssociationPropertyItem elements convert here; ArrayList.ToArray(Type) throws
        /// InvalidCastException for any other element, and every result is tagged ChangeOrderItem.
        /// An empty list leaves the out array null.
        /// </summary>
        public static void SetArray(out AssociationPropertyItem[] propItemArr, ArrayList propItemArrList)
        {
            propItemArr = null;

            Connectivity.Core.Objects.AssociationPropertyItem[] objsArr = (Connectivity.Core.Objects.AssociationPropertyItem[])propItemArrList.ToArray(typeof(Connectivity.Core.Objects.AssociationPropertyItem));

            if (objsArr.Length > 0)
            {
                propItemArr = new AssociationPropertyItem[objsArr.Length];

                for (int i = 0; i < objsArr.Length; i++)
                {
                    propItemArr[i] = new AssociationPropertyItem(objsArr[i]);
                }
            }
        }

        /// <summary>
        /// Accepts a mix of BOM links and core association items. For example, [bomLink, assocItem,
        /// "x"] gives [ItemBOMAssoc item, ChangeOrderItem item, null]: elements of neither type
        /// leave a null slot instead of throwing.
        /// </summary>
        public static AssociationPropertyItem[] ToArray(ArrayList svrObjs)
        {
            if (svrObjs == null || svrObjs.Count == 0)
                return null;

            AssociationPropertyItem[] objArr = new AssociationPropertyItem[svrObjs.Count];

            for (int i = 0; i < svrObjs.Count; ++i)
            {
                // The BOM link test comes first, so an element that passes it always takes the BOM
                // link Set and gets the ItemBOMAssoc tag.
                AssociationPropertyBOMLink bomLink = svrObjs[i] as AssociationPropertyBOMLink;
                if (bomLink != null)
                {
                    objArr[i] = new AssociationPropertyItem(bomLink);
                }
                else 
                {
                    Connectivity.Core.Objects.AssociationPropertyItem assocItem = svrObjs[i] as Connectivity.Core.Objects.AssociationPropertyItem;
                    if (assocItem != null)
                    {
                        objArr[i] = new AssociationPropertyItem(assocItem);
                    }
                }
            }

            return objArr;
        }

        /// <summary>
        /// m_relClass is not read, so every element becomes a BOM link whatever its tag. The
        /// constructor takes the from and to ids last, after the value type.
        /// </summary>
        public static AssociationPropertyBOMLink[] BOMLinkFromArray(AssociationPropertyItem[] itemArray)
        {
            if (itemArray == null)
                return null;

            AssociationPropertyBOMLink[] propItemArr = new AssociationPropertyBOMLink[itemArray.Length];

            for (int i = 0; i < itemArray.Length; i++)
            {
                AssociationPropertyItem wsPropItem = itemArray[i];

                // m_fromId and m_toId go back as the parent iteration and child master ids,
                // reversing the mapping in the BOM link Set.
                propItemArr[i] = new AssociationPropertyBOMLink(wsPropItem.m_ID,
                    wsPropItem.m_propertyDefinitionId,
                    wsPropItem.m_value,
                    (Core.Enums.DataType)wsPropItem.m_valueType,
                    wsPropItem.m_fromId,
                    wsPropItem.m_toId);
            }
            return propItemArr;
        }

        /// <summary>
        /// Also ignores m_relClass and always builds core association items; an empty input gives
        /// an empty array and only null input gives null.
        /// </summary>
        public static Connectivity.Core.Objects.AssociationPropertyItem[] FromArray(AssociationPropertyItem[] itemArray)
        {
            if (itemArray == null)
                return null;

            Connectivity.Core.Objects.AssociationPropertyItem[] propItemArr = new Connectivity.Core.Objects.AssociationPropertyItem[itemArray.Length];

            for (int i = 0; i < itemArray.Length; i++)
            {
                AssociationPropertyItem wsPropItem = itemArray[i];

                // Here the from and to ids come right after the id, unlike the BOM link
                // constructor used above.
                propItemArr[i] = new Connectivity.Core.Objects.AssociationPropertyItem(wsPropItem.m_ID, 
                    wsPropItem.m_fromId,
                    wsPropItem.m_toId, 
                    wsPropItem.m_propertyDefinitionId,
                    wsPropItem.m_value,
                    (Core.Enums.DataType)wsPropItem.m_valueType);
            }
            return propItemArr;
        }

        /// <summary>
        /// Has no null check; every element goes through the core Set overload, so every result is
        /// tagged ChangeOrderItem.
        /// </summary>
        public static AssociationPropertyItem[] ToArray(Connectivity.Core.Objects.AssociationPropertyItem[] propDefs)
        {
            AssociationPropertyItem[] outPropDefs = new AssociationPropertyItem[propDefs.Length];
            for (int i = 0; i < propDefs.Length; i++)
                outPropDefs[i] = new AssociationPropertyItem(propDefs[i]);
            return outPropDefs;
        }

    }
}
