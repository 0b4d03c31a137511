/*
 * Defines XML-serializable web objects and enums for the v16 service contract, and converts them
 * to and from the server-side Core objects. SearchStatus copies a search result summary.
 * EntityClassContentSourcePropertyDefinitions keeps one entity class's content source mappings in
 * parallel arrays, all filled by one constructor and read back together. Its ToArray turns a
 * server list into web objects, and ToSrvObjList rebuilds server objects through the business
 * layer. Enums cross layers by numeric cast, so member values must match the Core enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Connectivity.Support;
using Connectivity.PlatformServices;
using Connectivity.ServerCommon;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Serialized as element type SrchStatus, with both fields written as XML attributes rather
	/// than child elements.
	/// </summary>
	[XmlType("SrchStatus")]
	public class SearchStatus
	{
		[XmlAttribute("TotalHits")]
		public int m_totalHits;
		[XmlAttribute("IndxStatus")]
		public IndexingStatus m_indexstatus;				// if Complete, means indexing is done

		public SearchStatus() { }

		// constructs Web Obj from server obj
		public SearchStatus(Core.Objects.SearchStatus ss)
		{
			m_totalHits = ss.TotalHits;
			// The cast keeps the numeric value, so the server value's position must match the
			// member order of IndexingStatus (IndexingComplete is 0).
			m_indexstatus = (IndexingStatus)ss.IndexingStatus;
		}
	}

	/// <summary>
	/// The five arrays are parallel: they are filled together from the server object's lists and
	/// passed back together in ToSrvObjList.
	/// </summary>
	[XmlType("EntClassCtntSrcPropCfg")]
	public class EntityClassContentSourcePropertyDefinitions
	{
		[XmlAttribute("EntClassId")]
		public string m_entClassBaseId = string.Empty;
		[XmlArrayItem("CtntSrcPropDef")]
		[XmlArray("CtntSrcPropDefArray")]
		public ContentSourcePropertyDefinition [] m_ctntSrcPropDefs;
		[XmlArrayItem("MapTyp")]
		[XmlArray("MapTypArray")]
		public MappingTypeEnum[]		m_mappingTypes;
		[XmlArrayItem("Priority")]
		[XmlArray("PriorityArray")]
		public int[]					m_priorities;
		[XmlArrayItem("MapDirection")]
		[XmlArray("MapDirectionArray")]
		public MappingDir[]				m_mappingDirs;
		[XmlArrayItem("CreateNew")]
		[XmlArray("CanCreateNewArray")]
		public bool[]					m_createNews;

		public EntityClassContentSourcePropertyDefinitions() { }

		public EntityClassContentSourcePropertyDefinitions(Core.Objects.EntityClassContentSourcePropertyDefinitions srvObj)
		{
			m_entClassBaseId = string.Empty;
			// m_entClassBaseId is reset to empty before this check, so a null server object throws
			// an XmlSerializeException that names the Core type.
			if (srvObj == null)
				throw new XmlSerializeException(typeof(Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions));
			m_entClassBaseId = srvObj.EntityClassBaseId;
			m_ctntSrcPropDefs = ContentSourcePropertyDefinition.ToArray(
								srvObj.MappedContentSourcePropDefs);
			// Relying on value-equality of emumeration values. Step through with debugger if any doubts.
			m_mappingTypes = new MappingTypeEnum[srvObj.MappingTypes.Count];
			for ( int i=0; i < srvObj.MappingDirections.Count; i++)
				m_mappingTypes[i] = (MappingTypeEnum)srvObj.MappingTypes[i];

			// ToArray copies the server lists into new arrays, so later changes to the server
			// lists do not reach this web object.
			m_priorities = srvObj.Priorities.ToArray ();

			// Relying on value-equality of emumeration values. Step through with debugger if any doubts.
			m_mappingDirs = new MappingDir[srvObj.MappingDirections.Count];
			for ( int i=0; i < srvObj.MappingDirections.Count; i++)
				m_mappingDirs[i] = (MappingDir)srvObj.MappingDirections[i];

			m_createNews = srvObj.CreateNewSettings.ToArray ();
		}

		// BRUTE FORCE CONVERSION TO WEB OBJECT FORM
		public static EntityClassContentSourcePropertyDefinitions[] ToArray (List<Core.Objects.EntityClassContentSourcePropertyDefinitions> srvObjs)
		{
			// Null or empty input gives null, not an empty array. ToSrvObjList does the opposite
			// and returns an empty list for the same input.
			if (srvObjs == null || srvObjs.Count == 0)
				return null;
			int i = 0;
			EntityClassContentSourcePropertyDefinitions[] toArray = new EntityClassContentSourcePropertyDefinitions [srvObjs.Count];
			foreach (Core.Objects.EntityClassContentSourcePropertyDefinitions srvObj in srvObjs)
				toArray [i++] = new EntityClassContentSourcePropertyDefinitions (srvObj);
			return toArray;
		}

		// BRUTE FORCE CONVERSION TO SERVER OBJECT FORM
		public static List<Core.Objects.EntityClassContentSourcePropertyDefinitions> ToSrvObjList(EntityClassContentSourcePropertyDefinitions [] webObjs)
		{
			List<Core.Objects.EntityClassContentSourcePropertyDefinitions> lsrvObjs = new List<Core.Objects.EntityClassContentSourcePropertyDefinitions>();
			// The result is never null. Each web object gives exactly one server object, in the
			// same order.
			if (webObjs == null || webObjs.Length == 0)
				return lsrvObjs;
			for (int j = 0; j < webObjs.Length; j++)
			{
				List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition> ctntSrcPropDefs = ContentSourcePropertyDefinition.ToServerList (webObjs [j].m_ctntSrcPropDefs);
				List<Core.Objects.MappingTypeEnum> mappingTypes = new List<Core.Objects.MappingTypeEnum> ();
				for (int i = 0; i < webObjs [j].m_mappingDirs.Length; i++)
					mappingTypes.Add ((Core.Objects.MappingTypeEnum)webObjs [j].m_mappingTypes [i]);
				// The List constructor throws ArgumentNullException on a null array, so
				// m_priorities and m_createNews must be set. m_mappingDirs must also be set,
				// because its Length bounds both loops.
				List<int> priorities = new List<int> (webObjs [j].m_priorities);
				List<Core.Objects.MappingDirectionEnum> mappingDirections = new List<Core.Objects.MappingDirectionEnum> ();
				for (int i = 0; i < webObjs [j].m_mappingDirs.Length; i++)
					mappingDirections.Add ((Core.Objects.MappingDirectionEnum)webObjs [j].m_mappingDirs [i]);
				List<bool> createNews = new List<bool> (webObjs [j].m_createNews);
				// A fresh EntityClassBL builds each server object from the rebuilt lists instead
				// of calling a constructor. For example, two web objects give two calls and a list
				// of two.
				lsrvObjs.Add ( new Connectivity.Core.BusinessLogic.EntityClassBL().CreateEntityClassContentSourcePropertyDefinitions (webObjs [j].m_entClassBaseId,
													ctntSrcPropDefs, mappingTypes, priorities, mappingDirections, createNews));
			}
			return lsrvObjs;
		}
	}

	#region Enums ******************************************************************************
	public enum AllowNoBehavior
	{
		No,
		Yes,
		UseCurrentSetting
	}

	[XmlType("AuthTyp")]
	public enum AuthTyp
	{
		Vault,
		ActiveDir
	}

	public enum BehaviorAssignmentType
	{
		Assignable,
		Default,
		Disabled
	}

	[XmlType("Classification")]
	public enum Classification
	{
		/// <summary>
		/// Explicit values fix the wire and cast meaning: None is 0, Standard 1, Custom 2.
		/// </summary>
		None = 0,
		Standard = 1,
		Custom = 2
	}

	[Flags]
	[XmlType("CondOpers")]
	public enum ConditionOperators
	{
		EqualTo = 1,
		NotEqualTo = 2,
		GreaterThan = 3,
		GreaterThanOrEqualTo = 4,
		LessThan = 5,
		LessThanOrEqualTo = 6,
		Contains = 7,
		DoesNotContain = 8,
		StartsWith = 9,
		EndsWith = 10,
		IsEmpty = 11,
		IsNotEmpty = 12,
		DoesNotStartWith = 13,
		DoesNotEndWith = 14,
	}

	/// <summary>
	/// All is the union of the three kinds: File 1 + Component 2 + RefDes 4 = 7. None (0) selects
	/// nothing.
	/// </summary>
	[Flags]
	[XmlType("CSPDefTypes")]
	public enum CtntSrcPropDefTypesEnum
	{
		None = 0,
		File = 1,
		Component = 2,
		RefDes = 4,
		All = 7
	}

	/// <summary>
	/// Numbered 0 to 4 in order, so Image is 4.
	/// </summary>
	[XmlType("DataType")]
	public enum DataType
	{
		String = 0,
		Numeric= 1,
		Bool= 2,
		DateTime= 3,
		Image= 4
	}

	public enum IndexingStatus
	{
		IndexingComplete,
		IndexingProperties,
		IndexingContent
	}

	/// <summary>
	/// Each XmlEnum name equals its member name. Renaming a member therefore leaves the serialized
	/// text unchanged only if the attribute is kept.
	/// </summary>
	public enum JobStatus
	{
		[XmlEnum("Ready")]
		Ready,
		[XmlEnum("Running")]
		Running,
		[XmlEnum("Success")]
		Success,
		[XmlEnum("Failure")]
		Failure,
	}

	public enum LicenseBehavior
	{
		[XmlEnum("Unknown")]
		Unknown,
		[XmlEnum("Permanent")]
		Permanent,
		[XmlEnum("TermExtendable")]
		TermExtendable,
		[XmlEnum("TermNonExtendable")]
		TermNonExtendable,
		[XmlEnum("Trial")]
		Trial,
	}

	public enum LicenseType
	{
		[XmlEnum("Unknown")]
		Unknown,
		[XmlEnum("Network")]
		Network,
	}

	public enum LicenseUsage
	{
		[XmlEnum("Unknown")]
		Unknown,
		[XmlEnum("Commercial")]
		Commercial,
		[XmlEnum("Edu")]
		Edu,
		[XmlEnum("Emr")]
		Emr,
		[XmlEnum("Nfr")]
		Nfr,
		[XmlEnum("Trial")]
		Trial,
	}

	/// <summary>
	/// Cast to and from the Core mapping direction enum by value, so Read must stay 0 and Write 1.
	/// </summary>
	[XmlType("MappingDirection")]
	public enum MappingDir
	{
		Read = 0,
		Write = 1
	}

	/// <summary>
	/// Cast to and from the Core mapping type enum by value, so Default must stay 0 and Constant 1.
	/// </summary>
	[XmlType("MappingType")]
	public enum MappingTypeEnum
	{
		Default = 0,
		Constant = 1
	}
	
	[Flags]
	[XmlType("PropDefInfoData")]
	public enum PropDefInfoDataEnum
	{
		/// <summary>
		/// Bit values select which parts of a property definition to include. All is 1 + 2 + 4 + 8
		/// = 15, every part.
		/// </summary>
		PropDef = 1,
		CtntSrcMaps = 2,
		PropConstrs = 4,
		ListVals = 8,
		All = 15
	}

	[XmlType ("PropEquivFailTyp")]
	public enum PropEquivFailureType
	{
		VauleNotEqual = 1
	}
	
	[XmlType("PrpgType")]
	public enum PropagationType
	{
		None = 0,
		AppendPermissions = 1,
		ReplacePermissions = 2,
	}

	[XmlType("PropConstrTyp")]
	public enum PropertyConstraintType
	{
		MinimumLength = 1,
		MaximumLength = 2,
		Case = 3,
		MinimumValue = 6,
		MaximumValue = 7,
		MinimumDate = 8,
		MaximumDate = 9,
		RequiresValue = 12,
		EnforceListOfValues = 13
	}
	
	/// <summary>
	/// The fault codes related to PropertyDefinition.
	/// </summary>
	[XmlType("PropRestricCode")]
	public enum PropertyRestrictionCodes
	{
		/// <summary>
		/// Fault codes occupy 6000 to 6005, separate from the 4000-range security codes.
		/// </summary>
		InvalidPropertyDefId = 6000,
		IsSystemPropertyDef = 6001,
		ReferencedByEntity = 6002,
		AssociatedToEntityClass = 6003,
		AssociatedToCategory = 6004,
		IsUDPForSystemUse = 6005
	}

	public enum ReplicationState
	{
		[XmlEnum("None")]
		None = 0,
		[XmlEnum ("Publisher")]
		Publisher = 1,
		[XmlEnum ("Subscriber")]
		Subscriber = 2
	}

	[XmlType("SecRestricCode")]
	public enum SecurityRestrictionCodes
	{
		/// <summary>
		/// Security fault codes occupy 4000 to 4002.
		/// </summary>
		LessRestrctiveParent = 4000,
		BadEntityId = 4001,
		UnsupportedEntityClass = 4002
	}

	[Flags]
	[XmlType("SupportedMap")]
	public enum SupportedMapping
	{
		/// <summary>
		/// As flags, a mapping that supports both directions is ItemToCAD | CADToItem, value 3.
		/// </summary>
		ItemToCAD = 1,								// Read
		CADToItem = 2								// Write
	}

	/// <summary>
	/// Not a flags enum: ReadAndWrite is its own value 1 and is not Read combined with Write, and
	/// None is 3 rather than 0.
	/// </summary>
	[XmlType("AllowedMappingDirection")]
	public enum SupportedMappingDirection
	{
		Read = 0,
		ReadAndWrite = 1,
		Write = 2,
		None = 3									// Not supported
	}
	#endregion
}
