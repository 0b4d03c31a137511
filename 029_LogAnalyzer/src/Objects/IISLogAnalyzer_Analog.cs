/*
 * Runs the external analog.exe, kept in a LogAnalyzer folder beside this assembly, over one IIS
 * log and turns its XML output into a LogStatistic. For each call, LaunchAnalog rewrites
 * analog.cfg to name the log and include default.cfg. StartAnalogProcess then starts the
 * executable and polls until it exits or the configured timeout runs out. GetResult reads
 * LogStatisticResult.xml from the same folder and sums request counts per status code from the
 * rep_code report. Every call reuses the same config and result files, so one Analyze must finish
 * before the next begins.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Threading;
using Connectivity.LogStatistics.Objects;
using System.Configuration;

namespace LogAnalyzer.Objects
{
    public class IISLogAnalyzer_Analog : IIISLogAnalyzer
    {
        #region Private members

        private const string AnalogOutputFile = "LogStatisticResult.xml";

        private string m_runningDirectory;
        private string m_analogExecutablePath;
        /// <summary>
        /// A number of seconds. It is overwritten in the constructor, so this initializer has no
        /// effect on its own.
        /// </summary>
        private uint m_timeout = 60; /* seconds */

        #endregion

        #region Constructor

        public IISLogAnalyzer_Analog()
        {
            string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            m_runningDirectory = Path.Combine(strPath, "LogAnalyzer");
            m_analogExecutablePath = Path.Combine(m_runningDirectory, "analog.exe");
            // A failed TryParse sets the out value to 0, so the default has to be set again. A
            // "timeout" of "0" still parses to 0, and then no polling happens before the exit
            // check.
            if(!uint.TryParse(ConfigurationManager.AppSettings["timeout"], out m_timeout))
            {
                m_timeout = 60;
            }
        }

        #endregion

        #region IIISLogAnalyzer Members

        /// <summary>
        /// True when either the LogAnalyzer folder or analog.exe exists.
        /// </summary>
        public bool CanProcess
        {
            get
            {
                return (Directory.Exists(m_runningDirectory) || File.Exists(m_analogExecutablePath));
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the analyzer is unavailable, which Analyzer
        /// treats as "skip this file".
        /// </summary>
        public LogStatistic Analyze(string logFile)
        {
            if (!CanProcess)
            {
                return null;
            }

            return LaunchAnalog(logFile);
        }

        #endregion

        #region Private Methods

        #region LaunchAnalog

        private LogStatistic LaunchAnalog(string logFile)
        {
            string analogConfigPath = Path.Combine(m_runningDirectory, "analog.cfg");
            FileInfo fileInfo;
            if (File.Exists(analogConfigPath))
            {
                fileInfo = new FileInfo(analogConfigPath);
                // The read-only flag is cleared because the StreamWriter below opens the file for
                // overwrite and would fail on a read-only file.
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fileInfo.Attributes = (fileInfo.Attributes & ~FileAttributes.ReadOnly);
                }
            }

            StringBuilder strContentForAnalogCfg = new StringBuilder();
            // The log path is quoted so that paths with spaces stay one LOGFILE argument.
            strContentForAnalogCfg.AppendLine(string.Format("LOGFILE \"{0}\"", logFile));
            strContentForAnalogCfg.AppendLine("CONFIGFILE default.cfg");

            // Passing false truncates any earlier content, so only the current log is named.
            using (StreamWriter writer = new StreamWriter(analogConfigPath, false))
            {
                writer.WriteLine(strContentForAnalogCfg.ToString());             
            }

            return StartAnalogProcess(logFile);
        }

        private LogStatistic StartAnalogProcess(string logFile)
        {
            Process analogProcess = new Process();
            // No arguments are passed.
            analogProcess.StartInfo.FileName = m_analogExecutablePath;
            analogProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            analogProcess.Start();

            // Polls in 100 ms steps up to m_timeout*10 times, so the default 60 seconds gives at
            // most 600 checks.
            for(uint i=0; (i<m_timeout*10)&& (!analogProcess.HasExited); ++i)
            {
                Thread.Sleep(100);
            }

            // A process that exits with a non-zero code is reported through the same
            // TimeoutException as one that is still running.
            if (analogProcess.HasExited && 0 == analogProcess.ExitCode)
            {
                return GetResult();
            }
            else
            {

                throw new TimeoutException(string.Format("Analyze {0} is timeout within {1} seconds.", logFile, m_timeout));
            }
        }

        #endregion

        #region GetResult

        /// <summary>
        /// Finds the root analog-data element and its first report whose name attribute is
        /// rep_code. Each child row of that report yields a status code from the entry named "name"
        /// and a count from the entry named "col_reqs". A row with code 404 and count 12 adds a
        /// StatusRequests of (404, 12) and raises the total by 12.
        /// </summary>
        private LogStatistic GetResult()
        {
            string resultFile = Path.Combine(m_runningDirectory, AnalogOutputFile);
            if(!File.Exists(resultFile))
            {
                throw new FileNotFoundException(string.Format("The result file {0} doesn't exist.", resultFile));
            }

            try
            {
                LogStatistic result = new LogStatistic();
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With no resolver and DTDs ignored, a DOCTYPE in analog's output is skipped
                // rather than fetched or rejected.
                readerSettings.XmlResolver = null;
                readerSettings.DtdProcessing = DtdProcessing.Ignore;  

                XmlDocument analogResult = new XmlDocument();
                using (XmlReader reader = XmlReader.Create(resultFile, readerSettings))
                {
                    analogResult.Load(reader);
                }
                foreach (XmlNode node in analogResult.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element && 0 == string.Compare(node.Name, "analog-data", StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            if (0 == string.Compare(subNode.Name, "report", StringComparison.OrdinalIgnoreCase))
                            {
                                bool found = false;
                                foreach (XmlAttribute attri in subNode.Attributes)
                                {
                                    if (0 == string.Compare(attri.Name, "name", StringComparison.OrdinalIgnoreCase)
                                        && 0 == string.Compare(attri.Value, "rep_code", StringComparison.OrdinalIgnoreCase))
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                if (found)
                                {
                                    /* Get total */
                                    uint total = 0;
                                    foreach (XmlNode tableNode in subNode.ChildNodes)
                                    {
                                        string code = string.Empty;
                                        uint requests = 0;
                                        foreach (XmlNode entryNode in tableNode.ChildNodes)
                                        {
                                            foreach (XmlAttribute attri in entryNode.Attributes)
                                            {
                                                if (0 == string.Compare(attri.Name, "name", StringComparison.OrdinalIgnoreCase)
                                                    && 0 == string.Compare(attri.Value, "col_reqs", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    // A count that does not parse leaves requests at 0,
                                                    // which excludes the row below.
                                                    uint.TryParse(entryNode.InnerText, out requests);
                                                }

                                                if (0 == string.Compare(attri.Name, "name", StringComparison.OrdinalIgnoreCase)
                                                    && 0 == string.Compare(attri.Value, "name", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    code = entryNode.InnerText;
                                                }
                                            }
                                        }

                                        // Rows missing a code, or with a zero count, are neither
                                        // stored nor added to the total.
                                        if (!string.IsNullOrEmpty(code) && requests > 0)
                                        {
                                            result.AddStatusRequests(new StatusRequests()
                                            {
                                                StatusCode = code,
                                                NumberOfRequests = requests
                                            });
                                            total += requests;
                                        }
                                    }

                                    result.TotalRequests = total;
                                    // Stops at the first rep_code report, so any later report is
                                    // not counted.
                                    break;
                                }
                            }
                        }
                    }
                }      

                return result;
            }
            catch(Exception ex)
            {
                // Any parse failure, including ones from the result construction, is reported as
                // InvalidOperationException carrying the file path and original message.
                throw new InvalidOperationException(string.Format("Analyze result file {0} failed. Detail error: {1}", resultFile, ex.Message), ex.InnerException);
            }
        }

        #endregion

        #endregion
    }
}
