/*
 * Converts a server-side core link into an XML-serializable web object holding the link id, link
 * number, and the id and class name of the parent entity and the target entity. FromServiceArray
 * maps an ArrayList of server links into an array.
 */
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Core.Objects;
using Connectivity.Util;

namespace Connectivity.Web.Services.Objects.v17
{
    /// <summary>
    /// Summary description for Lnk.
    /// </summary>
    /// 
    [XmlType("Lnk")]
    public class Link
    {
        #region data members

        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;

        [XmlAttribute(AttributeName = "LnkNum")]
        public string m_linkNumber;

        [XmlAttribute(AttributeName = "ParentId")]
        public long m_ParentId = -1;

        /// <summary>
        /// Holds the server ParentEntityClassName; the target class field below likewise holds
        /// ToEntityClassName.
        /// </summary>
        [XmlAttribute(AttributeName = "ParEntClsId")]
        public string m_parentEntityClassId;

        [XmlAttribute(AttributeName = "ToEntId")]
        public long m_ToEntityId = -1;

        [XmlAttribute(AttributeName = "ToEntClsId")]
        public string m_ToEntityClassId = null;
        #endregion

        #region constructor

        public Link()
        {
            //Default Constructor needed for XMLSerialisation
        }

        /// <summary>
        /// Reads srvObj's members directly, without a null check first, so srvObj must be non-null
        /// or a NullReferenceException is thrown.
        /// </summary>
        public Link(Connectivity.Core.Objects.Link srvObj)
        {
            this.m_id = srvObj.LinkId;
            this.m_linkNumber = srvObj.LinkNumber;
            this.m_ParentId = srvObj.ParentId;
            this.m_parentEntityClassId = srvObj.ParentEntityClassName;
            this.m_ToEntityId = srvObj.ToEntityId;
            this.m_ToEntityClassId = srvObj.ToEntityClassName;

        }

        /// <summary>
        /// A null or empty list returns null.
        /// </summary>
        public static Link[] FromServiceArray(ArrayList svrObjs)
        {
            if (svrObjs != null && svrObjs.Count > 0)
            {
                Link[] links = new Link[svrObjs.Count];
                for (int i = 0; i < svrObjs.Count; i++)
                {
                    // The as cast gives null for any entry that is not a server Link, and the
                    // constructor then throws. Every entry must therefore be a server Link.
                    links[i] = new Link(svrObjs[i] as Connectivity.Core.Objects.Link);
                }
                return links;
            }

            return null;
        }
        #endregion constructor

    }
}
