/*
 * Flattens a process-layer change order into an XML-serialized object for the web service, copying
 * its identity, text, user, date, lock and current-state fields. The nested activity list goes
 * through Activity.ToArray, and the state display name comes from ChangeOrders.GetWorkflowString.
 * ToArray maps a list of server change orders to an array using the same constructor.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

using Connectivity.Web.Services.Objects;
using Connectivity.Core.Objects;
using Connectivity.Process.Objects;
using Connectivity.Process.DataAccess;

namespace Connectivity.Web.Services.Objects.v18
{
	[XmlType("ChangeOrder")]
	public class ChangeOrder
	{
		////////////////////////////////////////////////////////////////////////
		#region public
		public ChangeOrder() { }
		public ChangeOrder(Connectivity.Process.Objects.ChangeOrder co)
		{
			// A null source throws XmlSerializeException rather than producing an empty object, so
			// ToArray fails on any null element.
			if(co == null)
				throw new XmlSerializeException(typeof(Connectivity.Process.Objects.ChangeOrder));

			m_id				= co.ChangeOrderId;
			m_number			= co.Number;
			m_title				= co.Title;
			m_description		= co.Description;
			m_createUserId		= co.CreateUserId;
			m_createUserName	= co.CreateUserName;
			m_createDate		= co.CreateDate;
			m_approveDeadline	= co.ApproveDeadline;
			m_lastTouchedDate	= co.LastTouchedDate;
			// Locked is taken from the server's ReadOnly flag.
			m_locked			= co.ReadOnly;
			m_submitUserId	  	= co.SubmitUserId;
			m_submitUserName 	= co.SubmitUserName;
			m_submitEntered  	= co.SubmitEntered;
			m_stateId			= co.CurrentStateId;
			m_stateName			= co.CurrentStateName;
			// The state display name is looked up from the raw state name, as in Activity.
			m_stateDispName		= ChangeOrders.GetWorkflowString(co.CurrentStateName);
			m_stateEntered		= co.CurrentStateEntered;
			// The activity list passes through Activity.ToArray, so a null list stays null and an
			// empty list becomes an empty array.
			m_activities		= Activity.ToArray(co.Activities);
		}
		public static ChangeOrder[] ToArray(ArrayList svrObjs)
		{
			// Both a null and an empty list return null, so clients get no array element rather
			// than an empty one.
			if((svrObjs == null) || (svrObjs.Count == 0))
				return null;

			ChangeOrder[] result = new ChangeOrder[svrObjs.Count];
			for(int idx=0; (idx < svrObjs.Count); idx++)
				result[idx] = new ChangeOrder((Connectivity.Process.Objects.ChangeOrder)(svrObjs[idx]));

			return result;
		}
		#endregion public

		////////////////////////////////////////////////////////////////////////
		#region public variables
		[XmlAttribute(AttributeName="Id")]
		public long m_id = ((long)(-1));
		[XmlAttribute(AttributeName="Num")]
		public string m_number;
		[XmlAttribute(AttributeName="Title")]
		public string m_title;
		[XmlAttribute(AttributeName="Descr")]
		public string m_description;
		[XmlAttribute(AttributeName="CreateUserId")]
		public long m_createUserId = ((long)(-1));
		[XmlAttribute(AttributeName="CreateUserName")]
		public string m_createUserName;
		/// <summary>
		/// DateTime.MinValue is the default for every date field here and stays in place when the
		/// object is built with the parameterless constructor.
		/// </summary>
		[XmlAttribute(AttributeName="CreateDate")]
		public DateTime m_createDate = DateTime.MinValue;
		[XmlAttribute(AttributeName="Deadline")]
		public DateTime m_approveDeadline = DateTime.MinValue;
		[XmlAttribute(AttributeName="LastModDate")]
		public DateTime m_lastTouchedDate = DateTime.MinValue;
		[XmlAttribute(AttributeName="Locked")]
		public bool m_locked;
		[XmlAttribute(AttributeName="SubmitUserId")]
		public long m_submitUserId = ((long)(-1));
		[XmlAttribute(AttributeName="SubmitUserName")]
		public string m_submitUserName;
        /// <summary>
        /// Submit time is kept in a private field and exposed through the SubmitEntered property,
        /// because XmlSerializer only writes public members; the property carries the SubmitDate
        /// attribute.
        /// </summary>
        private DateTime m_submitEntered = DateTime.MinValue;
		[XmlAttribute(AttributeName="SubmitDate")]
        public DateTime SubmitEntered { 
            set{m_submitEntered = value;} 
            get{return m_submitEntered;}
        }
		[XmlAttribute(AttributeName="StateId")]
		public long m_stateId = ((long)(-1));
		[XmlAttribute(AttributeName="StateName")]
		public string m_stateName;
		[XmlAttribute(AttributeName="StateDispName")]
		public string m_stateDispName;
		[XmlAttribute(AttributeName="StateEntered")]
		public DateTime m_stateEntered = DateTime.MinValue;
		/// <summary>
		/// Activities serialize as an ActivityArray element holding one Activity element per entry.
		/// </summary>
		[XmlArray(ElementName="ActivityArray")]
		[XmlArrayItem(ElementName="Activity")]
		public Activity[] m_activities;
		#endregion public variables
	}
}
