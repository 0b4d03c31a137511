/*
 * Wraps a data-system record from the Autodesk Connectivity web services so that callers read it
 * through local enum types and property names. Each property reads straight through to the stored
 * service object. ToProxyClass builds a fresh service object of the matching subtype to send back
 * to the server. ToArray wraps a whole server array.
 */
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
	public class DataSystem
	{
		/// <summary>
		/// The service object this wrapper reads from; GetServerState hands back this same
		/// reference.
		/// </summary>
		private Autodesk.Connectivity.WebServices.DataSys m_serverState;
		public DataSystem(Autodesk.Connectivity.WebServices.DataSys serverState)
		{
			m_serverState = serverState;
		}
		public SystemTargetType SystemTargetType
		{
			get
			{
				// Enum casts keep the underlying number, so the local SystemTargetType,
				// SystemClassType and MessagingSystemType must use the same numeric values as the
				// service enums for the meaning to carry across.
				return (SystemTargetType)m_serverState.TargetTyp;
			}
		}
		public SystemClassType SystemClassType
		{
			get
			{
				return (SystemClassType)m_serverState.ClassTyp;
			}
		}
		public MessagingSystemType MessagingSystemType
		{
			get
			{
				return (MessagingSystemType)m_serverState.MsgingSysTyp;
			}
		}
		public MessageSystem MessageSystem
		{
			get
			{
				// Each read builds a new MessageSystem around MsgSys, so two reads give two
				// distinct wrapper objects.
				return new MessageSystem(m_serverState.MsgSys);
			}
		}
		public int ID
		{
			get
			{
				return m_serverState.ID;
			}
		}
		public string Title
		{
			get
			{
				return m_serverState.Title;
			}
		}
		public string Description
		{
			get
			{
				return m_serverState.Descr;
			}
		}
		public bool IsActived
		{
			get
			{
				return m_serverState.IsAct;
			}
		}
		public bool IsDefaultSystem
		{
			get
			{
				return m_serverState.IsDfltSys;
			}
		}
		public bool AutoExportEnabled
		{
			get
			{
				return m_serverState.AutoExpEnabled;
			}
		}

		public Autodesk.Connectivity.WebServices.DataSys GetServerState()
		{
			return m_serverState;
		}

	
		/// <summary>
		/// Builds a new service object and copies ten fields onto it: class type, description, ID,
		/// active flag, messaging type, message system, target type, title, default flag and
		/// auto-export flag. Enum values pass through the local enums and back, so they keep their
		/// numbers.
		/// </summary>
		public Autodesk.Connectivity.WebServices.DataSys ToProxyClass()
		{

			// The runtime type picks the subtype: an MBSGPSys gives a new MBSGPSys, and any other
			// kind of DataSys gives an OtherSys.
			if(m_serverState is Autodesk.Connectivity.WebServices.MBSGPSys)
			{
				Autodesk.Connectivity.WebServices.MBSGPSys proxySys = new Autodesk.Connectivity.WebServices.MBSGPSys();

				proxySys.ClassTyp = (Autodesk.Connectivity.WebServices.SystemClassType)SystemClassType;
				proxySys.Descr = Description;
				proxySys.ID = ID;
				proxySys.IsAct = IsActived;
				proxySys.MsgingSysTyp = (Autodesk.Connectivity.WebServices.MessagingSystemType)MessagingSystemType;
				proxySys.MsgSys = MessageSystem.GetServerState();
				proxySys.TargetTyp = (Autodesk.Connectivity.WebServices.SystemTargetType)SystemTargetType;
				proxySys.Title = Title;
				proxySys.IsDfltSys = IsDefaultSystem;
				proxySys.AutoExpEnabled = AutoExportEnabled;
				return proxySys;
			}
			else
			{
				Autodesk.Connectivity.WebServices.OtherSys proxySys = new Autodesk.Connectivity.WebServices.OtherSys();

				proxySys.ClassTyp = (Autodesk.Connectivity.WebServices.SystemClassType)SystemClassType;
				proxySys.Descr = Description;
				proxySys.ID = ID;
				proxySys.IsAct = IsActived;
				proxySys.MsgingSysTyp = (Autodesk.Connectivity.WebServices.MessagingSystemType)MessagingSystemType;
				proxySys.MsgSys = MessageSystem.GetServerState();
				proxySys.TargetTyp = (Autodesk.Connectivity.WebServices.SystemTargetType)SystemTargetType;
				proxySys.Title = Title;
				proxySys.IsDfltSys = IsDefaultSystem;
				proxySys.AutoExpEnabled = AutoExportEnabled;
				return proxySys;
			}

		}

		/// <summary>
		/// Wraps each entry in order, so three proxies give three wrappers. Null input and empty
		/// input both return null, not an empty array.
		/// </summary>
		public static DataSystem[] ToArray(Autodesk.Connectivity.WebServices.DataSys[] dataSysArrayFromProxy)
		{
			DataSystem[] retArray = null;
			if (dataSysArrayFromProxy != null &&
				 dataSysArrayFromProxy.Length > 0)
			{
				retArray = new DataSystem[dataSysArrayFromProxy.Length];
				for (int i = 0; i < dataSysArrayFromProxy.Length; i++)
				{
					retArray[i] = new DataSystem(dataSysArrayFromProxy[i]);
				}
			}

			return retArray;
		}
	}
}
