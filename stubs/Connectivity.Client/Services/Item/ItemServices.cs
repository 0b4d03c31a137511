// Stands in for the client's item service (Connectivity.Services.Item.ItemServices): the calls the
// add-ins make to the server's item service, answered from the connection's in-memory vault.
// Every item handed out is a copy; the vault changes only through these calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        public static readonly ItemServices Instance = new ItemServices();

        static VaultStore Store(Connection connection)
        {
            if (connection == null)
                throw new ServerException(300, "Not signed in.");
            return connection.Store;
        }

        static List<ItemRevision> Copies(IEnumerable<ItemRevision> revisions)
        {
            return revisions.Select(r => r.Clone()).ToList();
        }

        /// <summary>The latest iteration of every item.</summary>
        public List<ItemRevision> GetTipItemRevisions(Connection connection)
        {
            return Copies(Store(connection).TipIterations());
        }

        /// <summary>
        /// The latest iteration of the item (for the user editing it, the iteration open for edit);
        /// the error 1300 for an unknown master id.
        /// </summary>
        public ItemRevision GetTipItemRevision(Connection connection, long masterId)
        {
            VaultStore store = Store(connection);
            ItemRevision tip = store.PendingIterations.Values.FirstOrDefault(p => p.MasterID == masterId
                && store.PendingOwners[p.IterationID] == connection.UserID) ?? store.TipOf(masterId);
            if (tip == null)
                throw new ServerException(1300, "No item with master id " + masterId);
            return tip.Clone();
        }

        /// <summary>The latest iteration of the item with that number; the error 1300 for an unknown number.</summary>
        public ItemRevision GetLatestItemRevisionByItemNumber(Connection connection, string itemNumber)
        {
            ItemRevision tip = Store(connection).TipIterations()
                .FirstOrDefault(i => string.Equals(i.ItemNumber, itemNumber, StringComparison.OrdinalIgnoreCase));
            if (tip == null)
                throw new ServerException(1300, "No item " + itemNumber);
            return tip.Clone();
        }

        public ItemRevision GetItemRevisionByItemIterationId(Connection connection, long iterationId)
        {
            ItemRevision rev = Store(connection).FindIteration(iterationId);
            if (rev == null)
                throw new ServerException(1300, "No item iteration " + iterationId);
            return rev.Clone();
        }

        public List<LifeCycleDefinition> GetLifeCycleDefinitions(Connection connection)
        {
            return new List<LifeCycleDefinition>(Store(connection).LifeCycles);
        }

        /// <summary>A lifecycle state by id; the error 1400 for an unknown id.</summary>
        public Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleDef GetLifeCycleDefById(Connection connection, long id)
        {
            LifeCycleDefinition def = Store(connection).FindState(id);
            if (def == null)
                throw new ServerException(1400, "No lifecycle state " + id);
            return def;
        }

        public List<UnitOfMeasure> GetAllUnitsOfMeasure(Connection connection)
        {
            return Store(connection).Units.Select(u => u.Clone()).ToList();
        }

        public List<UnitOfMeasure> GetAllBaseUnitsOfMeasure(Connection connection)
        {
            return Store(connection).Units.Where(u => u.IsBaseUnit).Select(u => u.Clone()).ToList();
        }

        public UnitOfMeasure GetUnitOfMeasure(Connection connection, long unitId)
        {
            UnitOfMeasure u = Store(connection).FindUnit(unitId);
            if (u == null)
                throw new ServerException(1500, "No unit of measure " + unitId);
            return u.Clone();
        }

        /// <summary>
        /// The values of the given properties of the given iterations, one per (iteration, property)
        /// that has a value; an unknown iteration is the error 1300.
        /// </summary>
        public List<PropertyItem> GetPropertyItems(Connection connection, List<long> iterationIds, List<long> propertyDefinitionIds)
        {
            VaultStore store = Store(connection);
            List<PropertyItem> items = new List<PropertyItem>();
            List<PropertyDefinition> defs = store.PropertyDefinitions.Where(d => propertyDefinitionIds.Contains(d.Id)).ToList();
            foreach (long id in iterationIds.Distinct())
            {
                ItemRevision rev = store.FindIteration(id);
                if (rev == null)
                    throw new ServerException(1300, "No item iteration " + id);
                foreach (PropertyDefinition def in defs)
                {
                    object value = store.GetPropertyValue(rev, def);
                    if (value != null)
                        items.Add(new PropertyItem(id, def.Id, value));
                }
            }
            return items;
        }
    }
}
