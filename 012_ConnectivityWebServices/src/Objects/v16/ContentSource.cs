/*
 * Turns a core content source into an XML-serializable record whose fields map to short attribute
 * and element names. The converting constructor copies identity, names, provider class names,
 * source lists and registration state, and works out the mapping direction from which provider
 * class names are set. ToArray applies that constructor to every entry of a list, so its null and
 * empty rules carry over to whole collections.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("CtntSrc")]
    public class ContentSource
    {
        #region public Member variables
        [System.Xml.Serialization.XmlAttribute(AttributeName = "Id")]
        public long m_id;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "MapDirection")]
        public SupportedMappingDirection m_suppAbilities;

        [System.Xml.Serialization.XmlArray(ElementName = "ReadSrcArray")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "ReadSrc")]
        public string[] m_readSources;

        [System.Xml.Serialization.XmlArray(ElementName = "WriteSrcArray")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "WriteSrc")]
        public string[] m_writeSources;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "CtntSrcDefTyps")]
        public CtntSrcPropDefTypesEnum m_supportedCsPropDefTypes;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "IsReg")]
        public bool m_isRegistered;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "SysName")]
        public string m_systemName = string.Empty;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "DispName")]
        public string m_displayName = string.Empty;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "ReadProvClsNm")]
        public string m_readProvClassName = string.Empty;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "WriteProvClsNm")]
        public string m_writeProvClassName = string.Empty;

        #endregion public Member variables

        #region Constructors

        /// <summary>
        /// Kept parameterless so XmlSerializer can build an instance before filling its fields; the
        /// field initializers leave the four name strings empty rather than null.
        /// </summary>
        public ContentSource()
        {
        }

        /// <summary>
        /// Instantiates a new instance of <c>ContentSource</c>
        /// </summary>
        /// <param name="ctntSrc">The <c>Connectivity.Core.Objects.ContentSource</c></param>
        /// <exception cref="XmlSerializeException">In case SOAP validated objects transformation detects a null value for a required parameter</exception>
        public ContentSource(Connectivity.Core.Objects.ContentSource ctntSrc)
        {
            m_systemName = string.Empty;
            m_displayName = string.Empty;
            m_readProvClassName = string.Empty;
            m_writeProvClassName = string.Empty;

            // A null source throws before any field is copied, so no half-built object is
            // returned.
            if (ctntSrc == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.ContentSource));
            }

            this.m_id = ctntSrc.Id;
            // Values are taken as they stand, so a null name or provider class name from the core
            // object replaces the empty default.
            this.m_systemName = ctntSrc.SystemName;
            this.m_displayName = ctntSrc.DisplayName;
            this.m_readProvClassName = ctntSrc.ReadProviderClass;
            this.m_writeProvClassName = ctntSrc.WriteProviderClass;

            // supportedAbilities
            if (this.m_readProvClassName != null && this.m_readProvClassName != string.Empty &&
                this.m_writeProvClassName != null && this.m_writeProvClassName != string.Empty)
            {
                // Direction is judged on the provider class names just copied, with null and empty
                // both counting as unset: read "A" with write "" gives Read, both set gives
                // ReadAndWrite, and neither gives None.
                this.m_suppAbilities = SupportedMappingDirection.ReadAndWrite;
            }
            else if (this.m_readProvClassName != null && this.m_readProvClassName != string.Empty)
            {
                this.m_suppAbilities = SupportedMappingDirection.Read;
            }
            else if (this.m_writeProvClassName != null && this.m_writeProvClassName != string.Empty)
            {
                this.m_suppAbilities = SupportedMappingDirection.Write;
            }
            else
            {
                this.m_suppAbilities = SupportedMappingDirection.None;
            }

            this.m_readSources = ctntSrc.ReadSupportedSources.ToArray();
            this.m_writeSources = ctntSrc.WriteSupportedSources.ToArray();
            // The cast keeps the underlying number, so this enum and the core one must share the
            // same numbering.
            this.m_supportedCsPropDefTypes = (CtntSrcPropDefTypesEnum)ctntSrc.SupportedCtntSrcPropDefTypes;
            this.m_isRegistered = ctntSrc.IsRegistered;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Toes the array.
        /// </summary>
        /// <param name="ctntSrcs">The List&lt;Connectivity.Core.Objects.ContentSource&gt;.</param>
        public static ContentSource[] ToArray(System.Collections.Generic.List<Connectivity.Core.Objects.ContentSource> ctntSrcs)
        {
            if (ctntSrcs == null || ctntSrcs.Count == 0)
            {
                // Both a null list and an empty list give null, not an empty array.
                return null;
            }

            ContentSource[] toreturn = new ContentSource[ctntSrcs.Count];
            for (int i = 0; i < ctntSrcs.Count; i++)
            {
                // Each element goes through the converting constructor, so a null element throws
                // XmlSerializeException and the whole conversion fails.
                toreturn[i] = new ContentSource(ctntSrcs[i]);
            }
            return toreturn;
        }
        #endregion Public methods

    }
}
