/*
 * Wraps core Facility objects as XML-attribute data for web service replies; ToArray converts an
 * ArrayList of core facilities one element at a time through the copying constructor.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects
{
	public class Facility
	{
		public Facility() { }

		public Facility(Connectivity.Core.Util.Facility facility)
		{
			if (facility == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Core.Util.Facility));
			}
			Name = facility.Name;
			DisplayName = facility.DisplayName;
		}

		public static Facility[] ToArray(ArrayList facilities)
		{
			// An empty input list yields null, not a zero-length array.
			if (facilities.Count == 0)
			{
				return null;
			}

			Facility[] objectFacilities = new Facility[facilities.Count];
			for (int i = 0; i < facilities.Count; i++)
			{
				objectFacilities[i] = new Facility((Connectivity.Core.Util.Facility)facilities[i]);
			}
			return objectFacilities;
		}

		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string DisplayName { get; set; }
	}
}
