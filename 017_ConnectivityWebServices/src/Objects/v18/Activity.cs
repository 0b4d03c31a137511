/*
 * Wraps a workflow activity from the process layer as an XML-serialized object carrying its id,
 * raw name and a display name looked up from that name. ToArray converts a whole list one element
 * at a time, so every element must be a WorkflowActivity or the cast throws.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

using Connectivity.Core.Objects;
using Connectivity.Process.DataAccess;

namespace Connectivity.Web.Services.Objects.v18
{
	[XmlType("Activity")]
	public class Activity
	{
		////////////////////////////////////////////////////////////////////////
		#region public
		public Activity() { }
		public Activity(WorkflowActivity svrObj)
		{
			m_id	  = svrObj.Id;
			m_name	  = svrObj.Name;
			// The display name is derived from the raw name, so both are sent and clients can
			// match on Name while showing DispName.
			m_dispName = ChangeOrders.GetWorkflowString(svrObj.Name);
		}
		public static Activity[] ToArray(ArrayList svrObjs)
		{
			// A null list gives null, but an empty list gives an empty array, unlike
			// ChangeOrder.ToArray, which returns null for both.
			if(svrObjs == null)
				return null;

			Activity[] result = new Activity[svrObjs.Count];
			for(int idx=0; (idx < svrObjs.Count); idx++)
				result[idx] = new Activity((WorkflowActivity)svrObjs[idx]);

			return result;
		}
		#endregion public

		////////////////////////////////////////////////////////////////////////
		#region public variables
		[XmlAttribute(AttributeName="Id")]
		public long m_id = ((long)(-1));
		[XmlAttribute(AttributeName="Name")]
		public string m_name;
		[XmlAttribute(AttributeName="DispName")]
		public string m_dispName;
		#endregion public variables
	}
}
