/*
 * Copies the MSMQ connection settings of the ERP link from the server object into XML attributes.
 * It works one way only: the class has no conversion back.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of the MSMQ settings of the ERP connection
	/// (Connectivity.Package.Util.MSMQSettingsContent).
	/// </summary>
	[XmlType("MSMQSettings")]
	public class MSMQSettingsContent
	{
		/// <summary>
		/// The attribute names are shortened on the wire (OutQueue, InQueue, MachName), while the
		/// field names follow the server object.
		/// </summary>
		[XmlAttribute("Url")] public string Url;
		[XmlAttribute("PhysicalDir")] public string PhysicalDir;
		[XmlAttribute("OutQueue")] public string OutgoingQueue;
		[XmlAttribute("InQueue")] public string IncomingQueue;
		[XmlAttribute("DeadQueue")] public string DeadQueue;
		[XmlAttribute("User")] public string User;
		[XmlAttribute("Pass")] public string Password;
		[XmlAttribute("MachName")] public string MachineName;

		public MSMQSettingsContent()
		{
		}

		public MSMQSettingsContent(Connectivity.Package.Util.MSMQSettingsContent settings)
		{
			// A null settings object throws XmlSerializeException rather than giving empty
			// settings.
			if (settings == null)
				throw new XmlSerializeException(typeof(Connectivity.Package.Util.MSMQSettingsContent));
			Url = settings.Url;
			PhysicalDir = settings.PhysicalDir;
			OutgoingQueue = settings.OutgoingQueue;
			IncomingQueue = settings.IncomingQueue;
			DeadQueue = settings.DeadQueue;
			User = settings.User;
			Password = settings.Password;
			MachineName = settings.MachineName;
		}
	}
}
