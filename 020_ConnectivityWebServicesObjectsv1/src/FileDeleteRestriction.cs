/*
 * Converts document-layer delete restrictions into serializable code-and-info pairs and groups
 * them into arrays. FileDeleteRestriction.ToArray converts one ArrayList, returning null when it
 * is empty. FileDeleteRestrictionArray.SetArray calls it once for each inner list of an outer
 * ArrayList and wraps each result.
 */
using System.Collections;
using System.Xml.Serialization;

using Conn = Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("FileDelRestric")]
    public class FileDeleteRestriction
    {
        public FileDeleteRestriction(){}

        public FileDeleteRestriction(Conn.DeleteRestriction de)
        {
            m_code = de.Code;
            m_param = de.Param;
        }
        public static FileDeleteRestriction[] ToArray(ArrayList restrictions)
        {
            // An empty list yields null, not an empty array; each element is cast to
            // DeleteRestriction.
            if(restrictions.Count == 0)
            {
                return null;
            }
            
            FileDeleteRestriction[] objArr = new FileDeleteRestriction[restrictions.Count];
            for(int i = 0; i < restrictions.Count; i++)
            {
                objArr[i] = new FileDeleteRestriction((Conn.DeleteRestriction)restrictions[i]);
            }
                
            return objArr;
        }

        [XmlAttribute(AttributeName="Code")]
        public int m_code;
        /// <summary>
        /// Param is written under the attribute name Info.
        /// </summary>
        [XmlAttribute(AttributeName="Info")]
        public string m_param;
    }
    
    [XmlType("FileDelRestricArray")]
    public class FileDeleteRestrictionArray
    {
        public FileDeleteRestrictionArray(){}
        public FileDeleteRestrictionArray(FileDeleteRestriction[] restrictions)
        {
            FileDeleteRestrictions = restrictions;
        }
        public FileDeleteRestriction[] FileDeleteRestrictions;

        public static void SetArray(out FileDeleteRestrictionArray[] restrictionArrayArr, ArrayList restrictionArrayArrList)
        {
            restrictionArrayArr = null;

            // Unlike the inner conversion, the outer array is always allocated, even at length 0.
            // For example, an outer list [[r1], []] gives two wrappers, and the second holds a
            // null FileDeleteRestrictions because its inner list was empty.
            restrictionArrayArr = new FileDeleteRestrictionArray[restrictionArrayArrList.Count];
            for (int i = 0; i < restrictionArrayArrList.Count; i++)
            {
                FileDeleteRestriction[] restricArr = FileDeleteRestriction.ToArray((ArrayList)restrictionArrayArrList[i]);
                restrictionArrayArr[i] = new FileDeleteRestrictionArray(restricArr);
            }
        }
    }
}
