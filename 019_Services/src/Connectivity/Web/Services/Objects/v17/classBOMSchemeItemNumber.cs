/*
 * Converts BOM scheme item numbers and BOM reference designators, in both directions, between
 * their server-side types and XML-serializable web types. Each web class keeps its data in public
 * fields tagged with short XML attribute names and exposes them again through read-only
 * properties. Set copies from a server object, and the converting constructor calls it. The static
 * ToArray overloads convert whole arrays: server to web goes element by element through that
 * constructor, and web to server reads the properties into the server type's constructor. Both
 * directions return null, not an empty array, when the input is null or empty.
 */
using System.Xml;
using System.Xml.Serialization;

using Connectivity.ContentSourceProperties.Currency;

namespace Connectivity.Web.Services.Objects.v17
{
    /// <summary>
    /// BOM Scheme item number type
    /// </summary>
    [XmlType("BOMSchmItemNum")]
    public class BOMSchemeItemNumber
    {
        /// <summary>
        /// -1 marks an id that was never set, for example in an object made by the parameterless
        /// constructor from XML that omits the attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]    public long m_id = -1;
        [XmlAttribute(AttributeName = "ParId")] public long m_parentId = -1;
        [XmlAttribute(AttributeName = "CldId")] public long m_childId = -1;
        [XmlAttribute(AttributeName = "SchmId")]public long m_schemeId = -1;
        [XmlAttribute(AttributeName = "ItemNum")]public int m_itemNumber = -1;

        /// <summary>
        /// Kept for XmlSerializer, which needs a public parameterless constructor; the fields then
        /// keep their -1 defaults until attributes are read.
        /// </summary>
        public BOMSchemeItemNumber() { }

        public BOMSchemeItemNumber( long id, long parentId, long childId, long schemeId, int itemNumber )
        {
            m_id = id;
            m_parentId = parentId;
            m_childId = childId;
            m_schemeId = schemeId;
            m_itemNumber = itemNumber;
        }

        public BOMSchemeItemNumber(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber srvobj)
        {
            Set(srvobj);
        }

        public void Set(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber srvobj)
        {
            // A null server object throws instead of producing a web object full of -1 values.
            // ToArray passes every element here, so a null element in a server array throws as
            // well.
            if (srvobj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber));
            }
            // The server's SchemeItemNumberId becomes this object's Id, which the web-to-server
            // ToArray passes back as the first constructor argument.
            m_id = srvobj. SchemeItemNumberId;
            m_parentId = srvobj.ParentId;
            m_childId = srvobj.ChildId;
            m_schemeId = srvobj.SchemeId;
            m_itemNumber = srvobj.ItemNumber;
        }

        public static BOMSchemeItemNumber[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[] srvobjs)
        {
            BOMSchemeItemNumber[] webobjs = null;
            // Example: a null or zero-length input returns null, while three elements give a
            // three-element web array in the same order.
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int count = srvobjs.Length;
                webobjs = new BOMSchemeItemNumber[count];

                for (int i = 0; i < count; i++)
                {
                    webobjs[i] = new BOMSchemeItemNumber(srvobjs[i]);
                }
            }
            return webobjs;
        }

        public static Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[] ToArray(BOMSchemeItemNumber[] webobjs)
        {
            Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[] srvobjs = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int count = webobjs.Length;
                srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[count];

                for (int i = 0; i < count; i++)
                {
                    srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber(webobjs[i].Id, webobjs[i].ParentId, webobjs[i].ChildId, webobjs[i].SchemeId, webobjs[i].ItemNumber);
                }
            }

            return srvobjs;
        }

        /// <summary>
        /// Read-only, so XmlSerializer does not write them; the XML comes from the m_ fields, and
        /// these properties serve the web-to-server ToArray.
        /// </summary>
        public long Id          { get { return m_id; } }
        public long ParentId    { get { return m_parentId; } }
        public long ChildId     { get { return m_childId; } }
        public long SchemeId    { get { return m_schemeId; } }
        public int ItemNumber   { get { return m_itemNumber; } }
    }

    /// <summary>
    /// BOM  Reference designator type
    /// </summary>
    [XmlType("BOMRefDesig")]
    public class BOMReferenceDesignator
    {
        [XmlAttribute(AttributeName = "Tag")] public string m_tag;
        [XmlAttribute(AttributeName = "Loc")] public string m_location;
        [XmlAttribute(AttributeName = "Inst")]public string m_installation;
        /// <summary>
        /// As with the item number, -1 means the id was not supplied.
        /// </summary>
        [XmlAttribute(AttributeName="Id")]    public long   m_id = -1;

        public BOMReferenceDesignator() { }

        public BOMReferenceDesignator( long referenceDesignatorId, string tag, string location, string installation )
        {
            m_id = referenceDesignatorId;
            m_tag = tag;
            m_location =location;
            m_installation = installation;
        }

        public BOMReferenceDesignator(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator srvobj)
        {
            Set(srvobj);
        }

        public void Set(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator srvobj)
        {
            if (srvobj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator));
            }
            m_id = srvobj.ReferenceDesignatorId;
            m_tag = srvobj.Tag;
            m_location = srvobj.Location;
            m_installation = srvobj.Installation;
        }

        public static BOMReferenceDesignator[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[] srvobjs)
        {
            BOMReferenceDesignator[] webobjs = null;
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int count = srvobjs.Length;
                webobjs = new BOMReferenceDesignator[count];

                for (int i = 0; i < count; i++)
                {
                    webobjs[i] = new BOMReferenceDesignator(srvobjs[i]);
                }
            }
            return webobjs;
        }

        public static Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[] ToArray(BOMReferenceDesignator[] webobjs)
        {
            Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[] srvobjs = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int count = webobjs.Length;
                srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[count];

                for (int i = 0; i < count; i++)
                {
                    // A null entry leaves a null slot instead of being skipped, so indexes in the
                    // result match the input; for example, [a, null, b] becomes [A, null, B].
                    if (webobjs[i] != null)
                    {
                        srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator(webobjs[i].Id, webobjs[i].Tag, webobjs[i].Location, webobjs[i].Installation);
                    }
                }
            }

            return srvobjs;
        }
        public long Id { get { return m_id; } }
        public string Tag { get { return m_tag; } }
        public string Location { get { return m_location; } }
        public string Installation { get { return m_installation; } }
    }
}
