/*
 * Converts job records from the core layer into XML-serializable wire objects for version 16 of
 * the services, and converts job parameters in both directions. A Job is built from a core
 * ClientJob by copying each field. Its name/value parameter array becomes JobParam objects, and
 * the core status enum is mapped to the service JobStatus. JobParam moves values between the
 * shared NameValuePair type and its own Name and Val attributes. XmlSerializer writes and reads
 * both types through their public properties, so each type needs a parameterless constructor and
 * read/write properties.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;

using CoreObject = Connectivity.Core.Objects;
using ConnSvcCmn = Connectivity.Server.Common;


namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Name/value pair written as a JobParam element, with the name in the Name attribute and the
    /// value in the Val attribute.
    /// </summary>
    [XmlType("JobParam")]
    public class JobParam
    {
        #region Constructors

        public JobParam()
        {
        }


        /// <summary>
        /// A null pair leaves both fields null rather than throwing, so a null entry in a source
        /// array becomes a JobParam with no attributes.
        /// </summary>
        public JobParam(ConnSvcCmn.Currency.NameValuePair obj)
        {
            if (null != obj)
            {
                m_name = obj.Name;
                m_value = obj.Val;
            }
        }

        #endregion Constructors


        #region Statics


        /// <summary>
        /// Returns null for a null array and an empty array for an empty one. Each element goes
        /// through the constructor above, so length and order are kept; for example, three pairs
        /// give three JobParams at the same indexes.
        /// </summary>
        public static JobParam[] FromServiceArray(ConnSvcCmn.Currency.NameValuePair[] objs)
        {
            if (objs != null)
            {
                JobParam[] o = new JobParam[objs.Length];
                for (int i = 0; i < objs.Length; i++)
                {
                    o[i] = new JobParam(objs[i]);
                }

                return o;
            }

            return null;
        }


        /// <summary>
        /// Builds a new NameValuePair from Name and Value; a null JobParam yields null instead of
        /// an object.
        /// </summary>
        public static ConnSvcCmn.Currency.NameValuePair ToServiceObject(JobParam obj)
        {
            if (obj != null)
            {
                return new ConnSvcCmn.Currency.NameValuePair(obj.Name, obj.Value);
            }

            return null;
        }


        /// <summary>
        /// Inverse of FromServiceArray: null in gives null out, and any null element stays a null
        /// entry at the same index through ToServiceObject.
        /// </summary>
        public static ConnSvcCmn.Currency.NameValuePair[] ToServiceArray(JobParam[] objs)
        {
            if (objs != null)
            {
                ConnSvcCmn.Currency.NameValuePair[] o = new ConnSvcCmn.Currency.NameValuePair[objs.Length];
                for (int i = 0; i < objs.Length; i++)
                {
                    o[i] = ToServiceObject(objs[i]);
                }

                return o;
            }

            return null;
        }

        #endregion Statics


        #region Properties

        [XmlAttribute( AttributeName = "Name" )]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlAttribute( AttributeName = "Val" )]
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }


        #endregion Properties


        #region Data

        string m_name;
        string m_value;

        #endregion Data
    }


    ///
    /// Model the same data passed back by core
    [XmlType("Job")]
    public class Job
    {
        #region Constructors


        public Job()
        {
        }


        /// <summary>
        /// Copies every field of the core job; a null job leaves all fields at their defaults, with
        /// both dates at DateTime.MinValue.
        /// </summary>
        public Job(CoreObject.ClientJob svcobj)
        {
            if (null != svcobj)
            {
                m_id = svcobj.Id;
                m_type = svcobj.Type;
                m_description = svcobj.Description;
                m_vaultId = svcobj.VaultId;
                m_userId = svcobj.UserId;
                m_userName = svcobj.UserName;
                m_createDate = svcobj.CreateDate;
                // Params stays null when the core job has no parameter array.
                m_params = JobParam.FromServiceArray(svcobj.Params);
                m_clientName = svcobj.ClientName;
                // The status goes through FromServiceObject, so a core value outside the four
                // handled members arrives as Failure.
                m_status = FromServiceObject(svcobj.Status);
                m_statusMsg = svcobj.StatusMsg;
                m_reserveDate = svcobj.ReserveDate;
                m_priority = svcobj.Priority;
            }
        }


        #endregion Constructors


        #region Statics


        /// <summary>
        /// Maps each core status to the service status member of the same name.
        /// </summary>
        public static JobStatus FromServiceObject(CoreObject.JobStatus status)
        {
            switch (status)
            {
                case CoreObject.JobStatus.Ready:
                    return JobStatus.Ready;
                case CoreObject.JobStatus.Running:
                    return JobStatus.Running;
                case CoreObject.JobStatus.Success:
                    return JobStatus.Success;
                case CoreObject.JobStatus.Failure:
                    return JobStatus.Failure;
                // Any other core value is reported as Failure rather than raising an error.
                default:
                    return JobStatus.Failure;
            }
        }


        /// <summary>
        /// Unlike JobParam.FromServiceArray, an empty list returns null here, not an empty array.
        /// </summary>
        public static Job[] FromServiceArray(ArrayList svcArray)
        {
            if(svcArray == null || svcArray.Count == 0)
                return null;

            Job[] o = new Job[svcArray.Count];
            for (int i = 0; i < svcArray.Count; i++)
            {
                // Each element must be a ClientJob or the cast throws InvalidCastException; a null
                // element gives a Job with default fields.
                o[i] = new Job((CoreObject.ClientJob)svcArray[i]);
            }

            return o;
        }

        #endregion Statics


        #region Fields


        [XmlAttribute(AttributeName = "Id")]
        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }


        [XmlAttribute(AttributeName = "Typ")]
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }


        [XmlAttribute(AttributeName = "Descr")]
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }


        [XmlAttribute(AttributeName = "VaultId")]
        public long VaultId
        {
            get { return m_vaultId; }
            set { m_vaultId = value; }
        }


        [XmlAttribute(AttributeName = "CreateUserId")]
        public long UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        [XmlAttribute(AttributeName = "CreateUserName")]
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime CreateDate
        {
            get { return m_createDate; }
            set { m_createDate = value; }
        }

        /// <summary>
        /// Serialized as a ParamArray child element holding one JobParam element per entry.
        /// </summary>
        [XmlArray("ParamArray")]
        public JobParam[] Params
        {
            get { return m_params; }
            set { m_params = value; }
        }


        [XmlAttribute(AttributeName = "ClientName")]
        public string ClientName
        {
            get { return m_clientName; }
            set { m_clientName = value; }
        }


        [XmlAttribute(AttributeName = "Priority")]
        public int Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }


        [XmlAttribute(AttributeName = "ReserveDate")]
        public DateTime ReserveDate
        {
            get { return m_reserveDate; }
            set { m_reserveDate = value; }
        }

        /// <summary>
        /// XmlSerializer reads this Specified property to decide whether to write the ReserveDate
        /// attribute, so a date left at MinValue is omitted from the XML.
        /// </summary>
        [XmlIgnore]
        public bool ReserveDateSpecified
        {
            get { return (m_reserveDate != DateTime.MinValue); }
            // The setter discards its value, so reading XML cannot change it; the getter depends
            // only on m_reserveDate.
            set { }
        }

        /// <summary>
        /// Serialized as the StatusCode attribute using the JobStatus member name.
        /// </summary>
        [XmlAttribute(AttributeName = "StatusCode")]
        public JobStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }


        [XmlAttribute(AttributeName = "StatusMsg")]
        public string StatusMsg
        {
            get { return m_statusMsg; }
            set { m_statusMsg = value; }
        }


        private long m_id;
        private string m_type;
        private string m_description;
        private long m_vaultId;
        private long m_userId;
        private string m_userName;
        /// <summary>
        /// CreateDate has no Specified companion, so MinValue is still written when no core date
        /// was copied.
        /// </summary>
        private DateTime m_createDate = DateTime.MinValue;
        private JobParam[] m_params;
        private string m_clientName;
        private JobStatus m_status;
        private string m_statusMsg;
        private DateTime m_reserveDate = DateTime.MinValue;
        private int m_priority;


        #endregion Fields
    }
}
