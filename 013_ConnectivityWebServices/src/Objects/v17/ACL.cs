/*
 * Wraps a server-side access control list as an XML-serializable web object: an id plus an array
 * of entries, with the entries converted by the entry type's own array converter. The array helper
 * maps a non-generic list one-to-one and keeps null slots as null. It returns null, not an empty
 * array, when the input is null or empty.
 */
using System.Xml.Serialization;
using Connectivity.Server.Common.Extensions;
using ACE = Connectivity.Web.Services.Objects.v16.ACE;

namespace Connectivity.Web.Services.Objects.v17
{
	#region ACL
	
	[XmlType("ACL")]
	public class ACL
	{
		public ACL()
		{
		}

		public ACL(long aclId, ACE[] aceList)
		{
			m_aclId = aclId;
			m_aceList = aceList;
		}

        /// <summary>
        /// Entries are delegated to ACE.ToClientSideArray, so null or empty entry lists follow that
        /// method's rules.
        /// </summary>
        public ACL(Core.Objects.ACL srvSideAcl)
        {
            m_aclId = srvSideAcl.Id;
            m_aceList = ACE.ToClientSideArray(srvSideAcl.Entries);
        }

        /// <summary>
        /// Each non-null element is cast to the server ACL type, so any other element type throws
        /// InvalidCastException. Example: a list [a, null, b] yields an array of length 3 with
        /// index 1 left null.
        /// </summary>
        public static ACL[] ToClientSideArray(System.Collections.ArrayList srvSideArray)
        {
            if (srvSideArray == null || srvSideArray.Count == 0)
            {
                return null;
            }

            ACL[] reArray = new ACL[srvSideArray.Count];
            for (int i = 0; i < srvSideArray.Count; i++)
            {
                if (srvSideArray[i] != null)
                {
                    reArray[i] = new ACL((Connectivity.Core.Objects.ACL)srvSideArray[i]);
                }
                else
                {
                    reArray[i] = null;
                }
            }
            return reArray;
        }

        /// <summary>
        /// Written as the Id attribute. The entries below go out as an ACEArray element holding one
        /// ACE element per entry.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_aclId;
        [XmlArray(ElementName = "ACEArray")]		
        [XmlArrayItem(ElementName = "ACE")]
        public ACE[] m_aceList;
    }
	
	#endregion
}
