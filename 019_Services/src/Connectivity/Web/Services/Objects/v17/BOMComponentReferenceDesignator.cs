 using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// This class describes the WebObject out of which WebService would construct
	/// a BOMComponentReferenceDesignator.
	/// </summary>
	[XmlType("BOMCompRefDesig")]
    public class BOMComponentReferenceDesignator
    { 
        // Id
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;
        // Component ID
        [XmlAttribute(AttributeName = "CompId")]
        public long m_compId = -1;
        //Reference Designator Id
        [XmlAttribute(AttributeName = "RefId")]
        public long m_refDesignatorId = -1;
        // Count of references
        [XmlAttribute(AttributeName = "Cnt")]
        public int m_count = -1;

        /// <summary>
        /// Default Constructor for the Webby
        /// </summary>
        public BOMComponentReferenceDesignator()
        {
        }
        /// <summary>
        /// Another Constructor. Mostly used on client side.
        /// </summary>
        /// <param name="compRefDesignatorId">BOM Component Refernece Designator's Id</param>
        /// <param name="compId">Component ID</param>
        /// <param name="referenceDesignatorId">Reference Designator Id</param>
        /// <param name="count">Count of references</param>
        public BOMComponentReferenceDesignator(long compRefDesignatorId, long compId, long referenceDesignatorId, int count)
        {
            // The count is stored as given, with no check that it is zero or more.
            m_id = compRefDesignatorId;
            m_compId = compId;
            m_refDesignatorId = referenceDesignatorId;
            m_count = count;
        }
        /// <summary>
        /// Used on server-side
        /// </summary>
        /// <param name="srvobj">Service side BOMComponentReferenceDesignator object</param>
        public BOMComponentReferenceDesignator(Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator srvobj)
        {
            // Delegates to Set, so a null server object throws XmlSerializeException.
            Set(srvobj);
        }

        /// <summary>
        /// Set method used on client side
        /// </summary>
        /// <param name="srvobj">Service side BOMComponentReferenceDesignator object</param>
        public void Set(Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator srvobj)
        {
            if (srvobj == null)
            {
                throw new Connectivity.Web.Services.Objects.XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator));
            }

            // The web Id takes CompRefDesignatorId, the id of the link row itself, while the
            // component and designator ids go into their own fields.
            m_id = srvobj.CompRefDesignatorId;
            m_compId = srvobj.CompId;
            m_refDesignatorId = srvobj.ReferenceDesignatorId;
            m_count = srvobj.Count;
        }

        /// <summary>
        /// Used on the client side
        /// </summary>
        /// <param name="srvobjs">Service side objects</param>
        /// <returns>Array of web side objects</returns>
        public static BOMComponentReferenceDesignator[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator[] srvobjs)
        {
            // Null and empty input both give null, never a zero-length array.
            BOMComponentReferenceDesignator[] refDesignatorArr = null;
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int count = srvobjs.Length;
                refDesignatorArr = new BOMComponentReferenceDesignator[count];
                for (int i = 0; i < count; i++)
                {
                    // A null element throws inside Set instead of being skipped.
                    refDesignatorArr[i] =
                        new BOMComponentReferenceDesignator(srvobjs[i]);
                }
            }
            return refDesignatorArr;
        }

        /// <summary>
        /// Used on the server side.
        /// </summary>
        /// <param name="webobjs">Web side objects</param>
        /// <returns>Array of service side objects</returns>
        public static Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator[] ToArray(BOMComponentReferenceDesignator[] webobjs)
        {
            // Null or empty input returns null.
            Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator[] refDesignatorArr = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int count = webobjs.Length;
                refDesignatorArr = new Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator[count];
                for (int i = 0; i < count; i++)
                {
                    // Null web elements leave null slots, so the indexes line up with the input.
                    if (webobjs[i] != null)
                    {
                        refDesignatorArr[i] =
                            new Connectivity.ContentSourceProperties.Currency.BOMComponentReferenceDesignator(
                            webobjs[i].Id, webobjs[i].CompId, webobjs[i].ReferenceDesignatorId, webobjs[i].Count);
                    }
                }
            }
            return refDesignatorArr;
        }

        #region Properties
        /// <summary>
        /// Property for Id
        /// </summary>
        public long Id
        {
            get
            {
                return m_id;
            }
        }
        /// <summary>
        /// Property for CompId
        /// </summary>
        public long CompId
        {
            get
            {
                return m_compId;
            }
        }
        /// <summary>
        /// Property for ReferenceDesignatorId
        /// </summary>
        public long ReferenceDesignatorId
        {
            get
            {
                return m_refDesignatorId;
            }
        }
        /// <summary>
        /// Property for Count
        /// </summary>
        public int Count
        {
            // Count falls back to the field default of -1 when the XML has no Cnt attribute.
            get
            {
                return m_count;
            }
        }
        #endregion
    }
}
