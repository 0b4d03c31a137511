/*
 * Wraps a change order participant's id and name for XML transport, and converts an ArrayList of
 * server participants into an array of these in the same order.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("ChangeOrderParticipant")]
	public class ChangeOrderParticipant
	{
		#region Attributes

		[XmlAttribute(AttributeName = "Name")]
		public string m_name;

		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;
		#endregion

		#region Constructors

		public ChangeOrderParticipant()
		{
		}

		public ChangeOrderParticipant(
			Connectivity.Process.Objects.ChangeOrderParticipant svrParticipant)
		{
			m_id = svrParticipant.Id;
			m_name = svrParticipant.Name;
		}

		public static ChangeOrderParticipant[] ToArray(
			ArrayList svrParticipants)
		{
			// A null list gives null, but an empty list gives an empty array. A null element
			// throws inside the constructor when its Id is read.
			if (svrParticipants == null)
				return null;

			ChangeOrderParticipant[] result =
				new ChangeOrderParticipant[svrParticipants.Count];

			for (int i = 0; i < svrParticipants.Count; i++)
			{
				result[i] = new ChangeOrderParticipant(
					(Connectivity.Process.Objects.ChangeOrderParticipant)svrParticipants[i]);
			}

			return result;
		}
		#endregion
	}
}
