// Part of the client stand-in for the item services (Connectivity.Services.Item): the file versions
// items link to, read from the in-memory vault.
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Services.Document;

namespace Connectivity.Services.Item
{
    public class FileAssociationManager
    {
        public static readonly FileAssociationManager Instance = new FileAssociationManager();

        /// <summary>The file versions, in the order of the ids.</summary>
        public List<FileVersion> GetFileVersionsByIDs(Connection connection, IEnumerable<long> fileVersionIds)
        {
            return DocServices.Instance.GetFileVersionsByIDs(connection, fileVersionIds);
        }

        /// <summary>Reads the states (check-out, cloaking) of the versions again; the stand-in hands out fresh copies every time.</summary>
        public void RefreshFileVersionStateByIDs(Connection connection, IEnumerable<long> fileVersionIds)
        {
            DocServices.Instance.GetFileVersionsByIDs(connection, fileVersionIds.ToList());
        }
    }
}
