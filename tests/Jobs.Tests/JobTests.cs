/*
 * Tests the job queue service and the typed job classes by queuing jobs, reserving them and
 * reading them back. Both Add overloads feed AddJob on the shared queue. Reserve asks for the next
 * job of one type and wraps it in ReservedJob, so a typed constructor can parse it. Since each
 * test starts with an empty queue, ids follow the order of adding from 1, and the asserts name
 * them literally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Library;
using Connectivity.Proxies.Utils;
using Connectivity.Services.Job;
using Xunit;

namespace Jobs.Tests
{
    // The job processor hands a worker its reserved job as an IJob; this does that part.
    class ReservedJob : IJob
    {
        readonly Job m_job;
        public ReservedJob(Job job) { m_job = job; }
        public long Id { get { return m_job.Id; } }
        public string VaultName { get { return m_job.VaultName; } }
        public string JobType { get { return m_job.Type; } }
        public string Description { get { return m_job.Description; } }
        public int Priority { get { return m_job.Priority; } }
        /// <summary>
        /// Built anew on each read; ToDictionary throws if the job carries one parameter name
        /// twice.
        /// </summary>
        public Dictionary<string, string> Params { get { return m_job.JobParams.ToDictionary(p => p.Name, p => p.Value); } }
    }

    public class JobTests
    {
        // Each test signs in to a server of its own, so it starts with an empty queue.
        readonly Connection m_conn = ConnectionManager.LogIn(Guid.NewGuid().ToString(), "Vault", "Administrator", "", AuthenticationFlags.Standard).Connection;
        readonly JobQueue m_queue = JobQueueServices.Instance;

        /// <summary>
        /// Passes the typed job's type, parameters, description and priority straight to AddJob;
        /// the returned Job holds the id the queue assigned.
        /// </summary>
        Job Add(IJob job)
        {
            return m_queue.AddJob(m_conn, job.JobType, job.Params.Select(p => new JobParamInfo(p.Key, p.Value)).ToList(), job.Description, job.Priority);
        }

        /// <summary>
        /// Reads arguments in name, value pairs, so ("FileVersionId", "1", "Other", "x") gives two
        /// parameters; an odd count makes nameValues[i + 1] throw.
        /// </summary>
        Job Add(string type, params string[] nameValues)
        {
            var ps = new List<JobParamInfo>();
            for (int i = 0; i < nameValues.Length; i += 2)
                ps.Add(new JobParamInfo(nameValues[i], nameValues[i + 1]));
            // Every job added this way has description "d" and priority 10, which the resubmit
            // assert reads back.
            return m_queue.AddJob(m_conn, type, ps, "d", 10);
        }

        /// <summary>
        /// A null reservation would fail only later, on the wrapper's first property read.
        /// </summary>
        IJob Reserve(string type)
        {
            return new ReservedJob(m_queue.ReserveNextJob(m_conn, new List<string> { type }, "worker"));
        }

        [Fact]
        public void EachJobKindIsQueuedReservedAndReadBack()
        {
            // Queued in this order, these get ids 1 to 4, as the asserts below expect.
            Add(new DwfCreateJob("Vault", 11, "Plate.dwg"));
            Add(new SyncPropertiesJob("Vault", 12, "Part.IPT", true));
            Add(new UpdateRevisionBlockJob("Vault", 13, true, "Frame.idw"));
            Add(new AddSheetsJob("Vault", 14, "Plan.DWG", "Set A", "plan-", "<Sheets/>", "<Options/>"));

            // The reserved type ends in the queued file's extension: Plate.dwg gives
            // DWF.Create.dwg.
            var dwf = new DwfCreateJob(Reserve("Autodesk.Vault.DWF.Create.dwg"));
            Assert.Equal(new object[] { 1L, "Vault", 11L, 10, "Create DWF job for document \"Plate.dwg\"." },
                new object[] { dwf.Id, dwf.VaultName, dwf.FileVersionId, dwf.Priority, dwf.Description });

            var sync = new SyncPropertiesJob(Reserve("Autodesk.Vault.SyncProperties.IPT"));
            Assert.Equal(new object[] { 2L, 12L, true, "Synchronize Properties and Create DWF job for document \"Part.IPT\"" },
                new object[] { sync.Id, sync.FileVersionId, sync.QueueCreateDwfJobOnCompletion, sync.Description });

            var rt = new UpdateRevisionBlockJob(Reserve("Autodesk.Vault.UpdateRevisionBlock.idw"));
            Assert.Equal(new object[] { 3L, 13L, true }, new object[] { rt.Id, rt.FileversionId, rt.UpdateViewOption });

            // AddSheets lower-cases the extension of its type.
            var sheets = new AddSheetsJob(Reserve("Autodesk.Vault.AddSheets.dwg"));
            // FileName keeps its upper-case extension although the type was lower-cased.
            Assert.Equal(new object[] { 4L, 14L, "Plan.DWG", "Set A", "plan-", "<Sheets/>", "<Options/>", "Update sheets for document \"Plan.DWG\"" },
                new object[] { sheets.Id, sheets.FileversionId, sheets.FileName, sheets.SheetSetName, sheets.DwfNamePrefix, sheets.SheetIdsXml, sheets.PublishOptionXml, sheets.Description });
        }

        [Fact]
        public void ReservedJobWithBadParametersRaisesJobFrameworkException()
        {
            // Each is queued with parameters its constructor rejects: a FileVersionId that is not
            // a number, no FileVersionId at all, and an AddSheets job with only two values.
            Add("Autodesk.Vault.DWF.Create.dwg", "FileVersionId", "twelve");
            Add("Autodesk.Vault.SyncProperties.ipt", "QueueCreateDwfJobOnCompletion", "True");
            Add("Autodesk.Vault.AddSheets.dwg", "FileVersionId", "14", "FileName", "Plan.dwg");

            string message = "Could not interpret the job parameters.";
            Assert.Equal(message, Assert.Throws<JobFrameworkException>(() => new DwfCreateJob(Reserve("Autodesk.Vault.DWF.Create.dwg"))).Message);
            Assert.Equal(message, Assert.Throws<JobFrameworkException>(() => new SyncPropertiesJob(Reserve("Autodesk.Vault.SyncProperties.ipt"))).Message);
            Assert.Equal(message, Assert.Throws<JobFrameworkException>(() => new AddSheetsJob(Reserve("Autodesk.Vault.AddSheets.dwg"))).Message);
        }

        [Fact]
        public void JobOfAnotherKindIsNotRecognized()
        {
            // (A type shorter than the prefix makes Substring throw first: both types here are longer.)
            IJob rt = new UpdateRevisionBlockJob("Vault", 1, false, "a.idw");
            // Never queued; each typed constructor below gets a job of another kind.
            IJob sync = new SyncPropertiesJob("Vault", 1, "a.assembly", false);
            string message = "The job type could not be recognized.";
            Assert.Equal(message, Assert.Throws<JobFrameworkException>(() => new SyncPropertiesJob(rt)).Message);
            Assert.Equal(message, Assert.Throws<JobFrameworkException>(() => new UpdateRevisionBlockJob(sync)).Message);
            Assert.Equal(message, Assert.Throws<JobFrameworkException>(() => new AddSheetsJob(rt)).Message);
            Assert.Equal(message, Assert.Throws<JobFrameworkException>(() => new DwfCreateJob(rt)).Message);
        }

        [Fact]
        public void SyncPropertiesJobQueuedWithoutTheDwfFlagDoesNotQueueDwf()
        {
            // Queued in lower case and reserved in mixed case, so this needs the queue to match
            // types without regard to case; no DWF flag parameter is given.
            Add("autodesk.vault.syncproperties.iam", "FileVersionId", "7");
            var sync = new SyncPropertiesJob(Reserve("Autodesk.Vault.SyncProperties.iam"));
            Assert.Equal(7L, sync.FileVersionId);
            Assert.False(sync.QueueCreateDwfJobOnCompletion);
            // Without the flag, the description speaks only of synchronizing, unlike the one in
            // the first test.
            Assert.Equal("Synchronize Properties with file: \"b.ipt\".", new SyncPropertiesJob("Vault", 1, "b.ipt", false).Description);
        }

        [Fact]
        public void QueueOperationsWithSeveralJobs()
        {
            Job a = Add("T.dwg", "FileVersionId", "1", "Other", "x");
            Job b = Add("T.dwg", "FileVersionId", "2");
            Job c = Add("U.ipt", "FileVersionId", "3");
            Assert.Equal(new[] { 1L, 2L, 3L }, new[] { a.Id, b.Id, c.Id });

            // Reserve takes the oldest ready job of the types asked for; unreserving gives it back.
            Job first = m_queue.ReserveNextJob(m_conn, new List<string> { "U.ipt", "T.dwg" }, "worker");
            // Job 1 is the oldest ready job of either type; reserving marks it Running under the
            // client name.
            Assert.Equal(new object[] { 1L, Job.JobStatus.Running, "worker" }, new object[] { first.Id, first.StatusCode, first.ClientName });
            Assert.Equal(new[] { "FileVersionId=1", "Other=x" }, first.JobParams.Select(p => p.Name + "=" + p.Value));
            // Job 1 is held, so the next T.dwg job is 2; unreserving worker's jobs then makes job
            // 1 ready again for "other".
            Assert.Equal(2L, m_queue.ReserveNextJob(m_conn, new List<string> { "T.dwg" }, "worker").Id);
            m_queue.UnReserveJobsByClientName(m_conn, "worker");
            Assert.Equal(1L, m_queue.ReserveNextJob(m_conn, new List<string> { "T.dwg" }, "other").Id);

            // Job 1 is completed by id while another client holds it.
            m_queue.UpdateJobSuccess(m_conn, 1);
            m_queue.UpdateJobFailure(m_conn, 3, "no such file");
            // Resubmitting job 3 queues a copy with the next id, 4, so jobs 1, 3 and 4 remain
            // after job 2 is deleted.
            m_queue.DeleteJob(m_conn, b);
            m_queue.ResubmitJob(m_conn, c);

            // Listing asks one more than the maximum to tell whether more jobs remain.
            bool more;
            // A maximum of 2 against three jobs returns two and sets more.
            List<Job> listed = m_queue.GetJobsByDate(m_conn, 2, DateTime.MinValue, out more);
            Assert.True(more);
            Assert.Equal(new object[] { 1L, Job.JobStatus.Success, 3L, Job.JobStatus.Failure, "no such file" },
                new object[] { listed[0].Id, listed[0].StatusCode, listed[1].Id, listed[1].StatusCode, listed[1].StatusMessage });

            // With a maximum of 3 all jobs fit, so more is false and the last is the copy.
            Job resubmitted = m_queue.GetJobsByDate(m_conn, 3, DateTime.MinValue, out more).Last();
            Assert.False(more);
            Assert.Equal(new object[] { 4L, "U.ipt", "d", 10, Job.JobStatus.Ready, "FileVersionId=3" },
                new object[] { resubmitted.Id, resubmitted.Type, resubmitted.Description, resubmitted.Priority, resubmitted.StatusCode, resubmitted.JobParams.Single().Name + "=" + resubmitted.JobParams.Single().Value });
            // A start date after every job gives null, not an empty list.
            Assert.Null(m_queue.GetJobsByDate(m_conn, 2, DateTime.Now.AddDays(1), out more));
            Assert.False(more);

            Assert.True(m_queue.GetJobQueueEnabled(m_conn));
            m_queue.SetJobQueueEnabled(m_conn, false);
            Assert.False(m_queue.GetJobQueueEnabled(m_conn));
        }

        [Fact]
        public void JobNamesTheVaultItWasQueuedIn()
        {
            Connection other = ConnectionManager.LogIn(m_conn.Server, "Second", "Administrator", "", AuthenticationFlags.Standard).Connection;
            Add("T.dwg");
            // A vault opened after the first lookup is still found.
            Assert.Equal("Vault", m_queue.ReserveNextJob(m_conn, new List<string> { "T.dwg" }, "w").VaultName);
            // Queued through the second vault and reserved through the first; the job still names
            // its own vault.
            m_queue.AddJob(other, "T.dwg", new List<JobParamInfo>(), "d", 10);
            Job job = m_queue.ReserveNextJob(m_conn, new List<string> { "T.dwg" }, "w");
            Assert.Equal("Second", job.VaultName);
        }

        [Fact]
        public void JobQueueServicesStartsAFreshQueueWhenTheConnectionChanges()
        {
            JobQueue before = JobQueueServices.Instance;
            Assert.Same(before, JobQueueServices.Instance);
            // Each change event replaces the instance, including a second event in a row.
            CommonProxyInfo.Instance.OnVaultConnectionChanged(this);
            JobQueue after = JobQueueServices.Instance;
            Assert.NotSame(before, after);
            CommonProxyInfo.Instance.OnVaultConnectionChanged(this);
            Assert.NotSame(after, JobQueueServices.Instance);
        }
    }
}
