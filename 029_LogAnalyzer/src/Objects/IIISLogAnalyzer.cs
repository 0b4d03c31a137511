/*
 * Contract for a single-log analyzer that reports readiness and returns per-file statistics.
 */
using Connectivity.LogStatistics.Objects;

namespace LogAnalyzer.Objects
{
    internal interface IIISLogAnalyzer
    {
        bool CanProcess { get; }

        LogStatistic Analyze(string logFile);
    }
}
