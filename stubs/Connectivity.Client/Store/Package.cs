// Part of the client stand-in: the ERP data of the in-memory vault (data systems, jobs waiting in
// the message queue, the queue settings, files uploaded for import, package files kept on the server,
// the messages sent to ERP queues and the mails sent).
using System;
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        public readonly List<DataSys> DataSystems = new List<DataSys>();
        public readonly List<KeyValuePair<int, ERPJob>> ErpJobs = new List<KeyValuePair<int, ERPJob>>();
        public MSMQSettings MsmqSettings = new MSMQSettings();
        public readonly Dictionary<Guid, byte[]> Uploads = new Dictionary<Guid, byte[]>();
        /// <summary>Package files by name: packages that came in (import jobs) and packages written for export.</summary>
        public readonly Dictionary<string, byte[]> Packages = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        public readonly List<ErpMessage> ErpMessages = new List<ErpMessage>();
        public readonly List<SentEmail> SentEmails = new List<SentEmail>();

        public DataSys AddDataSystem(string title, SystemTargetType target, MessagingSystemType messaging, bool isDefault)
        {
            DataSys sys = new OtherSys
            {
                ID = (int)NewId(),
                Title = title,
                Descr = title,
                IsAct = true,
                IsDfltSys = isDefault,
                TargetTyp = target,
                ClassTyp = SystemClassType.OTHER,
                MsgingSysTyp = messaging,
                MsgSys = new MsgSys { MsgSysTyp = messaging, MSMQSettings = MsmqSettings, OtherSettings = new OtherSettings() }
            };
            DataSystems.Add(sys);
            return sys;
        }

        /// <summary>Records a job of a data system: a package that came in (import) or went out (export).</summary>
        public ERPJob AddErpJob(DataSys system, JobType type, string packageName, long itemCount, string title)
        {
            ERPJob job = new ERPJob
            {
                Id = NewId().ToString(), MsgId = Guid.NewGuid().ToString(), Title = title, Name = packageName, Descr = type + " " + packageName,
                PkgURI = "PackageContent.aspx?uid=" + packageName, JobTyp = type, ItemCount = itemCount, CreateDate = DateTime.Now
            };
            ErpJobs.Add(new KeyValuePair<int, ERPJob>(system.ID, job));
            return job;
        }

        /// <summary>A package that came in from an ERP system's queue: kept, and an import job waits for it.</summary>
        public ERPJob AddImportPackage(DataSys system, string packageName, byte[] content)
        {
            Packages[packageName] = content;
            return AddErpJob(system, JobType.IMPORT, packageName, PackageEngine.ItemCount(content, PackageEngine.FormatOf(packageName)), "Package " + packageName);
        }
    }

    /// <summary>A message that would go to an ERP system's queue (there is no queue here).</summary>
    public class ErpMessage
    {
        public string Queue, Label, PackageName;
        public int SystemId;
    }

    /// <summary>A mail the server would send (there is no mail server here): its attachments by name and size.</summary>
    public class SentEmail
    {
        public string To, From, Subject, Body;
        public string[] Attachments;
    }
}
