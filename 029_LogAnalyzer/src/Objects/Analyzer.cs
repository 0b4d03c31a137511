/*
 * Builds a status-code report for one IIS site over an inclusive date range and saves it as XML.
 * AnalyzeIISLog finds the site's log folder, either from appSettings or by searching the IIS
 * metabase in GetLogFilePath. GetIISLogs then supplies the *.log files whose creation day falls in
 * the range, and each file goes through IISLogAnalyzer_Analog. Results with requests are collected
 * in a StatisticResult, together with the latest creation day seen, and StatisticResultUtil.Save
 * writes it out. Failures in a single file or in the save are logged and absorbed, while metabase
 * and folder errors propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.DirectoryServices;
using System.IO;
using System.Xml.Serialization;
using Connectivity.LogStatistics.Objects;
using Connectivity.LogStatistics.Utils;
using Connectivity.Shared.Logging;

namespace LogAnalyzer.Objects
{
    public class Analyzer
    {
        #region Public methods

        /// <summary>
        /// The metabase lookup runs only when the "logFilePath" setting is absent, because ??
        /// short-circuits, so a configured path skips every site and virtual-directory check.
        /// </summary>
        public void AnalyzeIISLog(string webSite, DateTime startDate, DateTime endDate, string resultXmlFile)
        {
            // Where the IIS metabase cannot be read, appSettings "logFilePath" names the site's log folder.
            string logFilePath = ConfigurationManager.AppSettings["logFilePath"] ?? GetLogFilePath(webSite);
            StatisticResult sri = new StatisticResult();

            IIISLogAnalyzer analyzer = new IISLogAnalyzer_Analog();
            // Stops before any log is read or any result file is written when the analyzer folder
            // and executable are both absent.
            if (!analyzer.CanProcess)
            {
                Logger.LogError("Failed to process analyzing. Make sure LogAnalyzer directory or analog.exe exist.");
                return;
            }

            // Seeding with startDate means the recorded date is never earlier than the range
            // start, even when every log is older or fails.
            DateTime latestCompletedLogDate = startDate;

            // The enumeration is lazy and is not inside the per-file try, so a missing or
            // unreadable folder throws out of this method instead of being logged per file.
            IEnumerable<FileInfo> logs = GetIISLogs(logFilePath, startDate, endDate);

            foreach (FileInfo log in logs)
            {
                try
                {
                    // Tracked before analysis, so a file that later fails or has no requests still
                    // advances the latest completed date.
                    if (log.CreationTime.Date > latestCompletedLogDate)
                    {
                        latestCompletedLogDate = log.CreationTime.Date;
                    }

                    /* Analyze log file */
                    LogStatistic analyzedResult = analyzer.Analyze(log.FullName);
                    // Null comes back when the analyzer cannot run.
                    if (null == analyzedResult)
                    {
                        continue;
                    }

                    /* Update log date */
                    analyzedResult.LogDate = log.CreationTime.Date;

                    /* Check result */
                    if (analyzedResult.TotalRequests == 0)
                    {
                        Logger.LogInformation(string.Format("Failed to get the status report from log file {0}", log.FullName));
                        continue;
                    }

                    /* Keep all results */
                    sri.LogStatistics.Add(analyzedResult);
                }
                catch (Exception ex)
                {
                    Logger.LogError(string.Format("Failed to analyze log file '{0}'. Detail error : '{1}'", log.Name, ex.Message));
                }
            }

            sri.LatestCompletedLogDate = latestCompletedLogDate;

            // With nothing collected, the date becomes the end of the range, replacing the later
            // of startDate and any file's creation day.
            if (sri.LogStatistics.Count == 0)
            {
                sri.LatestCompletedLogDate = endDate.Date;
            }

            // A failed save is only logged, so the caller cannot tell that no result file was
            // written.
            try
            {
                /* Save result */
                StatisticResultUtil.Save(resultXmlFile, sri);
            }
            catch(Exception ex)
            {
                Logger.LogError(string.Format("Failed to save log statistic result to file '{0}'. Detail error : '{1}'", resultXmlFile, ex.Message));
            }       
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Searches the w3svc children for a web server whose ServerComment matches webSite,
        /// ignoring case. It records that site's log folder and LogFilePeriod and checks whether
        /// its ROOT holds the required virtual directory. If several sites match, the last one's
        /// path and period win.
        /// </summary>
        private string GetLogFilePath(string webSite)
        {
            DirectoryEntry w3svcEntry = new DirectoryEntry("IIS://LocalHost/w3svc");
            string logFilePath = string.Empty;
            int logTimelinessPeriod = 0; /* 1: daily, others may not be usable */
            bool isQUANORENServiceInstalled = false;

            foreach (DirectoryEntry site in w3svcEntry.Children)
            {
                if (site.SchemaClassName == "IIsWebServer"
                    && site.Properties["ServerComment"].Value != null
                    && site.Properties["LogFileDirectory"].Value != null
                    && 0 == string.Compare(site.Properties["ServerComment"].Value.ToString(), webSite, true))
                {
                    // A LogFileDirectory of X on the site named 3 gives X\W3SVC3.
                    logFilePath = Path.Combine(site.Properties["LogFileDirectory"].Value.ToString(), "W3SVC" + site.Name);
                    logTimelinessPeriod = int.Parse(site.Properties["LogFilePeriod"].Value.ToString());
                    foreach (DirectoryEntry root in site.Children)
                    {
                        if (0 == string.Compare(root.Name, "ROOT", true))
                        {
                            foreach (DirectoryEntry vdir in root.Children)
                            {
                                // The virtual directory name is compared case-sensitively, unlike
                                // ROOT and the site comment.
                                if (vdir.Name == "AutodeskDM")
                                {
                                    isQUANORENServiceInstalled = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }

            // This check comes first, so an unknown site name also ends here with
            // NotSupportedException, because the flag was never set.
            if (!isQUANORENServiceInstalled)
            {
                throw new NotSupportedException(string.Format("AutodeskDM service is not installed on the web site '{0}'. Please correct the web site name", webSite));
            }

            if (string.IsNullOrEmpty(logFilePath))
            {
                throw new ArgumentException(string.Format("Cannot find the log file path for web site '{0}'. Please correct the web site name", webSite));
            }

            // Only a period of 1 passes, and any other value throws even when the path was found.
            if (logTimelinessPeriod != 1) /* only daily is supported */
            {
                throw new NotSupportedException("Log file period is not supported except daily.");
            }

            return logFilePath;
        }

        /// <summary>
        /// Selects *.log files by creation day, not by file name, including both end days. Because
        /// of yield, the directory is read only when the caller starts iterating.
        /// </summary>
        private IEnumerable<FileInfo> GetIISLogs(string logFilePath, DateTime startDay, DateTime endDay)
        {
            DirectoryInfo logDirInfo = new DirectoryInfo(logFilePath);
            FileInfo[] logFileInfos = logDirInfo.GetFiles("*.log");
            foreach (FileInfo logFileInfo in logFileInfos)
            {
                if (logFileInfo.CreationTime.Date >= startDay.Date && logFileInfo.CreationTime.Date <= endDay.Date)
                {
                    yield return logFileInfo;
                }
            }
        }

        #endregion
    }
}
