// Part of the client stand-in: the server's ERP import/export engine as the package proxy
// (Connectivity.Proxies.Package.PackageServiceMethods) answers it over the in-memory vault.
// Package files are read and written by the server stand-in's package formats
// (stubs/Connectivity.Server: Connectivity.Package.Services.PackageFormats: CSV and tab-delimited files
// in level or parent layout, XML, DWF); the items and BOM rows they hold are checked against the vault
// and committed to it through the client stand-in's item services.
// A package as the client reads it: item 0 stands for the package itself (no number), the BOM root
// (item index -1) holds the top rows of the file, each row the rows below it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Core.Exceptions;
using Connectivity.Package.Services;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;
using ItemRevision = Connectivity.Services.Item.ItemRevision;
using Pkg = Connectivity.Package.Objects;

namespace Connectivity.Client
{
    static class PackageEngine
    {
        const int MaxPreviewRows = 20;
        /// <summary>Ids of the mapping's pseudo properties: BOM level (export: the BOM column of either layout), parent, quantity, detail id.</summary>
        const long LevelId = -1000, ParentId = -1001, QuantityId = -530, DetailId = -540;

        /// <summary>The item columns of the package formats by the system names of the vault's item properties.</summary>
        static readonly Dictionary<string, string> s_columns = new Dictionary<string, string>
        {
            { "Number", "Number" }, { "Title(Item,CO)", "Title" }, { "Description(Item,CO)", "Description" }, { "CategoryName", "Type" },
            { "Units", "Units" }, { "Revision", "Revision" }, { "State", "State" }
        };

        static Pkg.DataFileFormat Format(FileFormat format) { return (Pkg.DataFileFormat)(int)format; }

        static bool Delimited(Pkg.DataFileFormat format)
        {
            return format == Pkg.DataFileFormat.CSV_LEVEL || format == Pkg.DataFileFormat.CSV_PARENT
                || format == Pkg.DataFileFormat.TDL_LEVEL || format == Pkg.DataFileFormat.TDL_PARENT;
        }

        /// <summary>Runs a call of the package formats; their coded errors reach the client as server errors.</summary>
        static T Formats<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (EncodableException e)
            {
                throw new ServerException(e.Code, e.Message);
            }
        }

        #region Import

        /// <summary>
        /// The first rows of a file (header first). A CSV or tab-delimited file gives all its columns, which
        /// the user maps to item properties; XML and DWF give their item columns and, apart, the other
        /// (user-defined property) columns, none when there are none.
        /// </summary>
        public static Preview Preview(byte[] content, FileFormat fileFormat)
        {
            Pkg.DataFileFormat format = Format(fileFormat);
            Pkg.PreviewInfo preview = Formats(() => PackageService.Preview(content, format));
            return new Preview
            {
                ItemPropArray = Delimited(format) ? Formats(() => PackageFormats.ReadTable(content, format)).Take(MaxPreviewRows + 1).ToArray() : preview.ItemProperties,
                ItemUDPArray = preview.ItemUDPs.Length == 0 || preview.ItemUDPs[0].Length == 0 ? new string[0][] : preview.ItemUDPs
            };
        }

        /// <summary>The package of a file: its rows read with the mapping (file column to item property), checked against the vault.</summary>
        public static PkgItemsAndBOM Read(VaultStore store, byte[] content, FileFormat format, Map map)
        {
            Pkg.MappingInfo mapping = new Pkg.MappingInfo((map == null || map.PairArray == null ? new MapPair[0] : map.PairArray)
                .Select(p => new Pkg.MappingPair(p.FromID, p.FromName, p.ToID, Column(store, p.ToID, p.ToName, "Level"))).ToArray());
            List<PackageRow> rows = Formats(() => PackageFormats.Read(content, Format(format), mapping));
            List<PkgItem> items = new List<PkgItem> { new PkgItem { AttmtArray = new PkgAttmt[0], UDPArray = new PkgProp[0] } };
            Dictionary<string, int> index = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            List<PkgBOM> top = new List<PkgBOM>();
            List<PkgBOM>[] below = rows.Select(r => new List<PkgBOM>()).ToArray();
            PkgBOM[] nodes = new PkgBOM[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                PackageRow row = rows[i];
                string number = (row["Number"] ?? string.Empty).Trim();
                int itemIndex;
                if (number.Length == 0 || !index.TryGetValue(number, out itemIndex))
                {
                    itemIndex = items.Count;
                    items.Add(ItemOf(store, row, number));
                    if (number.Length > 0)
                        index[number] = itemIndex;
                }
                double quantity = PackageFormats.Quantity(row);
                nodes[i] = new PkgBOM { ItemIdx = itemIndex, Quant = quantity, Level = row.Level, DetailID = row["DetailID"] ?? string.Empty, Succeed = true };
                (row.ParentRow < 0 ? top : below[row.ParentRow]).Add(nodes[i]);
            }
            for (int i = 0; i < rows.Count; i++)
                nodes[i].BOMArray = below[i].ToArray();
            PkgItemsAndBOM package = new PkgItemsAndBOM
            {
                PkgItemArray = items.ToArray(),
                PkgBOM = new PkgBOM { ItemIdx = -1, Quant = 1, Level = "0", DetailID = string.Empty, Succeed = true, BOMArray = top.ToArray() }
            };
            Evaluate(store, package);
            return package;
        }

        static PkgItem ItemOf(VaultStore store, PackageRow row, string number)
        {
            return new PkgItem
            {
                ItemNum = number, RevNum = row["Revision"], ItemTitle = row["Title"], Descr = row["Description"], UoM = row["Units"],
                ItemTyp = row["Type"], ItemDispTyp = row["Type"], LfCycStateName = row["State"], AttmtArray = new PkgAttmt[0],
                UDPArray = row.Values.Where(v => !PackageFormats.ItemColumns.Contains(v.Key, StringComparer.OrdinalIgnoreCase)).Select(v =>
                {
                    PropertyDefinition def = UserProperty(store, v.Key);
                    return new PkgProp { ID = def == null ? -1 : def.Id, Name = v.Key, Val = v.Value };
                }).ToArray()
            };
        }

        static PropertyDefinition UserProperty(VaultStore store, string name)
        {
            return store.GetPropertyDefinitions("ITEM").FirstOrDefault(d => d.IsUserDefined && string.Equals(d.DisplayName, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Checks each package item against the vault. A number and a title must be given, a revision must be
        /// one of the vault's revision labels and not below the vault's: else the item can't be imported. A
        /// unit (name or symbol) or type (category) the vault does not know is a conflict the user resolves
        /// (another unit or type, or Ignore): until then the item has no resolution. An item whose number the
        /// vault holds is overwritten (a new version) while it is Work in Progress and not being edited, else
        /// ignored; a new number is created. Ignore, when asked for, is kept. A BOM row is restricted when its
        /// item can't be imported, its quantity is not positive, it uses an item above it, or its parent can't
        /// be imported (the item is then flagged: its parent prevents it).
        /// </summary>
        public static void Evaluate(VaultStore store, PkgItemsAndBOM package)
        {
            foreach (PkgItem item in package.PkgItemArray ?? new PkgItem[0])
            {
                if (item.ItemNum == null)
                    continue;
                Resolution asked = item.Resolution ?? new Resolution();
                ItemConflict c = new ItemConflict
                {
                    IsItemNumValid = item.ItemNum.Length > 0, IsTitleValid = !string.IsNullOrEmpty(item.ItemTitle), IsDescrValid = true, IsStateValid = true,
                    IsUoMSame = true, IsRevGE = true, IsRevValid = string.IsNullOrEmpty(item.RevNum) || store.RevisionSchemes.Any(s => s.Labels.Contains(item.RevNum))
                };
                UnitOfMeasure unit = string.IsNullOrEmpty(item.UoM) ? store.Units[0] : store.Units.FirstOrDefault(u =>
                    string.Equals(u.UnitName, item.UoM, StringComparison.OrdinalIgnoreCase) || string.Equals(u.Abbreviation, item.UoM, StringComparison.OrdinalIgnoreCase));
                c.IsUoMValid = unit != null;
                if (unit != null)
                {
                    item.UoMID = unit.Id;
                    item.UoM = unit.UnitName;
                }
                EntityCategory category = string.IsNullOrEmpty(item.ItemTyp) ? store.GetCategories("ITEM").First() : store.GetCategories("ITEM").FirstOrDefault(k =>
                    string.Equals(k.Name, item.ItemTyp, StringComparison.OrdinalIgnoreCase) || string.Equals(k.SystemName, item.ItemTyp, StringComparison.OrdinalIgnoreCase));
                c.IsItemTypValid = category != null;
                if (category != null)
                {
                    item.ItemTypId = category.ID;
                    item.ItemDispTyp = category.Name;
                }
                RestrictionStatus restriction = !c.IsItemNumValid ? RestrictionStatus.ItemNumber : !c.IsTitleValid ? RestrictionStatus.Title
                    : !c.IsRevValid ? RestrictionStatus.Revision : RestrictionStatus.None;
                ResolutionMethod method;
                ItemRevision tip = c.IsItemNumValid ? store.ItemIterations.FirstOrDefault(i => i.IsTip && string.Equals(i.ItemNumber, item.ItemNum, StringComparison.OrdinalIgnoreCase)) : null;
                c.IsItemNumDup = tip != null;
                if (tip != null)
                {
                    item.MasterID = tip.MasterID;
                    item.ID = tip.IterationID;
                    item.RevId = tip.RevisionID;
                    item.LfCycStateId = tip.LifecycleID;
                    c.IsUoMSame = unit != null && unit.Id == tip.UnitId;
                    c.IsItemTypDup = category != null && category.ID == tip.CategoryId;
                    c.IsStateWIP = tip.LifecycleID == VaultStore.WorkInProgressStateId;
                    c.IsStatePending = tip.LifecycleID == 1;
                    c.IsStateReleased = tip.LifecycleID == VaultStore.ReleasedStateId;
                    c.IsStateObsolete = tip.LifecycleID == 3;
                    c.IsTitleDup = string.Equals(tip.Title, item.ItemTitle, StringComparison.Ordinal);
                    c.IsRevGE = string.IsNullOrEmpty(item.RevNum) || PackageService.CompareRevisions(item.RevNum, tip.Revision) >= 0;
                    if (!c.IsRevGE && restriction == RestrictionStatus.None)
                        restriction = RestrictionStatus.Revision;
                    bool canWrite = c.IsStateWIP && !tip.Locked && !store.PendingIterations.Values.Any(p => p.MasterID == tip.MasterID);
                    method = asked.ResolutionMethod == ResolutionMethod.Ignore || !canWrite ? ResolutionMethod.Ignore : ResolutionMethod.Overwrite;
                }
                else
                    method = asked.ResolutionMethod == ResolutionMethod.Ignore ? ResolutionMethod.Ignore : ResolutionMethod.Create;
                if (restriction != RestrictionStatus.None)
                    method = ResolutionMethod.CanNotImport;
                else if ((!c.IsUoMValid || !c.IsItemTypValid) && method != ResolutionMethod.Ignore)
                    method = ResolutionMethod.None;
                item.ItemConflict = c;
                item.Resolution = new Resolution { ResolutionMethod = method, Restric = restriction, IsUoMChanged = asked.IsUoMChanged, IsItemTypChanged = asked.IsItemTypChanged };
            }
            if (package.PkgBOM != null)
                EvaluateBom(package, package.PkgBOM, new List<int>(), false);
        }

        static void EvaluateBom(PkgItemsAndBOM package, PkgBOM node, List<int> path, bool parentFails)
        {
            foreach (PkgBOM row in node.BOMArray ?? new PkgBOM[0])
            {
                PkgItem item = row.ItemIdx > 0 && row.ItemIdx < package.PkgItemArray.Length ? package.PkgItemArray[row.ItemIdx] : null;
                RestrictionStatus s = RestrictionStatus.None;
                if (item == null || item.Resolution == null || item.Resolution.ResolutionMethod == ResolutionMethod.CanNotImport || row.Quant <= 0)
                    s = RestrictionStatus.CanNotImport;
                else if (path.Contains(row.ItemIdx))
                    s = RestrictionStatus.LoopReference;
                else if (parentFails)
                    s = RestrictionStatus.ParentNotImport;
                row.RestricStatus = s;
                if (item != null && item.ItemConflict != null && s == RestrictionStatus.ParentNotImport)
                    item.ItemConflict.IsParPrevent = true;
                if (s == RestrictionStatus.LoopReference)
                    continue;
                path.Add(row.ItemIdx);
                EvaluateBom(package, row, path, s != RestrictionStatus.None);
                path.RemoveAt(path.Count - 1);
            }
        }

        /// <summary>
        /// Imports a package: items to create become new items, items to overwrite get a new version, with the
        /// package's number, title, description, unit, type, revision and user-defined properties; then each
        /// imported parent's BOM is replaced by its rows in the package (quantities of the same child summed).
        /// Rows whose item is neither imported nor in the vault are not succeeded.
        /// </summary>
        public static PkgItemsAndBOM Commit(Connection connection, PkgItem[] items, PkgBOM bom)
        {
            VaultStore store = connection.Store;
            PkgItemsAndBOM package = new PkgItemsAndBOM { PkgItemArray = items ?? new PkgItem[0], PkgBOM = bom };
            Evaluate(store, package);
            Dictionary<int, ItemRevision> open = new Dictionary<int, ItemRevision>();
            for (int i = 0; i < package.PkgItemArray.Length; i++)
            {
                PkgItem item = package.PkgItemArray[i];
                ResolutionMethod method = item.Resolution == null ? ResolutionMethod.None : item.Resolution.ResolutionMethod;
                ItemRevision edit;
                if (method == ResolutionMethod.Create)
                {
                    edit = ItemServices.Instance.AddItemRevision(connection, item.ItemTypId);
                    edit.ItemNumber = item.ItemNum;
                    if (!string.IsNullOrEmpty(item.RevNum))
                        edit.Revision = item.RevNum;
                }
                else if (method == ResolutionMethod.Overwrite)
                    edit = ItemServices.Instance.EditItemRevision(connection, store.TipOf(item.MasterID));
                else
                    continue;
                edit.Title = item.ItemTitle;
                // A file without a description column keeps the item's (an item always has one: the BOM view reads it).
                edit.Description = item.Descr ?? edit.Description ?? string.Empty;
                edit.UnitId = item.UoMID;
                edit.Unit = item.UoM;
                edit.CategoryId = (int)item.ItemTypId;
                List<PropertyDefinition> defs = (item.UDPArray ?? new PkgProp[0]).Select(p => UserProperty(store, p.Name)).ToList();
                PkgProp[] known = (item.UDPArray ?? new PkgProp[0]).Where((p, n) => defs[n] != null).ToArray();
                ItemServices.Instance.UpdateItemProperties(connection, new[] { edit.IterationID },
                    defs.Where(d => d != null).Select(d => d.Id).ToArray(), known.Select(p => (object)p.Val).ToArray());
                open[i] = edit;
            }
            List<ItemRevision> committed = ItemServices.Instance.UpdateAndCommitItems(connection, open.Values.ToList());
            foreach (ItemRevision rev in committed)
            {
                PkgItem item = package.PkgItemArray[open.First(o => o.Value.IterationID == rev.IterationID).Key];
                item.MasterID = rev.MasterID;
                item.ID = rev.IterationID;
                item.RevId = rev.RevisionID;
                item.RevNum = rev.Revision;
                item.VerNum = rev.VersionNumber;
                item.LfCycStateId = rev.LifecycleID;
                item.LastModDate = rev.LastModDate;
                item.LastModUserId = rev.LastModUserId;
                item.LastModUserName = rev.LastModUserName;
            }
            if (bom != null)
                CommitBom(store, package, bom, open, new HashSet<int>());
            return package;
        }

        static void CommitBom(VaultStore store, PkgItemsAndBOM package, PkgBOM node, Dictionary<int, ItemRevision> open, HashSet<int> done)
        {
            PkgBOM[] rows = node.BOMArray ?? new PkgBOM[0];
            foreach (PkgBOM row in rows)
                row.Succeed = row.RestricStatus == RestrictionStatus.None && (open.ContainsKey(row.ItemIdx) || package.PkgItemArray[row.ItemIdx].MasterID > 0);
            ItemRevision parent;
            if (rows.Length > 0 && open.TryGetValue(node.ItemIdx, out parent) && done.Add(node.ItemIdx))
            {
                store.BomLinks.RemoveAll(l => l.ParentItemIterationID == parent.IterationID);
                foreach (IGrouping<long, PkgBOM> child in rows.Where(r => r.Succeed).GroupBy(r => package.PkgItemArray[r.ItemIdx].MasterID))
                    store.AddBomLink(parent.IterationID, store.TipOf(child.Key).IterationID, child.Sum(r => r.Quant));
            }
            foreach (PkgBOM row in rows)
                CommitBom(store, package, row, open, done);
        }

        #endregion

        #region Export

        /// <summary>
        /// The package of vault items: each item's tip and every item below it (once each), and the BOM: a
        /// root whose rows are the items asked for, each with its BOM rows. Only released items can be
        /// exported: others are restricted (export pending while in review, else work in progress), and so
        /// is every row below a restricted row (its parent is not exported).
        /// </summary>
        public static PkgItemsAndBOM ItemsOf(VaultStore store, long[] iterationIds)
        {
            List<PkgItem> items = new List<PkgItem>();
            Dictionary<long, int> index = new Dictionary<long, int>();
            List<PkgBOM> top = new List<PkgBOM>();
            foreach (long id in iterationIds ?? new long[0])
            {
                ItemRevision rev = store.FindIteration(id);
                if (rev == null)
                    throw new ServerException(1300, "No item iteration " + id);
                top.Add(ExportNode(store, store.TipOf(rev.MasterID), 1, "1", items, index, new HashSet<long>(), false));
            }
            return new PkgItemsAndBOM
            {
                PkgItemArray = items.ToArray(),
                PkgBOM = new PkgBOM { ItemIdx = -1, Quant = 1, Level = "0", DetailID = string.Empty, Succeed = true, BOMArray = top.ToArray() }
            };
        }

        static PkgBOM ExportNode(VaultStore store, ItemRevision tip, double quantity, string level, List<PkgItem> items, Dictionary<long, int> index, HashSet<long> path, bool parentRestricted)
        {
            int i;
            if (!index.TryGetValue(tip.MasterID, out i))
            {
                index[tip.MasterID] = i = items.Count;
                items.Add(ItemOf(store, tip));
            }
            RestrictionStatus s = tip.LifecycleID == VaultStore.ReleasedStateId ? RestrictionStatus.None : tip.LifecycleID == 1 ? RestrictionStatus.ExportPending : RestrictionStatus.ExportWIP;
            if (s == RestrictionStatus.None && parentRestricted)
                s = RestrictionStatus.ExportParentNotExported;
            List<PkgBOM> rows = new List<PkgBOM>();
            PkgBOM node = new PkgBOM { ItemIdx = i, Quant = quantity, Level = level, DetailID = string.Empty };
            if (path.Add(tip.MasterID))
            {
                int n = 0;
                foreach (ItemIterationDependency link in store.BomLinks.Where(l => l.ParentItemIterationID == tip.IterationID).OrderBy(l => l.BOMOrder))
                    rows.Add(ExportNode(store, store.TipOf(store.FindIteration(link.ChildItemIterationID).MasterID), link.Usage, level + "." + (++n), items, index, path, s != RestrictionStatus.None));
                path.Remove(tip.MasterID);
            }
            else
                s = RestrictionStatus.LoopReference;
            node.RestricStatus = s;
            node.Succeed = s == RestrictionStatus.None;
            node.BOMArray = rows.ToArray();
            return node;
        }

        static PkgItem ItemOf(VaultStore store, ItemRevision tip)
        {
            EntityCategory category = store.GetCategories("ITEM").FirstOrDefault(k => k.ID == tip.CategoryId);
            LifeCycleDefinition state = store.FindState(tip.LifecycleID);
            return new PkgItem
            {
                MasterID = tip.MasterID, RevId = tip.RevisionID, RevNum = tip.Revision, ID = tip.IterationID, ItemNum = tip.ItemNumber, UoMID = tip.UnitId,
                UoM = tip.Unit, ItemTitle = tip.Title, ItemTypId = tip.CategoryId, ItemTyp = category == null ? null : category.Name,
                ItemDispTyp = category == null ? null : category.Name, LfCycStateId = tip.LifecycleID, LfCycStateName = state == null ? null : state.Name,
                Descr = tip.Description, LastModDate = tip.LastModDate, LastModUserId = tip.LastModUserId, LastModUserName = tip.LastModUserName,
                VerNum = tip.VersionNumber, ControlledByChangeOrder = tip.ControlledByChangeOrder, EffStart = tip.EffectStartDate, EffEnd = tip.EffectEndDate,
                TipObs = tip.LifecycleID == 3, AttmtArray = new PkgAttmt[0],
                UDPArray = store.GetPropertyDefinitions("ITEM").Where(d => d.IsUserDefined)
                    .Select(d => new { d, v = store.GetPropertyValue(tip, d) }).Where(x => x.v != null)
                    .Select(x => new PkgProp { ID = x.d.Id, Name = x.d.DisplayName, Val = Convert.ToString(x.v, CultureInfo.InvariantCulture) }).ToArray()
            };
        }

        /// <summary>
        /// Writes the rows to export (the BOM rows the user left selected, each with the rows below it) as a
        /// package file. A CSV or tab-delimited file with a mapping holds the mapped columns only, in the
        /// mapping's order, headed by the mapping's file column names (from: vault property, to: file column);
        /// otherwise every item column is written, a mapped one under its file name.
        /// </summary>
        public static byte[] Write(VaultStore store, PkgItem[] items, PkgBOM bom, FileFormat fileFormat, MapPair[] pairs)
        {
            Pkg.DataFileFormat format = Format(fileFormat);
            string layout = format == Pkg.DataFileFormat.CSV_PARENT || format == Pkg.DataFileFormat.TDL_PARENT ? "Parent" : "Level";
            List<MapPair> mapping = (pairs ?? new MapPair[0]).Where(p => p != null).OrderBy(p => p.ToID).ToList();
            List<string> columns = mapping.Select(p => Column(store, p.FromID, p.FromName, layout)).ToList();
            Pkg.ItemInfo[] infos = (items ?? new PkgItem[0]).Select(item => InfoOf(item, columns)).ToArray();
            Pkg.BOMItemInfo root = Selected(bom);
            List<PackageRow> rows = root.BOM.Count == 0 ? new List<PackageRow>() : Formats(() => PackageFormats.Rows(infos, root));
            if (!Delimited(format) || mapping.Count == 0)
                return Formats(() => PackageFormats.Write(rows, format, mapping.Select((p, n) => new Pkg.MappingPair(p.ToID, p.ToName, p.FromID, columns[n])).ToArray()));
            bool csv = format == Pkg.DataFileFormat.CSV_LEVEL || format == Pkg.DataFileFormat.CSV_PARENT;
            Func<IEnumerable<string>, string> line = cells => string.Join(csv ? "," : "\t", cells.Select(c => Cell(c, csv)).ToArray());
            StringBuilder text = new StringBuilder();
            text.AppendLine(line(mapping.Select(p => p.ToName)));
            foreach (PackageRow row in rows)
                text.AppendLine(line(columns.Select(c => row[c])));
            return new UTF8Encoding(false).GetBytes(text.ToString());
        }

        static string Cell(string value, bool csv)
        {
            value = value ?? string.Empty;
            if (!csv)
                return value.Replace('\t', ' ');
            return value.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        /// <summary>The server's form of a package item; the vault properties a mapping names beside the item columns come along as values.</summary>
        static Pkg.ItemInfo InfoOf(PkgItem item, List<string> columns)
        {
            Func<DateTime, string> date = d => d == DateTime.MinValue ? string.Empty : d.ToString(CultureInfo.InvariantCulture);
            Dictionary<string, string> system = new Dictionary<string, string>
            {
                { "ModDate", date(item.LastModDate) }, { "ItemEffectivity", item.Eff.ToString(CultureInfo.InvariantCulture) },
                { "ItemEffectivityStart", date(item.EffStart) }, { "ItemEffectivityEnd", date(item.EffEnd) }
            };
            return new Pkg.ItemInfo
            {
                Number = item.ItemNum, RevisionNumber = item.RevNum, Title = item.ItemTitle, Description = item.Descr, UoM = item.UoM, Type = item.ItemTyp,
                State = item.LfCycStateName,
                UDPs = (item.UDPArray ?? new PkgProp[0]).Select(p => new Pkg.UDP { ID = p.ID, Name = p.Name, Value = p.Val })
                    .Concat(system.Where(s => columns.Contains(s.Key)).Select(s => new Pkg.UDP { Name = s.Key, Value = s.Value })).ToArray()
            };
        }

        /// <summary>The BOM rows left selected (succeeded), each with the selected rows below it.</summary>
        static Pkg.BOMItemInfo Selected(PkgBOM node)
        {
            return new Pkg.BOMItemInfo((node == null || node.BOMArray == null ? new PkgBOM[0] : node.BOMArray).Where(r => r.Succeed).Select(Selected).ToArray(),
                node == null ? -1 : node.ItemIdx, node == null ? 1 : node.Quant, node == null ? "0" : node.Level, true, Pkg.RestrictionStatus.None, node == null ? null : node.DetailID);
        }

        /// <summary>The package column of a property of the mapping (the vault's property id).</summary>
        static string Column(VaultStore store, long id, string name, string bomColumn)
        {
            switch (id)
            {
                case LevelId: return bomColumn;
                case ParentId: return "Parent";
                case QuantityId: return "Quantity";
                case DetailId: return "DetailID";
            }
            PropertyDefinition def = store.PropertyDefinitions.FirstOrDefault(d => d.Id == id);
            string column;
            return def == null ? name : def.IsUserDefined ? def.DisplayName : s_columns.TryGetValue(def.SystemName, out column) ? column : def.SystemName;
        }

        /// <summary>A package file's name on the server: a new unique name of the format's extension.</summary>
        public static string NewName(FileFormat format)
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant() + Formats(() => PackageFormats.Extension(Format(format)));
        }

        /// <summary>The format of a package file the server keeps, by its name.</summary>
        public static FileFormat FormatOf(string name)
        {
            return (FileFormat)(int)Formats(() => PackageFormats.FormatOf(name));
        }

        /// <summary>The number of items (distinct numbers) of a package file.</summary>
        public static long ItemCount(byte[] content, FileFormat format)
        {
            return Formats(() => PackageFormats.Read(content, Format(format), null)).Select(r => r["Number"]).Distinct(StringComparer.OrdinalIgnoreCase).Count();
        }

        #endregion
    }
}
