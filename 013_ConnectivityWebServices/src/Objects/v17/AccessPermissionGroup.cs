/*
 * Converts a core-side access permission group into an XML-serializable form with short attribute
 * names, building each contained permission through its own converting constructor.
 */
using System.Xml.Serialization;


namespace Connectivity.Web.Services.Objects.v17
{
	[XmlType("AccessPermisGrp")]
	public class AccessPermissionGroup
	{
		[XmlAttribute(AttributeName = "Id")]
		public long	m_id;

		[XmlAttribute(AttributeName = "Name")]
		public string	m_name;

		[XmlAttribute(AttributeName = "Descr")]
		public string	m_desc;

		[XmlArray(ElementName = "PermisArray")]
		[XmlArrayItem(ElementName = "Permis")]
		public AccessPermission[]	m_permissions;


		/// <summary>
		/// XmlSerializer needs a parameterless constructor to create the object when deserializing.
		/// </summary>
		public AccessPermissionGroup()
		{
		}

		public AccessPermissionGroup(Connectivity.Core.Objects.AccessPermissionGroup srvSideObj)
		{
			m_id = srvSideObj.Id;
			m_name = srvSideObj.Name;
			m_desc = srvSideObj.Description;
			// A null or empty source list both become null, not an empty array.
			if (srvSideObj.Permissions == null  ||  srvSideObj.Permissions.Count == 0)
				m_permissions = null;
			else
			{
				m_permissions = new AccessPermission[srvSideObj.Permissions.Count];
				// Each item is cast to the core permission type, so any other item type throws
				// InvalidCastException.
				for (int c=0; c < srvSideObj.Permissions.Count; c ++)
					m_permissions[c] = new AccessPermission((Connectivity.Core.Objects.AccessPermission) srvSideObj.Permissions[c]);
			}
		}	// ctor
	}	// class AccessPermissionGroup
}	// namespace
