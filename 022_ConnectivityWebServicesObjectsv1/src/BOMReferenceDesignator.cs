using System;
using System.Xml.Serialization;
using Connectivity.ContentSourceProperties;
using Connectivity.Platform;
using Connectivity.VaultContent;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Objects;
using Connectivity.Services;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Object representing BOM Ref Designator as defined by VaultPro Currency Classes.
	/// </summary>
	[XmlType("BOMRefDesig")]
	public class BOMReferenceDesignator
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BOMReferenceDesignator()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMReferenceDesignator(long referenceDesignatorId, string tag, string location, string installation)
		{
			m_id = referenceDesignatorId;
			m_tag = tag;
			m_location = location;
			m_installation = installation;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMReferenceDesignator(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator srvobj)
		{
			Set(srvobj);
		}

		/// <summary>
		/// Sets the object to the given server object
		/// </summary>
		public void Set(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator srvobj)
		{
			// A null server designator throws rather than leaving the -1 id default in place.
			if (srvobj == null)
			{
				throw (new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator)));
			}

			m_id = srvobj.ReferenceDesignatorId;
			m_tag = srvobj.Tag;
			m_location = srvobj.Location;
			m_installation = srvobj.Installation;
		}

		/// <summary>
		/// Populates an array of web service objects
		/// from an array of server-side objects
		/// </summary>
		public static BOMReferenceDesignator[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[] srvobjs)
		{
			BOMReferenceDesignator[] webobjs = null;

			// Null or empty input both return null instead of an empty array.
			if ((srvobjs != null) && (srvobjs.Length > 0))
			{
				int arraySize = srvobjs.Length;
				webobjs = new BOMReferenceDesignator[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// A null server element reaches Set and throws, failing the whole conversion.
					webobjs[i] = new BOMReferenceDesignator(srvobjs[i]);
				}
			}
			return webobjs;
		}

		/// <summary>
		/// Populates an array of BOMReferenceDesignator objects
		/// from an array of BP service objects
		/// </summary>
		public static Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[] ToArray(BOMReferenceDesignator[] webobjs)
		{
			Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[] srvobjs = null;

			if ((webobjs != null) && (webobjs.Length > 0))
			{
				int arraySize = webobjs.Length;
				srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// Null web elements leave nulls at the same index, keeping the array length.
					if (webobjs[i] != null)
					{
						srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignator(webobjs[i].Id, webobjs[i].Tag, webobjs[i].Location, webobjs[i].Installation);
					}
				}
			}

			return srvobjs;
		}

		/// <summary>
		/// Property - Id
		/// </summary>
		public long Id
		{
			get { return m_id; }
		}

		/// <summary>
		/// Property - Tag
		/// </summary>
		public string Tag
		{
			get { return m_tag; }
		}

		/// <summary>
		/// Property - Location
		/// </summary>
		public string Location
		{
			get { return m_location; }
		}

		/// <summary>
		/// Property - Installation
		/// </summary>
		public string Installation
		{
			get { return m_installation; }
		}


		/// <summary>
		/// These public fields, not the get-only properties, are what XmlSerializer reads and
		/// writes.
		/// </summary>
		[XmlAttribute(AttributeName = "Tag")]
		public string m_tag;

		[XmlAttribute(AttributeName = "Loc")]
		public string m_location;

		[XmlAttribute(AttributeName = "Inst")]
		public string m_installation;

		/// <summary>
		/// -1 stands for an id that was never set.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;
	}

}
