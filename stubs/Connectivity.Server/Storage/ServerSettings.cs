// Stand-in for the server core's database: the server-wide settings, one row (id 1) of the table
// "ServerSetting", with the defaults of an empty knowledge vault.
using System;

namespace Connectivity.Server.Storage
{
    public partial class ServerSettings
    {
        public long Id { get; set; }
        /// <summary>Whether a Windows (domain) user signing in for the first time gets an account.</summary>
        public bool CreateDomainUserOnLogin { get; set; }
        /// <summary>Whether clients may add jobs to the job queue.</summary>
        public bool JobQueueEnabled { get; set; } = true;
        /// <summary>The SharePoint folders that vault data is published to.</summary>
        public System.Collections.Generic.List<Connectivity.Core.Objects.SharePointFolder> SharePointFolders { get; set; }

        static Table<ServerSettings> Rows { get { return Store.Table<ServerSettings>("ServerSetting"); } }

        public static ServerSettings Get()
        {
            return Rows.Find(1) ?? new ServerSettings { Id = 1 };
        }

        public static void Update(Action<ServerSettings> change)
        {
            ServerSettings settings = Get();
            change(settings);
            Rows.Put(1, settings);
        }
    }
}
