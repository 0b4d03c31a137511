/*
 * Turns change order workflow states into XML, adding a display name looked up from each state's
 * name.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a state of the change order workflow (Connectivity.Process.Objects.WorkflowState).
	/// </summary>
	[XmlType("WorkflowState")]
	public class State
	{
		/// <summary>
		/// Stays -1 when built through the parameterless constructor, for example during
		/// deserialization without an Id attribute.
		/// </summary>
		[XmlAttribute("Id")] public long m_id = -1;
		[XmlAttribute("Name")] public string m_name;
		[XmlAttribute("DispName")] public string m_dispName;

		public State()
		{
		}

		public State(Connectivity.Process.Objects.WorkflowState svrObj)
		{
			m_id = svrObj.Id;
			m_name = svrObj.Name;
			// The display name is derived from the name through GetWorkflowString, not copied from
			// the server object.
			m_dispName = Connectivity.Process.DataAccess.ChangeOrders.GetWorkflowString(svrObj.Name);
		}

		public static State[] ToArray(ArrayList svrObjs)
		{
			if (svrObjs == null)
				return null;
			State[] arr = new State[svrObjs.Count];
			for (int i = 0; i < svrObjs.Count; i++)
				arr[i] = new State((Connectivity.Process.Objects.WorkflowState)svrObjs[i]);
			return arr;
		}
	}
}
