/*
 * Converts file naming schemes, file naming descriptions and BOM component attributes between
 * server objects and XML-serializable web types. The naming scheme and description classes copy
 * every server value into public attribute fields through their constructors. Their ToArray
 * methods turn an ArrayList of server objects into a web array. FileNamingDescription also
 * converts back through FromArray, rebuilding server objects from the scheme id, value and number.
 * BOMComponentAttribute follows the Set and paired ToArray pattern, with -1 defaults for unset ids
 * and null results for null or empty input.
 */
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

using Connectivity.Server.Common;
using Connectivity.Document.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// File Naming Scheme.  Exposed by the Vault object on the web interface.
	/// </summary>
    [XmlType("FileNmngSchm")]
    public class FileNamingScheme
	{
		/// <summary>
		/// The fields are public so XmlSerializer writes them under the short attribute names
		/// shown; the read-only properties below are not serialized.
		/// </summary>
		[XmlAttribute(AttributeName="Id")]      public long   m_id;
        [XmlAttribute(AttributeName = "Name")]  public string m_name;
        [XmlAttribute(AttributeName = "Descr")] public string m_description;
        [XmlAttribute(AttributeName = "Prefix")]public string m_prefix;
        [XmlAttribute(AttributeName = "Suffix")]public string m_suffix;
        /// <summary>
        /// Copied as is from the server scheme; this class does no numbering itself.
        /// </summary>
        [XmlAttribute(AttributeName = "StartNum")]public long m_startNumber;
        [XmlAttribute(AttributeName = "FieldLen")]public int m_fieldLength;
        [XmlAttribute(AttributeName = "IsDflt")]public bool  m_isDefault;

		/// <summary>
		/// Needed by XmlSerializer to create instances before reading attributes.
		/// </summary>
		public FileNamingScheme()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="srvFileNamingScheme">Naming scheme object from the server.</param>
		public FileNamingScheme(Connectivity.Document.Objects.FileNamingScheme srvFileNamingScheme)
		{
			this.m_id = srvFileNamingScheme.Id;
			this.m_name = srvFileNamingScheme.Name;
			this.m_description = srvFileNamingScheme.Description;
			this.m_prefix = srvFileNamingScheme.Prefix;
			this.m_suffix = srvFileNamingScheme.Suffix;
			this.m_startNumber = srvFileNamingScheme.StartNumber;
			this.m_fieldLength = srvFileNamingScheme.FieldLength;
			this.m_isDefault = srvFileNamingScheme.IsDefault;
		}

        public static FileNamingScheme[] ToArray(ArrayList schemes)
        {
            // An empty list gives null, not an empty array. Each element is cast to the server
            // FileNamingScheme, so an element of any other type throws InvalidCastException.
            if (schemes.Count == 0)
                return null;

            FileNamingScheme[]  retval  = new FileNamingScheme[schemes.Count];

            for (int i = 0; i < schemes.Count; ++i)
                retval[i] = new FileNamingScheme((Connectivity.Document.Objects.FileNamingScheme)schemes[i]);

            return retval;
        }

        public long Id              { get { return this.m_id;}                  }
		public string Name          { get { return this.m_name;}                }
		public string Description   { get { return this.m_description;}         }
		public string Prefix        { get { return this.m_prefix;}              }
		public string Suffix        { get { return this.m_suffix;}              }
		public long StartNumber     { get { return this.m_startNumber;}         }
		public int FieldLength      { get { return this.m_fieldLength;}         }
		public bool IsDefault       { get { return this.m_isDefault;}           }
	}

	/// <summary>
	/// File Naming Description.  Exposed by the Vault object on the 
	/// web interface.
	/// </summary>
	[XmlType("FileNmngDescr")]
    public class FileNamingDescription
	{
		[XmlAttribute(AttributeName="SchemeId")]public long   m_schemeId;
        [XmlAttribute(AttributeName = "Val")]   public string m_value;
        [XmlAttribute(AttributeName = "Num")]   public long   m_number;

		public FileNamingDescription()
		{
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="srvFileNamingDescription">File Naming description object from server.</param>
        public FileNamingDescription(Connectivity.Document.Objects.FileNamingDescription srvFileNamingDescription)
        {
            // Copies the three server values; FromArray uses the same three to rebuild a server
            // object.
            this.m_schemeId = srvFileNamingDescription.SchemeId;
            this.m_value    = srvFileNamingDescription.Value;
            this.m_number   = srvFileNamingDescription.Number;
        }

        public static FileNamingDescription[] ToArray(ArrayList descriptions)
        {
            // Same empty-list rule as FileNamingScheme.ToArray: zero elements return null.
            if (descriptions.Count == 0)
                return null;

            FileNamingDescription[] retval = new FileNamingDescription[descriptions.Count];

            for (int i=0; i < descriptions.Count; ++i)
                retval[i] = new FileNamingDescription((Connectivity.Document.Objects.FileNamingDescription)descriptions[i]);

            return retval;
        }

        public static Connectivity.Document.Objects.FileNamingDescription[] FromArray(FileNamingDescription[] descriptions)
        {
            // Unlike ToArray, an empty input here returns an empty array, not null. For example,
            // two web descriptions give two server descriptions in the same order, each built from
            // SchemeId, Value and Number.
            Connectivity.Document.Objects.FileNamingDescription[] retval = new Connectivity.Document.Objects.FileNamingDescription[descriptions.Length];

            for (int i = 0; i < descriptions.Length; ++i)
            {
                FileNamingDescription fnd = descriptions[i];

                retval[i] = new Connectivity.Document.Objects.FileNamingDescription(fnd.SchemeId, fnd.Value, fnd.Number);
            }

            return retval;
        }

        public long SchemeId    { get { return this.m_schemeId; } }
        public string Value     { get { return this.m_value;    } }
        public long Number      { get { return this.m_number;   } }
    }

    /// <summary>
    /// BOM component attribute type
    /// </summary>
    [XmlType("BOMCompAttr")]
    public class BOMComponentAttribute
    {
        [XmlAttribute(AttributeName = "Val")]   public string m_value;
        /// <summary>
        /// -1 marks ids that were not supplied, as when the XML omits the attribute during
        /// deserialization.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]    public long   m_id = -1;
        [XmlAttribute(AttributeName = "CompId")]public long   m_compId = -1;
        [XmlAttribute(AttributeName = "PropId")]public long   m_propertyId = -1;

        public BOMComponentAttribute() { }

        public BOMComponentAttribute(long id, long compId, long propertyId, string value)
        {
            m_id = id;
            m_compId = compId;
            m_propertyId = propertyId;
            m_value = value;
        }

        public BOMComponentAttribute(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute srvobj)
        {
            Set(srvobj);
        }

        public void Set(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute srvobj)
        {
            // A null server object throws. The server-to-web ToArray sends every element here, so
            // one null element stops the whole conversion.
            if (srvobj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute));
            }
            // The server's ComponentAttributeId becomes Id, which the web-to-server ToArray passes
            // back as the first constructor argument.
            m_id = srvobj.ComponentAttributeId;
            m_compId = srvobj.CompId;
            m_propertyId = srvobj.PropertyId;
            m_value = srvobj.Value;
        }

        public static BOMComponentAttribute[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[] srvobjs)
        {
            BOMComponentAttribute[] webobjs = null;
            // Null or zero-length input returns null; otherwise the output keeps the input order.
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int count = srvobjs.Length;
                webobjs = new BOMComponentAttribute[count];

                for (int i = 0; i < count; i++)
                {
                    webobjs[i] = new BOMComponentAttribute(srvobjs[i]);
                }
            }
            return webobjs;
        }

        public static Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[] ToArray(BOMComponentAttribute[] webobjs)
        {
            Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[] srvobjs = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int count = webobjs.Length;
                srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[count];

                for (int i = 0; i < count; i++)
                {
                    // Null entries stay null in the server array, so positions line up with the
                    // input.
                    if (webobjs[i] != null)
                    {
                        srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute(webobjs[i].Id, webobjs[i].CompId, webobjs[i].PropertyId, webobjs[i].Value);
                    }
                }
            }

            return srvobjs;
        }
        /// <summary>
        /// Read-only, so XmlSerializer does not write them; they feed the web-to-server ToArray.
        /// </summary>
        public long Id              { get { return m_id; } }
        public long CompId          { get { return m_compId; } }
        public long PropertyId      { get { return m_propertyId; } }
        public string Value         { get { return m_value; } }
    }
}
