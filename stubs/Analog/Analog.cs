// Stand-in for analog.exe, the Analog web log analyser, as 029_LogAnalyzer runs it: with no arguments,
// reading analog.cfg from its own folder. Debian's analog 6.0.17 produces HTML from the same logs but
// crashes (segmentation fault) on OUTPUT XML, the report LogAnalyzer reads. This counts the sc-status
// field of each request in the W3C extended log file (as IIS writes it) and writes Analog's status
// code report, <analog-data><report name="rep_code"><row><col name="col_reqs">N</col><col name="name">
// 200 OK</col></row>...; lines it cannot read are skipped with a warning, as Analog does.
// Commands read: LOGFILE, CONFIGFILE, OUTPUT (XML only), OUTFILE; relative paths are taken from this
// program's folder. Other commands are accepted and not used.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Analog
{
    static class Program
    {
        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        static int Main()
        {
            var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                ReadConfig("analog.cfg", settings);
                string output, logFile, outFile;
                settings.TryGetValue("OUTPUT", out output);
                if (!settings.TryGetValue("LOGFILE", out logFile) || !settings.TryGetValue("OUTFILE", out outFile) || !"XML".Equals(output, StringComparison.OrdinalIgnoreCase))
                {
                    Console.Error.WriteLine("analog: Error: this analog writes only OUTPUT XML, and needs LOGFILE and OUTFILE");
                    return 1;
                }

                var requests = CountStatusCodes(Path.Combine(Folder, logFile));
                var report = new XElement("report", new XAttribute("name", "rep_code"),
                    requests.OrderBy(kv => kv.Key).Select(kv => new XElement("row",
                        new XElement("col", new XAttribute("name", "col_reqs"), kv.Value),
                        new XElement("col", new XAttribute("name", "name"), (kv.Key + " " + System.Web.HttpWorkerRequest.GetStatusDescription(kv.Key)).Trim()))));
                new XDocument(new XElement("analog-data", new XAttribute("version", "6.0"), new XAttribute("timestamp", DateTime.Now.ToString("s")), report))
                    .Save(Path.Combine(Folder, outFile));
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("analog: Error: " + ex.Message);
                return 1;
            }
        }

        static void ReadConfig(string file, Dictionary<string, string> settings)
        {
            foreach (var line in File.ReadAllLines(Path.Combine(Folder, file)))
            {
                var text = line.Trim();
                int space = text.IndexOfAny(new[] { ' ', '\t' });
                if (text.Length == 0 || text.StartsWith("#") || space < 0)
                {
                    continue;
                }
                string command = text.Substring(0, space);
                string value = text.Substring(space).Trim().Trim('"');
                if (command.Equals("CONFIGFILE", StringComparison.OrdinalIgnoreCase))
                {
                    ReadConfig(value, settings);
                }
                else
                {
                    settings[command] = value;
                }
            }
        }

        /// <summary>
        /// Requests per status code; the columns come from the log's "#Fields:" directive.
        /// </summary>
        static Dictionary<int, int> CountStatusCodes(string logFile)
        {
            var requests = new Dictionary<int, int>();
            int statusColumn = -1;
            int corrupt = 0;
            foreach (var line in File.ReadLines(logFile))
            {
                if (line.StartsWith("#Fields:"))
                {
                    statusColumn = Array.IndexOf(line.Substring(8).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), "sc-status");
                    continue;
                }
                if (line.StartsWith("#") || line.Trim().Length == 0)
                {
                    continue;
                }
                var fields = line.Split(' ');
                int code;
                if (statusColumn < 0 || statusColumn >= fields.Length || !int.TryParse(fields[statusColumn], out code))
                {
                    corrupt++;
                    continue;
                }
                int count;
                requests.TryGetValue(code, out count);
                requests[code] = count + 1;
            }
            if (corrupt > 0)
            {
                Console.Error.WriteLine("analog: Warning C: {0} corrupt lines in logfile {1}", corrupt, logFile);
            }
            return requests;
        }
    }
}
