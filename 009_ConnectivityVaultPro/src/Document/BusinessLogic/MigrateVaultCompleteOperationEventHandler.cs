/*
 * Once a vault migration completes, this handler signs into the migrated vault and brings its
 * files and folders up to date. It runs a file step and a folder step, each in its own
 * transaction. It then pages through file masters that have no category in batches of 200, applies
 * user-defined property value mappings from the Base file category's source behaviors, and, unless
 * the recalc-all option is "1", queues a property compliance check per batch. A last transaction
 * marks every file for a compliance check when that option is "1", then sets the option to null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Database;
using Connectivity.Core.Objects;
using Connectivity.Core.Operations;
using Connectivity.Core.Security;
using Connectivity.Core.Services;
using Connectivity.Core.Util;
using Connectivity.VaultPro.Document.DataAccess;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    public class MigrateVaultCompleteOperationEventHandler : IOperationEventHandlder
    {
        public OperationEventIdentifier TargetOperationEvent
        {
            get { return OperationEventIdentifier.PostMigration; }
        }

        public bool CanExecute
        {
            get { return true; }
        }

        public void Execute(params object[] args)
        {
            // Exactly two arguments are expected: the old vault name and a progress delegate. The
            // `as` casts give null rather than throwing when an argument has the wrong type.
            if (args == null || args.Length != 2) throw new ArgumentException("args");
            string oldVaultName = args[0] as string;
            OnProgressDelegate progressNotifyDelegate = args[1] as OnProgressDelegate;
            int totalDone = 0;
            int totalLoops = 0;
            ProgressStateWithMsg state_msg = new ProgressStateWithMsg(progressNotifyDelegate, string.Format(CoreUtilResources.Instance().GetString("MigrationOfObjects"), oldVaultName));

            // All of the work runs under the principal returned by signing into the old vault
            // name, and it is released when the method ends.
            using (var prin = SystemPrincipal.Assign((new SecurityService()).SignIntoVault(oldVaultName)))
            {
                // SetComplete is reached only if the init call returns, so an exception leaves
                // this transaction uncompleted.
                using (Transaction transaction = new Transaction(TransactionReqs.NestEquivelant, DatabaseReqs.KM, DatabaseUser.KMAdmin))
                {
                    Files.InitVaultProDataAfterMigration();
                    transaction.SetComplete();
                }

                using (Transaction transaction = new Transaction(TransactionReqs.NestEquivelant, DatabaseReqs.KM, DatabaseUser.KMAdmin))
                {
                    Folders.InitVaultProFoldersAfterMigration();
                    transaction.SetComplete();
                }

                CategoryBL categoryBl = new CategoryBL();
                PropertyConstraintBL pcBl = new PropertyConstraintBL();
                //Bug 2293 fix
                //Call to SetPendingPropertyComplianceForAllFiles() in VaultPro-Data/BusinessLogic/CategoryBL.cs:1517
                //plus calling QueuePropertyComplianceCheck() for all FMs is too slow.

                //get the total number of files
                int totalRecords = 0;
                // This value is never changed, so every batch query passes true.
                bool ignoreCommitted = true;
                List<long> sourcePropCatSet = new List<long>();
                bool recalAllPropCom = false;
                using (Transaction queryTransaction = new Transaction(TransactionReqs.New | TransactionReqs.Required, DatabaseReqs.KM, DatabaseUser.KMAdmin))
                {
                    // The uncategorized file master count bounds the batch loop that follows.
                    totalRecords = Convert.ToInt32(Connectivity.Document.DataAccess.Files.GetTotalNumberOfFileMastersWithoutCategory());
                    // find UDP behaviors for source Property Category
                    List<Category> fileCategories = categoryBl.GetEntityClassCategories(EntityClass.FileMaster, true);
                    Category baseFileCategory = null;
                    // If more than one category has the SystemName "Base" (compared
                    // case-insensitively), the last one in the list wins.
                    foreach (Category category in fileCategories) {
                        if (String.Compare(category.SystemName, "Base", StringComparison.InvariantCultureIgnoreCase) == 0)
                            baseFileCategory = category;
                    }
                    // Returning here, or at the two checks below, skips the batch loop and the
                    // final transaction, so the recalc option is left unchanged.
                    if (baseFileCategory == null) return;
                    CategoryCfg fileCatCfg = categoryBl.GetEntityClassCategoryConfiguration(EntityClass.FileMaster, baseFileCategory.Id, UserDefinedPropertyBehaviorClass.SystemName);
                    if (fileCatCfg == null) return;
                    List<SupportedBehaviorClass> bhvSet = fileCatCfg.SupportedBehaviorClasses;
                    if (bhvSet == null || bhvSet.Count < 1) return;
                    // Only the first supported behavior class supplies the source behavior ids.
                    sourcePropCatSet = bhvSet[0].BehaviorIdsByType(BehaviorAssignmentType.Source);

                    string ans = Connectivity.Core.DataAccess.KnowledgeMasters.GetKnowledgeOption("VaultPro.Damscs.Migration.Files.RecalcAllPropCompl");
                    // The option counts as set only when its value is "1", compared
                    // case-insensitively.
                    if (!string.IsNullOrEmpty(ans) && string.Compare(ans, "1", true) == 0)
                    {
                        recalAllPropCom = true;
                    }
                }
                // There is one progress step per batch of 200. For example, 450 records give
                // ceil(2.25) = 3 steps, and 0 or 200 records give 1 step.
                state_msg.Total = (totalRecords <= 200) ? 1 : Convert.ToInt32(Math.Ceiling((decimal)totalRecords / 200));
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // totalDone grows by 200 per batch, however many records come back. The loop
                // therefore runs at most ceil(totalRecords/200) times, and it stops sooner when a
                // batch comes back empty.
                while (totalDone < totalRecords)
                {
                    using (Transaction queryTransaction = new Transaction(TransactionReqs.NestEquivelant, DatabaseReqs.KM, DatabaseUser.KMAdmin))
                    {
                        //get file master ids in increments
                        var records = categoryBl.GetNextUncategorizedFileTipsAndUnCommittedTips(200, ignoreCommitted);

                        if (records.Count < 1) break;

                        totalDone += 200;
                        // totalLoops counts the records actually processed and is used only in the
                        // trace line.
                        totalLoops += records.Count;
                        state_msg.IncrementAndNotify();
                        var fileMasterIds = EntityData.GetEntityIdsList(records);
                        //for each update the property values
                        Connectivity.Core.Behaviors.DataAccess.UserDefinedProperties.ApplyValueMappings_UserDefinedPropertyFromContentSourceProperty(fileMasterIds.Distinct().ToArray(), sourcePropCatSet.ToArray());
                        // When recalc-all is on, per-batch queuing is skipped, because the final
                        // step marks every file instead.
                        if (!recalAllPropCom)
                        {
                            //for each check the property policy
                            pcBl.QueuePropertyComplianceCheck(records.ToArray(), records.ToArray(), true);
                        }

                        queryTransaction.SetComplete();
                    }
                }
                sw.Stop();
                Trace.WriteLine("Post_MigrateKnowledgeVault (Assign category of " + totalLoops + " files iters): " + sw.Elapsed);

                using (Transaction queryTransaction = new Transaction(TransactionReqs.New | TransactionReqs.Required, DatabaseReqs.KM, DatabaseUser.KMAdmin))
                {
                    if (recalAllPropCom)
                    {
                        pcBl.SetPendingPropertyComplianceForAllFiles();
                    }
                    Connectivity.Core.DataAccess.KnowledgeMasters.SetKnowledgeOption("VaultPro.Damscs.Migration.Files.RecalcAllPropCompl", null);
                    queryTransaction.SetComplete();
                }
            }
        }
    }
}
