using System;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Wire form of a role. IsSys and Descr are public fields, so the XmlSerializer writes and
    /// reads them.
    /// </summary>
    [XmlType("Role")]
    public class Role
    {
        #region Fields

        [XmlAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttribute(AttributeName = "Name")]
        public string m_name;

        [XmlAttribute(AttributeName = "IsSys")]
        public bool m_isSystemRole;

        [XmlAttribute(AttributeName = "Descr")]
        public string m_description;

        #endregion // Fields

        #region Constructors

        //
        // Default Constructor
        //
        public Role()
        {
        } // constructor


        //
        // Create from a Core Role object
        //
        public Role(Connectivity.Core.Objects.Role role)
        {
            if (null == role)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.Role));
            }

            m_id = role.Id;
            m_name = role.Name;
            // A role counts as a system role whenever the core role has any SystemName, even an
            // empty one.
            m_isSystemRole = (null != role.SystemName) ? true : false;
            m_description = role.Description;
        } // Constructor


        //
        // Converts a list of core roles into service roles
        //
        public static Role[] ToArray(ArrayList roles)
        {
            // Check the passed arguments - return null if no roles
            if (null == roles || 0 == roles.Count)
            {
                return null;
            }

            // Allocate the array we return
            Role[] retVal = new Role[roles.Count];

            // Convert each of the core objects into the Services object
            for (int i = 0; i < roles.Count; ++i)
            {
                retVal[i] = new Role((Connectivity.Core.Objects.Role)roles[i]);
            }

            // We're done, hand back what we collected!
            return retVal;
        } // ToArray()

        #endregion // Constructors

    } // class Role
}
