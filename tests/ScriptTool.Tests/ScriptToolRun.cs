using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScriptTool.Tests
{
    /// <summary>
    /// Runs ScriptTool.exe under Mono the way the README starts it, in a folder of its own that
    /// holds the INI files, the log and a Mono registry store.
    /// </summary>
    public sealed class ScriptToolRun : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "scripttool-" + Guid.NewGuid().ToString("N"));

        public ScriptToolRun()
        {
            Directory.CreateDirectory(Folder);
        }

        public string PathOf(string name) { return Path.Combine(Folder, name); }

        public void Write(string name, string text)
        {
            File.WriteAllText(PathOf(name), text.Replace("{dir}", Folder));
        }

        /// <summary>An executable shell script that records its arguments and exits with the code.</summary>
        public string Script(string name, int exitCode)
        {
            Write(name, "#!/bin/sh\necho \"$@\" >> {dir}/ran.txt\nexit " + exitCode + "\n");
            Process.Start("chmod", "+x " + PathOf(name)).WaitForExit();
            return PathOf(name);
        }

        /// <summary>A string value in the Mono registry store of the run (HKEY_LOCAL_MACHINE).</summary>
        public void Registry(string key, string name, string value)
        {
            string dir = Path.Combine(Folder, "registry", "LocalMachine", key.ToLower().Replace('\\', '/'));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "values.xml"),
                new XElement("values", new XElement("value", new XAttribute("name", name), new XAttribute("type", "string"), value)).ToString());
        }

        /// <summary>Starts the tool with the arguments; returns its exit code.</summary>
        public int Start(params string[] args)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ScriptToolRun).Assembly.Location), "ScriptTool.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => a.Replace("{dir}", Folder))));
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.WorkingDirectory = Folder;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Folder, "registry");
            // A program of the folder (such as a stand-in msiexec.exe) is found on the search path.
            info.EnvironmentVariables["PATH"] = Folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            using (Process process = Process.Start(info))
            {
                Errors = process.StandardError.ReadToEnd();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException("ScriptTool.exe did not end");
                }
                return process.ExitCode;
            }
        }

        /// <summary>What the tool wrote to standard error.</summary>
        public string Errors = string.Empty;

        /// <summary>Linux keeps the low 8 bits of an exit code.</summary>
        public static int ExitCode(TalnoVel.ErrorCodes code)
        {
            return (int)code & 0xFF;
        }

        public XDocument Log(string name)
        {
            return XDocument.Load(PathOf(name));
        }

        public static string Result(XDocument log, string checkName)
        {
            return log.Root.Elements("CheckLogItem").Single(e => (string)e.Element("Name") == checkName).Element("Result").Value;
        }

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
