// Stand-in for the server core's Connectivity.Document.Services.PropertyService: searches of folders, files and
// links by property conditions (computed from the store: names and the files' property values), sorted by a
// property and paged by bookmark; property values of checked-out versions; the component (BOM) properties of a
// file that design tracking writes back; component property definitions (kept with the other definitions). Folders'
// property values are the core property service's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Enums;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Services
{
    public partial class PropertyService
    {
        /// <summary>How many hits one page of a search holds; the bookmark is the next page's offset.</summary>
        public const int PageSize = 200;

        static Table<PropertyDefinition> Definitions { get { return Store.Table<PropertyDefinition>(); } }

        /// <summary>Every Must condition holds, no MustNot one does, and one May condition (if any) holds; a
        /// condition on all properties looks at the name and every value.</summary>
        internal static bool Meets(string name, IDictionary<long, string> values, SearchCondition[] conditions)
        {
            bool anyMay = false, mayHolds = false;
            foreach (SearchCondition c in (conditions ?? new SearchCondition[0]).Where(c => c != null))
            {
                string v;
                bool holds = c.PropertySearchType == PropertySearchType.AllProperties
                    ? new[] { name }.Concat(values.Values).Any(c.Matches)
                    : c.Matches(values.TryGetValue(c.PropertyDefinitionId, out v) ? v : null);
                if (c.SearchRule == SearchRuleType.Must && !holds) return false;
                if (c.SearchRule == SearchRuleType.MustNot && holds) return false;
                if (c.SearchRule == SearchRuleType.May) { anyMay = true; mayHolds |= holds; }
            }
            return !anyMay || mayHolds;
        }

        /// <summary>Sorts the hits by the sort conditions' properties, takes the page the bookmark points at and
        /// moves the bookmark on (null after the last page).</summary>
        static List<T> Page<T>(List<T> hits, SortCondition[] sorts, Func<T, IDictionary<long, string>> valuesOf, ref string bookmark, out SearchStatus status)
        {
            IOrderedEnumerable<T> sorted = hits.OrderBy(h => 0);
            foreach (SortCondition sort in (sorts ?? new SortCondition[0]).Where(s => s != null))
            {
                long propDefId = sort.PropertyDefinitionId;
                Func<T, string> key = h => { string v; return valuesOf(h).TryGetValue(propDefId, out v) ? v : ""; };
                sorted = sort.Ascending ? sorted.ThenBy(key, StringComparer.OrdinalIgnoreCase) : sorted.ThenByDescending(key, StringComparer.OrdinalIgnoreCase);
            }
            int offset;
            if (!int.TryParse(bookmark, out offset) || offset < 0)
                offset = 0;
            List<T> page = sorted.Skip(offset).Take(PageSize).ToList();
            bookmark = offset + page.Count < hits.Count ? (offset + page.Count).ToString() : null;
            status = new SearchStatus { TotalHits = hits.Count, IndexingStatus = IndexingStatus.IndexingComplete };
            return page;
        }

        /// <summary>The folders searched: the given ones (and their descendants), or every folder.</summary>
        static List<Folder> Scope(long[] folderIds, bool recurse)
        {
            if (folderIds == null || folderIds.Length == 0)
                return new[] { Documents.Root() }.Concat(Documents.Children(Documents.Root().FolderId, true)).ToList();
            return folderIds.SelectMany(id => new[] { Documents.GetFolder(id) }.Concat(recurse ? Documents.Children(id, true) : new List<Folder>()))
                .GroupBy(f => f.FolderId).Select(g => g.First()).ToList();
        }

        static IDictionary<long, string> FileValues(File f) { return FileService.PropertiesOf(f.IterationId); }

        /// <summary>A folder's property values (the core property service's), as text.</summary>
        static IDictionary<long, string> FolderValues(Folder f)
        {
            return Core.Services.PropertyService.ValuesOf(EntityClass.Folder, f.FolderId)
                .ToDictionary(v => v.Key, v => Convert.ToString(v.Value, CultureInfo.InvariantCulture));
        }

        static List<File> Files(long[] folderIds, bool recurse, bool latestOnly)
        {
            return Scope(folderIds, recurse).SelectMany(folder => Documents.Masters.Where(m => m.FolderId == folder.FolderId))
                .SelectMany(m => latestOnly ? new List<FileIteration> { Documents.FindFile(m.TipIterationId) } : Documents.Versions(m.Id))
                .Where(f => f != null).Cast<File>().ToList();
        }

        public ArrayList FindFoldersBySearchConditions(SearchCondition[] conditions, SortCondition[] sortConditions, long[] folderIds, bool recurseFolders,
            ref string bookmark, out SearchStatus searchStatus)
        {
            List<Folder> hits = Scope(folderIds, recurseFolders).Where(f => Meets(f.FolderName, FolderValues(f), conditions)).ToList();
            return new ArrayList(Page(hits, sortConditions, FolderValues, ref bookmark, out searchStatus));
        }

        public ArrayList FindFilesBySearchConditions(SearchCondition[] conditions, SortCondition[] sortConditions, long[] folderIds, bool recurseFolders,
            bool latestOnly, ref string bookmark, out SearchStatus searchStatus)
        {
            List<File> hits = Files(folderIds, recurseFolders, latestOnly).Where(f => Meets(f.FileName, FileValues(f), conditions)).ToList();
            return new ArrayList(Page(hits, sortConditions, FileValues, ref bookmark, out searchStatus));
        }

        public List<File> FindInFileSetBySearchConditions(SearchCondition[] conditions, SortCondition[] sortConditions, long[] fileIds,
            ref string bookmark, out SearchStatus searchStatus)
        {
            List<File> hits = (fileIds ?? new long[0]).Select(Documents.GetFile).Where(f => Meets(f.FileName, FileValues(f), conditions)).Cast<File>().ToList();
            return Page(hits, sortConditions, FileValues, ref bookmark, out searchStatus);
        }

        /// <summary>Files that meet the conditions, each with the folder it is in (parallel lists).</summary>
        public void FindFileFoldersBySearchConditions(SearchCondition[] conditions, SortCondition[] sortConditions, long[] folderIds, bool recurseFolders,
            bool latestOnly, ref string bookmark, out SearchStatus searchStatus, out ArrayList files, out ArrayList folders)
        {
            files = FindFilesBySearchConditions(conditions, sortConditions, folderIds, recurseFolders, latestOnly, ref bookmark, out searchStatus);
            folders = new ArrayList(files.Cast<File>().Select(f => Documents.GetFolder(f.FolderId)).ToList());
        }

        /// <summary>Links of the parent folders (or of all folders) to the target classes whose target meets the
        /// conditions (a file link: its latest version's name and values; a folder link: the folder's).</summary>
        public ArrayList FindLinksBySearchConditions(SearchCondition[] conditions, SortCondition[] sortConditions, string[] parentEntityClassIds,
            long[] parentIds, bool recurseFolders, string[] targetEntityClassIds, ref string bookmark, out SearchStatus searchStatus)
        {
            HashSet<long> parents = new HashSet<long>(Scope(parentIds, recurseFolders).Select(f => f.FolderId));
            Func<Link, IDictionary<long, string>> valuesOf = l => l.ToEntityClassName == EntityClass.FileMaster && Documents.Masters.Find(l.ToEntityId) != null
                ? FileValues(Documents.Tip(l.ToEntityId)) : l.ToEntityClassName == EntityClass.Folder && Documents.FindFolder(l.ToEntityId) != null
                ? FolderValues(Documents.FindFolder(l.ToEntityId)) : new Dictionary<long, string>();
            Func<Link, string> nameOf = l => l.ToEntityClassName == EntityClass.FileMaster && Documents.Masters.Find(l.ToEntityId) != null
                ? Documents.Tip(l.ToEntityId).FileName : l.ToEntityClassName == EntityClass.Folder && Documents.FindFolder(l.ToEntityId) != null
                ? Documents.FindFolder(l.ToEntityId).FolderName : "";
            List<Link> hits = LinkService.Links.Where(l => parents.Contains(l.ParentId)
                    && (parentEntityClassIds == null || parentEntityClassIds.Length == 0 || parentEntityClassIds.Contains(l.ParentEntityClassName))
                    && (targetEntityClassIds == null || targetEntityClassIds.Length == 0 || targetEntityClassIds.Contains(l.ToEntityClassName)))
                .Where(l => Meets(nameOf(l), valuesOf(l), conditions)).ToList();
            return new ArrayList(Page(hits, sortConditions, valuesOf, ref bookmark, out searchStatus));
        }

        /// <summary>Sets property values of the checked-out (latest) versions of the masters, without a new
        /// version: values[i] is the value of propDefIds[i] on every master.</summary>
        public void UpdateFilePropertiesOnCheckedOutVersions(long[] masterIds, long[] propDefIds, object[] values)
        {
            propDefIds = propDefIds ?? new long[0];
            if (values == null || values.Length != propDefIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "values");
            foreach (long masterId in masterIds ?? new long[0])
            {
                FileMaster m = Documents.GetMaster(masterId);
                if (!m.CheckedOut || m.CheckoutUserId != Documents.CurrentUserId)
                    throw new EncodableException(DocServiceErrCodes.FileNotCheckedOut, masterId.ToString());
                Dictionary<long, string> set = new Dictionary<long, string>();
                for (int i = 0; i < propDefIds.Length; i++)
                    set[CheckDefinition(propDefIds[i]).Id] = Convert.ToString(values[i], CultureInfo.InvariantCulture);
                FileService.SetProperties(m.TipIterationId, set);
            }
        }

        /// <summary>Adds and removes property definitions on the latest versions of the masters; a checked-out file
        /// cannot get a new version and is returned (null when all were updated).</summary>
        public ArrayList UpdateFilePropertyDefinitions(long[] masterIds, long[] addedPropDefIds, long[] removedPropDefIds, string comment)
        {
            ArrayList failed = new ArrayList();
            foreach (long masterId in masterIds ?? new long[0])
            {
                FileMaster m = Documents.GetMaster(masterId);
                if (m.CheckedOut) { failed.Add(Documents.Tip(masterId)); continue; }
                FileProperties p = FileService.Properties.Find(m.TipIterationId) ?? new FileProperties { Id = m.TipIterationId };
                foreach (long id in addedPropDefIds ?? new long[0])
                    if (!p.Values.ContainsKey(CheckDefinition(id).Id)) p.Values[id] = "";
                foreach (long id in removedPropDefIds ?? new long[0])
                    p.Values.Remove(id);
                FileService.Properties.Put(m.TipIterationId, p);
            }
            return failed.Count == 0 ? null : failed;
        }

        static PropertyDefinition CheckDefinition(long id)
        {
            PropertyDefinition d = Definitions.Find(id);
            if (d == null) throw new EncodableException(DocServiceErrCodes.ER_INVALID_PARAM, id.ToString());
            return d;
        }

        /// <summary>The properties of one component of the file's BOM (by its unique id; the file itself for an empty
        /// one) that can be written back: the component's attributes, and the file's property values.</summary>
        public ArrayList GetComponentProperties(long fileId, string uniqueId)
        {
            File file = Documents.GetFile(fileId);
            ArrayList result = new ArrayList();
            BOM bom = new FileService().GetBOMByFileId(fileId);
            BOMComponent comp = bom == null || bom.Components == null ? null : bom.Components.FirstOrDefault(c => c.UniqueId == uniqueId);
            if (comp != null)
                foreach (BOMComponentAttribute a in (bom.ComponentAttributes ?? new BOMComponentAttribute[0]).Where(a => a.CompId == comp.CompId))
                {
                    BOMProperty p = (bom.Properties ?? new BOMProperty[0]).FirstOrDefault(x => x.PropertyId == a.PropertyId);
                    if (p != null)
                        result.Add(new ComponentWritebackProperty { Moniker = p.Moniker, DisplayName = p.DisplayName, Value = a.Value, Entity = EntityClass.FileMaster });
                }
            foreach (KeyValuePair<long, string> v in FileService.PropertiesOf(file.IterationId))
            {
                PropertyDefinition d = Definitions.Find(v.Key);
                if (d != null)
                    result.Add(new ComponentWritebackProperty { Moniker = d.SystemName, DisplayName = d.DisplayName, Value = v.Value, Entity = EntityClass.FileMaster });
            }
            return result;
        }

        /// <summary>A new property definition of files for a component property (data type given as the web
        /// tier's enum, taken by number).</summary>
        public PropertyDefinition AddComponentCustomPropertyDefinition(string name, Enum dataType)
        {
            if (string.IsNullOrWhiteSpace(name) || Definitions.Where(d => string.Equals(d.DisplayName, name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(DocServiceErrCodes.ER_INVALID_PARAM, name ?? "");
            List<EntityClassAssocToPropertyDefinition> assocs = new List<EntityClassAssocToPropertyDefinition>
                { new EntityClassAssocToPropertyDefinition { EntityClassBaseId = EntityClass.FileMaster, SupportedMapDir = SupportedMappingDirection.ReadAndWrite } };
            return Definitions.Add(id => new PropertyDefinition(id, false, name, name, (DataType)Convert.ToInt32(dataType), true, false, null, assocs));
        }

        /// <summary>Deletes a component property definition; refused while a file version has a value for it.</summary>
        public void DeleteComponentCustomPropertyDefinition(long propertyDefId)
        {
            CheckDefinition(propertyDefId);
            if (FileService.Properties.Where(p => p.Values.ContainsKey(propertyDefId)).Any())
                throw new EncodableException(DocServiceErrCodes.PropertyDefinitionInUse, propertyDefId.ToString());
            Definitions.Remove(propertyDefId);
        }

        /// <summary>The content source of each file version: the registered one that reads its extension (0: none).</summary>
        public ArrayList GetContentSourceIdByFileId(long[] fileIds)
        {
            List<ContentSource> sources = Store.Table<ContentSource>().Where(c => c.IsRegistered);
            return new ArrayList((fileIds ?? new long[0]).Select(id =>
            {
                string ext = System.IO.Path.GetExtension(Documents.GetFile(id).FileName).TrimStart('.');
                ContentSource source = sources.FirstOrDefault(c => (c.ReadSupportedSources ?? new List<string>())
                    .Any(s => s == "*" || string.Equals(s.TrimStart('*', '.'), ext, StringComparison.OrdinalIgnoreCase)));
                return source == null ? 0L : source.Id;
            }).ToList());
        }

        /// <summary>The version filter configuration: the active file property definitions whose values are tracked.</summary>
        public string GetFilterConfigXml()
        {
            return new XElement("FilterConfig", Definitions.Where(d => d.Active && (d.EntityClassAssocs ?? new List<EntityClassAssocToPropertyDefinition>())
                    .Any(a => a.EntityClassBaseId == EntityClass.FileMaster))
                .Select(d => new XElement("Property", new XAttribute("Id", d.Id), new XAttribute("Name", d.SystemName)))).ToString(SaveOptions.DisableFormatting);
        }
    }
}
