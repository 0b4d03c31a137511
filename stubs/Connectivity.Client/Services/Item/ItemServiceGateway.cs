// Stands in for the client service layer's item service gateway (Connectivity.Services.Item.ItemServiceGateway)
// the web client (023) calls: the item service (ItemServices) under the forms the web client calls it in.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using WebIndexingStatus = Connectivity.Request.Foundation.Proxies.IndexingStatus;

namespace Connectivity.Services.Item
{
    /// <summary>A file attached to an item iteration, pinned to its version or following the latest.</summary>
    public class PinnedAttachment
    {
        public long FileIterationID { get; set; }
        public bool IsPinned { get; set; }
    }

    /// <summary>A sort of search results by a property.</summary>
    public class PropertySortDefinition : PropertySort
    {
    }

    public class ItemServiceGateway : ItemServices
    {
        public List<PinnedAttachment> GetItemIterationAttachments(Connection connection, long iterationId)
        {
            return GetItemAttachments(connection, iterationId)
                .Select(a => new PinnedAttachment { FileIterationID = a.Key, IsPinned = a.Value }).ToList();
        }

        public List<ItemRevision> GetItemRevisionsByPropertySearchConditions(Connection connection, List<SearchCondition> conditions,
            List<PropertySortDefinition> sorts, bool latestOnly, string bookmark, out string resultBookmark, out int totalRowCount,
            out WebIndexingStatus indexingStatus)
        {
            Connectivity.Explorer.Framework.IndexingStatus status;
            List<ItemRevision> page = GetItemRevisionsByPropertySearchConditions(connection, conditions, sorts.Cast<PropertySort>().ToList(),
                latestOnly, bookmark, out resultBookmark, out totalRowCount, out status);
            indexingStatus = status == Connectivity.Explorer.Framework.IndexingStatus.None ? WebIndexingStatus.Current
                : status == Connectivity.Explorer.Framework.IndexingStatus.Indexing ? WebIndexingStatus.Indexing : WebIndexingStatus.Partial;
            return page;
        }

        /// <summary>A lifecycle state by id; the error 1400 for an unknown id.</summary>
        public new LifeCycleDefinition GetLifeCycleDefById(Connection connection, long id)
        {
            return (LifeCycleDefinition)base.GetLifeCycleDefById(connection, id);
        }

        public List<ItemFileLink> GetItemFileLinks(Connection connection, long iterationId)
        {
            return GetItemFileLinks(connection, GetItemRevisionByItemIterationId(connection, iterationId));
        }

        public List<ItemRevision> GetItemRevisionsByItemIterationIds(Connection connection, List<long> iterationIds)
        {
            return iterationIds.Select(id => GetItemRevisionByItemIterationId(connection, id)).ToList();
        }

        /// <summary>The latest iteration of that revision of the item; the error 1300 when there is none.</summary>
        public ItemRevision GetItemRevisionByItemNumberAndRevisionNumber(Connection connection, string itemNumber, string revision)
        {
            ItemRevision tip = GetLatestItemRevisionByItemNumber(connection, itemNumber);
            ItemRevision found = tip == null ? null
                : GetItemRevisionHistory(connection, tip).FirstOrDefault(r => string.Equals(r.Revision, revision, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new ServerException(1300, "No revision " + revision + " of item " + itemNumber);
            return found;
        }
    }
}
