/*
 * Turns server purge restrictions into XML-serializable file delete restriction records. The
 * constructor copies code, parameters, override flag and master, iteration and version ids from
 * one PurgeRestriction. ToArray does that for every entry of an ArrayList.
 */
using System.Xml.Serialization;
using Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v18 {
    [ XmlType("FileDelRestricEx") ]
    public class FileDeleteRestrictionEx {
        [ XmlAttribute(AttributeName="Code") ]
        public int m_code;
        [ XmlAttribute(AttributeName="Param") ]
        public string m_param;
        [ XmlAttribute(AttributeName="Param2") ]
        public string m_param2;
        /// <summary>
        /// The attribute names in these XmlAttribute declarations are the wire names clients read,
        /// so they must not change when fields are renamed.
        /// </summary>
        [ XmlAttribute(AttributeName="canOverde") ]
        public bool m_canOverride;
        [ XmlAttribute(AttributeName="MasterId") ]
        public long m_masterId = -1;
        [ XmlAttribute(AttributeName="FileId") ]
        public long m_iterationId = -1;
        [ XmlAttribute(AttributeName="VerNum") ]
        public int m_iterationNumber = -1;
        
        public FileDeleteRestrictionEx() {
        }

        /// <summary>
        /// Copies every value from pr, which must not be null.
        /// </summary>
        public FileDeleteRestrictionEx(PurgeRestriction pr) {
            m_code = pr.Code;
            m_masterId = pr.MasterId;
            m_iterationId = pr.IterationId;
            m_iterationNumber = pr.IterationNumber;
            m_param = pr.Param;
            m_param2 = pr.Param2;
            m_canOverride = pr.CanOverride;
        }
        
        /// <summary>
        /// Needs a non-null list. An empty list gives null, not an empty array, and every entry
        /// must be a PurgeRestriction or the cast throws InvalidCastException.
        /// </summary>
        public static FileDeleteRestrictionEx[] ToArray(System.Collections.ArrayList restrictions) {
            if (restrictions.Count == 0) {
                return null;
            }

            FileDeleteRestrictionEx[] restrictionEx = new FileDeleteRestrictionEx[restrictions.Count];
            for (int i=0; i<restrictions.Count; i++) restrictionEx[i] = new FileDeleteRestrictionEx((PurgeRestriction)restrictions[i]);
            return restrictionEx;
        }
    }
}
