// Stand-in for the shared library Connectivity.Common that the server's programs load: the request
// runtime's start and the Windows API declarations (Connectivity.Common.Windows.Api).
using System.Runtime.InteropServices;

namespace Connectivity.Common
{
    /// <summary>The request runtime of a program: started once with the program's arguments.</summary>
    public static partial class RequestRuntimeManager
    {
        public static string[] Arguments { get; private set; }

        public static bool Initialized { get; private set; }

        public static void Initialize(string[] args, object settings, object host)
        {
            Arguments = args ?? new string[0];
            Initialized = true;
        }
    }
}

namespace Connectivity.Common.Windows
{
    /// <summary>Windows API calls (kernel32). They exist on Windows only.</summary>
    public static partial class Api
    {
        /// <summary>The MS-DOS device name's target(s), NUL separated; the length written, 0 on failure.</summary>
        public static int QueryDosDevice(string deviceName, out string targetPath)
        {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder(8192);
            int length = QueryDosDeviceW(deviceName, buffer, buffer.Capacity);
            targetPath = buffer.ToString(0, System.Math.Max(0, System.Math.Min(length, buffer.Length)));
            return length;
        }

        [DllImport("kernel32.dll", EntryPoint = "QueryDosDeviceW", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern int QueryDosDeviceW(string lpDeviceName, System.Text.StringBuilder lpTargetPath, int ucchMax);
    }
}

namespace Connectivity.Common.Objects { static class NamespaceMarker { } }
