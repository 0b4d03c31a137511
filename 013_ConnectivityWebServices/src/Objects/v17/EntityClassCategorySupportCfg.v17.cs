/*
 * Copies a server-side entity-class category support setting into an XML-serializable form,
 * writing each value as a short-named attribute of an EntClassCatCfg element. The constructor that
 * takes a server object delegates to Set, and ToArray applies that constructor to each list item
 * in order.
 */
using System;
using System.Xml.Serialization;
using E = Connectivity.Web.Services.Objects;
using S = Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("EntClassCatCfg")]
    public class EntityClassCategorySupportCfg
    {
        [XmlAttribute(AttributeName="EntClassName")]
        public String m_entClassName;
        [XmlAttribute(AttributeName = "EntClassId")]
        public Int64 m_entClassId;
        [XmlAttribute(AttributeName="IterClassName")]
        public String m_iterClassName;
        [XmlAttribute(AttributeName = "IterClassId")]
        public Int64 m_iterClassId;
        [XmlAttribute(AttributeName = "IsAct")]
        public Boolean m_isEnabled;

        /* default constructor */
        public EntityClassCategorySupportCfg() { }
        public EntityClassCategorySupportCfg(S.EntityClassCategorySupportCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        /* serialized data */
        public void Set(S.EntityClassCategorySupportCfg srvSideObj)
        {
            // A null source is rejected with an exception rather than leaving the fields at their
            // defaults.
            if (srvSideObj == null)
            {
                throw new E.XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.EntityClassCategorySupportCfg));
            }

            m_entClassName = srvSideObj.EntityClassName;
            m_entClassId = srvSideObj.EntityClassId;
            m_iterClassName = srvSideObj.IterationClassName;
            m_iterClassId = srvSideObj.IterationClassId;
            m_isEnabled = srvSideObj.IsEnabled;
        }

        /* Convert server objects to serialize objects */
        public static EntityClassCategorySupportCfg[] ToArray(System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.EntityClassCategorySupportCfg> srvObjs)
        {
            // Both a null list and an empty list give null, not an empty array, so callers must
            // check for null.
            if (srvObjs == null || srvObjs.Count == 0)
            {
                return null;
            }

            // The result keeps list order, with one entry per item, and a null item makes Set
            // throw partway through.
            EntityClassCategorySupportCfg[] s = new EntityClassCategorySupportCfg[srvObjs.Count];
            for (int i = 0; i < srvObjs.Count; i++)
            {
                s[i] = new EntityClassCategorySupportCfg(srvObjs[i]);

            }

            return (s);
        }
    }        
}
