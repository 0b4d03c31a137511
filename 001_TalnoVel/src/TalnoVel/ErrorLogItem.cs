/*
 * Holds the title, message and stack trace of one error for the log. Every instance shares one
 * static ResourceUtil for its localized strings.
 */
using System;
using System.Reflection;
using System.Resources;
using TalnoVel;

namespace TalnoVel
{
	/// <summary>
	/// Summary description for ErrorLogItem.
	/// </summary>
	public class ErrorLogItem
	{
		private string m_title = string.Empty;
		private string m_Message = string.Empty;
		private string m_Trace = string.Empty;
		/// <summary>
		/// Shared by every instance and replaceable through ResourceFile; the exception constructor
		/// reads its "Exception" string for the title.
		/// </summary>
		private static ResourceUtil m_resource = new ResourceUtil("TalnoVel.Resource", Assembly.GetExecutingAssembly());
		private Exception m_Exception;

		public ErrorLogItem()
		{
		}

		/// <summary>
		/// Message and trace are copied once here, so later setter calls change only the copies,
		/// not the stored exception.
		/// </summary>
		public ErrorLogItem(Exception e)
		{
			m_Exception = e;
			m_Message = e.Message;
			m_Trace = e.StackTrace;
			m_title = ResourceFile.GetString("Exception");
		}
		
		public string Title
		{
			set {m_title = value;}
			get {return m_title;}

		}

		public string Message
		{
			set {m_Message = value;}
			get {return m_Message;}

		}

		public string Trace
		{
			set {m_Trace = value;}
			get {return m_Trace;}

		}

        public static ResourceUtil ResourceFile
        {
            set { m_resource = value; }
            get { return m_resource; }
        }
	}
}
