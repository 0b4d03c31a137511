/*
 * Defines the XML-serializable transfer objects that web operations return: byte payloads with
 * their compression state, wrapped long and string arrays, queued jobs with their parameters,
 * entity ownership states and licenses. Most types copy fields from a core server object in a
 * constructor and offer a static helper that converts a whole collection, keeping each element at
 * its index. XmlSerializer fills objects the other way, through the parameterless constructors,
 * public setters and public fields. Job and License use the serializer's "Specified" convention to
 * leave an unset date out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.Server.Common.Currency;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("ByteArray")]
    public class ByteArray
    {
        /// <summary>
        /// A fresh encoder is created so that the setters XmlSerializer calls during
        /// deserialization always have an object to write into.
        /// </summary>
        public ByteArray() 
        {
            _encoder = new Connectivity.Server.Proxies.ByteEncoder();
        }

        /// <summary>
        /// Rebuilds an encoder from the source's bytes read from offset 0, its compression method
        /// and its uncompressed size, rather than keeping a reference to the source encoder. The
        /// encoder argument must not be null.
        /// </summary>
        public ByteArray(Connectivity.Server.Proxies.ByteEncoder encoder)
        {
            _encoder = Connectivity.Server.Proxies.ByteEncoder.Create(
                new Connectivity.Server.Proxies.ByteEncoder.ArrayRepresentation(encoder.Contents.GetBytes(0)),
                encoder.Compression,
                encoder.UncompressedSize);
        }

        /// <summary>
        /// Treats the bytes as uncompressed, so the uncompressed size is the array length: a
        /// 10-byte array gives UncompressedSize 10 and Compression None. bytes must not be null,
        /// because its Length is read.
        /// </summary>
        public ByteArray(byte[] bytes)
        {
            _encoder = Connectivity.Server.Proxies.ByteEncoder.Create(
                new Connectivity.Server.Proxies.ByteEncoder.ArrayRepresentation(bytes),
                Connectivity.Server.Proxies.ByteEncoder.CompressionMethod.None,
                bytes.Length);
        }

        [XmlAttribute]
        public Compression Compression
        {
            // The two enums are converted by cast in both directions, which relies on Compression
            // and the encoder's CompressionMethod using the same underlying value for each method.
            get { return (Compression)_encoder.Compression; }
            set { _encoder.Compression = (Connectivity.Server.Proxies.ByteEncoder.CompressionMethod)value; }
        }

        [XmlAttribute]
        public int UncompressedSize
        {
            get { return _encoder.UncompressedSize; }
            set { _encoder.UncompressedSize = value; }
        }

        [XmlElement]
        public byte[] Bytes
        {
            // Reads the encoder contents from the start.
            get
            {
                return _encoder.Contents.GetBytes(0);
            }
            // Replaces only the contents and leaves Compression and UncompressedSize as they are.
            // When deserializing, those attributes are what describe how these bytes were encoded.
            set
            {
                _encoder.Contents = new Connectivity.Server.Proxies.ByteEncoder.ArrayRepresentation(value);
            }
        }

        /// <summary>
        /// Kept out of the XML by XmlIgnore. Because the properties above all read this same
        /// encoder, changes made through it show up in the serialized attributes and bytes.
        /// </summary>
        [XmlIgnore]
        public Connectivity.Server.Proxies.ByteEncoder ByteEncoder { get { return _encoder; } }

        /// <summary>
        /// A null list returns null and an empty list an empty array. Each entry becomes an
        /// uncompressed ByteArray at the same index. A null entry fails in the byte[] constructor,
        /// because its Length is read.
        /// </summary>
        public static ByteArray[] ToArray(List<byte[]> objs)
        {
            if (objs == null)
            {
                return null;
            }
            ByteArray[] retObjs = new ByteArray[objs.Count];
            int i = 0;
            foreach (byte[] obj in objs)
            {
                retObjs[i++] = new ByteArray(obj);
            }

            return retObjs;
        }

        /// <summary>
        /// Delegates to the encoder, so the result reflects whatever Compression, UncompressedSize
        /// and Bytes were last set.
        /// </summary>
        public System.IO.Stream GetUncompressed()
        {
            return _encoder.GetUncompressed();
        }

        Connectivity.Server.Proxies.ByteEncoder _encoder;
   }


    [XmlType("LongArray")]
    public class LongArray
    {
        /// <summary>
        /// Leaves m_items null, so the indexer throws until Items is assigned.
        /// </summary>
        public LongArray(){}
        public LongArray(long[] items) { m_items = items; }
        /// <summary>
        /// The long index is passed straight to the array, so an out-of-range value throws
        /// IndexOutOfRangeException, and a null m_items throws too.
        /// </summary>
        public long this[long index]
        {
            get { return m_items[index]; }
            set { m_items[index] = value; }
        }
        public long[] Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        long[] m_items;
    }

    [XmlType("StringArray")]
    public class StringArray
    {
        public StringArray() { }
        public StringArray(string[] items) { m_items = items; }
        public string this[long index]
        {
            get { return m_items[index]; }
            set { m_items[index] = value; }
        }

        public string[] Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        /// <summary>
        /// A null outer list gives null and an empty one an empty array. Each inner list is copied
        /// into a new string array, and a null inner list stays a null slot, so [["a"], null]
        /// becomes two slots with the second one null.
        /// </summary>
        public static StringArray[] ToArray(List<List<string>> stringArrays)
        {
            if (stringArrays == null)
            {
                return null;
            }
            StringArray[] retStringArrays = new StringArray[stringArrays.Count];
            for (int i = 0; i < stringArrays.Count; i++)
            {
                if (stringArrays[i] == null)
                {
                    retStringArrays[i] = null;
                }
                else
                {
                    retStringArrays[i] = new StringArray(stringArrays[i].ToArray());
                }
            }

            return retStringArrays;
        }

        string[] m_items;
    }

    [XmlType("JobParam")]
    public class JobParam
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlAttribute(AttributeName = "Val")]
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public JobParam() { }

        /// <summary>
        /// A null source leaves both Name and Value null rather than throwing.
        /// </summary>
        public JobParam(NameValuePair obj)
        {
            if (obj != null)
            {
                m_name = obj.Name;
                m_value = obj.Val;
            }
        }

        /// <summary>
        /// Keeps length and order. A null element becomes a JobParam with null Name and Value, not
        /// a null slot. This differs from ToServiceArray, where a null JobParam stays null.
        /// </summary>
        public static JobParam[] FromServiceArray(NameValuePair[] objs)
        {
            if (objs != null)
            {
                var jobParams = new JobParam[objs.Length];
                for (int i = 0; i < objs.Length; i++)
                {
                    jobParams[i] = new JobParam(objs[i]);
                }
                return jobParams;
            }
            return null;
        }

        public static NameValuePair ToServiceObject(JobParam obj)
        {
            if (obj != null)
            {
                return new NameValuePair(obj.Name, obj.Value);
            }
            return null;
        }

        /// <summary>
        /// A null array returns null. Each element goes through ToServiceObject, so null entries
        /// remain null at the same index.
        /// </summary>
        public static NameValuePair[] ToServiceArray(JobParam[] objs)
        {
            if (objs != null)
            {
                NameValuePair[] nvps = new NameValuePair[objs.Length];
                for (int i = 0; i < objs.Length; i++)
                {
                    nvps[i] = ToServiceObject(objs[i]);
                }
                return nvps;
            }
            return null;
        }

        private string m_name;
        private string m_value;
    }

    [XmlType("Job")]
    public class Job
    {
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

        /// <summary>
        /// CreateDate has no Specified companion, so it is always written, even while it still
        /// holds DateTime.MinValue.
        /// </summary>
        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime CreateDate
        {
            get { return m_createDate; }
            set { m_createDate = value; }
        }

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
        /// XmlSerializer reads this flag to decide whether to write ReserveDate. It is false while
        /// the date equals DateTime.MinValue, the field's initial value, so an unset reserve date
        /// is left out of the XML. The setter ignores its value, so only assigning ReserveDate
        /// changes the flag.
        /// </summary>
        [XmlIgnoreAttribute]
        public bool ReserveDateSpecified
        {
            get { return m_reserveDate != DateTime.MinValue; }
            set { /* Do Nothing */ }
        }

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

        [XmlAttribute(AttributeName = "IsOnSite")]
        public bool IsOnSite
        {
            get { return m_isOnSite; }
            set { m_isOnSite = value; }
        }

        public Job() { }

        /// <summary>
        /// A null source leaves every field at its default, with both dates at DateTime.MinValue
        /// and Params null.
        /// </summary>
        public Job(Connectivity.Core.Objects.ClientJob svcobj)
        {
            if (svcobj != null)
            {
                m_id = svcobj.Id;
                m_type = svcobj.Type;
                m_description = svcobj.Description;
                m_vaultId = svcobj.VaultId;
                m_userId = svcobj.UserId;
                m_userName = svcobj.UserName;
                m_createDate = svcobj.CreateDate;
                m_params = JobParam.FromServiceArray(svcobj.Params);
                m_clientName = svcobj.ClientName;
                m_status = Job.FromServiceObject(svcobj.Status);
                m_statusMsg = svcobj.StatusMsg;
                m_reserveDate = svcobj.ReserveDate;
                m_priority = svcobj.Priority;
                m_isOnSite = svcobj.IsOnSite;
            }
        }

        /// <summary>
        /// Each of the four known core statuses maps to the web status of the same name. Any other
        /// value falls to the default branch and is reported as Failure.
        /// </summary>
        public static JobStatus FromServiceObject(Connectivity.Core.Objects.JobStatus status)
        {
            switch (status)
            {
                case Connectivity.Core.Objects.JobStatus.Ready:
                    return JobStatus.Ready;
                case Connectivity.Core.Objects.JobStatus.Running:
                    return JobStatus.Running;
                case Connectivity.Core.Objects.JobStatus.Success:
                    return JobStatus.Success;
                case Connectivity.Core.Objects.JobStatus.Failure:
                    return JobStatus.Failure;
                default:
                    return JobStatus.Failure;
            }
        }

        /// <summary>
        /// Null and empty lists both return null. Each element is cast to ClientJob, so an element
        /// of another type throws InvalidCastException, while a null element becomes a Job with
        /// default values.
        /// </summary>
        public static Job[] FromServiceArray(System.Collections.ArrayList svcArray)
        {
            if (svcArray == null || svcArray.Count == 0)
            {
                return null;
            }
            Job[] jobs = new Job[svcArray.Count];
            for (int i = 0; i < svcArray.Count; i++)
            {
                jobs[i] = new Job((Connectivity.Core.Objects.ClientJob)svcArray[i]);
            }
            return jobs;
        }

        private long m_id;
        private string m_type;
        private string m_description;
        private long m_vaultId;
        private long m_userId;
        private string m_userName;
        private JobParam[] m_params;
        private string m_clientName;
        private JobStatus m_status;
        private string m_statusMsg;
        private int m_priority;
        private bool m_isOnSite;
        private DateTime m_createDate = DateTime.MinValue;
        private DateTime m_reserveDate = DateTime.MinValue;
    }

    [XmlType("EntOwn")]
    public class ReplicationEntityOwnershipState
    {
        public ReplicationEntityOwnershipState() { }
        /// <summary>
        /// Copies the five fields without a null check, so info must not be null.
        /// </summary>
        public ReplicationEntityOwnershipState(Connectivity.Core.Objects.EntityOwnershipState info)
        {
            EntityID = info.EntityId;
            WorkgroupID = info.WorkgroupId;
            ExpirationDate = info.ExpirationDate;
            IsLeaseExpired = info.IsLeaseExpired;
            IsLocallyOwned = info.IsLocallyOwned;
        }

        /// <summary>
        /// Unlike the other converters in this file, a null list throws ArgumentNullException and
        /// an empty list yields an empty array rather than null. Order is kept.
        /// </summary>
        public static ReplicationEntityOwnershipState[] ToArray(List<Connectivity.Core.Objects.EntityOwnershipState> infos)
        {
            if (infos == null)
                throw new System.ArgumentNullException("infos");

            List<ReplicationEntityOwnershipState> sobjs = new List<ReplicationEntityOwnershipState>();
            foreach (var info in infos)
                sobjs.Add(new ReplicationEntityOwnershipState(info));
            return sobjs.ToArray();
        }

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
    }

    [XmlType("License")]
    public class License
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlAttribute(AttributeName = "ProdKey")]
        public string ProductKey
        {
            get { return m_productKey; }
            set { m_productKey = value; }
        }

        [XmlAttribute(AttributeName = "Typ")]
        public LicenseType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        [XmlAttribute(AttributeName = "Bhv")]
        public LicenseBehavior Behavior
        {
            get { return m_behavior; }
            set { m_behavior = value; }
        }

        [XmlAttribute(AttributeName = "Id")]
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }


        [XmlAttribute(AttributeName = "FeatureVer")]
        public string FeatureVersion
        {
            get { return m_featureVersion; }
            set { m_featureVersion = value; }
        }

        [XmlAttribute(AttributeName = "Server")]
        public string Server
        {
            get { return m_server; }
            set { m_server = value; }
        }

        [XmlAttribute(AttributeName = "Host")]
        public string Hostname
        {
            get { return m_hostname; }
            set { m_hostname = value; }
        }

        [XmlAttribute(AttributeName = "SerialNum")]
        public string SerialNumber
        {
            get { return m_serialNumber; }
            set { m_serialNumber = value; }
        }

        [XmlAttribute(AttributeName = "ExpireDate")]
        public DateTime ExpireDate
        {
            get { return m_expirationDate; }
            set { m_expirationDate = value; }
        }

        /// <summary>
        /// Follows the same rule as Job.ReserveDateSpecified: while the expiration date is
        /// DateTime.MinValue the ExpireDate attribute is omitted, and the setter has no effect.
        /// </summary>
        [XmlIgnoreAttribute]
        public bool ExpireDateSpecified
        {
            get { return m_expirationDate != DateTime.MinValue; }
            set { /* Do Nothing */ }
        }

        [XmlAttribute(AttributeName = "UsageTyp")]
        public LicenseUsage UsageType
        {
            get { return m_usageType; }
            set { m_usageType = value; }
        }

        public License(){ }

        string m_name;
        string m_productKey;
        LicenseType m_type;
        LicenseBehavior m_behavior;
        string m_id;
        string m_featureVersion;
        string m_server;
        string m_hostname;
        string m_serialNumber;
        LicenseUsage m_usageType;
        DateTime m_expirationDate = DateTime.MinValue;
    }

}
