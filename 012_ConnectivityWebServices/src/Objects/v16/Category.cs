/*
 * Copies a server-side behavior category into an XML-serializable shape whose public fields are
 * written under short element names. Set does the copying. The converting constructor and ToArray
 * both go through Set. The parameterless constructor leaves every field at its default so that
 * XmlSerializer can create instances.
 */
using Connectivity.Core.Behaviors;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Behaviors - Category
    /// </summary>
    [XmlType("Cat")]
    public class Category
    {
        #region "PUBLIC MEMBERS"
        [XmlElement(ElementName = "Id")]
        public long m_categoryId;

        [XmlElement(ElementName = "Name")]
        public string m_displayName;

        [XmlElement(ElementName = "SysName")]
        public string m_systemName;

        [XmlElement(ElementName = "Color")]
        public int m_color;

        [XmlElement(ElementName = "Descr")]
        public string m_description;

        /// <summary>
        /// Holds one base id per entity class association of the source category. It stays null
        /// when the source has no association list.
        /// </summary>
        [XmlArray(ElementName = "EntClassIdArray")]
        [XmlArrayItem(ElementName = "EntClassId")]
        public string[] m_entClassBaseIds;
        #endregion

        #region "CTORS"
        public Category()
        {
            
        }

        public Category(Core.Behaviors.Objects.Category srvSideObj)
        {
            Set(srvSideObj);
        }
        #endregion

        public void Set(Core.Behaviors.Objects.Category srvSideObj)
        {
            // Null input throws instead of producing an empty category, so the converting
            // constructor throws too.
            if (null == srvSideObj)
            {
                throw new XmlSerializeException(typeof(Core.Behaviors.Objects.Category));
            }

            this.m_categoryId = srvSideObj.Id;
            this.m_systemName = srvSideObj.SystemName;
            this.m_displayName = srvSideObj.DisplayName;
            this.m_color = srvSideObj.Color;
            this.m_description = srvSideObj.Description;

            // The associations are read through a cast to BehaviorDefinition. A null list leaves
            // the field untouched, so a reused instance keeps its earlier ids. An empty list gives
            // a zero-length array.
            if (((Core.Behaviors.Objects.BehaviorDefinition)srvSideObj).EntityClassAssocs != null)
            {
                this.m_entClassBaseIds = new string[((Core.Behaviors.Objects.BehaviorDefinition)srvSideObj).EntityClassAssocs.Count];
                for (int i = 0; i < ((Core.Behaviors.Objects.BehaviorDefinition)srvSideObj).EntityClassAssocs.Count; i++)
                {
                    // Order is preserved: three associations give a three-element array holding
                    // their base ids in the same order.
                    this.m_entClassBaseIds[i] = ((Core.Behaviors.Objects.BehaviorDefinition)srvSideObj).EntityClassAssocs[i].EntityClassBaseId;
                }
            }
        }

        public static Category[] ToArray(System.Collections.Generic.List<Core.Behaviors.Objects.Category> inCats)
        {
            // Both null and empty input return null, not a zero-length array.
            if (null == inCats || inCats.Count < 1)
            {
                return null;
            }

            Category[] ret = new Category[inCats.Count];
            for (int i = 0; i < inCats.Count; ++i)
            {
                // A null entry stays a null slot, so output indexes match input indexes. Passing
                // it to the constructor would make Set throw.
                if (null == inCats[i])
                {
                    ret[i] = null;
                }
                else
                {
                    ret[i] = new Category(inCats[i]);
                }
            }

            return ret;
        }

    }
}
