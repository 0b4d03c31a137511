/*
 * Copies a server-side behavior into an XML-serializable object and converts lists of them into
 * arrays. Set does all the copying, and both the converting constructor and ToArray go through it.
 * Set rejects a null source by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16 
{
    [XmlType("Bhv")]
    public class Behavior
    {
        #region fields

        /// <summary>
        /// Stays -1 until Set copies the server id, which is the case when the parameterless
        /// constructor is used for deserialization.
        /// </summary>
        [XmlElement(ElementName = "Id")]
        public long m_behaviorId = -1;
        [XmlArrayItem(ElementName = "EntClassId")]
        [XmlArray(ElementName = "EntClassIdArray")]
        public string[] m_entClassBaseIds;
        [XmlElement(ElementName = "DisplayName")]
        public string m_dispName;
        [XmlElement(ElementName = "Name")]
        public string m_name;
        [XmlElement(ElementName = "Descr")]
        public string m_description;
        [XmlElement(ElementName = "AssignTyp")]
        public BehaviorAssignmentType m_assignType;

        #endregion fields

        #region constructors

        public Behavior()
        {
        }

        public Behavior(Core.Behaviors.Objects.Behavior srvSideObj)
        {
            this.Set(srvSideObj);
        }

        #endregion constructors

        #region methods

        public void Set(Connectivity.Core.Behaviors.Objects.Behavior srvSideObj)
        {
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Core.Behaviors.Objects.Behavior));
            }

            m_behaviorId = srvSideObj.Id;
            // The server object carries a single entity class base id, so the array always has
            // exactly one element.
            m_entClassBaseIds = new string[]{ srvSideObj.EntityClassBaseId};
            m_dispName = srvSideObj.DisplayName;
            m_name = srvSideObj.Name;
            m_description = srvSideObj.Description;
            // The cast keeps the numeric value, so it is correct only while both assignment-type
            // enums assign the same numbers to the same meanings.
            m_assignType = (BehaviorAssignmentType)srvSideObj.AssignType;
        }

        /// <summary>
        /// A null or empty list returns null. Unlike the other converters, null items are not
        /// skipped, so a null element reaches Set and throws XmlSerializeException.
        /// </summary>
        public static Behavior[] ToArray(List<Core.Behaviors.Objects.Behavior> inBehs)
        {
            if (inBehs == null || inBehs.Count < 1)
                return null;

            Behavior[] webObjs = new Behavior[inBehs.Count];

            for (int i = 0; i < inBehs.Count; ++i)
            {
                webObjs[i] = new Behavior(inBehs[i]);
            }

            return webObjs;
        }

        #endregion methods
    }
}
