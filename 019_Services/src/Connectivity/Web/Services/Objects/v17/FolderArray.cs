/*
 * Wraps a Folder array so that a list of folder lists can be serialized as an array of arrays.
 * SetArray builds one FolderArray for each inner ArrayList through Folder.SetArray.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for FolderArray.
	/// </summary>
	[XmlType("FolderArray")]
	public class FolderArray
	{
		public Folder[] Folders;

		public FolderArray()
		{

		}

		public FolderArray(Folder[] array)
		{
			Folders = array;
		}

		/// <summary>
		/// A null or empty outer list gives null. Each element must be an ArrayList; a null or
		/// empty inner list gives a FolderArray whose Folders is null.
		/// </summary>
		public static void SetArray(out FolderArray[] folderArrayArr,
			ArrayList folderArrayArrList)
		{			
			folderArrayArr = null;
			if(folderArrayArrList != null && folderArrayArrList.Count > 0)
			{
				folderArrayArr = new FolderArray[folderArrayArrList.Count];

				for(int index = 0;index<folderArrayArrList.Count;index++)
				{
					Folder[] folders = null;
					
					Folder.SetArray(out folders,(ArrayList)folderArrayArrList[index]);
					folderArrayArr[index] = new FolderArray(folders);
				}
			}
		}
	}
}
