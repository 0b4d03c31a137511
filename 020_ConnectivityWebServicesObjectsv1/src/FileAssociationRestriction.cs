/*
 * Turns document-layer dependency restrictions into XML-serializable FileAssocRestric elements,
 * each carrying a code, a file id, a file name and info text. Set copies a single restriction.
 * SetArray and ToArray convert a whole ArrayList, and both return null when the list is empty.
 */
using System.Collections;
using System.Xml.Serialization;

using Conn = Connectivity.Document.Util;
using Cs = Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("FileAssocRestric")]
    public class FileAssociationRestriction
    {
        public FileAssociationRestriction(){}

        public FileAssociationRestriction(Conn.DependencyRestriction d)
        {
            Set(d);
        }

        public void Set(Conn.DependencyRestriction d)
        {
            // Has no null check, so d must not be null; each call overwrites all four fields.
            m_code = d.Code;
            m_id = d.Id;
            m_fileName = d.FileName;
            m_info = d.Info;
        }
        
        public static void SetArray(out FileAssociationRestriction[] depRestricArr, ArrayList depRestricArrList)
        {
            depRestricArr = null;
            // ArrayList.ToArray(Type) needs every element to be a DependencyRestriction and throws
            // InvalidCastException otherwise; depRestricArrList itself must not be null.
            Conn.DependencyRestriction[] srvArr = (Conn.DependencyRestriction[])depRestricArrList.ToArray(typeof(Conn.DependencyRestriction));
            if (srvArr.Length > 0)
            {
                depRestricArr = new FileAssociationRestriction[srvArr.Length];
                for (int i = 0; i < srvArr.Length; i++)
                {
                    depRestricArr[i] = new FileAssociationRestriction(srvArr[i]);
                }
            }
        }

        public static FileAssociationRestriction[] ToArray(ArrayList restrictions)
        {
            // Empty input gives null rather than an empty array; restrictions itself must not be
            // null, and each element is cast to DependencyRestriction.
            if (restrictions.Count == 0)
            {
                return null;
            }

            FileAssociationRestriction[] objArr = new FileAssociationRestriction[restrictions.Count];
            for (int i = 0; i < restrictions.Count; i++)
            {
                objArr[i] = new FileAssociationRestriction((Conn.DependencyRestriction)restrictions[i]);
            }

            return objArr;
        }

        [XmlAttribute(AttributeName="Code")]
        public int m_code;
        /// <summary>
        /// Holds the restriction's Id, written under the attribute name FileId.
        /// </summary>
        [XmlAttribute(AttributeName="FileId")]
        public long m_id;
        [XmlAttribute(AttributeName="FileName")]
        public string m_fileName;
        [XmlAttribute(AttributeName="Info")]
        public string m_info;
    }
}
