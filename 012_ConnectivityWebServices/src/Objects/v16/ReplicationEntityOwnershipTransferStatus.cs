/*
 * Reports, per entity, the outcome of a replication ownership transfer as the XML type
 * "XferStatus". It holds the entity id, a success flag, an error code and an error parameter. Both
 * the constructor and ToArray reject null with ArgumentNullException, so a converted array never
 * contains null slots.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.Server.Common.Currency;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType(TypeName = "XferStatus")]
    public class ReplicationEntityOwnershipTransferStatus
    {
        [XmlAttribute(AttributeName = "EntId")]
        public long EntityID;
        [XmlAttribute(AttributeName = "IsSuccess")]
        public bool IsSuccessful;
        [XmlAttribute(AttributeName = "ErrorCode")]
        public int ErrorCode;
        /// <summary>
        /// Defaults to an empty string, but the converting constructor copies the source's
        /// ErrorParam as is.
        /// </summary>
        [XmlAttribute(AttributeName = "ErrorParam")]
        public string ErrorParam = string.Empty;

        public ReplicationEntityOwnershipTransferStatus() { }
        public ReplicationEntityOwnershipTransferStatus(EntityOwnershipTransferStatus status)
        {
            if (status == null)
                throw new ArgumentNullException("status");

            EntityID = status.EntityID;
            IsSuccessful = status.IsSuccessful;
            ErrorCode = status.ErrorCode;
            ErrorParam = status.ErrorParam;
        }

        /// <summary>
        /// A null list throws, and an empty list yields an empty array. A null element throws with
        /// the indexed name, so a null third entry reports "statuses[2]".
        /// </summary>
        public static ReplicationEntityOwnershipTransferStatus[] ToArray(List<EntityOwnershipTransferStatus> statuses)
        {
            if (statuses == null)
                throw new ArgumentNullException("statuses");

            var arr = new ReplicationEntityOwnershipTransferStatus[statuses.Count];
            for (int i = 0; i < statuses.Count; i++)
            {
                if (statuses[i] == null)
                    throw new ArgumentNullException("statuses[" + i + "]");

                arr[i] = new ReplicationEntityOwnershipTransferStatus(statuses[i]);
            }

            return arr;
        }
    }

}
