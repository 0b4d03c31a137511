/*
 * Declares the Win32 DestroyIcon call from User32 so native icon handles can be released.
 */
using System;
using Autodesk.Connectivity.WebServices;


namespace Connectivity.Explorer.Item
{
    public class PInvoke
    {
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }
}
