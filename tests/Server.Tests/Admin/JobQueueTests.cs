/*
 * Checks the job queue of the v16 and v17 job services. Jobs are added under a unique type, so
 * reservation and the date query see only this test's jobs. The jobs are reserved, then completed
 * or failed, listed and deleted, and finally refused while the queue is off. The queue switch
 * applies to the whole shared host, so it is turned back on in a finally block.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>JobService: the job queue of a vault.</summary>
    [Collection("host")]
    public class JobQueueTests
    {
        readonly Host host;

        public JobQueueTests(Host host) { this.host = host; }

        long Add(Svc s, string t, string type, int priority)
        {
            XNamespace n = s.Ns;
            // The explicit cast parses the Id attribute, and each job gets one FileId parameter.
            return (long)host.Op(s, "AddJob", t, "type", type, "desc", "a " + type, "paramArray",
                new XElement(n + "JobParam", new XAttribute("Name", "FileId"), new XAttribute("Val", "7")), "priority", priority).All("AddJobResult")[0].Attribute("Id");
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        public void JobsAreQueuedReservedByPriorityAndCompleted(string version)
        {
            Svc s = Svc.Of(version, "JobService", "Job");
            string t = SecurityTests.SignIn(host);
            string type = AdminApi.Unique("Autodesk.Vault.DWF.Create.");
            DateTime since = DateTime.UtcNow.AddMinutes(-1);
            // high (10) is reserved before low (100) although it was added later, so the smaller
            // number goes first; other, at priority 1, is never offered because its type is type
            // plus x.
            long low = Add(s, t, type, 100), high = Add(s, t, type, 10), other = Add(s, t, type + "x", 1);
            // An empty job type gives fault 501.
            Assert.Equal(501, host.Fault(s, "AddJob", t, "type", "", "desc", "", "priority", 1));

            XElement reserved = host.Op(s, "ReserveNextJob", t, "jobTypes", s.Items("string", type), "clientName", "worker1").All("ReserveNextJobResult")[0];
            Assert.Equal(high.ToString(), reserved.Attr("Id"));
            Assert.Equal("worker1", reserved.Attr("ClientName"));
            host.Op(s, "UpdateJobSuccess", t, "id", high);
            Assert.Equal(low.ToString(), host.Op(s, "ReserveNextJob", t, "jobTypes", s.Items("string", type), "clientName", "worker1").All("ReserveNextJobResult")[0].Attr("Id"));
            host.Op(s, "UpdateJobFailure", t, "id", low, "statusMsg", "no such file");
            // With no job left, the result elements carry no attributes.
            Assert.DoesNotContain(host.Op(s, "ReserveNextJob", t, "jobTypes", s.Items("string", type), "clientName", "worker1").All("ReserveNextJobResult"), r => r.HasAttributes);
            // Completing a job that was never reserved gives 101.
            Assert.Equal(101, host.Fault(s, "UpdateJobSuccess", t, "id", other));

            // StartsWith also keeps other, and the list follows the order of adding: low, high,
            // other.
            XElement[] jobs = host.Op(s, "GetJobsByDate", t, "maxCount", 1000, "startDate", since).All("Job").Where(j => j.Attr("Typ").StartsWith(type)).ToArray();
            Assert.Equal(new[] { low, high, other }.Select(i => i.ToString()), jobs.Select(j => j.Attr("Id")));
            Assert.Equal("no such file", jobs[0].Attr("StatusMsg"));
            Assert.Equal("FileId", jobs[2].All("JobParam").Single().Attr("Name"));

            host.Op(s, "DeleteJobById", t, "id", other);
            // Deleting the same id a second time gives 530.
            Assert.Equal(530, host.Fault(s, "DeleteJobById", t, "id", other));

            // A disabled queue takes no jobs.
            host.Op(s, "SetJobQueueEnabled", t, "enabled", false);
            try
            {
                Assert.Equal("false", host.Op(s, "GetJobQueueEnabled", t).Value);
                // While the queue is disabled, AddJob gives 531.
                Assert.Equal(531, host.Fault(s, "AddJob", t, "type", type, "desc", "", "priority", 1));
            }
            finally
            {
                host.Op(s, "SetJobQueueEnabled", t, "enabled", true);
            }
        }
    }
}
