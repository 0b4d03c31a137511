/*
 * Copies a server-side supported behavior class into a form that serializes to XML as Name,
 * AllowNone and a BhvArray of Bhv items. The constructor that takes a server object delegates to
 * Set, and ToArray applies that conversion to each element of a list.
 */
using System;
using System.Xml.Serialization;
using Connectivity.Web.Services.Objects.v15;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("BhvCfg")]
    public class SupportedBehaviorClass
    {
        [XmlElement(ElementName = "Name")]
        public string                   m_behaviorClassName;
        [XmlElement(ElementName = "AllowNone")]
        public Boolean                  m_allowNone;
        [XmlArrayItem(ElementName="Bhv")]
        [XmlArray(ElementName="BhvArray")]
        public Behavior[]               m_behaviors;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances when deserializing.
        /// </summary>
        public SupportedBehaviorClass()
        {
        }

        public SupportedBehaviorClass(Connectivity.Core.Behaviors.Objects.SupportedBehaviorClass srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Connectivity.Core.Behaviors.Objects.SupportedBehaviorClass srvSideObj)
        {
            // A null source throws instead of leaving the fields unset.
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.SupportedBehaviorClass));
            }
            
            m_behaviorClassName = srvSideObj.BehaviorClassName;
            m_allowNone = srvSideObj.AllowNone;
            m_behaviors = Behavior.ToArray(srvSideObj.Behaviors);
        }

        public static SupportedBehaviorClass[] ToArray(System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.SupportedBehaviorClass> inClasses)
        {
            // A null or empty list gives null, not an empty array, so callers must check for null.
            // Three entries give a three-element array in the same order.
            if (inClasses == null || inClasses.Count < 1)
            {
                return null;
            }
            SupportedBehaviorClass[] buffer = new SupportedBehaviorClass[inClasses.Count];
            for (int i = 0; i < inClasses.Count; i++)
            {
                buffer[i] = new SupportedBehaviorClass(inClasses[i]);
            }
            return buffer;
        }
    }
}
