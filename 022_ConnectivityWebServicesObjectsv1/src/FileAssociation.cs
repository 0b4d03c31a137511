/*
 * Maps file associations between the Document server objects and XML-serialized web shapes.
 * FileAssociation and FileAssociationLite are built from server objects for output: the first
 * embeds parent and child File objects, the lite one only their ids, and SetArray and ToArray
 * convert whole collections. Inbound, FileAssociationParam and its array wrapper turn client
 * requests into server FileAssociationParam arrays or grouped lists, mapping Dependency to the
 * dependent type and anything else to attachment. Convert translates the web association-type and
 * algorithm enums to their server counterparts, with a fallback for unlisted values.
 */
namespace Connectivity.Web.Services.Objects.v18
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;

	using DOCUMENT = Connectivity.Document.Objects;
	
	[XmlType("FileAssoc")] 
	public class FileAssociation
	{
		//Constructors
		public FileAssociation() { }
		public FileAssociation(DOCUMENT.FileAssociation srvSideFileAssociation) { Set(srvSideFileAssociation); }
		
		//Methods
		public void Set(DOCUMENT.FileAssociation srvSideFileAssociation)
		{
			m_id = srvSideFileAssociation.FileAssociationId;
			// Parent and child become new web File objects built from the server's files.
			m_parent = new File(srvSideFileAssociation.ParentFile);
			m_child = new File(srvSideFileAssociation.ChildFile);
			// Only the two known server types are mapped; any other value leaves m_associationType
			// as it was, which is Dependency on a fresh object.
			switch (srvSideFileAssociation.AssociationType)
			{
				case DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT:
					m_associationType = AssociationType.Dependency;
					break;
				case DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_ATTACHMENT:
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
		/// Fills the out array from an ArrayList of server associations, one web object per
		/// element, in the same order.
		/// </summary>
		public static void SetArray(out FileAssociation[] fileAssociationArr, ArrayList fileAssociationArrList)
		{
			fileAssociationArr = null;
			// ArrayList.ToArray with a type throws InvalidCastException if any element is not a
			// server FileAssociation.
			DOCUMENT.FileAssociation[] serverFileAssociationArr = (DOCUMENT.FileAssociation[])fileAssociationArrList.ToArray(typeof(DOCUMENT.FileAssociation));

			// An empty list leaves the output null rather than an empty array.
			if (serverFileAssociationArr.Length > 0)
			{
				fileAssociationArr = new FileAssociation[serverFileAssociationArr.Length];
				for(int i = 0; i < serverFileAssociationArr.Length; i++)
					fileAssociationArr[i] = new FileAssociation(serverFileAssociationArr[i]);
			}
		}

		public static DOCUMENT.FileAssociationTypeEnum Convert(FileAssociationTypeEnum webObj)
		{
			switch (webObj)
			{
				case FileAssociationTypeEnum.None: return DOCUMENT.FileAssociationTypeEnum.eNone;
				case FileAssociationTypeEnum.Dependency: return DOCUMENT.FileAssociationTypeEnum.eDependency;
				case FileAssociationTypeEnum.Attachment: return DOCUMENT.FileAssociationTypeEnum.eAttachment;
				case FileAssociationTypeEnum.All: return DOCUMENT.FileAssociationTypeEnum.eAll;
				// Unlisted values fall back to eNone.
				default: return DOCUMENT.FileAssociationTypeEnum.eNone;
			}
		}

		public static DOCUMENT.FileAssocationAlgorithmEnum Convert(FileAssocAlg webObj)
		{
			switch (webObj)
			{
				case FileAssocAlg.Actual: return DOCUMENT.FileAssocationAlgorithmEnum.eActual;
				case FileAssocAlg.LatestTip: return DOCUMENT.FileAssocationAlgorithmEnum.eLatestTip;
				// Consumable web values map to the server's Released members, for example
				// LatestConsumable to eLatestReleased.
				case FileAssocAlg.LatestConsumable: return DOCUMENT.FileAssocationAlgorithmEnum.eLatestReleased;
				case FileAssocAlg.RevisionTip: return DOCUMENT.FileAssocationAlgorithmEnum.eRevTip;
				case FileAssocAlg.RevisionConsumable: return DOCUMENT.FileAssocationAlgorithmEnum.eRevReleased;
				case FileAssocAlg.RevisionDate: return DOCUMENT.FileAssocationAlgorithmEnum.eRevDate;
				// Unlisted values fall back to eLatestTip, not to eActual.
				default: return DOCUMENT.FileAssocationAlgorithmEnum.eLatestTip;
			}
		}

		//Properties & Data Members
		[XmlAttribute(AttributeName="Id")] 
		public long m_id;
		[XmlElement(ElementName="ParFile")] 
		public File m_parent;
		[XmlElement(ElementName="CldFile")] 
		public File m_child;
		[XmlAttribute(AttributeName="Typ")] 
		public AssociationType m_associationType;
		/// <summary>
		/// String fields start empty rather than null until Set assigns them from the server
		/// object.
		/// </summary>
		[XmlAttribute(AttributeName="Source")] 
		public string m_source = "";
		[XmlAttribute(AttributeName="RefId")] 
		public string m_refId = "";
		[XmlAttribute(AttributeName="ExpectedVaultPath")] 
		public string m_expectedVaultPath = "";
		[XmlAttribute(AttributeName="VaultPathChanged")] 
		public bool m_vaultPathChanged;
		[XmlAttribute(AttributeName="CorrectRev")] 
		public bool m_correctRevision;
	}

	/// <summary>
	/// Wrapper that lets an association array be serialized as one object.
	/// </summary>
	[XmlType("FileAssocArray")]
	public class FileAssociationArray
	{
		//Constructors
		public FileAssociationArray() { }
		public FileAssociationArray(FileAssociation[] assocs) { FileAssocs = assocs; }

		//Data Members
		public FileAssociation[] FileAssocs;
	}

	[XmlType("FileAssocParam")] 
	public class FileAssociationParam
	{
		public FileAssociationParam() { }

		//Methods
		public static DOCUMENT.FileAssociationParam[] ToServerArray(FileAssociationParam[] webArray)
		{
			// Null input gives an empty array, unlike the outbound conversions in this file, which
			// return null.
			if (webArray == null)
				return new DOCUMENT.FileAssociationParam[0];

			DOCUMENT.FileAssociationParam[] serverArray = new DOCUMENT.FileAssociationParam[webArray.Length];

			for (int i = 0; i < webArray.Length; ++i)
			{
				var type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT;

				// Only Dependency maps to the dependent type and every other value becomes
				// attachment, so the initializer above is always overwritten.
				if (webArray[i].m_type == AssociationType.Dependency)
					type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT;
				else
					type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_ATTACHMENT;

				// The sixth server argument is always an empty string, because the web object has
				// no field for it.
				serverArray[i] = new DOCUMENT.FileAssociationParam(
					webArray[i].m_childFileId,
					type,
					webArray[i].m_source,
					webArray[i].m_refId,
					webArray[i].m_expectedVaultPath,
					string.Empty);
			}

			return serverArray;
		}

		/// <summary>
		/// Keeps the caller's grouping: inner list i becomes server list i, and each element is
		/// converted as in ToServerArray; null outer input gives an empty array.
		/// </summary>
		public static List<DOCUMENT.FileAssociationParam>[] ToServerArrayList(List<FileAssociationParam>[] webArrayList)
		{
			if (webArrayList == null)
				return new List<DOCUMENT.FileAssociationParam>[0];

			var serverArray = new List<DOCUMENT.FileAssociationParam>[webArrayList.Length];

			for (int i = 0; i < webArrayList.Length; ++i)
			{
				serverArray[i] = new List<DOCUMENT.FileAssociationParam>();

				foreach (FileAssociationParam webParam in webArrayList[i])
				{
					DOCUMENT.AssociationTypeEnum type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT;
					if (webParam.m_type == AssociationType.Dependency)
						type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT;
					else
						type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_ATTACHMENT;

					serverArray[i].Add(new DOCUMENT.FileAssociationParam(webParam.m_childFileId,
						type,
						webParam.m_source,
						webParam.m_refId,
						webParam.m_expectedVaultPath,
						string.Empty));
				}
			}

			return serverArray;
		}

		//Data Members
		[XmlAttribute(AttributeName = "CldFileId")]
		public long m_childFileId;
		/// <summary>
		/// Unlike CldFileId, the type, source, ref id and expected path are serialized as child
		/// elements rather than attributes, so requests must carry them as elements.
		/// </summary>
		[XmlElement(ElementName = "Typ")]
		public AssociationType m_type;
		[XmlElement(ElementName = "Source")]
		public string m_source = "";
		[XmlElement(ElementName = "RefId")]
		public string m_refId = "";
		[XmlElement(ElementName = "ExpectedVaultPath")]
		public string m_expectedVaultPath = "";
	}

	[XmlType("FileAssocParamArray")] 
	public class FileAssociationParamArray
	{
		//Constructors
		public FileAssociationParamArray() { }
		public FileAssociationParamArray(FileAssociationParam[] assocs) { this.FileAssocs = assocs; }

		/// <summary>
		/// Same conversion as FileAssociationParam.ToServerArrayList, except that each group is
		/// read from the FileAssocs of one wrapper.
		/// </summary>
		public static List<DOCUMENT.FileAssociationParam>[] ToServerArrayList(FileAssociationParamArray[] webArray)
		{
			if (webArray == null)
				return new List<DOCUMENT.FileAssociationParam>[0];

			var serverArray = new List<DOCUMENT.FileAssociationParam>[webArray.Length];
			for (int i = 0; i < webArray.Length; ++i)
			{
				serverArray[i] = new List<DOCUMENT.FileAssociationParam>();

				foreach (FileAssociationParam webParam in webArray[i].FileAssocs)
				{
					DOCUMENT.AssociationTypeEnum type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT;
					if (webParam.m_type == AssociationType.Dependency)
						type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT;
					else
						type = DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_ATTACHMENT;

					serverArray[i].Add(new DOCUMENT.FileAssociationParam(
						webParam.m_childFileId,
						type,
						webParam.m_source,
						webParam.m_refId,
						webParam.m_expectedVaultPath,
						string.Empty));
				}
			}

			return serverArray;
		}

		//Data Members
		public FileAssociationParam[] FileAssocs;
	}

	/// <summary>
	/// Lighter form that carries parent and child ids instead of full File objects; its type
	/// mapping matches FileAssociation.Set.
	/// </summary>
	[XmlType("FileAssocLite")]
	public class FileAssociationLite
	{
		//Constructors
		public FileAssociationLite() { }
		public FileAssociationLite(DOCUMENT.FileAssociationBase svrObj)
		{
			m_id = svrObj.FileAssociationId;
			m_parentId = svrObj.FromId;
			m_childId = svrObj.ToId;
			switch (svrObj.AssociationType)
			{
				case DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_DEPENDENT:
					m_associationType = AssociationType.Dependency;
					break;
				case DOCUMENT.AssociationTypeEnum.ASSOC_TYPE_ATTACHMENT:
					m_associationType = AssociationType.Attachment;
					break;
			}
			m_source = svrObj.Source;
			m_refId = svrObj.RefId;
			m_expectedVaultPath = svrObj.ExpectedVaultPath;
			m_vaultPathChanged = svrObj.VaultPathChanged;
			m_correctRevision = svrObj.CorrectRevision;
		}

		//Methods
		public static FileAssociationLite[] ToArray(List<DOCUMENT.FileAssociationBase> svrObj)
		{
			// Null gives null, while an empty list gives an empty array.
			if (svrObj == null)
			{
				return null;
			}
			else
			{
				FileAssociationLite[] webobj = new FileAssociationLite[svrObj.Count];
				for (int i = 0; i < svrObj.Count; ++i)
				{
					webobj[i] = new FileAssociationLite(svrObj[i]);
				}
				return webobj;
			}
		}

		//Data Members
		[XmlAttribute(AttributeName = "Id")]
		public long m_id;
		[XmlAttribute(AttributeName = "ParFileId")]
		public long m_parentId;
		[XmlAttribute(AttributeName = "CldFileId")]
		public long m_childId;
		[XmlAttribute(AttributeName = "Typ")]
		public AssociationType m_associationType;
		[XmlAttribute(AttributeName = "Source")]
		public string m_source = "";
		[XmlAttribute(AttributeName = "RefId")]
		public string m_refId = "";
		[XmlAttribute(AttributeName = "ExpectedVaultPath")]
		public string m_expectedVaultPath = "";
		[XmlAttribute(AttributeName = "VaultPathChanged")]
		public bool m_vaultPathChanged;
		[XmlAttribute(AttributeName = "CorrectRev")]
		public bool m_correctRevision;
	}
}
