/*
 * Wraps a server-side access control list as an XML-serializable object and converts server lists
 * of ACLs into arrays of it. The list's id becomes the "Id" attribute, and its entries become an
 * "ACEArray" element whose items are built by ACE.ToClientSideArray.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16 
{
    ///<summary>
    /// Holds the Access Control List for a Entity
    ///</summary>
    [XmlType("ACL")]
    public class ACL
    {
		[XmlAttribute(AttributeName="Id")]
        public long m_aclId;
        
		[XmlArray(ElementName = "ACEArray")]
        [XmlArrayItem(ElementName = "ACE")]
		public ACE[] m_aceList;


        public ACL()
        { }

        public ACL(long aclId, ACE[] aceList)
        {
            m_aclId = aclId;
            m_aceList = aceList;
        }

        public ACL(Core.Objects.ACL srvSideAcl)
        {
            m_aclId = srvSideAcl.Id;
            m_aceList = ACE.ToClientSideArray(srvSideAcl.Entries);
        }

        /// <summary>
        /// A null or empty input returns null, not an empty array. A null item stays null at the
        /// same index, so each position still matches the server list, and the cast to the server
        /// ACL runs only on items that are not null.
        /// </summary>
        public static ACL[] ToClientSideArray(System.Collections.ArrayList srvSideArray)
        {
            if (srvSideArray == null || srvSideArray.Count == 0)
                return null;

            ACL[] objs = new ACL[srvSideArray.Count];

            for (int i = 0; i < srvSideArray.Count; ++i)
            {
                if (srvSideArray[i] == null)
                {
                    objs[i] = null;
                    continue;
                }

                objs[i] = new ACL((Core.Objects.ACL)srvSideArray[i]);
            }

            return objs;
        }
    }
}
