/*
 * Carries a file's life cycle definition id, state id, state name and consumable flag as XML
 * attributes. Set copies all four from the server-side life cycle object.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for FileLifeCycleInfo.
	/// </summary>
	[XmlType("FileLfCyc")]
	public class FileLifeCycleInfo
	{
		[XmlAttribute(AttributeName="LfCycDefId")]
		public long m_lifeCycleDefId;

		/// <summary>
		/// Defaults to -1, while the definition id above defaults to 0. A default-constructed
		/// object, such as the one made by the parameterless File constructor, therefore shows no
		/// state but definition 0.
		/// </summary>
		[XmlAttribute(AttributeName="LfCycStateId")]
		public long m_lifeCycleStateId = -1;

		[XmlAttribute(AttributeName="LfCycStateName")]
		public string m_lifeCycleStateName = "";

		[XmlAttribute(AttributeName="Consume")]
		public bool m_consumable;


		public FileLifeCycleInfo()
		{
		}

		public FileLifeCycleInfo(Connectivity.Document.Objects.FileLifeCycleInfo srvSideFileLCInfo)
		{
			Set(srvSideFileLCInfo);
		}

		/// <summary>
		/// A null argument throws XmlSerializeException. File.Set always calls this through the
		/// constructor, so a server file without life cycle info fails conversion.
		/// </summary>
		public void Set(Connectivity.Document.Objects.FileLifeCycleInfo srvSideFileLCInfo)
		{
			if (srvSideFileLCInfo == null)
			{
				throw new Connectivity.Web.Services.Objects.XmlSerializeException(
					typeof(Connectivity.Document.Objects.FileLifeCycleInfo));
			}
			this.m_lifeCycleStateId = srvSideFileLCInfo.LifeCycleStateId;
			this.m_lifeCycleDefId = srvSideFileLCInfo.LifeCycleDefId;
			this.m_lifeCycleStateName = srvSideFileLCInfo.LifeCycleStateName;
			this.m_consumable = srvSideFileLCInfo.Consumable;
		}
	}
}
