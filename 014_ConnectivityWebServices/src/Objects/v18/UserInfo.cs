/*
 * Wraps a core user record for XML transport, bundling the user, its roles and its accessible
 * vaults into one element. The converting constructor builds each part from the core object, and
 * ToArray applies that constructor to every entry of an untyped list in order.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using DA = Connectivity.Core.Objects;
using SO = Connectivity.Web.Services.Objects.v18;
using Role = Connectivity.Web.Services.Objects.v17.Role;
using KnowledgeVault = Connectivity.Web.Services.Objects.v17.KnowledgeVault;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Corresponds to the core 'UserInfo'.
    /// </summary>
    [XmlType("UserInfo")]
    public class UserInfo
    {
        /// <summary>
        /// The standard connectivity user.
        /// </summary>
        [XmlElement(ElementName = "User")]
        public User m_user;

        /// <summary>
        /// The roles of the user.
        /// </summary>
        [XmlElement(ElementName = "Roles")]
        public Role[] m_roles;

        /// <summary>
        /// The vaults accessible through the services.
        /// </summary>
        [XmlElement(ElementName = "Vaults")]
        public KnowledgeVault[] m_vaults;

        public UserInfo()
        {
        }

        public UserInfo(DA.UserInfo userInfo)
        {
            // A null core record throws instead of producing an empty wrapper, so ToArray also
            // throws when its list holds a null entry.
            if (userInfo == null)
            {
                throw new XmlSerializeException(typeof(DA.UserInfo));
            }

            m_user = new User(userInfo.User);
            m_roles = Role.ToArray(userInfo.Roles);
            // Each core vault is converted through VaultConversion.Convert. Vaults must be
            // non-null, and an element that is not a core KnowledgeVault makes Cast throw
            // InvalidCastException.
            m_vaults = userInfo.Vaults.Cast<DA.KnowledgeVault>().Select<DA.KnowledgeVault, KnowledgeVault>(Connectivity.Web.Services.v18.VaultConversion.Convert).ToArray();
        }

        public static UserInfo[] ToArray(System.Collections.ArrayList userInfos)
        {
            // Null and empty lists both return null, not an empty array.
            if (userInfos == null || userInfos.Count == 0)
            {
                return null;
            }

            UserInfo[] userInfoArray = new UserInfo[userInfos.Count];
            for (int i = 0; i < userInfos.Count; ++i)
            {
                userInfoArray[i] = new UserInfo((DA.UserInfo) userInfos[i]);
            }

            return userInfoArray;
        }
    }
}
