/*
 * Runs follow-up behavior work after files and folders are added, checked out, committed or have a
 * checkout undone. Added files get a property-data object built from the upload ticket's content
 * source properties. They then get either default behaviors or the explicit historical category,
 * revision and lifecycle values, and pass through _Post_AddFile, which re-reads the file into the
 * caller's reference. Checkout and historical reservation both go through _Post_CheckoutFile,
 * which syncs category configuration, refreshes user-defined property behaviors and system
 * properties, and runs a compliance check only for vault checkouts. Folder hooks set the category
 * and lifecycle that folders need.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Behaviors;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Objects;
using Connectivity.Core.Util;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.DataAccess;
using Connectivity.Document.Objects;
using Connectivity.Server.Common.Currency;


namespace Connectivity.VaultPro.Document.BusinessLogic
{
    public partial class Vault_FolderExtension
    {
        /// <summary>
        /// Of its parameters, only newFile, bom and the upload ticket's content source properties
        /// are read here. Default behaviors are assigned later, inside the three-argument
        /// _Post_AddFile.
        /// </summary>
        public static void Post_AddUploadedFile(ref File newFile, long folderId, string filename, string comment, DateTime lastWrite, FileAssociationParam[] associations, BOM bom, FileClassification fileClass, bool hidden, UploadTicket uploadTicket)
        {
            bool isDefaultPropertyGroup = true;
            Connectivity.Server.Common.Currency.ContentSourceProperties contentSourceProps = uploadTicket.ContentSourceProperties;
            EntityPropertyData propertyData = new EntityPropertyData(EntityClass.FileIteration, newFile.FileIterationId, isDefaultPropertyGroup, contentSourceProps);
            _Post_AddFile(ref newFile, bom, propertyData);
        }

        /// <summary>
        /// Historical adds replay the supplied category, revision and lifecycle through
        /// ApplyBehaviors with newEntity true. The four-argument _Post_AddFile is then called with
        /// those changes, so SetEntityDefaultBehaviors is not run on this path.
        /// </summary>
        public static void Post_AddHistoricalFile(ref File newFile, long folderId, string filename, string comment, 
            long createUserId, DateTime createDate, DateTime lastWrite, FileClassification fileClass, long categoryId, 
            bool hidden, IDictionary<long, object> udps, long revisionDefId, string revisionLabel, 
            long lcDefId, long lcStateId, BOM bom, UploadTicket uploadTicket)
        {
            bool isDefaultPropertyGroup = true;
            Connectivity.Server.Common.Currency.ContentSourceProperties contentSourceProps = uploadTicket.ContentSourceProperties;
            EntityPropertyData propertyData = new EntityPropertyData(EntityClass.FileIteration, newFile.FileIterationId, isDefaultPropertyGroup, contentSourceProps);
            // The returned changes hold one behavior class id for each of category, revision or
            // lifecycle that actually had to be edited.
            var changes = ApplyBehaviors(newFile, propertyData, categoryId, revisionDefId, revisionLabel, lcDefId, lcStateId, true);
            _Post_AddFile(ref newFile, bom, changes, propertyData);
        }

        /// <summary>
        /// Reuses the checkout follow-up for a historical reservation with isVaultCheckOut false,
        /// so no property compliance check runs.
        /// </summary>
        public static void Post_ReserveHistoricalFile(ref File newFile, long fileIterId, long createUserId)
        {
            // The current local time serves as the last commit date for the single entity, paired
            // by index with the one-element entity array below.
            var entsLastCommitDate = new List<DateTime>() { DateTime.Now };
            EntityData newFileData = new EntityData(newFile.MasterId, newFile.MasterClassName, newFile.IterationId, newFile.ClassName);
            List<EntityPropertyData> entPropData = new List<EntityPropertyData>();
            entPropData.Add(new FileBL().CreateEntityPropertyDataObject(newFile));

            _Post_CheckoutFile(newFile.MasterClassName, new EntityData[] { newFileData }, entsLastCommitDate, false, entPropData);
        }
        /// <summary>
        /// Only ApplyBehaviors runs here, with newEntity false, so the category-configuration sync
        /// done for new entities is skipped and the file is not re-read.
        /// </summary>
        public static void Post_CommitHistoricalFile(ref File newFile, long fileMasterId, string comment, 
            long checkinUserId, DateTime checkinDate, DateTime lastWrite, FileClassification classification, long categoryId, 
            bool hidden, IDictionary<long, object> udps, long revisionDefId, string revisionLabel, 
            long lcDefId, long lcStateId, BOM bom, UploadTicket uploadTicket)
        {
            EntityData newFileData = new EntityData(newFile.MasterId, newFile.MasterClassName, newFile.IterationId, newFile.ClassName);

            bool isDefaultPropertyGroup = true;
            Connectivity.Server.Common.Currency.ContentSourceProperties contentSourceProps = uploadTicket.ContentSourceProperties;
            EntityPropertyData propertyData = new EntityPropertyData(EntityClass.FileIteration, newFile.FileIterationId,
                                                                   isDefaultPropertyGroup, contentSourceProps);
            ApplyBehaviors(newFile, propertyData, categoryId, revisionDefId, revisionLabel, lcDefId, lcStateId, false);
        }

        /// <summary>
        /// Compares the file's current category, revision and lifecycle with the requested values
        /// and edits only those that differ, each time on one-element entity and property arrays.
        /// Every edited behavior class is recorded in the returned changes.
        /// </summary>
        private static EntityBehaviorChanges ApplyBehaviors(File newFile, EntityPropertyData propertyData, long categoryId, 
            long revisionDefId, string revisionLabel, long lcDefId, long lcStateId, bool newEntity)
        {
            // A null label is compared and applied as an empty string.
            revisionLabel = revisionLabel ?? string.Empty;            
            var entPropDatas = new List<EntityPropertyData>(new[] { propertyData });
            var entDatas = new[] { EntityData.CreateObject(newFile) };

            var behaviorClassCache = BehaviorClassStaticCache.GetCacheObject();
            var returnBehaviorIds = new EntityBehaviorChanges();                        
            // A category id of 0 means none was given, so the FileMaster default category behavior
            // is used. FirstOrDefault yields 0 when there is no default.
            if (categoryId == 0)
            {
                categoryId = new BehaviorBL().GetEntityClassDefaultBehaviorIds(EntityClass.FileMaster, 
                    CategoryBehaviorClass.SystemName).FirstOrDefault();
            }
            // Example: the file is in category 5, the request gives 0 and the default is 7, so the
            // file is moved to 7. With no default, categoryId stays 0, the positive check fails
            // and no category edit happens.
            if (newFile.FileCategoryInfo.CategoryId != categoryId && categoryId > 0)
            {
                // PreEdit receives the master id before Edit receives the entity and property
                // data.
                var categoryEdit = CategoryEditEntities.Create(EntityClass.FileMaster, new long[] { categoryId }, newEntity, false);
                categoryEdit.PreEdit(EntityClass.FileMaster, new long[] { newFile.MasterId });
                categoryEdit.Edit(entDatas, entPropDatas);
                returnBehaviorIds.AddBehavior(behaviorClassCache.GetBehaviorClassId(CategoryBehaviorClass.SystemName));
            }
            // A change to either the revision definition or the label alone is enough to trigger
            // the revision edit.
            if (newFile.FileRevisionInfo.RevisionDefinitionId != revisionDefId || newFile.FileRevisionInfo.RevisionLabel != revisionLabel)
            {
                var revisionEdit = RevisionEditEntities.Create(EntityClass.FileMaster, new long[] { revisionDefId }, new[] { revisionLabel }, false);
                revisionEdit.AdhereToBehaviorCfg = false;
                revisionEdit.PreEdit(EntityClass.FileMaster, new long[] { newFile.MasterId });
                revisionEdit.Edit(entDatas, entPropDatas);
                returnBehaviorIds.AddBehavior(behaviorClassCache.GetBehaviorClassId(RevisionBehaviorClass.SystemName));
            }
            // A differing lifecycle definition or state triggers the edit. It is keyed by
            // FileMasterId and has no PreEdit step.
            if (newFile.FileLifeCycleInfo.LifeCycleDefId != lcDefId || newFile.FileLifeCycleInfo.LifeCycleStateId != lcStateId)
            {
                var lcEdit = LifeCycleDefinitionEditEntities.Create(EntityClass.FileMaster, new long[] { newFile.FileMasterId }, new[] { lcDefId }, new[] { lcStateId }, false);                
                lcEdit.Edit(entDatas, entPropDatas);
                returnBehaviorIds.AddBehavior(behaviorClassCache.GetBehaviorClassId(LifeCycleBehaviorClass.SystemName));
            }
            // Only for new entities, the category configuration is synced with the file's current
            // behaviors, using its checkin date as the last commit date.
            if (newEntity)
            {
                var entityBehs = new BehaviorBL().GetEntityBehaviors(new[] { newFile.FileMasterId }, null);
                var categoryAccessor = new CategoryBL();
                categoryAccessor.UpdateEntityToCategoryCfg(EntityClass.FileMaster, entDatas,
                        new[] { newFile.CheckinDate }.ToList(), entityBehs, entPropDatas);                
            }

            return returnBehaviorIds;
        }

        /// <summary>
        /// The tip committed checkin date is the last commit date, and isVaultCheckOut true makes
        /// _Post_CheckoutFile run the compliance check. Neither ref argument is changed here.
        /// </summary>
        public static void Post_CheckoutFile(File newFile, long fileId, CheckoutFileOptions options, 
            string machine, string localpath, string comment, ref DateTime tipCommittedCheckinDate, 
            ref DownloadTicket downloadTicket)
        {
            var entsLastCommitDate = new List<DateTime>() { tipCommittedCheckinDate };
            EntityData newFileData = new EntityData(newFile.MasterId, newFile.MasterClassName, newFile.IterationId, newFile.ClassName);

            List<EntityPropertyData> entPropData = new List<EntityPropertyData>();
            entPropData.Add(new FileBL().CreateEntityPropertyDataObject(newFile));

            _Post_CheckoutFile(newFile.MasterClassName, new EntityData[] { newFileData }, entsLastCommitDate, true, entPropData);
        }

        public static void Post_UndoCheckoutFile(File file, long fileMasterId, ref DownloadTicket downloadTicket)
        {
            // The single file is wrapped in a list for the batch undo-checkout routine.
            _Post_UndoCheckoutFile(new List<File> { file });            
        }
        
        /// <summary>
        /// Makes sure a new folder carries the Folder default category, replacing newFolder with
        /// the object that SetEntityCategory returns.
        /// </summary>
        public static void Post_AddFolder(ref Folder newFolder, string name, long parentId, bool isLibrary)
        {
            // The work runs inside the scope from DirectorExtentions.DeferredExtension, which the
            // using block disposes even if an exception is thrown.
            using(var dfr = DirectorExtentions.DeferredExtension())
            {
                var folderDefaultBehaviorId = new BehaviorBL().GetEntityClassDefaultBehaviorIds(EntityClass.Folder, CategoryBehaviorClass.SystemName).FirstOrDefault();
                if (newFolder.CategoryDefId != folderDefaultBehaviorId)
                {
                    var categoryAccessor = new CategoryBL();
                    newFolder = categoryAccessor.SetEntityCategory(EntityClass.Folder, new[] { newFolder.FolderId }, new[] { folderDefaultBehaviorId }, true, null)[0] as Folder;
                }
            }
        }

        /// <summary>
        /// A historical folder gets the given category, or the Folder default when the id is 0, and
        /// then its lifecycle definition and state if either differs.
        /// </summary>
        public static void Post_AddHistoricalFolder(ref Folder newFolder, string name, long parentId, 
            bool isLibrary, long createUserId, DateTime createDate, long categoryId, 
            IDictionary<long, object> udps, long lcDefId, long lcStateId)
        {
            if (categoryId == 0)
            {
                categoryId = new BehaviorBL().GetEntityClassDefaultBehaviorIds(EntityClass.Folder, CategoryBehaviorClass.SystemName).FirstOrDefault();                
            }
            if (newFolder.CategoryDefId != categoryId)
            {
                var categoryAccessor = new CategoryBL();
                newFolder = categoryAccessor.SetEntityCategory(EntityClass.Folder, new[] { newFolder.FolderId }, new[] { categoryId }, true, null)[0] as Folder;
            }
            if (newFolder.LifeCycleInfo.LifeCycleDefId != lcDefId || newFolder.LifeCycleInfo.LifeCycleStateId != lcStateId)
            {
                // Folder property data uses the default-group flag true and no content source
                // properties.
                var entDatas = new EntityData[] { EntityData.CreateObject(newFolder) };
                List<EntityPropertyData> entPropData = new List<EntityPropertyData>()
                { new EntityPropertyData(EntityClass.Folder, newFolder.EntityId, true) };
                var lcEdit = LifeCycleDefinitionEditEntities.Create(EntityClass.Folder, new long[] { newFolder.EntityId }, new[] { lcDefId }, new[] { lcStateId }, false);
                lcEdit.Edit(entDatas, entPropData);
            }            
        }

        /// <summary>
        /// Assigns default behaviors to the new file and finishes the follow-up work, all inside
        /// one deferred-extension scope.
        /// </summary>
        internal static void _Post_AddFile(ref File newFile, BOM bom, EntityPropertyData entPropData)
        {
            using (var dfr = DirectorExtentions.DeferredExtension())
            {
                var behaviorChanges = new BehaviorBL().SetEntityDefaultBehaviors(newFile, true, entPropData);
                _Post_AddFile(ref newFile, bom, behaviorChanges, entPropData);
            }
        }

        internal static void _Post_AddFile(ref File newFile, BOM bom, EntityBehaviorChanges entBehChngs, EntityPropertyData propertyData)
        {
            // Behavior work runs on an EntityData snapshot, and afterwards newFile is replaced by
            // a fresh read by iteration id, so the caller sees the updated state.
            _Post_AddFile(EntityData.CreateObject(newFile), bom, entBehChngs, propertyData);
            newFile = Files.GetFileById(newFile.FileIterationId, false);
        }

        /// <summary>
        /// entities, entsLastCommitDate and entPropData are read index by index, so entPropData
        /// must have an entry for every entity.
        /// </summary>
        internal static void _Post_CheckoutFile(string entityClassName, EntityData[] entities, List<DateTime> entsLastCommitDate, 
            bool isVaultCheckOut, List<EntityPropertyData> entPropData)
        {
            List<long> entityIds = EntityData.GetEntityIdsList(entities);
            var entityBehs = new BehaviorBL().GetEntityBehaviors(entityIds.ToArray(), null, entsLastCommitDate.ToArray());
            var categoryAccessor = new CategoryBL();
            // The returned table maps entity id to EntityBehaviorChanges, and an entity whose
            // category did not change has no entry.
            Hashtable categoryChanges = categoryAccessor.UpdateEntityToCategoryCfg(entityClassName, entities, entsLastCommitDate, entityBehs, entPropData);
            long udpBehaviorId = BehaviorClassStaticCache.GetCacheObject().GetBehaviorClassId(UserDefinedPropertyBehaviorClass.SystemName);

            var udpEntities = new List<EntityData>();
            var udpBehaviorIds = new List<long[]>();
            var complianceEntities = new List<EntityData>();
            var updatedIterationIds = new List<long>();
            var udpPropData = new List<EntityPropertyData>();
            // In each entity, a user-defined-property behavior that was updated or added by a
            // category change puts the entity in the compliance list. Only updated ones are
            // re-applied through the UDP behavior class. Any updated behavior flags the iteration
            // for a system-property refresh.
            for (int i = 0; i < entities.Length; i++)
            {
                var categoryChange = categoryChanges[entities[i].EntityID] as EntityBehaviorChanges;
                EntityBehaviors behaviors = null;
                entityBehs.TryGetValue(entities[i].EntityID, out behaviors);
                // Example: a category change adds the UDP behavior but none was updated, so the
                // entity is only compliance-checked and not re-applied.
                bool udpAddedByCategory = categoryChange != null && categoryChange.IsBehaviorAdded(udpBehaviorId);
                bool udpUpdated = behaviors != null && behaviors.GetAllUpdatedBehaviors(udpBehaviorId).Any();
                if (udpUpdated || udpAddedByCategory)
                {
                    complianceEntities.Add(entities[i]);
                    if (udpUpdated)
                    {
                        udpEntities.Add(entities[i]);
                        // The copy keeps the class name, id, content source properties and table
                        // flag, but sets the default-group flag to false.
                        udpPropData.Add(new EntityPropertyData(entPropData[i].EntityClassName, entPropData[i].EntityId, false,
                            entPropData[i].GetContentSourceProperties(), entPropData[i].UseContentSourceTable));
                        // udpBehaviorIds stays index-aligned with udpEntities and udpPropData, one
                        // array of updated behavior ids per entity.
                        udpBehaviorIds.Add(behaviors.GetAllUpdatedBehaviors(udpBehaviorId).ToArray());
                    }
                }
                if (behaviors != null && behaviors.AnyBehaviorsUpdated())
                {
                    updatedIterationIds.Add(entities[i].IterationID);
                }
            }
            if (updatedIterationIds.Count > 0)
            {
                // System properties are refreshed in one batch, always as FileIteration, whatever
                // entityClassName is.
                new BehaviorBL().UpdateEntitySystemProperties(EntityClass.FileIteration, updatedIterationIds.ToArray());
            }
            var behaviorClassCache = BehaviorClassStaticCache.GetCacheObject();
            IBehaviorClass udpBehaviorClass = behaviorClassCache.GetIBehaviorClass(UserDefinedPropertyBehaviorClass.SystemName);
            if (udpEntities.Count > 0)
            {
                udpBehaviorClass.SetEntityBehaviors(udpEntities.ToArray(), udpBehaviorIds, false, false, udpPropData);
            }
            if (isVaultCheckOut)
            {
                // Only vault checkouts run the compliance check, and it is called even when no
                // entity qualified.
                new PropertyConstraintBL().ExecutePropertyComplianceCheck(complianceEntities.ToArray(), false);
            }
        }

        /// <summary>
        /// Loads only user-defined-property behaviors for each file's master id as of its checkin
        /// date. Files whose UDP behaviors were updated are compliance-checked in one call, which
        /// runs even when the list is empty.
        /// </summary>
        internal static void _Post_UndoCheckoutFile(List<File> entities)
        {
            var complianceEntities = new List<EntityData>();
            long udpBehaviorId = BehaviorClassStaticCache.GetCacheObject().GetBehaviorClassId(UserDefinedPropertyBehaviorClass.SystemName);
            var entityBehs = new BehaviorBL().GetEntityBehaviors(entities.Select(fle => fle.MasterId).ToArray(), new long[] { udpBehaviorId },
                entities.Select(fle => fle.CheckinDate).ToArray());
            foreach (File file in entities)
            {
                EntityBehaviors behaviors = null;
                entityBehs.TryGetValue(file.MasterId, out behaviors);
                if (behaviors != null && behaviors.GetAllUpdatedBehaviors(udpBehaviorId).Any())
                {
                    complianceEntities.Add(EntityData.CreateObject(file));
                }
            }
            new PropertyConstraintBL().ExecutePropertyComplianceCheck(complianceEntities.ToArray(), false);
        }
    }
}
