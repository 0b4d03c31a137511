/*
 * Gathers facts about the host Windows system for setup checks. GetInstance builds one shared
 * instance on first use and fills its properties from the first Win32_OperatingSystem and
 * Win32_WindowsProductActivation WMI objects. The static helpers use that instance, the registry,
 * the W3SVC service and Win32 registry calls to report IIS, Internet Explorer, MDAC, OS type,
 * service pack and bitness. Each lookup swallows its errors and falls back to a default such as an
 * empty string, NO_IIS, Unknown or false.
 */
using System;
using System.Management;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.ServiceProcess;

namespace TalnoVel
{
	/// <summary>
	/// Summary description for OperatingSystemInfo.
	/// </summary>

	// *********************** Retrieving Operating System class information ***************
    
	// Access to this class must be true singleton. This class is NOT threadsafe!
	public class OperatingSystemInfo
	{
		/// <summary>
		/// Access mask and status codes passed to and compared with results of the RegOpenKeyEx and
		/// RegQueryValueEx imports below; LOCALMACHINE is the predefined HKEY_LOCAL_MACHINE handle
		/// value.
		/// </summary>
		private const int KEY_READ = 131097;
		private const int KEY_WOW64_64KEY = 256;
		private const int ERROR_SUCCESS = 0;
		private const int REG_DWORD = 4;
		private const uint LOCALMACHINE = 0x80000002;

		private static OperatingSystemInfo m_instance = null;
		
		private string m_Caption = "";
		private string m_CSDVersion="";
		private uint m_OSLanguage;
		private uint m_OSProductSuite;
		private ushort m_OSType;
		private uint m_ProductType;
		private ushort m_ServicePackMajorVersion;
		private ushort m_ServicePackMinorVersion;
		private uint m_SuiteMask;
		private string m_Version="";
		private uint m_OperatingSystemSKU;
		private uint m_ActivationRequired;
		private uint m_RemainingGracePeriod;

		/// <summary>
		/// Static results checked by the matching Get methods; each method returns its field
		/// directly once the field differs from its initial value here.
		/// </summary>
		private static string m_ieversion = string.Empty;
		private static IISVer m_iisversion = IISVer.Undefined;
		private static OS m_os = OS.Undefined;
		private static string m_mdacversion = string.Empty;
		private static ServicePack m_servicepack = ServicePack.UNKNOWN;

		private OperatingSystemInfo()
		{
		}

		public string Caption
		{
			get {return m_Caption;}
			set {m_Caption = value;}
		}

		public string CSDVersion
		{
			get {return m_CSDVersion;}
			set {m_CSDVersion = value;}
		}

		public uint OSLanguage
		{
			get {return m_OSLanguage;}
			set {m_OSLanguage = value;}
		}

		public uint OSProductSuite
		{
			get {return m_OSProductSuite;}
			set {m_OSProductSuite = value;}
		}

		public ushort OSType
		{
			get {return m_OSType;}
			set {m_OSType = value;}
		}

		public uint ProductType
		{
			get {return m_ProductType;}
			set {m_ProductType = value;}
		}

		public ushort ServicePackMajorVersion
		{
			get {return m_ServicePackMajorVersion;}
			set {m_ServicePackMajorVersion = value;}
		}

		public ushort ServicePackMinorVersion
		{
			get {return m_ServicePackMinorVersion;}
			set {m_ServicePackMinorVersion = value;}
		}

		public uint SuiteMask
		{
			get {return m_SuiteMask;}
			set {m_SuiteMask = value;}
		}

		public string Version
		{
			get {return m_Version;}
			set {m_Version = value;}
		}

		public uint OperatingSystemSKU
		{
			get {return m_OperatingSystemSKU;}
			set {m_OperatingSystemSKU = value;}
		}

		public uint ActivationRequired
		{
			get {return m_ActivationRequired;}
			set {m_ActivationRequired = value;}
		}

		public uint RemainingGracePeriod
		{
			get {return m_RemainingGracePeriod;}
			set {m_RemainingGracePeriod = value;}
		}

		/// <summary>
		/// The instance is stored before the WMI queries run. A failed query still leaves a cached
		/// object whose unread properties keep their defaults of empty strings and zeros on every
		/// later call.
		/// </summary>
		public static OperatingSystemInfo GetInstance()
		{
			if(m_instance == null) //not threadsafe, make our code call this first, so we don't need threadsafety
			{
				m_instance = new OperatingSystemInfo();

				try
				{
					// Only the first object of each WMI collection is read; the break after it
					// ends the loop.
					ManagementClass osClass = new ManagementClass("Win32_OperatingSystem"); 
			
					ManagementObjectCollection oscoll = osClass.GetInstances();
					foreach(ManagementObject  managementobj in oscoll)
					{  
						// Caption and Version are read without a null check, so a missing value
						// throws, and the catch leaves every property after that point at its
						// default.
						m_instance.Caption = managementobj["Caption"].ToString();

						if(managementobj["CSDVersion"] != null)
						{
							m_instance.CSDVersion = managementobj["CSDVersion"].ToString();
						}

						if(managementobj["OSLanguage"] != null)
						{
							// Each numeric WMI value goes through ToString and Parse into the
							// property's type; a value that does not fit makes Parse throw, which
							// also ends the filling.
							m_instance.OSLanguage = UInt32.Parse(managementobj["OSLanguage"].ToString());
						}

						if(managementobj["OSType"] != null)
						{
							m_instance.OSType = ushort.Parse(managementobj["OSType"].ToString());
						}

						if(managementobj["OSProductSuite"] != null)
						{
							m_instance.OSProductSuite = UInt32.Parse(managementobj["OSProductSuite"].ToString());
						}

						if(managementobj["ProductType"] != null)
						{
							m_instance.ProductType = UInt32.Parse(managementobj["ProductType"].ToString());
						}

						if(managementobj["ServicePackMajorVersion"] != null)
						{
							m_instance.ServicePackMajorVersion = ushort.Parse(managementobj["ServicePackMajorVersion"].ToString());
						}

						if(managementobj["ServicePackMinorVersion"] != null)
						{
							m_instance.ServicePackMinorVersion = ushort.Parse(managementobj["ServicePackMinorVersion"].ToString());
						}

						if(managementobj["SuiteMask"] != null)
						{
							m_instance.SuiteMask = UInt32.Parse(managementobj["SuiteMask"].ToString());
						}

						m_instance.Version = managementobj["Version"].ToString();
						
						if(managementobj["OperatingSystemSKU"] != null)
						{
							m_instance.OperatingSystemSKU = UInt32.Parse(managementobj["OperatingSystemSKU"].ToString());
						}

						break;
					}

					// Activation data is queried after the OS object. If this query throws,
					// ActivationRequired and RemainingGracePeriod stay zero while the OS fields
					// already read are kept.
					ManagementClass prodActClass = new ManagementClass("Win32_WindowsProductActivation"); 
			
					ManagementObjectCollection prodActColl = prodActClass.GetInstances();
					foreach(ManagementObject  managementobj in prodActColl)
					{  
						if(managementobj["ActivationRequired"] != null)
						{
							m_instance.m_ActivationRequired = UInt32.Parse(managementobj["ActivationRequired"].ToString());
						}

						if(managementobj["RemainingGracePeriod"] != null)
						{
							m_instance.m_RemainingGracePeriod = UInt32.Parse(managementobj["RemainingGracePeriod"].ToString());
						}

						break;
					}
				}
				catch
				{}
			}
			return m_instance;
		}

		/// <summary>
		/// Returns false for NO_IIS, Unknown and any IISVer whose underlying value is below IIS50;
		/// every other result of GetIISVersion counts as valid.
		/// </summary>
		public static bool IsIISValidVersion()
		{
			//IIS 3 or IIS 4 are not valid. IIS 5 and higher are valid
			bool isValid = true;
			IISVer iisVer = GetIISVersion();

			if (iisVer == IISVer.NO_IIS || iisVer == IISVer.Unknown)
			{
				isValid = false;
			}
			else if (iisVer < IISVer.IIS50)
			{
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Returns true if the computer is a domain controller
		/// </summary>
		/// <returns></returns>
		public bool IsDomainController()
		{
		    //Domain controller = 2
            return (ProductType == 2);
		}

		/// <summary>
		/// The out flag is true for a 32-bit process running on 64-bit Windows; the return value
		/// only reports whether the call itself succeeded.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "IsWow64Process")]
		private static extern bool IsWow64Process(IntPtr hModule, out bool bFlag);

		/// <summary>
		/// Takes the access mask in sam, which lets ValidateIIS7MetabaseAccess add KEY_WOW64_64KEY;
		/// ERROR_SUCCESS means phkResult holds an open key.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", CharSet = CharSet.Unicode)]
		private static extern int RegOpenKeyEx(IntPtr hKey, string subKey, uint options, int sam, out IntPtr phkResult);

		/// <summary>
		/// Copies the raw value bytes into the StringBuilder buffer. lpcbData passes the buffer
		/// size in bytes and gets back the bytes written, and lpType receives the registry type
		/// code.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true ,CharSet = CharSet.Unicode)]
		private static extern int RegQueryValueEx(IntPtr hKey, string lpValueName, int lpReserved, out uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern int RegCloseKey(IntPtr hKey);

		/// <summary>
		/// Writes one line per property, each prefixed by a localized label. The activation line is
		/// added only when ActivationRequired is 1, with RemainingGracePeriod inserted into the
		/// "Activation" format string.
		/// </summary>
		public override string ToString()
		{
			string CR = Environment.NewLine;
			StringBuilder sb = new StringBuilder();
			
			sb.Append(Utility.ResourceFile.GetString("Caption")+this.Caption + CR);
			sb.Append(Utility.ResourceFile.GetString("CSDVersion")+this.CSDVersion + CR);
			sb.Append(Utility.ResourceFile.GetString("OSLanguage")+this.OSLanguage + CR);
			sb.Append(Utility.ResourceFile.GetString("OSProductSuite")+this.OSProductSuite + CR);
			sb.Append(Utility.ResourceFile.GetString("OSType")+this.OSType + CR);
			sb.Append(Utility.ResourceFile.GetString("ProductType")+this.ProductType + CR);
			sb.Append(Utility.ResourceFile.GetString("ServicePackMajorVersion")+this.ServicePackMajorVersion + CR);
			sb.Append(Utility.ResourceFile.GetString("ServicePackMinorVersion")+this.ServicePackMinorVersion + CR);
			sb.Append(Utility.ResourceFile.GetString("SuiteMask")+this.SuiteMask + CR);
			sb.Append(Utility.ResourceFile.GetString("Version")+this.Version);
			if (this.ActivationRequired == 1)
			{
				sb.Append(CR);
				sb.AppendFormat(Utility.ResourceFile.GetString("Activation"), this.RemainingGracePeriod);
			}

			return sb.ToString();
		}

		public static string GetIEVersion()
		{
			// Unless m_ieversion is set, reads the Version value under the Internet Explorer key.
			// A missing key gives an empty string, and so do a missing value (ToString on null)
			// and an access error.
			string version = m_ieversion;
		
			if (version == string.Empty)
			{
				try
				{
					RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer");
					if (key != null)
					{
						version = key.GetValue("Version").ToString();
					}
				}
				catch
				{
				} 
			}

			return version;
		}

        /// <summary>
        /// Checks if the IIS Service is present
        /// </summary>
        /// <returns>true if the IIS are installed on the machine false otherwise</returns>
        private static bool IsIISServicePresent()
        {
            // Constructing a ServiceController does not check that the service exists. Reading
            // CanStop queries it and throws when W3SVC is not installed, and any exception maps to
            // false.
            try
            {
                // World wide web publishing service on a machine with IIS installed
                // should be present with the service name 'w3svc'
                ServiceController sc = new ServiceController("W3SVC");

                // Although this is a bit artificial use of the service controller
                // the try catch above is used solely to do the above operation
                bool b = sc.CanStop;



                // If the above line is executed we are sure that W3SVC is present
                return true;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// The W3SVC check comes first: without that service, NO_IIS is stored and returned at
		/// once. Otherwise the InetStp MajorVersion and MinorVersion pick the value, e.g. 5 and 1
		/// give IIS51 and 7 with any minor gives IIS70. A missing key keeps NO_IIS, and a major
		/// outside 4 to 8 gives Unknown.
		/// </summary>
		public static IISVer GetIISVersion()
		{
			IISVer version = m_iisversion;

			if (m_iisversion == IISVer.Undefined)
			{
				version = IISVer.NO_IIS;
                
                if (!IsIISServicePresent())
                {
                    m_iisversion = IISVer.NO_IIS;
                    return m_iisversion;
                }

				try
				{
					RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp");
					if (key != null)
					{
						// The casts expect DWORD values; a missing value unboxes null and a string
						// value fails the cast, and both exceptions become NO_IIS in the catch.
						int major = (int) key.GetValue("MajorVersion");
						int minor = (int) key.GetValue("MinorVersion");

						switch (major)
						{
							case 4:
								version = IISVer.IIS4X; //could also be 3.x
								break;
							case 5:
								//this is either 5.0 or 5.1
								if (minor == 0)
                                {
                                    version = IISVer.IIS50;
                                }
                                else
                                {
                                    version = IISVer.IIS51;
                                }
                                break;
                            case 6:
                                version = IISVer.IIS60;
                                break;
                            case 7:
                                version = IISVer.IIS70;
                                break;
                            case 8:
                                version = IISVer.IIS80;
                                break;
                            default:
								version = IISVer.Unknown;
								break;
						}
					}
				}
				catch
				{
					version = IISVer.NO_IIS;
				}
			}

			return version;

		}

		/// <summary>
		/// Unless m_os is set, maps Environment.OSVersion's platform and version numbers to an OS
		/// value. A null result or any combination not listed gives OS.Unknown.
		/// </summary>
		public static OS GetOSType()
		{
			OperatingSystem os = null;
			if (m_os == OS.Undefined)
			{
				try
				{
					os = Environment.OSVersion;
				}
				catch
				{
					
				}

				if (os == null)
				{
					return OS.Unknown;
				}

				switch (os.Platform)
				{
					case PlatformID.Win32Windows:
						int minorVer = os.Version.Minor;
						switch (minorVer)
						{
							case 0:
								return OS.Win95;
							case 10:
                                int rev = os.Version.Revision;
                                if (rev.ToString() == "2222A")
                                {
                                    return OS.Win98Se;
                                }
                                else
                                {
                                    return OS.Win98;
                                }
							case 90:
								return OS.WinMe;
						}
						break;


					// NT 5.0, 5.1 and 5.2 map to Win2000, WinXP and Win2003. Other 5.x minors and
					// majors other than 3 to 6 fall through to Unknown.
					case PlatformID.Win32NT:
						switch (os.Version.Major)
						{
							case 3:
								return OS.WinNT3_51;
							case 4:
								return OS.WinNT4_0;
							case 5:
								if (os.Version.Minor == 0)
								{
									return OS.Win2000;
								}
								else if (os.Version.Minor == 1)
								{
									return OS.WinXP;
								}
                                else if (os.Version.Minor == 2)
                                {
                                    return OS.Win2003;
                                }
								break;
                            case 6:
								// Major 6 is split on the WMI ProductType, where 1 selects client
								// names. Any other value, including the 0 left by a failed WMI
								// query, takes the server branch, so 6.1 gives Win7 on a client
								// and Win2008 otherwise. Minor 3 or higher gives Unknown in both
								// branches.
								if (OperatingSystemInfo.GetInstance().ProductType == 1)
                                {
                                    if (os.Version.Minor == 0) //this is a client
                                    {
                                        return OS.WinVista;
                                    }
                                    else if (os.Version.Minor == 1) //this is a client
                                    {
                                        return OS.Win7;
                                    }
                                    else if (os.Version.Minor == 2) //this is a client
                                    {
                                        return OS.Win8;
                                    }
                                }
                                else
                                {
                                    if (os.Version.Minor < 2)
                                    {
                                        return OS.Win2008;
                                    }
                                    else if (os.Version.Minor == 2)
                                    {
                                        return OS.Win2012;
                                    }
                                }
								break;
						}
						break;
				}

				return OS.Unknown;
			}
			else
			{
				return m_os;
			}
		}

		/// <summary>
		/// Same pattern as GetIEVersion, reading FullInstallVer under the DataAccess key; any
		/// failure returns the empty m_mdacversion.
		/// </summary>
		public static string GetMDACVersion()
		{
			string version = m_mdacversion;
		
			if (m_mdacversion == string.Empty)
			{
				try
				{
					RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\DataAccess");
					if (key != null)
					{
						version = key.GetValue("FullInstallVer").ToString();
					}
				}
				catch(Exception)
				{
				}
			}

			return version;

		}

		/// <summary>
		/// Maps only when m_servicepack is UNKNOWN and the WMI caption is non-empty, showing the
		/// query read at least that far. ServicePackMajorVersion 0 gives NONE, 1 to 9 give SP1 to
		/// SP9, and anything higher gives UNKNOWN.
		/// </summary>
		public static ServicePack GetOSServicePack()
		{
			ServicePack servicepack = m_servicepack;

			if ((m_servicepack == ServicePack.UNKNOWN) && (OperatingSystemInfo.GetInstance().Caption.Length > 0))
			{
				if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 0)
				{
					servicepack = ServicePack.NONE;
				}
				else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 1)
				{
					servicepack = ServicePack.SP1;
				}
				else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 2)
				{
					servicepack = ServicePack.SP2;
				}
				else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 3)
				{
					servicepack = ServicePack.SP3;
				}
                else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 4)
                {
                    servicepack = ServicePack.SP4;
                }
                else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 5)
                {
                    servicepack = ServicePack.SP5;
                }
                else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 6)
                {
                    servicepack = ServicePack.SP6;
                }
                else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 7)
                {
                    servicepack = ServicePack.SP7;
                }
                else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 8)
                {
                    servicepack = ServicePack.SP8;
                }
                else if (OperatingSystemInfo.GetInstance().ServicePackMajorVersion == 9)
                {
                    servicepack = ServicePack.SP9;
                }
                else
				{
					servicepack = ServicePack.UNKNOWN;
				}
			}

			return servicepack;

		}

		/// <summary>
		/// A 64-bit process (IntPtr.Size 8) runs only on 64-bit Windows, so that returns true at
		/// once. A 32-bit process asks IsWow64Process, gated on GetOSType; a failed call or any
		/// exception leaves false.
		/// </summary>
		public static bool Is64BitWindows()
		{
			bool returnFlag = false;
			try
			{
				if (IntPtr.Size == 8)
                {
                    return true;
                }

				OS os = GetOSType();
				if ((int)os > 8)
				{
					bool bIsOS64Bit = false;
					if (IsWow64Process(System.Diagnostics.Process.GetCurrentProcess().Handle, out bIsOS64Bit))
					{
						returnFlag = bIsOS64Bit;
					}
				}
			}
			catch
			{
			}

			return returnFlag;

		}

		/// <summary>
		/// True only when the Metabase value under InetStp\Components is a REG_DWORD reading 1. A
		/// missing key, missing value, other type or exception leaves iMetabaseEnabled at 0 and
		/// returns false.
		/// </summary>
		public static bool ValidateIIS7MetabaseAccess()
		{
			bool returnFlag = true;

			string messageToUser = string.Empty;
			int iMetabaseEnabled = 0;
			try
			{
				int result = 0;
				IntPtr key=IntPtr.Zero;
				int options = KEY_READ;
				if (Is64BitWindows())
				{
					// Opens the 64-bit registry view, so a 32-bit process is not redirected to the
					// WOW6432Node copy of the key.
					options = options | KEY_WOW64_64KEY;
				}
				IntPtr localmachineHandle = new IntPtr(unchecked((int)(LOCALMACHINE)));
				result = RegOpenKeyEx(localmachineHandle, "SOFTWARE\\Microsoft\\InetStp\\Components", 0, options, out key);
				if (result == ERROR_SUCCESS)
				{
					uint size = 1024;
					StringBuilder data = new StringBuilder(1024);
					uint type = 0;
					result = RegQueryValueEx(key, "Metabase", 0, out type, data, ref size);
					if (result == ERROR_SUCCESS && type == REG_DWORD)
					{
						// The DWORD's four bytes land in the first two UTF-16 characters, so
						// data[0] holds its low 16 bits and a stored 1 reads as 1.
						iMetabaseEnabled = data[0];
					}
					RegCloseKey(key);
				}
			}
			catch(Exception)
			{
			}
			if (iMetabaseEnabled != 1)
			{
				returnFlag = false;
			}
			return returnFlag;
		}
	}
}
