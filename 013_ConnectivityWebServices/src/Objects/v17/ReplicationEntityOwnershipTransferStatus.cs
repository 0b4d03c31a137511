/*
 * Copies the outcome of moving ownership of one replicated entity into an XML-serializable form:
 * its id, success and completion flags, error code and error parameter. ToArray does the same for
 * a whole list and fails on the first null it meets.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Connectivity.Server.Common.Currency;
namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("XferStatus")]
    public class ReplicationEntityOwnershipTransferStatus
    {
        [XmlAttribute(AttributeName = "EntId")]
        public long EntityID;

        [XmlAttribute(AttributeName = "ErrorParam")]
        public string ErrorParam = String.Empty;

        [XmlAttribute(AttributeName = "IsSuccess")]
        public bool IsSuccessful;

        [XmlAttribute(AttributeName = "IsComplete")]
        public bool IsComplete;

        [XmlAttribute(AttributeName = "ErrorCode")]
        public Int32 ErrorCode;

        public ReplicationEntityOwnershipTransferStatus()
        {
        }

        public ReplicationEntityOwnershipTransferStatus(EntityOwnershipTransferStatus status)
        {

            // A null source raises ArgumentNullException rather than XmlSerializeException.
            if (status == null) throw new ArgumentNullException("status");
            EntityID = status.EntityID;
            IsSuccessful = status.IsSuccessful;
            IsComplete = status.IsComplete;
            ErrorCode = status.ErrorCode;
            ErrorParam = status.ErrorParam;

        }

        public static ReplicationEntityOwnershipTransferStatus[] ToArray(List<EntityOwnershipTransferStatus> statuses)
        {
            // Null input throws, while an empty list gives an empty array, not null.
            if (statuses == null)
                throw new ArgumentNullException("statuses");
            ReplicationEntityOwnershipTransferStatus[] results = new ReplicationEntityOwnershipTransferStatus[statuses.Count];

            for (Int32 s = 0; s < statuses.Count; s++)
            {
                // A null item throws with its index in the parameter name, for example
                // "statuses[3]", so the whole conversion stops at the first null entry.
                if (statuses[s] == null) throw new ArgumentNullException("statuses[" + s.ToString() + "]");
                results[s] = new ReplicationEntityOwnershipTransferStatus(statuses[s]);
            }

            return results;

        }
    }
}
