// Stand-in for Connectivity.Shared.Logging.Logger, the product's shared logger (its assembly is not in
// the tree), with the calls of 029_LogAnalyzer and 023_ConnectivityWebClientFramework. Each call is
// written at once through System.Diagnostics.Trace, so the program's config file chooses where it
// goes (<system.diagnostics><trace> listeners).
using System;
using System.Diagnostics;

namespace Connectivity.Shared.Logging
{
    public static class Logger
    {
        public static void LogInformation(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void LogError(string message)
        {
            Trace.TraceError(message);
        }

        public static void LogError(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }

        public static void LogError(Exception exception, string message)
        {
            Trace.TraceError(message + Environment.NewLine + exception);
        }
    }
}
