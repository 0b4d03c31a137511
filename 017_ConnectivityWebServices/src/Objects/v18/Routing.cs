/*
 * Converts process-layer routings into XML-serialized objects holding id, name and the active,
 * in-use, default and require-all-approval flags. The name is localized only for the routing named
 * Default. ToArray maps a list element by element, returning null for null and an empty array for
 * an empty list.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

using Connectivity.Core.Objects;
using Connectivity.Process.Objects;
using Connectivity.Process.DataAccess;

namespace Connectivity.Web.Services.Objects.v18
{
	[XmlType("Routing")]
	public class Routing
	{
		/// <summary>
		/// The only routing name passed through GetWorkflowString; any other name is sent
		/// unchanged.
		/// </summary>
		private const string CHANGEORDER_DEFAULT_ROUTING_NAME = "Default";
		////////////////////////////////////////////////////////////////////////
		#region public
		public Routing() { }
		public Routing(Connectivity.Process.Objects.Routing svrObj)
		{
			m_id   = svrObj.Id;
			// For example, a routing named "Default" gets its workflow string, while one named
			// "Fast track" keeps that text as is.
			if(svrObj.Name == CHANGEORDER_DEFAULT_ROUTING_NAME)
				m_name = ChangeOrders.GetWorkflowString(svrObj.Name);
			else
				m_name = svrObj.Name;
			m_active = svrObj.Active;
			m_inUse  = svrObj.InUse;
			m_default = svrObj.Default;
			m_reqAllApproval = svrObj.ReqAllApproval;
		}
		public static Routing[] ToArray(ArrayList svrObjs)
		{
			// Null input returns null; an empty list returns a zero-length array.
			if(svrObjs == null)
				return null;

			Routing[] result = new Routing[svrObjs.Count];
			for(int idx=0; (idx < svrObjs.Count); idx++)
				result[idx] = new Routing((Connectivity.Process.Objects.Routing)(svrObjs[idx]));

			return result;
		}
		#endregion public

		////////////////////////////////////////////////////////////////////////
		#region public variables
		[XmlAttribute(AttributeName="Id")]
		public long m_id = ((long)(-1));
		[XmlAttribute(AttributeName="Name")]
		public string m_name;
		/// <summary>
		/// Active defaults to true, so an instance made with the parameterless constructor counts
		/// as active until set.
		/// </summary>
		[XmlAttribute(AttributeName="IsAct")]
		public bool m_active = true;
		[XmlAttribute(AttributeName="IsInUse")]
		public bool m_inUse;
		[XmlAttribute(AttributeName="IsDflt")]
		public bool m_default;
		[XmlAttribute(AttributeName="ReqAllApproval")]
		public bool m_reqAllApproval;
		#endregion public variables
	}
}
