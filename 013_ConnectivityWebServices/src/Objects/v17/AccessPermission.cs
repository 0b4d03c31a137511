/*
 * Converts access permissions between the server-side Core objects and this XML form, which
 * carries each permission as an Id attribute and a boolean Val attribute. Both static converters
 * turn a null or empty input into null rather than an empty collection, so a round trip never
 * yields an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlTypeAttribute("AccessPermis")]
    public class AccessPermission
    {
        #region Data members

        [XmlAttributeAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttributeAttribute(AttributeName = "Val")]
        public bool m_value;
        #endregion

        public AccessPermission() { }

        public AccessPermission(Core.Objects.AccessPermission srvSidePermis)
        {
            this.m_id = srvSidePermis.Id;
            this.m_value = srvSidePermis.Value;
        }

        /// <summary>
        /// Builds one new server-side object per entry from its id and value, keeping input order;
        /// the result is a List even though the input is an array.
        /// </summary>
        public static List<Connectivity.Core.Objects.AccessPermission> ToSrvSideArray(AccessPermission[] permissions)
        {
            if (permissions == null || permissions.Length == 0)
            {
                return null;
            }

            // convert and fill
            List<Connectivity.Core.Objects.AccessPermission> permisList = new List<Connectivity.Core.Objects.AccessPermission>();
            foreach (AccessPermission ap in permissions)
            {
                permisList.Add(new Connectivity.Core.Objects.AccessPermission(ap.m_id, ap.m_value));
            }
            return permisList;
        }

        public static AccessPermission[] ToClientSideArray(List<Connectivity.Core.Objects.AccessPermission> srvSidePermisList)
        {
            if (srvSidePermisList == null || srvSidePermisList.Count == 0)
            {
                return null;
            }

            // convert and fill
            return srvSidePermisList.ConvertAll<AccessPermission>(delegate(Core.Objects.AccessPermission ap_i)
            {
                return new AccessPermission(ap_i);
            }).ToArray();
        }
    }
}
