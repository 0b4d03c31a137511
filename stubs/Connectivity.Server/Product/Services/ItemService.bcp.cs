// Stand-in for the server core's Connectivity.Product.Services.ItemService (see ItemService.cs), the item
// data of the bulk copy program (035, editions with items). Each export call gives one record of the
// wrapper files (unbounded: every unit of measure or item property in one record; bounded: the record at
// that 1-based position, "" past the last). Each import call takes one record; with verify nothing is
// written. Items brought in are kept by their package id (table ImportItemData) for GetImportedIDMap.
// Records: <UOM><Unit Name Abbreviation Conversion Base/></UOM>, <PropDefs><PropDef Name/></PropDefs>,
// <Items Id Number Title Units/>, <BOM Parent Child Quantity/> (item numbers); a misc pass and the
// reference designators (none kept here) write nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Connectivity.Document.Objects;
using Connectivity.Product.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Product.Services
{
    /// <summary>One item of an import: its package id and the item (master) it became.</summary>
    public partial class ImportItemData
    {
        public long Id { get; set; }
        public string VaultGuid { get; set; }
        public string PackageId { get; set; }
        public long ItemId { get; set; }
    }

    public partial class ItemService
    {
        static Table<ImportItemData> Imported { get { return Store.Table<ImportItemData>(); } }

        static string Text(double value) { return value.ToString("R", CultureInfo.InvariantCulture); }

        static List<ItemRevision> Tips() { return GetAllTips().OrderBy(t => t.ItemId).ToList(); }

        static List<ItemRevision> GetAllTips() { return new ItemService().GetAllTipItemRevisions().Cast<ItemRevision>().ToList(); }

        public string ExportUOMDataToXML()
        {
            return new XElement("UOM", Items.Units.All().Select(u => new XElement("Unit", new XAttribute("Name", u.UnitName), new XAttribute("Abbreviation", u.Abbreviation ?? ""),
                new XAttribute("Conversion", Text(u.Conversion)), new XAttribute("Base", Items.Units.Find(u.BaseUofMID)?.UnitName ?? u.UnitName)))).ToString(SaveOptions.DisableFormatting);
        }

        public string ExportPropDefDataToXML()
        {
            return new XElement("PropDefs", new Connectivity.Core.Services.PropertyService().GetAllPropertyDefinitions(Items.ItemClass)
                .Select(p => new XElement("PropDef", new XAttribute("Name", p.DisplayName)))).ToString(SaveOptions.DisableFormatting);
        }

        public string ExportItemDataToXML(int lowerBound, int upperBound)
        {
            return string.Concat(Tips().Skip(lowerBound - 1).Take(upperBound - lowerBound + 1).Select(t => new XElement("Items",
                new XAttribute("Id", "_" + t.ItemId), new XAttribute("Number", t.ItemNumber), new XAttribute("Title", t.Title ?? ""),
                new XAttribute("Units", t.Units ?? "")).ToString(SaveOptions.DisableFormatting)));
        }

        public string ExportBomDataToXML(int lowerBound, int upperBound)
        {
            Dictionary<long, ItemRevision> tips = Tips().ToDictionary(t => t.ItemIterationId);
            return string.Concat(Items.Links.All().Where(l => tips.ContainsKey(l.ParentItemVersion)).Skip(lowerBound - 1).Take(upperBound - lowerBound + 1)
                .Select(l => new XElement("BOM", new XAttribute("Parent", tips[l.ParentItemVersion].ItemNumber),
                    new XAttribute("Child", Items.Tip(l.ChildItemMaster)?.ItemNumber ?? ""), new XAttribute("Quantity", Text(l.Usage))).ToString(SaveOptions.DisableFormatting)));
        }

        public string ExportBOMCompRefDesDataToXML(int lowerBound, int upperBound)
        {
            return "";
        }

        static void Log(ref string log, string line)
        {
            log = string.IsNullOrEmpty(log) ? line : log + "," + line;
        }

        public void ImportUOfMDataFromXML(string xml, ref string log, bool verify, string vaultGuid)
        {
            foreach (XElement unit in XElement.Parse(xml).Elements("Unit"))
            {
                string name = (string)unit.Attribute("Name");
                if (Items.Units.Where(u => string.Equals(u.UnitName, name, StringComparison.OrdinalIgnoreCase)).Any())
                    continue;
                UnitOfMeasure baseUnit = Items.Units.Where(u => string.Equals(u.UnitName, (string)unit.Attribute("Base"), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (!verify)
                    CreateUnitOfMeasure(new UnitOfMeasure(0, name, (string)unit.Attribute("Abbreviation"), (float)double.Parse((string)unit.Attribute("Conversion"), CultureInfo.InvariantCulture),
                        baseUnit == null ? 0 : baseUnit.UofMID, false));
                Log(ref log, "Unit of measure added: " + name);
            }
        }

        public void ImportPropDefDataFromXML(string xml, ref string log, bool verify, string vaultGuid)
        {
            HashSet<string> known = new HashSet<string>(new Connectivity.Core.Services.PropertyService().GetAllPropertyDefinitions(Items.ItemClass).Select(p => p.DisplayName), StringComparer.OrdinalIgnoreCase);
            foreach (XElement def in XElement.Parse(xml).Elements("PropDef").Where(d => !known.Contains((string)d.Attribute("Name"))))
                Log(ref log, "Item property definition not in the vault: " + (string)def.Attribute("Name"));
        }

        public void ImportItemDataFromXML(string xml, ref string log, bool verify, string vaultGuid)
        {
            XElement record = XElement.Parse(xml);
            string number = (string)record.Attribute("Number");
            ItemRevision existing = Items.ByNumber(number);
            if (verify)
                return;
            long itemId;
            if (existing != null)
                itemId = existing.ItemId;
            else
            {
                ItemRevision rev = CreateItemRevision(0);
                rev.ItemNumber = number;
                rev.Title = (string)record.Attribute("Title") ?? "";
                UnitOfMeasure unit = Items.Units.Where(u => string.Equals(u.UnitName, (string)record.Attribute("Units"), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                rev.UnitId = unit == null ? 0 : unit.UofMID;
                itemId = UpdateItem(rev, 0, false, null, null, null, null, null, true, null).ItemId;
                Log(ref log, "Item added: " + number);
            }
            Imported.Add(id => new ImportItemData { Id = id, VaultGuid = vaultGuid, PackageId = (string)record.Attribute("Id"), ItemId = itemId });
        }

        public void ImportBOMDataFromXML(string xml, ref string log, bool verify, string vaultGuid)
        {
            XElement record = XElement.Parse(xml);
            ItemRevision parent = Items.ByNumber((string)record.Attribute("Parent")), child = Items.ByNumber((string)record.Attribute("Child"));
            if (parent == null || child == null)
            {
                Log(ref log, string.Format("BOM row {0} - {1}: item not in the vault", (string)record.Attribute("Parent"), (string)record.Attribute("Child")));
                return;
            }
            if (verify)
                return;
            List<ItemIterationDependency> links = Items.Links.Where(l => l.ParentItemVersion == parent.ItemIterationId);
            long[] children = links.Select(l => l.ChildItemMaster).Where(c => c != child.ItemId).Concat(new[] { child.ItemId }).ToArray();
            double[] quantities = links.Where(l => l.ChildItemMaster != child.ItemId).Select(l => l.Usage)
                .Concat(new[] { double.Parse((string)record.Attribute("Quantity"), CultureInfo.InvariantCulture) }).ToArray();
            UpdateItemIterationBOMLinks(parent.ItemIterationId, children, quantities, children.Select(c => false).ToArray(), children.Select((c, i) => i + 1).ToArray(), null);
        }

        public void ImportMiscDataFromXML(string xml, ref string log, bool verify, string vaultGuid)
        {
        }

        public void PrepareImportItemDataFromXML(string vaultGuid)
        {
            PostImportItemDataFromXML(vaultGuid);
        }

        public void PostImportItemDataFromXML(string vaultGuid)
        {
            foreach (ImportItemData row in Imported.Where(r => r.VaultGuid == vaultGuid))
                Imported.Remove(row.Id);
        }

        /// <summary>Rows lowerBound..upperBound (1-based) of the import's package id to item id map (group "II": items).</summary>
        public Dictionary<string, long> GetImportedIDMap(string vaultGuid, string groupName, int lowerBound, int upperBound)
        {
            return Imported.Where(r => r.VaultGuid == vaultGuid && !string.IsNullOrEmpty(r.PackageId)).Skip(lowerBound - 1).Take(upperBound - lowerBound + 1)
                .GroupBy(r => r.PackageId).ToDictionary(g => g.Key, g => g.First().ItemId);
        }
    }
}
