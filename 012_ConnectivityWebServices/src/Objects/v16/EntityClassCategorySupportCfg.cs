/*
 * Carries, for one entity class, the class and its iteration class by name and id plus an enabled
 * flag, all as attributes of an EntClassCatCfg element. Set copies the five values from a server
 * object, and the converting constructor calls it. ToArray converts a list element by element.
 * Conversion runs only from the server object to this shape; nothing here builds a server object
 * back.
 */
using Connectivity.Core.Behaviors;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("EntClassCatCfg")]
    public class EntityClassCategorySupportCfg
    {
        #region "PUBLIC MEMBERS"
        [XmlAttribute(AttributeName = "EntClassName")]
        public string m_entClassName;

        [XmlAttribute(AttributeName = "EntClassId")]
        public long m_entClassId;

        [XmlAttribute(AttributeName = "IterClassName")]
        public string m_iterClassName;

        [XmlAttribute(AttributeName = "IterClassId")]
        public long m_iterClassId;

        /// <summary>
        /// Clients see this flag under the attribute name IsAct, not under the field's name.
        /// </summary>
        [XmlAttribute(AttributeName = "IsAct")]
        public bool m_isEnabled;
        #endregion

        #region "CTORS"
        public EntityClassCategorySupportCfg()
        {
            
        }

        public EntityClassCategorySupportCfg(Core.Behaviors.Objects.EntityClassCategorySupportCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        #endregion

        public void Set(Core.Behaviors.Objects.EntityClassCategorySupportCfg srvSideObj)
        {
            // Null input throws, and the converting constructor and ToArray throw with it.
            if (null == srvSideObj)
            {
                throw new XmlSerializeException(typeof(Core.Behaviors.Objects.EntityClassCategorySupportCfg));
            }

            this.m_entClassName = srvSideObj.EntityClassName;
            this.m_entClassId = srvSideObj.EntityClassId;
            this.m_iterClassName = srvSideObj.IterationClassName;
            this.m_iterClassId = srvSideObj.IterationClassId;
            this.m_isEnabled = srvSideObj.IsEnabled;
        }

        public static EntityClassCategorySupportCfg[] ToArray(
            List<Core.Behaviors.Objects.EntityClassCategorySupportCfg> srvObjs)
        {
            // An empty list yields null rather than a zero-length array, so the caller gets no
            // array at all.
            if (null == srvObjs || srvObjs.Count == 0)
            {
                return null;
            }

            EntityClassCategorySupportCfg[] ret = new EntityClassCategorySupportCfg[srvObjs.Count];
            for (int i = 0; i < srvObjs.Count; ++i)
            {
                // A null element reaches Set and throws, which aborts the whole conversion.
                ret[i] = new EntityClassCategorySupportCfg(srvObjs[i]);
            }

            return ret;
        }
    }
}
