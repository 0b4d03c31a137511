/*
 * Collects log entries in memory and writes them on demand as one XML document that links to an
 * XSL stylesheet copied next to it. Construction settles both paths: the XML path comes from the
 * SETUP_LOG setting or a temp file name, and the stylesheet is then copied into that XML file's
 * folder, so Init must compute the XML path first. WriteMessage only appends to the cache; nothing
 * reaches disk until SaveLog serializes each cached object in order.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections;
using System.IO;

namespace TalnoVel
{
	/// <summary>
	/// Summary description for LogUtil.
	/// </summary>
	public class LogUtil
	{
		/// <summary>
		/// Shared logger whose file name is BSBase.LogFileName plus ".xml".
		/// </summary>
		static LogUtil m_instance = new LogUtil(BSBase.LogFileName);

		private ArrayList  m_cache       = new ArrayList();
		private string     m_xmlFile     = string.Empty;
		private string     m_xslFile	 = string.Empty;
		private string	   XmlDefault	 = "setup.xml";
		private string     XslDefault	 = "setup.xsl";

		public		LogUtil()
		{
			Init(XmlDefault);
		}

		public LogUtil(string logfile)
		{
			Init(logfile + ".xml");
		}

		/// <summary>
		/// Uses the caller's list as the cache, so WriteMessage and Clear change that list too.
		/// </summary>
		public LogUtil(string logfile,ArrayList  cache)
		{
			m_cache = cache;
			Init(logfile + ".xml");
		}

		static public LogUtil Instance
		{
			get
			{
				return m_instance;
			}
			set
			{
				m_instance = value;
			}
		}

		public void Clear()
		{
			m_cache.Clear();
		}

		public string Filename
		{
			get
			{
				return  m_xmlFile;
			}
		}
		private void Init(string xmlfile)
		{
			m_xmlFile	= GetXmlFullPath(xmlfile);
			m_xslFile	= CopyXslToDestination();
		}

		public void WriteMessage(object obj)
		{
			m_cache.Add(obj);
			
		}

		/// <summary>
		/// Rewrites the whole file on each call and leaves the cache intact, so repeated saves
		/// include earlier entries. The stylesheet is referenced by bare file name, so it must sit
		/// in the XML file's folder.
		/// </summary>
		public void SaveLog()
		{
			XmlTextWriter xmlWriter = new XmlTextWriter(m_xmlFile, null);
			xmlWriter.Formatting = Formatting.Indented;

			xmlWriter.WriteStartDocument();
			string data = string.Format("type='text/xsl' href='{0}'",new FileInfo(m_xslFile).Name);
			xmlWriter.WriteProcessingInstruction("xml-stylesheet",data);

			xmlWriter.WriteStartElement("LogFile");

			try
			{
				// Each object is serialized by its runtime type. A failure skips the remaining
				// entries, but the root element is still ended below and the writer closed.
				foreach(object obj in m_cache)
				{
					XmlSerializer serializer = new XmlSerializer(obj.GetType());
					serializer.Serialize(xmlWriter, obj);
				}
			}
			catch(Exception e)
			{
				// The error is shown only outside quiet mode; otherwise it is dropped.
				if(!Utility.QuietMode())
				{
					MessageBox.Show(e.Message);
				}

			}
			
			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndDocument();

			xmlWriter.Flush();
			xmlWriter.Close();
		}

		private string GetXmlFullPath(string filename)
		{
			string full_xml_path;
			string var_path;

			//read setup Constant "SETUP_LOG",

			var_path = Arguments.Instance.GetValue(IniUtil.Section.SETUP,IniUtil.Keyword.SETUP_LOG);

			// The filename argument is used only here, when SETUP_LOG is empty.
			if ( var_path == string.Empty )
			{
				full_xml_path = Utility.CreateTempFileName(filename);
			}
			else
			{
				full_xml_path = Environment.ExpandEnvironmentVariables(var_path);

				// Forces an .xml extension: "%TEMP%\install.log" becomes "<temp>\install.xml", and
				// a name with no dot gets ".xml" appended.
				if(new FileInfo(full_xml_path).Extension.ToLower() != ".xml")
				{
					int dot = full_xml_path.LastIndexOf(".");
					full_xml_path = (dot < 0 ? full_xml_path : full_xml_path.Substring(0,dot)) + ".xml";
				}

				// create xml directory
				FileInfo xml_file = new FileInfo(full_xml_path);
				// Creates the folder so the writer in SaveLog can open the file.
				if(!xml_file.Directory.Exists)
					xml_file.Directory.Create();
			}
			return full_xml_path;
		}

		/// <returns>target full xsl file path</returns>
		private string CopyXslToDestination()
		{
			string target_file = string.Empty;

			try
			{

				string source_file = Arguments.Instance.GetValue(IniUtil.Section.BOOTSTRAP,IniUtil.Keyword.LOGXSL);

				if( source_file == string.Empty)
				{
					source_file = XslDefault;
				}

				// LOGXSLDIRECTORY is joined without a separator, so a non-empty value must end in
				// a backslash.
				string source_file_path = Utility.ExecutablePath() + "\\" + Arguments.Instance.GetValue(IniUtil.Section.BOOTSTRAP,IniUtil.Keyword.LOGXSLDIRECTORY) + source_file;

				// Assigned before the copy, so if CopyTo fails, for instance because the target
				// already exists and is not overwritten, this path is still returned and used in
				// the stylesheet reference.
				target_file = new FileInfo(m_xmlFile).Directory.FullName + "\\" + source_file;

				FileInfo source_xsl = new FileInfo(source_file_path);

				source_xsl.CopyTo(target_file);

			}
			catch(Exception)
			{
				//if there's no Bootstrap log xsl, ignore the error.
			}

			return target_file;
		}
	}
}
