/*
 * Converts RenameRestriction objects into XML-serializable records, each with a numeric code, a
 * file ID and info text, either one at a time or in bulk from an ArrayList. Both bulk helpers give
 * null instead of an empty array when the list has no items.
 */
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v17
{
	[XmlType (TypeName = "FileRenameRestric")]
	public class FileRenameRestriction
	{
		[XmlAttribute ("Code")]
		public int m_code;

		[XmlAttribute ("FileId")]
		public long m_fileId;

		[XmlAttribute ("Info")]
		public string m_param;

		public FileRenameRestriction()
		{
		}

		public FileRenameRestriction(RenameRestriction r) 
		{
			Set(r);
		}

		public void Set(RenameRestriction r) 
		{
			m_code = (int)r.Code;
			m_fileId = r.FileID;
			m_param = r.Param;
		}

		public static void SetArray(out FileRenameRestriction[] renameRestricArr, ArrayList renameRestricArrList) 
		{
			renameRestricArr = null;
			// Typed ToArray throws if any list element is not a RenameRestriction.
			RenameRestriction[] rTmp = (RenameRestriction[]) renameRestricArrList.ToArray(typeof(RenameRestriction));
			if (rTmp.Length > 0) 
			{
				renameRestricArr = new FileRenameRestriction[rTmp.Length];
				for (int i=0; i<rTmp.Length; i++) 
				{
					renameRestricArr[i] = new FileRenameRestriction(rTmp[i]);
				} 
			} 
		}
		/// <summary>
		/// Same result as SetArray but returned directly; the per-item cast throws on a foreign
		/// element.
		/// </summary>
		public static FileRenameRestriction[] ToArray(ArrayList svrRestrictList)
		{
			if (svrRestrictList.Count == 0)
			{
				return null;
			}
			FileRenameRestriction[] returnArr = new FileRenameRestriction[svrRestrictList.Count];
			for (int i=0;i<svrRestrictList.Count;i++)
			{
				returnArr[i] = new FileRenameRestriction((RenameRestriction) svrRestrictList[i]);
			}
			return returnArr;
		}
	}
}
