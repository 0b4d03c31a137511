 using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// This class describes the WebObject out of which WebService would construct
	/// a BOM Reference Designator atttribute..
	/// </summary>
	[XmlType("BOMRefDesigAttr")]
    public class BOMReferenceDesignatorAttribute
    { 
        // Id
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;
        //Reference Designator Id
        [XmlAttribute(AttributeName = "RefId")]
        public long m_refDesignatorId = -1;
        // Property Id
        [XmlAttribute(AttributeName = "PropId")]
        public long m_propertyId = -1;

        //Value
        [XmlAttribute(AttributeName = "Val")]
        public string m_value;

        /// <summary>
        /// Default Constructor for the Webby
        /// </summary>
        public BOMReferenceDesignatorAttribute()
        {
        }

        /// <summary>
        /// Another Constructor. Mostly used on client side.
        /// </summary>
        /// <param name="referenceDesignatorAttributeId">Reference Designator Attribute's Id</param>
        /// <param name="referenceDesignatorId">Reference Designator Id</param>
        /// <param name="propId">Property Id</param>
        /// <param name="val">Value</param>
        public BOMReferenceDesignatorAttribute(long referenceDesignatorAttributeId, long referenceDesignatorId, long propId, string val)
        {
            // Every field is copied as given, so ids that the caller leaves at -1 reach the XML
            // unchanged and are not validated here.
            m_id = referenceDesignatorAttributeId;
            m_refDesignatorId = referenceDesignatorId;
            m_propertyId = propId;
            m_value = val;
        }
        /// <summary>
        /// Used on server-side
        /// </summary>
        /// <param name="srvobj">Service side BOMReferenceDesignatorAttribute object</param>
        public BOMReferenceDesignatorAttribute(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute srvobj)
        {
            // Delegates to Set, so a null server object throws XmlSerializeException instead of
            // building an object with the -1 defaults.
            Set(srvobj);
        }

        /// <summary>
        /// Set method used on client side
        /// </summary>
        /// <param name="srvobj">Service side BOMReferenceDesignatorAttribute object</param>
        public void Set(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute srvobj)
        {
            // A null source is reported as a serialization failure naming the server type, rather
            // than leaving a half-filled web object.
            if (srvobj == null)
            {
                throw new Connectivity.Web.Services.Objects.XmlSerializeException(
                    typeof(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute));
            }

            // The web Id comes from ReferenceDesignatorAttributeId, the attribute's own id, not
            // from the designator id copied on the next line.
            m_id = srvobj.ReferenceDesignatorAttributeId;
            m_refDesignatorId = srvobj.ReferenceDesignatorId;
            m_propertyId = srvobj.PropertyId;
            m_value = srvobj.Value;

        }

        /// <summary>
        /// Used on the client side
        /// </summary>
        /// <param name="srvobjs">Service side objects</param>
        /// <returns>Array of web side objects</returns>
        public static BOMReferenceDesignatorAttribute[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[] srvobjs)
        {
            // Both null and an empty input give null, not an empty array, so callers must check
            // for null before reading Length.
            BOMReferenceDesignatorAttribute[] refDesignatorArr = null;
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int count = srvobjs.Length;
                refDesignatorArr = new BOMReferenceDesignatorAttribute[count];
                for (int i = 0; i < count; i++)
                {
                    // Unlike the reverse conversion, a null element is not skipped here: it
                    // reaches Set and throws XmlSerializeException.
                    refDesignatorArr[i] =
                        new BOMReferenceDesignatorAttribute(srvobjs[i]);
                }
            }
            return refDesignatorArr;
        }

        /// <summary>
        /// Used on the server side.
        /// </summary>
        /// <param name="webobjs">Web side objects</param>
        /// <returns>Array of service side objects</returns>
        public static Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[] ToArray(BOMReferenceDesignatorAttribute[] webobjs)
        {
            // Null or empty input returns null rather than an empty array.
            Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[] refDesignatorArr = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int count = webobjs.Length;
                refDesignatorArr = new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[count];
                for (int i = 0; i < count; i++)
                {
                    // A null web element leaves a null slot at the same index, so the output
                    // length and positions always match the input.
                    if (webobjs[i] != null)
                    {
                        refDesignatorArr[i] =
                            new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute(
                            webobjs[i].Id, webobjs[i].ReferenceDesignatorId, webobjs[i].PropertyId, webobjs[i].Value);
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
            // The properties are read-only and return the public fields, which stay writable so
            // that XmlSerializer can fill them.
            get
            {
                return m_id;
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
        /// Property for PropertyId
        /// </summary>
        public long PropertyId
        {
            get
            {
                return m_propertyId;
            }
        }
        /// <summary>
        /// Property for Value
        /// </summary>
        public string Value
        {
            get
            {
                return m_value;
            }
        }
        #endregion
    }
}
