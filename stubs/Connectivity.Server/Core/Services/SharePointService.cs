// Stand-in for the server core's Connectivity.Core.Services.SharePointService: the SharePoint folders the
// server publishes to, kept in the server settings. Only the list is kept; nothing is published.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class SharePointService
    {
        public ArrayList GetAllSharePointFolders()
        {
            return new ArrayList(ServerSettings.Get().SharePointFolders ?? new List<SharePointFolder>());
        }

        /// <summary>Replaces every folder; each needs a name and a path, and names are unique.</summary>
        public ArrayList SetAllSharePointFolders(ArrayList folders)
        {
            List<SharePointFolder> list = (folders ?? new ArrayList()).Cast<SharePointFolder>().ToList();
            foreach (SharePointFolder f in list)
                if (string.IsNullOrWhiteSpace(f.Name) || string.IsNullOrWhiteSpace(f.Path))
                    throw new EncodableException(AdminErrCodes.InvalidName, f.Name ?? "");
            string duplicate = list.GroupBy(f => f.Name, StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1).Select(g => g.Key).FirstOrDefault();
            if (duplicate != null)
                throw new EncodableException(AdminErrCodes.NameExists, duplicate);
            ServerSettings.Update(s => s.SharePointFolders = list);
            return GetAllSharePointFolders();
        }
    }
}
