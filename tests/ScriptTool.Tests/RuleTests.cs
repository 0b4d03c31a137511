/*
 * Tests the tool's rules in process, on its shared singletons. UseIni points BSBase.SetupFolder
 * and IniFile.Instance at a test file, and values are set directly on Arguments.Instance. That
 * state is static, so it carries from one test into the next unless it is reset. Step and Script
 * build a command sequence whose inputs and results are recorded, which shows how each result is
 * passed to the next command and folded into the final code.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TalnoVel;
using Xunit;

namespace ScriptTool.Tests
{
    /// <summary>
    /// The rules the jobs rest on, in-process: argument precedence and INI lookup, how the
    /// command results become the exit code, how an installer's exit becomes a result, and
    /// the checks' edge cases.
    /// </summary>
    public class RuleTests
    {
        /// <summary>Points the INI lookups at a file of the folder.</summary>
        private static void UseIni(ScriptToolRun folder, string name, string text)
        {
            folder.Write(name, text);
            // The folder and file name are static, so every later INI lookup in the process reads
            // this file.
            BSBase.SetupFolder = folder.Folder;
            IniFile.Instance.FileName = name;
        }

        [Fact]
        public void Arguments_StoredValueBeforeIni_SectionJoinedToKey_OnlyNonEmptyIniValuesKept()
        {
            using (ScriptToolRun folder = new ScriptToolRun())
            {
                // RULE_LATER sits on a line starting with ';', so it is a comment and not a value.
                UseIni(folder, "rules.ini", "[BOOTSTRAP]\nRULE_BARE=bare\n[SETUP]\nRULE_KEY=fromini\n; RULE_LATER=comment\n");
                Arguments args = Arguments.Instance;

                // Without a section the key is read from [BOOTSTRAP]; keys are found in any case.
                Assert.Equal("bare", args.GetValue(null, "RULE_BARE"));
                Assert.Equal("fromini", args.GetValue("SETUP", "rule_key"));
                // RULE_BARE exists only under BOOTSTRAP and RULE_LATER only in a comment, so both
                // read as empty under SETUP.
                Assert.Equal(string.Empty, args.GetValue("SETUP", "RULE_BARE"));
                Assert.Equal(string.Empty, args.GetValue("SETUP", "RULE_LATER"));

                // A value given as SECTION+KEY (as on the command line) hides the INI's.
                args.Add("SETUPRULE_KEY", "fromcommandline");
                Assert.Equal("fromcommandline", args.GetValue("SETUP", "RULE_KEY"));

                // A value once read is kept; one that was empty is read again.
                UseIni(folder, "rules.ini", "[BOOTSTRAP]\nRULE_BARE=changed\n[SETUP]\nRULE_LATER=later\n");
                // An empty section behaves like null and reads BOOTSTRAP. The cached "bare" wins
                // over the file's new "changed".
                Assert.Equal("bare", args.GetValue(string.Empty, "RULE_BARE"));
                // The earlier empty result was not cached, so the rewritten file's "later" is
                // found.
                Assert.Equal("later", args.GetValue("SETUP", "RULE_LATER"));

                // With no port given anywhere the web site port is 80.
                Assert.Equal("80", args.GetValue(string.Empty, "IISPORTNUMBER"));
            }
        }

        private class Step : BSCommand
        {
            private readonly ErrorCodes m_code;
            private readonly List<string> m_ran;

            public Step(string spec, List<string> ran)
            {
                // "3010" delays a restart, "3010!" asks it at once, "x" throws.
                m_ran = ran;
                DisplayName = spec;
                DelayReboot = !spec.EndsWith("!");
                // "x" gets CHECKING but throws before returning it. Any other spec parses as a
                // code once '!' is removed, e.g. "3010!" gives 3010 with DelayReboot false.
                m_code = spec == "x" ? ErrorCodes.CHECKING : (ErrorCodes)int.Parse(spec.TrimEnd('!'));
            }

            public override ErrorCodes Run(ErrorCodes status)
            {
                // Records "name<status received", e.g. "3010<0".
                m_ran.Add(DisplayName + "<" + (int)status);
                if (DisplayName == "x")
                    throw new InvalidOperationException("step failed");
                return m_code;
            }
        }

        private class Script : BSBase
        {
            public Script(IEnumerable<BSCommand> steps)
                : base("rules", "ScriptTool")
            {
                // Steps are added in the order given, which is the order Run executes them.
                RunScript.AddRange(new List<BSCommand>(steps).ToArray());
            }
        }

        /// <summary>
        /// "0 3010 0": the delayed restart is passed on as the third step's status and ends as
        /// REBOOT_REQUIRED. "3010!" and 1603 stop the run, and 1602 stops it as USER_EXITED. A
        /// throwing step is skipped past with status 0.
        /// </summary>
        [Theory]
        [InlineData("0 3010 0", ErrorCodes.REBOOT_REQUIRED, "0<0 3010<0 0<3010")]
        [InlineData("3010! 0", ErrorCodes.REBOOT_REQUIRED, "3010!<0")]
        [InlineData("0 1603 0", ErrorCodes.FAILURE, "0<0 1603<0")]
        [InlineData("x 0", ErrorCodes.SUCCESSFUL, "x<0 0<0")]
        [InlineData("1602 0", ErrorCodes.USER_EXITED, "1602<0")]
        public void Run_PassesEachResultOn_AndEndsWithTheInstallerCode(string steps, ErrorCodes expected, string ran)
        {
            // Set for this run and cleared in finally, because Arguments.Instance is shared with
            // the other tests.
            Arguments.Instance.SetValue("PASSIVE", "yes");
            Arguments.Instance.SetValue("QUIET", "yes");
            try
            {
                List<string> log = new List<string>();
                List<BSCommand> commands = new List<BSCommand>();
                foreach (string spec in steps.Split(' '))
                    commands.Add(new Step(spec, log));

                Assert.Equal(expected, new Script(commands).Run());
                Assert.Equal(ran, string.Join(" ", log));
            }
            finally
            {
                Arguments.Instance.SetValue("PASSIVE", string.Empty);
                Arguments.Instance.SetValue("QUIET", string.Empty);
            }
        }

        [Fact]
        public void Install_ExitCodeBecomesTheResult_MissingOrSimulatedComponentIsNotStarted()
        {
            using (ScriptToolRun folder = new ScriptToolRun())
            {
                UseIni(folder, "components.ini",
                    "[GOOD]\nINSTALL_CMD=" + folder.Script("good.sh", 0) +
                    "\n[BAD]\nINSTALL_CMD=" + folder.Script("bad.sh", 2) +
                    "\n[GONE]\nINSTALL_CMD={dir}/gone.sh" +
                    "\n[SIMULATED]\nINSTALL_CMD=" + folder.Script("simulated.sh", 0) + "\nOPTION_INSTALL=2\n");

                Assert.Equal(ErrorCodes.SUCCESSFUL, InstallFactory.CreateInstallation("GOOD").Run());
                Assert.Equal(ErrorCodes.FAILURE, InstallFactory.CreateInstallation("BAD").Run());
                // GONE's file does not exist and SIMULATED has OPTION_INSTALL=2; both give
                // CHECKING without starting anything.
                Assert.Equal(ErrorCodes.CHECKING, InstallFactory.CreateInstallation("GONE").Run());
                Assert.Equal(ErrorCodes.CHECKING, InstallFactory.CreateInstallation("SIMULATED").Run());
                // Only the good and the bad component were started.
                Assert.Equal(2, System.IO.File.ReadAllLines(folder.PathOf("ran.txt")).Length);
            }
        }

        [Fact]
        public void OSVersionCheck_NeedsTheMajorMinorAndServicePackGiven()
        {
            Version os = Environment.OSVersion.Version;
            // Against this machine's version: the same major and minor with service pack 0 pass,
            // and requiring SP1 or the next minor fails. A lower major passes whatever minor and
            // service pack are asked for.
            Assert.Equal(ErrorCodes.SUCCESSFUL, OSCheck(os.Major, os.Minor, 0));
            Assert.Equal(ErrorCodes.FAILURE, OSCheck(os.Major, os.Minor, 1));
            Assert.Equal(ErrorCodes.FAILURE, OSCheck(os.Major, os.Minor + 1, 0));
            Assert.Equal(ErrorCodes.SUCCESSFUL, OSCheck(os.Major - 1, os.Minor + 1, 5));
        }

        private static ErrorCodes OSCheck(int major, int minor, int servicePack)
        {
            // The section SETUP is joined to the key SETUP_OSMAJVER, the same form a command-line
            // value takes.
            Arguments.Instance.SetValue("SETUPSETUP_OSMAJVER", major.ToString());
            Arguments.Instance.SetValue("SETUPSETUP_OSMINVER", minor.ToString());
            Arguments.Instance.SetValue("SETUPSETUP_SERVICEPACKMAJOR", servicePack.ToString());
            return new OSVersionCheck().Result;
        }

        [Fact]
        public void SQLServerCheck_AsksTheBrowserForANamedInstancesPort()
        {
            TcpListener sqlServer = new TcpListener(IPAddress.Loopback, 0);
            sqlServer.Start();
            // UDP 1434 is the SQL Server Browser port; the callback answers one request and then
            // stops receiving.
            UdpClient browser = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
            try
            {
                int port = ((IPEndPoint)sqlServer.LocalEndpoint).Port;
                browser.BeginReceive(delegate(IAsyncResult ar)
                {
                    IPEndPoint client = null;
                    string request = Encoding.ASCII.GetString(browser.EndReceive(ar, ref client));
                    // Only a request for the instance VAULT gets an answer that lists a tcp port,
                    // the listener's; any other request gets no port.
                    string text = request == "\x04VAULT\0"
                        ? "ServerName;HOST;InstanceName;VAULT;IsClustered;No;Version;10.0;tcp;" + port + ";;"
                        : "ServerName;HOST;";
                    byte[] answer = Encoding.ASCII.GetBytes("\x05\0\0" + text);
                    browser.Send(answer, answer.Length, client);
                }, null);

                // The "host\instance" form makes the check ask the browser for the port instead of
                // connecting on a fixed one; the port it finds appears in its message.
                Arguments.Instance.SetValue("SQLSERVERNAME", "127.0.0.1\\VAULT");
                SQLServerCheck check = new SQLServerCheck();

                Assert.Equal(ErrorCodes.SUCCESSFUL, check.Result);
                Assert.Contains(port.ToString(), check.Message);
            }
            finally
            {
                browser.Close();
                sqlServer.Stop();
            }
        }
    }
}
