using System;
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    // The v18 user: v17's User carries v17's AuthTyp, and a v18 message that holds both a v18 Group (with
    // v18's AuthTyp) and users cannot hold two types of the XML name "AuthTyp". Written from its callers
    // (the v18 AdminService, UserInfo and GroupInfo: a constructor from the core user and ToArray).
    [XmlType("User")]
    public class User
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;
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

        public User() { }

        public User(Connectivity.Core.Objects.User user)
        {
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
            m_isSystem = user.SystemName != null;
            m_authtype = (AuthTyp)user.AuthenticationType;
        }

        /// <summary>
        /// Null for a null or empty list.
        /// </summary>
        public static User[] ToArray(ArrayList users)
        {
            if (users == null || users.Count == 0)
                return null;
            User[] webObjs = new User[users.Count];
            for (int i = 0; i < users.Count; i++)
                webObjs[i] = new User((Connectivity.Core.Objects.User)users[i]);
            return webObjs;
        }
    }
}
