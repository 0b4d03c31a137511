/*
 * Holds the name, result, message and hint of one check as plain strings for the log; each starts
 * as an empty string, and BSCheck.ResetCheck replaces the whole item instead of clearing it.
 */
namespace TalnoVel
{
	/// <summary>
	/// One check result in the XML log.
	/// </summary>
	public class CheckLogItem
	{
		private string m_name = string.Empty;
		private string m_result = string.Empty;
		private string m_message = string.Empty;
		private string m_hint = string.Empty;

		public CheckLogItem()
		{
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public string Result
		{
			get { return m_result; }
			set { m_result = value; }
		}

		public string Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		public string Hint
		{
			get { return m_hint; }
			set { m_hint = value; }
		}
	}
}
