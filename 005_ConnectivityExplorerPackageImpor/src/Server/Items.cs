using System.Collections.Generic;
using Connectivity.Services.Item;
using Connectivity.Application.VaultBase;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Common;
using Connectivity.Request.Runtime;
using Connectivity.Request.Foundation.Requests.Revisions;


namespace Connectivity.Explorer.Package.ImportExport.Server
{
    public class Items
    {
        /// <SUMMARY>
        /// This method returns all tip item-revisions on the server.
        /// </SUMMARY>
        public static List<ItemRevision> GetTipItemRevisions()
        {
            // A null result from the service becomes an empty list, so callers can enumerate
            // without a null check.
            List<ItemRevision> itemRev = ItemServices.Instance.GetTipItemRevisions(ConnectionManager.Instance.Connection);

            if (itemRev != null)
                return itemRev;
            else
                return new List<ItemRevision>();
        }

        /// <SUMMARY>
        /// This method returns tip item-revision of specified item-revision.
        /// </SUMMARY>
        public static ItemRevision GetTipItemRevision(ItemRevision itemRevision)
        {
            // Only MasterId is used, so any revision of an item leads to the same tip; a null
            // argument throws here.
            return GetTipItemRevision(itemRevision.MasterId);
        }

        /// <SUMMARY>
        /// This method returns Tip Item-Revision of the item having specified Master ID.
        /// </SUMMARY>
        public static ItemRevision GetTipItemRevision(long masterID)
        {
            // The result is passed on as is; it may be null when no item has this master ID, so
            // callers must check it.
            return ItemServices.Instance.GetTipItemRevision(ConnectionManager.Instance.Connection, masterID);
        }

        /// <SUMMARY>
        /// This method returns list of all property definitions of Item category.
        /// </SUMMARY>
        public static List<PropertyDefinition> GetAllItemPropertyDefinitions()
        {
            List<PropertyDefinition> items = new List<PropertyDefinition>();

            // Unlike the service calls above, this request's result is not checked for null;
            // Result.Values is read straight after Execute.
            GetPropertyDefinitions propertyDefinitionServerState = new GetPropertyDefinitions(ConnectionManager.Instance.Connection, "ITEM");

            RequestRuntimeManager.Instance.RequestExecutor.Execute(propertyDefinitionServerState);

            // The values are copied into a new list, so callers may change it without affecting
            // the request's result; the order is that of the result's Values.
            foreach (PropertyDefinition pd in propertyDefinitionServerState.Result.Values)
            {
                items.Add(pd);
            }

            return items;
        }

        /// <SUMMARY>
        /// This method returns the revision information of all revision schemes.
        /// </SUMMARY>
        public static RevisionInfo GetAllRevisionSchemes()
        {

           // Unlike the list getters, this returns the request result as is, with no empty default
           // in place of null.
           GetAllRevisionInfo propDefServerState = new GetAllRevisionInfo(ConnectionManager.Instance.Connection);

            RequestRuntimeManager.Instance.RequestExecutor.Execute(propDefServerState);

            return propDefServerState.Result;
        }

        /// <SUMMARY>
        /// This method returns a List of all user defined property definitions.
        /// </SUMMARY>
        public static List<PropertyDefinition> GetAllUserDefinedPropertyDefinitions()
        {
            List<PropertyDefinition> items = new List<PropertyDefinition>();

            GetPropertyDefinitions propertyDefinitionServerState = new GetPropertyDefinitions(ConnectionManager.Instance.Connection, "ITEM");
            // This filter is the only difference from GetAllItemPropertyDefinitions; both read the
            // "ITEM" category.
            propertyDefinitionServerState.FilterByUserDefinedOnly = true;

            RequestRuntimeManager.Instance.RequestExecutor.Execute(propertyDefinitionServerState);

            foreach (PropertyDefinition pd in propertyDefinitionServerState.Result.Values)
            {
                items.Add(pd);
            }

            return items;
        }

        /// <SUMMARY>
        /// This method returns all defined life-cycle definitions.
        /// </SUMMARY>
        public static List<LifeCycleDefinition> GetLifeCycleDefinitions()
        {
            List<LifeCycleDefinition> lifeCycleDefinitions = ItemServices.Instance.GetLifeCycleDefinitions(ConnectionManager.Instance.Connection);

            // Null becomes an empty list, as in GetTipItemRevisions.
            if (lifeCycleDefinitions != null)
                return lifeCycleDefinitions;
            else
                return new List<LifeCycleDefinition>();
        }
        /// <SUMMARY>
        /// This method returns latest(Tip Item-Revision) item-revision based on item-number.
        /// </SUMMARY>
        public static ItemRevision GetLatestItemRevisionByItemNumber(string itemNumber)
        {
            // May return null when no item has the number; the number is passed on without checks,
            // so null or empty input is handled by the service.
            return ItemServices.Instance.GetLatestItemRevisionByItemNumber(ConnectionManager.Instance.Connection, itemNumber);
        }
        /// <SUMMARY>
        /// This method returns all defined units of measure.
        /// </SUMMARY>
        public static List<UnitOfMeasure> GetAllUnitsOfMeasure()
        {
            List<UnitOfMeasure> unitOfMeasure = ItemServices.Instance.GetAllUnitsOfMeasure(ConnectionManager.Instance.Connection);

            // Null becomes an empty list, as for the other list getters.
            if (unitOfMeasure != null)
                return unitOfMeasure;
            else
                return new List<UnitOfMeasure>();

        }
   }
}
