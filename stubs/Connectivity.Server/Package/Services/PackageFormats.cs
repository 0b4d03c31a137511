// Stand-in for the server core's ERP package formats (Connectivity.Package): reading an import file into
// rows of named columns with a BOM level or parent, and writing items and their BOM back out.
//   CSV_LEVEL / TDL_LEVEL: a header row, then one row per BOM row; the Level column gives the depth, as a
//     number (1 = top) or dotted (1, 1.1, 1.1.2); the same item may appear in several places.
//   CSV_PARENT / TDL_PARENT: a header row, then one row per item use; the Parent column names the parent's
//     item number (empty: a top item).
//   XML: <Package> with nested <Item> elements, one attribute per column; nesting is the BOM.
//   DWF: a DWF 6 package (a ZIP archive) holding such an XML part (BOM.xml).
// CSV is comma-separated with double-quote quoting; TDL is tab-delimited.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Package.Objects;
using Connectivity.Package.Util;

namespace Connectivity.Package.Services
{
    /// <summary>One row of an import file: its columns (by vault property name after mapping) and where it
    /// sits in the BOM (depth, 1 = top; and the parent row, -1 for a top row).</summary>
    public partial class PackageRow
    {
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public int Depth { get; set; }
        public int ParentRow { get; set; } = -1;
        public string Level { get; set; }

        public string this[string column]
        {
            get { string v; return Values.TryGetValue(column, out v) ? v : null; }
        }
    }

    public static partial class PackageFormats
    {
        /// <summary>The item columns the package service knows; any other column is a user-defined property.</summary>
        public static readonly string[] ItemColumns = { "Level", "Parent", "Number", "Revision", "Title", "Description", "Units", "Type", "State", "Quantity", "DetailID" };

        static readonly Dictionary<string, string> synonyms = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ItemNumber", "Number" }, { "Item", "Number" }, { "PartNumber", "Number" }, { "Rev", "Revision" }, { "Descr", "Description" },
            { "UoM", "Units" }, { "Unit", "Units" }, { "UnitOfMeasure", "Units" }, { "Qty", "Quantity" }, { "ItemType", "Type" },
            { "Category", "Type" }, { "LifeCycleState", "State" }, { "ParentNumber", "Parent" }, { "ParentItem", "Parent" }, { "Detail", "DetailID" }
        };

        /// <summary>The vault name of a column: the mapping's toName for its fromName, else a known column
        /// (spaces ignored, synonyms allowed), else the column as written (a user-defined property).</summary>
        public static string MapColumn(string column, MappingInfo map)
        {
            string name = (column ?? string.Empty).Trim();
            if (map != null && map.MappingPairs != null)
            {
                MappingPair pair = map.MappingPairs.FirstOrDefault(p => p != null && string.Equals((p.fromName ?? string.Empty).Trim(), name, StringComparison.OrdinalIgnoreCase));
                if (pair != null && !string.IsNullOrEmpty(pair.toName)) return pair.toName.Trim();
            }
            string compact = name.Replace(" ", string.Empty).Replace("_", string.Empty);
            string known = ItemColumns.FirstOrDefault(c => string.Equals(c, compact, StringComparison.OrdinalIgnoreCase));
            if (known != null) return known;
            string syn;
            return synonyms.TryGetValue(compact, out syn) ? syn : name;
        }

        public static bool IsLevelLayout(DataFileFormat format) { return format == DataFileFormat.CSV_LEVEL || format == DataFileFormat.TDL_LEVEL; }

        /// <summary>Reads the header and rows of a file, columns named as in the file.</summary>
        public static List<string[]> ReadTable(byte[] content, DataFileFormat format)
        {
            switch (format)
            {
                case DataFileFormat.CSV_LEVEL:
                case DataFileFormat.CSV_PARENT:
                    return SplitLines(Text(content)).Select(l => SplitCsv(l)).ToList();
                case DataFileFormat.TDL_LEVEL:
                case DataFileFormat.TDL_PARENT:
                    return SplitLines(Text(content)).Select(l => l.Split('\t').Select(c => c.Trim()).ToArray()).ToList();
                case DataFileFormat.XML:
                    return XmlTable(XDocument.Parse(Text(content)));
                case DataFileFormat.DWF:
                    return XmlTable(DwfXml(content));
                default:
                    throw new PackageException(ERPServiceErrCodes.BadFileFormat, format.ToString());
            }
        }

        /// <summary>Reads the rows of an import file with their BOM places, columns renamed by the mapping.</summary>
        public static List<PackageRow> Read(byte[] content, DataFileFormat format, MappingInfo map)
        {
            if (content == null || content.Length == 0)
                throw new PackageException(ERPServiceErrCodes.BadPackageContent, "empty");
            List<string[]> table = ReadTable(content, format);
            if (table.Count == 0)
                throw new PackageException(ERPServiceErrCodes.BadPackageContent, "no header");
            string[] header = table[0].Select(h => MapColumn(h, map)).ToArray();
            if (!header.Contains("Number", StringComparer.OrdinalIgnoreCase))
                throw new PackageException(ERPServiceErrCodes.BadPackageContent, "no Number column");
            List<PackageRow> rows = new List<PackageRow>();
            foreach (string[] cells in table.Skip(1))
            {
                if (cells.All(string.IsNullOrEmpty)) continue;
                PackageRow row = new PackageRow();
                for (int i = 0; i < header.Length && i < cells.Length; i++)
                    if (!string.IsNullOrEmpty(header[i])) row.Values[header[i]] = cells[i];
                rows.Add(row);
            }
            if (format == DataFileFormat.XML || format == DataFileFormat.DWF || IsLevelLayout(format))
                PlaceByLevel(rows);
            else
                PlaceByParent(rows);
            return rows;
        }

        /// <summary>Depth from the Level column (dotted: the number of parts; a number: itself; missing: 1);
        /// the parent is the last row above of one depth less. A row deeper by more than one is an error.</summary>
        static void PlaceByLevel(List<PackageRow> rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                PackageRow row = rows[i];
                row.Level = row["Level"] ?? "1";
                string level = row.Level.Trim();
                int depth;
                if (level.Contains('.')) depth = level.Split('.').Length;
                else if (!int.TryParse(level, NumberStyles.Integer, CultureInfo.InvariantCulture, out depth)) depth = 1;
                row.Depth = Math.Max(depth, 1);
                int parent = -1;
                for (int j = i - 1; j >= 0; j--)
                    if (rows[j].Depth == row.Depth - 1) { parent = j; break; }
                    else if (rows[j].Depth < row.Depth - 1) break;
                if (row.Depth > 1 && parent < 0)
                    throw new PackageException(ERPServiceErrCodes.BadPackageContent, "row " + (i + 2) + ": level " + level + " has no parent");
                row.ParentRow = parent;
            }
        }

        /// <summary>The parent row is the first row of the item the Parent column names; its depth one more.</summary>
        static void PlaceByParent(List<PackageRow> rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                string parentNumber = rows[i]["Parent"];
                if (string.IsNullOrEmpty(parentNumber)) { rows[i].ParentRow = -1; continue; }
                int parent = rows.FindIndex(r => string.Equals(r["Number"], parentNumber, StringComparison.OrdinalIgnoreCase));
                if (parent < 0)
                    throw new PackageException(ERPServiceErrCodes.BadPackageContent, "row " + (i + 2) + ": parent " + parentNumber + " is not in the file");
                rows[i].ParentRow = parent;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                int depth = 1;
                HashSet<int> seen = new HashSet<int> { i };
                for (int p = rows[i].ParentRow; p >= 0; p = rows[p].ParentRow)
                {
                    if (!seen.Add(p))
                        throw new PackageException(ERPServiceErrCodes.BadPackageContent, "row " + (i + 2) + ": loop of parents");
                    depth++;
                }
                rows[i].Depth = depth;
                rows[i].Level = depth.ToString(CultureInfo.InvariantCulture);
            }
        }

        public static double Quantity(PackageRow row)
        {
            double q;
            string text = row["Quantity"];
            return string.IsNullOrEmpty(text) ? 1.0 : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out q) ? q : -1.0;
        }

        static string Text(byte[] content)
        {
            using (StreamReader r = new StreamReader(new MemoryStream(content), Encoding.UTF8, true))
                return r.ReadToEnd();
        }

        static IEnumerable<string> SplitLines(string text)
        {
            return text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n').Where(l => l.Trim().Length > 0);
        }

        /// <summary>One CSV line: commas separate cells; a quoted cell may hold commas and doubled quotes.</summary>
        public static string[] SplitCsv(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else cell.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { cells.Add(cell.ToString().Trim()); cell.Clear(); }
                else cell.Append(c);
            }
            cells.Add(cell.ToString().Trim());
            return cells.ToArray();
        }

        static string Csv(string value)
        {
            value = value ?? string.Empty;
            return value.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        /// <summary>The rows of a package XML: a header of every attribute name used, then one row per Item
        /// element in document order, with its Level made from its nesting.</summary>
        static List<string[]> XmlTable(XDocument doc)
        {
            List<XElement> items = doc.Descendants().Where(e => e.Name.LocalName == "Item").ToList();
            List<string> header = new List<string> { "Level" };
            foreach (XElement e in items)
                foreach (XAttribute a in e.Attributes())
                    if (!header.Contains(a.Name.LocalName, StringComparer.OrdinalIgnoreCase)) header.Add(a.Name.LocalName);
            List<string[]> table = new List<string[]> { header.ToArray() };
            foreach (XElement e in items)
            {
                int depth = e.Ancestors().Count(x => x.Name.LocalName == "Item") + 1;
                table.Add(header.Select((h, i) => i == 0 ? depth.ToString(CultureInfo.InvariantCulture) : (string)e.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, h, StringComparison.OrdinalIgnoreCase))).ToArray());
            }
            return table;
        }

        static XDocument DwfXml(byte[] content)
        {
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => string.Equals(e.Name, "BOM.xml", StringComparison.OrdinalIgnoreCase))
                        ?? zip.Entries.FirstOrDefault(e => e.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) && !e.Name.StartsWith("manifest", StringComparison.OrdinalIgnoreCase));
                    if (entry == null)
                        throw new PackageException(ERPServiceErrCodes.BadPackageContent, "DWF without BOM");
                    using (Stream s = entry.Open())
                        return XDocument.Load(s);
                }
            }
            catch (InvalidDataException e)
            {
                throw new PackageException(ERPServiceErrCodes.BadPackageContent, "DWF: " + e.Message);
            }
        }

        /// <summary>The rows to export for a package's items and BOM: one per BOM row below the root (depth
        /// first), the item's columns, quantity, level and parent.</summary>
        public static List<PackageRow> Rows(ItemInfo[] items, BOMItemInfo bom)
        {
            List<PackageRow> rows = new List<PackageRow>();
            if (bom == null || bom.BOM == null || bom.BOM.Count == 0)
            {
                for (int i = 0; i < (items ?? new ItemInfo[0]).Length; i++) rows.Add(Row(items[i], 1.0, "1", 1, null, null));
                return rows;
            }
            Walk(items, bom, 0, string.Empty, null, rows);
            return rows;
        }

        static void Walk(ItemInfo[] items, BOMItemInfo node, int depth, string prefix, string parentNumber, List<PackageRow> rows)
        {
            int n = 0;
            foreach (BOMItemInfo child in node.BOM ?? new System.Collections.ArrayList())
            {
                if (child.ItemIndex < 0 || items == null || child.ItemIndex >= items.Length)
                    throw new PackageException(ERPServiceErrCodes.BadPackageContent, "BOM row names item " + child.ItemIndex);
                string level = prefix.Length == 0 ? (++n).ToString(CultureInfo.InvariantCulture) : prefix + "." + (++n);
                ItemInfo item = items[child.ItemIndex];
                rows.Add(Row(item, child.Quantity, level, depth + 1, parentNumber, child.DetailID));
                Walk(items, child, depth + 1, level, item.Number, rows);
            }
        }

        static PackageRow Row(ItemInfo item, double quantity, string level, int depth, string parent, string detailId)
        {
            PackageRow row = new PackageRow { Depth = depth, Level = level };
            row.Values["Level"] = level;
            row.Values["Parent"] = parent ?? string.Empty;
            row.Values["Number"] = item.Number;
            row.Values["Revision"] = item.RevisionNumber;
            row.Values["Title"] = item.Title;
            row.Values["Description"] = item.Description;
            row.Values["Units"] = item.UoM;
            row.Values["Type"] = item.Type;
            row.Values["State"] = item.State;
            row.Values["Quantity"] = quantity.ToString(CultureInfo.InvariantCulture);
            row.Values["DetailID"] = detailId ?? string.Empty;
            foreach (UDP udp in item.UDPs ?? new UDP[0])
                if (!string.IsNullOrEmpty(udp.Name) && !row.Values.ContainsKey(udp.Name)) row.Values[udp.Name] = udp.Value;
            return row;
        }

        /// <summary>Writes rows in a format; each vault column name is written as the mapping's fromName for
        /// it when one is given (export maps vault names to the ERP's).</summary>
        public static byte[] Write(List<PackageRow> rows, DataFileFormat format, MappingPair[] mapping)
        {
            string left = IsLevelLayout(format) || format == DataFileFormat.XML || format == DataFileFormat.DWF ? "Parent" : "Level";
            List<string> columns = ItemColumns.Where(c => c != left).ToList();
            foreach (PackageRow r in rows)
                foreach (string k in r.Values.Keys)
                    if (k != left && !columns.Contains(k, StringComparer.OrdinalIgnoreCase)) columns.Add(k);
            Func<string, string> name = c =>
            {
                MappingPair p = (mapping ?? new MappingPair[0]).FirstOrDefault(m => m != null && string.Equals(m.toName, c, StringComparison.OrdinalIgnoreCase));
                return p != null && !string.IsNullOrEmpty(p.fromName) ? p.fromName : c;
            };
            switch (format)
            {
                case DataFileFormat.CSV_LEVEL:
                case DataFileFormat.CSV_PARENT:
                case DataFileFormat.TDL_LEVEL:
                case DataFileFormat.TDL_PARENT:
                    bool csv = format == DataFileFormat.CSV_LEVEL || format == DataFileFormat.CSV_PARENT;
                    Func<IEnumerable<string>, string> line = cells => string.Join(csv ? "," : "\t", cells.Select(c => csv ? Csv(c) : (c ?? string.Empty).Replace('\t', ' ')));
                    StringBuilder text = new StringBuilder();
                    text.AppendLine(line(columns.Select(name)));
                    foreach (PackageRow r in rows) text.AppendLine(line(columns.Select(c => r[c])));
                    return new UTF8Encoding(false).GetBytes(text.ToString());
                case DataFileFormat.XML:
                    return Encoding.UTF8.GetBytes(Xml(rows, columns, name).ToString());
                case DataFileFormat.DWF:
                    MemoryStream zipped = new MemoryStream();
                    using (ZipArchive zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
                    {
                        using (StreamWriter w = new StreamWriter(zip.CreateEntry("manifest.xml").Open()))
                            w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?><dwf:Manifest xmlns:dwf=\"DWF-Manifest:6.0\" version=\"6.0\"><Sections><Section name=\"BOM\" href=\"BOM.xml\"/></Sections></dwf:Manifest>");
                        using (StreamWriter w = new StreamWriter(zip.CreateEntry("BOM.xml").Open()))
                            w.Write(Xml(rows, columns, name).ToString());
                    }
                    return zipped.ToArray();
                default:
                    throw new PackageException(ERPServiceErrCodes.BadFileFormat, format.ToString());
            }
        }

        static XDocument Xml(List<PackageRow> rows, List<string> columns, Func<string, string> name)
        {
            XElement root = new XElement("Package");
            Stack<KeyValuePair<int, XElement>> open = new Stack<KeyValuePair<int, XElement>>();
            foreach (PackageRow r in rows)
            {
                XElement e = new XElement("Item", columns.Where(c => c != "Level" && c != "Parent" && !string.IsNullOrEmpty(r[c]))
                    .Select(c => new XAttribute(XmlConvertName(name(c)), r[c])));
                while (open.Count > 0 && open.Peek().Key >= r.Depth) open.Pop();
                (open.Count > 0 ? open.Peek().Value : root).Add(e);
                open.Push(new KeyValuePair<int, XElement>(r.Depth, e));
            }
            return new XDocument(root);
        }

        static string XmlConvertName(string n) { return System.Xml.XmlConvert.EncodeLocalName(n); }

        public static string Extension(DataFileFormat format)
        {
            switch (format)
            {
                case DataFileFormat.CSV_LEVEL:
                case DataFileFormat.CSV_PARENT: return ".CSV";
                case DataFileFormat.TDL_LEVEL:
                case DataFileFormat.TDL_PARENT: return ".TXT";
                case DataFileFormat.XML: return ".XML";
                case DataFileFormat.DWF: return ".DWF";
                default: throw new PackageException(ERPServiceErrCodes.BadFileFormat, format.ToString());
            }
        }

        /// <summary>The format of a package file from its name (level layout for CSV and text files).</summary>
        public static DataFileFormat FormatOf(string name)
        {
            switch ((Path.GetExtension(name) ?? string.Empty).ToUpperInvariant())
            {
                case ".CSV": return DataFileFormat.CSV_LEVEL;
                case ".TXT": return DataFileFormat.TDL_LEVEL;
                case ".XML": return DataFileFormat.XML;
                case ".DWF": return DataFileFormat.DWF;
                default: throw new PackageException(ERPServiceErrCodes.BadFileFormat, name);
            }
        }
    }
}
