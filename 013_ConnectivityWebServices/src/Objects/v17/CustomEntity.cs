/*
 * Gives a custom entity an XML-serializable wire form and converts core custom entities into it,
 * one at a time or in bulk. The constructor copies the identity, definition, creation and category
 * fields, and wraps lifecycle info in EntityLifeCycleInfo only when it is present. ToArray works
 * from a typed list. SetArray accepts an untyped ArrayList, turns it into a typed list, passes it
 * to ToArray and writes the result to its out parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    // The wire form of a custom entity, which no file of the product holds: written from its callers in
    // CustomEntityService (a constructor from the core object, ToArray, SetArray), in the style of
    // CustomEntityDef.

    [XmlTypeAttribute("CustEnt")]
    public class CustomEntity
    {
        [XmlAttributeAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttributeAttribute(AttributeName = "Name")]
        public string m_name;

        [XmlAttributeAttribute(AttributeName = "Num")]
        public string m_number;

        [XmlAttributeAttribute(AttributeName = "CustEntDefId")]
        public long m_custEntDefId;

        [XmlAttributeAttribute(AttributeName = "CreateUserId")]
        public long m_createUserId;

        [XmlAttributeAttribute(AttributeName = "CreateUserName")]
        public string m_createUserName;

        [XmlAttributeAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate;

        [XmlAttributeAttribute(AttributeName = "CatId")]
        public long m_categoryId;

        [XmlAttributeAttribute(AttributeName = "CatName")]
        public string m_categoryName;

        [XmlElement(ElementName = "LfCyc")]
        public EntityLifeCycleInfo m_lifeCycle;

        public CustomEntity() { }

        /// <summary>
        /// Throws XmlSerializeException on null, so one null entity stops a whole ToArray or
        /// SetArray call.
        /// </summary>
        public CustomEntity(Core.Objects.CustomEntity entity)
        {
            if (entity == null)
                throw new XmlSerializeException(typeof(Core.Objects.CustomEntity));

            m_id = entity.EntityId;
            m_name = entity.Name;
            m_number = entity.Number;
            m_custEntDefId = entity.CustomEntityDefId;
            m_createUserId = entity.CreateUserId;
            m_createUserName = entity.CreateUserName;
            m_createDate = entity.CreateDate;
            m_categoryId = entity.CategoryId;
            m_categoryName = entity.CategoryDefName;
            // A missing LifeCycleInfo leaves m_lifeCycle null, and XmlSerializer then writes no
            // LfCyc element.
            m_lifeCycle = entity.LifeCycleInfo == null ? null : new EntityLifeCycleInfo(entity.LifeCycleInfo);
        }

        /// <summary>
        /// Null for a null list; a null entry throws.
        /// </summary>
        public static CustomEntity[] ToArray(List<Core.Objects.CustomEntity> entities)
        {
            if (entities == null)
                return null;

            CustomEntity[] webObjs = new CustomEntity[entities.Count];
            for (int i = 0; i < entities.Count; i++)
                webObjs[i] = new CustomEntity(entities[i]);
            return webObjs;
        }

        public static void SetArray(out CustomEntity[] webObjs, ArrayList entities)
        {
            // ArrayList.ToArray(Type) throws InvalidCastException when an element is not a core
            // CustomEntity. A null ArrayList gives a null out array, while an empty one gives an
            // empty array.
            webObjs = entities == null ? null : ToArray(new List<Core.Objects.CustomEntity>((Core.Objects.CustomEntity[])entities.ToArray(typeof(Core.Objects.CustomEntity))));
        }
    }
}
