/*
 * Exposes the validity and sameness flags of an AttmtConflict record as read-write properties,
 * each getter and setter going straight to the wrapped record.
 */
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
	public class AttachmentConflict
	{
		private AttmtConflict m_attmtConflictServerState;

		public AttachmentConflict(AttmtConflict serverState)
		{
			// The record is stored as given, with no copy made here.
			m_attmtConflictServerState = serverState;
		}

		public bool IsAttachmentValid
		{
			get
			{
				return m_attmtConflictServerState.IsValid;
			}
			set
			{
				m_attmtConflictServerState.IsValid = value;
			}
		}

		public bool IsAttachmentSame
		{
			get
			{
				return m_attmtConflictServerState.IsSame;
			}
			set
			{
				m_attmtConflictServerState.IsSame = value;
			}
		}

	}
}
