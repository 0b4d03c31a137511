/*
 * Holds a server's configuration in a form XmlSerializer can write: five property-system flags as
 * XML attributes, plus arrays of supported behavior class names, entity class configurations and
 * content sources. Set copies every field from a business-logic ServerConfiguration, and the
 * parameterless constructor lets the serializer build an empty instance to fill.
 */
using Connectivity.Core.Objects;
using System.Linq;
using System.Xml.Serialization;
using EntityClassCfg = Connectivity.Web.Services.Objects.v17.EntityClassCfg;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType(TypeName = "ServerCfg")]
    public class ServerConfiguration
    {
        [XmlAttribute(AttributeName = "PropLists")]
        public bool m_propSystem_ListsEnabled;

        [XmlAttribute(AttributeName = "InitVals")]
        public bool m_propSystem_InitialValue;

        [XmlAttribute(AttributeName = "NoCtntMap")]
        public bool m_propSystem_ZeroCtntSrcMapping;

        [XmlAttribute(AttributeName = "Equiv")]
        public bool m_propSystem_Equivalence;

        [XmlAttribute(AttributeName = "Policy")]
        public bool m_propSystem_Policy;

        [XmlArray(ElementName = "BhvArray"), XmlArrayItem(ElementName = "SuppBehCls")]
        public string[] m_systemSupportedBehaviorClasses;

        [XmlArray(ElementName = "EntClassCfgArray"), XmlArrayItem(ElementName = "EntClassCfg")]
        public EntityClassCfg[] m_entClassCfgs;

        [XmlArray(ElementName = "CtntSrcArray"), XmlArrayItem(ElementName = "CtntSrc")]
        public ContentSource[] m_ctntSrcs;

        /// <summary>
        /// The serializer needs this constructor to deserialize; it leaves all fields at their
        /// defaults.
        /// </summary>
        public ServerConfiguration()
        {
        }

        public ServerConfiguration(Connectivity.Core.BusinessLogic.ServerConfiguration srvSideObj)
        {
            this.Set(srvSideObj);
        }

        public void Set(Connectivity.Core.BusinessLogic.ServerConfiguration srvSideObj)
        {
            // A null source throws instead of leaving the fields at their defaults.
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(EntityClassPropertyCfg));
            }
            m_propSystem_ListsEnabled = srvSideObj.PropertySystemListsEnabled;
            m_propSystem_InitialValue = srvSideObj.PropertySystemInitialValuesEnabled;
            m_propSystem_ZeroCtntSrcMapping = srvSideObj.PropertySystemZeroCtntSrcMappingEnabled;
            m_propSystem_Equivalence = srvSideObj.PropertySystemEquivalenceEnabled;
            m_propSystem_Policy = srvSideObj.PropertySystemPolicyEnabled;
            // LINQ ToArray copies the sequence into a new array for the serializer to write.
            m_systemSupportedBehaviorClasses = srvSideObj.SystemSupportedBehaviorClasses.ToArray<string>();
            // Each array type's own ToArray helper converts the server-side entries.
            m_entClassCfgs = EntityClassCfg.ToArray(srvSideObj.EntityClassCfgs);
            m_ctntSrcs = ContentSource.ToArray(srvSideObj.EntityClassContentSources);
        }
    }
}
