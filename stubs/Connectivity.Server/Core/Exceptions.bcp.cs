// Stand-in for the server core's Connectivity.Core.Exceptions (see Exceptions.cs): the server's error log.
using System;
using System.Diagnostics;

namespace Connectivity.Core.Exceptions
{
    public partial class EncodableException
    {
        /// <summary>Writes an error to the server's log: the trace listeners of the program that loaded the
        /// server core; a program that added none gets it on its standard error.</summary>
        public static void WriteLogError(string message, Exception ex)
        {
            Trace.WriteLine(message);
            if (Trace.Listeners.Count == 0 || (Trace.Listeners.Count == 1 && Trace.Listeners[0] is DefaultTraceListener))
                Console.Error.WriteLine(message);
        }
    }
}
