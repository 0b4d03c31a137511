/*
 * Holds the appearance, content and identity settings of a DWF watermark for XML transport.
 * Instances come from the field-by-field constructor, from a server DWFWatermark, or from the XML
 * reader. ToArray maps server watermarks to these objects and FromArray maps them back. The
 * get-only properties return the public fields unchanged, and FromArray reads through them.
 */
using System;
using System.Xml.Serialization;
using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("Wmark")]
	public class Watermark
	{
		public Watermark()
		{
		}

		public Watermark(string text, string fontName, WatermarkLifeCycleState state, int red, int green, int blue, int Alpha, WatermarkSize size, WatermarkLocation location,
						 bool active, long[] propertyDefIds, string[] entityClassIds, string[] freeTexts, int[] freeTextRanks, long Id, WatermarkType type)
		{
			m_text = text;
			m_fontName = fontName;
			m_state = state;
			m_red = red;
			m_green = green;
			m_blue = blue;
			m_alpha = Alpha;
			m_size = size;
			m_location = location;
			m_active = active;
			m_propertyDefIds = propertyDefIds;
			m_entityClassIds = entityClassIds;
			m_freeTexts = freeTexts;
			m_freeTextRanks = freeTextRanks;
			m_Id = Id;
			m_type = type;
		}

		public Watermark(DWFWatermark watermark)
		{
			if (watermark == null)
			{
				throw new XmlSerializeException(typeof(DWFWatermark));
			}

			// Enum values are cast by number, so each web enum must match its server counterpart
			// member for member. The four server collections are turned into arrays here and must
			// not be null.
			this.m_alpha = watermark.Alpha;
			this.m_blue = watermark.Blue;
			this.m_fontName = watermark.FontName;
			this.m_green = watermark.Green;
			this.m_location = (WatermarkLocation)watermark.Location;
			this.m_red = watermark.Red;
			this.m_size = (WatermarkSize)watermark.Size;
			this.m_state = (WatermarkLifeCycleState)watermark.State;
			this.m_text = watermark.Text;
			this.m_active = watermark.Active;
			this.m_propertyDefIds = watermark.PropertyDefIds.ToArray();
			this.m_entityClassIds = watermark.EntityClassIds.ToArray();
			this.m_freeTexts = watermark.FreeTexts.ToArray();
			this.m_freeTextRanks = watermark.FreeTextRanks.ToArray();
			this.m_Id = watermark.ID;
			this.m_type = (WatermarkType)watermark.Type;
		}

		public static Watermark[] ToArray(DWFWatermark[] watermarks)
		{
			// The input array must not be null. An empty array gives an empty result, and a null
			// element makes the constructor throw.
			Watermark[] webWatermarks = new Watermark[watermarks.Length];
			for (int i = 0; i < watermarks.Length; i++)
			{
				webWatermarks[i] = new Watermark(watermarks[i]);
			}

			return webWatermarks;
		}

		public static DWFWatermark[] FromArray(Watermark[] watermarks)
		{
			// Each server watermark is built from the property getters, in the argument order the
			// DWFWatermark constructor takes. A null array or null element throws.
			var svrWatermarks = new DWFWatermark[watermarks.Length];
			for (int i = 0; i < watermarks.Length; i++)
			{
				Watermark webWatermark = watermarks[i];
				svrWatermarks[i] = new DWFWatermark(webWatermark.FontName, webWatermark.State, webWatermark.Red, webWatermark.Green, webWatermark.Blue, 
												webWatermark.Alpha, webWatermark.Size, webWatermark.Location, webWatermark.Active, webWatermark.PropertyDefIds, 
												webWatermark.EntityClassIds, webWatermark.FreeTexts, webWatermark.FreeTextRanks, webWatermark.Id, webWatermark.Type);
			}

			return svrWatermarks;
		}

		public string Text
		{
			get
			{
				return m_text;
			}
		}

		public WatermarkLifeCycleState State
		{
			get
			{
				return m_state;
			}
		}

		public string FontName
		{
			get
			{
				return m_fontName;
			}
		}

		public int Red
		{
			get
			{
				return m_red;
			}
		}

		public int Green
		{
			get
			{
				return m_green;
			}
		}

		public int Blue
		{
			get
			{
				return m_blue;
			}
		}

		public int Alpha
		{
			get
			{
				return m_alpha;
			}
		}

		public WatermarkSize Size
		{
			get
			{
				return m_size;
			}
		}

		public WatermarkLocation Location
		{
			get
			{
				return m_location;
			}
		}

		public bool Active
		{
			get
			{
				return m_active;
			}
		}

		/// <summary>
		/// The property definition ids, entity class ids, free texts and free text ranks are kept
		/// as separate arrays. These getters return the stored arrays themselves, not copies.
		/// </summary>
		public long[] PropertyDefIds
		{
			get
			{
				return m_propertyDefIds;
			}
		}

		public string[] EntityClassIds
		{
			get
			{
				return m_entityClassIds;
			}
		}

		public string[] FreeTexts
		{
			get
			{
				return m_freeTexts;
			}
		}

		public int[] FreeTextRanks
		{
			get
			{
				return m_freeTextRanks;
			}
		}

		public long Id
		{
			get
			{
				return m_Id;
			}
		}

		public WatermarkType Type
		{
			get
			{
				return m_type;
			}
		}

		[XmlAttribute(AttributeName = "Text")]
		public string m_text;

		/// <summary>
		/// Defaults to WorkInProgress, which applies whenever the parameterless constructor is used
		/// and no State attribute is read.
		/// </summary>
		[XmlAttribute(AttributeName = "State")]
		public WatermarkLifeCycleState m_state = WatermarkLifeCycleState.WorkInProgress;

		[XmlAttribute(AttributeName = "FontName")]
		public string m_fontName;

		/// <summary>
		/// Red, green and blue each default to 230 and alpha defaults to 255. An object from the
		/// parameterless constructor, or from XML without these attributes, has those values.
		/// </summary>
		[XmlAttribute(AttributeName = "Red")]
		public int m_red = 230;

		[XmlAttribute(AttributeName = "Green")]
		public int m_green = 230;

		[XmlAttribute(AttributeName = "Blue")]
		public int m_blue = 230;

		[XmlAttribute(AttributeName = "Alpha")]
		public int m_alpha = 255;

		[XmlAttribute(AttributeName = "Size")]
		public WatermarkSize m_size = WatermarkSize.Small;

		[XmlAttribute(AttributeName = "Loc")]
		public WatermarkLocation m_location = WatermarkLocation.Horizontal;

		[XmlAttribute(AttributeName = "Active")]
		public bool m_active;
		
		/// <summary>
		/// Array fields are written as a named wrapper element with one named child per entry,
		/// unlike the scalar fields, which become attributes.
		/// </summary>
		[XmlArray(ElementName = "PropDefIdArray")]
		[XmlArrayItem(ElementName = "PropDefId")]
		public long[] m_propertyDefIds;

		[XmlArray(ElementName = "EntClassIdArray")]
		[XmlArrayItem(ElementName = "EntClassId")]
		public string[] m_entityClassIds;
		
		[XmlArray(ElementName = "FreeTextArray")]
		[XmlArrayItem(ElementName = "FreeText")]
		public string[] m_freeTexts;
		
		[XmlArray(ElementName = "FreeTextRankArray")]
		[XmlArrayItem(ElementName = "FreeTextRank")]
		public int[] m_freeTextRanks;

		[XmlAttribute(AttributeName = "Id")]
		public long m_Id;

		/// <summary>
		/// Typ is the XML attribute name for the watermark type. The value is cast from and to the
		/// server type by its numeric value.
		/// </summary>
		[XmlAttribute(AttributeName = "Typ")]
		public WatermarkType m_type;
	}
}
