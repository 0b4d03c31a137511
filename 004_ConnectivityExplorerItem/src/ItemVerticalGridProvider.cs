using System;

using System.Linq;
using System.Collections.Generic;

using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Foundation;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Used to provide the ability to patch properties through
    /// the vertical grid property edit context menu
    /// </summary>
    public class ItemVerticalGridProvider : IVerticalGridProvider
    {
        /// <summary>
        /// Register the provider with the CommonApp service provider
        /// </summary>
        public static void Register()
        {
            // A single instance serves both item revision explorer objects and BOM UI objects.
            ItemVerticalGridProvider instance = new ItemVerticalGridProvider();
            CommonApp.Instance.Services.Add<IVerticalGridProvider, 
                System.Type>(instance, typeof(ItemRevisionExplorerObject));
            CommonApp.Instance.Services.Add<IVerticalGridProvider, 
                System.Type>(instance, typeof(ItemUIObject));
        }

        /// <summary>
        /// Get the explorer object from the explorer object passed in.  This is the object
        /// that will be passed to the Bulk Loader to load properties for. This method should be
        /// overwritten if certain explorer objects cannot directly be used as the object for propety
        /// loading.  In this case, call the base method.
        /// </summary>
        /// <param name="explorerObject">The explorer object to get the vertical grid bound
        /// object from</param>
        /// <returns>The vertical grid bound object</returns>
        public virtual VerticalGridBoundObject GetBoundObject(object explorerObject)
        {
            // Both supported types wrap the same item revision explorer object; any other type
            // returns null.
            if (explorerObject is ItemRevisionExplorerObject)
            {
                ItemRevisionExplorerObject eo = explorerObject as ItemRevisionExplorerObject;
                return new ItemVerticalGridBoundObject(eo);
            }
            if (explorerObject is ItemUIObject)
            {
                ItemRevisionExplorerObject eo = ((ItemUIObject)explorerObject).ItemRevision;
                return new ItemVerticalGridBoundObject(eo);
            }
            return null;
        }

        /// <summary>
        /// Gets the wildcard items of explorer objects in specific categories
        /// </summary>
        /// <param name="typeConverters">The explorer objects to sort there using
        /// categories</param>
        /// <returns>A list of wildcards</returns>
        public IList<WildcardListItem> GetWildcards(IList<VerticalGridBoundObject> typeConverters)
        {
            //The resulting dictionary
            List<WildcardListItem> rtn = new List<WildcardListItem>();
            
            //Dictionary to hold objects for categories
            Dictionary<long, List<VerticalGridBoundObject>> objectsByCategory = new Dictionary<long, List<VerticalGridBoundObject>>();
            
            //Load objects into this dictionary
            foreach (VerticalGridBoundObject teo in typeConverters)
            {
                if (teo is ItemVerticalGridBoundObject)
                {
                    ItemVerticalGridBoundObject item = teo as ItemVerticalGridBoundObject;

                    List<VerticalGridBoundObject> itemsInCategory;
                    // Selected items are grouped by item category ID so each category becomes one
                    // wildcard entry.
                    if (objectsByCategory.ContainsKey(item.ItemRevision.CategoryId))
                    {
                        itemsInCategory = objectsByCategory[item.ItemRevision.CategoryId];
                    }
                    else
                    {
                        itemsInCategory = new List<VerticalGridBoundObject>();
                        objectsByCategory[item.ItemRevision.CategoryId] = itemsInCategory;
                    }
                    itemsInCategory.Add(teo);
                }
            }

            //If categories were found, load the name of the category for the wildcard
            if (objectsByCategory.Count >= 1)
            {
                // Category names come from one server request for the item categories, made only
                // when at least one item is selected.
                GetAvailableCategories availableCategories = new GetAvailableCategories(ConnectionManager.Instance.Connection, "ITEM");
                RequestRuntimeManager.Instance.RequestExecutor.Execute(availableCategories);

                foreach (KeyValuePair<long, List<VerticalGridBoundObject>> pair in objectsByCategory)
                {
                    foreach (Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory category in availableCategories.Result)
                    {
                        // A category ID missing from the server result adds no wildcard, so those
                        // objects are left out of the list.
                        if (category.ID == pair.Key)
                        {
                            // The entry label is formatted with the category name and the number
                            // of objects in it, e.g. 3 objects in one category give one entry with
                            // count 3.
                            rtn.Add(new WildcardListItem(String.Format(Resource.MultipleItemsSelectedForPropertyControl, category.Name, pair.Value.Count), pair.Value));
                            break;
                        }
                    }
                }
            }            
            return rtn;
        }

        /// <summary>
        /// Determines whether a set of explorer objects can edit properties
        /// overall. This is an override which can limit the number of fields 
        /// further after we know the number of selected objects.
        /// </summary>
        /// <param name="boundObjects">The bound objects.</param>
        /// <returns>
        /// true if this instance [can edit properties] the specified bound objects; otherwise, false.
        /// </returns>
        public bool CanEditProperties(IList<VerticalGridBoundObject> boundObjects)
        {
            // Any non-empty selection is editable; null or empty is not.
            bool canEdit = (boundObjects != null && boundObjects.Count > 0);
            return canEdit;
        }

        /// <summary>
        /// Determines whether [supports selected property editing].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [supports selected property editing]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportsSelectedPropertyEditing
        {
            get { return true; }
        }

        /// <summary>
        /// Determines if the provider supports heterogeneous edits. Note that
        /// if the provider does not support heterogeneous edits, it must still
        /// verify that all objects are of the same type, with the same revision setting.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [supports heterogeneous edits]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportsHeterogeneousEdits
        {
            // Returning false means this provider must keep edits to objects of one type.
            get{ return false;}
        }

        /// <summary>
        /// Edits the properties of a given set of objects
        /// </summary>
        /// <param name="boundObjects">The objects to edit the properties of</param>
        /// <param name="specificProperties">The properties to edit or null to allow the user to select</param>
        public void EditProperties(IList<VerticalGridBoundObject> boundObjects,
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> specificProperties)
        {
            //Create an explorer objects list of the item revisions
            IList<IExplorerObject> eos = new List<IExplorerObject>();
            foreach (VerticalGridBoundObject t in boundObjects)
            {
                // Only bound objects wrapping an item revision explorer object are edited; others
                // are silently left out.
                if (t.BoundObject is ItemRevisionExplorerObject)
                {
                    eos.Add((ItemRevisionExplorerObject)t.BoundObject);
                }
            }

            //Fire the edit properties command
            EditPropertiesCommand patcher = new EditPropertiesCommand(eos, specificProperties);
            patcher.Execute();
        }

        /// <summary>
        /// Bulk loads property values.
        /// </summary>
        /// <param name="boundObjects">Explorer objects to load properties
        /// for. All objects that are derived from EntityEO will be bulk loaded</param>
        /// <param name="propertiesToIgnore">Properties to ignore when loading. For example
        /// "File Name" will cause the property "Whereused" to not bulk load properly.  Also
        /// for objects other than files, Name, Creation Date, Modification Date, FileType,
        /// and Revision will cause errors while loading in bulk loader </param>
        /// <param name="maxObjectsPerRequest">Restriction to break initial bulk loads into
        /// groups of this number.  This limits long running requests.  Use 0 for no limit.</param>
        public void BulkLoadPropertyValues(IList<VerticalGridBoundObject> boundObjects,
            List<string> propertiesToIgnore, int maxObjectsPerRequest)
        {
            //The values for the current object
            VerticalGridLoadingUtilities.BulkLoadPropertyValues(
                "ITEM", GetEntityFromObject, boundObjects, propertiesToIgnore, maxObjectsPerRequest);

            //When a single item is selected, also load its compliance failures
            if (boundObjects.Count == 1)
            {

                // Compliance failures are loaded only for a single selection, to avoid one request
                // per object on multi-select.
                ItemVerticalGridBoundObject itemBoundObject = boundObjects[0] as ItemVerticalGridBoundObject;

                if (itemBoundObject != null)
                {
                    //Load Failures
                    Dictionary<PropertyDefinition, ComplianceFailures> failures =
                        FoundationRequestWrapper.GetPropertyComplianceFailures(itemBoundObject.ItemRevision);

                    //We know there is only one object as enforced above
                    boundObjects[0].Failures = failures;
                }
            }
        }

        /// <summary>
        /// This method returns the entity of the bound object
        /// </summary>
        /// <param name="boundObject">The object to get the entity from</param>
        /// <returns>The item the explorer object represents</returns>
        private IEntity GetEntityFromObject(VerticalGridBoundObject boundObject)
        {
            // Non-item bound objects return null, which the bulk loader receives as the entity.
            ItemVerticalGridBoundObject itemObject = boundObject as ItemVerticalGridBoundObject;
            if (itemObject != null)
            {
                return itemObject.ItemRevision;
            }
            return null;
        }
    }
}
