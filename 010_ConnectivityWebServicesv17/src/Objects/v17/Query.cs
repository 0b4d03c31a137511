/*
 * Supplies wire types for content queries and for the library's table of contents. DBFilter and
 * ContentQuery convert only inward: their ToServiceObject methods return a default core object for
 * a missing wire object, so they never return null. TableOfContents converts only outward, copying
 * the core entries into a flat array of TableOfContentsEntry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    // The content library's wire objects for queries and the table of contents, which no file of the
    // product holds: written from their callers in ContentService, in the style of the other v17 objects.

    [XmlType("DBFilter")]
    public class DBFilter
    {
        [XmlAttribute(AttributeName = "IncludeHidden")]
        public bool m_includeHidden;
        [XmlAttribute(AttributeName = "Domain")]
        public string m_domain;

        public DBFilter() { }

        /// <summary>
        /// A null filter gives the default one (hidden domains left out, every domain).
        /// </summary>
        public static Connectivity.Content.Objects.DBFilter ToServiceObject(DBFilter filter)
        {
            return filter == null ? new Connectivity.Content.Objects.DBFilter()
                : new Connectivity.Content.Objects.DBFilter { IncludeHidden = filter.m_includeHidden, Domain = filter.m_domain };
        }
    }

    [XmlType("CtntQuery")]
    public class ContentQuery
    {
        [XmlAttribute(AttributeName = "CatId")]
        public Guid m_categoryId;
        [XmlAttribute(AttributeName = "Text")]
        public string m_text;
        [XmlAttribute(AttributeName = "Lang")]
        public string m_language;

        public ContentQuery() { }

        public static Connectivity.Content.Objects.ContentQuery ToServiceObject(ContentQuery query)
        {
            // A query sent without a body yields a default core ContentQuery, so the core layer
            // gets an object even when no category, text or language was given.
            if (query == null)
                return new Connectivity.Content.Objects.ContentQuery();
            return new Connectivity.Content.Objects.ContentQuery { CategoryId = query.m_categoryId, Text = query.m_text, Language = query.m_language };
        }
    }
}

namespace Connectivity.Web.Services.Objects.v17.TOC
{
    /// <summary>
    /// Entries are flat; any nesting is carried only by the Parent Guid of each entry.
    /// </summary>
    [XmlType("TocEntry")]
    public class TableOfContentsEntry
    {
        [XmlAttribute(AttributeName = "CatId")]
        public Guid m_categoryId;
        [XmlAttribute(AttributeName = "Parent")]
        public Guid m_parent;
        [XmlAttribute(AttributeName = "Name")]
        public string m_displayName;
        [XmlAttribute(AttributeName = "FamCount")]
        public int m_familyCount;
    }

    [XmlType("TOC")]
    public class TableOfContents
    {
        [XmlAttribute(AttributeName = "Version")]
        public Guid m_version;
        [XmlAttribute(AttributeName = "Lang")]
        public string m_language;
        [XmlArray(ElementName = "EntryArray")]
        [XmlArrayItem(ElementName = "Entry")]
        public TableOfContentsEntry[] m_entries;

        public TableOfContents() { }

        /// <summary>
        /// Expects toc.Entries to be non-null. Each entry's category id, parent, display name and
        /// family count are copied, and the core list's order is kept.
        /// </summary>
        public TableOfContents(Connectivity.Content.Objects.TableOfContents toc)
        {
            if (toc == null)
                throw new XmlSerializeException(typeof(Connectivity.Content.Objects.TableOfContents));
            m_version = toc.Version;
            m_language = toc.Language;
            m_entries = toc.Entries.ConvertAll(e => new TableOfContentsEntry
            {
                m_categoryId = e.CategoryId, m_parent = e.Parent, m_displayName = e.DisplayName, m_familyCount = e.FamilyCount
            }).ToArray();
        }
    }
}
