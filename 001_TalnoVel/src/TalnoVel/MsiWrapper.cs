using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TalnoVel
{
	/// <summary>
	/// Windows Installer and system-folder calls used by BSInstall.
	/// </summary>
	public class MsiWrapper
	{
		private const int INSTALLSTATE_DEFAULT = 5;	// installed for the current user or the machine
		private const int ERROR_SUCCESS = 0;

		private MsiWrapper()
		{
		}

		[DllImport("msi.dll", CharSet = CharSet.Unicode)]
		private static extern int MsiQueryProductState(string szProduct);

		[DllImport("msi.dll", CharSet = CharSet.Unicode)]
		private static extern int MsiGetPatchInfo(string szPatch, string szAttribute, StringBuilder lpValueBuf, ref int pcchValueBuf);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern int GetWindowsDirectory(StringBuilder lpBuffer, int uSize);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern int GetSystemDirectory(StringBuilder lpBuffer, int uSize);

		/// <summary>
		/// True when one of the product codes (separated by ';' or ',') is installed.
		/// </summary>
		public static bool IsProductInstalled(string productCodes)
		{
			foreach (string code in productCodes.Split(';', ','))
			{
				if (code.Trim().Length > 0 && MsiQueryProductState(code.Trim()) == INSTALLSTATE_DEFAULT)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when one of the patch codes (separated by ';' or ',') is applied on this machine.
		/// </summary>
		public static bool IsPatchInstalled(string patchList)
		{
			foreach (string code in patchList.Split(';', ','))
			{
				if (code.Trim().Length > 0)
				{
					StringBuilder value = new StringBuilder(1024);
					int size = value.Capacity;
					if (MsiGetPatchInfo(code.Trim(), "LocalPackage", value, ref size) == ERROR_SUCCESS)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
