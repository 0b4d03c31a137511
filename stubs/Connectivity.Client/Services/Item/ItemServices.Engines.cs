// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// calls that need a server engine the stand-in does not have yet (assigning items from CAD files,
// promoting components, BOM compare, restore, pack and go). Each answers with the server error
// 1000 so the add-in reports it; they are filled as the item jobs come in.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Explorer.Document;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Document;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        static ServerException NoEngine(string operation)
        {
            return new ServerException(1000, operation + " is not provided by the client stand-in.");
        }

        public void AddPromoteComponents(Connection connection, List<long> fileVersionIds) { throw NoEngine("Assign items"); }
        public void UpdatePromoteComponents(Connection connection, List<ItemRevision> itemRevisions) { throw NoEngine("Update items"); }
        public long[] GetPromoteComponentOrder(Connection connection, out DateTime transactionLockDate) { throw NoEngine("Assign items"); }
        public void PromoteComponents(Connection connection, DateTime transactionLockDate, long[] componentIds) { throw NoEngine("Assign items"); }
        public ItemsAndFiles PromoteFileIterations(Connection connection, DateTime transactionLockDate) { throw NoEngine("Assign items"); }
        public ItemsAndFiles UpdateItemsFromFiles(Connection connection, DateTime transactionLockDate) { throw NoEngine("Update items"); }
        public List<ItemRevision> ReassignComponentToItem(Connection connection, List<long> fromIterationIds, List<long> toIterationIds) { throw NoEngine("Reassign components"); }

        public BOMCompareResults BOMCompare(Connection connection, long baseIterationId, long compareIterationId, DateTime baseDate,
            DateTime compareDate, BOMLinkAndRevisions.BOMType baseType, BOMLinkAndRevisions.BOMType compareType, List<long> propertyDefinitionIds,
            BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            throw NoEngine("BOM compare");
        }

        public ItemRevision RestoreItem(Connection connection, long iterationId, long restoreIterationId, long primaryFileId, bool isPrimarySubcomponent,
            List<long> secondaryFileIds, List<long> standardComponentIds, List<long> secondarySubcomponentIds, bool restoreFileOnly)
        {
            throw NoEngine("Restore item");
        }

        public List<ItemPackAndGoInfo> GetItemPackAndGoInfo(Connection connection, long iterationId, BOMLinkAndRevisions.BOMType bomType,
            DateTime date, bool includeVisualizationFolder)
        {
            throw NoEngine("Pack and go");
        }

        public List<ItemRevision> UpdateItemPropertyDefinitions(Connection connection, List<long> masterIds, long[] added, long[] removed, object options)
        {
            throw NoEngine("Add or remove item properties");
        }

        /// <summary>The values of the reference designator properties: the stand-in keeps no reference designators, so none.</summary>
        public List<PropertyItem> GetItemRefDesProperties(Connection connection, List<long> refDesIds, List<long> propertyDefinitionIds)
        {
            Store(connection);
            return new List<PropertyItem>();
        }

        /// <summary>The property constraints the items fail: the stand-in keeps no constraints, so none.</summary>
        public List<ConstraintFailure> GetPropConstraintFailuresByMasterIds(Connection connection, List<long> masterIds)
        {
            Store(connection);
            return new List<ConstraintFailure>();
        }

        /// <summary>The properties a file's content source maps onto items: the stand-in has no content sources, so none.</summary>
        public List<ContentSourcePropertyDefinition> GetContentSourcePropertyDefinitionsByMasterId(Connection connection, File file, bool includeAll)
        {
            Store(connection);
            return new List<ContentSourcePropertyDefinition>();
        }

        public List<ContentSourcePropertyDefinition> GetRefDesContentSourcePropertyDefinitionsByMasterId(Connection connection, File file, bool includeAll)
        {
            Store(connection);
            return new List<ContentSourcePropertyDefinition>();
        }
    }
}
