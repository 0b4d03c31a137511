/*
 * Wraps a File array so that a list of file lists can be serialized as an array of arrays.
 * SetArray builds one FileArray for each inner ArrayList through File.SetArray.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17		
{
	/// <summary>
	/// Summary description for FileArray.
	/// </summary>
	[XmlType("FileArray")]
	public class FileArray
	{
		public File[] Files;

		public FileArray()
		{
		
		}
		
		

		public FileArray(File[] files)
		{
			Files = files;
		}

		/// <summary>
		/// A null or empty outer list gives null. Each element must be an ArrayList; an inner list
		/// that is null or empty gives a FileArray whose Files is null.
		/// </summary>
		public static void SetArray(out FileArray[] fileArrays,ArrayList fileArrayList)
		{
			fileArrays = null;
			if(fileArrayList !=null && fileArrayList.Count>0)
			{
				fileArrays = new FileArray[fileArrayList.Count];
				for(int index = 0; index<fileArrayList.Count; index++)
				{
					File[] fileArr = null;
					File.SetArray(out fileArr,(ArrayList)fileArrayList[index]);
					fileArrays[index] = new FileArray(fileArr);
				}
			}
		}
	}
}
