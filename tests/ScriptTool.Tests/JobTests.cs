/*
 * Runs the script tool as a separate program through ScriptToolRun and checks its exit code and
 * XML log. Each test writes an INI into the run's folder, may add registry values, and starts the
 * tool with arguments. INI text and arguments refer to the run's folder as {dir}. Small scripts
 * made by run.Script stand as installers; each exits with a fixed code and records its arguments
 * in ran.txt, which the tests read back. The tests cover where arguments come from, each command
 * group, each installer outcome, and skipping a component that is already installed.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using TalnoVel;
using Xunit;

namespace ScriptTool.Tests
{
    /// <summary>
    /// The tool's jobs, each started as the README starts it: arguments, command groups, the
    /// XML log and the installer exit code. (The wizard's pages: WizardAndDialogTests.)
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Arguments_CommandLineFirst_ThenRegistry_ThenTheGroupsIni()
        {
            using (ScriptToolRun run = new ScriptToolRun())
            {
                // A listening loopback socket gives the SQL server check a server it can reach.
                TcpListener sqlServer = new TcpListener(IPAddress.Loopback, 0);
                sqlServer.Start();
                try
                {
                    int port = ((IPEndPoint)sqlServer.LocalEndpoint).Port;
                    // The INI asks for an impossible OS major version and a host under .invalid, a
                    // name that never resolves; both must lose to higher-precedence sources.
                    run.Write("DiagTool.ini", "[SETUP]\nSETUP_OSMAJVER=9999\nSETUP_LOG={dir}/diag.xml\n[BOOTSTRAP]\nSQLSERVERNAME=nosuchhost.invalid\n");
                    // CurVersion selects the V1 branch, whose Install key gives the server as
                    // "host,port".
                    run.Registry(@"SOFTWARE\Autodesk\PLM", "CurVersion", "V1");
                    run.Registry(@"SOFTWARE\Autodesk\PLM\V1\Install", "SQLSERVERNAME", "127.0.0.1," + port);

                    int exit = run.Start("QUIET=yes", "SETUP_FOLDER={dir}", "EDM_ROOTDIR={dir}", "SETUPSETUP_OSMAJVER=1");

                    Assert.True(0 == exit, run.Errors);
                    XDocument log = run.Log("diag.xml");
                    // SETUPSETUP_OSMAJVER=1 on the command line hides the INI's 9999.
                    Assert.Equal("Success", ScriptToolRun.Result(log, "Operating system version"));
                    // The registry's server (listening) hides the INI's unknown host.
                    Assert.Equal("Success", ScriptToolRun.Result(log, "SQL server"));
                }
                finally
                {
                    sqlServer.Stop();
                }
            }
        }

        [Theory]
        [InlineData("DiagnosticChecks", "DiagTool.ini", false)]
        [InlineData("Precheck", "PreChecks.ini", true)]
        [InlineData("AVFSPrecheck", "PreChecks.ini", true)]
        [InlineData("SetupBase", "setup.ini", true)]
        public void CommandGroup_RunsItsChecksWithItsOwnIni(string group, string ini, bool machineInfo)
        {
            using (ScriptToolRun run = new ScriptToolRun())
            {
                // The same INI content is written under whichever file name the group reads.
                run.Write(ini, "[SETUP]\nSETUP_OSMAJVER=9999\nSETUP_LOG={dir}/log.xml\n");

                int exit = run.Start("COMMAND_GROUP=" + group, "QUIET=yes", "PASSIVE=yes", "SETUP_FOLDER={dir}", "EDM_ROOTDIR={dir}");

                // Quiet checks are logged and do not stop the run.
                Assert.True(0 == exit, run.Errors);
                XDocument log = run.Log("log.xml");
                // Each group logs five checks. The OS check fails because of 9999, yet the exit
                // code stays 0.
                Assert.Equal(5, log.Root.Elements("CheckLogItem").Count());
                Assert.Equal("Failure", ScriptToolRun.Result(log, "Operating system version"));
                // Only the DiagnosticChecks group leaves machine information out of the log.
                Assert.Equal(machineInfo, log.Root.Elements("InfoLogItem").Any());
            }
        }

        [Theory]
        [InlineData("INSTALL_CMD={ok}\nINSTALL_CMD_ARGS=TARGET=/opt/tools", ErrorCodes.SUCCESSFUL, "Success")]
        [InlineData("INSTALL_CMD={ok}\nINSTALL_CMD_ARGS=TARGET=/opt/tools\n[IGNORED]\nINSTALL_CMD={bad}\nINSTALL_IGNORE_FAILURE=yes\n[STOPS]\nINSTALL_CMD={stop}\n[NOTRUN]\nINSTALL_CMD={ok}", ErrorCodes.FAILURE, "Success Failure Failure")]
        [InlineData("INSTALL_CMD={ok}\nINSTALL_CMD_ARGS=TARGET=/opt/tools\nEDM_FORCE_REBOOT=yes", ErrorCodes.REBOOT_REQUIRED, "Restart required")]
        [InlineData("INSTALL_CMD={dir}/server.msi\nINSTALL_PRODUCT_CODE={00000000-0000-0000-0000-000000000001}", ErrorCodes.FAILURE, null)]
        public void Setup_WritesTheXmlLog_AndEndsWithTheInstallerExitCode(string component, ErrorCodes expected, string logged)
        {
            using (ScriptToolRun run = new ScriptToolRun())
            {
                // The scripts exit with 0, 5 and 7. In the second case ok succeeds, bad fails but
                // is ignored, stop fails and ends the run, and NOTRUN never starts. That gives
                // "Success Failure Failure", one ErrorLogItem "7" and FAILURE.
                component = component.Replace("{ok}", run.Script("ok.sh", 0)).Replace("{bad}", run.Script("bad.sh", 5)).Replace("{stop}", run.Script("stop.sh", 7));
                run.Write("setup.ini", "[SETUP]\nSETUP_LOG={dir}/setup.xml\n[BOOTSTRAP]\nEDM_PRODUCTS=Server\n[SERVER]\nPRODUCT_NAME=Server\n" + component + "\n");

                int exit = run.Start("QUIET=yes", "PASSIVE=yes", "SETUP_FOLDER={dir}", "EDM_ROOTDIR={dir}");

                // ExitCode maps the expected ErrorCodes value to the process exit code it should
                // produce.
                Assert.Equal(ScriptToolRun.ExitCode(expected), exit);
                XDocument log = run.Log("setup.xml");
                Assert.Equal("LogFile", log.Root.Name.LocalName);
                if (logged != null)
                {
                    XElement item = log.Root.Elements("InstallLogItem").First();
                    Assert.Equal("Server", (string)item.Element("Name"));
                    Assert.Equal(logged, string.Join(" ", log.Root.Elements("InstallLogItem").Select(e => (string)e.Element("Result"))));
                    // ran.txt holds the arguments the script was started with, so INSTALL_CMD_ARGS
                    // must have been passed through.
                    Assert.Contains("TARGET=/opt/tools", File.ReadAllText(run.PathOf("ran.txt")));
                    // An ignored failure goes on; the next failure stops the run, logging its exit code.
                    Assert.Equal(expected == ErrorCodes.FAILURE ? new[] { "7" } : new string[0], log.Root.Elements("ErrorLogItem").Select(e => (string)e.Element("Message")));
                }
                else
                {
                    // No Windows Installer here: the package's check fails and the setup says so.
                    Assert.Contains(log.Root.Elements("ErrorLogItem"), e => (string)e.Element("Title") == "A component could not be installed.");
                }
            }
        }

        [Theory]
        [InlineData(true, "patch.MSP", "/p")]
        [InlineData(false, "server.msi", "/i")]
        public void Setup_StartsAPackageThroughTheInstallerEngine_QuietOrInTheInstallDialog(bool quiet, string package, string option)
        {
            using (ScriptToolRun run = new ScriptToolRun())
            {
                // The installer engine, found on the search path by its bare name.
                run.Script("msiexec.exe", 0);
                run.Write("setup.ini", "[SETUP]\nEDM_SKIPCHECKS=yes\nSETUP_LOG={dir}/setup.xml\n[BOOTSTRAP]\nEDM_PRODUCTS=Server\n[SERVER]\nPRODUCT_NAME=Server\nINSTALL_CMD={dir}/" + package + "\n");

                // Quiet runs pass QUIET=yes; the other case passes EDM_UI=no and goes through the
                // install dialog path.
                int exit = run.Start(quiet ? "QUIET=yes" : "EDM_UI=no", "PASSIVE=yes", "SETUP_FOLDER={dir}", "EDM_ROOTDIR={dir}");

                Assert.True(0 == exit, run.Errors);
                Assert.Equal("Success", (string)run.Log("setup.xml").Root.Element("InstallLogItem").Element("Result"));
                // The engine script records its arguments: the option (/p for a patch, /i for a
                // package), then the package path in lower case, e.g. "/p <folder>/patch.msp".
                Assert.StartsWith(option + " " + run.PathOf(package.ToLower()), File.ReadAllText(run.PathOf("ran.txt")));
            }
        }

        [Fact]
        public void Setup_SkipsAProgramWhoseIdentityExeHasTheRequiredVersion()
        {
            using (ScriptToolRun run = new ScriptToolRun())
            {
                // The core library's own file serves as the identity exe, and its exact four-part
                // file version becomes the minimal version, so the installed version equals the
                // requirement.
                string identity = typeof(object).Assembly.Location;
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(identity);
                // The registry value gives the folder where IDENTITY_EXE is looked up.
                run.Registry(@"SOFTWARE\ScriptToolTest", "Folder", Path.GetDirectoryName(identity));
                run.Write("setup.ini", "[SETUP]\nEDM_SKIPCHECKS=yes\nSETUP_LOG={dir}/setup.xml\n[BOOTSTRAP]\nEDM_PRODUCTS=Server\n[SERVER]\nPRODUCT_NAME=Server\nINSTALL_CMD=" + run.Script("setup.exe", 0) +
                    "\nREGISTRY=SOFTWARE\\ScriptToolTest\nREGISTRY_NAME=Folder\nIDENTITY_EXE=" + Path.GetFileName(identity) +
                    "\nINSTALL_MINIMAL_VERSION=" + version.FileMajorPart + "." + version.FileMinorPart + "." + version.FileBuildPart + "." + version.FilePrivatePart + "\n");

                int exit = run.Start("QUIET=yes", "PASSIVE=yes", "SETUP_FOLDER={dir}", "EDM_ROOTDIR={dir}");

                // The installed program is as new as required: it is not run again.
                Assert.True(0 == exit, run.Errors);
                Assert.Empty(run.Log("setup.xml").Root.Elements("InstallLogItem"));
                Assert.False(File.Exists(run.PathOf("ran.txt")));
            }
        }
    }
}
