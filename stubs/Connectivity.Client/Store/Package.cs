// Part of the client stand-in: the ERP data of the in-memory vault (data systems, jobs waiting in
// the message queue, the queue settings, files uploaded for import).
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
    }
}
