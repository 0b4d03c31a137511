using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("FileNameAndURL")]
	public class PackageContent
	{
		#region Attributes

		[XmlAttribute(AttributeName = "URL")]
		public string URL;
		[XmlAttribute(AttributeName = "Name")]
		public string Name;

		/// <summary>
		/// If the XML omits FileSize it stays -1; the server constructor always overwrites it.
		/// </summary>
		[XmlAttribute(AttributeName = "FileSize")]
		public Int64 FileSize = -1;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PackageContent"/> class.
		/// <note>Required by the XMLSerializer</note>
		/// </summary>
		public PackageContent()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PackageContent"/> class.
		/// </summary>
		/// <param name="packageFile">The server side object</param>
		public PackageContent(Connectivity.Package.Util.PackageContent packageFile)
		{
			// A null server object throws XmlSerializeException.
			if (packageFile == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Package.Util.PackageContent));
			}

			this.URL = packageFile.URL;
			this.Name = packageFile.Name;

			this.FileSize = packageFile.FileSize;
		}

		#endregion

		#region Methods

		/// <summary>
		/// A null list gives null, but an empty list gives an empty array. A null element throws
		/// XmlSerializeException.
		/// </summary>
		public static PackageContent[] ToArray(List<Connectivity.Package.Util.PackageContent> svrObjs)
		{
			if (svrObjs == null)
				return null;

			PackageContent[] result = new PackageContent[svrObjs.Count];

			for (int i = 0; i < svrObjs.Count; i++)
			{
				result[i] = new PackageContent(svrObjs[i]);
			}
			return result;
		}

		#endregion
	}
}
