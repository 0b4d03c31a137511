/*
 * Copies an entity's ownership state into XML attributes for web clients: its entity and workgroup
 * ids, lease expiration date, and the lease-expired and locally-owned flags. ToArray converts a
 * whole list through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("EntOwn")]
    public class ReplicationEntityOwnershipState
    {
        [XmlAttribute(AttributeName = "EntId")]
        public long EntityID;

        [XmlAttribute(AttributeName = "WkgrpId")]
        public long WorkgroupID;

        [XmlAttribute(AttributeName = "ExpDate")]
        public DateTime ExpirationDate;

        [XmlAttribute(AttributeName = "IsExp")]
        public bool IsLeaseExpired;

        [XmlAttribute(AttributeName = "IsLocalOwn")]
        public bool IsLocallyOwned;

        public ReplicationEntityOwnershipState() { }

        /// <summary>
        /// Copies field by field with no null check, so info must not be null.
        /// </summary>
        public ReplicationEntityOwnershipState(EntityOwnershipState info)
        {
            EntityID = info.EntityId;
            WorkgroupID = info.WorkgroupId;
            ExpirationDate = info.ExpirationDate;
            IsLeaseExpired = info.IsLeaseExpired;
            IsLocallyOwned = info.IsLocallyOwned;
        }

        public static ReplicationEntityOwnershipState[] ToArray(List<EntityOwnershipState> infos)
        {
            // A null list throws ArgumentNullException instead of returning null, and an empty
            // list gives an empty array.
            if (infos == null) { throw new ArgumentNullException("infos"); }
            List<ReplicationEntityOwnershipState> returnList = new List<ReplicationEntityOwnershipState>();
            foreach (EntityOwnershipState info in infos)
            {
                returnList.Add(new ReplicationEntityOwnershipState(info));
            }
            return returnList.ToArray();
        }
    }
}
