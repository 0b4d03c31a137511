using System.Xml.Serialization;
using Connectivity.ContentSourceProperties.Currency;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Web Services representation of object: BOMSchemeOccurrence.
    /// </summary>
	/// <seealso cref="Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence"/>
    [XmlType("BOMSchmOccur")]
    public class BOMSchemeOccurrence
    {
        #region Public Exposed Constructors
        /// <summary>
        /// Internal use only.
        /// Serialization Compliant Constructor
        /// </summary>
        public BOMSchemeOccurrence()
        {
        }

        /// <summary>
        /// Internal use only.
        /// Constructor  
        /// </summary>
        /// <param name="schemeOccurrenceId"></param>
        /// <param name="schemeId"></param>
        /// <param name="parentOccurrenceId"></param>
        /// <param name="compId"></param>
        /// <param name="order"></param>
        /// <param name="detailID"></param>
        /// <param name="depth"></param>
        public BOMSchemeOccurrence(long schemeOccurrenceId, int schemeId, long parentOccurrenceId, long compId, int order, string detailID, int depth)
        {
            // The constructor takes the same seven values that ToArray passes to the server
            // object, so the order of the parameters must match on both sides.
            m_id = schemeOccurrenceId;
            m_schmId = schemeId;
            m_parentOccurenceId = parentOccurrenceId;
            m_compId = compId;
            m_order = order;
            m_detailId = detailID;
            m_depth = depth;
        }
        #endregion

        #region Internal Constructors
        /// <summary>
        /// Internal use only.
        /// Constructor
        /// </summary>
        /// <param name="srvobj"></param>
        public BOMSchemeOccurrence(Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence srvobj)
        {
            Set(srvobj);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="srvobj"></param>
        public void Set(Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence srvobj)
        {
            // Set copies every field from the server object, overwriting the -1 defaults.
            m_id = srvobj.SchemeOccurrenceId;
            m_schmId = srvobj.SchemeId;
            m_parentOccurenceId = srvobj.ParentOccurrenceId;
            m_compId = srvobj.CompId;
            m_order = srvobj.Order;
            m_detailId = srvobj.DetailId;
            m_depth = srvobj.Depth;
        }
        #endregion

        #region Public Exposed Properties

        /// <summary>
        /// Id of the scheme occurrence.
        /// </summary>
        public long Id
        {
            get { return m_id; }
        }

        /// <summary>
        /// Id of the scheme to which this belongs.
        /// </summary>
        public int SchemeId
        {
            get { return m_schmId; }
        }

        /// <summary>
        /// Id of the parent occurrence; valid if part of multilevel BOM.
        /// </summary>
        public long ParentOccurrenceId
        {
            get { return m_parentOccurenceId; }
        }

        /// <summary>
        /// Id of the child iteration; again valid if part of multilevel BOM.
        /// </summary>
        public long CompId
        {
            get { return m_compId; }
        }

        /// <summary>
        /// Positing relative to other child occurrences.
        /// </summary>
        public int Order
        {
            get { return m_order; }
        }

        /// <summary>
        /// Collection of detail identifiers.
        /// </summary>
        public string DetailId
        {
            get { return m_detailId; }
        }

        /// <summary>
        /// Depth level in a multilevel BOM.
        /// </summary>
        public int Depth
        {
            get { return m_depth; }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="srvobjs"></param>
        /// <returns></returns>
        public static BOMSchemeOccurrence[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence[] srvobjs)
        {
            BOMSchemeOccurrence[] retobjs = null;
            // A null or empty input returns null, not an empty array, so callers must check for
            // null.
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int len = srvobjs.Length;
                retobjs = new BOMSchemeOccurrence[len];

                for (int i = 0; i < len; i++)
                {
                    retobjs[i] = new BOMSchemeOccurrence(srvobjs[i]);
                }
            }
            return retobjs;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="webobjs"></param>
        /// <returns></returns>
        public static Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence[] ToArray(BOMSchemeOccurrence[] webobjs)
        {
            Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence[] retobjs = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int len = webobjs.Length;
                retobjs = new Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence[len];

                for (int i = 0; i < len; i++)
                {
                    // A null web entry leaves a null slot in the server array, so the output keeps
                    // the same length and positions as the input.
                    if (webobjs[i] != null)
                        retobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMSchemeOccurrence(webobjs[i].Id, webobjs[i].SchemeId, webobjs[i].ParentOccurrenceId,
                            webobjs[i].CompId, webobjs[i].Order, webobjs[i].DetailId, webobjs[i].Depth);
                }
            }
            return retobjs;
        }
        #endregion

        #region Private Members and Methods

        /// <summary>
        /// These fields are public and carry XmlAttribute names because the read-only properties
        /// have no setters. XmlSerializer fills the fields directly, and renaming an attribute
        /// changes the wire format.
        /// </summary>
        [XmlAttribute(AttributeName = "DtlId")]
        public string m_detailId;

        /// <summary>
        /// A value of -1 marks a field that no constructor or Set has assigned.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1L;

        [XmlAttribute(AttributeName = "SchmId")]
        public int m_schmId = -1;

        [XmlAttribute(AttributeName = "ParOccurId")]
        public long m_parentOccurenceId = -1L;

        [XmlAttribute(AttributeName = "CompId")]
        public long m_compId = -1L;

        [XmlAttribute(AttributeName = "Order")]
        public int m_order = -1;

        [XmlAttribute(AttributeName = "Depth")]
        public int m_depth = -1;

        #endregion
    }
}
