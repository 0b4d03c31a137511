/*
 * Carries the content library's family data over the wire: library info, family aspects,
 * derived-family links and the families themselves. Constructors and ToArray methods turn core
 * objects, often handed over in untyped ArrayLists, into XML-serializable types, and the
 * constructors throw XmlSerializeException on a null source. Aspect contents travel beside the
 * aspects rather than inside them. FamilyAspect.ToArray splits each aspect's Data into a parallel
 * byte array, and ToServiceArray joins the two arrays again by index. Family nests its aspects and
 * optional derived link by reusing these helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    // The content library's wire objects for families, which no file of the product holds: written from
    // their callers in ContentService (constructors from the core objects, ToArray, ToServiceObject,
    // ToServiceArray), in the style of the other v17 objects.

    [XmlType("LibInfo")]
    public class LibraryInfo
    {
        [XmlAttribute(AttributeName = "Id")]
        public Guid m_id;
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "Descr")]
        public string m_description;
        [XmlAttribute(AttributeName = "EffecPartitionId")]
        public string m_effecPartitionId;

        public LibraryInfo() { }

        public LibraryInfo(Connectivity.Content.Objects.LibraryInfo info)
        {
            if (info == null)
                throw new XmlSerializeException(typeof(Connectivity.Content.Objects.LibraryInfo));
            m_id = info.Id;
            m_name = info.Name;
            m_description = info.Description;
            m_effecPartitionId = info.EffecPartitionId;
        }

        /// <summary>
        /// A null wire object gives null.
        /// </summary>
        public static Connectivity.Content.Objects.LibraryInfo ToServiceObject(LibraryInfo info)
        {
            if (info == null)
                return null;
            return new Connectivity.Content.Objects.LibraryInfo { Id = info.m_id, Name = info.m_name, Description = info.m_description, EffecPartitionId = info.m_effecPartitionId };
        }
    }

    [XmlType("FamAspect")]
    public class FamilyAspect
    {
        [XmlAttribute(AttributeName = "Name")]
        public string m_aspect;
        /// <summary>
        /// Index travels as a string, and ToServiceArray turns an empty one back into null.
        /// </summary>
        [XmlAttribute(AttributeName = "Index")]
        public string m_index;
        [XmlAttribute(AttributeName = "Format")]
        public string m_format;

        public FamilyAspect() { }

        public FamilyAspect(Connectivity.Content.Objects.FamilyAspect aspect)
        {
            if (aspect == null)
                throw new XmlSerializeException(typeof(Connectivity.Content.Objects.FamilyAspect));
            m_aspect = aspect.Aspect;
            m_index = aspect.Index;
            m_format = aspect.Format;
        }

        /// <summary>
        /// Pairs each aspect with the blob at the same index; the arrays are parallel.
        /// </summary>
        public static Connectivity.Content.Objects.FamilyAspect[] ToServiceArray(Guid familyId, FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
            // aspectBlobs must have at least as many entries as aspects; any extra blobs are
            // ignored. Every core aspect built here is tied to the single familyId passed in.
            Connectivity.Content.Objects.FamilyAspect[] srvObjs = new Connectivity.Content.Objects.FamilyAspect[aspects.Length];
            // An empty m_index is passed as null, so Index="" and a missing Index both reach the
            // core aspect as null.
            for (int i = 0; i < aspects.Length; i++)
                srvObjs[i] = new Connectivity.Content.Objects.FamilyAspect(familyId, aspects[i].m_aspect,
                    string.IsNullOrEmpty(aspects[i].m_index) ? null : aspects[i].m_index, aspects[i].m_format, aspectBlobs[i]);
            return srvObjs;
        }

        /// <summary>
        /// The aspects and, in the out array at the same index, their data. A null list gives null for both.
        /// </summary>
        public static FamilyAspect[] ToArray(ArrayList aspects, out byte[][] aspectBlobs)
        {
            // Only a null list gives null. An empty list gives two empty arrays, unlike the other
            // ToArray methods, which return null for empty input.
            if (aspects == null)
            {
                aspectBlobs = null;
                return null;
            }
            FamilyAspect[] webObjs = new FamilyAspect[aspects.Count];
            // The blob array is allocated to the same length, so index i in both arrays belongs to
            // the same aspect.
            aspectBlobs = new byte[aspects.Count][];
            for (int i = 0; i < aspects.Count; i++)
            {
                Connectivity.Content.Objects.FamilyAspect aspect = (Connectivity.Content.Objects.FamilyAspect)aspects[i];
                webObjs[i] = new FamilyAspect(aspect);
                // Only the array reference is copied, and the data is not part of the serialized
                // FamilyAspect.
                aspectBlobs[i] = aspect.Data;
            }
            return webObjs;
        }
    }

    [XmlType("DerivedFamLink")]
    public class DerivedFamilyLink
    {
        [XmlAttribute(AttributeName = "Moniker")]
        public Guid m_moniker;
        [XmlAttribute(AttributeName = "SrcLibId")]
        public long m_srcLibraryId;
        [XmlAttribute(AttributeName = "SrcMoniker")]
        public Guid m_srcMoniker;
        [XmlAttribute(AttributeName = "SrcRevId")]
        public Guid m_srcRevisionId;
        [XmlAttribute(AttributeName = "Active")]
        public bool m_active;

        public DerivedFamilyLink() { }

        public DerivedFamilyLink(Connectivity.Content.Objects.DerivedFamilyLink link)
        {
            if (link == null)
                throw new XmlSerializeException(typeof(Connectivity.Content.Objects.DerivedFamilyLink));
            m_moniker = link.Moniker;
            m_srcLibraryId = link.SrcLibraryId;
            m_srcMoniker = link.SrcMoniker;
            m_srcRevisionId = link.SrcRevisionId;
            m_active = link.Active;
        }

        /// <summary>
        /// Null or empty input gives null. Each element must be a core DerivedFamilyLink, or the
        /// cast throws InvalidCastException.
        /// </summary>
        public static DerivedFamilyLink[] ToArray(ArrayList links)
        {
            if (links == null || links.Count == 0)
                return null;
            DerivedFamilyLink[] webObjs = new DerivedFamilyLink[links.Count];
            for (int i = 0; i < links.Count; i++)
                webObjs[i] = new DerivedFamilyLink((Connectivity.Content.Objects.DerivedFamilyLink)links[i]);
            return webObjs;
        }
    }

    [XmlType("Fam")]
    public class Family
    {
        [XmlAttribute(AttributeName = "Moniker")]
        public Guid m_moniker;
        [XmlAttribute(AttributeName = "RevId")]
        public Guid m_revisionId;
        [XmlAttribute(AttributeName = "LibId")]
        public long m_libraryId;
        [XmlAttribute(AttributeName = "Lang")]
        public string m_language;
        [XmlAttribute(AttributeName = "Dirty")]
        public bool m_dirty;
        [XmlArray(ElementName = "AspectArray")]
        [XmlArrayItem(ElementName = "Aspect")]
        public FamilyAspect[] m_aspects;
        [XmlElement(ElementName = "DerivedLink")]
        public DerivedFamilyLink m_derivedLink;

        public Family() { }

        public Family(Connectivity.Content.Objects.Family family)
        {
            if (family == null)
                throw new XmlSerializeException(typeof(Connectivity.Content.Objects.Family));
            m_moniker = family.Moniker;
            m_revisionId = family.RevisionId;
            m_libraryId = family.LibraryId;
            m_language = family.Language;
            m_dirty = family.IsDirty;
            byte[][] blobs;
            // A null Aspects list becomes an empty ArrayList, so m_aspects is an empty array
            // rather than null. The blobs returned alongside are dropped, so aspect data is not
            // part of the wire family.
            m_aspects = FamilyAspect.ToArray(new ArrayList(family.Aspects ?? new List<Connectivity.Content.Objects.FamilyAspect>()), out blobs);
            // The derived link is optional; only a present link goes through the constructor that
            // throws on null.
            m_derivedLink = family.DerivedLink == null ? null : new DerivedFamilyLink(family.DerivedLink);
        }

        /// <summary>
        /// Null or empty input gives null, and a null element throws XmlSerializeException from the
        /// Family constructor.
        /// </summary>
        public static Family[] ToArray(ArrayList families)
        {
            if (families == null || families.Count == 0)
                return null;
            Family[] webObjs = new Family[families.Count];
            for (int i = 0; i < families.Count; i++)
                webObjs[i] = new Family((Connectivity.Content.Objects.Family)families[i]);
            return webObjs;
        }
    }
}
