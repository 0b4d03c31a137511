// Stand-in for the server core's Connectivity.Content.Objects: the content of a knowledge library
// (families of parts with their aspects, category domains and categories with their parameters, the table
// of contents) as kept in the store by Connectivity.Content.Services.ContentService.
using System;
using System.Collections.Generic;

namespace Connectivity.Content.Objects
{
    public partial class LibraryInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string EffecPartitionId { get; set; }
    }

    /// <summary>Names by language id.</summary>
    public partial class LocalizedNameDictionary : Dictionary<string, string>
    {
        /// <summary>The name in a language, else the first one, else null.</summary>
        public string In(string language)
        {
            string name;
            if (language != null && TryGetValue(language, out name))
                return name;
            foreach (string first in Values)
                return first;
            return null;
        }
    }

    /// <summary>One aspect (a named, optionally indexed blob in a format) of a family.</summary>
    public partial class FamilyAspect
    {
        public FamilyAspect() { }

        public FamilyAspect(Guid familyId, string aspect, string index, string format, byte[] data)
        {
            FamilyId = familyId;
            Aspect = aspect;
            Index = index;
            Format = format;
            Data = data;
        }

        public Guid FamilyId { get; set; }
        public string Aspect { get; set; }
        public string Index { get; set; }
        public string Format { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>A family copied from another library, and the source revision it was last brought up to.</summary>
    public partial class DerivedFamilyLink
    {
        public Guid Moniker { get; set; }
        public long SrcLibraryId { get; set; }
        public Guid SrcMoniker { get; set; }
        public Guid SrcRevisionId { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>A family of parts: its aspects (data, table rows, categories) in one library.</summary>
    public partial class Family
    {
        public long Id { get; set; }
        public long LibraryId { get; set; }
        public Guid Moniker { get; set; }
        public Guid RevisionId { get; set; }
        public string Language { get; set; }
        public List<FamilyAspect> Aspects { get; set; }
        public DerivedFamilyLink DerivedLink { get; set; }
        /// <summary>Set when its source family changed since the link's revision (it needs updating).</summary>
        public bool IsDirty { get; set; }
    }

    public partial class Domain
    {
        public long Id { get; set; }
        public long LibraryId { get; set; }
        public string Name { get; set; }
        public bool Hidden { get; set; }
    }

    public partial class CategoryParameter
    {
        public Guid InternalName { get; set; }
        public string Name { get; set; }
        public string DataType { get; set; }
        public string Unit { get; set; }
        public LocalizedNameDictionary DisplayNames { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
    }

    public partial class Category
    {
        public long Id { get; set; }
        public long DomainId { get; set; }
        public Guid InternalName { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public Guid Parent { get; set; }
        public LocalizedNameDictionary DisplayNames { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
        public List<CategoryParameter> Parameters { get; set; }
        /// <summary>Filled when read with its subcategories; not kept.</summary>
        public List<Category> SubCategories { get; set; }
    }

    public partial class CategoryList
    {
        public string Domain { get; set; }
        public List<Category> Categories { get; set; }
    }

    public partial class CategoryParameterValue
    {
        public Guid FamilyMoniker { get; set; }
        public string RowId { get; set; }
        public Guid ParamMoniker { get; set; }
        public string Value { get; set; }
    }

    public partial class CategoryIcon
    {
        public Guid CategoryId { get; set; }
        public string Icon { get; set; }
    }

    /// <summary>Which categories and families a query or navigation sees.</summary>
    public partial class DBFilter
    {
        public bool IncludeHidden { get; set; }
        /// <summary>Only this domain (all when null).</summary>
        public string Domain { get; set; }
    }

    public partial class ContentQuery
    {
        /// <summary>Families in this category (and, recursing, its subcategories); all when empty.</summary>
        public Guid CategoryId { get; set; }
        /// <summary>Text the family's table values or aspect names contain; all when empty.</summary>
        public string Text { get; set; }
        public string Language { get; set; }
    }

    public partial class TableOfContentsEntry
    {
        public Guid CategoryId { get; set; }
        public Guid Parent { get; set; }
        public string DisplayName { get; set; }
        public int FamilyCount { get; set; }
    }

    public partial class TableOfContents
    {
        public Guid Version { get; set; }
        public string Language { get; set; }
        public List<TableOfContentsEntry> Entries { get; set; }
    }
}

namespace Connectivity.Content.HostDataInterfaceTypes
{
    /// <summary>Only makes the namespace exist: 035 names it in a using alias.</summary>
    public static partial class NamespaceMarker
    {
    }
}
