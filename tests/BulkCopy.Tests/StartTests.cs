/*
 * Runs the built program under mono as a separate process from a copy of its folder, so the copied
 * config can point its data folder at a new work folder. It checks what the program prints for bad
 * arguments, a failed sign-in and a refused export. The constructor copies the binaries, the
 * config and the registry folder, and Run starts the process with its input closed and returns
 * standard output followed by standard error.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BulkCopy.Tests
{
    /// <summary>vaultbcp.exe from its start (mono, input redirected), in a copy of its folder whose store
    /// is a new data folder: argument errors, a wrong password, and the edition check, which refuses the
    /// stand-in server (the lowest edition).</summary>
    [Collection("vault")]
    public class StartTests
    {
        /// <summary>
        /// Each test instance gets its own new program and work folders.
        /// </summary>
        readonly string program = Temp.Folder();
        readonly string work = Temp.Folder();

        public StartTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string pattern in new[] { "vaultbcp.exe", "*.dll", "*.xsd", "*.xml" })
                foreach (string file in Directory.GetFiles(bin, pattern))
                    File.Copy(file, Path.Combine(program, Path.GetFileName(file)));
            string config = File.ReadAllText(Path.Combine(bin, "vaultbcp.exe.config"));
            // The relative data path in the config becomes an absolute folder under work; if the
            // config does not contain this exact text, Replace leaves it unchanged.
            File.WriteAllText(Path.Combine(program, "vaultbcp.exe.config"), config.Replace("value=\"../../../../data\"", "value=\"" + Path.Combine(work, "data") + "\""));
            CopyFolder(Path.Combine(bin, "registry"), Path.Combine(program, "registry"));
        }

        /// <summary>
        /// Copies a folder tree recursively, files first and then each subfolder.
        /// </summary>
        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        string Run(params string[] args)
        {
            // The program path and each argument are wrapped in double quotes, so empty arguments
            // such as a blank password still reach the program.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(program, "vaultbcp.exe") + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                WorkingDirectory = work, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            // MONO_IOMAP makes mono match file paths without regard to case, and
            // MONO_REGISTRY_PATH points mono's registry at the copied folder.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(program, "registry");
            using (Process p = Process.Start(start))
            {
                // With input closed, any read from standard input meets end of input instead of
                // waiting, for example after "Press any key".
                p.StandardInput.Close();
                // Standard error is read in the background while standard output is read, so
                // neither pipe can fill up and stall the process.
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                // The process gets up to two minutes to exit.
                Assert.True(p.WaitForExit(120000));
                return output + error.Result;
            }
        }

        [Fact]
        public void ArgumentErrorsWrongPasswordAndTheEditionCheckStopTheProgram()
        {
            // Four arguments without a vault name print the usage text; an unknown operation, a
            // malformed /V option and a missing package each give their own message.
            Assert.Contains("USAGE: vaultbcp.exe <EXPORT|IMPORT|VALIDATE>", Run("EXPORT", "pkg", "Administrator", ""));
            Assert.Contains("Invalid operation", Run("COPY", "pkg", "Administrator", "", "Vault"));
            Assert.Contains("System.FormatException", Run("EXPORT", "pkg", "Administrator", "", "Vault", "/Vmany"));
            Assert.Contains("Package file does not exist", Run("IMPORT", "nowhere", "Administrator", "", "Vault"));

            // A wrong password fails the sign-in; the output carries the code 301 with the user
            // name and then the fatal exit message.
            string wrong = Run("VALIDATE", work, "Administrator", "secret", "Vault");
            Assert.Contains("[301] Administrator", wrong);
            Assert.Contains("Fatal Error: exiting...", wrong);

            // An existing "pkg" folder is renamed to pkg_0 before the export. The export is then
            // refused by the edition check, so no Vault.xml is written in pkg_0.
            Directory.CreateDirectory(Path.Combine(work, "pkg"));
            string refused = Run("EXPORT", "pkg", "Administrator", "", "Vault");
            Assert.Contains("Package directory already exists! renaming to pkg_0", refused);
            Assert.Contains("Server edition must be Vault Workgroup or higher", refused);
            Assert.Contains("Fatal Error: exiting...", refused);
            Assert.Contains("All finished. Press any key to continue...", refused);
            Assert.False(File.Exists(Path.Combine(work, "pkg_0", "Vault.xml")));
        }
    }
}
