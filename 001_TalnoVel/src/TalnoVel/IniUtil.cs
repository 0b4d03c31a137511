/*
 * Provides named INI section and key strings and a shared reader for INI files that calls the
 * Win32 profile APIs. IniFile turns a file name into a full path once, in its constructor or in
 * IniEULA, and keeps it in m_path. It tries the executable's folder first and BSBase.SetupFolder
 * second. ReadData and ReadSectorNames then query that path on every call. One shared object lives
 * in Instance and is replaced whenever FileName is set. Errors raised while resolving a path are
 * caught and discarded.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
using System.IO;
using System.Text;
using System.Xml.Schema;

namespace TalnoVel
{
	/// <summary>
	/// Only a container for the two nested constant sets; it has no members of its own.
	/// </summary>
	public class IniUtil
	{
		/// <summary>
		/// Key names that are passed together with a Section value to INI lookups, as LogUtil does
		/// with Section.SETUP and SETUP_LOG. Each constant's string equals its own name, so
		/// renaming a constant must not change its string, because the string is the key that is
		/// looked up.
		/// </summary>
		public struct Keyword
		{
			public const string SETUP_TITLE					= "SETUP_TITLE";
			public const string SETUP_LOG					= "SETUP_LOG";
			public const string SETUP_OSMAJVER				= "SETUP_OSMAJVER";
			public const string SETUP_OSMINVER				= "SETUP_OSMINVER";
			public const string SETUP_SERVICEPACKMAJOR      = "SETUP_SERVICEPACKMAJOR";
			public const string SETUP_PRODUCT_NAME			= "SETUP_PRODUCT_NAME";
			public const string SETUP_PRODUCT_DIR			= "SETUP_PRODUCT_DIR";
			public const string SETUP_PRODUCT_MSI			= "SETUP_PRODUCT_MSI";
			public const string SETUP_PRODUCT_CODE			= "SETUP_PRODUCT_CODE";
			public const string SETUP_PRODUCT_NAMES			= "SETUP_PRODUCT_NAMES";
			public const string SETUP_STARTUP_MESSAGE		= "SETUP_STARTUP_MESSAGE";
			public const string SETUP_MODE					= "SETUP_MODE";
			public const string SETUP_UI_MODE				= "SETUP_UI_MODE";
			public const string SETUP_PLATFORM				= "SETUP_PLATFORM";
			public const string SETUP_MIN_SERVICEPACKMAJOR	= "SETUP_MIN_SERVICEPACKMAJOR";
			public const string SETUP_BUILDNUMBER			= "SETUP_BUILDNUMBER";
			public const string SETUP_REQUIRES_ADMIN_PRIV   = "SETUP_REQUIRES_ADMIN_PRIV";
			public const string SETUP_REBOOT				= "SETUP_REBOOT";

			public const string EDM_SKIPCHECKS				= "EDM_SKIPCHECKS";
			public const string EDM_UI						= "EDM_UI";
			public const string EDM_SHORTCUT				= "EDM_SHORTCUT";
			public const string EDM_REMOTESQL				= "EDM_REMOTESQL";
			public const string EDM_LANGUAGE				= "EDM_LANGUAGE";
			public const string EDM_ProcessWindowStyle		= "EDM_ProcessWindowStyle";

			public const string PRODUCT_NAME				= "PRODUCT_NAME";
			public const string INSTALL_CMD					= "INSTALL_CMD";
			public const string INSTALL_CMD_ARGS			= "INSTALL_CMD_ARGS";
			public const string INSTALL_PLATFORM			= "INSTALL_PLATFORM";
			public const string INSTALL_UPGRADE				= "INSTALL_UPGRADE";
			public const string INSTALL_MINIMAL_VERSION		= "INSTALL_MINIMAL_VERSION";
			public const string INSTALL_IGNORE_FAILURE		= "INSTALL_IGNORE_FAILURE";
			public const string INSTALL_PRODUCT_CODE		= "INSTALL_PRODUCT_CODE";
			public const string INSTALL_HIDE_WRAPPER_UI		= "INSTALL_HIDE_WRAPPER_UI";
			public const string INSTALL_UNDO_CMD			= "INSTALL_UNDO_CMD";
			public const string INSTALL_UNDO_CMD_ARGS		= "INSTALL_UNDO_CMD_ARGS";
			public const string INSTALL_LANGUAGES			= "INSTALL_LANGUAGES";
			public const string INSTALL_ON_TABLETPC			= "INSTALL_ON_TABLETPC";
			public const string INSTALL_PREWELCOME_DLG		= "INSTALL_PREWELCOME_DLG";
			public const string INSTALL_ROLLBACKABLE		= "INSTALL_ROLLBACKABLE";

			public const string REINSTALL_IF_EXISTS			= "REINSTALL_IF_EXISTS";
			public const string REINSTALL_CMD_ARGS			= "REINSTALL_CMD_ARGS";

			public const string EDM_OS_EXCEPT				= "EDM_OS_EXCEPT";
			public const string RD_AGREE					= "RD_AGREE";
			public const string EULA_COUNTRY				= "EULA_COUNTRY";
			public const string EULA						= "EULA";
			public const string EULA_PATH					= "EULA_PATH";
			public const string EDM_ROOTDIR				= "EDM_ROOTDIR";

			public const string OPTION_INSTALL				= "OPTION_INSTALL";

			public const string AUTODESKVIRTUALDIR			= "AUTODESKVIRTUALDIR" ;

			public const string EDM_MSDE_SAPWD				= "EDM_MSDE_SAPWD";
			public const string EDM_MSDE_INSTANCENAME		= "EDM_MSDE_INSTANCENAME";
			public const string EDM_MSDE_SECURITYMODE		= "EDM_MSDE_SECURITYMODE";

			public const string EDM_DELAYREBOOT				= "EDM_DELAYREBOOT";
			public const string EDM_FORCE_REBOOT			= "EDM_FORCE_REBOOT";
			public const string VALIDDBVER					= "VALIDDBVER";
			public const string EDM_CMD_ENCRYPTED_ARGS		= "EDM_CMD_ENCRYPTED_ARGS";
			public const string OLDPRODUCTCODE				= "OLDPRODUCTCODE";
			public const string SQLPROTOCOLORDER			= "SQLPROTOCOLORDER";
			public const string LOGXSL						= "LOGXSL";
			public const string LOGXSLDIRECTORY				= "LOGXSLDIRECTORY";
			public const string PASSIVE					    = "PASSIVE";
			public const string QUIET					    = "QUIET";

			public const string EDM_TOP_BANNER				= "EDM_TOP_BANNER";
			public const string COMMAND_GROUP				= "COMMAND_GROUP";
			public const string HELPNAMESPACE				= "HELPNAMESPACE";
			public const string HELPURL						= "HELPURL";
			
			public const string HELP_INSTALL				= "HELP_INSTALL";
			public const string HELP_FINDPATH				= "HELP_FINDPATH";
			public const string HELP_PreCheck				= "HELP_PreCheck";
		
			//for Vault Features.
			public const string SETUP_FOLDER				= "SETUP_FOLDER";
			public const string EDM_FINAL_README			= "EDM_FINAL_README";			
			public const string EDM_FINAL_PDF				= "EDM_FINAL_PDF";

			public const string EDM_FINAL_EXE				= "EDM_FINAL_EXE";
			public const string MAGNUM_PATCH				= "MAGNUM_PATCH";
			public const string INVENTOR_PATCH				= "INVENTOR_PATCH";


			//registry information.
			public const string DATADIR						= "DATADIR";
			public const string TARGETDIR					= "TARGETDIR";
			public const string OTHERARGS					= "OTHERARGS";
			public const string SQLUSER						= "SQLUSER";
			public const string SQLPASSWORD					= "SQLPASSWORD";
			public const string REGISTRY					= "REGISTRY";
			public const string REGISTRYVAR					= "REGISTRYVAR";
			public const string HF_INFO						= "HF_INFO";
			public const string IDENTITY_EXE				= "IDENTITY_EXE";

			//added for Vault setup
			public const string REGISTRY_NAME						= "REGISTRY_NAME";
			public const string VAULTSHOWS					= "VAULTSHOWS";
			public const string REMOTESQL   				= "REMOTESQL";
			public const string SQLSERVERNAME				= "SQLSERVERNAME";
			public const string SQLSHARENAME				= "SQLSHARENAME";
			public const string VAULTROOTDIR				= "VAULTROOTDIR";
			
			public const string IISPORTNUMBER				= "IISPORTNUMBER";
			public const string IISWEBSITEID				= "IISWEBSITEID";
			public const string IISWEBSITENAME				= "IISWEBSITENAME";
			public const string ISUPGRADE                   = "ISUPGRADE";

			public const string UILANGFOLDER				= "UILANGFOLDER";
		}

		/// <summary>
		/// Section names for the same lookups; LogUtil reads from SETUP and BOOTSTRAP.
		/// </summary>
		public struct Section
		{
			//
			// These are being used as section references for the INI file query and other functions.
			//
			public const string SETUP						= "SETUP";						//[0]
			public const string MSI							= "MSI";						//[1]
			public const string DOTNET						= "DOTNET";						//[2]
			public const string DOTNETLANG					= "DOTNETLANG";					//[3]
			public const string DOTNETSP1					= "DOTNETSP1";					//[4]
			public const string WSE							= "WSE";						//[5]
			public const string VIEWER						= "VIEWER";						//[6]
			public const string XML4						= "XML4";						//[7]
			public const string XML2						= "XML2";						//[8]
			public const string VAULT						= "VAULT";						//[9]
			public const string SERVER						= "SERVER";						//[10]
			public const string JSHARP						= "JSHARP";						//[11]
			public const string MSDE						= "MSDE";						//[12]
			public const string ASPFILTER					= "ASPFILTER";					//[13]
			public const string OFFICE						= "OFFICE";						//[14]
			public const string BOOTSTRAP					= "BOOTSTRAP";					//[15]
			public const string MSDESTART					= "MSDESTART";					//[16]
		}
	}

	/// <summary>
	/// Summary description for IniFile.
	/// </summary>
	public class IniFile
	{
		/// <summary>
		/// Static fields initialize in text order, so this empty name already exists when
		/// m_instance below is built; that constructor then overwrites it with the configured INI
		/// name.
		/// </summary>
		static private string m_IniFileName = string.Empty;
		/// <summary>
		/// Built with an empty path, so the default instance resolves to the configured INI file
		/// name.
		/// </summary>
		static IniFile	m_instance = new IniFile(m_IniFileName);

		private IniFile()
		{
		}

		/// <summary>
		/// Shared instance that callers read from; the setter lets another IniFile replace it
		/// outright.
		/// </summary>
		static public IniFile Instance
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

		public string FileName
		{
			get
			{
				return m_IniFileName;
			}
			set
			{
				// Does not change this object's m_path: it builds a fresh instance for the given
				// path and stores it as Instance, so callers must fetch Instance again to read the
				// new file.
				m_IniFileName	= value;
				m_instance		= new IniFile(m_IniFileName);
			}
		}

		/// <summary>
		/// CharSet.Auto marshals strings as Unicode on NT-based Windows; ReadData ignores the
		/// returned length.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

		/// <summary>
		/// read EULA ini file from the EULA folder
		/// </summary>
		/// <param name="path"></param>
		public void IniEULA(string path)
		{
			try
			{
				
				// Points this object at a file in an EULA subfolder beside the executable, or
				// under BSBase.SetupFolder if the file is not found there. The fallback is taken
				// without checking that it exists. m_iniPath keeps the chosen folder, including
				// its trailing backslash.
				m_iniPath = Utility.ExecutablePath() + "\\EULA\\";
				m_path = m_iniPath + path;
				FileInfo fileInfo = new FileInfo(m_path);
				if (!fileInfo.Exists)
				{
					m_iniPath = TalnoVel.BSBase.SetupFolder + "\\EULA\\";
					m_path = m_iniPath + path;
				}
				
			}
			catch(Exception)
			{

			}
		}
		/// <summary>
		/// An empty path means the configured INI file name. For example, path "a.ini" gives
		/// &lt;exe folder&gt;\a.ini, or &lt;SetupFolder&gt;\a.ini if the first file is missing; the
		/// fallback is not checked for existence. The configured name is read even when path is
		/// given.
		/// </summary>
		public IniFile(string path)
		{
			try
			{
				
				m_IniFileName = Connectivity.Install.Configuration.InstallSettingsConfiguration.GetConfiguration().Settings.IniFileName;
				if(path.Length > 0)
				{
					m_path = Utility.ExecutablePath() + "\\" + path;
				}
				else
				{
					m_path = Utility.ExecutablePath() + "\\" + m_IniFileName; 
				}
				
				FileInfo fileInfo = new FileInfo(m_path);
				if (!fileInfo.Exists)
				{
					m_path = TalnoVel.BSBase.SetupFolder+ "\\" + (path.Length > 0 ? path : m_IniFileName);
				}
				
			}
			catch(Exception)
			{

			}
		}


		/// <summary>
		/// read ini
		/// </summary>
		/// <param name="section">ini section name in A Block</param>
		/// <param name="key">key name</param>
		/// <returns></returns>
		public string ReadData(string section,string key)
		{
			// The 2048-character buffer caps the value, and the Win32 call truncates longer
			// values. A missing file, section or key returns the empty default, so an empty result
			// can't tell an absent key from a blank one.
			StringBuilder retVal = new StringBuilder(2048);
			GetPrivateProfileString(section, key, string.Empty, retVal, 2048, m_path);
			return retVal.ToString();
		}

		/// <summary>
		/// Full INI path used by every read; set by the constructor or by IniEULA.
		/// </summary>
		private string m_path;
		/// <summary>
		/// Folder chosen by IniEULA, ending in a backslash; the constructor does not set it.
		/// </summary>
		public string m_iniPath;

		/// <summary>
		/// No CharSet is given, so the ANSI form is bound, which matches the ANSI buffer built in
		/// ReadSectorNames.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, uint nSize, string lpFileName);

		public string[] ReadSectorNames()
		{
			uint max_buffer = 2048;
			// Fills an unmanaged buffer with 2048 ANSI zero bytes; it is freed below once its text
			// has been copied out.
			IntPtr ptr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(new string('\0', (int)max_buffer));
			int bytesReturned = GetPrivateProfileSectionNames(ptr, max_buffer, m_path);
			// The API writes the names separated by nulls, and dropping the last counted character
			// removes the final separator. For example, sections SETUP and MSI give
			// "SETUP\0MSI\0", a count of 10; 9 characters are kept and split into [SETUP, MSI].
			// With no sections the count is 0, and the split returns one empty string, not an
			// empty array.
			string local = bytesReturned > 0 ? System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr, bytesReturned - 1) : string.Empty;
			string[] returnNames;
			returnNames = local.Split(new char[] { '\0' });
			System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			return returnNames;
		}
	}
}
