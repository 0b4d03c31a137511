/*
 * Maps a package-layer Job into an XML-serialized ERP job whose fields all become short XML
 * attributes. The constructor copies each field directly, and ToArray applies it to an array of
 * jobs.
 */
using System;
using System.Xml.Serialization;

using Connectivity.Package.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
	[XmlType("ERPJob")]
	public class ERPJob
	{
		////////////////////////////////////////////////////////////////////////
		#region public
		public ERPJob() { }
		public ERPJob(Connectivity.Package.Objects.Job job)
		{
			// A null job throws XmlSerializeException, so ToArray fails if any array element is
			// null.
			if(job == null)
				throw new XmlSerializeException(typeof(Connectivity.Package.Objects.Job));

			ID = job.ID;
			MessageID = job.MessageID;
			Title = job.Title;
			Name = job.Name;
			JobType = job.JobType;
			Description = job.Description;
			PackageUri = job.PackageUri;
			Items = job.Items;
			CreateDateTime = job.CreateDateTime;
		}
		/// <summary>
		/// result stays null when the input is null or has length zero, so both cases return null.
		/// </summary>
		public static ERPJob[] ToArray(Connectivity.Package.Objects.Job[] jobs)
		{
			ERPJob[] result = null;
			if (jobs != null && jobs.Length > 0)
			{
				result = new ERPJob[jobs.Length];
				for (int idx = 0; (idx < jobs.Length); idx++)
					result[idx] = new ERPJob((jobs[idx]));
			}
			return result;
		}
		#endregion public

		////////////////////////////////////////////////////////////////////////
		#region public variables
		[XmlAttribute(AttributeName="Id")]
		public string ID;
		[XmlAttribute(AttributeName="MsgId")]
		public string MessageID;
		[XmlAttribute(AttributeName="Title")]
		public string Title;
		[XmlAttribute(AttributeName="Name")]
		public string Name;
		/// <summary>
		/// JobType is an enum, so XmlSerializer writes its member name as the JobTyp attribute.
		/// </summary>
		[XmlAttribute(AttributeName="JobTyp")]
		public JobType JobType;
		[XmlAttribute(AttributeName="Descr")]
		public string Description;
		[XmlAttribute(AttributeName="PkgURI")]
		public string PackageUri;
		/// <summary>
		/// Items is copied from job.Items and written as ItemCount.
		/// </summary>
		[XmlAttribute(AttributeName="ItemCount")]
		public long Items;
		[XmlAttribute(AttributeName="CreateDate")]
		public DateTime CreateDateTime;
		#endregion public variables
	}
}
