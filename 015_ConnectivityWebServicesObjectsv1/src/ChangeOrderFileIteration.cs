/*
 * Wraps a v16 change order together with the version number of one file it holds, and builds these
 * in bulk from two parallel server arrays paired by index.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// A change order that holds a file, with the version of the file it holds.
	/// </summary>
	[XmlType("ChangeOrderFileIter")]
	public class ChangeOrderFileIteration
	{
		[XmlElement("ChangeOrder")] public ChangeOrder m_changeOrder;
		[XmlAttribute("VerNum")] public long m_versionNumber = -1;

		public ChangeOrderFileIteration()
		{
		}

		public ChangeOrderFileIteration(Connectivity.Process.Objects.ChangeOrder svrObj, long versionNumber)
		{
			m_changeOrder = new ChangeOrder(svrObj);
			m_versionNumber = versionNumber;
		}

		public static ChangeOrderFileIteration[] ToArray(Connectivity.Process.Objects.ChangeOrder[] svrObjs, long[] versionNumbers)
		{
			// Any mismatch gives null rather than a partial array: three change orders with
			// versions {4, 4, 7} give three entries, while two versions for three orders give
			// null.
			if (svrObjs == null || svrObjs.Length == 0 || versionNumbers == null || svrObjs.Length != versionNumbers.Length)
				return null;
			ChangeOrderFileIteration[] arr = new ChangeOrderFileIteration[svrObjs.Length];
			for (int i = 0; i < svrObjs.Length; i++)
				arr[i] = new ChangeOrderFileIteration(svrObjs[i], versionNumbers[i]);
			return arr;
		}
	}
}
