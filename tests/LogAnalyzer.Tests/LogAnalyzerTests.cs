/*
 * Tests LogAnalyzer.exe end to end. Each test writes small W3C logs into a temporary folder and a
 * config naming that folder and a timeout. It then runs the program's entry point in a new
 * AppDomain and reads back the result XML and the traced text. Log builds each file line by line,
 * and WriteLog dates it through its creation and write times. Run makes a fresh config and domain
 * for every call and always unloads the domain, so no run sees another's settings or trace
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Connectivity.LogStatistics.Objects;
using Connectivity.LogStatistics.Utils;
using Xunit;

namespace LogAnalyzer.Tests
{
    /// <summary>
    /// Runs LogAnalyzer.exe's Main in a new application domain whose config names a log folder of
    /// W3C logs made by the test (in place of the IIS metabase) and the analog timeout.
    /// </summary>
    public class LogAnalyzerTests : IDisposable
    {
        /// <summary>
        /// Fourteen fields; every request line in Log supplies them in this order, with sc-status
        /// twelfth.
        /// </summary>
        const string Fields = "#Fields: date time s-sitename s-ip cs-method cs-uri-stem cs-uri-query s-port cs-username c-ip cs(User-Agent) sc-status sc-substatus sc-win32-status";

        readonly string m_folder = Path.Combine(Path.GetTempPath(), "loganalyzer-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Logs go in a W3SVC1 subfolder; the result file sits beside it, outside the log folder.
        /// </summary>
        string LogFolder { get { return Path.Combine(m_folder, "W3SVC1"); } }
        string ResultFile { get { return Path.Combine(m_folder, "result.xml"); } }

        public LogAnalyzerTests()
        {
            Directory.CreateDirectory(LogFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// A daily log whose creation date is the given day (under Mono a file's creation time is
        /// the older of its change and modification times).
        /// </summary>
        void Log(string name, DateTime day, params int[] statusCodes)
        {
            var lines = new List<string> { "#Software: Microsoft Internet Information Services 6.0", "#Version: 1.0", Fields };
            // The seconds come from each code's index, so codes 200 and 500 give lines at 10:00:00
            // and 10:00:01; fields are space-separated, hence the one-word user agent.
            lines.AddRange(statusCodes.Select((code, i) => day.ToString("yyyy-MM-dd") + " 10:00:" + i.ToString("00")
                + " W3SVC1 127.0.0.1 POST /AutodeskDM/Services/DocumentService.asmx - 80 - 127.0.0.1 Agent " + code + " 0 0"));
            WriteLog(name, day, string.Join(Environment.NewLine, lines));
        }

        void WriteLog(string name, DateTime day, string text)
        {
            string path = Path.Combine(LogFolder, name);
            File.WriteAllText(path, text);
            // Hour 23 keeps both times within the given day; setting both puts the older of them
            // on that day under Mono too.
            File.SetCreationTime(path, day.AddHours(23));
            File.SetLastWriteTime(path, day.AddHours(23));
        }

        string Run(string timeout, params string[] args)
        {
            string config = Path.Combine(m_folder, "LogAnalyzer.exe.config");
            File.WriteAllText(config, "<configuration><appSettings><add key='timeout' value='" + timeout + "' />"
                + "<add key='logFilePath' value='" + LogFolder + "' /></appSettings></configuration>");
            // The same base folder lets the program's assemblies load; ConfigurationFile makes the
            // new domain read the config just written.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            var domain = AppDomain.CreateDomain("loganalyzer-test", null, setup);
            try
            {
                // MainRunner derives from MarshalByRefObject, so this is a proxy and Run executes
                // inside the new domain.
                var runner = (MainRunner)domain.CreateInstanceAndUnwrap(typeof(MainRunner).Assembly.FullName, typeof(MainRunner).FullName);
                return runner.Run(args);
            }
            finally
            {
                // Unloading drops the domain's trace listener and config, so the next run starts
                // clean.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void ValidRun_WritesOneStatisticPerDayInTheWindow()
        {
            var day = new DateTime(2024, 3, 1);
            Log("ex240301.log", day, 200, 200, 500, 404);
            Log("ex240302.log", day.AddDays(1), 200, 401, 401);
            // Empty and non-log files yield no statistic, but each is logged as a failure.
            WriteLog("ex240303.log", day.AddDays(2), string.Empty);
            Log("ex240304.log", day.AddDays(3), 304);
            WriteLog("ex240305.log", day.AddDays(4), "this is no W3C log\n\u0001\u0002");
            // The window goes by creation date, not by the date in the name.
            Log("ex240303b.log", day.AddDays(7), 200);
            Log("ex240229.log", day.AddDays(-1), 200);

            // The arguments are site name, start date, end date and result path, with a timeout of
            // 60.
            string log = Run("60", "Default Web Site", "20240301", "20240305", ResultFile);

            var result = StatisticResultUtil.Load(ResultFile);
            var days = result.LogStatistics.OrderBy(s => s.LogDate).ToList();
            // Only the three days whose files held requests get a statistic.
            Assert.Equal(new[] { day, day.AddDays(1), day.AddDays(3) }, days.Select(s => s.LogDate));
            Assert.Equal(new uint[] { 4, 3, 1 }, days.Select(s => s.TotalRequests));
            Assert.Equal(2u, days[0].GetRequestsByStatus("200 OK").NumberOfRequests);
            Assert.Equal(1u, days[0].GetRequestsByStatus("404 Not Found").NumberOfRequests);
            Assert.Equal(1u, days[0].GetRequestsByStatus("500 Internal Server Error").NumberOfRequests);
            Assert.Equal(2u, days[1].GetRequestsByStatus("401 Unauthorized").NumberOfRequests);
            Assert.Equal(1u, days[2].GetRequestsByStatus("304 Not Modified").NumberOfRequests);
            // The newest day seen counts as completed, even when its file gave nothing.
            Assert.Equal(day.AddDays(4), result.LatestCompletedLogDate);
            Assert.False(result.Uploaded);
            Assert.Contains("Failed to get the status report from log file " + Path.Combine(LogFolder, "ex240303.log"), log);
            Assert.Contains("Failed to get the status report from log file " + Path.Combine(LogFolder, "ex240305.log"), log);
        }

        [Theory]
        [InlineData("USAGE: LogAnalyzer.exe", "site", "20240301", "20240305")]
        [InlineData("The 1 of 4 argument is empty", "site", " ", "20240305", "result.xml")]
        [InlineData("StartDate or EndDate has bad format", "site", "2024-03-01", "20240305", "result.xml")]
        [InlineData("StartDate shoud be smaller than EndDate", "site", "20240306", "20240305", "result.xml")]
        [InlineData("Cannot save to other type of file except xml", "site", "20240301", "20240305", "result.txt")]
        public void ArgumentError_IsLoggedAndNothingIsWritten(string error, params string[] args)
        {
            Log("ex240301.log", new DateTime(2024, 3, 1), 200);

            // Only arguments starting with "result." are turned into paths in the test folder.
            string log = Run("60", args.Select(a => a.StartsWith("result.") ? Path.Combine(m_folder, a) : a).ToArray());

            // "Error: 0 : " is the prefix Trace writes for an error event with id 0.
            Assert.Contains("Error: 0 : " + error, log);
            Assert.False(File.Exists(ResultFile));
            Assert.False(File.Exists(Path.Combine(m_folder, "result.txt")));
        }

        [Fact]
        public void AnalogTimeout_SkipsTheFileAndMarksTheWholeWindowDone()
        {
            Log("ex240301.log", new DateTime(2024, 3, 1), 200);
            // The result file the analog run writes in the output folder; the loop below waits for
            // it.
            string analogResult = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogAnalyzer", "LogStatisticResult.xml");
            // Set one second early, so a file written right as the run starts still counts.
            DateTime start = DateTime.Now.AddSeconds(-1);

            // A timeout of 0, which the test expects to time out the analog run.
            string log = Run("0", "site", "20240301", "20240305", ResultFile);
            // analog.exe is left running; let it finish before another test runs it.
            for (int i = 0; i < 100 && !(File.Exists(analogResult) && File.GetLastWriteTime(analogResult) >= start); i++)
            {
                // Polls up to 100 times at 100 ms, about 10 seconds in all.
                System.Threading.Thread.Sleep(100);
            }

            Assert.Contains("Failed to analyze log file 'ex240301.log'", log);
            var result = StatisticResultUtil.Load(ResultFile);
            Assert.Empty(result.LogStatistics);
            // Though no day was analyzed, the window's end date is marked completed.
            Assert.Equal(new DateTime(2024, 3, 5), result.LatestCompletedLogDate);
        }

        [Fact]
        public void StatisticResult_LoadRebuildsTheCaseInsensitiveLookup()
        {
            var day = new LogStatistic { LogDate = new DateTime(2024, 3, 1), TotalRequests = 5 };
            day.StatusRequests.Add(new StatusRequests { StatusCode = "200 OK", NumberOfRequests = 3 });
            // Differs from the first code only in case.
            day.StatusRequests.Add(new StatusRequests { StatusCode = "200 ok", NumberOfRequests = 9 });
            day.StatusRequests.Add(new StatusRequests { StatusCode = "404 Not Found", NumberOfRequests = 2 });
            var saved = new StatisticResult { Uploaded = true, LatestCompletedLogDate = day.LogDate };
            saved.LogStatistics.Add(day);

            StatisticResultUtil.Save(ResultFile, saved);
            var loaded = StatisticResultUtil.Load(ResultFile).LogStatistics.Single();

            // The lookup ignores case and keeps the first entry, so "200 ok" finds 3, not 9, and
            // the duplicate is gone from the list after loading.
            Assert.Equal(3u, loaded.GetRequestsByStatus("200 ok").NumberOfRequests);
            Assert.Equal(new[] { "200 OK", "404 Not Found" }, loaded.StatusRequests.Select(s => s.StatusCode));
            // An unknown code gives a NullStatusRequests object rather than null.
            Assert.IsType<NullStatusRequests>(loaded.GetRequestsByStatus("503 Service Unavailable"));
        }
    }

    /// <summary>
    /// Calls LogAnalyzer.exe's entry point in the test's domain and returns what it logged.
    /// </summary>
    public class MainRunner : MarshalByRefObject
    {
        public string Run(string[] args)
        {
            var log = new StringWriter();
            // The listener captures everything the program traces in this domain; AutoFlush puts
            // it in the writer before it is read.
            Trace.Listeners.Add(new TextWriterTraceListener(log));
            Trace.AutoFlush = true;
            // Main takes a string array, so the array is wrapped in an object array; an exception
            // from Main arrives wrapped in TargetInvocationException.
            typeof(Objects.Analyzer).Assembly.EntryPoint.Invoke(null, new object[] { args });
            return log.ToString();
        }
    }
}
