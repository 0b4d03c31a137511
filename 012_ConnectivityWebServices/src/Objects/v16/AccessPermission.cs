/*
 * Carries one access permission, an id and a boolean value, between the core AccessPermission type
 * and its XML form, where the two fields travel as the attributes Id and Val. The static helpers
 * convert whole collections in each direction, and both turn null or empty input into null rather
 * than an empty collection.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("AccessPermis")]
    public class AccessPermission
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;
        [XmlAttribute(AttributeName = "Val")]
        public bool m_value;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to build instances while reading
        /// incoming messages.
        /// </summary>
        public AccessPermission() { }

        public AccessPermission(Connectivity.Core.Objects.AccessPermission srvSidePermis)
        {
            this.m_id = srvSidePermis.Id;
            this.m_value = srvSidePermis.Value;
        }

        public static System.Collections.Generic.List<Connectivity.Core.Objects.AccessPermission> ToSrvSideArray(AccessPermission[] permissions)
        {
            // Null and empty both give null, so callers must check the returned list for null; a
            // one-element array gives a one-element list.
            if (permissions == null || permissions.Length == 0)
            {
                return null;
            }
            System.Collections.Generic.List<Connectivity.Core.Objects.AccessPermission> srvSidePermis = new System.Collections.Generic.List<Connectivity.Core.Objects.AccessPermission>();
            foreach (AccessPermission permis in permissions)
            {
                srvSidePermis.Add(new Connectivity.Core.Objects.AccessPermission(permis.m_id, permis.m_value));
            }
            return srvSidePermis;
        }

        public static AccessPermission[] ToClientSideArray(System.Collections.Generic.List<Connectivity.Core.Objects.AccessPermission> srvSidePermisList)
        {
            if (srvSidePermisList == null || srvSidePermisList.Count == 0)
            {
                return null;
            }
            return srvSidePermisList.ConvertAll<AccessPermission>(ap_i => new AccessPermission(ap_i)).ToArray();
        }
    }
}
