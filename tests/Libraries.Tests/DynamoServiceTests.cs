/*
 * Starts DynamoService against a host executable from the test output folder. It checks the host's
 * operations, shutdown and failure reporting, and attaching to a channel handed out by a separate
 * helper process. Each test gets its own temporary folder holding a small model file, made in the
 * constructor and removed in Dispose. Tests that keep the service running wrap it in a using
 * block, so the host stops when the test ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading.Tasks;
using DynamoService;
using Xunit;

// The CAD hosts and the helper service share named channels and a fixed port.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Libraries.Tests
{
    // 027 and 003: DynamoService against the stand-in CAD host (stubs/DynamoServiceHost), and a channel
    // reserved through 003 from the stand-in helper service (stubs/DynamoHelperService).
    public class DynamoServiceTests : IDisposable
    {
        /// <summary>
        /// The test output folder, where both helper executables are expected.
        /// </summary>
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string HostPath = Path.Combine(Bin, "DynamoServiceHost.exe");

        /// <summary>
        /// A new GUID per test instance keeps the folders of separate tests apart.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "dynamo-" + Guid.NewGuid());
        private readonly string m_model;

        public DynamoServiceTests()
        {
            // Under Mono the host cannot open this process's named semaphore; it signals through the relay.
            DynamoServiceHost.SemaphoreRelay.Start();
            Directory.CreateDirectory(m_dir);
            m_model = Path.Combine(m_dir, "model.rvt");
            // The text "model" is what the copy and part-atom checks read back.
            File.WriteAllText(m_model, "model");
        }

        public void Dispose()
        {
            // Recursive, so files the host wrote into the folder are removed too.
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void Start_RunsOperationsInTheHost()
        {
            using (var service = new DynamoService.DynamoService(HostPath, m_dir, "Tests"))
            {
                IDynamoServer server = service.DynamoServerProxy;
                // View ids mapped to output paths; the test checks that the second file appears.
                var views = new Dictionary<int, string> { { 1, Path.Combine(m_dir, "a.dwf") }, { 2, Path.Combine(m_dir, "b.dwf") } };

                Assert.True(server.CreateDWFs(m_model, views, new RevitPublishOption()));
                server.CopyModel(m_model, Path.Combine(m_dir, "copy.rvt"), false);
                List<RevitLinkError> errors;
                // The out list must be set even when no links are returned.
                Assert.Empty(server.GetAllLinks(m_model, out errors));

                Assert.True(File.Exists(views[2]));
                Assert.Equal("model", File.ReadAllText(Path.Combine(m_dir, "copy.rvt")));
                Assert.NotNull(errors);
            }
        }

        [Fact]
        public void Dispose_StopsTheHost()
        {
            // Not in a using block: the test disposes it itself and then reads the proxy.
            var service = new DynamoService.DynamoService(HostPath, m_dir, "Tests");
            Process host = service.DynamoServiceHost;

            service.Dispose();

            // Waits up to 10 seconds for the host to exit.
            Assert.True(host.WaitForExit(10000));
            var ex = Assert.Throws<DynamoServiceException>(() => service.DynamoServerProxy);
            // Only the start of the message is fixed by the test.
            Assert.StartsWith("DynamoService.DynamoServerProxy is uninitialized.", ex.Message);
        }

        // A failing operation comes back as the host's own exception and leaves the host faulted.
        [Fact]
        public void FailedOperation_FaultsTheHost()
        {
            using (var service = new DynamoService.DynamoService(HostPath, m_dir, "Tests"))
            {
                Assert.Throws<FileNotFoundException>(() => service.DynamoServerProxy.GetSheets(Path.Combine(m_dir, "none.rvt")));
                Assert.True(service.DynamoServerProxy.IsFaulted());
            }
        }

        [Fact]
        public void MissingHostOrApplication_IsReported()
        {
            var ex = Assert.Throws<DynamoServiceException>(() => new DynamoService.DynamoService(Path.Combine(m_dir, "none.exe"), m_dir, "Tests"));
            Assert.Equal("DynamoServiceHost not found.", ex.Message);
            // This constructor takes only a folder path, which does not exist here.
            ex = Assert.Throws<DynamoServiceException>(() => new DynamoService.DynamoService(Path.Combine(m_dir, "none")));
            Assert.Equal("Revit path not found.", ex.Message);
        }

        // A Revit folder given with a trailing backslash still reaches the host as one argument.
        [Fact]
        public void Start_WithRevitPathEndingInBackslash()
        {
            using (var service = new DynamoService.DynamoService(HostPath, @"C:\Program Files\Revit\", "Tests"))
            {
                Assert.False(service.DynamoServerProxy.IsFaulted());
            }
        }

        // A host that exits before it signals "ready" is reported instead of being waited for.
        [Fact]
        public void HostExitingBeforeReady_IsReported()
        {
            // /bin/true exits at once; running the constructor in a task lets the test stop
            // waiting after 30 seconds if it hangs.
            var start = Task.Run(() => new DynamoService.DynamoService("/bin/true", m_dir, "Tests"));

            Assert.True(Task.WaitAny(new Task[] { start }, 30000) == 0, "the constructor still waits for the host");
            // Task.Exception wraps the constructor's exception in an AggregateException.
            Assert.IsType<DynamoServiceException>(start.Exception.InnerException);
        }

        [Fact]
        public void Attach_ToAChannelReservedThroughTheHelperService()
        {
            // Standard input and output are redirected so the test can wait for the ready line and
            // later end the helper.
            var helper = Process.Start(new ProcessStartInfo(Path.Combine(Bin, "DynamoHelperService.exe"))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            try
            {
                // ReadLine blocks until the helper writes its first line.
                Assert.Contains("listening", helper.StandardOutput.ReadLine());

                string channel = Connectivity.DynamoHelperServiceProxy.Service.ReserveDynamoHostChannel(true);

                using (var service = new UnattachedDynamoService(channel))
                {
                    Assert.Equal(channel, service.ChannelName);
                    string atom = Path.Combine(m_dir, "model.xml");
                    service.DynamoServerProxy.ExtractPartAtomFromFamilyFile(m_model, atom);
                    Assert.Contains("<title>model</title>", File.ReadAllText(atom));
                }
            }
            finally
            {
                // Closing standard input is how the test ends the helper; it then waits up to 10
                // seconds.
                helper.StandardInput.Close();
                helper.WaitForExit(10000);
            }
        }

        // With no helper service listening, the call's communication error reaches the caller.
        [Fact]
        public void Reserve_WithoutHelperService_Throws()
        {
            // ThrowsAny also accepts subclasses of CommunicationException.
            Assert.ThrowsAny<CommunicationException>(() => Connectivity.DynamoHelperServiceProxy.Service.ReserveDynamoHostChannel(false));
        }
    }
}
