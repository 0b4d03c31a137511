/*
 * Converts a package item between its server form and this XML form in both directions, so that
 * items can go to the client and come back. The constructor and ToServerItemInfo copy the same
 * fields in mirror order. Nested attachments, properties, conflict and resolution go through their
 * own converters. ToArray and FromArray apply these conversions to whole arrays.
 */
using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a package item (Connectivity.Package.Objects.ItemInfo): the item, its
	/// attachments and properties, how it clashes with the vault and how that is resolved.
	/// </summary>
	[XmlType("PkgItem")]
	public class ItemInfo
	{
		/// <summary>
		/// The item carries three ids: MasterID for the item, RevId for the revision, and ID, which
		/// holds the iteration id.
		/// </summary>
		[XmlAttribute("MasterID")] public long MasterID;
		[XmlAttribute("RevId")] public long RevId;
		[XmlAttribute("RevNum")] public string RevNum;
		[XmlAttribute("ID")] public long ID;
		[XmlAttribute("ItemNum")] public string ItemNum;
		[XmlAttribute("NumSchmId")] public long NumSchmId;
		[XmlAttribute("UoMID")] public long UoMID;
		[XmlAttribute("UoM")] public string UoM;
		[XmlAttribute("ItemTitle")] public string ItemTitle;
		[XmlAttribute("ItemTypId")] public long ItemTypId;
		[XmlAttribute("ItemTyp")] public string ItemTyp;
		[XmlAttribute("ItemDispTyp")] public string ItemDispTyp;
		[XmlAttribute("LfCycStateId")] public long LfCycStateId;
		[XmlAttribute("LfCycStateName")] public string LfCycStateName;
		[XmlAttribute("Descr")] public string Descr;
		[XmlAttribute("LastModDate")] public DateTime LastModDate;
		[XmlAttribute("LastModUserId")] public long LastModUserId;
		[XmlAttribute("LastModUserName")] public string LastModUserName;
		[XmlAttribute("Comm")] public string Comm;
		/// <summary>
		/// VerNum holds the iteration number, and a round trip puts it back into IterationNumber.
		/// </summary>
		[XmlAttribute("VerNum")] public int VerNum;
		[XmlAttribute("BOMStructId")] public long BOMStructId;
		[XmlAttribute("ControlledByChangeOrder")] public bool ControlledByChangeOrder;
		[XmlAttribute("Eff")] public long Eff;
		[XmlAttribute("EffStart")] public DateTime EffStart;
		[XmlAttribute("EffEnd")] public DateTime EffEnd;
		[XmlAttribute("TipObs")] public bool TipObs;
		/// <summary>
		/// These two arrays and the two elements below are reference types, and the serializer
		/// leaves them out of the XML when they are null.
		/// </summary>
		[XmlArray("AttmtArray")] public Attachment[] AttmtArray;
		[XmlArray("UDPArray")] public UDP[] UDPArray;
		[XmlElement("ItemConflict")] public ItemConflict ItemConflict;
		[XmlElement("Resolution")] public ResolutionInfo Resolution;

		public ItemInfo()
		{
		}

		public ItemInfo(Connectivity.Package.Objects.ItemInfo item)
		{
			if (item == null)
				throw new XmlSerializeException(typeof(Connectivity.Package.Objects.ItemInfo));
			MasterID = item.MasterID;
			RevId = item.RevisionID;
			RevNum = item.RevisionNumber;
			ID = item.IterationID;
			ItemNum = item.Number;
			NumSchmId = item.NumberSchemeID;
			UoMID = item.UoMID;
			UoM = item.UoM;
			ItemTitle = item.Title;
			ItemTypId = item.TypeID;
			ItemTyp = item.Type;
			ItemDispTyp = item.DisplayType;
			LfCycStateId = item.StateID;
			LfCycStateName = item.State;
			Descr = item.Description;
			LastModDate = item.LastModDate;
			LastModUserId = item.LastModUserID;
			LastModUserName = item.LastModUserName;
			Comm = item.Comment;
			VerNum = item.IterationNumber;
			BOMStructId = item.BOMStructureId;
			ControlledByChangeOrder = item.ControlledByChangeOrder;
			Eff = item.ItemEffectivity;
			EffStart = item.ItemEffectivityStart;
			EffEnd = item.ItemEffectivityEnd;
			TipObs = item.TipObsolete;
			// Each nested part is converted only when it is present, so a missing attachment list,
			// property list, conflict or resolution stays null instead of becoming an empty value.
			AttmtArray = item.Attachments != null ? Attachment.ToArray(item.Attachments) : null;
			UDPArray = item.UDPs != null ? UDP.ToArray(item.UDPs) : null;
			ItemConflict = item.Conflict != null ? new ItemConflict(item.Conflict) : null;
			Resolution = item.Resolution != null ? new ResolutionInfo(item.Resolution) : null;
		}

		public Connectivity.Package.Objects.ItemInfo ToServerItemInfo()
		{
			// When adding a field, add it here, in the constructor and as a serialized field;
			// otherwise it is lost on the round trip from client back to server.
			Connectivity.Package.Objects.ItemInfo item = new Connectivity.Package.Objects.ItemInfo();
			item.MasterID = MasterID;
			item.RevisionID = RevId;
			item.RevisionNumber = RevNum;
			item.IterationID = ID;
			item.Number = ItemNum;
			item.NumberSchemeID = NumSchmId;
			item.UoMID = UoMID;
			item.UoM = UoM;
			item.Title = ItemTitle;
			item.TypeID = ItemTypId;
			item.Type = ItemTyp;
			item.DisplayType = ItemDispTyp;
			item.StateID = LfCycStateId;
			item.State = LfCycStateName;
			item.Description = Descr;
			item.LastModDate = LastModDate;
			item.LastModUserID = LastModUserId;
			item.LastModUserName = LastModUserName;
			item.Comment = Comm;
			item.IterationNumber = VerNum;
			item.BOMStructureId = BOMStructId;
			item.ControlledByChangeOrder = ControlledByChangeOrder;
			item.ItemEffectivity = Eff;
			item.ItemEffectivityStart = EffStart;
			item.ItemEffectivityEnd = EffEnd;
			item.TipObsolete = TipObs;
			item.Attachments = AttmtArray != null ? Attachment.FromArray(AttmtArray) : null;
			item.UDPs = UDPArray != null ? UDP.FromArray(UDPArray) : null;
			// The conflict and resolution are turned back into server objects through their own
			// ToOriginalObject, each given the field itself.
			item.Conflict = ItemConflict != null ? ItemConflict.ToOriginalObject(ItemConflict) : null;
			item.Resolution = Resolution != null ? Resolution.ToOriginalObject(Resolution) : null;
			return item;
		}

		public static ItemInfo[] ToArray(Connectivity.Package.Objects.ItemInfo[] items)
		{
			// Null gives null and an empty array gives an empty array, while a null element throws
			// XmlSerializeException from the constructor.
			if (items == null)
				return null;
			ItemInfo[] result = new ItemInfo[items.Length];
			for (int i = 0; i < items.Length; i++)
				result[i] = new ItemInfo(items[i]);
			return result;
		}

		public static Connectivity.Package.Objects.ItemInfo[] FromArray(ItemInfo[] items)
		{
			// Works the same way in reverse: each element calls its own ToServerItemInfo, so a
			// null entry throws NullReferenceException.
			if (items == null)
				return null;
			Connectivity.Package.Objects.ItemInfo[] result = new Connectivity.Package.Objects.ItemInfo[items.Length];
			for (int i = 0; i < items.Length; i++)
				result[i] = items[i].ToServerItemInfo();
			return result;
		}
	}
}
