using System;
using System.IO;
using System.Windows.Forms;

namespace TalnoVel
{
	/// <summary>
	/// Opens the setup help: the help file or page named by HELPNAMESPACE, at a topic keyword.
	/// </summary>
	public class HelpManager
	{
		private static HelpManager m_instance = new HelpManager();

		private HelpManager()
		{
		}

		public static HelpManager Instance
		{
			get { return m_instance; }
		}

		/// <summary>
		/// HELPNAMESPACE, taken from the program folder when it is not a full path or address.
		/// </summary>
		public string HtmlIndexFilePath
		{
			get
			{
				string path = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.HELPNAMESPACE);
				if (path.Length > 0 && !path.ToUpper().StartsWith("HTTP") && !Path.IsPathRooted(path))
				{
					path = Utility.ExecutablePath() + "\\" + path;
				}
				return path;
			}
		}

		/// <summary>
		/// The help start page: HELPURL when it is given, else the keyword passed in.
		/// </summary>
		public string HelpBaseKeyword(string keyword)
		{
			string url = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.HELPURL);
			return url.Length > 0 ? url : keyword;
		}

		/// <summary>
		/// Shows the topic of the help file; a full address is opened as it is.
		/// </summary>
		public void ShowHtmlHelp(string keyword)
		{
			if (keyword.ToUpper().StartsWith("HTTP"))
			{
				Help.ShowHelp(null, keyword);
			}
			else
			{
				Help.ShowHelp(null, HtmlIndexFilePath, HelpNavigator.Topic, keyword);
			}
		}
	}
}
