/*
 * Converts server-side property instances from Connectivity.Core.Objects into an XML-serializable
 * web-service form (element "PropInst") and back again. Each conversion copies the entity id,
 * property definition id, value and value type, casting the value type between the two DataType
 * enums by its numeric value. Single items go through Set, collections through SetArray or the
 * ToArray overloads, and FromArray rebuilds core objects from web-service items.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Core.Objects;
using System.Collections.Generic;

namespace Connectivity.Web.Services.Objects.v16
{
	[System.Xml.Serialization.XmlTypeAttribute("PropInst")]
	public class PropertyInstance
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="EntityId")]
		public long m_entityId;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="PropDefId")]
		public long m_propertyDefinitionId;

		[System.Xml.Serialization.XmlElementAttribute(ElementName="Val")]
		public object m_value;

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ValTyp")]
		public DataType m_valueType;

		public PropertyInstance() {}

		public PropertyInstance(Connectivity.Core.Objects.PropertyInstance srvSidePropItem) 
		{			
			this.Set(srvSidePropItem);
		}

		public void Set(Connectivity.Core.Objects.PropertyInstance srvSidePropItem) 
		{
			// A null item throws XmlSerializeException, so a null entry in any collection passed
			// to the array helpers makes them throw as well.
			if (srvSidePropItem == null) { throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyInstance)); }			
			
			this.m_entityId = srvSidePropItem.EntityId;
			this.m_propertyDefinitionId = srvSidePropItem.PropertyDefinitionId;
			this.m_value = srvSidePropItem.Value;
			// The numeric cast maps each core enum member to the member with the same underlying
			// value.
			this.m_valueType = (DataType)srvSidePropItem.ValueType;
		}

		public static void SetArray(out PropertyInstance[] propItemArr, ArrayList propItemArrList) 
		{
			// The out array stays null for an empty list rather than becoming a zero-length array.
			propItemArr = null;
			
			// ArrayList.ToArray(Type) throws InvalidCastException if any element is not a core
			// PropertyInstance.
			Connectivity.Core.Objects.PropertyInstance[] srvSidePropItem = 
				(Connectivity.Core.Objects.PropertyInstance[])propItemArrList.ToArray(typeof(Connectivity.Core.Objects.PropertyInstance));

			if (srvSidePropItem.Length > 0) 
			{
                propItemArr = new PropertyInstance[srvSidePropItem.Length];

				for (int i = 0; i < srvSidePropItem.Length; i++) 
				{
                    propItemArr[i] = new PropertyInstance(srvSidePropItem[i]);
				}
			}
		}

        public static PropertyInstance[] ToArray(ArrayList svrObjs)
        {
            // Null and empty input both return null, as in SetArray, so callers must test for null
            // rather than for zero length.
            if (svrObjs == null || svrObjs.Count == 0)
            {
                return null;
            }
            PropertyInstance[] arr = new PropertyInstance[svrObjs.Count];
            for (int i = 0; i < svrObjs.Count; i++)
            {
                arr[i] = new PropertyInstance((Connectivity.Core.Objects.PropertyInstance)svrObjs[i]);
            }
            return arr;
        }

		public static PropertyInstance[] ToArray(List<Connectivity.Core.Objects.PropertyInstance> propDefList) 
		{
			if (propDefList == null || propDefList.Count == 0) 
			{
				return null;
			}

			PropertyInstance[] retVal = new PropertyInstance[propDefList.Count];

			for (int i = 0; i < propDefList.Count; i++) 
			{				
				retVal[i] = new PropertyInstance(propDefList[i]);
			}

			return retVal;
		}

        public static Connectivity.Core.Objects.PropertyInstance[] FromArray(PropertyInstance[] itemArray)
        {
			
			// Only null input returns null; an empty array yields an empty array, and a null entry
			// fails when its fields are read.
			if (itemArray == null) 
			{
				return null; 
			}

            Connectivity.Core.Objects.PropertyInstance[] propertyInstanceArray = new Connectivity.Core.Objects.PropertyInstance[itemArray.Length];

			for (int i = 0; i < itemArray.Length; i++) 
			{
                PropertyInstance propInst = itemArray[i];
                propertyInstanceArray[i] = new Connectivity.Core.Objects.PropertyInstance(
                    propInst.m_entityId, propInst.m_propertyDefinitionId, propInst.m_value, (Core.Enums.DataType)propInst.m_valueType);
			}

			return propertyInstanceArray;
		}

		/// <summary>
		/// This overload has no null or empty check: empty input gives an empty array, and null
		/// input throws.
		/// </summary>
		public static PropertyInstance[] ToArray(Connectivity.Core.Objects.PropertyInstance[] propDefs)
		{
			PropertyInstance[] retList = new PropertyInstance[propDefs.Length];

			for (int i = 0; i < propDefs.Length; i++)
			{
				retList[i] = new PropertyInstance(propDefs[i]);
			}

			return retList;
		}
		
	}
}
