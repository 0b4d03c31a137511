/*
 * Converts core Link objects into serializable Lnk elements holding the link id and number, the
 * parent id and class, and the target entity id and class. FromServiceArray maps an ArrayList and
 * returns null for a null or empty list.
 */
using System.Collections;
using System.Xml.Serialization;

using Conn = Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("Lnk")]
    public class Link
    {
        public Link()
        {
        }

        public Link(Conn.Link srvObj)
        {
            // Has no null check, so srvObj must not be null.
            this.m_id = srvObj.LinkId;
            this.m_linkNumber = srvObj.LinkNumber;
            this.m_ParentId = srvObj.ParentId;
            this.m_parentEntityClassId = srvObj.ParentEntityClassName;
            this.m_ToEntityId = srvObj.ToEntityId;
            this.m_ToEntityClassId = srvObj.ToEntityClassName;
        }

        public static Link[] FromServiceArray(ArrayList svrObjs)
        {
            if (svrObjs != null && svrObjs.Count > 0)
            {
                Link[] objs = new Link[svrObjs.Count];
                for (int i = 0; i < svrObjs.Count; i++)
                {
                    // Elements are converted with as, so every element must be a Conn.Link; an
                    // element of any other type reaches the constructor as null.
                    objs[i] = new Link(svrObjs[i] as Conn.Link);
                }
                return objs;
            }
            return null;
        }

        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;
        [XmlAttribute(AttributeName = "LnkNum")]
        public string m_linkNumber;
        [XmlAttribute(AttributeName = "ParentId")]
        public long m_ParentId = -1;
        /// <summary>
        /// Named as an id but filled from ParentEntityClassName, so it holds the parent's class
        /// name; m_ToEntityClassId likewise holds ToEntityClassName.
        /// </summary>
        [XmlAttribute(AttributeName = "ParEntClsId")]
        public string m_parentEntityClassId;
        [XmlAttribute(AttributeName = "ToEntId")]
        public long m_ToEntityId = -1;
        [XmlAttribute(AttributeName = "ToEntClsId")]
        public string m_ToEntityClassId;
    }
}
