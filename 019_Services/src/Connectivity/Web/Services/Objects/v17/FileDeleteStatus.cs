/*
 * Pairs a numeric purge result code with the web File built from a server PurgeStatus. ToArray
 * converts an ArrayList of statuses into an array.
 */
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for FileDeleteStatus
	/// </summary>
	[XmlType("FileDelStatus")]
	public class FileDeleteStatus
	{

        [XmlAttribute(AttributeName = "Code")]
		public int m_code;

        [XmlElement(ElementName = "File")]
		public File m_file;

		public FileDeleteStatus()
		{
		}


		public FileDeleteStatus(PurgeStatus ps)
		{
			this.m_code = ps.Code;
			this.m_file = new File(ps.File);

		}

		/// <summary>
		/// An empty list returns null. Every entry must be a PurgeStatus whose File is non-null, or
		/// the cast or File.Set throws.
		/// </summary>
		public static FileDeleteStatus[] ToArray(ArrayList statuses) 
		{
			if (statuses.Count == 0) 
			{
				return null;
			}
	
			FileDeleteStatus[] fds = new FileDeleteStatus[statuses.Count];

			for (int i=0; i<statuses.Count; i++)
			{
				fds[i] = new FileDeleteStatus((PurgeStatus)statuses[i]);
			}
			return fds;	
		}
	}
}
