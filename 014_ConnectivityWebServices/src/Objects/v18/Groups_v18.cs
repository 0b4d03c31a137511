/*
 * Maps core group and permission objects to XML-serializable web objects. GroupInfo is the
 * aggregate. Its constructor builds a Group, converts roles and users through their own ToArray
 * helpers, maps vaults one by one with VaultConversion.Convert, and converts member groups with
 * Group.ToArray. Each type keeps a parameterless constructor for XmlSerializer and throws
 * XmlSerializeException when given a null core object. The list helpers cast each ArrayList item
 * to the expected core type and return null for an empty list.
 */
using System;
using System.Text;
using Connectivity.Core.Objects;
using System.Collections;
using System.Xml.Serialization;
using System.Linq;
using Role = Connectivity.Web.Services.Objects.v17.Role;
using KnowledgeVault = Connectivity.Web.Services.Objects.v17.KnowledgeVault;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("Permis")]
    public class Permis
    {
        [XmlAttribute(AttributeName="Id")]
        public long         m_id;
        [XmlAttribute(AttributeName = "Descr")]
        public string       m_description;

        public Permis()
        {
        }

        public Permis(Connectivity.Core.Objects.Permission permission)
        {
            if (permission == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.Permission));
            }

            m_id = permission.Id;
            m_description = permission.Description;
        }

        /// <summary>
        /// An empty list gives null. Otherwise each item is cast to a core Permission, and the
        /// result keeps the list's order.
        /// </summary>
        public static Permis[]  ToArray(ArrayList permissions)
        {
            if (permissions.Count == 0)
                return null;

            Permis[] ret = new Permis[permissions.Count];
            for (int i = 0; i < permissions.Count; i++)
                ret[i] = new Permis((Connectivity.Core.Objects.Permission)permissions[i]);
            return ret;
        }
    }

    [XmlType("Group")]
    public class Group
    {
        [XmlAttribute(AttributeName="Id")]
        public long         m_id;
        [XmlAttribute(AttributeName="Name")]
        public string       m_name="";
        [XmlAttribute(AttributeName="EmailDL")]
        public string       m_emailDL="";
        [XmlAttribute(AttributeName="CreateUserId")]
        public long         m_createUser;
        [XmlAttribute(AttributeName="CreateDate")]
        public DateTime     m_createDate;
        [XmlAttribute(AttributeName="IsActive")]
        public bool         m_isActive;
        [XmlAttribute(AttributeName="IsSys")]
        public bool         m_isSystem;
        [XmlAttribute(AttributeName="Auth")]
        public AuthTyp      m_authtype;

        public Group()
        {
        }

        /// <summary>
        /// The string fields are reset to empty before the null check. On valid input they are then
        /// overwritten with the core values, which may themselves be null.
        /// </summary>
        public Group(Connectivity.Core.Objects.Group group)
        {
            m_name = "";
            m_emailDL = "";

            if (group == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.Group));
            }

            m_id		= group.Id;
            m_name		= group.Name;
            m_emailDL	= group.EmailDL;
            m_createUser= group.CreateUserId;
            m_createDate= group.CreateDate;
            m_isActive	= group.IsActive;
            // m_isSystem is derived rather than copied. A group counts as system when it has any
            // SystemName, even an empty string; only a null SystemName gives false.
            m_isSystem	= (group.SystemName==null)?false:true;
            // The authentication type is cast by numeric value, so AuthTyp must match the core
            // enum's values.
            m_authtype  = (AuthTyp)group.AuthenticationType;
        }
        
        /// <summary>
        /// A null or empty list gives null. Each item must be a core Group or the cast throws.
        /// </summary>
        public static Group[]   ToArray(ArrayList groups)
        {
            if ((groups == null) || (groups.Count == 0))
                return null;

            Group[]     groupArray = new Group[groups.Count];
            for (int i=0; i<groups.Count; i++)
                groupArray[i] = new Group((Connectivity.Core.Objects.Group)groups[i]);
            return groupArray;
        }
    }

    /// <summary>
    /// A class that defines Group and ancillary (roles and permissions) level data.
    /// </summary>
    [XmlType("GroupInfo")]
    public class GroupInfo
    {
        [XmlElement(ElementName="Group")]
        public Group                m_group;
        [XmlElement(ElementName="Roles")]
        public Role[]               m_roles;    //Roles that the group has subscribed to
        /// <summary>
        /// Role and KnowledgeVault here are the v17 web types, brought in by the aliases at the
        /// top.
        /// </summary>
        [XmlElement(ElementName="Vaults")]
        public KnowledgeVault[]     m_vaults;  // vault info
        [XmlElement(ElementName="Users")]
        public User[]               m_users;
        [XmlElement(ElementName="Groups")]
        public Group[]              m_groups;

        public GroupInfo()
        {
        }

        public GroupInfo(Connectivity.Core.Objects.GroupInfo groupInfo)
        {
            if (groupInfo == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.GroupInfo));
            }

            m_group = new Group(groupInfo.Group);
            m_roles = Role.ToArray(groupInfo.Roles);
            // Vaults is untyped, so Cast throws if an item is not a core KnowledgeVault. Each
            // vault is mapped through the Convert extension in the v18 service namespace. Unlike
            // the other members, an empty vault list yields an empty array rather than null.
            m_vaults = groupInfo.Vaults.Cast<Core.Objects.KnowledgeVault>().Select(Connectivity.Web.Services.v18.VaultConversion.Convert).ToArray();
            m_users = User.ToArray(groupInfo.Users);
            m_groups = Group.ToArray(groupInfo.Groups);
        }
        
        /// <summary>
        /// A null or empty list gives null. Each item is cast to a core GroupInfo and converted
        /// with the constructor above.
        /// </summary>
        public static GroupInfo[]  ToArray(ArrayList groupInfos)
        {
            if ((groupInfos == null) || (groupInfos.Count == 0))
                return null;

            GroupInfo[]     gArray = new GroupInfo[groupInfos.Count];
            for (int i=0; i<groupInfos.Count; i++)
                gArray[i] = new GroupInfo((Connectivity.Core.Objects.GroupInfo)groupInfos[i]);
            return gArray;
        }
    }
}
