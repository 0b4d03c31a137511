/*
 * Copies a server-side entity class category support configuration into a flat, XML-serializable
 * object whose public fields are written as short attributes. The copy constructor and Set fill
 * one instance from a server object, and ToArray converts a whole list element by element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Instances serialize under the type name "EntClassCatCfg", so renaming it changes the XML.
    /// </summary>
    [XmlType("EntClassCatCfg")]
    public class EntityClassCategorySupportCfg
    {
        [XmlAttribute(
            AttributeName = "EntClassName")]
        public string m_entClassName;

        [XmlAttribute(
            AttributeName = "EntClassId")]
        public Int64 m_entClassId;

        [XmlAttribute(
            AttributeName = "IterClassName")]
        public string m_iterClassName;

        [XmlAttribute(
            AttributeName = "IterClassId")]
        public Int64 m_iterClassId;

        [XmlAttribute(
            AttributeName = "IsAct")]
        public bool m_isEnabled;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances while deserializing.
        /// </summary>
        public EntityClassCategorySupportCfg()
        {
        }

        public EntityClassCategorySupportCfg(
            Connectivity.Core.Behaviors.Objects.EntityClassCategorySupportCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Connectivity.Core.Behaviors.Objects.EntityClassCategorySupportCfg srvSideObj)
        {
            // A null source throws instead of leaving the fields at their defaults.
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.EntityClassCategorySupportCfg));
            }
            m_entClassName = srvSideObj.EntityClassName;
            m_entClassId = srvSideObj.EntityClassId;
            m_iterClassName = srvSideObj.IterationClassName;
            m_iterClassId = srvSideObj.IterationClassId;
            m_isEnabled = srvSideObj.IsEnabled;
        }

        public static EntityClassCategorySupportCfg[] ToArray(
            List<Connectivity.Core.Behaviors.Objects.EntityClassCategorySupportCfg> srvObjs)
        {
            // Both null and empty input return null rather than an empty array, so callers must
            // handle null.
            if (srvObjs == null || srvObjs.Count == 0)
            {
                return null;
            }

            EntityClassCategorySupportCfg[] arr = 
                new EntityClassCategorySupportCfg[srvObjs.Count];
            for (int i = 0; i < srvObjs.Count; ++i)
            {
                // Each element goes through Set, so a null entry in the list throws
                // XmlSerializeException.
                arr[i] = new EntityClassCategorySupportCfg(srvObjs[i]);
            }
            return arr;
        }
    }
}
