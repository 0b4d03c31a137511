using System;
using Microsoft.Win32;
using System.Collections;

namespace TalnoVel
{
	/// <summary>
	/// Summary description for RegistryUtil.
	/// </summary>
	/// 
	// Utility class that enables you to easily get, set, delete entries and determine if exist
	// in the registry.
	public class RegistryUtil
	{
		// Enum RegKey that allows you to specify which registry root key you want to interact with
		public enum Root {CURRENTUSER=1, LOCALMACHINE, CLASSESROOT, USERS, PERFORMANCEDATA, CURRENTCONFIG, DYNDATA};
		/// <summary>
		/// Returns null for an unlisted value, and every caller except DeleteTree then dereferences
		/// it.
		/// </summary>
		static private RegistryKey GetRoot(Root registryRoot)
		{
			switch(registryRoot)
			{
				case Root.CURRENTUSER:
					return Registry.CurrentUser;
				case Root.LOCALMACHINE:
					return Registry.LocalMachine;
				case Root.CLASSESROOT:
					return Registry.ClassesRoot;
				case Root.USERS:
					return Registry.Users;
				case Root.PERFORMANCEDATA:
					return Registry.PerformanceData;
				case Root.CURRENTCONFIG:
					return Registry.CurrentConfig;
				case Root.DYNDATA:
					return Registry.DynData;
				default:
					return null;
			}	
		}

        // Gets an object that represents the value of the registry key in question
        // Use this function is you don't know the specific type
        static public object GetValue(Root registryRoot, string subKeyPath, string keyName)
        {
            RegistryKey baseKey = GetRoot(registryRoot);
        
            // OpenSubKey opens read-only and yields null when the path is absent, so a missing key
            // reads as a null value rather than an exception.
            RegistryKey subKey = baseKey.OpenSubKey(subKeyPath);
            if (subKey != null)
            {
                object value = subKey.GetValue(keyName);
                subKey.Close();
                return value;
            }
            return null;
        }

        static public bool IsRegKeyExist(Root registryRoot, string subKeyPath)
        {
            RegistryKey baseKey = GetRoot(registryRoot);

            RegistryKey subKey = baseKey.OpenSubKey(subKeyPath);
            if (subKey == null)
            {
                return false;
            }
            subKey.Close();
            return true;
        }

        // Sets an object that represents the value of the registry key in question
        // Use this function is you don't know the specific type
        static public void SetValue(Root registryRoot, string subKeyPath, string keyName, object value)
        {
            RegistryKey baseKey = GetRoot(registryRoot);

            // CreateSubKey opens an existing key for writing or creates the whole path, so setting
            // a value can create empty parent keys.
            RegistryKey subKey = baseKey.CreateSubKey(subKeyPath);
            if (subKey != null)
            {
                subKey.SetValue(keyName, value);
                subKey.Close();
            }
        }
		
		
        static public bool SubKeyExists(Root registryRoot, string subKeyPath)
        {
            RegistryKey baseKey = GetRoot(registryRoot);
			
            RegistryKey subKey = baseKey.OpenSubKey(subKeyPath);
            bool returnValue = subKey != null;
            if (subKey != null)
            {
                subKey.Close();
            }
            return returnValue;
        }
		
		
        static public bool ValueExists(Root registryRoot, string subKeyPath, string keyName)
        {
            RegistryKey baseKey = GetRoot(registryRoot);
			
            RegistryKey subKey = baseKey.OpenSubKey(subKeyPath);
            bool returnValue = false;
            if(subKey != null)
            {
                // Names are compared case-sensitively here, although registry value names
                // themselves are not case-sensitive.
                ArrayList names = new ArrayList(subKey.GetValueNames());
                subKey.Close();
                if(names.Contains(keyName))
                {
                    returnValue = true;;
                }
                else
                {
                    returnValue = false;
                }
			
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }
        static public bool GetBoolValue(Root registryRoot, string subKeyPath, string keyName)
        {
            // A missing value becomes null, which Convert.ToBoolean turns into false.
            return Convert.ToBoolean(GetValue(registryRoot, subKeyPath, keyName));
        }
        static public int GetIntValue(Root registryRoot, string subKeyPath, string keyName)
        {
            // An unboxing cast: a missing value (null) or a non-DWORD value throws rather than
            // returning 0.
            return (int) GetValue(registryRoot, subKeyPath, keyName);
        }
		
        static public string GetStringValue(Root registryRoot, string subKeyPath, string keyName)
        {
            return (string) GetValue(registryRoot, subKeyPath, keyName);
        }

        static public byte[] GetBinaryValue(Root registryRoot, string subKeyPath, string keyName)
        {
            System.Array registryArray = (System.Array)GetValue(registryRoot, subKeyPath, keyName);
            byte[] value = null;
            // A missing value returns null; an empty array also returns
            // null, not a zero-length array.
            if(registryArray != null && registryArray.Length > 0)
            {
                value = new byte[registryArray.Length];
                registryArray.CopyTo(value, 0);
            }
            return value;	
        }
		
        static public void DeleteValue(Root registryRoot, string subKeyPath, string keyName)
        {
            RegistryKey baseKey = GetRoot(registryRoot);
            
            // CreateSubKey is used even for a delete, so a missing path gets created; the value
            // deletion itself ignores a missing name.
            RegistryKey subKey = baseKey.CreateSubKey(subKeyPath); 
            if(subKey != null)
            {
                subKey.DeleteValue(keyName, false);
                subKey.Close();
            }
        }
		
		/// <summary>
		/// Deletes a registry tree
		/// </summary>
		static public bool DeleteTree(Root registryRoot, string subKeyPath)
		{
			RegistryKey baseKey = GetRoot(registryRoot);
			if(baseKey != null)
			{
				try
				{
					// Removes the key and all its subkeys; any failure, including a missing path,
					// is reported as false.
					baseKey.DeleteSubKeyTree(subKeyPath);
				}
				// Error attempting the delete.
				catch(Exception)
				{
					return false;
				}
				// Indicate that we should close the registry.
				finally
				{
					// Closes the shared static root key, not a subkey opened here.
					baseKey.Close();
				}

			}
			return true;
		}
	}
}
