/*
 * Wraps a web service PkgAttmt record so callers read and change its fields through properties.
 * Each setter writes straight into the wrapped record, and GetServerState returns that same stored
 * record, so edits made through this class show up in what it returns. AttachmentResolution is
 * read-only and casts the stored value to ResolutionMethod. Conflict wraps the record's
 * AttmtConflict in an AttachmentConflict.
 */
using System;
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
	public class Attachment
	{
		private PkgAttmt m_attmtServerState;

		public Attachment(PkgAttmt serverState)
		{
			m_attmtServerState = serverState;

		}

		public long FileIterrationID
		{
			get
			{
				return m_attmtServerState.FileId;
			}
			set
			{
				m_attmtServerState.FileId = value;
			}
		}

		public string FileLocation
		{
			get
			{
				return m_attmtServerState.FilePath;
			}
			set
			{
				m_attmtServerState.FilePath = value;
			}
		}

		public string Name
		{
			get
			{
				return m_attmtServerState.Name;
			}
			set
			{
				m_attmtServerState.Name = value;
			}
		}

		public int FileCheckSum
		{
			get
			{
				return m_attmtServerState.FileCheckSum;
			}
			set
			{
				m_attmtServerState.FileCheckSum = value;
			}
		}

		public long FileSize
		{
			get
			{
				return m_attmtServerState.FileSize;
			}
			set
			{
				m_attmtServerState.FileSize = value;
			}
		}

		public bool IsInPackage
		{
			get
			{
				return m_attmtServerState.IsInPkg;
			}
			set
			{
				m_attmtServerState.IsInPkg = value;
			}
		}

		public ResolutionMethod AttachmentResolution
		{
			get
			{
				// The cast keeps the stored number as it is, so a value with no named
				// ResolutionMethod member comes back unnamed rather than failing.
				return (ResolutionMethod)m_attmtServerState.AttachmentResolution;
			}
		}

		public String OriginalFileName
		{
			get
			{
				return m_attmtServerState.OriginalFileName;
			}
			set
			{
				m_attmtServerState.OriginalFileName = value;
			}
		}

		public String FilePathInVault
		{
			get
			{
				return m_attmtServerState.FilePathInVault;
			}
			set
			{
				m_attmtServerState.FilePathInVault = value;
			}
		}

		public AttachmentConflict Conflict
		{
			get
			{
				// A new wrapper is built on every read, so two reads never return the same
				// AttachmentConflict instance.
				return new AttachmentConflict(m_attmtServerState.AttmtConflict);
			}
		}

		public PkgAttmt GetServerState()
		{
			return m_attmtServerState;
		}

	}
}
