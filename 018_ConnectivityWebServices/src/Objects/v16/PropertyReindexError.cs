/*
 * Converts server-side property reindex errors into an XML-serializable form whose fields are all
 * written as XML attributes. Set maps the server result code onto the local ErrorCode enum and
 * copies the file, folder and path values, and the converting constructor and ToArray both go
 * through it.
 */
namespace Connectivity.Web.Services.Objects.v16 {
    using System.Xml.Serialization;
    using CsDoc = Connectivity.Document.BusinessLogic;
    using svr = Connectivity.ContentSourceProperties.Currency;
	
    [XmlType("PropertyReindexError")]
	public class PropertyReindexError {
		/// <summary>
		/// Values start at 1, so m_ErrorCode holds 0, no named member, until Set assigns it.
		/// </summary>
		public enum ErrorCode {
			None = 1,
			NoIFilterRegistered = 2,
			IFilterError = 3,
			FileError = 4
		}
		[XmlAttribute("ErrorCode")]
		public ErrorCode m_ErrorCode;

		[XmlAttribute("FileId")]
		public long m_FileId;

		[XmlAttribute("FileNm")]
		public string m_FileName;

		[XmlAttribute("FolderId")]
		public long m_FolderId;

		[XmlAttribute("VaultPath")]
		public string m_VaultPath;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to deserialize this type.
		/// </summary>
		public PropertyReindexError() {}

		public PropertyReindexError(CsDoc.PropertyReindexError svrError) {
			Set(svrError);
		}

		public void Set(CsDoc.PropertyReindexError svrError) {
			// Result codes not listed here are reported as IFilterError, so m_ErrorCode always
			// holds a defined member.
			switch (svrError.ErrorCode)
            {
                case svr.ResultEnum.Success_:
					m_ErrorCode = ErrorCode.None;
                    break;
                case svr.ResultEnum.NoFilterRegistered:
					m_ErrorCode = ErrorCode.NoIFilterRegistered;
					break;
				case svr.ResultEnum.IFilterError:
					m_ErrorCode = ErrorCode.IFilterError;
					break;
                case svr.ResultEnum.FileNotFound:
					m_ErrorCode = ErrorCode.FileError;
					break;
				default:
					m_ErrorCode = ErrorCode.IFilterError;
					break;
			}
			m_FileId = svrError.FileId;
			m_FileName = svrError.FileName;
			m_FolderId = svrError.FolderId;
			m_VaultPath = svrError.VaultPath;
		}

		public static PropertyReindexError[] ToArray(System.Collections.ArrayList svrErrorList) {
			// An empty list yields null rather than an empty array.
			if (svrErrorList.Count == 0)
				return null;

			PropertyReindexError[] newArray = new PropertyReindexError[svrErrorList.Count];

			for (int x=0; x < svrErrorList.Count; x++) {
				// Each element must be a CsDoc.PropertyReindexError, or the cast throws
				// InvalidCastException.
				newArray[x] = new PropertyReindexError((CsDoc.PropertyReindexError)svrErrorList[x]);
			}
			return newArray;
		}
	}
}
