/*
 * Carries a BOM property between the server-side PROPS.BOMProperty and an XML-serialized web form,
 * and converts single objects and arrays in both directions. Server objects supply id, moniker,
 * name and display name. Web objects built from parts instead compose the moniker as
 * propId!{propSetId}!Type, and the reverse ToArray rebuilds it the same way when a web object
 * arrives with no moniker. The public m_ fields are the serialized state, which the conversions
 * read through get-only properties.
 */
namespace Connectivity.Web.Services.Objects.v18
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;

	using DOCUMENT = Connectivity.Document.Objects;
	using PROPS = Connectivity.ContentSourceProperties.Currency;

	[XmlType("BOMProp")]
	public class BOMProperty
	{
		//Enums
		public enum PropertyTypeEnum
		{ 
			Number,
			Date,
			Boolean,
			Text
		}

		//Constructors
		public BOMProperty() { }
		/// <summary>
		/// Keeps a ready-made moniker as given; set id, property id and type stay at their
		/// defaults.
		/// </summary>
		public BOMProperty(long propertyId, string moniker, string name, string displayName)
		{
			m_id = propertyId;
			m_moniker = moniker;
			m_name = name;
			m_displayName = displayName;
		}
		/// <summary>
		/// Wraps the set id in braces unless it already starts with one, then builds the moniker;
		/// for example propId 5, set id abc and Text give 5!{abc}!Text. The set id must be
		/// non-empty, since Substring(0, 1) reads its first character.
		/// </summary>
		public BOMProperty(long propertyId, string propSetId, string propId, string name, string displayName, PropertyTypeEnum type)
		{
			m_id = propertyId;
			m_propSetId = propSetId;
			m_propId = propId;
			m_name = name;
			m_displayName = displayName;
			m_type = type;
			if (m_propSetId.Substring(0, 1) != "{")
			{
				m_propSetId = "{" + m_propSetId + "}";
			}
			m_moniker = m_propId + "!" + m_propSetId + "!" + m_type.ToString();
		}

		public BOMProperty(PROPS.BOMProperty srvobj) { Set(srvobj); }

		//Methods
		public void Set(PROPS.BOMProperty srvobj)
		{
			// A null source throws rather than yielding an empty property.
			if (srvobj == null)
			{
				throw new XmlSerializeException(typeof(PROPS.BOMProperty));
			}
			// Only id, moniker and names are copied; PropSetId, PropId and Type keep whatever they
			// already held.
			m_id = srvobj.PropertyId;
			m_moniker = srvobj.Moniker;
			m_name = srvobj.Name;
			m_displayName = srvobj.DisplayName;
		}

		public static BOMProperty[] ToArray(PROPS.BOMProperty[] srvobjs)
		{
			// Null or empty input yields null, not an empty array.
			BOMProperty[] webobjs = null;
			if (srvobjs != null && srvobjs.Length > 0)
			{
				int count = srvobjs.Length;
				webobjs = new BOMProperty[count];
				for (int i = 0; i < count; i++)
				{
					webobjs[i] = new BOMProperty(srvobjs[i]);
				}
			}

			return webobjs;
		}

		public static PROPS.BOMProperty[] ToArray(BOMProperty[] webobjs)
		{
			PROPS.BOMProperty[] srvobjs = null;
			if (webobjs != null && webobjs.Length > 0)
			{
				int count = webobjs.Length;
				srvobjs = new PROPS.BOMProperty[count];
				for (int i = 0; i < count; i++)
				{
					// A null web entry leaves a null slot at the same index.
					if (webobjs[i] != null)
					{
						// With no moniker, it is rebuilt exactly as the six-argument constructor
						// builds it, so both paths produce the same key.
						if (String.IsNullOrEmpty(webobjs[i].Moniker))
						{
							string propSetId = webobjs[i].PropSetId;
							if (propSetId.Substring(0, 1) != "{")
							{
								propSetId = "{" + propSetId + "}";
							}
							srvobjs[i] = new PROPS.BOMProperty(
							webobjs[i].Id,
							(webobjs[i].PropId + "!" + propSetId + "!" + webobjs[i].Type.ToString()),
							webobjs[i].Name,
							webobjs[i].DisplayName);
						}
						else
						{
							srvobjs[i] = new PROPS.BOMProperty(webobjs[i].Id, webobjs[i].Moniker, webobjs[i].Name, webobjs[i].DisplayName);
						}
					}
				}
			}

			return srvobjs;
		}

		//Properties & Data Members
		[XmlAttribute(AttributeName = "Moniker")]
		public string m_moniker;

		[XmlAttribute(AttributeName = "Name")]
		public string m_name;

		[XmlAttribute(AttributeName = "DispName")]
		public string m_displayName;

		/// <summary>
		/// Stays -1 until a constructor or Set assigns an id.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;

		[XmlAttribute(AttributeName = "PropSetId")]
		public string m_propSetId;
		public string PropSetId { get { return m_propSetId; } }

		[XmlAttribute(AttributeName = "PropId")]
		public string m_propId;
		public string PropId { get { return m_propId; } }

		[XmlAttribute(AttributeName = "Typ")]
		public PropertyTypeEnum m_type;

		public long Id { get { return m_id; } }
		public string Moniker { get { return m_moniker; } }
		public string Name { get { return m_name; } }
		public string DisplayName { get { return m_displayName; } }
		public PropertyTypeEnum Type{ get { return m_type; } }
	}	
}
