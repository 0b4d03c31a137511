/*
 * Builds a reduced XML-serialized change order holding only id, number, title, description,
 * deadline and last-modified date. ToArray maps a list of server lite change orders through the
 * constructor and returns null when the list is null or empty.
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
	[XmlType("ChangeOrderLite")]
	public class ChangeOrderLite
	{
		////////////////////////////////////////////////////////////////////////
		#region public
		public ChangeOrderLite() { }
		public ChangeOrderLite(Connectivity.Process.Objects.ChangeOrderLite co)
		{
			// A null source throws XmlSerializeException, so a null entry in the list passed to
			// ToArray stops the whole conversion.
			if(co == null)
				throw new XmlSerializeException(typeof(Connectivity.Process.Objects.ChangeOrder));

			// Only these six fields are copied, and the attribute names match those in the full
			// ChangeOrder for the same data.
			m_id				= co.ChangeOrderId;
			m_number			= co.Number;
			m_title				= co.Title;
			m_description		= co.Description;
			m_approveDeadline	= co.ApproveDeadline;
			m_lastTouchedDate	= co.LastTouchedDate;
		}
		public static ChangeOrderLite[] ToArray(ArrayList svrObjs)
		{
			// A null or empty list yields null, not an empty array.
			if((svrObjs == null) || (svrObjs.Count == 0))
				return null;

			ChangeOrderLite[] result = new ChangeOrderLite[svrObjs.Count];
			for(int idx=0; (idx < svrObjs.Count); idx++)
				result[idx] = new ChangeOrderLite((Connectivity.Process.Objects.ChangeOrderLite)(svrObjs[idx]));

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
		[XmlAttribute(AttributeName="Deadline")]
		public DateTime m_approveDeadline = DateTime.MinValue;
		[XmlAttribute(AttributeName="LastModDate")]
		public DateTime m_lastTouchedDate = DateTime.MinValue;
		#endregion public variables
	}
}
