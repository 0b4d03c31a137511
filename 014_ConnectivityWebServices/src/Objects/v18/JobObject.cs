/*
 * Defines XML-serializable job and job-parameter objects and converts them to and from the
 * server's job records. Job's constructor copies each field of a ClientJob, converting its
 * parameter array through JobParam.FromServiceArray and its status through FromServiceObject.
 * Job.FromServiceArray applies that constructor to every element of an untyped list. JobParam
 * converts in both directions between name/value pairs and its Name and Val attributes, element by
 * element and in order.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Core.Objects;
using Connectivity.Server.Common.Currency;

using DA = Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("JobParam")]
    public class JobParam
    {
        private string m_name;
        [XmlAttribute(AttributeName = "Name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private string m_value;
        [XmlAttribute(AttributeName = "Val")]
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public JobParam() { }
        /// <summary>
        /// A null pair leaves Name and Value null rather than throwing, so a null element in the
        /// source array still yields a JobParam.
        /// </summary>
        public JobParam(Connectivity.Server.Common.Currency.NameValuePair obj)
        {
            if (obj != null)
            {
                m_name = obj.Name;
                m_value = obj.Val;
            }
        }
        /// <summary>
        /// Returns null for a null input but an empty array for an empty one, and slot i of the
        /// result always comes from objs[i].
        /// </summary>
        public static JobParam[] FromServiceArray(Connectivity.Server.Common.Currency.NameValuePair[] objs)
        {
            if (objs != null)
            {
                JobParam[] retArray = new JobParam[objs.Length];
                for (int i = 0; i < objs.Length; ++i)
                {
                    retArray[i] = new JobParam(objs[i]);
                }
                return retArray;
            }
            return null;
        }

        /// <summary>
        /// Builds a new pair from Name and Value, and a null JobParam gives null instead of a pair.
        /// </summary>
        public static Connectivity.Server.Common.Currency.NameValuePair ToServiceObject(JobParam obj)
        {
            if (obj != null)
            {
                return new Connectivity.Server.Common.Currency.NameValuePair(obj.Name, obj.Value);
            }
            return null;
        }

        /// <summary>
        /// Null elements of objs map to null entries, so the result has the same length and order
        /// as the input.
        /// </summary>
        public static Connectivity.Server.Common.Currency.NameValuePair[] ToServiceArray(JobParam[] objs)
        {
            if (objs != null)
            {
                Connectivity.Server.Common.Currency.NameValuePair[] retArray = new Connectivity.Server.Common.Currency.NameValuePair[objs.Length];
                for (int i = 0; i < objs.Length; ++i)
                {
                    retArray[i] = ToServiceObject(objs[i]);
                }
                return retArray;
            }
            return null;
        }
    }

    [XmlType("Job")]
    public class Job
    {
        private long m_id;
        [XmlAttribute(AttributeName = "Id")]
        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        private string m_type;
        [XmlAttribute(AttributeName = "Typ")]
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        private string m_description;
        [XmlAttribute(AttributeName = "Descr")]
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        private long m_vaultId;
        [XmlAttribute(AttributeName = "VaultId")]
        public long VaultId
        {
            get { return m_vaultId; }
            set { m_vaultId = value; }
        }
        private long m_userId;
        [XmlAttribute(AttributeName = "CreateUserId")]
        public long UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }
        private string m_userName;
        [XmlAttribute(AttributeName = "CreateUserName")]
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        /// <summary>
        /// CreateDate has no matching Specified property, so MinValue is still written out when the
        /// job was built from null.
        /// </summary>
        private DateTime m_createDate = DateTime.MinValue;
        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime CreateDate
        {
            get { return m_createDate; }
            set { m_createDate = value; }
        }

        private JobParam[] m_params;
        [XmlArray("ParamArray")]
        public JobParam[] Params
        {
            get { return m_params; }
            set { m_params = value; }
        }

        private string m_clientName;
        [XmlAttribute(AttributeName = "ClientName")]
        public string ClientName
        {
            get { return m_clientName; }
            set { m_clientName = value; }
        }

        private int m_priority;
        [XmlAttribute(AttributeName = "Priority")]
        public int Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }

        /// <summary>
        /// MinValue means no reservation, and ReserveDateSpecified tests against it, so storing
        /// MinValue hides the attribute on output.
        /// </summary>
        private DateTime m_reserveDate = DateTime.MinValue;
        [XmlAttribute(AttributeName = "ReserveDate")]
        public DateTime ReserveDate
        {
            get { return m_reserveDate; }
            set { m_reserveDate = value; }
        }
        /// <summary>
        /// XmlSerializer writes the ReserveDate attribute only while this returns true, that is,
        /// when the date differs from MinValue. The empty setter keeps deserialization from
        /// changing the date through this flag.
        /// </summary>
        [XmlIgnore]
        public bool ReserveDateSpecified
        {
            get { return m_reserveDate != DateTime.MinValue; }
            set { /* the property should not be set by the serializer */ }
        }

        private JobStatus m_status;
        [XmlAttribute(AttributeName = "StatusCode")]
        public JobStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }


        private string m_statusMsg;
        [XmlAttribute(AttributeName = "StatusMsg")]
        public string StatusMsg
        {
            get { return m_statusMsg; }
            set { m_statusMsg = value; }
        }

        private bool m_isOnSite;
        [XmlAttribute(AttributeName = "IsOnSite")]
        public bool IsOnSite
        {
            get { return m_isOnSite; }
            set { m_isOnSite = value; }
        }

        public Job() {}
        public Job(ClientJob svcobj)
        {
            // A null ClientJob yields a job with default values: Id 0, both dates MinValue and
            // Params null.
            if (svcobj == null)
            {
                return;
            }

            m_id = svcobj.Id;
            m_type = svcobj.Type;
            m_description = svcobj.Description;
            m_vaultId = svcobj.VaultId;
            m_userId = svcobj.UserId;
            m_userName = svcobj.UserName;
            m_createDate = svcobj.CreateDate;
            // Params ends up null when the source job has no parameter array, since
            // FromServiceArray passes null through.
            m_params = JobParam.FromServiceArray(svcobj.Params);
            m_clientName = svcobj.ClientName;
            // Status goes through FromServiceObject because the core and service status enums are
            // separate types.
            m_status = FromServiceObject(svcobj.Status);
            m_statusMsg = svcobj.StatusMsg;
            m_reserveDate = svcobj.ReserveDate;
            m_priority = svcobj.Priority;
            m_isOnSite = svcobj.IsOnSite;
        }

        /// <summary>
        /// Maps the four listed core statuses one to one. Any other core value is reported as
        /// Failure, so the result is always one of the four service values.
        /// </summary>
        public static JobStatus FromServiceObject(DA.JobStatus status)
        {
            switch (status)
            {
                case DA.JobStatus.Ready:   return JobStatus.Ready;
                case DA.JobStatus.Running: return JobStatus.Running;
                case DA.JobStatus.Success: return JobStatus.Success;
                case DA.JobStatus.Failure: return JobStatus.Failure;
                default:                   return JobStatus.Failure;
            }
        }

        /// <summary>
        /// Both a null list and an empty list give null rather than an empty array. Each element
        /// must be a ClientJob, because the cast throws InvalidCastException otherwise. A null
        /// element casts to null and produces a default Job through the constructor's null guard.
        /// </summary>
        public static Job[] FromServiceArray(ArrayList svcArray)
        {
            if (svcArray == null || svcArray.Count == 0) return null;
            Job[] retArray = new Job[svcArray.Count];
            for (int i = 0; i < svcArray.Count; ++i)
            {
                retArray[i] = new Job((ClientJob)svcArray[i]);
            }
            return retArray;
        }
    }
}
