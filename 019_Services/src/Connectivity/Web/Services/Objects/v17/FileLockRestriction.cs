using System;
using System.Xml.Serialization;
using System.Collections;
using Conn = Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v17
{ 
    /// <summary>
    /// XML Serializable class to transmit Lock Restriction info
    /// </summary>
    [XmlType(TypeName = "FileLockRestric")]
    public class FileLockRestriction
    {
        /// <summary>
        /// is locked code
        /// </summary>
        [XmlAttribute(AttributeName = "Code")]
        public int m_code;
        /// <summary>
        /// section with string parameter
        /// </summary>

        [XmlAttribute(AttributeName = "Info")]
        public string m_param;

        /// <summary>
        /// Constructor for xml serialization
        /// </summary>
        public FileLockRestriction()
        {
        }

        /// <summary>
        /// Constructor to wrap LockRestriction class
        /// </summary>
        public FileLockRestriction(Conn.LockRestriction r)
        {
            Set(r);
        }

        /// <summary>
        /// Sets class LockRestriction to the class variables
        /// </summary>
        public void Set(Conn.LockRestriction r)
        {
            m_code = r.Code;
            m_param = r.Param;
        }

        /// <summary>
        /// Wraps ArrayList to the array of FileLockRestriction
        /// </summary>
        public static void SetArray(out FileLockRestriction[] lockRestricArr, ArrayList lockRestricArrList)
        {
            // The out parameter needs a value on every path, so an empty list leaves it null
            // rather than an empty array.
            lockRestricArr = null;
            // Every element must be a Conn.LockRestriction, or the typed copy throws; a null
            // element passes here but throws once Set reads it.
            Conn.LockRestriction[] restrictArr = (Conn.LockRestriction[])lockRestricArrList.ToArray(typeof(Conn.LockRestriction));
            if (restrictArr.Length > 0)
            {
                lockRestricArr = new FileLockRestriction[restrictArr.Length];
                for (int i = 0; i < restrictArr.Length; ++i)
                {
                    lockRestricArr[i] = new FileLockRestriction(restrictArr[i]);
                }
            }
        }

        /// <summary>
        /// Wraps ArrayList to the array of FileLockRestriction
        /// </summary>
        public static FileLockRestriction[] ToArray(System.Collections.ArrayList svrRestrictList)
        {
            // An empty list yields null, not an empty array, so callers must test for null.
            if (svrRestrictList.Count == 0)
                return null;
            FileLockRestriction[] result = new FileLockRestriction[svrRestrictList.Count];
            for (int i = 0; i < svrRestrictList.Count; ++i)
            {
                // The cast throws for any element that is not a Conn.LockRestriction.
                result[i] = new FileLockRestriction((Conn.LockRestriction)svrRestrictList[i]);
            }
            return result;
        }
    }
}
