// Stands in for the change-order add-in's objects (Connectivity.Explorer.ChangeOrderObjects): a
// change order as an explorer object, and the change-order data manager (edit, update, undo)
// over the change-order service of the in-memory vault.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Application.VaultBase;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.ChangeOrder;

namespace Connectivity.Explorer.ChangeOrderObjects
{
    public class ChangeOrderExplorerObject : ExplorerObjectBase
    {
        public ChangeOrderExplorerObject(ChangeOrder changeOrder) { ChangeOrder = changeOrder; }

        public ChangeOrder ChangeOrder { get; private set; }
        public override string Name { get { return ChangeOrder.Number; } }
        public override object ContainedObject { get { return ChangeOrder; } }
        public override bool Equals(object obj) { ChangeOrderExplorerObject o = obj as ChangeOrderExplorerObject; return o != null && o.ChangeOrder.Id == ChangeOrder.Id; }
        public override int GetHashCode() { return ChangeOrder.Id.GetHashCode(); }
    }

    /// <summary>The change orders of the signed-in vault, edited one at a time (edit, update, then commit or undo).</summary>
    public class ChangeOrderMgr
    {
        static ChangeOrderMgr s_instance;

        public static ChangeOrderMgr Instance
        {
            get { return s_instance ?? (s_instance = new ChangeOrderMgr()); }
        }

        static VaultStore Store
        {
            get
            {
                if (ConnectionManager.Instance.Connection == null)
                    throw new ServerException(300, "Not signed in.");
                return ConnectionManager.Instance.Connection.Store;
            }
        }

        static ChangeOrder Find(long id)
        {
            ChangeOrder co = Store.ChangeOrders.FirstOrDefault(c => c.Id == id);
            if (co == null)
                throw new ServerException(1700, "No change order " + id);
            return co;
        }

        public ChangeOrder GetChangeOrderByNumber(string number)
        {
            ChangeOrder co = Store.ChangeOrders.FirstOrDefault(c => c.Number == number);
            return co == null ? null : co.Clone();
        }

        /// <summary>Opens the change order for edit (the error 1701 when it is open already).</summary>
        public ChangeOrder EditChangeOrder(long id)
        {
            ChangeOrder co = Find(id);
            if (co.StateName == "Editing")
                throw new ServerException(1701, "Change order " + co.Number + " is being edited.");
            co.StateName = "Editing";
            return co.Clone();
        }

        /// <summary>Saves an edited change order: its fields, and the items added and removed (by master id).</summary>
        public ChangeOrder UpdateChangeOrder(long id, string number, string title, string description, DateTime approvalDeadline,
            List<long> addItemMasterIds, List<long> removeItemMasterIds, List<long> addFileMasterIds, List<long> removeFileMasterIds,
            List<long> addAttachmentIds, List<long> removeAttachmentIds, List<PropertyItem> properties, List<long> removePropertyIds,
            List<AssociationPropertyItem> associationProperties, List<long> removeAssociationPropertyIds, object messageState,
            List<MessageEmail> emails, long routingId, List<RoutingRoleMap> addRoles, List<RoutingRoleMap> removeRoles)
        {
            ChangeOrder co = Find(id);
            if (co.StateName != "Editing")
                throw new ServerException(1702, "Change order " + co.Number + " is not open for edit.");
            co.Number = number;
            co.Title = title;
            co.Description = description;
            co.ApprovalDeadline = approvalDeadline;
            foreach (long masterId in addItemMasterIds.Where(m => !co.ItemMasterIds.Contains(m)))
            {
                co.ItemMasterIds.Add(masterId);
                Services.Item.ItemRevision tip = Store.TipOf(masterId);
                if (tip != null)
                    tip.ControlledByChangeOrder = true;
            }
            co.ItemMasterIds.RemoveAll(m => removeItemMasterIds.Contains(m));
            co.StateName = "Open";
            return co.Clone();
        }

        public void UndoEditChangeOrder(long id)
        {
            ChangeOrder co = Find(id);
            if (co.StateName == "Editing")
                co.StateName = "Open";
        }
    }
}
