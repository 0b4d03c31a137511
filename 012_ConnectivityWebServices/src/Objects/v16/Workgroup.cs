/*
 * Copies a core workgroup into a wire object and writes its id, database server, description,
 * replication state and label as child elements. It also converts a sequence of core workgroups
 * into an array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CoreObject = Connectivity.Core.Objects;
using System.Xml;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("Wkgrp")] // short for workgroup
    public class Workgroup
    {
        [XmlElement(ElementName = "Id")]
        public long m_WorkgroupID;

        [XmlElement(ElementName = "DbServer")]
        public string m_SqlServer;

        [XmlElement(ElementName = "Descr")]
        public string m_Description;

        [XmlElement(ElementName = "ReplState")]
        public ReplicationState m_ReplicationState;

        [XmlElement(ElementName = "Label")]
        public string m_Label;

        public Workgroup()
        {
        }

        public Workgroup(CoreObject.Workgroup workgroup)
        {
            if (null == workgroup)
            {
                // Null is rejected with ArgumentNullException naming the parameter, instead of
                // producing a default object.
                throw new ArgumentNullException("workgroup");
            }

            m_WorkgroupID = workgroup.WorkgroupId;
            m_SqlServer = workgroup.SqlServer;
            m_Description = workgroup.Description;
            // Numeric enum cast, so the core value passes through unchanged even if no service
            // member matches it.
            m_ReplicationState = (ReplicationState)workgroup.ReplicationState;
            m_Label = workgroup.Label;
        }

        /// <summary>
        /// Null throws, while an empty sequence gives an empty array, not null. A null element
        /// inside the sequence throws from the constructor, and order is kept.
        /// </summary>
        public static Workgroup[] ToArray(IEnumerable<CoreObject.Workgroup> workgroups)
        {
            if(null == workgroups)
                throw new ArgumentNullException("workgroups");

            var retVal = new List<Workgroup>();
            foreach (var workgroup in workgroups)
            {
                retVal.Add(new Workgroup(workgroup));
            }
            return retVal.ToArray();
        }
    }
}
