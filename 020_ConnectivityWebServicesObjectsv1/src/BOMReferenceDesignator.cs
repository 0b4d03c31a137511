/*
 * Converts reference designators between the server type, aliased NW, and the XML web form. A
 * reference designator is an id plus tag, location and installation strings. The constructor and
 * Set copy one server object, and the static ToArray overloads convert whole arrays in either
 * direction. Both overloads return null for null or empty input.
 */
using Connectivity.ContentSourceProperties.Currency;
using System.Xml.Serialization;
using NW = Connectivity.ContentSourceProperties.Currency;
using Connectivity.Web.Services.Objects;

namespace Connectivity.Web.Services.Objects.v18 {
    [ XmlType("BOMRefDesig") ]
    public class BOMReferenceDesignator {
        /// <summary>
        /// Defaults to -1 so a deserialized or new object without an Id attribute reads as unset.
        /// The three string fields stay null when absent.
        /// </summary>
        [ XmlAttribute(AttributeName="Id") ]
        public long m_id = -1;
        [ XmlAttribute(AttributeName="Tag") ]
        public string m_tag;
        [ XmlAttribute(AttributeName="Loc") ]
        public string m_location;
        [ XmlAttribute(AttributeName="Inst") ]
        public string m_installation;
        
        public BOMReferenceDesignator() { }
        public BOMReferenceDesignator(long referenceDesignatorId, string tag, string location, string installation) {
            this.m_id = referenceDesignatorId;
            this.m_tag = tag;
            this.m_location = location;
            this.m_installation = installation;
        }
            
        public BOMReferenceDesignator(NW.BOMReferenceDesignator srvobj) {
            this.Set(srvobj);
        }
        /// <summary>
        /// Throws XmlSerializeException on null. Otherwise it copies all four values, with the
        /// server's ReferenceDesignatorId going into m_id.
        /// </summary>
        public void Set(NW.BOMReferenceDesignator srvobj) {
            if (srvobj == null) {
                throw new XmlSerializeException(typeof(NW.BOMReferenceDesignator));
            }
            this.m_id = srvobj.ReferenceDesignatorId;
            this.m_tag = srvobj.Tag;
            this.m_location = srvobj.Location;
            this.m_installation = srvobj.Installation;
        }
        /// <summary>
        /// Each server element goes through the constructor, whose Set throws on a null element.
        /// Null or empty input returns null.
        /// </summary>
        public static BOMReferenceDesignator[] ToArray(NW.BOMReferenceDesignator[] srvobjs) {
            BOMReferenceDesignator[] webobjs = null;
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int num = srvobjs.Length;
                webobjs = new BOMReferenceDesignator[num];
                for (int i = 0; i < num; i++)
                { webobjs[i] = new BOMReferenceDesignator(srvobjs[i]); }
            }
            return webobjs;
        }
        /// <summary>
        /// Null or empty input returns null. For example, an input array of two items where the
        /// second is null gives a two-slot result with only the first filled.
        /// </summary>
        public static NW.BOMReferenceDesignator[] ToArray(BOMReferenceDesignator[] webobjs) {
            NW.BOMReferenceDesignator[] srvobjs = null;
            if (webobjs != null && webobjs.Length > 0) {
                int num = webobjs.Length;
                srvobjs = new NW.BOMReferenceDesignator[num];
                for (int i = 0; i < num; i++)
                {
                    // A null web element leaves its slot null rather than throwing, so indexes
                    // still match the input.
                    if (webobjs[i] != null)
                    {
                        srvobjs[i] = new NW.BOMReferenceDesignator(webobjs[i].Id, webobjs[i].Tag,
                            webobjs[i].Location, webobjs[i].Installation);
                    }
                }
            }
            return srvobjs;
        }
        public long Id {
            get { return this.m_id; }
        }
        public string Tag {
            get { return this.m_tag; }
        }
        public string Location {
            get { return this.m_location; }
        }
        public string Installation {
            get { return this.m_installation; }
        }
    }
}
