/*
 * Wraps the server-side category configuration for XML. It holds an enabled flag and an array of
 * per-entity-class category support settings, and the constructor or Set fills both from the
 * server object.
 */
using System.Xml.Serialization;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Services;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("SysCatCfg")]
    public class ServerCategoryCfg
    {
        [XmlArray(ElementName = "EntityClassCatCfgArray")]
        [XmlArrayItem(ElementName = "EntClassCatCfg")]
        public EntityClassCategorySupportCfg[] m_entClsPropCfgs;

        [XmlAttribute(AttributeName = "IsAct")]
        public bool m_srv_categoryBehEnabled = true;

        public ServerCategoryCfg()
        { }

        public ServerCategoryCfg(Connectivity.Core.Behaviors.Objects.ServerCategoryCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Connectivity.Core.Behaviors.Objects.ServerCategoryCfg srvSideObj)
        {
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.ServerCategoryCfg));
            }

            m_srv_categoryBehEnabled = srvSideObj.Server_CategoryBehaviorEnabled;
            // EntityClassCategorySupportCfg.ToArray does the list conversion, so that method
            // decides what an empty or null list becomes.
            m_entClsPropCfgs = EntityClassCategorySupportCfg.ToArray(srvSideObj.EntityClassCategorySupportCfgs);
        }
    }
}
