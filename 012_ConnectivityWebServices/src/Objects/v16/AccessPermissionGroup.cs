/*
 * Copies a core permission group, with its id, name, description and permissions, into an XML
 * shape where the permissions nest as Permis items inside a PermisArray element. Each nested
 * permission is converted through the AccessPermission copy constructor.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("AccessPermisGrp")]
    public class AccessPermissionGroup
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "Descr")]
        public string m_desc;
        [XmlArray(ElementName = "PermisArray")]
        [XmlArrayItem(ElementName = "Permis")]
        public AccessPermission[] m_permissions;

        public AccessPermissionGroup() { }

        public AccessPermissionGroup(Connectivity.Core.Objects.AccessPermissionGroup srvSideObj)
        {
            this.m_id = srvSideObj.Id;
            this.m_name = srvSideObj.Name;
            this.m_desc = srvSideObj.Description;
            // A null or empty permission collection leaves m_permissions null instead of an empty
            // array.
            if (srvSideObj.Permissions == null || srvSideObj.Permissions.Count == 0)
            {
                this.m_permissions = null;
                return;
            }
            // The array is sized to the source count, so index i here matches element i there and
            // order is kept.
            this.m_permissions = new AccessPermission[srvSideObj.Permissions.Count];
            for (int i = 0; i < srvSideObj.Permissions.Count; i++)
            {
                this.m_permissions[i] = new AccessPermission((Connectivity.Core.Objects.AccessPermission)srvSideObj.Permissions[i]);
            }
        }
    }
}
