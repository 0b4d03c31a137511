/*
 * Decides whether a host name or file path points at another machine, and turns drive-letter paths
 * into the network or substituted paths behind them. IsPathRemote cuts a path down to its root. It
 * then reads the server from a UNC root, or asks the OS what a drive letter maps to, with a WMI
 * lookup of mapped network drives as fallback, and ends in IsLocalMachine, which compares DNS
 * addresses. GetResolvedPath needs IsPathRootedAndValid first, then tries UnmapDrive and the
 * private QueryDosDevice helper, recursing while the target is itself a drive path. All members
 * are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net;
using Autodesk.Connectivity.WebServices;
using Autodesk.Connectivity.WebServices.Services;
using Autodesk.Connectivity.WebServicesTools;
using Autodesk.Connectivity.WebServices.Content;
using Autodesk.DataManagement.Client.Framework.Vault;
using Autodesk.DataManagement.Client.Framework.Vault.Jobs;
using Autodesk.DataManagement.Client.Framework.Vault.File;
using Autodesk.DataManagement.Client.Framework.Vault.Settings;
using Autodesk.DataManagement.Client.Framework.Vault.Events;
using System.Collections;

namespace VaultBCP
{
    public sealed class PermissionsUtil
    {
        private PermissionsUtil() { }

        public static bool IsLocalMachine(string machineName)
        {
            if (string.Compare(machineName, "localhost", true) == 0) return true;
            if (string.Compare(machineName, "127.0.0.1") == 0) return true;

            ArrayList machIpAddrs = new ArrayList();

            try
            {
                IPHostEntry host = Dns.GetHostEntry(machineName);
                foreach (IPAddress ip in host.AddressList)
                {
                    string ipString = ip.ToString();
                    machIpAddrs.Add(ipString);
                }

                IPHostEntry local = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in local.AddressList)
                {
                    string ipString = ip.ToString();
                    if (machIpAddrs.Contains(ipString))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        public static bool IsPathRemote(string path)
        {
            // An empty path, or one with no root such as "a\b", counts as local.
            if (path == null || path.Length == 0) return false;
            path = System.IO.Path.GetPathRoot(path);
            if (path == null || path.Length == 0) return false;

            // For a UNC root such as "\\srv\share" the server part "srv" is cut out; the path is
            // remote unless IsLocalMachine recognises that server.
            if (path.StartsWith(@"\\"))
            {
                string uncServer = path.Substring(2);
                int firstSlash = uncServer.IndexOf(@"\");
                if (firstSlash != -1)
                {
                    uncServer = uncServer.Substring(0, firstSlash);
                }
                return !IsLocalMachine(uncServer);
            }

            string driveLetter = path;
            string suffix = path.Remove(0, driveLetter.Length).Trim();
            // A root such as "C:" has no backslash, so GetFullPath expands it (e.g. to the current
            // folder on C) before the text up to the first backslash, "C:", is kept.
            if (path.Length < 3)
            {
                driveLetter = System.IO.Path.GetFullPath(path);
            }
            driveLetter = driveLetter.Substring(0, driveLetter.IndexOf("\\"));
            string uncPath;
            int result = Connectivity.Common.Windows.Api.QueryDosDevice(driveLetter, out uncPath);
            if (result > 0) uncPath = uncPath.Substring(0, result - 2);
            // A target starting with the eight-character prefix \??\UNC\ is a redirected network
            // path; the server name up to the next backslash is checked as in the UNC case.
            if (uncPath.StartsWith(@"\??\UNC\"))
            {
                string uncServer = uncPath.Substring(8);
                int firstSlash = uncServer.IndexOf(@"\");
                if (firstSlash != -1)
                {
                    uncServer = uncServer.Substring(0, firstSlash);
                }
                return !IsLocalMachine(uncServer);
            }
            else
            {
                // Otherwise the letter is looked up among WMI network drives (DriveType 4). On a
                // match the method recurses with the provider's share path, so the UNC branch
                // decides; a drive not listed there counts as local.
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT DeviceID, ProviderName FROM Win32_LogicalDisk WHERE DriveType = 4");
                foreach (ManagementObject mo in mos.Get())
                {
                    string driveMap = mo["DeviceID"].ToString();
                    if (string.Compare(driveLetter, driveMap, true) == 0)
                    {
                        string shareName = mo["ProviderName"].ToString().Trim();
                        path = System.IO.Path.Combine(shareName, suffix);
                        return IsPathRemote(path);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts only rooted paths already in full canonical form: after forward slashes become
        /// backslashes, the path must equal its own GetFullPath, ignoring case. "C:\a\..\b" fails
        /// because it expands to "C:\b", and input that makes GetFullPath throw gives false.
        /// </summary>
        public static bool IsPathRootedAndValid(string path)
        {
            if (path == null || path.Length == 0) return false;
            path = path.Replace("/", "\\");

            try
            {
                if (System.IO.Path.IsPathRooted(path) &&
                    (string.Compare(path, System.IO.Path.GetFullPath(path), true) == 0))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the path to a networked drive, given that the drive has been mapped to the UNC path of the network
        /// resource.  This function will return string.Empty if the drive mapping does not exist
        /// </summary>
        /// <param name="mappedDrive"></param>
        /// <returns></returns>
        public static string UnmapDrive(string mappedDrive)
        {
            // Any WMI failure is swallowed, so a query error looks the same as an unmapped drive.
            // The name must match a DeviceID such as "Z:" with no trailing backslash, and a drive
            // whose ProviderName is null is skipped.
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT DeviceID, ProviderName FROM Win32_LogicalDisk WHERE DriveType = 4");
                foreach (ManagementObject mo in mos.Get())
                {
                    string driveMap = mo["DeviceID"].ToString();
                    if ((string.Compare(mappedDrive, driveMap, true) == 0) && (mo["ProviderName"] != null))
                        return mo["ProviderName"].ToString();
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns string.Empty for any path that is not rooted and canonical. Example: with Z:
        /// mapped to \\srv\share, "Z:\docs\a.txt" splits into root "Z:\" and suffix "docs\a.txt",
        /// and the result is "\\srv\share\docs\a.txt".
        /// </summary>
        public static string GetResolvedPath(string path)
        {
            if (!IsPathRootedAndValid(path)) return string.Empty;
            string absolutePath = System.IO.Path.GetFullPath(path);

            string driveLetter = System.IO.Path.GetPathRoot(absolutePath);
            if ((driveLetter == null) || (driveLetter.Length == 0)) return string.Empty;
            string suffix = absolutePath.Substring(driveLetter.Length);
            // A UNC path is returned as is; a bare "\\" root names no server and gives
            // string.Empty.
            if (driveLetter.StartsWith(@"\\"))
            {
                if (driveLetter.Length == 2)
                {
                    return string.Empty;
                }
                return absolutePath;
            }
            driveLetter = driveLetter.Substring(0, driveLetter.IndexOf(@"\"));
            string mappedDrive = UnmapDrive(driveLetter);
            if ((mappedDrive != null) && (mappedDrive != string.Empty))
            {
                // A mapping that is not itself UNC is resolved again, so a chain of drive mappings
                // ends in a network path.
                if (mappedDrive.StartsWith(@"\\"))
                {
                    return System.IO.Path.Combine(mappedDrive, suffix);
                }
                else
                {
                    return GetResolvedPath(System.IO.Path.Combine(mappedDrive, suffix));
                }
            }
            // Drives that WMI does not list are looked up as DOS devices. Only the first target is
            // used, and it is lowercased, so that part of the returned path comes back in lower
            // case.
            string[] result = QueryDosDevice(driveLetter);
            if (result != null && result.Length > 0)
            {
                string dosDevice = result[0].ToLower();
                string resultPath = string.Empty;
                if (dosDevice.StartsWith(@"\??\UNC\".ToLower()))
                {
                    resultPath = System.IO.Path.Combine(
                            System.IO.Path.GetFullPath(@"\\" +
                            dosDevice.Substring(@"\??\UNC\".Length)),
                            suffix);
                    return resultPath;
                }
                else if (dosDevice.StartsWith(@"\??\".ToLower()))
                {
                    resultPath = System.IO.Path.Combine(
                            System.IO.Path.GetFullPath(
                            dosDevice.Substring(@"\??\".Length)), suffix);
                    return GetResolvedPath(resultPath);
                }
            }
            // When nothing maps the drive, the input is returned unchanged.
            return path;
        }

        /// <summary>
        /// Splits the native result on null characters, since one device can map to several
        /// targets, and returns null when the lookup fails. It retries only while the last Win32
        /// error is 122 and the counter stays below 8192.
        /// </summary>
        private static string[] QueryDosDevice(string deviceName)
        {
            string[] result = null;
            int bufferSize = 256;
            int actualSize = 1;
            string buffer = null;
            while (actualSize >= 0 && bufferSize < 8192)
            {
                actualSize = Connectivity.Common.Windows.Api.QueryDosDevice(deviceName,
                            out buffer);
                if (actualSize > 0)
                {
                    buffer = buffer.Substring(0, actualSize - 2);
                    result = buffer.Split(new char[] { '\0' });
                    return result;
                }
                else
                {
                    // the buffer is too small with 122.
                    // other error.
                    if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() != 122)
                        break;

                    bufferSize *= 2;

                }
            }
            // couldn't resolve
            return result;
        }
    }
}
