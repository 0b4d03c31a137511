/*
 * Holds license properties for XML transport, and every property is written as an attribute of the
 * "License" element. The fields start at their defaults, and nothing here fills them from a server
 * object. The expiration date is written only when it has been set to something other than
 * DateTime.MinValue.
 */
using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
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
		public String Server
		{
			get { return m_server; }
			set { m_server = value; }
		}

		[XmlAttribute(AttributeName = "Host")]
		public String Hostname
		{
			get { return m_hostname; }
			set { m_hostname = value; }
		}

		[XmlAttribute(AttributeName = "SerialNum")]
		public String SerialNumber
		{
			get { return m_serialNumber; }
			set { m_serialNumber = value; }
		}

		/// <summary>
		/// DateTime.MinValue marks "no expiration date". ExpireDateSpecified tests for this value.
		/// </summary>
		private DateTime m_expirationDate = DateTime.MinValue;

		[XmlAttribute(AttributeName = "ExpireDate")]
		public DateTime ExpireDate
		{
			get { return m_expirationDate; }
			set { m_expirationDate = value; }
		}

		/// <summary>
		/// XmlSerializer writes ExpireDate only when this property is true, so an unset date leaves
		/// out the attribute entirely. The setter ignores what it is given, so after
		/// deserialization this flag comes only from whether a date was read. A missing attribute
		/// leaves MinValue, so the flag is false.
		/// </summary>
		[XmlIgnore]
		public bool ExpireDateSpecified
		{
			get
			{
				if (m_expirationDate == DateTime.MinValue)
					return false;
				else
					return true;
			}
			set { }
		}

		[XmlAttribute(AttributeName = "UsageTyp")]
		public LicenseUsage UsageType
		{
			get { return m_usageType; }
			set { m_usageType = value; }
		}

		private string m_name;
		private string m_productKey;
		private LicenseType m_type;
		private LicenseBehavior m_behavior;
		private string m_id;
		private string m_featureVersion;
		private string m_server;
		private string m_hostname;
		private string m_serialNumber;
		private LicenseUsage m_usageType;
	}
}
