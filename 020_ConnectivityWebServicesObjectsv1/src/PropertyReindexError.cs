/*
 * Reports files whose properties could not be reindexed, in an XML form. Set maps the server
 * result code onto the local ErrorCode enum and copies the file and folder identifiers. ToArray
 * converts a whole ArrayList of server errors.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("PropertyReindexError")]
    public class PropertyReindexError
    {
        [XmlAttribute(AttributeName = "ErrorCode")]
        public ErrorCode m_ErrorCode;

        [XmlAttribute(AttributeName = "FileId")]
        public long m_FileId;

        [XmlAttribute(AttributeName = "FileNm")]
        public string m_FileName;

        [XmlAttribute(AttributeName = "FolderId")]
        public long m_FolderId;

        [XmlAttribute(AttributeName = "VaultPath")]
        public string m_VaultPath;

        /// <summary>
        /// XmlSerializer writes these members by name, such as FileError, in the ErrorCode
        /// attribute, so renaming a member changes the XML that clients receive.
        /// </summary>
        public enum ErrorCode
        {
            None = 1,
            NoIFilterRegistered = 2,
            IFilterError = 3,
            FileError = 4
        }

        public PropertyReindexError() 
        {
        }

        /// <summary>
        /// Passes the server error straight to Set.
        /// </summary>
        public PropertyReindexError(Connectivity.Document.BusinessLogic.PropertyReindexError svrError)
        {
            Set(svrError);
        }

        public void Set(Connectivity.Document.BusinessLogic.PropertyReindexError svrError)
        {
            // Result codes other than these four are reported as IFilterError, so m_ErrorCode
            // always holds a defined member.
            switch (svrError.ErrorCode)
            {
                case Connectivity.ContentSourceProperties.Currency.ResultEnum.SUCCESS:
                    m_ErrorCode = PropertyReindexError.ErrorCode.None;
                    break;
                case Connectivity.ContentSourceProperties.Currency.ResultEnum.IFILTER_UNREGISTERED:
                    m_ErrorCode = PropertyReindexError.ErrorCode.NoIFilterRegistered;
                    break;
                case Connectivity.ContentSourceProperties.Currency.ResultEnum.IFILTER_ERROR:
                    m_ErrorCode = PropertyReindexError.ErrorCode.IFilterError;
                    break;
                case Connectivity.ContentSourceProperties.Currency.ResultEnum.FILE_READ_ERROR:
                    m_ErrorCode = PropertyReindexError.ErrorCode.FileError;
                    break;
                default:
                    m_ErrorCode = PropertyReindexError.ErrorCode.IFilterError;
                    break;
            }
            // File id, name, folder id and vault path are copied unchanged, whatever the error
            // code.
            m_FileId = svrError.FileId;
            m_FileName = svrError.FileName;
            m_FolderId = svrError.FolderId;
            m_VaultPath = svrError.VaultPath;
        }

        /// <summary>
        /// Needs a non-null list. An empty list gives null, and every entry must be the server
        /// PropertyReindexError type or the cast throws InvalidCastException.
        /// </summary>
        public static PropertyReindexError[] ToArray(ArrayList svrErrorList)
        {
            if (svrErrorList.Count == 0)
            {
                return null;
            }

            PropertyReindexError[] errors = new PropertyReindexError[svrErrorList.Count];
            for (int i = 0; i < svrErrorList.Count; i++)
            {
                errors[i] = new PropertyReindexError((Connectivity.Document.BusinessLogic.PropertyReindexError)svrErrorList[i]);
            }

            return errors;
        }
    }
}
