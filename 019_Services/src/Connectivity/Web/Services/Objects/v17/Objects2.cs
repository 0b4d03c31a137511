/*
 * Maps server-side document and bill-of-materials objects to and from public-field wire types for
 * the v17 web services, with short XML names set by XmlType, XmlAttribute and XmlElement. Copying
 * from the server runs through constructors that take a server object, their Set methods, and the
 * static ToArray and SetArray helpers; the reverse direction runs through ToServerArray,
 * ToServerArrayList and the client-side BOM ToArray overloads. The *Array wrapper classes hold one
 * inner array each, so a jagged result can be serialized as a list of wrappers. Empty input gives
 * null from some helpers and empty arrays or lists from others, so callers must check which one
 * they use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	//****************************REANME FILE RESTRICTION CLASS****************

	[XmlType("FileRenameRestricArray")]
	public class FileRenameRestrictionArray
	{
		/// <summary>
		/// Filled only by the constructor or the serializer; what it holds for an empty inner list
		/// depends on FileRenameRestriction.ToArray.
		/// </summary>
		public FileRenameRestriction[] FileRenameRestrictions;

		public FileRenameRestrictionArray()
		{
		}

		public FileRenameRestrictionArray(FileRenameRestriction[] restrictions)
		{
			FileRenameRestrictions = restrictions;
		}

		/// <summary>
		/// Builds one wrapper for each element of the outer list, and every element must itself be
		/// an ArrayList or the cast throws. An empty outer list gives a zero-length array, not
		/// null.
		/// </summary>
		public static void SetArray(out FileRenameRestrictionArray[] restrictionArrayArr, System.Collections.ArrayList restrictionArrayArrList)
		{
			restrictionArrayArr = null;
			//For each Restriction Array
			restrictionArrayArr = new FileRenameRestrictionArray[restrictionArrayArrList.Count];
			for (int i = 0; i < restrictionArrayArrList.Count; i++)
			{
				//Create a restriction Arrayy
				FileRenameRestriction[] restrictionArr = FileRenameRestriction.ToArray((System.Collections.ArrayList)restrictionArrayArrList[i]);
				// The wrapper keeps the array that ToArray returned rather than copying it.
				restrictionArrayArr[i] = new FileRenameRestrictionArray(restrictionArr);
			}
		}
	}

	//*******************************END******************************

	// ****************************FILE FOLDER RESTRICTION CLASS****************

	[XmlType("FolderDelRestric")]
	public class FolderDeleteRestriction
	{

		/// <summary>
		/// The wire names are Code, Info and Info2, which differ from the Param and Param2 names
		/// that FileDeleteRestrictionEx uses, so clients have to read each type by its own names.
		/// </summary>
		[XmlAttribute(AttributeName = "Code")]
		public int m_code;
		[XmlAttribute(AttributeName = "Info")]
		public string m_param;
		[XmlAttribute(AttributeName = "Info2")]
		public string m_param2;

		public FolderDeleteRestriction()
		{
		}

		/// <summary>
		/// Copies the three server values field by field and keeps no reference to the server
		/// object.
		/// </summary>
		public FolderDeleteRestriction(Connectivity.Document.Util.DeleteFolderRestriction de)
		{
			m_code = de.Code;
			m_param = de.Param;
			m_param2 = de.Param2;
		}

		/// <summary>
		/// An empty list returns null, not an empty array. Every element must be a
		/// DeleteFolderRestriction or the cast throws, and a null list throws when Count is read.
		/// </summary>
		public static FolderDeleteRestriction[] ToArray(System.Collections.ArrayList restrictions)
		{
			if (restrictions.Count == 0)
				return null;

			FolderDeleteRestriction[] arr = new FolderDeleteRestriction[restrictions.Count];

			for (int i = 0; i < restrictions.Count; i++)
				arr[i] = new FolderDeleteRestriction((Connectivity.Document.Util.DeleteFolderRestriction)restrictions[i]);

			return arr;
		}
	}
	/// <summary>
	/// Wraps a single FolderDeleteRestriction array so that an array of these wrappers serializes
	/// as a list of lists.
	/// </summary>
	[XmlType("FolderDelRestricArray")]
	public class FolderDeleteRestrictionArray
	{
		public FolderDeleteRestriction[] FolderDeleteRestrictions;
		public FolderDeleteRestrictionArray()
		{
		}
		public FolderDeleteRestrictionArray(FolderDeleteRestriction[] restrictions)
		{
			FolderDeleteRestrictions = restrictions;
		}

		/// <summary>
		/// Follows the same steps as the rename version. For example, an outer list holding a list
		/// of two restrictions and an empty list gives two wrappers: the first holds two
		/// restrictions and the second has FolderDeleteRestrictions set to null, because ToArray
		/// returns null for the empty list.
		/// </summary>
		public static void SetArray(out FolderDeleteRestrictionArray[] restrictionArrayArr, System.Collections.ArrayList restrictionArrayArrList)
		{
			restrictionArrayArr = null;
			//For each Restriction Array
			restrictionArrayArr = new FolderDeleteRestrictionArray[restrictionArrayArrList.Count];
			for (int i = 0; i < restrictionArrayArrList.Count; i++)
			{
				//Create a restriction Arrayy
				FolderDeleteRestriction[] restrictionArr = FolderDeleteRestriction.ToArray((System.Collections.ArrayList)restrictionArrayArrList[i]);
				restrictionArrayArr[i] = new FolderDeleteRestrictionArray(restrictionArr);
			}
		}
	}
	// ******************************************END FILE FOLDER RESTRICTION CLASS******

	// *******************************FILE DELETE RESTRECTION CLASS*****************************

	[XmlType("FileDelRestricEx")]
	public class FileDeleteRestrictionEx
	{
		/// <summary>
		/// Code, Param and Param2 use the same attribute names as the server properties they are
		/// copied from.
		/// </summary>
		[XmlAttribute(AttributeName = "Code")]
		public int m_code;
		[XmlAttribute(AttributeName = "Param")]
		public string m_param;
		[XmlAttribute(AttributeName = "Param2")]
		public string m_param2;
		/// <summary>
		/// The attribute name is written exactly as clients expect it, so renaming it changes the
		/// wire format.
		/// </summary>
		[XmlAttribute(AttributeName = "canOverde")]
		public bool m_canOverride;
		/// <summary>
		/// The -1 initializers remain when the parameterless constructor is used and the attribute
		/// is missing from the XML, because the serializer only overwrites values that are present.
		/// </summary>
		[XmlAttribute(AttributeName = "MasterId")]
		public long m_masterId = -1;
		/// <summary>
		/// The iteration id goes out as FileId and the iteration number as VerNum, so the wire
		/// names do not match the field names.
		/// </summary>
		[XmlAttribute(AttributeName = "FileId")]
		public long m_iterationId = -1;
		[XmlAttribute(AttributeName = "VerNum")]
		public int m_iterationNumber = -1;

		public FileDeleteRestrictionEx()
		{

		}

		/// <summary>
		/// Copies all seven values from the purge restriction, including the ids, which replace the
		/// -1 defaults.
		/// </summary>
		public FileDeleteRestrictionEx(Connectivity.Document.Util.PurgeRestriction pr)
		{
			m_code = pr.Code;
			m_masterId = pr.MasterId;
			m_iterationId = pr.IterationId;
			m_iterationNumber = pr.IterationNumber;
			m_param = pr.Param;
			m_param2 = pr.Param2;
			m_canOverride = pr.CanOverride;
		}

		/// <summary>
		/// Returns null for an empty list, like FolderDeleteRestriction.ToArray, and every element
		/// must be a PurgeRestriction.
		/// </summary>
		public static FileDeleteRestrictionEx[] ToArray(System.Collections.ArrayList restrictions)
		{
			if (restrictions.Count == 0)
				return null;

			FileDeleteRestrictionEx[] arr = new FileDeleteRestrictionEx[restrictions.Count];

			for (int i = 0; i < restrictions.Count; i++)
				arr[i] = new FileDeleteRestrictionEx((Connectivity.Document.Util.PurgeRestriction)restrictions[i]);

			return arr;
		}
	}
	// *******************************************END RESTRICTION CLASS********************************


	#region XML_Serialize_File Association

	//*****************************************FILE ASSOCIATION CLASS*****************************************

	[XmlType("FileAssoc")]
	public class FileAssociation
	{
		[XmlAttribute(AttributeName = "Id")]
		public long m_id;
		/// <summary>
		/// Parent and child go out as nested elements, while the id, type and flags go out as
		/// attributes of FileAssoc.
		/// </summary>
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
		/// These three strings start out empty, so a deserialized object whose XML lacks the
		/// attributes holds "" rather than null. Set may replace them with whatever the server
		/// object holds.
		/// </summary>
		[XmlAttribute(AttributeName = "Source")]
		public string m_source = "";
		[XmlAttribute(AttributeName = "RefId")]
		public string m_refId = "";
		[XmlAttribute(AttributeName = "ExpectedVaultPath")]
		public string m_expectedVaultPath = "";

		public FileAssociation() { }
		public FileAssociation(Connectivity.Document.Objects.FileAssociation srvSideFileAssociation)
		{
			Set(srvSideFileAssociation);
		}

		/// <summary>
		/// Builds new File wrappers for both ends instead of sharing the server objects, and copies
		/// the remaining values.
		/// </summary>
		public void Set(Connectivity.Document.Objects.FileAssociation srvSideFileAssociation)
		{
			m_id = srvSideFileAssociation.FileAssociationId;
			m_parent = new File(srvSideFileAssociation.ParentFile);
			m_child = new File(srvSideFileAssociation.ChildFile);
			// This switch has no default case, so a server type other than Dependency or
			// Attachment leaves m_associationType unchanged. On a new object that is the enum's
			// default value.
			switch (srvSideFileAssociation.AssociationType)
			{
				case Connectivity.Document.Objects.AssociationTypeEnum.Dependency:
					m_associationType = AssociationType.Dependency;
					break;
				case Connectivity.Document.Objects.AssociationTypeEnum.Attachment:
					m_associationType = AssociationType.Attachment;
					break;
			}
			m_source = srvSideFileAssociation.Source;
			m_refId = srvSideFileAssociation.RefId;
			m_expectedVaultPath = srvSideFileAssociation.ExpectedVaultPath;
			m_vaultPathChanged = srvSideFileAssociation.VaultPathChanged;
			m_correctRevision = srvSideFileAssociation.CorrectRevision;
		}

		/// <summary>
		/// Copies the ArrayList into a typed array first, so every element must be a server
		/// FileAssociation for that copy to succeed.
		/// </summary>
		public static void SetArray(out FileAssociation[] fileAssociationArr, ArrayList fileAssociationArrList)
		{
			fileAssociationArr = null;

			Connectivity.Document.Objects.FileAssociation[] assocArrTemp =
				(Connectivity.Document.Objects.FileAssociation[])fileAssociationArrList.ToArray(typeof(Connectivity.Document.Objects.FileAssociation));

			// For an empty list the out array stays null, not zero-length.
			if (assocArrTemp.Length > 0)
			{
				fileAssociationArr = new FileAssociation[assocArrTemp.Length];
				for (int i = 0; i < assocArrTemp.Length; i++)
				{
					fileAssociationArr[i] = new FileAssociation(assocArrTemp[i]);
				}
			}
		}
	}


	/// <summary>
	/// Wrapper that lets an array of association arrays serialize as one element per group.
	/// </summary>
	[XmlType("FileAssocArray")]
	public class FileAssociationArray
	{
		public FileAssociation[] FileAssocs;

		public FileAssociationArray() { }
		public FileAssociationArray(FileAssociation[] assocs)
		{
			FileAssocs = assocs;
		}
	}

	[XmlType("FileAssocParam")]
	public class FileAssociationParam
	{
		/// <summary>
		/// Only the child file id is an attribute; the type and the three strings serialize as
		/// child elements of FileAssocParam.
		/// </summary>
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

		public FileAssociationParam()
		{
		}
		#region "ToServerArray"
		/// <summary>
		/// Converts each web parameter into a server parameter at the same index. A null input
		/// returns an empty array, not null, so callers can loop over the result without a check.
		/// </summary>
		public static Connectivity.Document.Objects.FileAssociationParam[] ToServerArray(FileAssociationParam[] webArray)
		{
			if (webArray == null)
			{
				return new Connectivity.Document.Objects.FileAssociationParam[0];
			}
			Connectivity.Document.Objects.FileAssociationParam[] serverArray = new Connectivity.Document.Objects.FileAssociationParam[webArray.Length];
			for (int i = 0; i < webArray.Length; i++)
			{
				// Both branches below overwrite this initial value. Only Dependency maps to
				// Dependency, and every other web value becomes Attachment.
				Connectivity.Document.Objects.AssociationTypeEnum assoc = Connectivity.Document.Objects.AssociationTypeEnum.Dependency;
				if (webArray[i].m_type == AssociationType.Dependency)
					assoc = Connectivity.Document.Objects.AssociationTypeEnum.Dependency;
				else
					assoc = Connectivity.Document.Objects.AssociationTypeEnum.Attachment;
				// The sixth server argument is always string.Empty; no web field feeds it. A null
				// element in webArray throws here when its fields are read.
				serverArray[i] = new Connectivity.Document.Objects.FileAssociationParam(webArray[i].m_childFileId, assoc, webArray[i].m_source, webArray[i].m_refId, webArray[i].m_expectedVaultPath, string.Empty);
			}
			return serverArray;
		}

		/// <summary>
		/// Produces one server list for each web list, so the indices line up. For example, input
		/// lists of 2 and 0 items give server lists of 2 and 0 items.
		/// </summary>
		public static List<Connectivity.Document.Objects.FileAssociationParam>[] ToServerArrayList(List<FileAssociationParam>[] webArrayList)
		{
			if (webArrayList == null)
			{
				return new List<Connectivity.Document.Objects.FileAssociationParam>[0];
			}
			List<Connectivity.Document.Objects.FileAssociationParam>[] serverArray = 
				new List<Connectivity.Document.Objects.FileAssociationParam>[webArrayList.Length];
			for (int i = 0; i < webArrayList.Length; i++)
			{
				// A new list is made even when the web list is empty, so no slot in the result is
				// null.
				serverArray[i] = new List<Connectivity.Document.Objects.FileAssociationParam>();
				// A null inner list is not checked, and foreach over it throws.
				foreach (FileAssociationParam fp in webArrayList[i])
				{
					Connectivity.Document.Objects.AssociationTypeEnum assoc = Connectivity.Document.Objects.AssociationTypeEnum.Dependency;
					if (fp.m_type == AssociationType.Dependency)
						assoc = Connectivity.Document.Objects.AssociationTypeEnum.Dependency;
					else
						assoc = Connectivity.Document.Objects.AssociationTypeEnum.Attachment;
					// Uses the same type mapping and empty sixth argument as ToServerArray.
					serverArray[i].Add(new Connectivity.Document.Objects.FileAssociationParam(fp.m_childFileId, assoc, fp.m_source, fp.m_refId, fp.m_expectedVaultPath, string.Empty));
				}
			}
			return serverArray;
		}
		#endregion

	}


	[XmlType("FileAssocParamArray")]
	public class FileAssociationParamArray
	{

		/// <summary>
		/// May be null after deserialization when the element is absent; ToServerArrayList below
		/// handles that case.
		/// </summary>
		public FileAssociationParam[] FileAssocs;

		public FileAssociationParamArray()
		{

		}

		public FileAssociationParamArray( FileAssociationParam[] assocs)
		{
			FileAssocs = assocs;
		}


		/// <summary>
		/// Converts each wrapper into one server list, so the output length always equals the input
		/// length. A null input gives an empty array.
		/// </summary>
		public static List<Connectivity.Document.Objects.FileAssociationParam>[] ToServerArrayList(FileAssociationParamArray[] webArray)
		{
			if (webArray == null)
			{
				return new List<Connectivity.Document.Objects.FileAssociationParam>[0];
			}
			List<Connectivity.Document.Objects.FileAssociationParam>[] serverArray = 
				new List<Connectivity.Document.Objects.FileAssociationParam>[webArray.Length];
			for (int i = 0; i < webArray.Length; i++)
			{
				serverArray[i] = new List<Connectivity.Document.Objects.FileAssociationParam>();
				// A wrapper with no FileAssocs keeps its empty list, so the slot stays aligned
				// with the input instead of being removed. A null wrapper element still throws on
				// this line.
				if (webArray[i].FileAssocs == null)
					continue;
				foreach (FileAssociationParam fp in webArray[i].FileAssocs)
				{
					// Same mapping as above: Dependency stays Dependency and anything else becomes
					// Attachment.
					Connectivity.Document.Objects.AssociationTypeEnum assoc = Connectivity.Document.Objects.AssociationTypeEnum.Dependency;
					if (fp.m_type == AssociationType.Dependency)
						assoc = Connectivity.Document.Objects.AssociationTypeEnum.Dependency;
					else
						assoc = Connectivity.Document.Objects.AssociationTypeEnum.Attachment;
					serverArray[i].Add(new Connectivity.Document.Objects.FileAssociationParam(fp.m_childFileId, assoc, fp.m_source, fp.m_refId, fp.m_expectedVaultPath, string.Empty));
				}
			}
			return serverArray;

		}


	}

	//********************************************END FILE ASSOCIATION CLASSES**********************************************

	#endregion XML_Serialize_File Association


	//*********************BULK FILE THRESHOLD CLASS*****************

	[XmlType("BlkThres")]
	public class BulkFileThreshold
	{

		/// <summary>
		/// Both thresholds are unsigned, so negative values cannot be stored or deserialized.
		/// </summary>
		[XmlAttribute(AttributeName = "WarnThres")]
		public uint m_warningThreshold;
		[XmlAttribute(AttributeName = "MaxThres")]
		public uint m_maximumThreshold;

		/// <summary>
		/// Overloading the Constructor
		/// </summary>
		public BulkFileThreshold()
		{
		}

		/// <summary>
		/// Set the values from the server side threshold
		/// </summary>
		public BulkFileThreshold(Connectivity.Core.Objects.BulkFileThreshold threshold)
		{
			// A null server threshold throws the serializer exception, which carries the server
			// type, instead of producing a zero-valued object.
			if (threshold == null)
			{
				throw new Web.Services.Objects.XmlSerializeException(typeof(Connectivity.Core.Objects.BulkFileThreshold));
			}

			m_warningThreshold = threshold.WarningThreshold;
			m_maximumThreshold = threshold.MaximumThreshold;
		}
	}
	//****************************BILL OF MATERIAL (BOM) COMPONENT CLASS**********
	#region "BOMComponent"
	[XmlType("BOMComp")]
	public class BOMComponent
	{

		/// <summary>
		/// -1 marks an id that was never set, and it stays when the XML does not carry the
		/// attribute.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;
		[XmlAttribute(AttributeName = "UniqueId")]
		public string m_uniqueId;
		[XmlAttribute(AttributeName = "XRefTyp")]
		public XRefTypeEnum m_xrefType;
		[XmlAttribute(AttributeName = "XRefId")]
		public long m_xrefId = -1;
		[XmlAttribute(AttributeName = "Name")]
		public string m_name;
		[XmlAttribute(AttributeName = "CompTyp")]
		public ComponentTypeEnum m_componentType;
		[XmlAttribute(AttributeName = "BaseUOM")]
		public string m_baseUOM;
		/// <summary>
		/// Stored as double even though the value constructor takes a float, which is widened on
		/// assignment.
		/// </summary>
		[XmlAttribute(AttributeName = "BaseQty")]
		public double m_baseQty = -1;
		[XmlAttribute(AttributeName = "BOMStruct")]
		public BOMStructureEnum m_bomStructure;

		//Enums
		public enum XRefTypeEnum
		{
			Internal = 0,
			External,
		}

		/// <summary>
		/// Members start at 1, so a field left at its default holds 0, which matches no member. The
		/// client-side ToArray switch then finds no case and keeps Part.
		/// </summary>
		public enum ComponentTypeEnum
		{
			Part = 1,
			Assembly,
			Virtual,
			Standard,
			Purchased,
		}

		/// <summary>
		/// The switches below map these members to the server enum by name, not by number, so the
		/// order here does not have to match the server's.
		/// </summary>
		public enum BOMStructureEnum
		{
			Normal = 0,
			Purchased,
			Inseperable,
			Phantom,
			Reference,
			DynamicPhantom
		}
		//Ctor
		public BOMComponent()
		{

		}

		/// <summary>
		/// Sets every field directly without checks, which lets callers build a component with no
		/// server object.
		/// </summary>
		public BOMComponent(long compId, string uniqueId, XRefTypeEnum xrefType, long xrefId,
			string name, ComponentTypeEnum componentType, string baseUOM, float baseQty, BOMStructureEnum bomStructure)
		{
			m_id = compId;
			m_uniqueId = uniqueId;
			m_xrefType = xrefType;
			m_xrefId = xrefId;
			m_name = name;
			m_componentType = componentType;
			m_baseUOM = baseUOM;
			m_baseQty = baseQty;
			m_bomStructure = bomStructure;
		}


		//Constructor
		public BOMComponent(Connectivity.ContentSourceProperties.Currency.BOMComponent srvobj)
		{
			// Set throws when srvobj is null, so this constructor cannot produce a component from
			// a null server object.
			Set(srvobj);
		}

		/// <summary>
		/// Copies the plain values first and then maps the three enums by name. Any server value
		/// that is not listed falls back to Internal, Part or Normal.
		/// </summary>
		public void Set(Connectivity.ContentSourceProperties.Currency.BOMComponent srvobj)
		{
			if (srvobj == null)
			{
				throw new Web.Services.Objects.XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMComponent));
			}
			m_id = srvobj.CompId;
			m_uniqueId = srvobj.UniqueId;
			m_xrefId = srvobj.XRefId;
			m_name = srvobj.Name;
			m_baseUOM = srvobj.BaseUOM;
			m_baseQty = srvobj.BaseQty;
			//Enums
			//For Ref Type
			switch (srvobj.XRefType)
			{
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.External:
					m_xrefType = XRefTypeEnum.External;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.Internal:
					m_xrefType = XRefTypeEnum.Internal;
					break;
				default:
					m_xrefType = XRefTypeEnum.Internal;
					break;
			}
			//For Component Type
			switch (srvobj.ComponentType)
			{
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Assembly:
					m_componentType = ComponentTypeEnum.Assembly;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Part:
					m_componentType = ComponentTypeEnum.Part;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Virtual:
					m_componentType = ComponentTypeEnum.Virtual;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Standard:
					m_componentType = ComponentTypeEnum.Standard;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Purchased:
					m_componentType = ComponentTypeEnum.Purchased;
					break;
				default:
					m_componentType = ComponentTypeEnum.Part;
					break;
			}
			//For BOM Structure
			switch (srvobj.BOMStructure)
			{
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Normal:
					m_bomStructure = BOMStructureEnum.Normal;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Inseperable:
					m_bomStructure = BOMStructureEnum.Inseperable;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Purchased:
					m_bomStructure = BOMStructureEnum.Purchased;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Phantom:
					m_bomStructure = BOMStructureEnum.Phantom;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Reference:
					m_bomStructure = BOMStructureEnum.Reference;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.DynamicPhantom:
					m_bomStructure = BOMStructureEnum.DynamicPhantom;
					break;
				default:
					m_bomStructure = BOMStructureEnum.Normal;
					break;
			}
		}

		//ToArray Server Side BOMTranslator
		public static BOMComponent[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMComponent[] srvobjs)
		{
			BOMComponent[] webobjs = null;
			if (srvobjs != null && srvobjs.Length > 0)
			{
				int count = srvobjs.Length;
				webobjs = new BOMComponent[count];
				for (int i = 0; i < count; i++)
				{
					webobjs[i] = new BOMComponent(srvobjs[i]);
				}
			}
			return webobjs;
		}

		//ToArray Client Side
		public static Connectivity.ContentSourceProperties.Currency.BOMComponent[] ToArray(BOMComponent[] webobjs)
		{
			Connectivity.ContentSourceProperties.Currency.BOMComponent[] srvobjs = null;
			if (webobjs != null && webobjs.Length > 0)
			{
				int count = webobjs.Length;
				srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMComponent[count];
				for (int i = 0; i < count; i++)
				{
					if (webobjs[i] != null)
					{
						//Enums
						//For Component Type
						Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum componentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Part;
						switch (webobjs[i].ComponentType)
						{
							case ComponentTypeEnum.Part:
								componentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Part;
								break;
							case ComponentTypeEnum.Assembly:
								componentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Assembly;
								break;
							case ComponentTypeEnum.Virtual:
								componentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Virtual;
								break;
							case ComponentTypeEnum.Standard:
								componentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Standard;
								break;
							case ComponentTypeEnum.Purchased:
								componentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Purchased;
								break;
						}
						//For ref type
						Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum xrefType = Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.Internal;
						switch (webobjs[i].XRefType)
						{
							case XRefTypeEnum.Internal:
								xrefType = Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.Internal;
								break;
							case XRefTypeEnum.External:
								xrefType = Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.External;
								break;
						}
						//For BOM Structure
						Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum bomStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Normal;
						switch (webobjs[i].BOMStructure)
						{
							case BOMStructureEnum.Normal:
								bomStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Normal;
								break;
							case BOMStructureEnum.Inseperable:
								bomStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Inseperable;
								break;
							case BOMStructureEnum.Purchased:
								bomStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Purchased;
								break;
							case BOMStructureEnum.Phantom:
								bomStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Phantom;
								break;
							case BOMStructureEnum.Reference:
								bomStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Reference;
								break;
							case BOMStructureEnum.DynamicPhantom:
								bomStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.DynamicPhantom;
								break;

						}
						//creating an object
						srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMComponent(
							webobjs[i].CompId, webobjs[i].UniqueId,
							xrefType, webobjs[i].XRefId,
							webobjs[i].Name,
							componentType,
							webobjs[i].BaseUOM, webobjs[i].BaseQty,
							bomStructure);
					}
				}
			}
			return srvobjs;
		}

		/// <summary>
		/// The properties are get-only, so the serializer ignores them and the public fields carry
		/// the data; they exist for readers such as the client-side ToArray.
		/// </summary>
		public long CompId
		{
			get { return m_id; }
		}

		public string UniqueId
		{
			get { return m_uniqueId; }
		}

		public XRefTypeEnum XRefType
		{
			get { return m_xrefType; }
		}

		public long XRefId
		{
			get { return m_xrefId; }
		}

		public string Name
		{
			get { return m_name; }
		}

		public ComponentTypeEnum ComponentType
		{
			get { return m_componentType; }
		}

		public string BaseUOM
		{
			get { return m_baseUOM; }
		}

		public double BaseQty
		{
			get { return m_baseQty; }
		}

		public BOMStructureEnum BOMStructure
		{
			get { return m_bomStructure; }
		}
	}
	#endregion
	//****************************END BILL OF MATERIAL (BOM) COMPONENT CLASS**********

	//****************************BILL OF MATERIAL (BOM) SCHEME CLASS******************
	#region "BOM Scheme"
	[XmlType("BOMSchm")]
	public class BOMScheme
	{
		/// <summary>
		/// Both ids use -1 to mean unset, as in BOMComponent.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;
		[XmlAttribute(AttributeName = "RootCompId")]
		public long m_rootCompId = -1;
		[XmlAttribute(AttributeName = "SchmTyp")]
		public SchemeTypeEnum m_schemeType;
		/// <summary>
		/// The three flags serialize under short attribute names and are copied unchanged in both
		/// directions.
		/// </summary>
		[XmlAttribute(AttributeName = "InsepAsPrt")]
		public bool m_inseperableAsPart;
		[XmlAttribute(AttributeName = "InsepPrmtsPrch")]
		public bool m_inseperablePromotesPurchased;
		[XmlAttribute(AttributeName = "PrchAsPrt")]
		public bool m_purchasedAsPart;

		//Enums
		public enum SchemeTypeEnum
		{
			/// <summary>
			/// Structured is 0, so a scheme whose type was never set is Structured, and the Set
			/// fallback uses the same value.
			/// </summary>
			Structured = 0,
			PartsOnly,
		}

		//CTOR
		public BOMScheme()
		{
		}
		//OverLoaded Constructor to create object
		public BOMScheme(int schemeId, SchemeTypeEnum schemeType, long rootCompId, bool inseperableAsPart,
			bool inseperablePromotesPurchased, bool purchasedAsPart)
		{
			// The id parameter is an int and is widened into the long field.
			m_id = schemeId;
			m_schemeType = schemeType;
			m_rootCompId = rootCompId;
			m_inseperableAsPart = inseperableAsPart;
			m_inseperablePromotesPurchased = inseperablePromotesPurchased;
			m_purchasedAsPart = purchasedAsPart;
		}
		//Constructor
		public BOMScheme(Connectivity.ContentSourceProperties.Currency.BOMScheme srvobj)
		{
			Set(srvobj);
		}

		/// <summary>
		/// Throws on a null server scheme, copies the id, root component and flags, and then maps
		/// the scheme type by name, using Structured for any value that is not listed.
		/// </summary>
		public void Set(Connectivity.ContentSourceProperties.Currency.BOMScheme srvobj)
		{
			if (srvobj == null)
			{
				throw new Web.Services.Objects.XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMScheme));
			}
			m_id = srvobj.SchemeId;
			m_rootCompId = srvobj.RootCompId;
			m_inseperableAsPart = srvobj.InseperableAsPart;
			m_inseperablePromotesPurchased = srvobj.InseperablePromotesPurchased;
			m_purchasedAsPart = srvobj.PurchasedAsPart;

			switch (srvobj.SchemeType)
			{
				case Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.PartsOnly:
					m_schemeType = SchemeTypeEnum.PartsOnly;
					break;
				case Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.Structured:
					m_schemeType = SchemeTypeEnum.Structured;
					break;
				default:
					m_schemeType = SchemeTypeEnum.Structured;
					break;
			}
		}
		//ToArray Server Side BOMTranslator
		public static BOMScheme[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMScheme[] srvobjs)
		{
			BOMScheme[] webobjs = null;
			if (srvobjs != null && srvobjs.Length > 0)
			{
				int count = srvobjs.Length;
				webobjs = new BOMScheme[count];
				for (int i = 0; i < count; i++)
				{
					webobjs[i] = new BOMScheme(srvobjs[i]);
				}
			}
			return webobjs;
		}

		//ToArray Client Side
		public static Connectivity.ContentSourceProperties.Currency.BOMScheme[] ToArray(BOMScheme[] webobjs)
		{
			Connectivity.ContentSourceProperties.Currency.BOMScheme[] srvobjs = null;
			if (webobjs != null && webobjs.Length > 0)
			{
				int count = webobjs.Length;
				srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMScheme[count];
				for (int i = 0; i < count; i++)
				{
					if (webobjs[i] != null)
					{
						//Enums
						//For Scheme Type
						Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum schemeType = Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.Structured;
						switch (webobjs[i].SchemeType)
						{
							case SchemeTypeEnum.Structured:
								schemeType = Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.Structured;
								break;
							case SchemeTypeEnum.PartsOnly:
								schemeType = Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.PartsOnly;
								break;
						}
						//creating an object
						srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMScheme(webobjs[i].Id,
							schemeType,
							webobjs[i].RootCompId,
							webobjs[i].InseperableAsPart,
							webobjs[i].InseperablePromotesPurchased,
							webobjs[i].PurchasedAsPart
							);
					}
				}
			}
			return srvobjs;
		}


		/// <summary>
		/// Get-only like the BOMComponent properties; it is read by the client-side ToArray and is
		/// not serialized.
		/// </summary>
		public long Id
		{
			get { return m_id; }
		}


		public SchemeTypeEnum SchemeType
		{
			get { return m_schemeType; }
		}

		public long RootCompId
		{
			get { return m_rootCompId; }
		}



		public bool InseperableAsPart
		{
			get { return m_inseperableAsPart; }
		}

		public bool InseperablePromotesPurchased
		{
			get { return m_inseperablePromotesPurchased; }
		}

		public bool PurchasedAsPart
		{
			get { return m_purchasedAsPart; }
		}
	}
	#endregion
	//****************************END BILL OF MATERIAL (BOM) SCHEME CLASS******************

}
