/*
 * Console entry point that checks the four arguments before calling Analyzer.AnalyzeIISLog. It
 * requires a site name, start and end dates in yyyyMMdd format, and a result path ending in .xml.
 * Every rejected input is logged and ends the run, and any exception from the analysis is logged
 * rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using LogAnalyzer.Objects;
using Connectivity.Shared.Logging;

namespace LogAnalyzer
{
    class Program
    {
        static void Main(string[] args)
        {
            Logger.LogInformation(string.Format("Start to analyze log on {0}", DateTime.Now.ToShortDateString()));

            if (args.Length != 4)
            {
                Logger.LogError("USAGE: LogAnalyzer.exe <WebSite> <StartDate> <EndDate> <ResultXmlFile>");
                return;
            }

            Dictionary<int, string> invalidArgs = new Dictionary<int, string>();

            StringBuilder argsInput = new StringBuilder();
            // Each argument is trimmed only for the emptiness check and the log line, and the
            // untrimmed values are used afterwards.
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].Trim();
                argsInput.Append(arg);
                argsInput.Append(" ");
                if (string.IsNullOrEmpty(arg))
                {
                    // The key is the zero-based position, so a blank first argument is reported as
                    // 0.
                    invalidArgs.Add(i, arg);
                }
            }

            Logger.LogInformation(string.Format("The input argument is '{0}'", argsInput.ToString().Trim()));

            if (invalidArgs.Keys.Count > 0)
            {
                string errorMsg = "The {0} of 4 argument is empty";
                foreach (int i in invalidArgs.Keys)
                {
                    Logger.LogError(string.Format(errorMsg, i));
                }

                return;
            }

            string webSite = args[0];
            DateTime startDate = DateTime.MinValue;
            DateTime endDate = DateTime.Now;

            try
            {
                // InvariantCulture with an exact format accepts only eight digits, such as
                // 20240131-style input, and gives a midnight time that AnalyzeIISLog compares by
                // date.
                startDate = DateTime.ParseExact(args[1], "yyyyMMdd", CultureInfo.InvariantCulture);
                endDate = DateTime.ParseExact(args[2], "yyyyMMdd", CultureInfo.InvariantCulture);
                // Equal dates pass, giving a one-day range.
                if (startDate.Date > endDate.Date)
                {
                    Logger.LogError(string.Format("StartDate shoud be smaller than EndDate.")); 
                    return;
                }
            }
            catch
            {
                Logger.LogError(string.Format("StartDate or EndDate has bad format. Please use yyyyMMdd"));
                return;
            }

            string resultXmlFile = args[3];

            // Only the file extension is checked, and the folder is not validated here.
            if (!resultXmlFile.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                Logger.LogError("Cannot save to other type of file except xml.");
                return;
            }

            try
            {
                Analyzer analyzer = new Analyzer();
                analyzer.AnalyzeIISLog(webSite, startDate, endDate, resultXmlFile);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
    }
}
