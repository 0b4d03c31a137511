// Stand-in for the server core's Connectivity.Package.Services.PackageService: ERP import and export.
// Import: a file (sent whole, uploaded in parts, or a package an import job names) is read into items and a
// BOM (PackageFormats), each item compared with the vault (conflicts, a resolution, a restriction), then
// committed as items and BOM rows. Export: vault items and their BOM become a package file in the data
// folder's Packages (downloaded by name through PackageContent.aspx) and, for an ERP system, an export job.
// MSMQ and e-mail are servers this machine lacks: their settings are kept, and what would be sent is
// recorded in the store (tables ERPMessage and SentEmail).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using File = System.IO.File;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Security;
using Connectivity.Core.Util;
using Connectivity.Document.Objects;
using Connectivity.Package.Objects;
using Connectivity.Package.Util;
using Connectivity.Product.Objects;
using Connectivity.Product.Services;
using Connectivity.Server.Storage;

namespace Connectivity.Package.Services
{
    /// <summary>A message that would go to an ERP system's MSMQ queue (store row).</summary>
    public partial class ERPMessage
    {
        public long Id { get; set; }
        public DateTime Date { get; set; }
        public string Queue { get; set; }
        public string Label { get; set; }
        public string PackageName { get; set; }
        public int SystemID { get; set; }
    }

    public partial class PackageService
    {
        static readonly ItemService items = new ItemService();

        static Table<DataSystem> Systems
        {
            get
            {
                Table<DataSystem> t = Store.Table<DataSystem>("ERPDataSystem");
                if (!t.Exists)
                    t.Put(1, new DataSystem { ID = 1, Title = "ERP", Description = "ERP system reached through MSMQ", IsActived = true, IsDefaultSystem = true,
                        SystemTargetType = SystemTargetType.BOTH_IMPORT_EXPORT, SystemClassType = SystemClassType.OTHER, MessagingSystemType = MessagingSystemType.MSMQ });
                return t;
            }
        }

        static Table<Job> Jobs { get { return Store.Table<Job>("ERPJob"); } }

        #region MSMQ settings, permissions, e-mail

        public MSMQSettingsContent GetMSMQConfiguration()
        {
            return Store.Table<MSMQSettingsContent>("MSMQSettings").Find(1) ?? new MSMQSettingsContent();
        }

        public void SetMSMQConfiguration(MSMQSettingsContent settings)
        {
            if (settings == null)
                throw new PackageException(ERPServiceErrCodes.MSMQNotConfigured, "null");
            settings.Id = 1;
            Store.Table<MSMQSettingsContent>("MSMQSettings").Put(1, settings);
        }

        static readonly Regex queuePath = new Regex(@"^(\.|[\w.-]+)\\(private\$\\)?[\w.$-]+$|^FormatName:\S+$", RegexOptions.IgnoreCase);

        /// <summary>Checks settings without keeping them: the machine and the three queue paths must be given
        /// and well formed, and the machine's name must resolve. (No MSMQ server runs here to open them.)</summary>
        public bool TestMSMQConfiguration(MSMQSettingsContent settings)
        {
            if (settings == null || string.IsNullOrEmpty(settings.MachineName)) return false;
            foreach (string q in new[] { settings.OutgoingQueue, settings.IncomingQueue, settings.DeadQueue })
                if (string.IsNullOrEmpty(q) || !queuePath.IsMatch(q)) return false;
            try
            {
                return settings.MachineName == "." || Dns.GetHostAddresses(settings.MachineName).Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Import and export need a user signed in to a knowledge vault.</summary>
        public void CheckExportPermissions() { CheckSignedIn(); }

        public void CheckImportPermissions() { CheckSignedIn(); }

        static void CheckSignedIn()
        {
            SystemPrincipal p = SystemPrincipal.CurrentPrincipal;
            if (p == null || p.Token == null || p.KnowledgeVault == null || p.Token.ReadOnly)
                throw new CoreException(CoreErrCodes.NOT_AUTHORIZED);
        }

        /// <summary>Records the e-mail that would be sent (with its attachments' names and sizes).</summary>
        public void SendEmail(string recipient, string sender, string subject, string body, EmailAttachment[] attachments)
        {
            if (string.IsNullOrEmpty(recipient))
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "recipient");
            Connectivity.Process.Services.Email.Send(sender, recipient.Split(';', ','), subject, body,
                (attachments ?? new EmailAttachment[0]).Select(a => a.Name + " (" + (a.Content == null ? 0 : a.Content.Length) + " bytes)").ToArray());
        }

        #endregion

        #region Systems and jobs

        public DataSystem[] GetAllImportSystems()
        {
            return Systems.Where(s => s.IsActived && s.SystemTargetType != SystemTargetType.EXPORT).ToArray();
        }

        public DataSystem[] GetAllExportSystems()
        {
            return Systems.Where(s => s.IsActived && s.SystemTargetType != SystemTargetType.IMPORT).ToArray();
        }

        static DataSystem SystemOrThrow(DataSystem sys)
        {
            DataSystem found = sys == null ? Systems.Where(s => s.IsDefaultSystem).FirstOrDefault() : Systems.Find(sys.ID);
            if (found == null)
                throw new PackageException(ERPServiceErrCodes.DataSystemNotFound, sys == null ? "default" : sys.ID.ToString());
            return found;
        }

        /// <summary>The import jobs (packages that came in) of a system, newest first.</summary>
        public Job[] GetImportJobsByDataSystem(DataSystem sys)
        {
            DataSystem found = SystemOrThrow(sys);
            return Jobs.Where(j => j.JobType == JobType.IMPORT && j.SystemID == found.ID).OrderByDescending(j => j.CreateDateTime).ToArray();
        }

        static Job AddJob(JobType type, DataSystem sys, string packageName, long itemCount, string title)
        {
            return Jobs.Add(id => new Job
            {
                ID = id.ToString(CultureInfo.InvariantCulture), MessageID = Guid.NewGuid().ToString(), Title = title, Name = packageName, JobType = type,
                Description = type + " " + packageName, PackageUri = PackageContentManager.DownloadPage + "?uid=" + packageName, Items = itemCount,
                CreateDateTime = DateTime.UtcNow, SystemID = sys.ID
            });
        }

        static byte[] JobContent(Job job, out DataFileFormat format)
        {
            if (job == null)
                throw new CoreException(CoreErrCodes.ArguementNull, "job");
            string name = job.Name;
            if (string.IsNullOrEmpty(name) && job.PackageUri != null)
                name = job.PackageUri.Substring(job.PackageUri.LastIndexOf('=') + 1);
            format = PackageFormats.FormatOf(name);
            return File.ReadAllBytes(new PackageContentManager().GetContentAsPhysicalPathname(name));
        }

        #endregion

        #region Import

        public PreviewInfo GetPreviewInfoFromFile(Stream fileStream, Enum fileFormat)
        {
            return Preview(ReadAll(fileStream), (DataFileFormat)Convert.ToInt32(fileFormat));
        }

        public PreviewInfo GetPreviewInfoFromUploadedFile(Guid uploadIdentifier, Enum fileFormat)
        {
            return Preview(File.ReadAllBytes(UploadPath(uploadIdentifier, true)), (DataFileFormat)Convert.ToInt32(fileFormat));
        }

        public PreviewInfo GetPreviewInfoFromJob(Job job)
        {
            DataFileFormat format;
            byte[] content = JobContent(job, out format);
            return Preview(content, format);
        }

        /// <summary>The first rows of a file as read (header first): item columns, and the others (user-defined
        /// properties), each with the row's number in the file.</summary>
        public static PreviewInfo Preview(byte[] content, DataFileFormat format)
        {
            const int maxRows = 20;
            List<string[]> table = PackageFormats.ReadTable(content, format);
            if (table.Count == 0)
                throw new PackageException(ERPServiceErrCodes.BadPackageContent, "no header");
            string[] header = table[0];
            List<int> itemCols = new List<int>(), udpCols = new List<int>();
            for (int i = 0; i < header.Length; i++)
                (PackageFormats.ItemColumns.Contains(PackageFormats.MapColumn(header[i], null), StringComparer.OrdinalIgnoreCase) ? itemCols : udpCols).Add(i);
            Func<string[], List<int>, string[]> pick = (row, cols) => cols.Select(c => c < row.Length ? row[c] : string.Empty).ToArray();
            return new PreviewInfo
            {
                ItemProperties = table.Take(maxRows + 1).Select(r => pick(r, itemCols)).ToArray(),
                ItemUDPs = table.Take(maxRows + 1).Select(r => pick(r, udpCols)).ToArray()
            };
        }

        public PkgItemsAndBOM CreateItemsAndBOMFromFile(Stream fileStream, Enum fileFormat, MappingInfo mapInfo)
        {
            return Build(PackageFormats.Read(ReadAll(fileStream), (DataFileFormat)Convert.ToInt32(fileFormat), mapInfo));
        }

        public PkgItemsAndBOM CreateItemsAndBOMFromUploadedFile(Guid uploadIdentifier, Enum fileFormat, MappingInfo mapInfo)
        {
            return Build(PackageFormats.Read(File.ReadAllBytes(UploadPath(uploadIdentifier, true)), (DataFileFormat)Convert.ToInt32(fileFormat), mapInfo));
        }

        public PkgItemsAndBOM CreateItemsAndBOMFromJob(Job job, MappingInfo mapInfo)
        {
            DataFileFormat format;
            byte[] content = JobContent(job, out format);
            return Build(PackageFormats.Read(content, format, mapInfo));
        }

        /// <summary>The package's items (one per item number, in the order first met) and its BOM: a root node
        /// (ItemIndex -1) whose rows are the top rows of the file, each with the rows below it. Each item and
        /// each row is checked against the vault (Evaluate).</summary>
        public static PkgItemsAndBOM Build(List<PackageRow> rows)
        {
            List<ItemInfo> itemInfos = new List<ItemInfo>();
            Dictionary<string, int> index = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            BOMItemInfo root = new BOMItemInfo(new BOMItemInfo[0], -1, 1.0, "0", true, RestrictionStatus.None, string.Empty);
            BOMItemInfo[] nodes = new BOMItemInfo[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                PackageRow row = rows[i];
                string number = (row["Number"] ?? string.Empty).Trim();
                int itemIndex;
                if (number.Length == 0 || !index.TryGetValue(number, out itemIndex))
                {
                    itemIndex = itemInfos.Count;
                    itemInfos.Add(ItemOf(row));
                    if (number.Length > 0) index[number] = itemIndex;
                }
                double quantity = PackageFormats.Quantity(row);
                BOMItemInfo node = new BOMItemInfo(new BOMItemInfo[0], itemIndex, quantity, row.Level, true, RestrictionStatus.None, row["DetailID"] ?? string.Empty);
                if (quantity <= 0) node.RestrictionStatus = RestrictionStatus.CanNotImport;
                nodes[i] = node;
                (row.ParentRow < 0 ? root : nodes[row.ParentRow]).BOM.Add(node);
            }
            PkgItemsAndBOM result = new PkgItemsAndBOM { ItemInfos = itemInfos.ToArray(), BOMItemInfo = root };
            Evaluate(result);
            return result;
        }

        static ItemInfo ItemOf(PackageRow row)
        {
            ItemInfo info = new ItemInfo
            {
                Number = (row["Number"] ?? string.Empty).Trim(), RevisionNumber = row["Revision"], Title = row["Title"], Description = row["Description"],
                UoM = row["Units"], Type = row["Type"], DisplayType = row["Type"], State = row["State"], Attachments = new Attachment[0],
                UDPs = row.Values.Where(v => !PackageFormats.ItemColumns.Contains(v.Key, StringComparer.OrdinalIgnoreCase))
                    .Select(v => new UDP { ID = -1, Name = v.Key, Value = v.Value, DataType = DataTypeOf(v.Value) }).ToArray()
            };
            return info;
        }

        /// <summary>0 text, 1 number, 2 true/false, 3 date.</summary>
        static int DataTypeOf(string value)
        {
            double d; bool b; DateTime t;
            if (string.IsNullOrEmpty(value)) return 0;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return 1;
            if (bool.TryParse(value, out b)) return 2;
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return 3;
            return 0;
        }

        /// <summary>
        /// Compares each package item with the vault: the number must be given; an item of that number in the
        /// vault is a duplicate, to be overwritten (a new version) only while it is Work in Progress, else left
        /// (Ignore); a new number is created. The unit must be a known one (name or abbreviation), the title
        /// given; a revision below the vault's is restricted. A BOM row is restricted when its item cannot be
        /// imported, its quantity is not positive, it uses an item above it (a loop) or its parent can't be.
        /// A resolution the caller set (Ignore, Create, Overwrite) is kept when it is possible.
        /// </summary>
        public static void Evaluate(PkgItemsAndBOM package)
        {
            foreach (ItemInfo info in package.ItemInfos ?? new ItemInfo[0])
            {
                ItemConflict c = new ItemConflict();
                ResolutionMethod asked = info.Resolution != null ? info.Resolution.ResolutionMethod : ResolutionMethod.None;
                ResolutionInfo r = new ResolutionInfo();
                c.IsItemNumberValid = !string.IsNullOrEmpty(info.Number);
                c.IsTitleValid = !string.IsNullOrEmpty(info.Title);
                UnitOfMeasure unit = string.IsNullOrEmpty(info.UoM) ? Items.Units.Find(1)
                    : Items.Units.Where(u => string.Equals(u.UnitName, info.UoM, StringComparison.OrdinalIgnoreCase) || string.Equals(u.Abbreviation, info.UoM, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                c.IsUoMValid = unit != null;
                if (unit != null) { info.UoMID = unit.UofMID; info.UoM = unit.UnitName; }
                ItemRevision tip = null;
                if (c.IsItemNumberValid)
                {
                    ItemMaster m = Items.Masters.Where(x => !x.Deleted && string.Equals(x.Number, info.Number, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    tip = m == null ? null : Items.Tip(m.Id);
                }
                c.IsItemNumberDuplicate = tip != null;
                r.Restriction = RestrictionStatus.None;
                if (!c.IsItemNumberValid) r.Restriction = RestrictionStatus.ItemNumber;
                else if (!c.IsUoMValid) r.Restriction = RestrictionStatus.UoM;
                else if (!c.IsTitleValid) r.Restriction = RestrictionStatus.Title;
                if (tip != null)
                {
                    info.MasterID = tip.ItemId;
                    info.IterationID = tip.ItemIterationId;
                    info.RevisionID = tip.Id;
                    info.StateID = tip.LifeCycleState;
                    c.IsUoMSame = unit != null && unit.UofMID == tip.UnitId;
                    r.IsUoMChanged = !c.IsUoMSame;
                    c.IsStateWIP = tip.LifeCycleState == Items.WorkInProgress;
                    c.IsStateReleased = tip.LifeCycleState == Items.Released;
                    c.IsStateObsolete = tip.LifeCycleState == Items.Obsolete;
                    c.IsStatePending = tip.LifeCycleState == Items.InReview;
                    c.IsTitleDuplicate = string.Equals(tip.Title, info.Title, StringComparison.Ordinal);
                    c.IsRevisionGE = string.IsNullOrEmpty(info.RevisionNumber) || CompareRevisions(info.RevisionNumber, tip.RevisionNumber) >= 0;
                    if (!c.IsRevisionGE && r.Restriction == RestrictionStatus.None) r.Restriction = RestrictionStatus.Revision;
                    bool canWrite = c.IsStateWIP && Items.OpenEdit(tip.ItemId) == null;
                    r.ResolutionMethod = asked == ResolutionMethod.Ignore ? ResolutionMethod.Ignore : canWrite ? ResolutionMethod.Overwrite : ResolutionMethod.Ignore;
                }
                else
                    r.ResolutionMethod = asked == ResolutionMethod.Ignore ? ResolutionMethod.Ignore : ResolutionMethod.Create;
                if (r.Restriction != RestrictionStatus.None) r.ResolutionMethod = ResolutionMethod.CanNotImport;
                info.Conflict = c;
                info.Resolution = r;
            }
            if (package.BOMItemInfo != null)
            {
                // The root stands for the whole package (the callers send it Suspended): it is no row to check.
                if (package.BOMItemInfo.ItemIndex < 0) package.BOMItemInfo.RestrictionStatus = RestrictionStatus.None;
                EvaluateBom(package, package.BOMItemInfo, new List<int>(), false);
            }
        }

        static void EvaluateBom(PkgItemsAndBOM package, BOMItemInfo node, List<int> path, bool parentFails)
        {
            foreach (BOMItemInfo child in node.BOM ?? new ArrayList())
            {
                ItemInfo item = child.ItemIndex >= 0 && child.ItemIndex < package.ItemInfos.Length ? package.ItemInfos[child.ItemIndex] : null;
                RestrictionStatus s = RestrictionStatus.None;
                if (item == null || item.Resolution.ResolutionMethod == ResolutionMethod.CanNotImport) s = RestrictionStatus.CanNotImport;
                else if (child.Quantity <= 0) s = RestrictionStatus.CanNotImport;
                else if (path.Contains(child.ItemIndex)) s = RestrictionStatus.LoopReference;
                else if (parentFails) s = RestrictionStatus.ParentNotImport;
                child.RestrictionStatus = s;
                if (item != null && s != RestrictionStatus.None && item.Conflict != null) item.Conflict.IsParentPrevent |= s == RestrictionStatus.ParentNotImport;
                if (s == RestrictionStatus.LoopReference) continue;
                path.Add(child.ItemIndex);
                EvaluateBom(package, child, path, s != RestrictionStatus.None);
                path.RemoveAt(path.Count - 1);
            }
        }

        /// <summary>Orders revisions: numbers by value, letters by length then alphabet (B &lt; Z &lt; AA).</summary>
        public static int CompareRevisions(string a, string b)
        {
            long x, y;
            if (long.TryParse(a, out x) && long.TryParse(b, out y)) return x.CompareTo(y);
            a = (a ?? string.Empty).ToUpperInvariant();
            b = (b ?? string.Empty).ToUpperInvariant();
            return a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
        }

        /// <summary>Checks a package again after the caller changed it (resolutions, values).</summary>
        public PkgItemsAndBOM UpdateItemsAndBOM(ItemInfo[] pkgItems, BOMItemInfo pkgBOM)
        {
            PkgItemsAndBOM package = new PkgItemsAndBOM { ItemInfos = pkgItems ?? new ItemInfo[0], BOMItemInfo = pkgBOM };
            Evaluate(package);
            return package;
        }

        /// <summary>Imports a package: items to create become new items (number, title, description, unit,
        /// revision from the package), items to overwrite get a new version with the package's values, then
        /// every imported parent gets the package's BOM rows (its rows are replaced). Rows and items that
        /// can't be imported are left and marked not succeeded. An import job of the system records it.</summary>
        public PkgItemsAndBOM CommitItemsAndBOM(ItemInfo[] pkgItems, BOMItemInfo pkgBOM, DataSystem sys, Job job)
        {
            CheckImportPermissions();
            PkgItemsAndBOM package = UpdateItemsAndBOM(pkgItems, pkgBOM);
            Dictionary<int, ItemRevision> open = new Dictionary<int, ItemRevision>();
            for (int i = 0; i < package.ItemInfos.Length; i++)
            {
                ItemInfo info = package.ItemInfos[i];
                ItemRevision edit = null;
                if (info.Resolution.ResolutionMethod == ResolutionMethod.Create)
                {
                    edit = items.CreateItemRevision(0);
                    Items.Masters.Update(edit.ItemId, m => m.Number = info.Number);
                    edit.ItemNumber = info.Number;
                    if (!string.IsNullOrEmpty(info.RevisionNumber)) edit.RevisionNumber = info.RevisionNumber;
                }
                else if (info.Resolution.ResolutionMethod == ResolutionMethod.Overwrite)
                    edit = items.EditItemRevision(info.IterationID);
                if (edit == null) continue;
                edit.Title = info.Title;
                edit.Detail = info.Description;
                edit.UnitId = info.UoMID;
                edit.Units = info.UoM;
                edit.Comment = "Imported" + (job != null ? " by job " + job.ID : string.Empty);
                Items.Iterations.Put(edit.ItemIterationId, edit);
                foreach (UDP udp in info.UDPs ?? new UDP[0])
                {
                    Connectivity.Core.Objects.PropertyDefinition def = ItemPropertyService.DefinitionsOf(Items.ItemClass)
                        .FirstOrDefault(d => string.Equals(d.DisplayName, udp.Name, StringComparison.OrdinalIgnoreCase) || d.Id == udp.ID);
                    if (def != null)
                        ItemPropertyService.SetValues(edit.ItemIterationId, new[] { new Connectivity.Core.Objects.PropertyInstance(edit.ItemIterationId, def.Id, udp.Value, def.DataType) });
                }
                open[i] = edit;
            }
            if (package.BOMItemInfo != null)
                ImportBom(package, package.BOMItemInfo, open);
            foreach (KeyValuePair<int, ItemRevision> e in open)
            {
                Items.Iterations.Update(e.Value.ItemIterationId, it => it.Committed = true);
                ItemRevision done = Items.Iteration(e.Value.ItemIterationId);
                ItemInfo info = package.ItemInfos[e.Key];
                info.MasterID = done.ItemId;
                info.IterationID = done.ItemIterationId;
                info.RevisionID = done.Id;
                info.RevisionNumber = done.RevisionNumber;
                info.IterationNumber = done.IterationNumber;
                info.StateID = done.LifeCycleState;
                info.LastModDate = done.LastModifiedDate;
                info.LastModUserID = done.LastModifiedUserId;
                info.LastModUserName = done.LastModifiedUserName;
            }
            if (job == null && sys != null)
                AddJob(JobType.IMPORT, SystemOrThrow(sys), "(direct)", open.Count, "Import of " + open.Count + " items");
            return package;
        }

        static void ImportBom(PkgItemsAndBOM package, BOMItemInfo node, Dictionary<int, ItemRevision> open)
        {
            ItemRevision parent;
            List<BOMItemInfo> rows = (node.BOM ?? new ArrayList()).Cast<BOMItemInfo>().ToList();
            if (node.ItemIndex >= 0 && open.TryGetValue(node.ItemIndex, out parent))
            {
                List<BOMItemInfo> ok = rows.Where(r => r.RestrictionStatus == RestrictionStatus.None && (open.ContainsKey(r.ItemIndex) || package.ItemInfos[r.ItemIndex].MasterID > 0)).ToList();
                foreach (ItemIterationDependency l in Items.Links.Where(l => l.ParentItemVersion == parent.ItemIterationId)) Items.Links.Remove(l.Id);
                Dictionary<long, double> quantities = new Dictionary<long, double>();
                List<long> order = new List<long>();
                foreach (BOMItemInfo r in ok)
                {
                    long childMaster = open.ContainsKey(r.ItemIndex) ? open[r.ItemIndex].ItemId : package.ItemInfos[r.ItemIndex].MasterID;
                    if (!quantities.ContainsKey(childMaster)) { quantities[childMaster] = 0; order.Add(childMaster); }
                    quantities[childMaster] += r.Quantity;
                }
                int n = 0;
                foreach (long childMaster in order)
                {
                    ItemRevision child = Items.Iterations.Where(i => i.ItemId == childMaster).OrderByDescending(i => i.IterationNumber).First();
                    Items.Links.Add(id => new ItemIterationDependency(id, parent.ItemIterationId, parent.ItemId, child.ItemIterationId, child.ItemId, quantities[childMaster], child.UnitId, child.Units, false, ++n, false, 0, 0));
                }
                foreach (BOMItemInfo r in rows) r.Succeed = ok.Contains(r);
            }
            else
                foreach (BOMItemInfo r in rows) r.Succeed = r.RestrictionStatus == RestrictionStatus.None && (open.ContainsKey(r.ItemIndex) || package.ItemInfos[r.ItemIndex].MasterID > 0);
            foreach (BOMItemInfo r in rows) ImportBom(package, r, open);
        }

        #endregion

        #region Export

        /// <summary>The package of vault items: each item's tip and every item below it (once each), and the
        /// BOM: a root whose rows are the items asked for, each with its BOM rows below it. Items not released
        /// are restricted (ExportWIP: export pending, in review or work in progress), and so is every row below
        /// a restricted row (ExportParentNotExported); only unrestricted rows can be exported.</summary>
        public PkgItemsAndBOM GetItemsAndBOMsFromItemIds(long[] itemIDs)
        {
            CheckExportPermissions();
            if (itemIDs == null || itemIDs.Length == 0)
                throw new CoreException(CoreErrCodes.DataNeededForExport);
            List<ItemInfo> infos = new List<ItemInfo>();
            Dictionary<long, int> index = new Dictionary<long, int>();
            BOMItemInfo root = new BOMItemInfo(new BOMItemInfo[0], -1, 1.0, "0", true, RestrictionStatus.None, string.Empty);
            foreach (long id in itemIDs)
                root.BOM.Add(ExportNode(Items.TipOrThrow(Items.Iteration(id).ItemId), 1.0, "1", infos, index, new HashSet<long>(), false));
            return new PkgItemsAndBOM { ItemInfos = infos.ToArray(), BOMItemInfo = root };
        }

        static BOMItemInfo ExportNode(ItemRevision tip, double quantity, string level, List<ItemInfo> infos, Dictionary<long, int> index, HashSet<long> path, bool parentRestricted)
        {
            int i;
            if (!index.TryGetValue(tip.ItemId, out i))
            {
                i = infos.Count;
                index[tip.ItemId] = i;
                infos.Add(InfoOf(tip));
            }
            RestrictionStatus s = tip.LifeCycleState == Items.Released ? RestrictionStatus.None : tip.LifeCycleState == Items.InReview ? RestrictionStatus.ExportPending : RestrictionStatus.ExportWIP;
            if (s == RestrictionStatus.None && parentRestricted) s = RestrictionStatus.ExportParentNotExported;
            BOMItemInfo node = new BOMItemInfo(new BOMItemInfo[0], i, quantity, level, s == RestrictionStatus.None, s, string.Empty);
            if (!path.Add(tip.ItemId)) { node.RestrictionStatus = RestrictionStatus.LoopReference; return node; }
            int n = 0;
            foreach (ItemIterationDependency row in Items.Links.Where(l => l.ParentItemVersion == tip.ItemIterationId).OrderBy(l => l.BOMOrder))
                node.BOM.Add(ExportNode(Items.TipOrThrow(row.ChildItemMaster), row.Usage, level + "." + (++n), infos, index, path, s != RestrictionStatus.None));
            path.Remove(tip.ItemId);
            return node;
        }

        static ItemInfo InfoOf(ItemRevision tip)
        {
            Connectivity.Core.Objects.LifeCycleDef state = Items.States.Find(tip.LifeCycleState);
            return new ItemInfo
            {
                MasterID = tip.ItemId, RevisionID = tip.Id, RevisionNumber = tip.RevisionNumber, IterationID = tip.ItemIterationId, Number = tip.ItemNumber,
                NumberSchemeID = tip.NumberingSchemeID, UoMID = tip.UnitId, UoM = tip.Units, Title = tip.Title, TypeID = tip.Class, Description = tip.Detail,
                StateID = tip.LifeCycleState, State = state == null ? null : state.Name, LastModDate = tip.LastModifiedDate, LastModUserID = tip.LastModifiedUserId,
                LastModUserName = tip.LastModifiedUserName, Comment = tip.Comment, IterationNumber = tip.IterationNumber, BOMStructureId = tip.BOMStructureID,
                ControlledByChangeOrder = tip.ControlledByChangeOrder, ItemEffectivityStart = tip.ItemEffectivityStart, ItemEffectivityEnd = tip.ItemEffectivityEnd,
                Attachments = new Attachment[0], UDPs = ItemPropertyService.Values(tip.ItemIterationId).Select(v => new UDP { ID = v.Key, Name = v.Value.Key, Value = v.Value.Value }).ToArray(),
                Conflict = new ItemConflict(), Resolution = new ResolutionInfo()
            };
        }

        /// <summary>Writes a package file (name: a new unique name, upper case, of the format's extension).</summary>
        static string WritePackage(ItemInfo[] itemInfos, BOMItemInfo bom, Enum fileFormat, MappingPair[] mapping)
        {
            DataFileFormat format = (DataFileFormat)Convert.ToInt32(fileFormat);
            byte[] content = PackageFormats.Write(PackageFormats.Rows(itemInfos, bom), format, mapping);
            string name = Guid.NewGuid().ToString("N").ToUpperInvariant() + PackageFormats.Extension(format);
            File.WriteAllBytes(Path.Combine(PackageContentManager.Folder, name), content);
            return name;
        }

        public PackageContent AddPackageFromItemsAndBOM(ref string packageName, ItemInfo[] itemInfos, BOMItemInfo bomItemInfo, Enum fileFormat, MappingPair[] mapping)
        {
            CheckExportPermissions();
            packageName = WritePackage(itemInfos, bomItemInfo, fileFormat, mapping);
            return PackageContentManager.Describe(Path.Combine(PackageContentManager.Folder, packageName), false);
        }

        public Stream DownloadPackage(ref string packageName, ItemInfo[] itemInfos, BOMItemInfo bomItemInfo, Enum fileFormat, MappingPair[] mapping)
        {
            PackageContent content = AddPackageFromItemsAndBOM(ref packageName, itemInfos, bomItemInfo, fileFormat, mapping);
            return new MemoryStream(File.ReadAllBytes(new PackageContentManager().GetContentAsPhysicalPathname(content.Name)));
        }

        /// <summary>Exports to an ERP system: writes the package (XML), records the export job and the message
        /// that would go to the system's outgoing MSMQ queue (the MSMQ settings must name one).</summary>
        public bool ExportItemsAndBOM(ItemInfo[] itemInfos, BOMItemInfo bom, DataSystem sys, MappingPair[] mapping)
        {
            CheckExportPermissions();
            DataSystem found = SystemOrThrow(sys);
            if (found.SystemTargetType == SystemTargetType.IMPORT)
                throw new PackageException(ERPServiceErrCodes.DataSystemNotFound, found.Title);
            MSMQSettingsContent settings = GetMSMQConfiguration();
            if (found.MessagingSystemType == MessagingSystemType.MSMQ && string.IsNullOrEmpty(settings.OutgoingQueue))
                throw new PackageException(ERPServiceErrCodes.MSMQNotConfigured, "OutgoingQueue");
            string name = WritePackage(itemInfos, bom, DataFileFormat.XML, mapping);
            Job job = AddJob(JobType.EXPORT, found, name, (itemInfos ?? new ItemInfo[0]).Length, "Export to " + found.Title);
            Store.Table<ERPMessage>("ERPMessage").Add(id => new ERPMessage { Id = id, Date = DateTime.UtcNow, Queue = settings.OutgoingQueue, Label = job.MessageID, PackageName = name, SystemID = found.ID });
            return true;
        }

        #endregion

        #region Package files

        /// <summary>Keeps a package that came in (an import job of the default import system).</summary>
        public PackageContent AddPackage(Stream stream)
        {
            if (stream == null)
                throw new CoreException(CoreErrCodes.ArguementNull, "stream");
            return Keep(ReadAll(stream));
        }

        public PackageContent AddUploadedPackage(Guid uploadIdentifier)
        {
            string path = UploadPath(uploadIdentifier, true);
            PackageContent content = Keep(File.ReadAllBytes(path));
            File.Delete(path);
            return content;
        }

        static PackageContent Keep(byte[] content)
        {
            DataFileFormat format = Sniff(content);
            string name = Guid.NewGuid().ToString("N").ToUpperInvariant() + PackageFormats.Extension(format);
            string path = Path.Combine(PackageContentManager.Folder, name);
            File.WriteAllBytes(path, content);
            int count = PackageFormats.Read(content, format, null).Select(r => r["Number"]).Distinct(StringComparer.OrdinalIgnoreCase).Count();
            DataSystem sys = Systems.Where(s => s.IsActived && s.IsDefaultSystem && s.SystemTargetType != SystemTargetType.EXPORT).FirstOrDefault() ?? Systems.Where(s => s.IsActived && s.SystemTargetType != SystemTargetType.EXPORT).FirstOrDefault();
            if (sys != null) AddJob(JobType.IMPORT, sys, name, count, "Package " + name);
            return PackageContentManager.Describe(path, false);
        }

        /// <summary>The format of package content: a ZIP is a DWF, '&lt;' starts XML, a tab in the header line
        /// makes it tab-delimited, else CSV (all in level layout).</summary>
        public static DataFileFormat Sniff(byte[] content)
        {
            if (content.Length >= 2 && content[0] == 'P' && content[1] == 'K') return DataFileFormat.DWF;
            string head = System.Text.Encoding.UTF8.GetString(content, 0, Math.Min(content.Length, 4096)).TrimStart('\uFEFF', ' ', '\r', '\n', '\t');
            if (head.StartsWith("<")) return DataFileFormat.XML;
            string first = head.Split('\n')[0];
            return first.Contains("\t") ? DataFileFormat.TDL_LEVEL : DataFileFormat.CSV_LEVEL;
        }

        /// <summary>Appends a part to an upload (a new one when the identifier is empty).</summary>
        public void UploadFilePart(Stream filePartStream, ref Guid uploadIdentifier)
        {
            if (filePartStream == null)
                throw new CoreException(CoreErrCodes.ArguementNull, "filePart");
            if (uploadIdentifier == Guid.Empty) uploadIdentifier = Guid.NewGuid();
            using (FileStream f = new FileStream(UploadPath(uploadIdentifier, false), FileMode.Append))
                filePartStream.CopyTo(f);
        }

        static string UploadPath(Guid id, bool mustExist)
        {
            string folder = Path.Combine(Store.DataFolder, "Uploads");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, id.ToString("N"));
            if (mustExist && !File.Exists(path))
                throw new PackageException(ERPServiceErrCodes.PackageNotFound, id.ToString());
            return path;
        }

        public void DeletePackage(string name)
        {
            File.Delete(new PackageContentManager().GetContentAsPhysicalPathname(name));
        }

        public List<PackageContent> GetAllPackages() { return PackageContentManager.All(); }

        public PackageContent DownloadFile(string name)
        {
            return PackageContentManager.Describe(new PackageContentManager().GetContentAsPhysicalPathname(name), true);
        }

        /// <summary>Bytes firstByte to lastByte (both included) of a package file.</summary>
        public Stream DownloadFilePart(string name, long firstByte, long lastByte)
        {
            byte[] all = File.ReadAllBytes(new PackageContentManager().GetContentAsPhysicalPathname(name));
            if (firstByte < 0 || lastByte < firstByte || firstByte >= all.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, firstByte + "-" + lastByte);
            long last = Math.Min(lastByte, all.Length - 1);
            return new MemoryStream(all, (int)firstByte, (int)(last - firstByte + 1));
        }

        static byte[] ReadAll(Stream s)
        {
            if (s == null)
                throw new CoreException(CoreErrCodes.ArguementNull, "stream");
            MemoryStream m = new MemoryStream();
            s.CopyTo(m);
            return m.ToArray();
        }

        #endregion
    }
}
