/*
 * Converts document-layer lock restrictions into serializable code-and-info pairs. Set handles a
 * single restriction, and SetArray and ToArray handle a whole list, each giving null for an empty
 * one. FileLockRestrictionArray wraps one such array, and its SetArray builds one wrapper for each
 * inner ArrayList of an outer list.
 */
using System.Collections;
using System.Xml.Serialization;

using Conn = Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("FileLockRestric")]
    public class FileLockRestriction
    {
        public FileLockRestriction(){}

        public FileLockRestriction(Conn.LockRestriction r)
        {
            Set(r);
        }

        public void Set(Conn.LockRestriction r)
        {
            // Has no null check, so r must not be null.
            m_code = r.Code;
            m_param = r.Param;
        }

        public static void SetArray(out FileLockRestriction[] lockRestricArr, ArrayList lockRestricArrList)
        {
            lockRestricArr = null;
            // ToArray(Type) copies into a typed array and throws InvalidCastException if any
            // element is not a LockRestriction.
            Conn.LockRestriction[] srvArr = (Conn.LockRestriction[])lockRestricArrList.ToArray(typeof(Conn.LockRestriction));
            if (srvArr.Length > 0)
            {
                lockRestricArr = new FileLockRestriction[srvArr.Length];
                for (int i = 0; i < srvArr.Length; i++)
                {
                    lockRestricArr[i] = new FileLockRestriction(srvArr[i]);
                }
            }
        }
        /// <summary>
        /// Gives the same result as SetArray but returns it directly and casts element by element;
        /// an empty list gives null.
        /// </summary>
        public static FileLockRestriction[] ToArray(ArrayList svrRestrictList)
        {
            if (svrRestrictList.Count == 0)
            {
                return null;
            }
            
            FileLockRestriction[] objArr = new FileLockRestriction[svrRestrictList.Count];
            for (int i = 0; i < svrRestrictList.Count; i++)
            {
                objArr[i] = new FileLockRestriction((Conn.LockRestriction)svrRestrictList[i]);
            }
                
            return objArr;
        }

        [XmlAttribute(AttributeName = "Code")]
        public int m_code;
        /// <summary>
        /// Param is serialized under the attribute name Info.
        /// </summary>
        [XmlAttribute(AttributeName = "Info")]
        public string m_param;
    }


    [XmlType("FileLockRestricArray")]
    public class FileLockRestrictionArray
    {
        public FileLockRestrictionArray()
        {
        }
        public FileLockRestrictionArray(FileLockRestriction[] restrictions)
        {
            FileLockRestrictions = restrictions;
        }
        public FileLockRestriction[] FileLockRestrictions;

        public static void SetArray(out FileLockRestrictionArray[] restrictionArrayArr, ArrayList restrictionArrayArrList)
        {
            restrictionArrayArr = null;

            // The outer array always has one slot per inner list, even when the count is 0, and an
            // empty inner list gives a wrapper whose FileLockRestrictions is null. For example,
            // [[a, b], []] becomes two wrappers, holding a two-element array and null.
            restrictionArrayArr = new FileLockRestrictionArray[restrictionArrayArrList.Count];
            for (int i = 0; i < restrictionArrayArrList.Count; i++)
            {
                FileLockRestriction[] restricArr = FileLockRestriction.ToArray((ArrayList)restrictionArrayArrList[i]);
                restrictionArrayArr[i] = new FileLockRestrictionArray(restricArr);
            }
        }
    }
}
