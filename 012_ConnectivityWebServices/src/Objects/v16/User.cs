/*
 * Carries user accounts from the core User object to an XML-serializable "User" with identity,
 * name, e-mail, creator, creation date, active and system flags, and authentication type. The
 * converting constructor rejects null and derives two fields rather than copying them. ToArray
 * converts an ArrayList of core users.
 */
using System;
using System.Collections;
using Connectivity.Core.Objects;
using System.Xml.Serialization;
using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType(TypeName = "User")]
    public class User
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttribute(AttributeName = "Name")]
        public String m_name;

        [XmlAttribute(AttributeName = "FirstName")]
        public String m_firstName;

        [XmlAttribute(AttributeName = "LastName")]
        public String m_lastName;

        [XmlAttribute(AttributeName = "Email")]
        public String m_email;

        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUser;

        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate;

        [XmlAttribute(AttributeName = "IsActive")]
        public bool m_isActive;

        [XmlAttribute(AttributeName = "IsSys")]
        public bool m_isSystem;

        /// <summary>
        /// AuthTyp is the wire-side enum; the converting constructor fills it by a numeric cast
        /// from the core value.
        /// </summary>
        [XmlAttribute(AttributeName = "Auth")]
        public AuthTyp m_authtype;


        #region Construction etc
        /// <summary>
        /// The string fields start as empty strings, so a freshly built instance has no null
        /// strings.
        /// </summary>
        public User()
        {
            m_name = "";
            m_firstName = "";
            m_lastName = "";
            m_email = "";
        }

        public User(Connectivity.Core.Objects.User user)
        {
            // These defaults are set before the null check; the assignments below then replace
            // them with the core values, which may themselves be null.
            m_name = "";
            m_firstName = "";
            m_lastName = "";
            m_email = "";

            if (user == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.User));

            m_id = user.Id;
            m_name = user.Name;
            m_firstName = user.FirstName;
            m_lastName = user.LastName;
            m_email = user.Email;
            m_createUser = user.CreateUserId;
            m_createDate = user.CreateDate;
            m_isActive = user.IsActive;
            // The system flag is derived rather than stored: any non-null SystemName, including an
            // empty one, makes it true.
            m_isSystem = (user.SystemName != null);
            // The cast works by underlying number, so the core value 2 becomes whichever AuthTyp
            // member has the value 2.
            m_authtype = (AuthTyp)user.AuthenticationType;
        }
        #endregion // Construction etc

        /// <summary>
        /// Utility to convert from a list of core objects to an array of web objects.
        /// </summary>
        /// <param name="users"></param>
        /// <returns></returns>
        public static User[] ToArray(ArrayList users)
        {
            // Null or empty input yields null. A null element makes the constructor throw
            // XmlSerializeException, and a non-User element throws InvalidCastException.
            if (users == null || users.Count == 0)
                return null;

            User[] webObjs = new User[users.Count];

            for (int i = 0; i < users.Count; i++)
                webObjs[i] = new User((Connectivity.Core.Objects.User)users[i]);

            return webObjs;
        }
    }
}
