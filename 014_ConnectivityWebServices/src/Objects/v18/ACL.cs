using System;
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Web.Services.Impl.v18;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// ACL - Xml Serializable Object
	/// </summary>
    [XmlType("ACL")]
	public class ACL
	{
		/// <summary>
		/// Id
		/// </summary>
		[XmlAttribute(AttributeName="Id")]
		public Int64 m_aclId;

		/// <summary>
		/// List of ACEs
		/// </summary>
		[XmlArrayItem(ElementName="ACE")]
		[XmlArray(ElementName="ACEArray")]
		public ACE [] m_aceList;

		/// <summary>
		/// Constructor
		/// </summary>

		public ACL()
		{}

		/// <summary>
		/// Constructor
		/// </summary>

		public ACL(Int64 aclId, ACE [] aceList)
		{
			m_aclId   = aclId;
			m_aceList = aceList;
		}

		/// <summary>
		/// Constructor from server-side object
		/// </summary>
		public ACL(Connectivity.Core.Objects.ACL srvSideAcl)
		{
			// No null check here, so a null server-side ACL throws a NullReferenceException;
			// ToClientSideArray skips nulls before calling this.
			m_aclId   = srvSideAcl.Id;
			m_aceList = ACE.ToClientSideArray(srvSideAcl.Entries);
		}

		/// <summary>
		/// Convert a server-side array to a client-side .NET object array
		/// </summary>
		public static ACL[] ToClientSideArray(ArrayList srvSideArray)
		{
			// Null and empty input both return null, never a zero-length array.
			if (srvSideArray == null
				|| srvSideArray.Count == 0)
			{
				return null;
			}

			ACL[] objArray = new ACL[srvSideArray.Count];

			for(int i=0; i < srvSideArray.Count; i++)
			{
				// Null entries stay null at the same index so positions match the input.
				if(srvSideArray[i] == null)
				{
					objArray[i] = null;
				}
				else
				{
					objArray[i] = new ACL((Connectivity.Core.Objects.ACL) srvSideArray[i]);
				}
			}

			return objArray;
		}
	}
}
