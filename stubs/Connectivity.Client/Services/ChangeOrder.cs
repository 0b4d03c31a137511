// Stands in for the client change-order service classes (Connectivity.Services.ChangeOrder): change
// orders of the in-memory vault and the items they hold. The change-order add-in that makes and
// routes them is not part of this product; the item add-in only reads them and adds items.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;

namespace Connectivity.Services.ChangeOrder
{
    public class ChangeOrder
    {
        public long Id { get; set; }
        public string Number { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime ApprovalDeadline { get; set; }
        public string StateName { get; set; }
        public Routing Routing { get; set; }
        /// <summary>The master ids of the items on the change order.</summary>
        public List<long> ItemMasterIds = new List<long>();
        readonly MessageBoard m_msgBoard = new MessageBoard();

        public MessageBoard MsgBoard(Connection connection) { return m_msgBoard; }

        public ChangeOrder Clone()
        {
            ChangeOrder copy = (ChangeOrder)MemberwiseClone();
            copy.ItemMasterIds = new List<long>(ItemMasterIds);
            return copy;
        }

        public override string ToString() { return Number; }
    }

    public class Routing
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public class RoutingRoleMap
    {
        public long UserId { get; set; }
        public long RoleId { get; set; }
    }

    public class AssociationPropertyItem
    {
        public long PropertyDefinitionId { get; set; }
        public object Value { get; set; }
    }

    public class MessageEmail
    {
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    /// <summary>The comments of a change order and the e-mails waiting to go with the next update.</summary>
    public class MessageBoard
    {
        public readonly List<MessageEmail> MessageEmails = new List<MessageEmail>();
        public object NewAddServerState { get; set; }
        public void ClearMessageEmails() { MessageEmails.Clear(); }
    }

    /// <summary>An item (by master id) on a change order.</summary>
    public class ChangeOrderItemRevision
    {
        public ChangeOrder ChangeOrder { get; set; }
        public long ItemMasterId { get; set; }
    }

    /// <summary>The change-order service: the vault's change orders and the items on them.</summary>
    public class COServices
    {
        public static readonly COServices Instance = new COServices();

        /// <summary>The change orders that hold the item, the oldest first.</summary>
        public List<ChangeOrderItemRevision> GetChangeOrderItemRevisionsByItemId(Connection connection, long itemMasterId)
        {
            return connection.Store.ChangeOrders.Where(c => c.ItemMasterIds.Contains(itemMasterId))
                .Select(c => new ChangeOrderItemRevision { ChangeOrder = c.Clone(), ItemMasterId = itemMasterId }).ToList();
        }

        public ChangeOrder GetChangeOrderGroupById(Connection connection, long id)
        {
            ChangeOrder co = connection.Store.ChangeOrders.FirstOrDefault(c => c.Id == id);
            if (co == null)
                throw new ServerException(1700, "No change order " + id);
            return co.Clone();
        }

        /// <summary>
        /// The items under the given items' BOMs (every level) that are not released and not on the
        /// change order yet, by master id.
        /// </summary>
        public List<long> GetUnreleasedChildMasterIDsByItemMasterIDs(Connection connection, long changeOrderId, List<long> itemMasterIds, bool recurse)
        {
            VaultStore store = connection.Store;
            ChangeOrder co = store.ChangeOrders.FirstOrDefault(c => c.Id == changeOrderId);
            List<long> result = new List<long>();
            Queue<long> parents = new Queue<long>(itemMasterIds);
            HashSet<long> seen = new HashSet<long>(itemMasterIds);
            while (parents.Count > 0)
            {
                Services.Item.ItemRevision tip = store.TipOf(parents.Dequeue());
                if (tip == null)
                    continue;
                foreach (Services.Item.ItemIterationDependency link in store.BomLinks.Where(l => l.ParentItemIterationID == tip.IterationID))
                {
                    Services.Item.ItemRevision child = store.TipOf(store.FindIteration(link.ChildItemIterationID).MasterID);
                    if (child == null || !seen.Add(child.MasterID))
                        continue;
                    if (child.LifecycleID != VaultStore.ReleasedStateId && (co == null || !co.ItemMasterIds.Contains(child.MasterID)))
                        result.Add(child.MasterID);
                    if (recurse)
                        parents.Enqueue(child.MasterID);
                }
            }
            return result;
        }
    }
}

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        public readonly List<Connectivity.Services.ChangeOrder.ChangeOrder> ChangeOrders = new List<Connectivity.Services.ChangeOrder.ChangeOrder>();
    }
}
