// Stand-in for the server core's Connectivity.Content.Services.ContentService: the content of the
// knowledge library that the call's KnowledgeLibraryHeader names (KnowledgeLibraryService): families and
// their aspects (tables Content.Family), category domains (Content.Domain) and categories with their
// parameters (Content.Category), derived families (copies of another library's family, dirty once their
// source changes), the table of contents and its version, searches and navigation. Two aspects carry
// meaning here: "Category" (UTF-8 text, the family's category ids, one per line) and "Table" (XML
// <Table><Row Id=".."><Cell Param="{guid}">value</Cell></Row></Table>, the family's rows of parameter values).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Xml;
using Connectivity.Content.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Server.Storage;

namespace Connectivity.Content.Services
{
    public partial class ContentService
    {
        const string CategoryAspect = "Category", TableAspect = "Table";

        static Table<Family> Families { get { return Store.Table<Family>("Content.Family"); } }
        static Table<Domain> Domains { get { return Store.Table<Domain>("Content.Domain"); } }
        static Table<Category> Categories { get { return Store.Table<Category>("Content.Category"); } }
        static Table<LibraryInfo> Infos { get { return Store.Table<LibraryInfo>("Content.LibraryInfo"); } }

        static Connectivity.Core.Objects.KnowledgeLibrary Library { get { return Connectivity.Core.Services.KnowledgeLibraryService.Current; } }

        static Family FindFamily(Guid moniker)
        {
            long libraryId = Library.Id;
            Family family = Families.Where(f => f.LibraryId == libraryId && f.Moniker == moniker).FirstOrDefault();
            if (family == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_FamilyNotFound, moniker.ToString());
            return family;
        }

        static Domain FindDomain(string domainName)
        {
            long libraryId = Library.Id;
            Domain domain = Domains.Where(d => d.LibraryId == libraryId && string.Equals(d.Name, domainName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (domain == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_DomainNotFound, domainName ?? "");
            return domain;
        }

        /// <summary>The categories of the library (of one domain when given).</summary>
        static List<Category> LibraryCategories(Domain domain = null)
        {
            HashSet<long> domainIds = new HashSet<long>(domain != null ? new[] { domain.Id } : Domains.Where(d => d.LibraryId == Library.Id).Select(d => d.Id));
            return Categories.Where(c => domainIds.Contains(c.DomainId));
        }

        static Category FindCategory(Guid internalName)
        {
            Category category = LibraryCategories().FirstOrDefault(c => c.InternalName == internalName);
            if (category == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_CategoryNotFound, internalName.ToString());
            return category;
        }

        /// <summary>Every change of categories or families gives the table of contents a new version.</summary>
        static void Changed()
        {
            Connectivity.Core.Services.Options.Set(Library.DatabaseName, "Content.TocVersion", Guid.NewGuid().ToString());
        }

        // ---- the library

        public Guid GetLibraryId()
        {
            return Library.LibraryGuid;
        }

        public LibraryInfo GetLibraryInfo()
        {
            Connectivity.Core.Objects.KnowledgeLibrary library = Library;
            LibraryInfo stored = Infos.Find(library.Id);
            return new LibraryInfo
            {
                Id = library.LibraryGuid, Name = library.DatabaseName, Description = stored?.Description,
                EffecPartitionId = stored?.EffecPartitionId ?? library.PartitionId
            };
        }

        /// <summary>Changes the library's description (its id and name stay).</summary>
        public LibraryInfo UpdateLibraryInfo(LibraryInfo info)
        {
            if (info == null)
                throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, "info");
            LibraryInfo current = GetLibraryInfo();
            current.Description = info.Description;
            Infos.Put(Library.Id, current);
            return GetLibraryInfo();
        }

        public void UpdateLibraryEffecPartitionId(string effecPartitionId)
        {
            LibraryInfo current = GetLibraryInfo();
            current.EffecPartitionId = effecPartitionId;
            Infos.Put(Library.Id, current);
        }

        // ---- families

        static Family NewFamily(string lang, Guid moniker, FamilyAspect[] aspects, DerivedFamilyLink link)
        {
            long libraryId = Library.Id;
            if (moniker == Guid.Empty)
                moniker = Guid.NewGuid();
            if (Families.Where(f => f.LibraryId == libraryId && f.Moniker == moniker).Any())
                throw new CoreException(CoreErrCodes.KnowledgeErr_FamilyExists, moniker.ToString());
            List<FamilyAspect> list = (aspects ?? new FamilyAspect[0]).Select(a => new FamilyAspect(moniker, a.Aspect, a.Index, a.Format, a.Data)).ToList();
            Family family = Families.Add(id => new Family
            {
                Id = id, LibraryId = libraryId, Moniker = moniker, RevisionId = Guid.NewGuid(), Language = lang, Aspects = list,
                DerivedLink = link == null ? null : new DerivedFamilyLink { Moniker = moniker, SrcLibraryId = link.SrcLibraryId, SrcMoniker = link.SrcMoniker,
                    SrcRevisionId = link.SrcRevisionId, Active = link.Active }
            });
            Changed();
            return family;
        }

        /// <summary>A family; with a source library (id not 0), a copy of that library's family, linked to it.</summary>
        public Family AddFamily(string lang, Guid moniker, long srcLibraryId, Guid srcMoniker, Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects)
        {
            DerivedFamilyLink link = srcLibraryId == 0 ? null
                : new DerivedFamilyLink { SrcLibraryId = srcLibraryId, SrcMoniker = srcMoniker, SrcRevisionId = srcRevisionId, Active = srcActive };
            return NewFamily(lang, moniker, aspects, link);
        }

        public Family AddFamilyFromLibrary(string lang, Guid moniker, Guid srcLibraryMoniker, Guid srcMoniker, Guid srcRevisionId, bool srcActive, FamilyAspect[] aspects)
        {
            Connectivity.Core.Objects.KnowledgeLibrary source = Store.Table<Connectivity.Core.Objects.KnowledgeLibrary>().Where(l => l.LibraryGuid == srcLibraryMoniker).FirstOrDefault();
            if (source == null)
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.LibraryNotFound, srcLibraryMoniker.ToString());
            return AddFamily(lang, moniker, source.Id, srcMoniker, srcRevisionId, srcActive, aspects);
        }

        /// <summary>Copies a family of another library into this one, linked to it.</summary>
        public Family AddDerivedFamily(long libraryId, Guid familyId)
        {
            Family source = Families.Where(f => f.LibraryId == libraryId && f.Moniker == familyId).FirstOrDefault();
            if (source == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_FamilyNotFound, familyId.ToString());
            return NewFamily(source.Language, Guid.NewGuid(), source.Aspects.ToArray(),
                new DerivedFamilyLink { SrcLibraryId = libraryId, SrcMoniker = familyId, SrcRevisionId = source.RevisionId, Active = true });
        }

        /// <summary>The family must be at this revision; changing it gives a new revision and marks its derived
        /// copies in other libraries dirty.</summary>
        static Family Change(Guid moniker, Guid revisionId, Action<Family> change)
        {
            Family family = FindFamily(moniker);
            if (revisionId != Guid.Empty && family.RevisionId != revisionId)
                throw new CoreException(CoreErrCodes.KnowledgeErr_RevisionMismatch, moniker.ToString());
            Families.Update(family.Id, f => { change(f); f.RevisionId = Guid.NewGuid(); });
            foreach (Family copy in Families.Where(f => f.DerivedLink != null && f.DerivedLink.Active && f.DerivedLink.SrcLibraryId == family.LibraryId
                && f.DerivedLink.SrcMoniker == moniker))
                Families.Update(copy.Id, f => f.IsDirty = true);
            Changed();
            return Families.Find(family.Id);
        }

        public Family UpdateFamily(string lang, Guid id, Guid revisionId, FamilyAspect[] aspects)
        {
            return Change(id, revisionId, f =>
            {
                f.Language = lang;
                f.Aspects = (aspects ?? new FamilyAspect[0]).Select(a => new FamilyAspect(id, a.Aspect, a.Index, a.Format, a.Data)).ToList();
            });
        }

        /// <summary>Adds an aspect, or replaces the one of the same name and index.</summary>
        public void AddFamilyAspect(Guid internalName, Guid revisionId, string aspect, string index, string format, byte[] data)
        {
            if (string.IsNullOrEmpty(aspect))
                throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, "aspect");
            Change(internalName, revisionId, f =>
            {
                f.Aspects.RemoveAll(a => a.Aspect == aspect && a.Index == index);
                f.Aspects.Add(new FamilyAspect(internalName, aspect, index, format, data));
            });
        }

        public Family DeleteFamilyAspect(Guid internalName, Guid revisionId, string aspectName, string index)
        {
            if (!FindFamily(internalName).Aspects.Any(a => a.Aspect == aspectName && (index == null || a.Index == index)))
                throw new CoreException(CoreErrCodes.KnowledgeErr_AspectNotFound, aspectName ?? "");
            return Change(internalName, revisionId, f => f.Aspects.RemoveAll(a => a.Aspect == aspectName && (index == null || a.Index == index)));
        }

        public Family GetFamilyByMoniker(Guid moniker)
        {
            return FindFamily(moniker);
        }

        public ArrayList GetFamiliesByMonikers(Guid[] monikers)
        {
            return new ArrayList((monikers ?? new Guid[0]).Select(FindFamily).ToList());
        }

        public void DeleteFamily(Guid moniker)
        {
            Families.Remove(FindFamily(moniker).Id);
            Changed();
        }

        public FamilyAspect GetFamilyAspect(Guid familyId, string aspectName, string index)
        {
            FamilyAspect aspect = FindFamily(familyId).Aspects.FirstOrDefault(a => a.Aspect == aspectName && (string.IsNullOrEmpty(index) || a.Index == index));
            if (aspect == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_AspectNotFound, aspectName ?? "");
            return aspect;
        }

        public ArrayList GetFamilyAspectsByMonikers(Guid[] monikers, string aspectName)
        {
            return new ArrayList((monikers ?? new Guid[0]).SelectMany(m => FindFamily(m).Aspects.Where(a => a.Aspect == aspectName)).ToList());
        }

        public ArrayList GetFamilyAspectsByAspectNames(Guid moniker, string[] aspectNames)
        {
            HashSet<string> names = new HashSet<string>(aspectNames ?? new string[0]);
            return new ArrayList(FindFamily(moniker).Aspects.Where(a => names.Contains(a.Aspect)).ToList());
        }

        public ArrayList GetAllFamilyAspects(Guid familyId)
        {
            return new ArrayList(FindFamily(familyId).Aspects);
        }

        /// <summary>The aspect names of an object (families are the only objects with data aspects).</summary>
        public string[] GetObjectDataAspects(Guid moniker, string schemaNamespace, string objectType, string objectNamespace)
        {
            return FindFamily(moniker).Aspects.Select(a => a.Aspect).Distinct().ToArray();
        }

        public string[] GetObjectDataIndexes(Guid moniker, string schemaNamespace, string objectType, string objectNamespace, string aspectName)
        {
            return FindFamily(moniker).Aspects.Where(a => a.Aspect == aspectName && a.Index != null).Select(a => a.Index).ToArray();
        }

        // ---- derived families

        static Family Derived(Guid moniker)
        {
            Family family = FindFamily(moniker);
            if (family.DerivedLink == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_FamilyNotDerived, moniker.ToString());
            return family;
        }

        public DerivedFamilyLink UpdateDerivedFamilyLink(Guid moniker, long srcLibraryId, Guid srcRevisionId, bool active)
        {
            Family family = Derived(moniker);
            Families.Update(family.Id, f =>
            {
                f.DerivedLink.SrcLibraryId = srcLibraryId;
                f.DerivedLink.SrcRevisionId = srcRevisionId;
                f.DerivedLink.Active = active;
            });
            return Families.Find(family.Id).DerivedLink;
        }

        public DerivedFamilyLink UpdateDerivedFamilyLink_BumpRevision(Guid moniker, long srcLibraryId, Guid srcRevisionId, bool active)
        {
            UpdateDerivedFamilyLink(moniker, srcLibraryId, srcRevisionId, active);
            return Change(moniker, Guid.Empty, f => { }).DerivedLink;
        }

        public void DeleteDerivedFamilyLink(Guid moniker)
        {
            Families.Update(Derived(moniker).Id, f => { f.DerivedLink = null; f.IsDirty = false; });
        }

        public void DeleteDerivedFamilyLink_BumpRevision(Guid moniker)
        {
            DeleteDerivedFamilyLink(moniker);
            Change(moniker, Guid.Empty, f => { });
        }

        public ArrayList GetDerivedFamilyLinksByFamilyMonikers(Guid[] monikers)
        {
            return new ArrayList((monikers ?? new Guid[0]).Select(FindFamily).Where(f => f.DerivedLink != null).Select(f => f.DerivedLink).ToList());
        }

        /// <summary>How many families of the library are dirty.</summary>
        public int NeedsUpdate()
        {
            long libraryId = Library.Id;
            return Families.Where(f => f.LibraryId == libraryId && f.IsDirty).Count;
        }

        public ArrayList GetAllDirtyFamilies()
        {
            long libraryId = Library.Id;
            return new ArrayList(Families.Where(f => f.LibraryId == libraryId && f.IsDirty));
        }

        /// <summary>Brings every dirty family's link up to its source's current revision.</summary>
        public void CompleteUpdate()
        {
            foreach (Family family in GetAllDirtyFamilies().Cast<Family>())
            {
                Family source = Families.Where(f => f.LibraryId == family.DerivedLink.SrcLibraryId && f.Moniker == family.DerivedLink.SrcMoniker).FirstOrDefault();
                Families.Update(family.Id, f =>
                {
                    f.IsDirty = false;
                    if (source != null)
                        f.DerivedLink.SrcRevisionId = source.RevisionId;
                });
            }
        }

        // ---- family tables and categories

        /// <summary>The rows of a family's Table aspect: row id to (parameter to value).</summary>
        static Dictionary<string, Dictionary<Guid, string>> Rows(Family family)
        {
            Dictionary<string, Dictionary<Guid, string>> rows = new Dictionary<string, Dictionary<Guid, string>>();
            FamilyAspect table = family.Aspects.FirstOrDefault(a => a.Aspect == TableAspect);
            if (table == null || table.Data == null)
                return rows;
            XmlDocument doc = new XmlDocument();
            try { doc.LoadXml(Encoding.UTF8.GetString(table.Data)); }
            catch (XmlException) { throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, TableAspect); }
            foreach (XmlElement row in doc.SelectNodes("/Table/Row"))
            {
                Dictionary<Guid, string> cells = new Dictionary<Guid, string>();
                foreach (XmlElement cell in row.SelectNodes("Cell"))
                {
                    Guid param;
                    if (Guid.TryParse(cell.GetAttribute("Param"), out param))
                        cells[param] = cell.InnerText;
                }
                rows[row.GetAttribute("Id")] = cells;
            }
            return rows;
        }

        static Guid[] CategoriesOf(Family family)
        {
            FamilyAspect aspect = family.Aspects.FirstOrDefault(a => a.Aspect == CategoryAspect);
            if (aspect == null || aspect.Data == null)
                return new Guid[0];
            return Encoding.UTF8.GetString(aspect.Data).Split('\n').Select(l => { Guid g; return Guid.TryParse(l.Trim(), out g) ? g : Guid.Empty; })
                .Where(g => g != Guid.Empty).ToArray();
        }

        /// <summary>The values of these parameters in these rows of these families (every row when no row ids).</summary>
        public ArrayList GetFamilyRowCatParamVals(Guid[] familyMonikers, string[] rowIds, Guid[] paramMonikers, string language)
        {
            ArrayList values = new ArrayList();
            foreach (Guid moniker in familyMonikers ?? new Guid[0])
                foreach (KeyValuePair<string, Dictionary<Guid, string>> row in Rows(FindFamily(moniker)))
                    if (rowIds == null || rowIds.Length == 0 || rowIds.Contains(row.Key))
                        foreach (Guid param in paramMonikers ?? new Guid[0])
                            if (row.Value.ContainsKey(param))
                                values.Add(new CategoryParameterValue { FamilyMoniker = moniker, RowId = row.Key, ParamMoniker = param, Value = row.Value[param] });
            return values;
        }

        /// <summary>For each family and each property (a parameter), its value in the family's first row; "" when none.</summary>
        public string[] GetFamilyPropertyValues(Guid[] familyGuids, Guid[] propertyGuids, string language)
        {
            List<string> values = new List<string>();
            foreach (Guid moniker in familyGuids ?? new Guid[0])
            {
                Dictionary<Guid, string> first = Rows(FindFamily(moniker)).Values.FirstOrDefault() ?? new Dictionary<Guid, string>();
                foreach (Guid property in propertyGuids ?? new Guid[0])
                    values.Add(first.ContainsKey(property) ? first[property] : "");
            }
            return values.ToArray();
        }

        public Guid[] GetCategoriesByFamily(Guid familyGuid)
        {
            return CategoriesOf(FindFamily(familyGuid));
        }

        /// <summary>The families in a category, of visible domains.</summary>
        public Guid[] GetFamiliesByCategory(Guid categoryGuid, DBFilter filter)
        {
            FindCategory(categoryGuid);
            long libraryId = Library.Id;
            return Families.Where(f => f.LibraryId == libraryId && CategoriesOf(f).Contains(categoryGuid)).Select(f => f.Moniker).ToArray();
        }

        public Guid[] GetAllFamilyGuids(string libName)
        {
            Connectivity.Core.Objects.KnowledgeLibrary library = Store.Table<Connectivity.Core.Objects.KnowledgeLibrary>()
                .Where(l => string.Equals(l.DatabaseName, libName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (library == null)
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.LibraryNotFound, libName ?? "");
            return Families.Where(f => f.LibraryId == library.Id).Select(f => f.Moniker).ToArray();
        }

        /// <summary>The library's families (in a category, with recurse also in its subcategories) whose table
        /// values or aspect names contain the text: &lt;Results&gt;&lt;Family Moniker=".." RevId=".."/&gt;...</summary>
        public XmlNode Search2(ContentQuery query, bool recurse)
        {
            query = query ?? new ContentQuery();
            HashSet<Guid> categories = null;
            if (query.CategoryId != Guid.Empty)
            {
                FindCategory(query.CategoryId);
                categories = new HashSet<Guid>(new[] { query.CategoryId });
                if (recurse)
                    categories.UnionWith(SubCategories(query.CategoryId, true));
            }
            long libraryId = Library.Id;
            XmlDocument doc = new XmlDocument();
            XmlElement results = doc.CreateElement("Results");
            doc.AppendChild(results);
            foreach (Family family in Families.Where(f => f.LibraryId == libraryId))
            {
                if (categories != null && !CategoriesOf(family).Any(categories.Contains))
                    continue;
                if (!string.IsNullOrEmpty(query.Text) && !Rows(family).Values.SelectMany(r => r.Values).Concat(family.Aspects.Select(a => a.Aspect))
                        .Any(v => v != null && v.IndexOf(query.Text, StringComparison.OrdinalIgnoreCase) >= 0))
                    continue;
                XmlElement hit = doc.CreateElement("Family");
                hit.SetAttribute("Moniker", family.Moniker.ToString());
                hit.SetAttribute("RevId", family.RevisionId.ToString());
                results.AppendChild(hit);
            }
            return results;
        }

        // ---- domains and categories

        static List<Domain> LibraryDomains()
        {
            long libraryId = Library.Id;
            return Domains.Where(d => d.LibraryId == libraryId);
        }

        public Domain[] GetCategoryDomains()
        {
            return LibraryDomains().ToArray();
        }

        public long AddCategoryDomain(string domainName, bool hidden)
        {
            long libraryId = Library.Id;
            if (string.IsNullOrWhiteSpace(domainName))
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.InvalidName, domainName ?? "");
            if (Domains.Where(d => d.LibraryId == libraryId && string.Equals(d.Name, domainName, StringComparison.OrdinalIgnoreCase)).Any())
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.NameExists, domainName);
            return Domains.Add(id => new Domain { Id = id, LibraryId = libraryId, Name = domainName, Hidden = hidden }).Id;
        }

        /// <summary>Adds a category (and the subcategories it carries) under a parent (none: Guid.Empty).</summary>
        public void AddCategory(string domainName, Category category, Guid parent)
        {
            Domain domain = FindDomain(domainName);
            if (category == null || string.IsNullOrWhiteSpace(category.Name))
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.InvalidName, category?.Name ?? "");
            if (parent != Guid.Empty)
                FindCategory(parent);
            Guid internalName = category.InternalName == Guid.Empty ? Guid.NewGuid() : category.InternalName;
            if (LibraryCategories().Any(c => c.InternalName == internalName || c.DomainId == domain.Id && string.Equals(c.Name, category.Name, StringComparison.OrdinalIgnoreCase)))
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.NameExists, category.Name);
            Categories.Add(id => new Category
            {
                Id = id, DomainId = domain.Id, InternalName = internalName, Name = category.Name, Icon = category.Icon, Parent = parent,
                DisplayNames = category.DisplayNames ?? new LocalizedNameDictionary(), Attributes = category.Attributes ?? new Dictionary<string, string>(),
                Parameters = category.Parameters ?? new List<CategoryParameter>()
            });
            foreach (Category sub in category.SubCategories ?? new List<Category>())
                AddCategory(domainName, sub, internalName);
            Changed();
        }

        /// <summary>Adds categories at the top of a domain.</summary>
        public void AddCategories(string domainName, CategoryList categories)
        {
            foreach (Category category in (categories ?? new CategoryList()).Categories ?? new List<Category>())
                AddCategory(domainName, category, category.Parent);
        }

        static Category Read(Category c, string language, bool getParams, bool getSubcats, bool getAttributes)
        {
            return new Category
            {
                InternalName = c.InternalName, Name = c.Name, Icon = c.Icon, Parent = c.Parent,
                DisplayNames = language == null ? c.DisplayNames : Localized(c.DisplayNames, language),
                Attributes = getAttributes ? c.Attributes : null,
                Parameters = getParams ? c.Parameters : null,
                SubCategories = getSubcats ? LibraryCategories().Where(s => s.Parent == c.InternalName).Select(s => Read(s, language, getParams, true, getAttributes)).ToList() : null
            };
        }

        static LocalizedNameDictionary Localized(LocalizedNameDictionary names, string language)
        {
            LocalizedNameDictionary one = new LocalizedNameDictionary();
            string name = (names ?? new LocalizedNameDictionary()).In(language);
            if (name != null)
                one.Add(language, name);
            return one;
        }

        /// <summary>A category of a domain by name; null when there is none.</summary>
        public Category GetCategory(string domainName, string categoryName, string language, bool getParams, bool getSubcats, bool getAttributes)
        {
            Category c = LibraryCategories(FindDomain(domainName)).FirstOrDefault(x => string.Equals(x.Name, categoryName, StringComparison.OrdinalIgnoreCase));
            return c == null ? null : Read(c, language, getParams, getSubcats, getAttributes);
        }

        /// <summary>The top categories of a domain with their subcategories.</summary>
        public CategoryList GetCategories(string domainName, string language)
        {
            Domain domain = FindDomain(domainName);
            return new CategoryList
            {
                Domain = domain.Name,
                Categories = LibraryCategories(domain).Where(c => c.Parent == Guid.Empty).Select(c => Read(c, language, true, true, true)).ToList()
            };
        }

        /// <summary>Deletes a category and its subcategories.</summary>
        public void DeleteCategory(string domainName, string categoryName)
        {
            Category c = LibraryCategories(FindDomain(domainName)).FirstOrDefault(x => string.Equals(x.Name, categoryName, StringComparison.OrdinalIgnoreCase));
            if (c == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_CategoryNotFound, categoryName ?? "");
            foreach (Guid sub in SubCategories(c.InternalName, true).ToList())
                Categories.Remove(FindCategory(sub).Id);
            Categories.Remove(c.Id);
            Changed();
        }

        public void UpdateCategory(string domainName, Guid internalName, LocalizedNameDictionary displayNames, string icon, StringDictionary attributes)
        {
            FindDomain(domainName);
            Category c = FindCategory(internalName);
            Categories.Update(c.Id, x =>
            {
                if (displayNames != null) x.DisplayNames = displayNames;
                if (icon != null) x.Icon = icon;
                if (attributes != null) x.Attributes = attributes.Keys.Cast<string>().ToDictionary(k => k, k => attributes[k]);
            });
            Changed();
        }

        public void AddCategoryParameter(string domainName, Guid internalName, CategoryParameter param)
        {
            FindDomain(domainName);
            Category c = FindCategory(internalName);
            if (param == null || string.IsNullOrWhiteSpace(param.Name))
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.InvalidName, param?.Name ?? "");
            if (param.InternalName == Guid.Empty)
                param.InternalName = Guid.NewGuid();
            if (c.Parameters.Any(p => p.InternalName == param.InternalName))
                throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.NameExists, param.Name);
            Categories.Update(c.Id, x => x.Parameters.Add(param));
            Changed();
        }

        public void DeleteCategoryParameter(string domainName, Guid internalName, Guid paramInternalName)
        {
            FindDomain(domainName);
            Category c = FindCategory(internalName);
            if (!c.Parameters.Any(p => p.InternalName == paramInternalName))
                throw new CoreException(CoreErrCodes.KnowledgeErr_CategoryNotFound, paramInternalName.ToString());
            Categories.Update(c.Id, x => x.Parameters.RemoveAll(p => p.InternalName == paramInternalName));
            Changed();
        }

        public ArrayList FindCategoryIcons(Guid[] categoryIds)
        {
            return new ArrayList((categoryIds ?? new Guid[0]).Select(FindCategory).Select(c => new CategoryIcon { CategoryId = c.InternalName, Icon = c.Icon }).ToList());
        }

        // ---- navigation

        static IEnumerable<Category> Visible(DBFilter filter)
        {
            filter = filter ?? new DBFilter();
            HashSet<long> domains = new HashSet<long>(LibraryDomains().Where(d => (filter.IncludeHidden || !d.Hidden)
                && (filter.Domain == null || string.Equals(d.Name, filter.Domain, StringComparison.OrdinalIgnoreCase))).Select(d => d.Id));
            return LibraryCategories().Where(c => domains.Contains(c.DomainId));
        }

        static IEnumerable<Guid> SubCategories(Guid parent, bool recursive, DBFilter filter = null)
        {
            List<Category> all = (filter == null ? LibraryCategories() : Visible(filter)).ToList();
            List<Guid> result = new List<Guid>();
            Queue<Guid> todo = new Queue<Guid>(new[] { parent });
            while (todo.Count > 0)
            {
                Guid next = todo.Dequeue();
                foreach (Category c in all.Where(c => c.Parent == next).ToList())
                {
                    result.Add(c.InternalName);
                    if (recursive)
                        todo.Enqueue(c.InternalName);
                }
            }
            return result;
        }

        public Guid[] GetCategoryRoots(DBFilter filter)
        {
            return Visible(filter).Where(c => c.Parent == Guid.Empty).Select(c => c.InternalName).ToArray();
        }

        public Guid[] GetCategoriesByParent(Guid parentCategoryGuid, bool recursive, DBFilter filter)
        {
            FindCategory(parentCategoryGuid);
            return SubCategories(parentCategoryGuid, recursive, filter).ToArray();
        }

        public Guid GetParentCategory(Guid categoryGuid)
        {
            return FindCategory(categoryGuid).Parent;
        }

        /// <summary>The path of the family's first category from its root: display names joined by '/'.</summary>
        public string GetCategoryTreeByFamily(Guid familyGuid, int catType, string language)
        {
            Guid current = CategoriesOf(FindFamily(familyGuid)).FirstOrDefault();
            List<string> path = new List<string>();
            while (current != Guid.Empty)
            {
                Category c = FindCategory(current);
                path.Insert(0, (c.DisplayNames ?? new LocalizedNameDictionary()).In(language) ?? c.Name);
                current = c.Parent;
            }
            return string.Join("/", path);
        }

        /// <summary>For each category and each property (an attribute named by the property's guid), its value; "" when none.</summary>
        public string[] GetCategoryPropertyValues(Guid[] categoryGuids, Guid[] propertyGuids, string language)
        {
            return (categoryGuids ?? new Guid[0]).Select(FindCategory).SelectMany(c => (propertyGuids ?? new Guid[0])
                .Select(p => c.Attributes != null && c.Attributes.ContainsKey(p.ToString()) ? c.Attributes[p.ToString()] : "")).ToArray();
        }

        /// <summary>The parameters of a category; with all, also those of its parent categories.</summary>
        public Guid[] GetCategoryParametersByCategory(Guid categoryGuid, bool allCategoryParameters)
        {
            List<Guid> result = new List<Guid>();
            Category c = FindCategory(categoryGuid);
            while (c != null)
            {
                result.AddRange(c.Parameters.Select(p => p.InternalName));
                c = allCategoryParameters && c.Parent != Guid.Empty ? FindCategory(c.Parent) : null;
            }
            return result.Distinct().ToArray();
        }

        /// <summary>The parameters of other categories that have the same name as this one.</summary>
        public Guid[] GetCategoryParametersByCategoryParameter(Guid categoryParameterGuid)
        {
            List<CategoryParameter> all = LibraryCategories().SelectMany(c => c.Parameters).ToList();
            CategoryParameter param = all.FirstOrDefault(p => p.InternalName == categoryParameterGuid);
            if (param == null)
                throw new CoreException(CoreErrCodes.KnowledgeErr_CategoryNotFound, categoryParameterGuid.ToString());
            return all.Where(p => string.Equals(p.Name, param.Name, StringComparison.OrdinalIgnoreCase)).Select(p => p.InternalName).Distinct().ToArray();
        }

        /// <summary>For each parameter and each property (an attribute named by the property's guid), its value; "" when none.</summary>
        public string[] GetCategoryParameterPropertyValues(Guid[] categoryParameterGuids, Guid[] propertyGuids, string language)
        {
            List<CategoryParameter> all = LibraryCategories().SelectMany(c => c.Parameters).ToList();
            return (categoryParameterGuids ?? new Guid[0]).Select(g => all.FirstOrDefault(p => p.InternalName == g)).SelectMany(p => (propertyGuids ?? new Guid[0])
                .Select(q => p != null && p.Attributes != null && p.Attributes.ContainsKey(q.ToString()) ? p.Attributes[q.ToString()] : "")).ToArray();
        }

        // ---- table of contents

        public Guid GetTableOfContentsVersion()
        {
            Guid version;
            return Guid.TryParse(Connectivity.Core.Services.Options.Get(Library.DatabaseName, "Content.TocVersion"), out version) ? version : Guid.Empty;
        }

        /// <summary>Every category of the library's visible domains with its display name and how many families it holds.</summary>
        public TableOfContents GetTableOfContents2(string language)
        {
            long libraryId = Library.Id;
            List<Family> families = Families.Where(f => f.LibraryId == libraryId);
            return new TableOfContents
            {
                Version = GetTableOfContentsVersion(), Language = language,
                Entries = Visible(null).Select(c => new TableOfContentsEntry
                {
                    CategoryId = c.InternalName, Parent = c.Parent, DisplayName = (c.DisplayNames ?? new LocalizedNameDictionary()).In(language) ?? c.Name,
                    FamilyCount = families.Count(f => CategoriesOf(f).Contains(c.InternalName))
                }).ToList()
            };
        }

        /// <summary>The tables of contents of several libraries as one (the version: the current library's).</summary>
        public TableOfContents GetMergedTableOfContents(string language, long[] libraryIds)
        {
            TableOfContents merged = GetTableOfContents2(language);
            foreach (long id in (libraryIds ?? new long[0]).Where(id => id != Library.Id))
            {
                if (Store.Table<Connectivity.Core.Objects.KnowledgeLibrary>().Find(id) == null)
                    throw new CoreException(Connectivity.Core.Exceptions.AdminErrCodes.LibraryNotFound, id.ToString());
                HashSet<long> domains = new HashSet<long>(Domains.Where(d => d.LibraryId == id && !d.Hidden).Select(d => d.Id));
                List<Family> families = Families.Where(f => f.LibraryId == id);
                foreach (Category c in Categories.Where(c => domains.Contains(c.DomainId)))
                {
                    int count = families.Count(f => CategoriesOf(f).Contains(c.InternalName));
                    TableOfContentsEntry same = merged.Entries.FirstOrDefault(e => e.CategoryId == c.InternalName);
                    if (same != null)
                        same.FamilyCount += count;
                    else
                        merged.Entries.Add(new TableOfContentsEntry { CategoryId = c.InternalName, Parent = c.Parent,
                            DisplayName = (c.DisplayNames ?? new LocalizedNameDictionary()).In(language) ?? c.Name, FamilyCount = count });
                }
            }
            return merged;
        }
    }
}
