/*
 * Wraps server-side change-order, routing, workflow, forum-message, BOM, item-number and mapping
 * objects in flat public-field classes whose XML attributes give the names the web layer
 * serializes. Each class has a parameterless constructor for the XML serializer and a constructor
 * that copies from its server counterpart. Static ToArray methods turn untyped ArrayList results
 * into typed arrays, and FromArray methods build server objects back from web arrays.
 * ChangeOrderGroup, ChangeOrderItemRevision and ForumMessageGroup nest ChangeOrder, Routing,
 * Workflow and ForumMessage, so their constructors run the nested converters and share their null
 * checks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using Connectivity.Product;
using Connectivity.Process;
using Connectivity.Autonumber;
using Connectivity.Client.Result;
using Connectivity.Web.Framework.Result;
using Connectivity.Web.Platform.Services.v16;
using Connectivity.Web.Vault.Services.v16;
using Connectivity.Web.Services;
using Connectivity.ProductStream;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("Routing")]
	public class Routing
	{
		/// <summary>
		/// Only a routing whose server name equals this value has its name passed through
		/// GetWorkflowString; every other name is copied unchanged.
		/// </summary>
		private const string CHANGEORDER_DEFAULT_ROUTING_NAME = "Default";
		[XmlAttribute(AttributeName = "Id")]
		public long m_id  = -1;
		[XmlAttribute("Name")]
		public string m_name;
		[XmlAttribute("IsInUse")]
		public bool m_inUse;
		[XmlAttribute("IsDflt")]
		public bool m_default;
		[XmlAttribute("IsAct")]
		public bool m_active = true;
		[XmlAttribute("ReqAllApproval")]
		public bool m_reqAllApproval;

		public Routing()
		{
		}

		/// <summary>
		/// Copies each flag one-to-one from the server routing; a server name of "Default" goes
		/// through GetWorkflowString, any other name is copied as is.
		/// </summary>
		public Routing(Connectivity.Process.Objects.Routing svrObj)
		{
			m_id = svrObj.Id;
			if (svrObj.Name == CHANGEORDER_DEFAULT_ROUTING_NAME)
				m_name = Connectivity.Process.DataAccess.ChangeOrders.GetWorkflowString(svrObj.Name);
			else
				m_name = svrObj.Name;
			m_active = svrObj.Active;
			m_inUse = svrObj.InUse;
			m_default = svrObj.Default;
			m_reqAllApproval = svrObj.ReqAllApproval;
		}

		/// <summary>
		/// A null list gives null, but an empty list gives an empty array, unlike
		/// ChangeOrder.ToArray and ForumMessage.ToArray. Each element is cast to the server Routing
		/// type, so any other element type throws InvalidCastException.
		/// </summary>
		public static Routing[] ToArray(ArrayList svrObjs)
		{
			if (svrObjs == null)
				return null;

			Routing[] webObjs = new Routing[svrObjs.Count];

			for (int iObj = 0; iObj < svrObjs.Count; iObj ++)
				webObjs[iObj] = new Routing((Connectivity.Process.Objects.Routing)svrObjs[iObj]);

			return webObjs;
		}
	}

	[XmlType("ChangeOrderGrp")]
	public class ChangeOrderGroup
	{
		[XmlElement("ChangeOrder")]
		public ChangeOrder m_changeOrder;

		[XmlArrayItem(ElementName="FileId")]
		[XmlArray(ElementName="FileIdArray")]
		public long[] m_fileIterIds;

		[XmlArrayItem(ElementName="AttmtId")]
		[XmlArray(ElementName="AttmtIdArray")]
		public long[] m_attachmentIds;

		[XmlArrayItem(ElementName="ItemIterId")]
		[XmlArray(ElementName="ItemIdArray")]
		public long[] m_itemIterationIds;

		[XmlArrayItem(ElementName="bool")]
		[XmlArray(ElementName="ItemAllowEditArray")]
		public bool[] m_itemAllowEdits;

		[XmlElement("Routing")]
		public Routing m_routing;

		[XmlElement("Workflow")]
		public Workflow m_workflow;

		[XmlElement("ForumId")]
		public long m_forumId = -1;

		public ChangeOrderGroup()
		{
		}

		/// <summary>
		/// Wraps the change order, routing and workflow in their web types and stores the id arrays
		/// by reference without copying. A null change order makes the ChangeOrder constructor
		/// throw XmlSerializeException.
		/// </summary>
		public ChangeOrderGroup
		(Connectivity.Process.Objects.ChangeOrder svrObj,
		long[] attachmentIds, long[] fileIterIds, long[] itemIterIds, bool[] itemAllowEdits,
		long forumId,
		Connectivity.Process.Objects.Routing svrRouting,
		Connectivity.Process.Objects.ChangeOrderWorkflow svrWorkflow)
		{
			m_changeOrder = new ChangeOrder (svrObj);
			m_attachmentIds = attachmentIds;
			m_fileIterIds = fileIterIds;
			m_itemIterationIds = itemIterIds;
			// Nothing here checks that this array matches m_itemIterationIds in length; the caller
			// supplies them.
			m_itemAllowEdits = itemAllowEdits;
			m_forumId = forumId;
			m_routing = new Routing (svrRouting);
			m_workflow = new Workflow (svrWorkflow);
		}
	}

	[XmlType("PkgBOM")]
	public class BOMItemInfo
	{
		[XmlAttribute("DetailID")]
		public string DetailID = string.Empty;

		[XmlArray("BOMArray")]
		[XmlArrayItem("bom")]
		public BOMItemInfo[] PkgChildbomInfo;

		[XmlAttribute("ItemIdx")]
		public int ItemIndex;

		[XmlAttribute("Quant")]
		public double Quantity;

		[XmlAttribute("Level")]
		public string Level;

		[XmlAttribute("Succeed")]
		public bool Succeed;

		/// <summary>
		/// Initialized to None so a serializer-built instance without the RestricStatus attribute
		/// reads as unrestricted.
		/// </summary>
		[XmlAttribute("RestricStatus")]
		public RestrictionStatus RestrictionStatus = RestrictionStatus.None;

		public BOMItemInfo()
		{ }

		/// <summary>
		/// Builds the web node and its whole subtree: when the server node has a BOM list, ToArray
		/// converts each child through this same constructor, so the recursion runs until a node's
		/// BOM is null, and that node keeps PkgChildbomInfo null.
		/// </summary>
		public BOMItemInfo(Connectivity.Package.Objects.BOMItemInfo bomInfo)
		{
			// These two defaults are overwritten at the end of the constructor by the server
			// values.
			this.DetailID = string.Empty;
			this.RestrictionStatus = RestrictionStatus.None;
			if(bomInfo.BOM != null)
			{
				PkgChildbomInfo = ToArray(bomInfo.BOM);
			}
			ItemIndex = bomInfo.ItemIndex;
			Quantity  = bomInfo.Quantity;
			Level     = bomInfo.Level;
			Succeed   = bomInfo.Succeed;
			this.DetailID = bomInfo.DetailID;
			// Casts the server restriction status to the web enum by its underlying value.
			this.RestrictionStatus = (RestrictionStatus)bomInfo.RestrictionStatus;
		}

		/// <summary>
		/// No null check: a null list throws. Each element must be a server BOMItemInfo, and its
		/// children are converted recursively by the constructor.
		/// </summary>
		public static BOMItemInfo[] ToArray(ArrayList bomArrayList)
		{
			BOMItemInfo[] boms = new BOMItemInfo[bomArrayList.Count];
			for (int i = 0; i < bomArrayList.Count; i ++)
				boms[i] = new BOMItemInfo((Connectivity.Package.Objects.BOMItemInfo)bomArrayList[i]);
			return boms;
		}

		/// <summary>
		/// Array counterpart of the ArrayList overload; it also expects a non-null input.
		/// </summary>
		public static BOMItemInfo[] ToArray(Connectivity.Package.Objects.BOMItemInfo[] bomArrayList)
		{
			BOMItemInfo[] boms = new BOMItemInfo[bomArrayList.Length];
			for (int i = 0; i < bomArrayList.Length; i ++)
				boms[i] = new BOMItemInfo(bomArrayList[i]);
			return boms;
		}

		/// <summary>
		/// Rebuilds the server tree depth-first and returns null for null input. For a parent whose
		/// PkgChildbomInfo holds two leaves, the call recurses once on that array; each leaf gets
		/// an empty child array, and the parent gets a two-element child array.
		/// </summary>
		public static Connectivity.Package.Objects.BOMItemInfo[] FromArray(BOMItemInfo[] bomArray)
		{
			if(bomArray != null)
			{
				Connectivity.Package.Objects.BOMItemInfo[] bomArrayList = new Connectivity.Package.Objects.BOMItemInfo[bomArray.Length];
				Connectivity.Package.Objects.BOMItemInfo[] childBOMItemList = null;

				for (int i = 0; i < bomArray.Length; i ++)
				{
					BOMItemInfo tempBOMInfo = bomArray[i];
					// A null or zero-length child array both become a new empty array, so a server
					// node made here never has null children.
					if(bomArray[i].PkgChildbomInfo != null && bomArray[i].PkgChildbomInfo.Length>0)
					childBOMItemList =  FromArray(bomArray[i].PkgChildbomInfo);
					else
					childBOMItemList = new Connectivity.Package.Objects.BOMItemInfo[0];
					// The web node's RestrictionStatus is not carried over; every server node made
					// here gets None.
					Connectivity.Package.Objects.RestrictionStatus status = Connectivity.Package.Objects.RestrictionStatus.None;
				bomArrayList[i] = new Connectivity.Package.Objects.BOMItemInfo(childBOMItemList,tempBOMInfo.ItemIndex,tempBOMInfo.Quantity,tempBOMInfo.Level,
					tempBOMInfo.Succeed,status,tempBOMInfo.DetailID);
				}
				return bomArrayList;
			}
			else
				return null;
		}

		[XmlType("BOMAttribute")]
		public enum BOMAttribute
		{
			BOMIndicator = -1000,
			BOMStructure = -1001,
			Quantity     = -530,
			UoM          = -64
		}
	}

	[XmlType("RoutingRoleDef")]
	public class RoutingRoleDef
	{
		[XmlAttribute("Id")]
		public long m_roleId = -1;
		[XmlAttribute("Access")]
		public ChangeType m_access;
		[XmlAttribute("Name")]
		public string m_roleName;

		/// <summary>
		/// BOTH is ADD | DELETE, which is 3, so the values combine as flags.
		/// </summary>
		public enum ChangeType
		{
			NONE = 0,
			ADD = 1,
			DELETE = 2,
			BOTH = ADD | DELETE
		}

		public RoutingRoleDef()
		{
		}

		/// <summary>
		/// Picks the access value from two booleans: add true and delete false gives ADD (1), both
		/// true gives BOTH (3), both false gives NONE (0). The role name comes from
		/// GetWorkflowString, not straight from the server role.
		/// </summary>
		public RoutingRoleDef(Connectivity.Core.Objects.WorkflowRole svrObj, bool roleAdd, bool roleDel)
		{
			m_roleId = svrObj.Id;
			m_roleName = Connectivity.Process.DataAccess.ChangeOrders.GetWorkflowString(svrObj.Name);

			if (roleAdd)
				if (roleDel)
					m_access = ChangeType.BOTH;
				else
					m_access = ChangeType.ADD;
			else
				if (roleDel)
					m_access = ChangeType.DELETE;
				else
					m_access = ChangeType.NONE;
		}

		/// <summary>
		/// The three lists run in parallel by index. Any null list, an empty role list, or a flag
		/// list whose count differs from the role count returns null and not an empty array. Flag
		/// elements must be boxed bools for the unboxing casts.
		/// </summary>
		public static RoutingRoleDef[] ToArray(ArrayList svrObjs, ArrayList rolesAdd, ArrayList rolesDel)
		{
			if (svrObjs == null || svrObjs.Count == 0 || rolesAdd == null || rolesAdd.Count != svrObjs.Count ||
				rolesDel == null || rolesDel.Count != svrObjs.Count)
				return null;

			RoutingRoleDef[] webObjs = new RoutingRoleDef[svrObjs.Count];

			for (int iObj = 0; iObj < svrObjs.Count; iObj ++)
				webObjs[iObj] = new RoutingRoleDef
				((Connectivity.Core.Objects.WorkflowRole)svrObjs[iObj], (bool)rolesAdd[iObj], (bool)rolesDel[iObj]);

			return webObjs;
		}
	}

	[XmlType("ChangeOrderItem")]
	public class ChangeOrderItemRevision
	{
		[XmlElement("ChangeOrder")]
		public ChangeOrder m_changeOrder;
		[XmlAttribute("ItemId")]
		public long m_itemRevisionId = -1;

		public ChangeOrderItemRevision()
		{
		}

		public ChangeOrderItemRevision(Connectivity.Process.Objects.ChangeOrder svrObj, long itemRevId)
		{
			m_changeOrder = new ChangeOrder (svrObj);
			m_itemRevisionId = itemRevId;
		}

		/// <summary>
		/// Pairs each change order with the revision id at the same index; returns null when the
		/// change-order list is null or empty or the counts differ. Ids must be boxed longs, since
		/// unboxing to long fails for other numeric types.
		/// </summary>
		public static ChangeOrderItemRevision[] ToArray(ArrayList svrObjs, ArrayList svrItemRevIds)
		{
			if (svrObjs == null || svrObjs.Count == 0 || svrObjs.Count != svrItemRevIds.Count)
				return null;

			ChangeOrderItemRevision[] webObjs = new ChangeOrderItemRevision[svrObjs.Count];

			for (int iObj = 0; iObj < svrObjs.Count; iObj ++)
				webObjs[iObj] = new ChangeOrderItemRevision
				((Connectivity.Process.Objects.ChangeOrder)svrObjs[iObj],
				(long)svrItemRevIds[iObj]);

			return webObjs;
		}
	}

	[XmlType("Msg")]
	public class ForumMessage
	{
		[XmlAttribute("Id")]
		public long m_messageId = -1;

		[XmlAttribute("ForumId")]
		public long m_forumId = -1;

		[XmlAttribute("ParMsgId")]
		public long m_parentMessageId = -1;

		[XmlAttribute("Subject")]
		public string m_subject;

		[XmlAttribute("MsgTxt")]
		public string m_messageText;

		[XmlAttribute("CreateDate")]
		public System.DateTime m_createDate = System.DateTime.MinValue;

		[XmlAttribute("CreateUserId")]
		public long m_createUserId = -1;

		[XmlAttribute("CreateUserName")]
		public string m_createUserName;

		public ForumMessage()
		{ }

		public ForumMessage(Connectivity.Process.Objects.ForumMessage svrObj)
		{
			// Casting to object first makes this a reference null test that skips any overloaded
			// == on the server type.
			if ((object)svrObj == null)
				throw new Connectivity.Web.Services.Objects.XmlSerializeException (typeof (Connectivity.Process.Objects.ForumMessage));

			m_messageId = svrObj.MessageId;
			m_forumId = svrObj.ForumId;
			m_parentMessageId = svrObj.ParentMessageId;
			m_subject = svrObj.Subject;
			m_messageText = svrObj.MessageText;

			m_createDate = svrObj.CreateDate;
			m_createUserId = svrObj.CreateUserId;
			m_createUserName = svrObj.CreateUserName;
		}

		/// <summary>
		/// Returns null for both a null and an empty list.
		/// </summary>
		public static ForumMessage[] ToArray(ArrayList svrObjs)
		{
			if (svrObjs == null || svrObjs.Count == 0)
				return null;

			ForumMessage[] webObjs = new ForumMessage[svrObjs.Count];

			for (int iObj = 0; iObj < svrObjs.Count; iObj ++)
				webObjs[iObj] = new ForumMessage ((Connectivity.Process.Objects.ForumMessage)svrObjs[iObj]);

			return webObjs;
		}

		/// <summary>
		/// Copies only forum id, parent id, subject and text from each web message. The fixed
		/// leading values (-1, MinValue, -1, null, true) fill the server constructor's other
		/// parameters, so the id, create date and creating user sent by the client are not used.
		/// Null or empty input returns null.
		/// </summary>
		public static Connectivity.Process.Objects.ForumMessage[] FromArray(ForumMessage[] webObjs)
		{
			if (webObjs == null || webObjs.Length == 0)
				return null;

			Connectivity.Process.Objects.ForumMessage[] result = new Connectivity.Process.Objects.ForumMessage[webObjs.Length];

			for (int i = 0; i < webObjs.Length; i ++)
			{
				ForumMessage webObj = webObjs[i];

				result[i] = new Connectivity.Process.Objects.ForumMessage
				(-1, System.DateTime.MinValue, -1, null, true,
				webObj.m_forumId, webObj.m_parentMessageId, webObj.m_subject, webObj.m_messageText);
			}

			return (result);
		}
	}

	[XmlType("MsgGroup")]
	public class ForumMessageGroup
	{
		[XmlElement("Msg")]
		public ForumMessage m_message;

		[XmlArray(ElementName = "FileIdArray")]
		[XmlArrayItem(ElementName = "FileId")]
		public long[] m_fileIds;

		public ForumMessageGroup()
		{ }

		/// <summary>
		/// A null message throws XmlSerializeException. m_fileIds stays null when there are no
		/// associations; otherwise it holds each association's ToId in list order.
		/// </summary>
		public ForumMessageGroup(Connectivity.Process.Objects.ForumMessage svrObj, ArrayList fileAssocs)
		{
			if ((object)svrObj == null)
				throw new Connectivity.Web.Services.Objects.XmlSerializeException (typeof (Connectivity.Process.Objects.ForumMessage));

			m_message = new ForumMessage (svrObj);

			if (fileAssocs != null && fileAssocs.Count > 0)
			{
				m_fileIds = new long[fileAssocs.Count];

				for (int i = 0; i < fileAssocs.Count; i ++)
				{
					Connectivity.Process.Objects.ForumMessageFileAssociation fileAssoc =
						(Connectivity.Process.Objects.ForumMessageFileAssociation)fileAssocs[i];
					m_fileIds[i] = fileAssoc.ToId;
				}
			}
		}

		/// <summary>
		/// fileAssocs[i] holds the file associations for message i. A null or empty message list,
		/// or a length mismatch between the two, returns null.
		/// </summary>
		public static ForumMessageGroup[] ToArray(ArrayList svrObjs, ArrayList[] fileAssocs)
		{
			if (svrObjs == null || svrObjs.Count == 0 || svrObjs.Count != fileAssocs.Length)
				return null;

			ForumMessageGroup[] webObjs = new ForumMessageGroup[svrObjs.Count];

			for (int i = 0; i < svrObjs.Count; i ++)
				webObjs[i] = new ForumMessageGroup
				((Connectivity.Process.Objects.ForumMessage)svrObjs[i], fileAssocs[i]);

			return webObjs;
		}

		/// <summary>
		/// Fills the two ref arrays as parallel results by index. With null or empty input it
		/// returns early and leaves both ref arguments unchanged.
		/// </summary>
		public static void FromArray
		(ForumMessageGroup[] webObjs, 
		ref Connectivity.Process.Objects.ForumMessage[] svrObjs, ref ArrayList[] fileAssocs)
		{
			if (webObjs == null || webObjs.Length == 0)
				return;

			svrObjs = new Connectivity.Process.Objects.ForumMessage[webObjs.Length];
			fileAssocs = new ArrayList[webObjs.Length];

			for (int i = 0; i < webObjs.Length; i ++)
			{
				// A null group or a group with no message yields null at that index in both
				// outputs, so the arrays keep the input's length and positions.
				if (webObjs[i] != null && webObjs[i].m_message != null)
				{
					ForumMessageGroup webObj = webObjs[i];

					svrObjs[i] = new Connectivity.Process.Objects.ForumMessage
						(-1, System.DateTime.MinValue, -1, null, true, 
						webObj.m_message.m_forumId, webObj.m_message.m_parentMessageId, 
						webObj.m_message.m_subject, webObj.m_message.m_messageText);

					// A missing file id array counts as zero files, which gives an empty list, not
					// null.
					int nFiles = (webObj.m_fileIds == null ? 0 : webObj.m_fileIds.Length);

					fileAssocs[i] = new ArrayList (nFiles);

					// Each association takes its message id from the MessageId of the server
					// message built above, and its file id from m_fileIds[j].
					for (int j = 0; j < nFiles; j ++)
						fileAssocs[i].Add
							(new Connectivity.Process.Objects.ForumMessageFileAssociation
							(-1, System.DateTime.MinValue, -1, null, 
							svrObjs[i].MessageId, webObj.m_fileIds[j], true));
				}
				else
				{
					svrObjs[i] = null;
					fileAssocs[i] = null;
				}
			}
		}
	}

	[XmlType("ItemNum")]
	public class ItemNumberRecord
	{
		[XmlAttribute("ItemMasterId")]
		public long m_itemMasterId;
		[XmlAttribute("ItemNum")]
		public string m_itemNumber;

		public ItemNumberRecord()
		{
		}

		public ItemNumberRecord(Connectivity.Product.Objects.ItemNumberRecord productRecord)
		{
			m_itemMasterId = productRecord.ItemMasterId;
			m_itemNumber = productRecord.ItemNumber;
		}

		/// <summary>
		/// No null check on the list. The `as` cast turns an element of another type into null
		/// before it reaches the constructor, which reads its properties.
		/// </summary>
		public static ItemNumberRecord[] ToArray(ArrayList productRecords)
		{
			ItemNumberRecord[] records = new ItemNumberRecord[productRecords.Count];
			for (int iRecord = 0; iRecord < productRecords.Count; iRecord ++)
			{
				records[iRecord] = new ItemNumberRecord(productRecords[iRecord] as Connectivity.Product.Objects.ItemNumberRecord);
			}
			return records;
		}
	}

	[XmlType("Workflow")]
	public class Workflow
	{
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;

		[XmlAttribute(AttributeName = "Name")]
		public string m_name;

		[XmlAttribute(AttributeName = "DispName")]
		public string m_dispName;

		[XmlAttribute(AttributeName = "IsDflt")]
		public bool m_default;

		[XmlAttribute(AttributeName = "IsAct")]
		public bool m_active;

		public Workflow()
		{
		}

		/// <summary>
		/// Copies the fields one-to-one; unlike Routing, the name is not passed through
		/// GetWorkflowString.
		/// </summary>
		public Workflow(Connectivity.Process.Objects.ChangeOrderWorkflow svrObj)
		{
			m_id = svrObj.Id;
			m_name = svrObj.Name;
			m_dispName = svrObj.DisplayName;
			m_active = svrObj.Active;
			m_default = svrObj.Default;
		}

		/// <summary>
		/// As in Routing.ToArray, only a null list gives null; an empty list gives an empty array.
		/// </summary>
		public static Workflow[] ToArray(ArrayList svrObjs)
		{
			if (svrObjs == null)
				return null;

			Workflow[] webObjs = new Workflow[svrObjs.Count];

			for (int iObj = 0; iObj < svrObjs.Count; iObj++)
				webObjs[iObj] = new Workflow((Connectivity.Process.Objects.ChangeOrderWorkflow)svrObjs[iObj]);

			return webObjs;
		}
	}
	[XmlType("WorkflowInfo")]
	public class WorkflowInfo
	{
		[XmlArray(ElementName = "WorkflowStateArray")]
		[XmlArrayItem(ElementName = "WorkflowState")]
		public State[] m_states;

		[XmlArray(ElementName = "ActivityArray")]
		[XmlArrayItem(ElementName = "Activity")]
		public Activity[] m_activities;

		public WorkflowInfo()
		{
		}

		/// <summary>
		/// Delegates both lists to the State and Activity converters; this class adds no checks of
		/// its own.
		/// </summary>
		public WorkflowInfo(ArrayList svrStates, ArrayList svrActivities)
		{
			m_states = State.ToArray(svrStates);
			m_activities = Activity.ToArray(svrActivities);
		}
	}

	[XmlType("Map")]
	public class MappingInfo
	{
		[XmlArray(ElementName = "PairArray")]
		[XmlArrayItem(ElementName = "pair")]
		public MappingPair[] MappingPair;

		public MappingInfo()
		{

		}
		/// <summary>
		/// A null argument leaves MappingPair null, which is the same result as plain assignment.
		/// </summary>
		public MappingInfo(MappingPair[] mappingPairs)
		{
			if(mappingPairs != null)
				this.MappingPair = mappingPairs;
		}
	}
	[XmlType("MapPair")]
	public class MappingPair
	{
		[XmlAttribute("FromID")]
		public int FromId;

		[XmlAttribute("FromName")]
		public string FromName;

		[XmlAttribute("ToID")]
		public int ToId;

		[XmlAttribute("ToName")]
		public string ToName;

		public MappingPair()
		{

		}
		public MappingPair(Connectivity.Package.Objects.MappingPair mappingpair)
		{
			FromId = mappingpair.fromId;
			FromName = mappingpair.fromName;
			ToId = mappingpair.toId;
			ToName = mappingpair.toName;

		}
		/// <summary>
		/// Converts pairs one-to-one in order with no null check on the array or its elements.
		/// </summary>
		public static Connectivity.Package.Objects.MappingPair[] FromArray(MappingPair[] mappingPairArray)
		{
			Connectivity.Package.Objects.MappingPair[] mappingPair = new Connectivity.Package.Objects.MappingPair[mappingPairArray.Length];
			for (int i = 0; i < mappingPairArray.Length; i ++)
			{
				MappingPair tempMappingPair = mappingPairArray[i];
				mappingPair[i] = new Connectivity.Package.Objects.MappingPair(tempMappingPair.FromId,tempMappingPair.FromName,
					tempMappingPair.ToId,tempMappingPair.ToName);
			}
			return (mappingPair);
		}
	}
	[XmlType("ChangeOrder")]
	public class ChangeOrder
	{
		[XmlAttribute("Id")]
		public long m_id = -1;

		[XmlAttribute("Num")]
		public string m_number;

		[XmlAttribute("Title")]
		public string m_title;

		[XmlAttribute("Descr")]
		public string m_description;

		[XmlAttribute("CreateUserId")]
		public long m_createUserId = -1;

		[XmlAttribute("CreateUserName")]
		public string m_createUserName;

		[XmlAttribute("CreateDate")]
		public System.DateTime m_createDate = System.DateTime.MinValue;

		/// <summary>
		/// DateTime.MinValue here and on the other date fields marks a date the server did not set.
		/// </summary>
		[XmlAttribute("Deadline")]
		public System.DateTime m_approveDeadline = System.DateTime.MinValue;

		[XmlAttribute("SubmitUserId")]
		public long m_submitUserId = -1;

		[XmlAttribute("SubmitUserName")]
		public string m_submitUserName;

		[XmlAttribute("LastModDate")]
		public System.DateTime m_lastTouchedDate = System.DateTime.MinValue;

		/// <summary>
		/// Kept private behind the SubmitEntered property; the XML serializer writes only public
		/// members, so SubmitDate reaches XML through the property alone.
		/// </summary>
		private System.DateTime m_submitEntered = System.DateTime.MinValue;
		[XmlAttribute("SubmitDate")]
		public System.DateTime SubmitEntered
		{
			get
			{
				return m_submitEntered;
			}
			set
			{
				m_submitEntered = value;
			}
		}

		[XmlAttribute("StateId")]
		public long m_stateId = -1;

		[XmlAttribute("StateName")]
		public string m_stateName;

		[XmlAttribute("StateDispName")]
		public string m_stateDispName;

		[XmlAttribute("StateEntered")]
		public System.DateTime m_stateEntered = System.DateTime.MinValue;

		[XmlArrayItem(ElementName = "Activity")]
		[XmlArray(ElementName = "ActivityArray")]
		public Activity[] m_activities;

		public ChangeOrder()
		{ }

		/// <summary>
		/// A null change order throws XmlSerializeException. m_stateName keeps the raw state name,
		/// while m_stateDispName holds that name passed through GetWorkflowString.
		/// </summary>
		public ChangeOrder (Connectivity.Process.Objects.ChangeOrder co)
		{
			if ((object)co == null)
				throw new Connectivity.Web.Services.Objects.XmlSerializeException (typeof (Connectivity.Process.Objects.ChangeOrder));

			m_id = co.ChangeOrderId;

			m_number = co.Number;
			m_title = co.Title;
			m_description = co.Description;

			m_createUserId = co.CreateUserId;
			m_createUserName = co.CreateUserName;
			m_createDate = co.CreateDate;

			m_approveDeadline = co.ApproveDeadline;
			m_lastTouchedDate = co.LastTouchedDate;

			m_submitUserId = co.SubmitUserId;
			m_submitUserName = co.SubmitUserName;
			// Sets the backing field directly; this does the same as going through the
			// SubmitEntered setter, which adds no logic.
			m_submitEntered = co.SubmitEntered;

			m_stateId = co.CurrentStateId;
			m_stateName = co.CurrentStateName;
			m_stateDispName = Connectivity.Process.DataAccess.ChangeOrders.GetWorkflowString (co.CurrentStateName);
			m_stateEntered = co.CurrentStateEntered;

			// The activities go through Activity.ToArray, so what m_activities holds for no
			// activities depends on that converter.
			m_activities = Activity.ToArray (co.Activities);
		}

		/// <summary>
		/// A null or empty list returns null. Each element must be a server ChangeOrder, and a null
		/// element makes the constructor throw XmlSerializeException.
		/// </summary>
		public static ChangeOrder[] ToArray (ArrayList svrObjs)
		{
			if (svrObjs == null || svrObjs.Count == 0)
				return null;

			ChangeOrder[] webObjs = new ChangeOrder [svrObjs.Count];
			for (int i = 0; i < svrObjs.Count; i ++)
				webObjs [i] = new ChangeOrder ((Connectivity.Process.Objects.ChangeOrder)svrObjs [i]);

			return webObjs;
		}
	}
	[XmlType("ChangeOrderLite")]
	public class ChangeOrderLite
	{
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;

		[XmlAttribute(AttributeName = "Num")]
		public string m_number;

		[XmlAttribute(AttributeName = "Title")]
		public string m_title;

		[XmlAttribute(AttributeName = "Descr")]
		public string m_description;

		[XmlAttribute(AttributeName = "Deadline")]
		public System.DateTime m_approveDeadline = System.DateTime.MinValue;

		[XmlAttribute(AttributeName = "LastModDate")]
		public System.DateTime m_lastTouchedDate = System.DateTime.MinValue;

		public ChangeOrderLite()
		{ }

		/// <summary>
		/// Copies only the id, number, title, description, deadline and last-modified date. Create,
		/// submit and state details are left at their -1, null or MinValue defaults.
		/// </summary>
		public ChangeOrderLite (Connectivity.Process.Objects.ChangeOrderLite co)
		{
			if ((object)co == null)
				throw new Connectivity.Web.Services.Objects.XmlSerializeException (typeof (Connectivity.Process.Objects.ChangeOrder));

			m_id = co.ChangeOrderId;

			m_number = co.Number;
			m_title = co.Title;
			m_description = co.Description;

			m_approveDeadline = co.ApproveDeadline;
			m_lastTouchedDate = co.LastTouchedDate;
		}

		/// <summary>
		/// Same null-for-empty rule as ChangeOrder.ToArray; elements must be server ChangeOrderLite
		/// objects.
		/// </summary>
		public static ChangeOrderLite[] ToArray (ArrayList svrObjs)
		{
			if (svrObjs == null || svrObjs.Count == 0)
				return null;

			ChangeOrderLite[] webObjs = new ChangeOrderLite [svrObjs.Count];
			for (int i = 0; i < svrObjs.Count; i ++)
				webObjs [i] = new ChangeOrderLite ((Connectivity.Process.Objects.ChangeOrderLite)svrObjs [i]);

			return webObjs;
		}
	}
}
