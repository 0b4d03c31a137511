using System;
using System.Collections.Generic;
using System.Linq;

using Connectivity.Services.Item;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Application.VaultBase;
using Connectivity.Services.Document;
using Connectivity.ClientShared.Doc.Presentation.API.Dialogs;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Provider for the generic property editor.
    /// </summary>
    public class ItemEditPropertyProvider : IEditPropertiesProvider
    {

        #region IEditPropertiesProvider Members

        /// <summary>
        /// Gets the name for the add entity menu for bulk property editing.
        /// </summary>
        /// <returns>The name for the add entity menu for bulk property editing.</returns>
        public string GetAddMenuText()
        {
            return Resource.editPropertiesAddItemMenuText;
        }

        /// <summary>
        /// Gets a list of entities to add to the Edit Properties dialog.
        /// </summary>
        /// <returns>A list of entities to add to the Edit Properties dialog.</returns>
        public List<IEntity> GetEntitiesToAdd()
        {
            // The two true flags are passed through to the search form as they stand; only the
            // settings below are set by name.
            AdvancedSearchForm searchForm = new AdvancedSearchForm(true, true);
            List<IEntity> itemRevisionAddList = new List<IEntity>();

            searchForm.MultiSelect = true;
            searchForm.CloseOnDoubleClick = true;
            // The search opens on the item revision provider so results are item revisions by
            // default.
            searchForm.SetInitialSearchProvider(ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)));

            if (searchForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var o in searchForm.SelectionSet.Objects)
                {
                    // Selected objects that do not wrap an IEntity are skipped silently; a
                    // cancelled dialog returns an empty list, never null.
                    if (o.ContainedObject is IEntity)
                    {
                        itemRevisionAddList.Add(o.ContainedObject as IEntity);
                    }
                }
            }
            return itemRevisionAddList;
        }
             
        /// <summary>
        /// Reserves Entities for editing.
        /// </summary>
        /// <param name="entitiesToReserve">The entities to reserve.</param>
        /// <param name="restrictions">Contains any restrictions set on the entities within the list.</param>
        /// <returns>The reserved entities.</returns>
        public List<IEntity> ReserveEntities(List<IEntity> entitiesToReserve, 
		out Dictionary<IEntity, RequestStringInformation> restrictions)
        {
            // Every entity that cannot be reserved gets an entry here instead of an exception, so
            // the caller can report it per entity.
            restrictions = new Dictionary<IEntity, RequestStringInformation>();

            List<ItemRevision> itemRevisions = new List<ItemRevision>();

            foreach (IEntity entity in entitiesToReserve)
            {
                // Entities that are not item revisions are neither reserved nor listed in
                // restrictions; they simply drop out of the result.
                ItemRevision itemRevision = entity as ItemRevision;
                if (itemRevision != null)
                {
                    ItemRevision itemEdited = null;
                    try
                    {
                        // check to see if the item is locked
                        bool isLocked = false;
                        // A revision counts as locked when it is flagged Locked, or when it is
                        // unlocked but has a nonzero LifecycleID.
                        if (!itemRevision.Locked)
                        {
                            if (itemRevision.LifecycleID != 0)
                            {
                                isLocked = true;
                            }
                        }
                        else
                        {
                            isLocked = true;
                        }
                        if (isLocked)
                        {
                            restrictions.Add(itemRevision, new RequestStringInformation(ExplorerApp.Instance.Title, Resource.IDS_ITEM_LOCKED));
                            // Locked revisions are reported and skipped without calling the
                            // service, so no edit copy is created for them.
                            continue;
                        }

                        itemEdited = ItemServices.Instance.EditItemRevision(ConnectionManager.Instance.Connection, itemRevision);
                    }
                    catch
                    {
                        // Any failure of the edit call is reported as an open-item restriction,
                        // whatever the actual cause was.
                        restrictions.Add(itemRevision, new RequestStringInformation(ExplorerApp.Instance.Title, Resource.IDS_ITEMWASOPEN_RESTRICTION_INFO));
                    }
                    // Only revisions the service returned an edit copy for are handed back; the
                    // returned entities are those copies, not the inputs.
                    if (itemEdited != null)
                    {
                        itemRevisions.Add(itemEdited);
                    }
                }
            }
            // return the list of reserved item revisions.
            List<IEntity> returnList = new List<IEntity>();
            foreach (ItemRevision itemRevision in itemRevisions)
            {
                returnList.Add(itemRevision as IEntity);
            }
            return returnList;
        }

        /// <summary>
        /// Removes reservations for entities when finished editing properties.
        /// </summary>
        /// <param name="entities">The entities for which to remove reservations.</param>
        /// <returns>The entities for which reservations have been removed.</returns>
        public List<IEntity> RemoveReservations(List<IEntity> entities)
        {
            List<ItemRevision> itemRevisions = new List<ItemRevision>();
            foreach (IEntity entity in entities)
            {
                if (entity is ItemRevision)
                {
                    itemRevisions.Add((ItemRevision)entity);
                }
            }
            // All item revisions are passed in one call, so the returned list holds every revision
            // sent, not only those the service actually released.
            ItemServices.Instance.DeleteItemIterations(ConnectionManager.Instance.Connection, itemRevisions);

            List<IEntity> returnList = new List<IEntity>();
            foreach (ItemRevision itemRevision in itemRevisions)
            {
                returnList.Add(itemRevision as IEntity);
            }
            return returnList;
        }

        /// <summary>
        /// Checks whether the given property is editable for the entity, based on the content source of its primary design file.
        /// </summary>
        /// <param name="entity">The entity to check.</param>
        /// <param name="propDef">The property name to check.</param>
        /// <returns>True if the property is editable. False if not.</returns>
        public bool IsPropertyEditableForEntity(IEntity entity, PropertyDefinition propDef)
        {
            string contentSource = string.Empty;
            ItemRevision itemRevision = entity as ItemRevision;
            // The entity is assumed to be an ItemRevision; any other type makes itemRevision null
            // and this call throws.
            List<FileAssociation> primaryFileAssociations = itemRevision.GetFileAssociations
                (ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Primary);
            if (primaryFileAssociations.Count > 0)
            {
                foreach (FileAssociation fa in primaryFileAssociations)
                {
                    // Only the first primary design representation or visualization link decides
                    // the content source; later links are ignored.
                    if (fa.FileLinkType == ItemFileLinkType.DESIGN_REPRESENTATION
                        || fa.FileLinkType == ItemFileLinkType.DESIGN_VISUALIZATION)
                    {
                        ContentSourceProvider csp = RequestWrapper.GetContentSourceProviderRequestWrapper(fa.FileIterationID);
                        // With no content source provider the empty content source is passed on
                        // and the decision is left to IsPropertyEditable.
                        if (csp == null) { break; }
                        contentSource = csp.SystemName;
                        break;
                    }
                }
            }
            return ItemUI.IsPropertyEditable(contentSource, propDef);
        }

        /// <summary>
        /// Updates the entity's properties.
        /// </summary>
        /// <param name="entity">The entity to update.</param>
        /// <param name="changes">The edited properties and their new values'.</param>
        /// <param name="syncOnly">If true, no iterations are added when syncing properties. If false, iterations are created when an entity's content source properties are edited.</param>
        /// <param name="newIterationComment">If syncOnly is false and the entity's content source is edited, a new iteration is created with this comment.</param>
        /// <param name="results">If the operation succeeds on the property, true is returned, if it fails, the message is returned.</param>
        /// <returns>The updated entity.</returns>
        public IEntity UpdateEntity(IEntity entity,
            Dictionary<PropertyDefinition, object> changes,
            bool syncOnly,
            string newIterationComment,
            out List<Connectivity.ClientShared.Doc.Presentation.API.Dialogs.Result> results)
        {
            ItemRevision itemRevision_original = entity as ItemRevision;
            ItemRevision itemRevision_edited = null;
            string message = string.Empty;
            Dictionary<long, object> oldValues = new Dictionary<long, object>();
            try
            {
                // A fresh edit copy is reserved for each update, separate from any reservation
                // made by ReserveEntities.
                itemRevision_edited = ItemServices.Instance.EditItemRevision(ConnectionManager.Instance.Connection, itemRevision_original);                
                // UpdateUDPs returns all existing UDPs plus the new ones, so every UDP value is
                // written back, not only the changed ones.
                List<PropertyItem> udps = UpdateUDPs(itemRevision_edited.IterationID, changes, ref oldValues);
                long[] objIds = { itemRevision_edited.Id };
                long[] udpIds = new long[udps.Count];
                object[] oldValues2 = new object[udps.Count];
                int i = 0;
                foreach (var item in udps)
                {
                    udpIds[i] = item.PropertyDefinitionID;
                    if (item.Value is DateTime)
                    {
                        DateTime itemTime = (DateTime)(item.Value);
                        // Non-local DateTime values are relabelled as Local without converting the
                        // time, so 10:00 UTC is sent as 10:00 local.
                        if (itemTime.Kind != DateTimeKind.Local)
                        {
                            itemTime = DateTime.SpecifyKind(itemTime, DateTimeKind.Local);
                        }
                        oldValues2[i++] = itemTime;
                    }
                    else
                    {
                        oldValues2[i++] = item.Value;
                    }

                }
                ItemServices.Instance.UpdateItemProperties(ConnectionManager.Instance.Connection, objIds, udpIds, oldValues2);
            }
            catch(Exception ex)
            {
                // On failure the edit copy is discarded; if EditItemRevision itself failed, the
                // list holds a single null.
                List<ItemRevision> editedIterations = new List<ItemRevision> { itemRevision_edited };
                ItemServices.Instance.DeleteItemIterations(ConnectionManager.Instance.Connection, editedIterations);
                message = ex.Message;
            }

            results = new List<Connectivity.ClientShared.Doc.Presentation.API.Dialogs.Result>();
            if (changes != null && changes.Count > 0)
            {
                foreach (var key in changes)
                {
                    // Success is all or nothing: one error message marks every changed property as
                    // failed with the same reason.
                    bool success = string.IsNullOrEmpty(message);
                    string reason = success == true ? Resource.IDS_EDIT_PROPERTY_SUCCESSFULLY : message;                    
                    // Properties without a previous UDP value report an empty string as their old
                    // value.
                    object oldValue = oldValues.Keys.Contains(key.Key.Id) ? oldValues[key.Key.Id] : string.Empty;
                    results.Add(new Connectivity.ClientShared.Doc.Presentation.API.Dialogs.Result(itemRevision_original.Name, key.Key.DisplayName, success, oldValue, key.Value,reason));
                }
            }
            else
            {
                // To avoid not updating the list view count if just syncing.
                results.Add(new Connectivity.ClientShared.Doc.Presentation.API.Dialogs.Result(itemRevision_original.Name, null, true, null, null, Resource.IDS_EDIT_PROPERTY_NO_CHANGES));
            }
            if (itemRevision_edited == null || !string.IsNullOrEmpty(message))
            {
                return null;
            }
            return itemRevision_edited;
        }

        /// <summary>
        /// Update the user defined properties.
        /// Get all current UDPs of the item revision and remember their values as old values.
        /// For each change, set the new value on the UDP with the same property definition id.
        /// If the property definition is not in the original list add a new UDP for it.
        /// Add any new UDPs to the original list.
        /// </summary>
        /// <param name="iterationId">The iteration id of the entity.</param>
        /// <param name="changes">Dictionary of changes.</param>
        /// <param name="oldValues">Dictionary of the old values.</param>
        /// <returns>List of PropertyItems.</returns>
        private List<PropertyItem> UpdateUDPs(long iterationId, Dictionary<PropertyDefinition, object> changes,ref Dictionary<long,object> oldValues)
        {
            List<PropertyItem> existingUDPs = GetExistingUDPs(iterationId);
            Dictionary<long, PropertyItem> existingUDPdict = new Dictionary<long, PropertyItem>();



            foreach (PropertyItem item in existingUDPs)
            {
                if (oldValues.Keys.Contains(item.PropertyDefinitionID))
                {
                    oldValues[item.PropertyDefinitionID] = item.Value;
                }
                else
                {
                    oldValues.Add(item.PropertyDefinitionID, item.Value);
                }
                existingUDPdict.Add(item.PropertyDefinitionID, item);
            }


            foreach (PropertyDefinition key in changes.Keys)
            {
                if (existingUDPdict.Keys.Contains(key.Id))
                {
                    existingUDPdict[key.Id].Value = changes[key];
                }
                else
                {
                    // New UDPs are numbered one past the current dictionary size, so with 3
                    // existing UDPs the first new one gets 4.
                    existingUDPdict.Add(key.Id, new PropertyItem(existingUDPdict.Count + 1, key, changes[key]));
                }
            }

            foreach (var key in existingUDPdict.Values)
            {
                // Only the newly created PropertyItems are appended, because the updated ones are
                // the same objects already in the list.
                if (!existingUDPs.Contains(key))
                {
                    existingUDPs.Add(key);
                }
            }
            return existingUDPs;
        }

        /// <summary>
        /// Return a list of available user defined properties for a specific item revision.
        /// </summary>
        /// <param name="iterationId">The iteration id of the item revision.</param>
        /// <returns>A List of PropertyItems.</returns>
        private List<PropertyItem> GetExistingUDPs(long iterationId)
        {
            // The UDP definitions come from the item revision explorer type, not from the
            // individual revision.
            ItemObjectType type = (ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)];
            List<PropertyDefinition> pds = type.GetUserDefinedPropertyDefinitionList();
            List<long> iterationIds = new List<long>(1) { iterationId };
            List<long> propDefIds = new List<long>(pds.Count);
            Dictionary<long, PropertyDefinition> pdDict = new Dictionary<long, PropertyDefinition>();
            for (int i = 0; (i < pds.Count); i++)
            {
                PropertyDefinition current = pds[i];
                propDefIds.Add(current.Id);
                pdDict[current.Id] = current;
            }

            List<PropertyItem> plist = new List<PropertyItem>();
            // With no user defined property definitions the service is not called and an empty
            // list is returned.
            if (iterationIds != null && iterationIds.Count != 0 && propDefIds != null && propDefIds.Count != 0)
            {
                plist = ItemServices.Instance.GetPropertyItems(ConnectionManager.Instance.Connection, iterationIds, propDefIds);
            }
            return plist;
        }
        #endregion
    }    
}
