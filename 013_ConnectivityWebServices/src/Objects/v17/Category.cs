/*
 * Copies server-side category objects into XML-serializable objects with public fields.
 * Category.Set copies the scalar values and the entity class base ids. CategoryCfg wraps a
 * Category together with v16 SupportedBehaviorClass entries. CategoryRuleSetCfg copies data in and
 * can also rebuild a server object through ToSrvObject. Each Set throws XmlSerializeException when
 * given a null source, and each constructor that takes a server object simply calls Set.
 * XmlSerializer needs the parameterless constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Connectivity.Core.Behaviors.Objects;
using SupportedBehaviorClass = Connectivity.Web.Services.Objects.v16.SupportedBehaviorClass;
namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("Cat")]
    public class Category
    {
        [XmlElement(ElementName = "Id")]
        public long m_categoryId = 0;

        [XmlElement(ElementName = "Name")]
        public string m_displayName;

        [XmlElement(ElementName = "SysName")]
        public string m_systemName;

        [XmlElement(ElementName = "Color")]
        public Int32 m_color;

        [XmlElement(ElementName = "Descr")]
        public string m_description;

        [XmlArray(ElementName = "EntClassIdArray")]
        [XmlArrayItem(ElementName = "EntClassId")]
        public string[] m_entClassBaseIds = null;

        public Category() { }

        public Category(Core.Behaviors.Objects.Category srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Core.Behaviors.Objects.Category srvSideObj)
        {
            if (srvSideObj == null) { throw new XmlSerializeException(typeof(Core.Behaviors.Objects.Category)); }

            m_categoryId = srvSideObj.Id;
            m_systemName = srvSideObj.SystemName;
            m_displayName = srvSideObj.DisplayName;
            m_color = srvSideObj.Color;
            m_description = srvSideObj.Description;
            // Reads the entity class associations through a BehaviorDefinition reference to the
            // same category.
            Core.Behaviors.Objects.BehaviorDefinition behaviorDef = srvSideObj;
            // When the association list is null, m_entClassBaseIds is left unchanged. A new object
            // keeps null, but a reused object keeps the ids from an earlier Set.
            if (behaviorDef.EntityClassAssocs != null)
            {
                // Holds one base id per association, in list order. For example, three
                // associations give a three-element array.
                m_entClassBaseIds = new string[behaviorDef.EntityClassAssocs.Count];
                for (int i = 0; i < behaviorDef.EntityClassAssocs.Count; i++)
                {
                    m_entClassBaseIds[i] = behaviorDef.EntityClassAssocs[i].EntityClassBaseId;
                }
            }
        }

        /// <summary>
        /// A null or empty list returns null rather than an empty array.
        /// </summary>
        public static Category[] ToArray(List<Core.Behaviors.Objects.Category> inCats)
        {
            if (inCats == null || inCats.Count < 1)
            {
                return null;
            }

            Category[] outCats = new Category[inCats.Count];
            for (int i = 0; i < inCats.Count; i++)
            {
                // A null entry stays null at the same index, so the output length always equals
                // the input length.
                if (inCats[i] == null)
                {
                    outCats[i] = null;
                }
                else
                {
                    outCats[i] = new Category(inCats[i]);
                }
            }
            return outCats;
        }
    }

    [XmlType("CatCfg")]
    public class CategoryCfg
    {
        [XmlElement(ElementName = "Cat")]
        public Category m_category;

        [XmlArray(ElementName = "BhvCfgArray")]
        [XmlArrayItem(ElementName = "SuppBehClass")]
        public SupportedBehaviorClass[] m_supportedBehaviorClasses = null;

        public CategoryCfg() { }

        public CategoryCfg(Core.Behaviors.Objects.CategoryCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Core.Behaviors.Objects.CategoryCfg srvSideObj)
        {
            if (srvSideObj == null) { throw new XmlSerializeException(typeof(Core.Behaviors.Objects.CategoryCfg)); }
            // A null srvSideObj.Category makes the Category constructor throw
            // XmlSerializeException.
            m_category = new Category(srvSideObj.Category);
            m_supportedBehaviorClasses = SupportedBehaviorClass.ToArray(srvSideObj.SupportedBehaviorClasses);
        }

        public static CategoryCfg[] ToArray(List<Core.Behaviors.Objects.CategoryCfg> inCats)
        {
            if (inCats == null || inCats.Count < 1)
            {
                return null;
            }

            CategoryCfg[] outCats = new CategoryCfg[inCats.Count];
            for (int i = 0; i < inCats.Count; i++)
            {
                // Unlike Category.ToArray, a null entry is not skipped. It reaches the CategoryCfg
                // constructor, and Set throws XmlSerializeException.
                outCats[i] = new CategoryCfg(inCats[i]);
            }
            return outCats;
        }
    }

    [XmlType("CatRuleSetCfg")]
    public class CategoryRuleSetCfg
    {
        /// <summary>
        /// Serialized as an XML attribute rather than an element. It stays false until Set copies
        /// the server value.
        /// </summary>
        [XmlAttribute(AttributeName = "ApplyToNew")]
        public bool m_applyToNewEntity = false;

        [XmlArray(ElementName = "RuleSetArray")]
        [XmlArrayItem(ElementName = "CatRuleSet")]      
        public CategoryRuleSet[] m_catRuleSets;
        public CategoryRuleSetCfg() { }

        public CategoryRuleSetCfg(Core.Behaviors.Objects.CategoryRuleSetCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Core.Behaviors.Objects.CategoryRuleSetCfg srvSideObj)
        {
            if (srvSideObj == null) { throw new XmlSerializeException(typeof(Core.Behaviors.Objects.CategoryRuleSetCfg)); }
            m_applyToNewEntity = srvSideObj.ApplyToNewEntity;
            // Converts the rule sets returned by CategoryRuleSets(false) through
            // CategoryRuleSet.ToArray.
            m_catRuleSets = CategoryRuleSet.ToArray(srvSideObj.CategoryRuleSets(false));
        }

        /// <summary>
        /// Builds a new server-side configuration from the current fields and converts each rule
        /// set with its own ToSrvObject. The original array order is kept.
        /// </summary>
        public Core.Behaviors.Objects.CategoryRuleSetCfg ToSrvObject()
        {
            List<Core.Behaviors.Objects.CategoryRuleSet> ruleSets = new List<Core.Behaviors.Objects.CategoryRuleSet>();
            // A null rule set array produces an empty list instead of a null one, so the server
            // object always receives a list.
            if (m_catRuleSets != null)
            {
                for (int i = 0; i < m_catRuleSets.Length; i++)
                {
                    ruleSets.Add(m_catRuleSets[i].ToSrvObject());
                }
            }

            return new Core.Behaviors.Objects.CategoryRuleSetCfg(ruleSets, m_applyToNewEntity);
        }
    }
}
