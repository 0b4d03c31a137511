/*
 * Converts access control entries between the core ACE type and an XML-serializable wire form,
 * which pairs a user-group id with an array of access permissions. Each direction delegates the
 * permission conversion to AccessPermission. Empty input is handled differently per direction:
 * going to the core side, null or empty yields an empty array, while going to the client side it
 * yields null.
 */
using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Serialized as element "ACE", with the group id as an attribute and the permissions as a
    /// "PermisArray" of "Permis" items.
    /// </summary>
    [XmlType(TypeName = "ACE")]
    public class ACE
    {
        [XmlAttribute(AttributeName = "UserGrpId")]
        public long m_userGroupId;

        [XmlArray(ElementName = "PermisArray")]
        [XmlArrayItem(ElementName = "Permis")]
        public AccessPermission[] m_permissions;

        #region Construction etc
        public ACE() { }

        public ACE(long userGroupId, AccessPermission[] permissions)
        {
            this.m_userGroupId = userGroupId;
            this.m_permissions = permissions;
        }

        /// <summary>
        /// Reads the core entry's group id and converts its permissions through
        /// AccessPermission.ToClientSideArray.
        /// </summary>
        public ACE(Connectivity.Core.Objects.ACE srvSideAce)
        {
            this.m_userGroupId = srvSideAce.UserGroupId;
            this.m_permissions = AccessPermission.ToClientSideArray(srvSideAce.Permissions);
        }
        #endregion // Construction etc

        #region Utility methods
        public static Connectivity.Core.Objects.ACE[] ToSrvSideArray(ACE[] webACEs)
        {
            // Returns an empty array rather than null, so core callers can iterate the result
            // without a null check.
            if (webACEs == null || webACEs.Length == 0)
                return new Connectivity.Core.Objects.ACE[0];

            Connectivity.Core.Objects.ACE[] aces = new Connectivity.Core.Objects.ACE[webACEs.Length];

            for (int i = 0; i < webACEs.Length; i++)
            {
                // Positions are preserved: web entry i becomes core entry i.
                aces[i] = new Connectivity.Core.Objects.ACE(
                    webACEs[i].m_userGroupId,
                    AccessPermission.ToSrvSideArray(webACEs[i].m_permissions));
            }

            return aces;
        }

        /// <summary>
        /// Utility to convert a 'ACE' list to an array of 'ACE'.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ACE[] ToClientSideArray(System.Collections.Generic.List<Connectivity.Core.Objects.ACE> list)
        {
            // Null and empty lists both map to null, so callers cannot tell the two apart.
            if (list == null || list.Count == 0)
                return null;

            ACE[] webObjs = new ACE[list.Count];
            for (int i = 0; i < list.Count; i++)
                webObjs[i] = new ACE(list[i]);
            return webObjs;
        }
        #endregion // Utility methods
    }
}
