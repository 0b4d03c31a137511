/*
 * Turns a core user record into an XML-serializable user carrying id, names, email, creator,
 * creation date, active and system flags, and authentication type. ToArray converts an ArrayList
 * of core users in order and returns null when there is nothing to convert.
 */
using System;
using System.Collections;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("User")]
    public class User
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;

        /// <summary>
        /// The string fields default to empty, so a user deserialized without these attributes
        /// holds "" instead of null.
        /// </summary>
        [XmlAttribute(AttributeName = "Name")]
        public string m_name = "";

        [XmlAttribute(AttributeName = "FirstName")]
        public string m_firstName = "";

        [XmlAttribute(AttributeName = "LastName")]
        public string m_lastName = "";

        [XmlAttribute(AttributeName = "Email")]
        public string m_email = "";

        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUser;

        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate;

        [XmlAttribute(AttributeName = "IsActive")]
        public bool m_isActive;

        [XmlAttribute(AttributeName = "IsSys")]
        public bool m_isSystem;

        [XmlAttribute(AttributeName = "Auth")]
        public AuthTyp m_authtype;

        /// <summary>
        /// Default constructor required by XML Serializer.
        /// </summary>
        public User()
        {

        }

        /// <summary>
        /// Initializes a new instance of the User class.
        /// </summary>
        /// <param name="user"></param>
        public User(Connectivity.Core.Objects.User user)
        {
            // These are reset to empty before the null check. After the check, the source values
            // overwrite them as they are, nulls included.
            m_name = "";
            m_firstName = "";
            m_lastName = "";
            m_email = "";
            if (user == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.User));
            }
            m_id = user.Id;
            m_name = user.Name;
            m_firstName = user.FirstName;
            m_lastName = user.LastName;
            m_email = user.Email;
            m_createUser = user.CreateUserId;
            m_createDate = user.CreateDate;
            m_isActive = user.IsActive;
            // A user counts as a system user whenever SystemName is non-null, even when it is an
            // empty string.
            m_isSystem = !(user.SystemName== null);
            // The cast is by numeric value into the web AuthTyp enum, so both enums need matching
            // values.
            m_authtype = (AuthTyp)user.AuthenticationType;

        }

        public static User[] ToArray(ArrayList users)
        {
            // Null or empty input returns null, not an empty array.
            if (users == null || users.Count == 0)
            {
                return null;
            }

            int i = 0;
            User[] userArray = new User[users.Count];
            // The foreach casts each item to the core User type, so an item of another type throws
            // InvalidCastException. A null item throws XmlSerializeException from the constructor.
            foreach (Connectivity.Core.Objects.User user in users)
            {
                userArray[i++] = new User(user);
            }
            return userArray;
        }
    }
}
