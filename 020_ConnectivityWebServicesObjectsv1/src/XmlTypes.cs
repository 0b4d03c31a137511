/*
 * Converts server-side document objects (files, naming schemes, document restrictions, writeback
 * properties, BOM instances and file associations) to and from XML-serializable web-service
 * objects. Each class stores its data in public m_ fields, and the XmlAttribute or XmlElement
 * names on those fields fix the wire format. The read-only properties are marked XmlIgnore, so
 * each value is written to XML once. The usual path is a constructor taking a server object that
 * calls Set to copy the values in. Static SetArray, ToArray, FromArray and ToServerArray methods
 * convert whole collections, and they differ in whether empty input gives null or a zero-length
 * array. The Array wrapper classes each hold one array, so a collection of arrays can be sent as a
 * collection of wrappers.
 */
using System;
using System.Xml.Serialization;

using Connectivity.Web.Services.Objects;
using SrvObj = Connectivity.Document.Objects;
using SrvUtil = Connectivity.Document.Util;
using SrvExcep = Connectivity.Core.Exceptions;
using SrvBase = Connectivity.Base;
using SrvContSrc = Connectivity.ContentSourceProperties;
using DocumentRestrictionCodes = Connectivity.Web.Services.Objects.v17.DocumentRestrictionCodes;

namespace Connectivity.Web.Services.Objects.v18
{
	#region FilePath
	/// <summary>
	/// Pairs a web File with a path string, written as a "File" element and a "Path" attribute.
	/// </summary>
	[XmlType("FilePath")]
	public class FilePath
	{
		#region Declarations
		/// <summary>
		/// Filled by wrapping the server File in a new web File, so this object never holds the
		/// server instance itself.
		/// </summary>
		[XmlElement(ElementName = "File")]
		public File m_file;
		[XmlAttribute(AttributeName = "Path")]
		public string m_path;
		#endregion

		/// <summary>
		/// The XmlSerializer needs a public parameterless constructor to create the object while
		/// deserializing, and it fills the fields afterwards.
		/// </summary>
		public FilePath() {}

		public FilePath( SrvObj.File file, string path )
		{
			Set( file, path );
		}

		public FilePath( SrvObj.FilePath filePath )
		{
			Set( filePath );
		}

		/// <summary>
		/// The path string is stored as given; only the file is converted to its web form.
		/// </summary>
		public void Set( SrvObj.File file, string path )
		{
			m_file = new File( file );
			m_path = path;
		}

		/// <summary>
		/// Takes both values from the server FilePath. There is no null check, so a null argument
		/// raises NullReferenceException on the first property read.
		/// </summary>
		public void Set( SrvObj.FilePath filePath )
		{
			m_file = new File( filePath.File );
			m_path = filePath.Path;
		}

		/// <summary>
		/// Zips two parallel lists by index. The output stays null unless both lists are non-null,
		/// have the same count and are non-empty. For example, 3 files and 2 paths give null, not a
		/// partial array. Elements must be SrvObj.File and String, or the casts throw
		/// InvalidCastException.
		/// </summary>
		public static void SetArray(  out FilePath[] verPathArr, System.Collections.ArrayList fileList, System.Collections.ArrayList pathList  )
		{
			verPathArr  = null;

			if( fileList != null && pathList != null && fileList.Count == pathList.Count && fileList.Count > 0 )
			{
				verPathArr = new FilePath[ fileList.Count ];

				for( int i = 0; i < fileList.Count; i++ )
				{
					verPathArr[i] = new FilePath( 
														(SrvObj.File)fileList[i], 
														(String)pathList[i]
														);
				}
			}
		}

		/// <summary>
		/// Unlike the two-list overload, an empty non-null list gives a zero-length array; only a
		/// null list leaves the output null. Each element must be a SrvObj.FilePath.
		/// </summary>
		public static void SetArray(  out FilePath[] verPathArr, System.Collections.ArrayList filePathList )
		{
			verPathArr  = null;

			if( filePathList != null )
			{
				verPathArr = new FilePath[ filePathList.Count ];

				for( int i = 0; i < filePathList.Count; i++ )
				{
					verPathArr[i] = new FilePath( (SrvObj.FilePath) filePathList[i] );
				}
			}
		}
	}
	#endregion

	#region FilePathArray
	/// <summary>
	/// Holds one FilePath array reference as given; the array is not copied.
	/// </summary>
	[XmlType("FilePathArray")]
	public class FilePathArray
	{
		public FilePath[] FilePaths;

		public FilePathArray()
		{
		}

		public FilePathArray( FilePath[] paths )
		{
			FilePaths = paths;
		}
	}
	#endregion

	#region FileNamingScheme
	/// <summary>
	/// Web copy of a server file naming scheme: id, name, description, prefix, suffix, start
	/// number, field length and default flag, all written as XML attributes.
	/// </summary>
	[XmlType("FileNmngSchm")]
	public class FileNamingScheme
    {
		#region Declarations
		[XmlAttribute(AttributeName = "Id")]
		public long m_id;
		[XmlAttribute(AttributeName = "Name")]
		public string m_name;
		[XmlAttribute(AttributeName = "Descr")]
		public string m_description;
		[XmlAttribute(AttributeName = "Prefix")]
		public string m_prefix;
		[XmlAttribute(AttributeName = "Suffix")]
		public string m_suffix;
		[XmlAttribute(AttributeName = "StartNum")]
		public long m_startNumber;
		[XmlAttribute(AttributeName = "FieldLen")]
		public int m_fieldLength;
		[XmlAttribute(AttributeName = "IsDflt")]
		public bool m_isDefault;
		#endregion

		#region Constructor
		public FileNamingScheme() {}

        /// <summary>
        /// Copies every value from the server scheme, whose reference must be non-null.
        /// </summary>
        public FileNamingScheme(SrvObj.FileNamingScheme srvFileNamingScheme)
        {
			m_id = srvFileNamingScheme.Id;
			m_name = srvFileNamingScheme.Name;
			m_description = srvFileNamingScheme.Description;
			m_prefix = srvFileNamingScheme.Prefix;
			m_suffix = srvFileNamingScheme.Suffix;
			m_startNumber = srvFileNamingScheme.StartNumber;
			m_fieldLength = srvFileNamingScheme.FieldLength;
			m_isDefault = srvFileNamingScheme.IsDefault;
        }

        /// <summary>
        /// The list must be non-null, because Count is read before any check. An empty list returns
        /// null rather than a zero-length array. Each element must be a SrvObj.FileNamingScheme, or
        /// the cast throws.
        /// </summary>
        public static FileNamingScheme[] ToArray(System.Collections.ArrayList schemes)
        {
            if (schemes.Count == 0)
                return null;

            FileNamingScheme[] webSchemes = new FileNamingScheme[schemes.Count];

            for (int i = 0; i < schemes.Count; i++)
            {
				webSchemes[i] = new FileNamingScheme((SrvObj.FileNamingScheme)schemes[i]);
            }

            return webSchemes;
        }
		#endregion

		#region Properties
		/// <summary>
		/// These getters return the fields unchanged. XmlIgnore keeps each value from being written
		/// a second time beside its attribute.
		/// </summary>
		[XmlIgnore]
		public long Id
		{
			get { return m_id; }
		}

		[XmlIgnore]
		public string Name
		{
			get { return m_name; }
		}

		[XmlIgnore]
		public string Description
		{
			get { return m_description; }
		}

		[XmlIgnore]
		public string Prefix
		{
			get { return m_prefix; }
		}

		[XmlIgnore]
		public string Suffix
		{
			get { return m_suffix; }
		}

		[XmlIgnore]
		public long StartNumber
		{
			get { return m_startNumber; }
		}

		[XmlIgnore]
		public int FieldLength
		{
			get { return m_fieldLength; }
		}

		[XmlIgnore]
		public bool IsDefault
		{
			get { return m_isDefault; }
		}
		#endregion
	}
	#endregion

    #region FileNamingDescription
    /// <summary>
    /// Web copy of a file naming description: the scheme it belongs to, a value string and a
    /// number. It converts in both directions through ToArray and FromArray.
    /// </summary>
    [XmlType("FileNmngDescr")]
    public class FileNamingDescription
    {
		#region Declarations
        [XmlAttribute(AttributeName = "SchemeId")]
        public long m_schemeId;
        [XmlAttribute(AttributeName = "Val")]
        public string m_value;
        [XmlAttribute(AttributeName = "Num")]
        public long m_number;
		#endregion

		#region Constructor
		public FileNamingDescription() {}

        public FileNamingDescription(SrvObj.FileNamingDescription srvFileNamingDescription)
        {
			m_schemeId = srvFileNamingDescription.SchemeId;
			m_value = srvFileNamingDescription.Value;
			m_number = srvFileNamingDescription.Number;
        }

        /// <summary>
        /// Same rule as the scheme version: the list must be non-null, empty input gives null, and
        /// each element is cast to the server type.
        /// </summary>
        public static FileNamingDescription[] ToArray(System.Collections.ArrayList descriptions)
        {
            if (descriptions.Count == 0)
                return null;

            FileNamingDescription[] webDescriptions = new FileNamingDescription[descriptions.Count];

            for (int i = 0; i < descriptions.Count; i++)
            {
				webDescriptions[i] = new FileNamingDescription((SrvObj.FileNamingDescription)descriptions[i]);
            }

            return webDescriptions;
        }

        /// <summary>
        /// Builds server descriptions from web ones through the getters. The input array and each
        /// element must be non-null. A zero-length input gives a zero-length result, so a round
        /// trip through ToArray turns an empty list into null on the way out but not on the way
        /// back.
        /// </summary>
        public static SrvObj.FileNamingDescription[] FromArray(FileNamingDescription[] descriptions)
        {
            SrvObj.FileNamingDescription[] serverArray = new SrvObj.FileNamingDescription[descriptions.Length];

            for (int i = 0; i < descriptions.Length; i++)
            {
                FileNamingDescription current = descriptions[i];

                serverArray[i] = new SrvObj.FileNamingDescription(current.SchemeId, current.Value, current.Number);
            }

            return serverArray;
        }
		#endregion

		#region Properties
		[XmlIgnore]
        public long SchemeId
        {
			get { return m_schemeId; }
        }

		[XmlIgnore]
        public string Value
        {
			get { return m_value; }
        }

		[XmlIgnore]
        public long Number
        {
			get { return m_number; }
        }
		#endregion
	}
	#endregion

    #region DocumentRestrictionArray
    /// <summary>
    /// Wraps one DocumentRestriction array. SetArray builds one wrapper per server restriction
    /// collection.
    /// </summary>
    [XmlType("DocRestricArray")]
	public class DocumentRestrictionArray
	{
		public DocumentRestriction[] Restrictions;

		public DocumentRestrictionArray()
		{
		}

		public DocumentRestrictionArray( DocumentRestriction[] restrictions )
		{
			Restrictions = restrictions;
		}

		/// <summary>
		/// A null or empty outer list leaves the output null. Each element is cast to
		/// SrvUtil.DocumentRestrictions and converted by DocumentRestriction.SetArray. That call
		/// yields null for a null or empty collection, so such an entry becomes a wrapper whose
		/// Restrictions is null. For example, a list of two where the second collection is empty
		/// gives restricArrays[1].Restrictions == null.
		/// </summary>
		public static void SetArray( out DocumentRestrictionArray[] restricArrays, System.Collections.ArrayList restricArrayList )
		{
			restricArrays = null;

			if( restricArrayList != null && restricArrayList.Count > 0 )
			{
				restricArrays = new DocumentRestrictionArray[ restricArrayList.Count ];

				for( int i = 0; i < restricArrayList.Count; i++ )
				{
					DocumentRestriction[] restricArr;
					DocumentRestriction.SetArray( out restricArr, (SrvUtil.DocumentRestrictions)restricArrayList[i] );
					restricArrays[i] = new DocumentRestrictionArray( restricArr );
				}
			}
		}
	}
	#endregion

    #region DocumentRestriction
    /// <summary>
    /// Web form of a single document restriction: a code attribute and an element list of
    /// parameters.
    /// </summary>
    [XmlType("DocRestric")]
    public class DocumentRestriction
	{
		#region Declarations
		/// <summary>
		/// Typed with the v17 DocumentRestrictionCodes enum through the alias above. Set fills it
		/// by a numeric cast from the server code.
		/// </summary>
		[XmlAttribute(AttributeName = "Code")]
		public DocumentRestrictionCodes m_code;

		/// <summary>
		/// Set assigns the server's parameter array reference directly, so both objects share the
		/// same array until one of them is reassigned.
		/// </summary>
		[XmlElement(ElementName = "Params")]
		public object[] m_parameters;
		#endregion

		public DocumentRestriction()
		{
		}

		public DocumentRestriction(SrvUtil.DocumentRestriction restriction)
		{
			Set(restriction);
		}

		/// <summary>
		/// Throws XmlSerializeException naming the server type when given null. The code is cast by
		/// numeric value, so a server value with no matching named member is carried across
		/// unchanged.
		/// </summary>
		public void Set(SrvUtil.DocumentRestriction srvSideRestric)
		{
			if( srvSideRestric == null )
				throw new XmlSerializeException( typeof( SrvUtil.DocumentRestriction ) );

			m_code = (DocumentRestrictionCodes)srvSideRestric.Code;
			m_parameters = srvSideRestric.Parameters;
		}

		/// <summary>
		/// A null or empty collection leaves the output null. Null entries become blank
		/// DocumentRestriction objects (default code, null parameters) instead of null slots, so
		/// index i still matches the server collection.
		/// </summary>
		public static void SetArray( out DocumentRestriction[] restricArr, SrvUtil.DocumentRestrictions svrRestrics )
		{
			restricArr = null;

			if( svrRestrics != null && svrRestrics.Count > 0 )
			{
				restricArr = new DocumentRestriction[ svrRestrics.Count ];

				for( int i = 0; i < svrRestrics.Count; i++ )
				{
					if( svrRestrics[i] != null )
						restricArr[i] = new DocumentRestriction( svrRestrics[i] );
					else
						restricArr[i] = new DocumentRestriction();
				}
			}
		}
	}
	#endregion

    #region ComponentWritebackProperty
    /// <summary>
    /// Web form of a component writeback property: moniker, display name, value, create-new flag
    /// and entity, all written as attributes. The entity is written under the name "EntClassId".
    /// </summary>
    [XmlType("CompProp")]
    public class ComponentWritebackProperty
    {
		#region Declarations
		[XmlAttribute(AttributeName = "Moniker")]
		public string m_moniker;
		[XmlAttribute(AttributeName = "DispName")]
		public string m_displayName;
		[XmlAttribute(AttributeName = "Value")]
		public string m_value;
		[XmlAttribute(AttributeName = "CreateNew")]
		public bool m_createNew;
		[XmlAttribute(AttributeName = "EntClassId")]
		public string m_entity;
		#endregion

		public ComponentWritebackProperty()
		{
		}

		/// <summary>
		/// Builds the property straight from loose values without a server object.
		/// </summary>
		public ComponentWritebackProperty(string moniker, string display, string value, bool createNew, string entity )
		{
			m_moniker = moniker;
			m_displayName = display;
			m_value = value;
			m_createNew = createNew;
			m_entity = entity;
		}

		public ComponentWritebackProperty(SrvObj.ComponentWritebackProperty srvComponentProp)
		{
			Set(srvComponentProp);
		}

		/// <summary>
		/// Throws XmlSerializeException for null, then copies all five values.
		/// </summary>
		public void Set(SrvObj.ComponentWritebackProperty srvComponentProp)
		{
			if( srvComponentProp == null )
				throw new XmlSerializeException( typeof( SrvObj.ComponentWritebackProperty ) );

			m_moniker = srvComponentProp.Moniker;
			m_displayName = srvComponentProp.DisplayName;
			m_value = srvComponentProp.Value;
			m_createNew = srvComponentProp.CreateNew;
			m_entity = srvComponentProp.Entity;
		}

		/// <summary>
		/// A null or empty list leaves the output null. Null entries become blank properties, so
		/// positions stay aligned with the input list. Non-null entries must be
		/// SrvObj.ComponentWritebackProperty, or the cast throws.
		/// </summary>
		public static void SetArray( out ComponentWritebackProperty[] Arr, System.Collections.ArrayList ArrList )
		{
			Arr = null;

			if( ArrList != null && ArrList.Count > 0 )
			{
				Arr = new ComponentWritebackProperty[ ArrList.Count ];

				for( int i = 0; i < ArrList.Count; i++ )
				{
					if( ArrList[i] != null )
						Arr[i] = new ComponentWritebackProperty( (SrvObj.ComponentWritebackProperty)ArrList[i] );
					else
						Arr[i] = new ComponentWritebackProperty();
				}
			}
		}
	}
	#endregion
	
	#region BOMInstance
	/// <summary>
	/// Web form of a BOM instance, linking a parent id to a child id with a quantity, a quantity
	/// override and a structure override. It converts both ways with the server
	/// Currency.BOMInstance.
	/// </summary>
	[XmlType("BOMInst")]
	public class BOMInstance
	{
		// Mirrors the server-side BOM structure override values.
		public enum BOMStructureOverrideEnum : int
		{
			// use the default structure as defined in the BOM level
			Default = -1,
			// Normal assembly level
			Normal = 0,
			// Purchased
			Purchased = 1,
			// Inseparable
			Inseperable = 2,
			//Phantom
			Phantom = 3,
			// Reference
			Reference = 4,
			// Dynamic Phantom
			DynamicPhantom = 5,
		}
		/// <summary>
		/// This field has no initializer, so an object made by the parameterless constructor holds
		/// Normal (0), not Default (-1), until it is set.
		/// </summary>
		[XmlAttribute(AttributeName = "BOMStructOverde")]
		public BOMStructureOverrideEnum m_bomStructureOverride;

		/// <summary>
		/// The -1 initializers stay in place when the object is built by the parameterless
		/// constructor and the matching attribute is missing from the XML.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id=-1;
		[XmlAttribute(AttributeName = "ParId")]
		public long m_parentId=-1;
		[XmlAttribute(AttributeName = "CldId")]
		public long m_childId=-1;
		[XmlAttribute(AttributeName = "Quant")]
		public int m_quantity=-1;
		[XmlAttribute(AttributeName = "QuantOverde")]
		public double m_quantityOverride=-1;

		public BOMInstance()
		{
		}

		/// <summary>
		/// Stores the values as given without any checks, including the -1 markers.
		/// </summary>
		public BOMInstance(long id, long parentId, long childId, BOMStructureOverrideEnum bomStructureOverride, int quantity, double quantityOverride)
		{
			m_id = id;
			m_parentId = parentId;
			m_childId = childId;
			m_bomStructureOverride = bomStructureOverride;
			m_quantity = quantity;
			m_quantityOverride = quantityOverride;
		}

		public BOMInstance(SrvContSrc.Currency.BOMInstance srvobj)
		{
			Set(srvobj);
		}

		/// <summary>
		/// Throws XmlSerializeException for null. The structure override is matched member by
		/// member by name instead of being cast, so the numeric values of the two enums do not have
		/// to line up. Any server value outside the seven listed falls back to Default.
		/// </summary>
		public void Set(SrvContSrc.Currency.BOMInstance srvobj)
		{
			if( srvobj == null )
				throw new XmlSerializeException( typeof( SrvContSrc.Currency.BOMInstance ) );

			m_id = srvobj.InstanceId;
			m_parentId = srvobj.ParentId;
			m_childId = srvobj.ChildId;
			m_quantity = srvobj.Quantity;
			m_quantityOverride = srvobj.QuantityOverride;

			switch(srvobj.BOMStructureOverride)
			{
				case SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Default:
					m_bomStructureOverride = BOMStructureOverrideEnum.Default;
					break;
				case SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Normal:
					m_bomStructureOverride = BOMStructureOverrideEnum.Normal;
					break;
				case SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Purchased:
					m_bomStructureOverride = BOMStructureOverrideEnum.Purchased;
					break;
				case SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Inseperable:
					m_bomStructureOverride = BOMStructureOverrideEnum.Inseperable;
					break;
				case SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Phantom:
					m_bomStructureOverride = BOMStructureOverrideEnum.Phantom;
					break;
				case SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Reference:
					m_bomStructureOverride = BOMStructureOverrideEnum.Reference;
					break;
				case SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.DynamicPhantom:
					m_bomStructureOverride = BOMStructureOverrideEnum.DynamicPhantom;
					break;
				default:
					m_bomStructureOverride = BOMStructureOverrideEnum.Default;
					break;
			}
		}
		[XmlIgnore]
		public long Id
		{
			get{ return m_id; }
		}

		[XmlIgnore]
		public long ParentId
		{
			get{ return m_parentId; }
		}

		[XmlIgnore]
		public long ChildId
		{
			get{ return m_childId; }
		}

		[XmlIgnore]
		public BOMStructureOverrideEnum BOMStructureOverride
		{
			get{ return m_bomStructureOverride; }
		}

		[XmlIgnore]
		public int Quantity
		{
			get{ return m_quantity; }
		}

		[XmlIgnore]
		public double QuantityOverride
		{
			get{ return m_quantityOverride; }
		}

		/// <summary>
		/// Server to web. Null or empty input gives null. A null element reaches Set through the
		/// constructor and throws XmlSerializeException.
		/// </summary>
		public static BOMInstance[] ToArray(SrvContSrc.Currency.BOMInstance[] srvobjs)
		{
			BOMInstance[] webobjs = null;
			if( srvobjs != null && srvobjs.Length > 0)
			{
				int cnt = srvobjs.Length;
				webobjs = new BOMInstance[cnt];
				for(int i=0;i<cnt;i++)
				{
					webobjs[i] = new BOMInstance(srvobjs[i]);
				}
			}

			return webobjs;
		}

		/// <summary>
		/// Web to server. Null or empty input gives null, and a null web element leaves a null slot
		/// at that index. The override is mapped by name. A value outside the enum, such as
		/// (BOMStructureOverrideEnum)9, matches no case and keeps the Default set just above.
		/// </summary>
		public static SrvContSrc.Currency.BOMInstance[] ToArray(BOMInstance[] webobjs)
		{
			SrvContSrc.Currency.BOMInstance[] srvobjs = null;
			if (webobjs != null && webobjs.Length > 0)
			{
				int cnt = webobjs.Length;
				srvobjs = new SrvContSrc.Currency.BOMInstance[cnt];
				for(int i=0;i<cnt;i++)
				{
					if (webobjs[i] != null)
					{
						SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Default;

						switch( webobjs[i].BOMStructureOverride )
						{
							case BOMStructureOverrideEnum.Default:
								strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Default;
								break;
							case BOMStructureOverrideEnum.Normal:
								strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Normal;
								break;
							case BOMStructureOverrideEnum.Inseperable:
								strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Inseperable;
								break;
							case BOMStructureOverrideEnum.Purchased:
								strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Purchased;
								break;
							case BOMStructureOverrideEnum.Phantom:
								strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Phantom;
								break;
							case BOMStructureOverrideEnum.Reference:
								strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.Reference;
								break;
							case BOMStructureOverrideEnum.DynamicPhantom:
								strucOv = SrvContSrc.Currency.BOMInstance.BOMStructureOverrideEnum.DynamicPhantom;
								break;
						}
		
						srvobjs[i] = new SrvContSrc.Currency.BOMInstance( webobjs[i].Id, webobjs[i].ParentId, webobjs[i].ChildId, strucOv, webobjs[i].Quantity, webobjs[i].QuantityOverride );
					}
				}
			}

			return srvobjs;
		}
	}
	#endregion

	#region FileAssociation
	/// <summary>
	/// Web form of a full file association. It holds the parent and child as complete web File
	/// objects, along with the association type, source, reference id, expected vault path and two
	/// status flags.
	/// </summary>
	[XmlType("FileAssoc")]
    public class FileAssociation
    {
		#region Declarations
		[XmlAttribute(AttributeName = "Id")]
		public long m_id;
		[XmlElement(ElementName = "ParFile")]
		public File m_parent;
		[XmlElement(ElementName = "CldFile")]
		public File m_child;
		[XmlAttribute(AttributeName = "Typ")]
		public AssociationType m_associationType;
		[XmlAttribute(AttributeName = "VaultPathChanged")]
		public bool m_vaultPathChanged;
		[XmlAttribute(AttributeName = "CorrectRev")]
		public bool m_correctRevision;
		/// <summary>
		/// These empty-string defaults hold only on the parameterless path; Set overwrites them
		/// with whatever the server object carries.
		/// </summary>
		[XmlAttribute(AttributeName = "Source")]
		public string m_source = "";
		[XmlAttribute(AttributeName = "RefId")]
		public string m_refId = "";
		[XmlAttribute(AttributeName = "ExpectedVaultPath")]
		public string m_expectedVaultPath = "";
		#endregion

		#region Constructor
		public FileAssociation(){}

		public FileAssociation(SrvObj.FileAssociation srvSideFileAssociation)
		{
			Set(srvSideFileAssociation);
		}
		#endregion

		#region Methods
		/// <summary>
		/// There is no null check here, unlike the Set methods above that throw
		/// XmlSerializeException. A null argument raises NullReferenceException on the first
		/// property read.
		/// </summary>
		public void Set(SrvObj.FileAssociation srvSideFileAssociation)
		{
			m_id = srvSideFileAssociation.FileAssociationId;
			m_parent = new File(srvSideFileAssociation.ParentFile);
			m_child = new File(srvSideFileAssociation.ChildFile);

			#region Associate Sides
			// Only Dependency and Attachment are mapped. Any other server type leaves
			// m_associationType as it was, which is the enum default on a fresh instance.
			switch (srvSideFileAssociation.AssociationType)
			{
				case SrvObj.AssociationTypeEnum.Dependency:
					m_associationType = AssociationType.Dependency;
					break;
				case SrvObj.AssociationTypeEnum.Attachment:
					m_associationType = AssociationType.Attachment;
					break;
				default:
					break;
			}
			#endregion
			m_source = srvSideFileAssociation.Source;
			m_refId = srvSideFileAssociation.RefId;
			m_expectedVaultPath = srvSideFileAssociation.ExpectedVaultPath;
			m_vaultPathChanged = srvSideFileAssociation.VaultPathChanged;
			m_correctRevision = srvSideFileAssociation.CorrectRevision;
		}

		/// <summary>
		/// The list must be non-null. ArrayList.ToArray(Type) copies it into a typed array and
		/// throws InvalidCastException if any element is not a SrvObj.FileAssociation. An empty
		/// list leaves the output null.
		/// </summary>
		public static void SetArray(out FileAssociation[] fileAssociationArr, System.Collections.ArrayList fileAssociationArrList)
		{
			fileAssociationArr = null;
			SrvObj.FileAssociation[] svrSrvObjArrList = (SrvObj.FileAssociation[])fileAssociationArrList.ToArray(typeof(SrvObj.FileAssociation));

			if (svrSrvObjArrList.Length > 0)
			{
				fileAssociationArr = new FileAssociation[svrSrvObjArrList.Length];

				for (int i = 0; i < svrSrvObjArrList.Length; i++)
				{
					fileAssociationArr[i] = new FileAssociation(svrSrvObjArrList[i]);
				}
			}
		}

		/// <summary>
		/// Maps the web association type filter to the server enum by name. Values outside the four
		/// listed become None.
		/// </summary>
		public static SrvObj.FileAssociationTypeEnum Convert( FileAssociationTypeEnum webObj )
		{
			SrvObj.FileAssociationTypeEnum serverSide;

			switch(webObj)
			{
				case FileAssociationTypeEnum.None:
					serverSide = SrvObj.FileAssociationTypeEnum.None;
					break;
				case FileAssociationTypeEnum.Dependency: 
					serverSide = SrvObj.FileAssociationTypeEnum.Dependency;
					break;
				case FileAssociationTypeEnum.Attachment: 
					serverSide = SrvObj.FileAssociationTypeEnum.Attachment;
					break;
				case FileAssociationTypeEnum.All:
					serverSide = SrvObj.FileAssociationTypeEnum.All;
					break;
				default:
					serverSide = SrvObj.FileAssociationTypeEnum.None;
					break;
			}


			return serverSide;
		}

		/// <summary>
		/// Maps the web association algorithm to the server enum by name. Unlisted values fall back
		/// to LatestTip, not to the first member.
		/// </summary>
		public static SrvObj.FileAssocationAlgorithmEnum Convert( FileAssocAlg webObj )
		{
			SrvObj.FileAssocationAlgorithmEnum serverSide;

			switch(webObj)
			{
				case FileAssocAlg.Actual: 
					serverSide = SrvObj.FileAssocationAlgorithmEnum.Actual;
					break;
				case FileAssocAlg.LatestTip: 
					serverSide = SrvObj.FileAssocationAlgorithmEnum.LatestTip;
					break;
				case FileAssocAlg.RevisionDate: 
					serverSide = SrvObj.FileAssocationAlgorithmEnum.RevisionDate;
					break;
				case FileAssocAlg.RevisionTip: 
					serverSide = SrvObj.FileAssocationAlgorithmEnum.RevisionTip;
					break;
				case FileAssocAlg.RevisionConsumable:
					serverSide = SrvObj.FileAssocationAlgorithmEnum.RevisionConsumable;
					break;
				case FileAssocAlg.LatestConsumable:
					serverSide = SrvObj.FileAssocationAlgorithmEnum.LatestConsumable;
					break;
				default:
					serverSide = SrvObj.FileAssocationAlgorithmEnum.LatestTip;
					break;
			}


			return serverSide;
		}
		#endregion
	}
	#endregion

	#region FileAssociationArray
	/// <summary>
	/// Holds one FileAssociation array reference as given; the array is not copied.
	/// </summary>
	[XmlType("FileAssocArray")]
	public class FileAssociationArray
	{
		public FileAssociation[] FileAssocs;

		public FileAssociationArray()
		{
		}

		public FileAssociationArray(FileAssociation[] assocs)
		{
			FileAssocs = assocs;
		}
	}
	#endregion

	#region FileAssociationParam
	/// <summary>
	/// Describes an association to send to the server. The child file id is written as an
	/// attribute, while the type, source, reference id and expected path are written as elements.
	/// </summary>
	[XmlType("FileAssocParam")]
	public class FileAssociationParam
	{
		#region Declarations
		[XmlAttribute(AttributeName = "CldFileId")]
		public long m_childFileId;
		[XmlElement(ElementName = "Typ")]
		public AssociationType m_type;
		[XmlElement(ElementName = "Source")]
		public string m_source = "";
		[XmlElement(ElementName = "RefId")]
		public string m_refId = "";
		[XmlElement(ElementName = "ExpectedVaultPath")]
		public string m_expectedVaultPath = "";
		#endregion
		
		public FileAssociationParam(){}

		#region ToServerArray

		#region FileAssociationParam
		/// <summary>
		/// A null input returns a zero-length array, not null. Each element must be non-null. Any
		/// type other than Dependency becomes Attachment, and the last server argument is always
		/// string.Empty. For example, [{child 7, Dependency}, {child 9, Attachment}] gives two
		/// server params with the same ids and types.
		/// </summary>
		public static SrvObj.FileAssociationParam[] ToServerArray( FileAssociationParam[] webArray )
		{
			if( webArray == null )
				return new SrvObj.FileAssociationParam[0];
			else
			{
				SrvObj.FileAssociationParam[] svrArr = new SrvObj.FileAssociationParam[webArray.Length];
				
				for( int i = 0; i < webArray.Length; i++ )
				{
					SrvObj.AssociationTypeEnum assocType = SrvObj.AssociationTypeEnum.Dependency;

					if( webArray[i].m_type == AssociationType.Dependency )
						assocType = SrvObj.AssociationTypeEnum.Dependency;
					else
						assocType = SrvObj.AssociationTypeEnum.Attachment;

					svrArr[i] = new SrvObj.FileAssociationParam( 
																webArray[i].m_childFileId, 
																assocType, 
																webArray[i].m_source, 
																webArray[i].m_refId, 
																webArray[i].m_expectedVaultPath, string.Empty);				
				}
				return svrArr;
			}
		}

		/// <summary>
		/// Converts each inner list in turn, using the same type mapping and string.Empty argument
		/// as ToServerArray. A null outer array returns a zero-length array, and every inner list
		/// and element must be non-null. The output array has the same length as the input.
		/// </summary>
		public static System.Collections.Generic.List<SrvObj.FileAssociationParam>[] ToServerArrayList( System.Collections.Generic.List<FileAssociationParam>[] webArrayList )
		{
			if( webArrayList == null )
				return new System.Collections.Generic.List<SrvObj.FileAssociationParam>[0];
			else
			{
				System.Collections.Generic.List<SrvObj.FileAssociationParam>[] svrListArr = new System.Collections.Generic.List<SrvObj.FileAssociationParam>[webArrayList.Length];
				
				for( int i = 0; i < webArrayList.Length; i++ )
				{
					svrListArr[i] = new System.Collections.Generic.List<SrvObj.FileAssociationParam>();

					foreach (FileAssociationParam webFaParam in webArrayList[i])
				{
					SrvObj.AssociationTypeEnum assocType = SrvObj.AssociationTypeEnum.Dependency;

						if (webFaParam.m_type == AssociationType.Dependency)
						assocType = SrvObj.AssociationTypeEnum.Dependency;
					else
						assocType = SrvObj.AssociationTypeEnum.Attachment;

						svrListArr[i].Add(new SrvObj.FileAssociationParam(
																webFaParam.m_childFileId,
																assocType,
																webFaParam.m_source,
																webFaParam.m_refId,
																		webFaParam.m_expectedVaultPath, string.Empty));
				}
			}

				return svrListArr;
		}
		}
		#endregion
		#endregion

	}
	#endregion

	#region FileAssociationParamArray
	/// <summary>
	/// Wraps one FileAssociationParam array, so a whole array of such wrappers can be converted to
	/// server lists in one call.
	/// </summary>
	[XmlType("FileAssocParamArray")]
	public class FileAssociationParamArray
	{
		public FileAssociationParam[] FileAssocs;

		public FileAssociationParamArray()
		{
		}

		public FileAssociationParamArray(FileAssociationParam[] assocs)
		{
			FileAssocs = assocs;
		}
		#region ToServerArrayList

		#region FileAssociationParamArray
		/// <summary>
		/// Each wrapper must be non-null; a null FileAssocs gives an empty list. The type
		/// mapping matches FileAssociationParam.ToServerArray: anything that is not Dependency
		/// becomes Attachment.
		/// </summary>
		public static System.Collections.Generic.List<SrvObj.FileAssociationParam>[] ToServerArrayList( FileAssociationParamArray[] webArray )
		{
			if( webArray == null )
				return new System.Collections.Generic.List<SrvObj.FileAssociationParam>[0];
			else
			{
				System.Collections.Generic.List<SrvObj.FileAssociationParam>[] svrListArr = new System.Collections.Generic.List<SrvObj.FileAssociationParam>[webArray.Length];
				
				for( int i = 0; i < webArray.Length; i++ )
				{
					svrListArr[i] = new System.Collections.Generic.List<SrvObj.FileAssociationParam>();
					// A null inner array still leaves an empty list at index i, so the output
					// length always equals the input length.
					if( webArray[i].FileAssocs == null )
						continue;

					foreach (FileAssociationParam webFaParam in webArray[i].FileAssocs)
					{
						SrvObj.AssociationTypeEnum assocType = SrvObj.AssociationTypeEnum.Dependency;

						if (webFaParam.m_type == AssociationType.Dependency)
							assocType = SrvObj.AssociationTypeEnum.Dependency;
						else
							assocType = SrvObj.AssociationTypeEnum.Attachment;

						svrListArr[i].Add(new SrvObj.FileAssociationParam(
																webFaParam.m_childFileId,
																assocType,
																webFaParam.m_source,
																webFaParam.m_refId,
																webFaParam.m_expectedVaultPath, string.Empty));
				}
			}

				return svrListArr;
		}
		}
		#endregion
		#endregion
	}
	#endregion

	#region FileAssociationLite
	/// <summary>
	/// A lighter association form that carries the parent and child file ids instead of full File
	/// objects, along with the same type, source, path and flag values as FileAssociation.
	/// </summary>
	[XmlType("FileAssocLite")]
	public class FileAssociationLite
	{
		#region Declarations
		[XmlAttribute(AttributeName = "Id")]
		public long m_id;
		[XmlAttribute(AttributeName = "ParFileId")]
		public long m_parentId;
		[XmlAttribute(AttributeName = "CldFileId")]
		public long m_childId; 
		[XmlAttribute(AttributeName = "Typ")]
		public AssociationType m_associationType;
		[XmlAttribute(AttributeName = "VaultPathChanged")]
		public bool m_vaultPathChanged;
		[XmlAttribute(AttributeName = "CorrectRev")]
		public bool m_correctRevision;
		[XmlAttribute(AttributeName = "Source")]
		public string m_source = "";
		[XmlAttribute(AttributeName = "RefId")]
		public string m_refId = "";
		[XmlAttribute(AttributeName = "ExpectedVaultPath")]
		public string m_expectedVaultPath = "";
		#endregion

		#region Constructor
		public FileAssociationLite(){}

		/// <summary>
		/// The server FromId becomes the parent id and ToId becomes the child id. A null argument
		/// raises NullReferenceException.
		/// </summary>
		public FileAssociationLite(SrvObj.FileAssociationBase svrObj)
		{
			m_id = svrObj.FileAssociationId;
			m_parentId = svrObj.FromId;
			m_childId = svrObj.ToId;

			#region Associate Sides
			// Same type rule as FileAssociation: other server types leave the enum default in
			// place.
			switch (svrObj.AssociationType)
			{
				case SrvObj.AssociationTypeEnum.Dependency:
					m_associationType = AssociationType.Dependency;
					break;
				case SrvObj.AssociationTypeEnum.Attachment:
					m_associationType = AssociationType.Attachment;
					break;
				default:
					break;
			}
			#endregion
			m_source = svrObj.Source;
			m_refId = svrObj.RefId;
			m_expectedVaultPath = svrObj.ExpectedVaultPath;
			m_vaultPathChanged = svrObj.VaultPathChanged;
			m_correctRevision = svrObj.CorrectRevision;
		}

		/// <summary>
		/// A null list returns null, but an empty list returns a zero-length array, unlike the
		/// ArrayList-based ToArray methods above. For example, a list of 3 yields 3 objects in the
		/// same order.
		/// </summary>
		public static FileAssociationLite[] ToArray(System.Collections.Generic.List<SrvObj.FileAssociationBase> svrObj)
		{
			if (svrObj == null)
				return null;

			FileAssociationLite[] webFileAssocArr = new FileAssociationLite[svrObj.Count];

			for (int i = 0; i < svrObj.Count; i++)
				webFileAssocArr[i] = new FileAssociationLite(svrObj[i]);

			return webFileAssocArr;
		}
		#endregion
	}
	#endregion
}
