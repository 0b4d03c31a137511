/*
 * Wraps an array of FileLockRestriction so that a list of restriction lists can be serialized as
 * an array of arrays. SetArray converts each inner ArrayList with FileLockRestriction.ToArray.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for FileLockRestrictionArray.
	/// </summary>
	[XmlType("FileLockRestricArray")]
	public class FileLockRestrictionArray
	{
		public FileLockRestriction[] FileLockRestrictions;
		public FileLockRestrictionArray(){}
		public FileLockRestrictionArray(FileLockRestriction[] restrictions)
		{
			FileLockRestrictions = restrictions;
		}

		/// <summary>
		/// Unlike the other SetArray methods here, this one always allocates an array of the list's
		/// length, so an empty list gives an empty array rather than null. Every entry must be an
		/// ArrayList.
		/// </summary>
		public static void SetArray(out FileLockRestrictionArray[] restrictionArrayArr,
			ArrayList restrictionArrayArrList)
		{			
			restrictionArrayArr = null;
			restrictionArrayArr = new FileLockRestrictionArray[restrictionArrayArrList.Count];
			
			for(int index = 0;index<restrictionArrayArrList.Count;index++)
			{
				FileLockRestriction[] restrictions = FileLockRestriction.ToArray((ArrayList)restrictionArrayArrList[index]);
				restrictionArrayArr[index] = new FileLockRestrictionArray(restrictions);
			}
		}
	}
}
