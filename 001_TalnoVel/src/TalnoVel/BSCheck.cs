using System;

namespace TalnoVel
{
	/// <summary>
	/// Base of every check that ChecksFactory loads from the boot assembly. A check runs when its
	/// Result is first read and keeps that result until ResetCheck.
	/// </summary>
	public abstract class BSCheck
	{
		private CheckLogItem m_log = new CheckLogItem();
		private ErrorCodes m_result = ErrorCodes.CHECKING;
		private string m_action = string.Empty;
		private string m_message = string.Empty;
		private string m_toolTip = string.Empty;
		private string m_helpKeyword = string.Empty;

		protected BSCheck()
		{
		}

		/// <summary>
		/// What is checked, as shown in the results tree and the log.
		/// </summary>
		public string Action
		{
			get { return m_action; }
			set { m_action = value; }
		}

		/// <summary>
		/// What was found; empty when there is nothing to say.
		/// </summary>
		public string Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		/// <summary>
		/// The hint on how to mend a failure or warning.
		/// </summary>
		public string ToolTip
		{
			get { return m_toolTip; }
			set { m_toolTip = value; }
		}

		/// <summary>
		/// The help page shown when the message is clicked.
		/// </summary>
		public string HelpKeyword
		{
			get { return m_helpKeyword; }
			set { m_helpKeyword = value; }
		}

		public CheckLogItem Log
		{
			get { return m_log; }
		}

		/// <summary>
		/// SUCCESSFUL, WARNING or FAILURE; the check runs on the first read.
		/// </summary>
		public ErrorCodes Result
		{
			get
			{
				if (m_result == ErrorCodes.CHECKING)
				{
					m_message = string.Empty;
					m_result = DoCheck();
				}
				return m_result;
			}
		}

		/// <summary>
		/// Gathers what the check needs before the first run.
		/// </summary>
		public virtual void Initialize()
		{
		}

		/// <summary>
		/// Releases what Initialize gathered.
		/// </summary>
		public virtual void CleanUp()
		{
		}

		/// <summary>
		/// Forgets the result and its log, so the next read of Result runs the check again.
		/// </summary>
		public virtual void ResetCheck()
		{
			m_result = ErrorCodes.CHECKING;
			m_log = new CheckLogItem();
		}

		/// <summary>
		/// Runs the check, sets Message (and ToolTip) and returns its result.
		/// </summary>
		protected abstract ErrorCodes DoCheck();
	}
}
