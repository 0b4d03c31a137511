using System;
using System.Collections;

namespace TalnoVel
{
	/// <summary>
	/// Singleton class holding succesfful command line arguments
	/// </summary>
	public class Arguments
	{
		/// <summary>
		/// The argument storage.
		/// </summary>
		private Hashtable m_Args = new Hashtable();

		/// <summary>
		/// This class is a singleton  
		/// </summary>
		private Arguments()
		{
            #region Singleton Implementation

			// Read commandline arguments
            int x = 0;
			// Element 0 of Environment.GetCommandLineArgs is the program path, so only elements
			// from the second one on are read as KEY=VALUE pairs.
			string[] cmdLineArgs = Environment.GetCommandLineArgs();
			foreach(string arg in cmdLineArgs)
			{
				x++;
				if(x >= 2)
				{
					// The split is at the first '=', so a value may contain further '=' signs. An
					// argument that starts with '=' or has none is ignored.
					int splitpoint = arg.IndexOf("=");
					if(splitpoint > 0)
					{
						string key = arg.Substring(0, splitpoint);
						string value = arg.Substring(splitpoint + 1);
						// Keys from the command line are upper-cased, but registry value names and
						// ini lookups are stored as they are. A lookup finds a command line key
						// only when it is written in upper case.
						Add(key.ToUpper(), value);
					}
				}
			}

            // augment parameter from registry, the arguments from commandline
            // takes high priority than values from registry (since argument is
            // already in m_args).
            GetAugumentFromRegistry();

            // fix the parameter value after all augmentation are done.
            SetDefaultParameterValue();

            #endregion
		}

        /// <summary>
        /// Runs after the registry merge, so the default applies only when no source gave a port
        /// that parses as an integer.
        /// </summary>
        private void SetDefaultParameterValue()
        {
            // default iisport
            try
            {
                // GetValue may read the ini file here. A missing or empty value makes
                // Convert.ToInt32 throw, and so do text such as "abc" and values past Int32 range,
                // and each of these falls back to "80".
                Convert.ToInt32(GetValue(String.Empty, "IISPORTNUMBER"));
            }
            catch (Exception)
            {
                SetValue("IISPORTNUMBER", "80");
            }
        }

        /// <summary>
        /// Returns true when the install key for the current version exists, even if no value is
        /// copied from it. Any exception gives false, and values copied before the exception stay
        /// in place.
        /// </summary>
        private bool GetAugumentFromRegistry()
        {
            bool status = false; // The function returns whether it modifies anything.

            try
            {
                string curversion = RegistryUtil.GetStringValue(RegistryUtil.Root.LOCALMACHINE, @"SOFTWARE\Autodesk\PLM\", "CurVersion");
                // An empty CurVersion still gives a usable path, with an empty segment between the
                // two separators.
                string subkey_parameter = string.Format(@"SOFTWARE\Autodesk\PLM\{0}\Install", curversion);
                Microsoft.Win32.RegistryKey installsubkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey_parameter);
                if (installsubkey != null)
                {
                    // if there is valid parameters in registry, it is definitely an upgrade.
                    status = true;

                    string[] installvaluenames = installsubkey.GetValueNames();
                    for (int ii = 0; ii < installvaluenames.Length; ii++)
                    {
                        // if existing value is empty, we add it in.
                        if (String.IsNullOrEmpty(this.GetValue(null, installvaluenames[ii])))
                        {
                            // The cast throws for a value that is not a string, such as a DWORD.
                            // The catch then stops the rest of the merge.
                            string v = (string)installsubkey.GetValue(installvaluenames[ii]);
                            this.Add(installvaluenames[ii], v);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return status;
        }
        
		// Static public instance
		public static Arguments Instance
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

		/// <summary>
		/// Adds new key value pair to the old key value pairs
		/// </summary>
		/// <param name="key"></param>
		/// <param name="arg"></param>
		public void Add(string key, string arg) 
		{
			// If key exists then replace value of key with new value else add key and it's value
			if(KeyExists(key))
			{
				// Hashtable keys compare case-sensitively, so "Port" and "PORT" are separate
				// entries.
				m_Args[key] = arg;
			}
			else
			{
				m_Args.Add(key, arg);
			}
		}

		/// <summary>
		/// Gets value from key
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public string GetValue(string section, string key) 
		{
			// if section is empty, then set parameter to be in [BOOTSTRAP] section and the key to have no section.
			string value = string.Empty;
			// A null or empty section means the key is stored bare and the ini lookup uses the
			// BOOTSTRAP section. Any other section is joined straight onto the key with no
			// separator, for example "DB" + "USER" gives "DBUSER".
			if(section == string.Empty || section == null)
			{
				value = key;
				section = "BOOTSTRAP";
			}
			else
			{
				value = section + key;
			}

			if(KeyExists(value))
			{
                // A value found here is returned even if it is empty. The ini fallback runs only
                // when the key is absent.
                return (m_Args[value]) as string;
			}
            else
            {
                // last try, let's look it from ini file
                string iniValue = IniFile.Instance.ReadData(section, key);
                // Only non-empty ini values are cached. An empty result is read from the file
                // again on the next call.
                if (iniValue != string.Empty)
                {
                    this.Add(value, iniValue);                    
                }
                return iniValue;
            }
		}

        /// <summary>
        /// Set the value of a particular argument
        /// </summary>
        /// <param name="key"></param>
        /// <param name="newValue"></param>
        public void SetValue(string key, string newValue)
        {
            // modify the value of an existing key, if it doesn't exist create one
            if (KeyExists(key))
            {
                m_Args[key] = newValue;
            }
            else
            {
                m_Args.Add(key, newValue);
            }
        }

        /// <summary>
        /// Given a simulated list name, searches a namelist in ini file, 
        /// return the namelist stored in that section.
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public string GetList(string section)
        {
            // A null key is passed to ReadData, which here returns the whole named section as one
            // string.
            return IniFile.Instance.ReadData(section, null);
        }
		
		/// <summary>
		/// Checks whether key exists
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public bool KeyExists(string key) 
		{
			return m_Args.ContainsKey(key);
		}


        /// <summary>
        /// Creates a command line string to be passe into children install processes.
        /// </summary>
        /// <returns></returns>
        public string CreateCmdLineString()
        {
            // skip the first one since it's the exe itself.
            int x = 0;
            string cmdLine = string.Empty; 
            // The raw arguments are joined again with single spaces, so quoting around values that
            // contain spaces is not kept. The result starts with a space when any argument exists.
            string[] cmdLineArgs = Environment.GetCommandLineArgs();
            foreach (string arg in cmdLineArgs)
            {
                // there needs to be a space between parameters
                if (x >= 1)
                {
                    cmdLine = cmdLine + " " + arg;
                }
                x++;
            }
            return cmdLine;
        }


        /// <summary>
        /// Scan a string, for every argument string in asterisksout, it replace it will equivilence number of asterisks.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="asterisksout"></param>
        /// <returns></returns>
        public string AsterisksOutArgs(string message, ArrayList asterisksout)
        {
            // With no secrets the message comes back unchanged. Otherwise each secret in turn is
            // replaced by as many asterisks as it has characters, for example "pw=abc" becomes
            // "pw=***".
            if (asterisksout.Count == 0)
            {
                return message;
            }

            string tmpMessage = message;
            string retMessage = string.Empty;

            foreach(string asterisksString in asterisksout)
            {
                string asterisksString1 = string.Empty;

                for(int ii=0; ii < asterisksString.Length; ii++)
                {
                    asterisksString1 += "*"; 
                }
                // Each replacement works on the output of the one before, so the order of the list
                // matters when secrets overlap.
                retMessage = tmpMessage.Replace(asterisksString, asterisksString1);
                tmpMessage = retMessage;
            }


            return retMessage;
        }



        /// <summary>
        /// The singleton storage. 
        /// </summary>
        private static Arguments m_instance = new Arguments();
	}
}
