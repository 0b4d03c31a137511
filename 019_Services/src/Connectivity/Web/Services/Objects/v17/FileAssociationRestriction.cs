/*
 * Holds XML-serializable transfer classes that copy server-side objects into a wire form for the
 * web service: file association restrictions, component writeback properties, a bill of materials
 * and property reindex errors. Each class has a parameterless constructor for XmlSerializer and a
 * constructor that hands its server object to Set, which copies the values into public fields.
 * Static SetArray or ToArray helpers turn an untyped ArrayList of server objects into an array of
 * transfer objects, and an empty list gives null rather than a zero-length array. BOM can also go
 * back the other way through ToServerBOM. The XmlAttribute and XmlArray names on the fields fix
 * the element and attribute names that clients see.
 */
using System.Collections;

using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v17
{
    /// <summary>
    /// The XmlType name, not the class name, is the type name written to the schema, so changing
    /// this string changes the wire contract.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute( "FileAssocRestric" )]
    public class FileAssociationRestriction
    {
        #region Method(s)

        /// <summary>
        /// 这是默认构造函数。
        /// </summary>
        public FileAssociationRestriction()
        { }

        /// <summary>
        /// 这是构造函数。
        /// </summary>
        public FileAssociationRestriction( DependencyRestriction d )
        {
            // Goes through Set, so building a new object and refreshing an existing one copy the
            // same values.
            Set( d );
        }

        /// <summary>
        /// 设置该FileAssociationRestriction类对象的成员。
        /// </summary>
        /// <param name="d">DependencyRestriction类对象引用</param>
        public void Set( DependencyRestriction d )
        {
            // The four values are copied unchanged, with no checks or conversion; m_id comes out
            // on the wire as the attribute "FileId".
            m_code     = d.Code;
            m_id       = d.Id;
            m_fileName = d.FileName;
            m_info     = d.Info;
        }

        /// <summary>
        /// FileAssociationRestriction类对象的数组分配。
        /// </summary>
        /// <param name="depRestricArr">FileAssociationRestriction类对象的引用</param>
        /// <param name="depRestricArrList">DependencyRestriction类对象的数组列表</param>
        public static void SetArray( out FileAssociationRestriction[] depRestricArr, ArrayList depRestricArrList )
        {
            // An out parameter must be assigned on every path; null stays as the result when the
            // list is empty.
            depRestricArr = null;

            // ArrayList.ToArray(Type) makes a typed copy in one step and throws
            // InvalidCastException if any element cannot be stored as a DependencyRestriction, so
            // no partial output array is built.
            DependencyRestriction[] depRestricArrArr = (DependencyRestriction[])depRestricArrList.ToArray( typeof( DependencyRestriction ) );
            if ( depRestricArrArr.Length > 0 )
            {
                depRestricArr = new FileAssociationRestriction[depRestricArrArr.Length];
                for ( int i = 0; i < depRestricArrArr.Length; ++i )
                {
                    depRestricArr[i] = new FileAssociationRestriction( depRestricArrArr[i] );
                }
            }
        }

		/// <summary>
		/// Does the same conversion as SetArray but returns the array. Here each element is cast
		/// one at a time, so an element of the wrong type throws partway through the loop. A list
		/// of three restrictions gives an array of three, in the same order.
		/// </summary>
		public static FileAssociationRestriction[] ToArray( ArrayList restrictions )
		{
			FileAssociationRestriction[] retVal;

			// A count of zero gives null, not an empty array, so callers must test for null before
			// they index the result.
			if ( restrictions.Count == 0 )
			{
				retVal = null;
			}
			else
			{
				retVal		= new FileAssociationRestriction[restrictions.Count];
				for ( int i = 0; i < restrictions.Count; i ++ )
				{
					retVal[i]	= new FileAssociationRestriction( ( DependencyRestriction )restrictions[i] );
				}
			}

			return retVal;
		}
		#endregion Method(s)
		#region Field(s)
		/// <summary>
		/// The field names are private-style, but the XmlAttribute names (Code, FileId, FileName,
		/// Info) are what the serializer emits.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="Code" )]
		public int		m_code;

		[System.Xml.Serialization.XmlAttribute( AttributeName="FileId" )]
		public long		m_id;

		[System.Xml.Serialization.XmlAttribute( AttributeName="FileName" )]
		public string	m_fileName;

		[System.Xml.Serialization.XmlAttribute( AttributeName="Info" )]
		public string	m_info;
		#endregion Field(s)
	}
	
	/// <summary>
	/// 这是一个可串行化数据结构传值类。
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute( "CompProp" )]
	public class ComponentWritebackProperty
	{
		#region Method(s)
 
		/// <summary>
		/// 无参数默认构造函数是为了XML序列化所必须的。
		/// </summary>
		public ComponentWritebackProperty()
		{
		}

		/// <summary>
		/// 这是一个构造函数。
		/// </summary>
		/// <param name="moniker">属性字段名</param>
		/// <param name="display">属性描述名</param>
		/// <param name="value">属性值</param>
		/// <param name="createNew">是否重新创建属性</param>
		/// <param name="entity">属性所属的实体类型</param>
		public ComponentWritebackProperty( string moniker, string display, string value, bool createNew , string entity )
		{
			// The arguments are stored as given, with no validation; createNew is false and the
			// strings are null when the parameterless constructor is used instead.
			m_moniker		= moniker;
			m_displayName	= display;
			m_value			= value;
			m_createNew		= createNew;
			m_entity		= entity;
		}

		/// <summary>
		/// 这是一个构造函数。
		/// </summary>
		/// <param name="srvComponentProp">Connectivity.Document.Objects.ComponentWritebackProperty类对象引用</param>
		public ComponentWritebackProperty( Connectivity.Document.Objects.ComponentWritebackProperty srvComponentProp )
		{
			// Delegates to Set, so a null source throws here as well.
			Set( srvComponentProp );
		}

		/// <summary>
		/// 设置该类对象的成员。
		/// </summary>
		/// <param name="srvComponentProp">Connectivity.Document.Objects.ComponentWritebackProperty类对象引用</param>
		public void Set( Connectivity.Document.Objects.ComponentWritebackProperty srvComponentProp )
		{
			// A null source throws XmlSerializeException naming the server type, rather than
			// leaving an object with only some fields filled.
			if ( srvComponentProp == null )
			{
				throw new XmlSerializeException( typeof( Connectivity.Document.Objects.ComponentWritebackProperty ) );
			}

			// The five values are copied directly; m_entity is written out under the attribute
			// name "EntClassId".
			m_moniker		= srvComponentProp.Moniker;
			m_displayName	= srvComponentProp.DisplayName;
			m_value			= srvComponentProp.Value;
			m_createNew		= srvComponentProp.CreateNew;
			m_entity		= srvComponentProp.Entity;
		}
		/// <summary>
		/// 该成员方法将给定链表转换为数组。
		/// </summary>
		/// <param name="Arr">指向ComponentWritebackProperty数组的指针</param>
		/// <param name="ArrList">指向某链表的指针</param>
		public static void SetArray( out ComponentWritebackProperty[] Arr, ArrayList ArrList )
		{
			// Stays null when the list is null or empty.
			Arr = null;

			// Unlike the other helpers in this file, this one checks the list itself for null
			// before reading Count.
			if ( ArrList != null  &&  ArrList.Count > 0 )
			{
				Arr = new ComponentWritebackProperty[ArrList.Count];

				for ( int i = 0; i < ArrList.Count; ++i )
				{
					// A null entry becomes a default object instead of a null slot, so output
					// indexes match input indexes. For example, [a, null, b] gives three objects,
					// and the middle one has null strings and CreateNew set to false.
					if ( ArrList[i] != null )
					{
						Arr[i] = new ComponentWritebackProperty( ( Connectivity.Document.Objects.ComponentWritebackProperty )ArrList[i] );
					}
					else
					{
						Arr[i] = new ComponentWritebackProperty();
					}
				}
			}
		}
		#endregion Method(s)
		#region Field(s)

		/// <summary>
		/// 属性字段名
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="Moniker" )]
		public string		m_moniker;

		/// <summary>
		/// 显示属性名
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="DispName" )]
		public string		m_displayName;

		/// <summary>
		/// 属性值
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="Value" )]
		public string		m_value;

		/// <summary>
		/// 是否重新创建属性
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="CreateNew" )]
		public bool			m_createNew;

		/// <summary>
		/// 属性所属实体类型
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="EntClassId" )]
		public string		m_entity;

		#endregion Field(s)
	}   
  
	/// <summary>
	/// 可串行化数据结构传值类：BOM
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute( "BOM" )]
	public class BOM
	{
		#region Method(s)

		/// <summary>
		/// 无参数默认构造函数是为了XML序列化所必须的
		/// </summary>
		public BOM()
		{
		}

		/// <summary>
		/// The nine arrays are stored by reference, with no copying and no null checks.
		/// </summary>
		public BOM( BOMComponent[]					components,
					BOMInstance[]					instances,
					BOMProperty[]					properties,
					BOMComponentAttribute[]			componentAttributes,
					BOMScheme[]						schemes,
					BOMSchemeOccurrence[]			schemeOccurrences,
					BOMReferenceDesignator[]		referenceDesignators,
					BOMReferenceDesignatorAttribute[]	referenceDesignatorAttributes,
					BOMComponentReferenceDesignator[]	componentReferenceDesignators )
		{
			m_components					= components;
			m_instances						= instances;
			m_properties					= properties;
			m_componentAttributes			= componentAttributes;
			m_schemes						= schemes;
			m_schemeOccurrences				= schemeOccurrences;
			m_referenceDesignators			= referenceDesignators;
			m_referenceDesignatorAttributes	= referenceDesignatorAttributes;
			m_componentReferenceDesignators = componentReferenceDesignators;
		}



		/// <summary>
		/// 这是一个构造函数
		/// </summary>
		/// <param name="srvobj">BOM类对象引用 </param>
		public BOM( Connectivity.ContentSourceProperties.Currency.BOM srvobj )
		{
			// Delegates to Set, which converts every section of the server BOM.
			Set( srvobj );
		}

		/// <summary>
		/// 设置该BOM类对象的成员
		/// </summary>
		/// <param name="srvobj">BOM类对象引用</param>
		public void Set( Connectivity.ContentSourceProperties.Currency.BOM srvobj )
		{
			// A null server BOM throws XmlSerializeException before any field is touched.
			if ( srvobj == null )
			{
				throw new XmlSerializeException( typeof( Connectivity.ContentSourceProperties.Currency.BOM ) );
			}

			// Each section is converted by the ToArray overload of its element type, which reads
			// the matching collection on the server BOM.
			m_components					= BOMComponent.ToArray( srvobj.Components );
			m_instances						= BOMInstance.ToArray( srvobj.Instances );
			m_properties					= BOMProperty.ToArray( srvobj.Properties );
			m_componentAttributes			= BOMComponentAttribute.ToArray( srvobj.ComponentAttributes );
			m_schemes						= BOMScheme.ToArray( srvobj.Schemes );
			m_schemeOccurrences				= BOMSchemeOccurrence.ToArray( srvobj.SchemeOccurrences );
			m_referenceDesignators			= BOMReferenceDesignator.ToArray( srvobj.ReferenceDesignators );
			m_referenceDesignatorAttributes	= BOMReferenceDesignatorAttribute.ToArray( srvobj.ReferenceDesignatorAttributes );
			m_componentReferenceDesignators = BOMComponentReferenceDesignator.ToArray( srvobj.ComponentReferenceDesignators );
		}

		/// <summary>
		/// 这是串行化工具函数，其功能是提取该类成员数组数据，并将数据存储在BOM类对象中
		/// </summary>
		public Connectivity.ContentSourceProperties.Currency.BOM ToServerBOM()
		{
			// Reverses Set. Each field goes back through its element type's ToArray overload, and
			// the results are passed in the server constructor's parameter order. In that order
			// reference designators come before their attributes and component reference
			// designators come last, so a reordering here would swap sections.
			return new Connectivity.ContentSourceProperties.Currency.BOM( BOMComponent.ToArray( m_components ),
							BOMInstance.ToArray( m_instances ),
							BOMProperty.ToArray( m_properties ),
							BOMComponentAttribute.ToArray( m_componentAttributes ),
							BOMScheme.ToArray( m_schemes ),
							BOMSchemeOccurrence.ToArray( m_schemeOccurrences ),
							BOMReferenceDesignator.ToArray( m_referenceDesignators ),
							BOMReferenceDesignatorAttribute.ToArray( m_referenceDesignatorAttributes ),
							BOMComponentReferenceDesignator.ToArray( m_componentReferenceDesignators ) );
		}

		/// <summary>
		/// 成员方法：该方法将给定链表转换为数组
		/// </summary>
		/// <param name="bomArr">指向BOM类数组的指针</param>
		/// <param name="bomArrList">指向某链表的指针</param>
		public static void SetArray( out BOM[] bomArr, ArrayList bomArrList )
		{
			// Stays null when the list is empty.
			bomArr = null;

			// The typed copy throws InvalidCastException if any element is not a server BOM.
			Connectivity.ContentSourceProperties.Currency.BOM[] bomArrArr = ( Connectivity.ContentSourceProperties.Currency.BOM[] )bomArrList.ToArray( typeof( Connectivity.ContentSourceProperties.Currency.BOM ) );

			if ( bomArrArr.Length > 0 )
			{
				bomArr = new BOM[bomArrArr.Length];
				for ( int i = 0; i < bomArrArr.Length; ++i )
				{
					// A null server entry stays null here instead of being replaced by a default
					// BOM. Passing it to the BOM constructor would make Set throw.
					if ( bomArrArr[i] == null )
					{
						bomArr[i] = null;
					}
					else
					{
						bomArr[i] = new BOM( bomArrArr[i] );
					}
				}
			}
		}

		#endregion Method(s)
		#region Property(ies)

		/// <summary>
		/// These read-only properties return the stored arrays themselves, so changes to their
		/// elements show up in the serialized fields.
		/// </summary>
		public BOMComponent[] Components
		{ 
			get { return m_components; }
		}

		public BOMInstance[] Instances
		{
			get { return m_instances; }
		}

		public BOMProperty[] Properties
		{ 
			get { return m_properties; }
		}

		public BOMComponentAttribute[] ComponentAttributes
		{ 
			get { return m_componentAttributes; }
		}

		public BOMScheme[] Schemes
		{
			get { return m_schemes; }
		}

		public BOMSchemeOccurrence[] SchemeOccurrences
		{
			get { return m_schemeOccurrences; }
		}

		public BOMComponentReferenceDesignator[] ComponentReferenceDesignators
		{
			get { return m_componentReferenceDesignators; }
		}

		public BOMReferenceDesignator[] ReferenceDesignators
		{
			get { return m_referenceDesignators; }
		}

		public BOMReferenceDesignatorAttribute[] ReferenceDesignatorAttributes
		{
			get { return m_referenceDesignatorAttributes; }
		}

		#endregion Property(ies)
		#region Field(s)

		/// <summary>
		/// XmlArray names the wrapper element and XmlArrayItem names each entry, so components
		/// serialize as CompArray elements that contain Comp children.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem( ElementName="Comp" )]
		[System.Xml.Serialization.XmlArray( ElementName="CompArray" )]
		public BOMComponent[]  m_components;

		[System.Xml.Serialization.XmlArrayItem( ElementName="Inst" )]
		[System.Xml.Serialization.XmlArray( ElementName="InstArray" )]
		public BOMInstance[]  m_instances;

		[System.Xml.Serialization.XmlArrayItem( ElementName="Prop" )]
		[System.Xml.Serialization.XmlArray( ElementName="PropArray" )]
		public BOMProperty[]  m_properties;

		[System.Xml.Serialization.XmlArrayItem( ElementName="CompAttr" )]
		[System.Xml.Serialization.XmlArray( ElementName="CompAttrArray" )]
		public BOMComponentAttribute[]  m_componentAttributes;

		[System.Xml.Serialization.XmlArrayItem( ElementName="Schm" )]
		[System.Xml.Serialization.XmlArray( ElementName="SchmArray" )]
		public BOMScheme[]  m_schemes;

		[System.Xml.Serialization.XmlArrayItem( ElementName="SchmOcc" )]
		[System.Xml.Serialization.XmlArray( ElementName="SchmOccArray" )]
		public BOMSchemeOccurrence[]  m_schemeOccurrences;

		[System.Xml.Serialization.XmlArrayItem( ElementName="RefDsg" )]
		[System.Xml.Serialization.XmlArray( ElementName="RefDsgArray" )]
		public BOMReferenceDesignator[] m_referenceDesignators;

		/// <summary>
		/// The order of the two attributes does not matter; this pair still gives RefDsgAttrArray
		/// holding RefDsgAttr items.
		/// </summary>
		[System.Xml.Serialization.XmlArray( ElementName="RefDsgAttrArray" )]
		[System.Xml.Serialization.XmlArrayItem( ElementName="RefDsgAttr" )]
		public BOMReferenceDesignatorAttribute[] m_referenceDesignatorAttributes;

		[System.Xml.Serialization.XmlArrayItem( ElementName="CompRefDsg" )]
		[System.Xml.Serialization.XmlArray( ElementName="CompRefDsgArray" )]
		public BOMComponentReferenceDesignator[] m_componentReferenceDesignators;

		#endregion Field(s)
	}

	/// <summary>
	/// 该类用于存储属性提取错误的编码及对应的文件信息。
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute( "PropertyReindexError" )]
	public class PropertyReindexError
	{
		#region Method(s)
 
		/// <summary>
		/// 无参数默认构造函数是为了XML序列化所必须的。
		/// </summary>
		public PropertyReindexError()
		{
		}

		/// <summary>
		/// 这是一个构造函数。
		/// </summary>
		/// <param name="svrError">服务器端属性提取错误对象</param>
		public PropertyReindexError( Connectivity.Document.BusinessLogic.PropertyReindexError svrError )
		{
			// ErrorCode numbering starts at 1, so an object made with the parameterless
			// constructor holds 0 in m_ErrorCode, which matches no named member, until Set assigns
			// a value.
			Set( svrError );
		}

		/// <summary>
		/// 设置该类对象的成员。
		/// </summary>
		/// <param name="svrError">服务器端属性提取错误对象</param>
		public void Set( Connectivity.Document.BusinessLogic.PropertyReindexError svrError )
		{
			// A ResultEnum value not listed is reported as IFilterError, so m_ErrorCode always
			// holds a defined member.
			switch ( svrError.ErrorCode )
			{
                // Server result values are mapped to this class's own enum: Normal becomes None
                // (1), and FileNotFound becomes FileError (4), not a matching name.
                case Connectivity.ContentSourceProperties.Currency.ResultEnum.Normal:
					this.m_ErrorCode = ErrorCode.None;
					break;
				case Connectivity.ContentSourceProperties.Currency.ResultEnum.NoIFilterRegistered:
					this.m_ErrorCode = ErrorCode.NoIFilterRegistered;
					break;
				case Connectivity.ContentSourceProperties.Currency.ResultEnum.IFilterError:
					this.m_ErrorCode = ErrorCode.IFilterError;
					break;
				case Connectivity.ContentSourceProperties.Currency.ResultEnum.FileNotFound:
					this.m_ErrorCode = ErrorCode.FileError;
					break;
				default:
					this.m_ErrorCode = ErrorCode.IFilterError;
					break;
			}

			// The identifiers and paths are copied unchanged after the error code is mapped.
			this.m_FileId		= svrError.FileId;
			this.m_FileName		= svrError.FileName;
			this.m_FolderId		= svrError.FolderId;
			this.m_VaultPath	= svrError.VaultPath;
		}
		/// <summary>
		/// 该成员方法将给定链表转换为数组。
		/// </summary>
		/// <param name="svrErrorList">服务器端属性提取错误链表</param>
		public static PropertyReindexError[] ToArray( ArrayList svrErrorList )
		{
			// An empty list gives null, like the other helpers in this file.
			if ( svrErrorList.Count == 0 )
			{
				return null;
			}

			PropertyReindexError[] errorList = new PropertyReindexError[svrErrorList.Count];

			for( int i = 0; i < svrErrorList.Count; ++i )
			{
				// Each element is cast to the server error type, so an element of another type
				// throws InvalidCastException partway through the loop.
				errorList[i] = new PropertyReindexError( ( Connectivity.Document.BusinessLogic.PropertyReindexError )svrErrorList[i] );
			}

			return errorList;
		}

		#endregion Method(s)
		#region Field(s)

		/// <summary>
		/// 文件属性提取错误编码
		/// </summary>
		public enum ErrorCode
		{			
			/// <summary>
			///属性提取正常，无错误
			/// </summary>
			None = 1,

			/// <summary>
			/// 文档没有注册IFilter
			/// </summary>
			NoIFilterRegistered = 2,

			///<summary>
			/// IFilter错误
			///</summary>
			IFilterError = 3,

			///<summary>
			/// 文件没有找到
			///</summary>
			FileError = 4
		}

		/// <summary>
		/// 属性提取错误编码
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="ErrorCode" )]
		public ErrorCode	m_ErrorCode;

		/// <summary>
		/// 文件Id
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="FileId" )]
		public long			m_FileId;

		/// <summary>
		/// 文件名
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="FileNm" )]
		public string		m_FileName;

		/// <summary>
		/// 文件夹Id
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="FolderId" )]
		public long			m_FolderId;

		/// <summary>
		/// Vault路径
		/// </summary>
		[System.Xml.Serialization.XmlAttribute( AttributeName="VaultPath" )]
		public string		m_VaultPath;


		#endregion Field(s)
	}
}
