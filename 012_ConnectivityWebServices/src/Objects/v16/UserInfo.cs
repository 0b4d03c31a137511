using System;
using System.Xml.Serialization;
using System.Xml;
using KnowledgeVault = Connectivity.Web.Services.Objects.v17.KnowledgeVault;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Wire form of a user together with that user's roles and vaults.
    /// </summary>
    [XmlType("UserInfo")]
    public class UserInfo
    {
        #region Fields

        [XmlElement(ElementName = "User")]
        public User m_user;

        [XmlElement(ElementName = "Roles")]
        public Role[] m_roles;

        [XmlElement(ElementName = "Vaults")]
        public KnowledgeVault[] m_vaults;

        #endregion // Fields

        #region Constructors

        //
        // Default Constructor
        //
        public UserInfo()
        {
        } // constructor


        //
        // Create from a Core UserInfo object
        //
        public UserInfo(Connectivity.Core.Objects.UserInfo userInfo)
        {
            if (null == userInfo)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.UserInfo));
            }

            // Role.ToArray and KnowledgeVault.ToArray can return null, so m_roles and m_vaults may
            // be null when the user has none.
            this.m_user = new User(userInfo.User);
            this.m_roles = Role.ToArray(userInfo.Roles);
            this.m_vaults = KnowledgeVault.ToArray(userInfo.Vaults);
        } // Constructor


        //
        // Converts a list of core user infos into service user infos
        //
        public static UserInfo[] ToArray(System.Collections.ArrayList userInfos)
        {
            // Check the passed arguments - return null if no user infos
            if (null == userInfos || 0 == userInfos.Count)
            {
                return null;
            }

            // Allocate the array we return
            var retVal = new UserInfo[userInfos.Count];

            // Convert each of the core objects into the Services object
            for (int i = 0; i < userInfos.Count; ++i)
            {
                retVal[i] = new UserInfo((Connectivity.Core.Objects.UserInfo)userInfos[i]);
            }

            // We're done, hand back what we collected!
            return retVal;
        } // ToArray()

        #endregion // Constructors

    } // class UserInfo
}
