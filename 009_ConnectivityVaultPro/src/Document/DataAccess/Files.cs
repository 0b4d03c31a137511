/*
 * Runs the InitVaultProDataAfterMigration stored procedure with an empty parameter list, using the
 * long command timeout from the database configuration instead of the default timeout.
 */
using System.Data;
using System.Data.SqlClient;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.Database;
using Connectivity.Core.Util;
using Connectivity.Document.DataAccess;
using Connectivity.Document.Objects;

namespace Connectivity.VaultPro.Document.DataAccess
{
	/// <summary>
	/// This handles all the operations for File
	/// </summary>
	public class Files
	{
		#region Public methods

        public static void InitVaultProDataAfterMigration()
		{        
			SqlAccess.ExecuteNonQuery(CommandType.StoredProcedure, "InitVaultProDataAfterMigration", DatabaseConfiguration.Instance().Timeouts.LongCommand,
				new SqlParameter[] {  });
		}

		#endregion
	}
}
