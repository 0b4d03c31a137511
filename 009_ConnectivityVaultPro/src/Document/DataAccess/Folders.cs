/*
 * Runs the InitVaultProFoldersAfterMigration stored procedure, with no parameters and the
 * configured long-command timeout, as a follow-up to a vault migration.
 */
using System.Data;
using System.Data.SqlClient;
using Connectivity.Core.Database;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Objects;
using Connectivity.Core.Util;

namespace Connectivity.VaultPro.Document.DataAccess
{
    public class Folders
    {
        public static void InitVaultProFoldersAfterMigration()
        {
            Connectivity.Core.Database.SqlAccess.ExecuteNonQuery(CommandType.StoredProcedure, "InitVaultProFoldersAfterMigration",
                                DatabaseConfiguration.Instance().Timeouts.LongCommand);
        }
    }
}
