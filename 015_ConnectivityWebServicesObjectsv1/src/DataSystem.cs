/*
 * Converts an ERP data system between its server form and this XML form in both directions. The
 * constructor copies from the server object, ToServerDataSystem builds a new server object from
 * it, and ToArray converts a whole array. Field names are shortened for the wire (Descr, IsAct,
 * IsDfltSys), and the three enums pass through their integer values.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of an ERP data system (Connectivity.Package.Objects.DataSystem): a system
	/// that packages are imported from or exported to, and how messages reach it.
	/// </summary>
	[XmlType("DataSys")]
	public class DataSystem
	{
		[XmlAttribute("ID")] public int ID;
		[XmlAttribute("Title")] public string Title;
		[XmlAttribute("Descr")] public string Descr;
		[XmlAttribute("IsAct")] public bool IsAct;
		[XmlAttribute("IsDfltSys")] public bool IsDfltSys;
		[XmlAttribute("AutoExpEnabled")] public bool AutoExpEnabled;
		[XmlAttribute("TargetTyp")] public SystemTargetType TargetTyp;
		[XmlAttribute("ClassTyp")] public SystemClassType ClassTyp;
		[XmlAttribute("MsgingSysTyp")] public MessagingSystemType MsgingSysTyp;

		public DataSystem()
		{
		}

		public DataSystem(Connectivity.Package.Objects.DataSystem sys)
		{
			if (sys == null)
				throw new XmlSerializeException(typeof(Connectivity.Package.Objects.DataSystem));
			ID = sys.ID;
			Title = sys.Title;
			Descr = sys.Description;
			IsAct = sys.IsActived;
			IsDfltSys = sys.IsDefaultSystem;
			AutoExpEnabled = sys.AutoExportEnabled;
			// Each enum is cast through int, so the mapping goes by numeric value, not by member
			// name: a server value of 2 lands as the web member whose value is 2.
			TargetTyp = (SystemTargetType)(int)sys.SystemTargetType;
			ClassTyp = (SystemClassType)(int)sys.SystemClassType;
			MsgingSysTyp = (MessagingSystemType)(int)sys.MessagingSystemType;
		}

		public Connectivity.Package.Objects.DataSystem ToServerDataSystem()
		{
			return ToServerDataSystem(this);
		}

		/// <summary>
		/// The instance overload delegates here, and every field is copied into a fresh server
		/// object, so later changes to the web object do not reach the result.
		/// </summary>
		public static Connectivity.Package.Objects.DataSystem ToServerDataSystem(DataSystem sys)
		{
			Connectivity.Package.Objects.DataSystem result = new Connectivity.Package.Objects.DataSystem();
			result.ID = sys.ID;
			result.Title = sys.Title;
			result.Description = sys.Descr;
			result.IsActived = sys.IsAct;
			result.IsDefaultSystem = sys.IsDfltSys;
			result.AutoExportEnabled = sys.AutoExpEnabled;
			result.SystemTargetType = (Connectivity.Package.Objects.SystemTargetType)(int)sys.TargetTyp;
			result.SystemClassType = (Connectivity.Package.Objects.SystemClassType)(int)sys.ClassTyp;
			result.MessagingSystemType = (Connectivity.Package.Objects.MessagingSystemType)(int)sys.MsgingSysTyp;
			return result;
		}

		public static DataSystem[] ToArray(Connectivity.Package.Objects.DataSystem[] systems)
		{
			// Null gives null and an empty array gives an empty array, while a null element throws
			// XmlSerializeException from the constructor.
			if (systems == null)
				return null;
			DataSystem[] result = new DataSystem[systems.Length];
			for (int i = 0; i < systems.Length; i++)
				result[i] = new DataSystem(systems[i]);
			return result;
		}
	}
}
