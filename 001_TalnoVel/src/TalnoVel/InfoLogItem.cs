/*
 * Carries the environment details written to the log at the end of a run: OS caption, date, time,
 * machine name, executable location and an Msi field, all strings that default to empty.
 */
using System.Resources;
using TalnoVel;

namespace TalnoVel
{
	/// <summary>
	/// Summary description for InfoLogItem.
	/// </summary>
	public class InfoLogItem
	{
		/// <summary>
		/// BSBase.Run sets the other five properties but not this one, so in that log entry it
		/// stays empty.
		/// </summary>
		private string m_Msi = string.Empty;
		private string m_OSVersion = string.Empty;
		private string m_Machine = string.Empty;
		private string m_Location = string.Empty;
		private string m_Time = string.Empty;
		private string m_Date = string.Empty;

		public InfoLogItem()
		{}

		public string Msi
		{
			set {m_Msi = value;}
			get {return m_Msi;}
		}

		public string OSVersion
		{
			set {m_OSVersion = value;}
			get {return m_OSVersion;}
		}

		public string Machine
		{
			set { m_Machine = value; }
			get { return m_Machine; }
		}

		public string Location
		{
			set { m_Location = value; }
			get { return m_Location; }
		}

		public string Time
		{
			set {m_Time = value;}
			get {return m_Time;}
		}

		public string Date
		{
			set {m_Date = value;}
			get {return m_Date;}
		}

	}
}
