/*
 * Carries the settings of one change order numbering scheme as short-named XML attributes. The
 * full constructor assigns every field from its matching argument. The parameterless one, which
 * XmlSerializer needs, leaves the fields at their defaults.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("ChangeOrderNumSchm")]
	public class ChangeOrderNumberingScheme
	{
		#region Attributes

		[XmlAttribute(AttributeName = "Name")]
		public string m_name;

		[XmlAttribute(AttributeName = "Desc")]
		public string m_description;

		[XmlAttribute(AttributeName = "IsDflt")]
		public bool m_isDefault;

		[XmlAttribute(AttributeName = "IsInUse")]
		public bool m_isInUse;

		[XmlAttribute(AttributeName = "StartNum")]
		public int m_startNumber;

		[XmlAttribute(AttributeName = "FieldLen")]
		public int m_numberFieldLength;

		[XmlAttribute(AttributeName = "WkgrpLabelIncl")]
		public bool m_workgroupLabelFieldIncluded;

		/// <summary>
		/// Defaults to -1, so a scheme built with the parameterless constructor, or read from XML
		/// without an Id attribute, carries -1 rather than 0.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;
		#endregion

		#region Constructors

		public ChangeOrderNumberingScheme()
		{
		}

		public ChangeOrderNumberingScheme(
			long id, string name, string description, bool isDefault, bool isInUse,
			int startNumber, int numberFieldLength, bool workgroupLabelFieldIncluded)
		{
			this.m_id = id;
			this.m_name = name;
			this.m_description = description;
			this.m_isDefault = isDefault;
			this.m_isInUse = isInUse;
			this.m_startNumber = startNumber;
			this.m_numberFieldLength = numberFieldLength;
			this.m_workgroupLabelFieldIncluded = workgroupLabelFieldIncluded;
		}

		#endregion
	}
}
