using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    // The parts of the v18 ACL wire format (ACLs_v18.cs) that no other file of the product holds:
    // written from their callers there (EntityAclSets, ACL, ACE).

    /// <summary>
    /// Whether an ACL entry grants or denies its permissions.
    /// </summary>
    [XmlType("AclEntryTyp")]
    public enum AclEntryTyp
    {
        Allow,
        Deny
    }

    /// <summary>
    /// Whether an ACL entry is set on the entity itself or inherited.
    /// </summary>
    [XmlType("AclEntryStatus")]
    public enum AclEntryStatus
    {
        Explicit,
        Inherited
    }

    /// <summary>
    /// The security attribute of one entity: the ACL it uses.
    /// </summary>
    [XmlType("SecAttrs")]
    public class SecAttrs
    {
        [XmlAttribute(AttributeName = "EntId")]
        public long m_entityId;
        [XmlAttribute(AttributeName = "AclId")]
        public long m_aclId;

        public SecAttrs()
        {
        }

        public SecAttrs(Core.Objects.SecAttr sa)
        {
            m_entityId = sa.EntityId;
            m_aclId = sa.AclId;
        }
    }

    /// <summary>
    /// One word of the security URL schema: its definition and id.
    /// </summary>
    [XmlType("SecAttrDef")]
    public class SecAttrDef
    {
        [XmlAttribute(AttributeName = "Def")]
        public string m_wordDef;
        [XmlAttribute(AttributeName = "Id")]
        public long m_wordId;

        public SecAttrDef()
        {
        }

        public SecAttrDef(string wordDef, long wordId)
        {
            m_wordDef = wordDef;
            m_wordId = wordId;
        }
    }

    /// <summary>
    /// The entities of one secured class.
    /// </summary>
    [XmlType("SecEntity")]
    public class SecEntity
    {
        [XmlAttribute(AttributeName = "Class")]
        public string m_className;
        [XmlArray(ElementName = "EntIdArray")]
        [XmlArrayItem(ElementName = "EntId")]
        public long[] m_entityIds;

        public SecEntity()
        {
        }

        public SecEntity(string className, long[] entityIds)
        {
            m_className = className;
            m_entityIds = entityIds;
        }
    }

    /// <summary>
    /// What restricts an ACL, if anything: the restriction code and its parameters.
    /// </summary>
    [XmlType("SecRestrInfo")]
    public class SecRestrInfo
    {
        [XmlAttribute(AttributeName = "Code")]
        public int m_code;
        [XmlArray(ElementName = "ParamArray")]
        [XmlArrayItem(ElementName = "Param")]
        public string[] m_params;

        public SecRestrInfo()
        {
        }

        public SecRestrInfo(Core.Objects.SecurityRestriction restriction)
        {
            if (restriction == null)
                return;
            m_code = (int)restriction.Code;
            m_params = restriction.Parameters == null ? null : System.Array.ConvertAll(restriction.Parameters, p => p == null ? null : p.ToString());
        }
    }
}
