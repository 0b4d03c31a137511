/*
 * Carries a file's revision data as XML attributes: scheme id, revision id, label, the highest
 * consumable and highest file iteration ids, the highest revision id and a numeric order. Set
 * copies each value from the server-side revision object.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for FileRevisionInfo.
	/// </summary>
	[XmlType("FileRev")]
	public class FileRevisionInfo
	{
		/// <summary>
		/// Filled from the server RevisionDefinitionId and serialized as RevDefId.
		/// </summary>
		[XmlAttribute(AttributeName="RevDefId")]
		public long m_revSchemeId;

		/// <summary>
		/// The -1 defaults here and below stay on objects that Set never filled, such as those made
		/// by the parameterless File constructor.
		/// </summary>
		[XmlAttribute(AttributeName="RevId")]
		public long m_revId = -1;

		[XmlAttribute(AttributeName="Label")]
		public string m_revLbl = string.Empty;

		[XmlAttribute(AttributeName="MaxConsumeFileId")]
		public long m_revMaxConsumableFileId = -1;

		[XmlAttribute(AttributeName="MaxFileId")]
		public long m_revMaxFileId = -1;

        // Added MaxRevisionId
        [XmlAttribute(AttributeName = "MaxRevId")]
        public long m_maxRevId = -1;

        /// <summary>
        /// Stored as a float, so the order can fall between whole numbers.
        /// </summary>
        [XmlAttribute(AttributeName = "Order")]
        public float m_revorder = -1;

		public FileRevisionInfo()
		{
		}

		public FileRevisionInfo(Connectivity.Document.Objects.FileRevisionInfo srvSideFileRevInfo)
		{
			Set(srvSideFileRevInfo);
		}

		/// <summary>
		/// A null argument throws XmlSerializeException before assignment. File.Set always calls
		/// this, so a server file without revision info fails conversion.
		/// </summary>
		public void Set(Connectivity.Document.Objects.FileRevisionInfo srvSideFileRevInfo)
		{
			if (srvSideFileRevInfo == null)
			{
				throw new Connectivity.Web.Services.Objects.XmlSerializeException(
					typeof(Connectivity.Document.Objects.FileRevisionInfo));
			}
			this.m_revId = srvSideFileRevInfo.RevisionId;
			this.m_revLbl = srvSideFileRevInfo.RevisionLabel;
			this.m_revMaxConsumableFileId = srvSideFileRevInfo.RevisionMaxConsumableFileIterationId;
			this.m_revMaxFileId = srvSideFileRevInfo.RevisionMaxFileIterationId;
			this.m_revSchemeId = srvSideFileRevInfo.RevisionDefinitionId;
            this.m_maxRevId = srvSideFileRevInfo.MaxRevisionId;
            this.m_revorder = srvSideFileRevInfo.RevisionOrder;
		}
	}
}
