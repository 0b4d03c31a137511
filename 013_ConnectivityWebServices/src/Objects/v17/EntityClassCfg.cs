/*
 * Converts a core entity class configuration into a web-service form that the XML serializer
 * writes with short attribute and element names. The converting constructor delegates to Set,
 * which copies the class id, display name, property configuration, supported behavior classes and
 * link-target flag. The static ToArray applies that constructor to each item of a server list, in
 * order.
 */
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using System.Xml.Serialization;
using System.Collections.Generic;
using EntityClassPropertyCfg = Connectivity.Web.Services.Objects.v16.EntityClassPropertyCfg;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("EntClassCfg")]
    public class EntityClassCfg
    {
        [XmlAttribute(AttributeName = "Id")]
        public string m_entClassId = string.Empty;

        [XmlAttribute(AttributeName = "DispName")]
        public string m_entClassDispName = string.Empty;

        [XmlElement(ElementName = "EntClassPropCfg")]
        public EntityClassPropertyCfg m_propCfg;

        [XmlArray(ElementName = "BhvArray")]
        [XmlArrayItem(ElementName = "SuppBehCls")]
        public string[] m_supportedBehClasses;

        [XmlAttribute(AttributeName = "IsLnkTarget")]
        public bool m_isLinkTarget;

        /// <summary>
        /// Default constructor required by XML Serializer.
        /// </summary>
        public EntityClassCfg()
        {

        }

        /// <summary>
        /// Initializes a new instance of the EntityClassCfg class.
        /// </summary>
        /// <param name="srvSideObj"></param>
        public EntityClassCfg(Connectivity.Core.BusinessLogic.EntityClassCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Connectivity.Core.BusinessLogic.EntityClassCfg srvSideObj)
        {

            // A null server object is reported through XmlSerializeException instead of failing
            // later with a null-reference error.
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.EntityClassPropertyCfg));
            }

            // EntityClass is read without a check, so a server object whose EntityClass is null
            // fails here.
            m_entClassId = srvSideObj.EntityClass.BaseId;
            m_entClassDispName = srvSideObj.EntityClass.DisplayName;

            // The property configuration and behavior-class array are assigned only when the
            // server has them. If Set is called again on a reused instance and these are null, the
            // values from the earlier call stay in place.
            if (srvSideObj.EntityClassPropertyCfg != null)
                this.m_propCfg = new EntityClassPropertyCfg(srvSideObj.EntityClassPropertyCfg);

            if (srvSideObj.SupportedBehaviorClasses != null)
                this.m_supportedBehClasses = srvSideObj.SupportedBehaviorClasses.ToArray();

            m_isLinkTarget = srvSideObj.IsLinkTarget;
        }

        public static EntityClassCfg[] ToArray(List<Connectivity.Core.BusinessLogic.EntityClassCfg> srvObjs)
        {
            // Null or empty input yields null rather than an empty array, so callers must handle a
            // missing array.
            if (srvObjs == null || srvObjs.Count == 0)
            {
                return null;
            }

            int i = 0;
            EntityClassCfg[] webObjs = new EntityClassCfg[srvObjs.Count];
            foreach (Connectivity.Core.BusinessLogic.EntityClassCfg srvObj in srvObjs)
            {
                // Index i advances with the foreach, so output order matches list order. A null
                // list item throws from the constructor.
                webObjs[i++] = new EntityClassCfg(srvObj);
            }
            return webObjs;
        }
    }
}
