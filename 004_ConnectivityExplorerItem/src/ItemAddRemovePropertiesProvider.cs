using System;
using System.Collections.Generic;
using System.Linq;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.DocumentPS;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Provider for the generic Add/Remove Properties dialog.
    /// </summary>
    public class ItemAddRemovePropertiesProvider : IAddRemovePropertiesProvider
    {
        /// <summary>
        /// Holds the edit copies reserved by PreprocessSelections until
        /// UpdateEntityPropertyDefinitions discards them.
        /// </summary>
        private List<ItemRevision> editableItemRevisions = new List<ItemRevision>();

        #region IAddRemovePropertiesProvider Members

        /// <summary>
        /// Determines whether the selections contain a valid property definition to use.
        /// All selections are accepted.
        /// </summary>
        /// <param name="context">The current selection context.</param>
        /// <returns>True if the check passes.</returns>
        public bool HasValidSelections(ExplorerCommandContext context)
        {
            // no validation of the selections here.
            return true;
        }

        /// <summary>
        /// Prepares the selections. Reserves the selected item revisions for editing.
        /// </summary>
        /// <param name="context">The current selection context.</param>
        /// <param name="entities">The entities selected.</param>
        /// <returns>True if the operation passes.</returns>
        public bool PreprocessSelections(ExplorerCommandContext context, List<IEntity> entities)
        {
           
            List<ItemRevision> itemRevisions = new List<ItemRevision>();
            foreach (IEntity entity in entities)
            {
                ItemRevision itemRevision = entity as ItemRevision;
                if (itemRevision != null)
                {
                    itemRevisions.Add(itemRevision);
                }
            }

            try
            {
                // All item revisions are reserved in one call; if it fails none are kept, and the
                // earlier list stays as it was.
                editableItemRevisions = ItemServices.Instance.EditItemRevisions(ConnectionManager.Instance.Connection, itemRevisions);
            }
            catch(Exception ex)
            {
                // Any reservation failure cancels the whole operation after the error is shown.
                ItemRestrictionUtility.HandleException(ex, (int)ProductOperations.AddOrRemoveProperty);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the actual property updates on the objects. Modifies the property definitions of the items based on the 
        /// Added and Removed property definitions.
        /// </summary>
        /// <param name="entities">The entities that whose property definitions will be modified.</param>
        /// <param name="propDefsToAdd">The property definitions to add to each entity.</param>
        /// <param name="propDefsToRemove">The property definitions to remove from each entity.</param>
        /// <returns>A list of entities that were successfully modified.</returns>
        public List<IEntity> UpdateEntityPropertyDefinitions(List<IEntity> entities, List<PropertyDefinition> propDefsToAdd, List<PropertyDefinition> propDefsToRemove)
        {
            if (editableItemRevisions.Count > 0)
            {
                // The edit copies are discarded before the definitions change, because the update
                // works on masters and not on those copies.
                ItemServices.Instance.DeleteItemIterations(ConnectionManager.Instance.Connection, editableItemRevisions);
            }

            List<long> masterIds = new List<long>();
            foreach (IEntity entity in entities)
            {
                if (entity is ItemRevision)
                {
                    // The update is keyed by master id, so it changes the item itself rather than
                    // the selected revision.
                    masterIds.Add(((ItemRevision)entity).MasterID);
                }
            }

            long[] propDefsAdded = propDefsToAdd.Select(pd => pd.Id).ToArray();
            long[] propDefsRemoved = propDefsToRemove.Select(pd => pd.Id).ToArray();

            List<IEntity> succeeded = new List<IEntity>();

            try
            {
                List<ItemRevision> updatedDocs = ItemServices.Instance.UpdateItemPropertyDefinitions(ConnectionManager.Instance.Connection, masterIds, propDefsAdded, propDefsRemoved, null);

                foreach (ItemRevision doc in updatedDocs)
                {
                    succeeded.Add(doc);
                }
            }
            catch(Exception x)
            {
                // On failure the error is shown and an empty list is returned; partial success is
                // not reported.
                ItemRestrictionUtility.HandleException(x, (int)ProductOperations.AddOrRemoveProperty);
            }

            return succeeded;
        }

        #endregion
    }
}
