/*
 * Builds three fixed status strings, each from a FileStatus of seven state values turned into text
 * with ToString, for matching against vault grid cell statuses.
 */
using System;
using Connectivity.Request.Document.Currency;
using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Explorer.Foundation;
using System.Windows.Forms;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    ///A utility class to provide generic utilities
    /// </summary>
    public class GeneralUtils
    {
        #region ----- Vault Data Grid Statue Status -----
      
        /// <summary>
        /// Latest version and revision, checked in, locked for a job and with no local file; the
        /// static initializer runs once, so the string is built a single time.
        /// </summary>
        public static string VAULT_STATUS_GOLD_LOCK = new FileStatus(FileStatus.ErrorStateEnum.Default, FileStatus.CheckoutStateEnum.NotCheckedOut, FileStatus.VersionStateEnum.Latest, FileStatus.RevisionStateEnum.Latest, FileStatus.ConsumableStateEnum.CheckedIn, FileStatus.LockStateEnum.LockedForJob, FileStatus.LocalEditsStateEnum.NoLocalFile).ToString();
        /// <summary>
        /// Differs from the gold value by an obsolete version and revision and a default consumable
        /// state, still locked for a job.
        /// </summary>
        public static string VAULT_STATUS_SILVER_LOCK = new FileStatus(FileStatus.ErrorStateEnum.Default, FileStatus.CheckoutStateEnum.NotCheckedOut, FileStatus.VersionStateEnum.Obsolete, FileStatus.RevisionStateEnum.Obsolete, FileStatus.ConsumableStateEnum.Default, FileStatus.LockStateEnum.LockedForJob, FileStatus.LocalEditsStateEnum.NoLocalFile).ToString();
        /// <summary>
        /// Same states as the silver value except that it is not locked.
        /// </summary>
        public static string VAULT_STATUS_BLANK_CELL = new FileStatus(FileStatus.ErrorStateEnum.Default, FileStatus.CheckoutStateEnum.NotCheckedOut, FileStatus.VersionStateEnum.Obsolete, FileStatus.RevisionStateEnum.Obsolete, FileStatus.ConsumableStateEnum.Default, FileStatus.LockStateEnum.NotLocked, FileStatus.LocalEditsStateEnum.NoLocalFile).ToString();

        #endregion
    }
}
