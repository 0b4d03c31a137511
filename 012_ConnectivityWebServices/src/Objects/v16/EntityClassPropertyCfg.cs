/*
 * Copies a server-side entity class property configuration into a flat object whose public fields
 * serialize as XML attributes of an EntClassPropCfg element. Either construct it from a source
 * object or default-construct it and call Set, which overwrites every field.
 */
using System.Web.Services;
using System.Xml.Serialization;
using Connectivity.Core.Enums;
using Connectivity.Core.Objects;
namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("EntClassPropCfg")]
    public class EntityClassPropertyCfg
    {
        [XmlAttribute(AttributeName = "Policy")]
        public bool m_policyEnabled;
        [XmlAttribute(AttributeName = "CtntSrcMap")]
        public bool m_ctntSrcMapping;
        [XmlAttribute(AttributeName = "CtntSrcMapTypes")]
        public CtntSrcPropDefTypesEnum m_ctntSrcMappingTypes;
        [XmlAttribute(AttributeName = "Equiv")]
        public bool m_equivalenceEnabled;
        [XmlAttribute(AttributeName = "Searchable")]
        public bool m_isSearchable;
        /// <summary>
        /// The XML attribute named Visible carries the source's AdminSupport value.
        /// </summary>
        [XmlAttribute(AttributeName = "Visible")]
        public bool m_adminSupport;

        /// <summary>
        /// Default constructor. It's needed for XML serialozation
        /// </summary>
        public EntityClassPropertyCfg() { }

        public EntityClassPropertyCfg(Connectivity.Core.Objects.EntityClassPropertyCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set( Connectivity.Core.Objects.EntityClassPropertyCfg srvSideObj )
        {
            // The cast to object forces a reference null check, bypassing any == overload on the
            // source type; a null source throws rather than leaving fields at defaults.
            if ( ( object ) srvSideObj == null )
            {
                throw new XmlSerializeException( typeof( Connectivity.Core.Objects.EntityClassPropertyCfg ) );
            }
            m_policyEnabled = srvSideObj.PolicyComplianceSupport;
            m_ctntSrcMapping = srvSideObj.ContentSourceMappingSupport;
            // An explicit cast converts the source value into the service-side enum type.
            m_ctntSrcMappingTypes = (CtntSrcPropDefTypesEnum)srvSideObj.ContentSourceMappingTypesSupport;
            m_equivalenceEnabled = srvSideObj.ContentSourceMappingEquivSupport;
            m_isSearchable = srvSideObj.IsSearchable;
            m_adminSupport = srvSideObj.AdminSupport;
        }
    }
}
