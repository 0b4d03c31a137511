using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Library;
using Connectivity.Client;
using Connectivity.Services.Item;
using Connectivity.WebClient.Framework;
using ItemRevision = Connectivity.Services.Item.ItemRevision;

namespace WebClient.Tests
{
    /// <summary>
    /// What the web client's pages (not in the tree) supply to the framework: the server's data, the
    /// property provider and column list of the items grid, and its generator with the id column.
    /// </summary>
    public static class Site
    {
        public const string Server = "localhost";

        /// <summary>
        /// A vault on the in-memory server (made once per name): users bob (item permission, password
        /// "secret") and eve (no permission, "pw"); items ASM-100 (its BOM: PRT-200 x2, PRT-300 x4),
        /// PRT-200 and PRT-300; ASM-100 released with its children (a second iteration).
        /// </summary>
        public static VaultStore Vault(string name)
        {
            VaultStore store = VaultStore.Open(Server, name);
            if (store.FindUser("bob") != null)
                return store;
            store.AddUser("bob", "secret", false).Permissions.Add("Items");
            store.AddUser("eve", "pw", false);
            ItemRevision asm = store.AddItem("ASM-100", "Bracket assembly", "Welded bracket", "Assembly", "Each", "Administrator");
            ItemRevision plate = store.AddItem("PRT-200", "Plate", "Steel plate", "Part", "Each", "Administrator");
            ItemRevision bolt = store.AddItem("PRT-300", "Bolt", "M8 bolt", "Part", "Each", "Administrator");
            store.AddBomLink(asm.IterationID, plate.IterationID, 2);
            store.AddBomLink(asm.IterationID, bolt.IterationID, 4);

            Connection admin = ConnectionManager.LogIn(Server, name, "Administrator", "", AuthenticationFlags.Standard).Connection;
            ItemRevision edit = ItemServices.Instance.EditItemRevision(admin, asm);
            List<ProductRestriction> r1, r2, r3;
            List<ItemRevision> others;
            ItemServices.Instance.UpdateItemLifeCycleStates(admin, new List<long> { edit.IterationID }, VaultStore.ReleasedStateId,
                true, false, null, null, out r1, out r2, out r3, out others);
            ItemServices.Instance.UpdateAndCommitItems(admin, new List<ItemRevision> { ItemServices.Instance.GetItemRevisionByItemIterationId(admin, edit.IterationID) });
            ConnectionManager.LogOut(admin);
            return store;
        }
    }

    /// <summary>The properties of items, read through the item gateway.</summary>
    public class ItemPropertyProvider : IWebPropertyProvider
    {
        readonly ItemGateway m_items;
        readonly PropertyDefinitionList m_definitions;

        public ItemPropertyProvider(ItemGateway items)
        {
            m_items = items;
            m_definitions = items.GetAllItemPropertyDefinitions();
        }

        public string Name { get { return "Item"; } }

        public Dictionary<long, WebPropertyDefinition> LoadPropertyList() { return m_definitions; }

        public Dictionary<long, WebPropertyDefinition> PropertyList { get { return m_definitions; } }

        public List<WebPropertyItem> GetExplorerObjectProperties(ArrayList explorerObjects, List<WebPropertyDefinition> properties)
        {
            List<long> ids = new List<long>();
            foreach (ItemRevision rev in explorerObjects)
                ids.Add(rev.IterationID);
            return GetPropertyItems(ids, properties.ConvertAll(p => p.Id));
        }

        public List<WebPropertyItem> GetPropertyItems(List<long> itemIterationIDs, List<long> propertyDefIDs)
        {
            return m_items.GetPropertyItems(itemIterationIDs, propertyDefIDs);
        }

        public Image GetPropertyDisplayImage(IWebExplorerObject explorerObject, WebPropertyDefinition propDef, string text) { return null; }

        public Image GetPropertyHeaderImage(WebPropertyDefinition propDef) { return null; }
    }

    /// <summary>The columns a user chose for a grid (property definition ids).</summary>
    public class Columns : IPersistentObject
    {
        readonly List<long> m_ids;

        public Columns(params long[] ids) { m_ids = new List<long>(ids); }

        public List<long> LoadProperties(string serviceName) { return LoadProperties(); }

        public List<long> LoadProperties() { return new List<long>(m_ids); }
    }

    /// <summary>The items grid's rows, keyed by item iteration id.</summary>
    public class ItemGridData : GridDataTableGenerator
    {
        public ItemGridData(ArrayList items, IWebPropertyProvider provider, IPersistentObject columns)
            : base(items, provider, columns)
        {
        }

        public ItemGridData(ArrayList items, List<long> columns, IWebPropertyProvider provider)
            : base(items, columns, provider)
        {
        }

        public override DataColumn IdColumn { get { return new DataColumn("Id", typeof(long)); } }
    }
}
