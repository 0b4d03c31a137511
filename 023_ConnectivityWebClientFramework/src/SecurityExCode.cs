namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The exception code of web client security
    /// </summary>
    public enum SecurityExCode
    {
        /// <summary>
        /// Invalid username or password
        /// </summary>
        SECURITY_INVALID_USER_PASSWORD = 301,

        /// <summary>
        /// Permission denied
        /// </summary>
        SECURITY_PERMISSION_DENIED = 303,

        /// <summary>
        /// 11007 Remote name cannot be resolved
        /// </summary>
        SECURITY_REMOTE_NAME_CANNOT_RESOLVED = 11007,

        /// <summary>
        /// 11008 There is no knowledge vault in the server
        /// </summary>
        SECURITY_NO_KNOWLEDGEVAULT_IN_SERVER = 11008,

        /// <summary>
        /// 11009 No permission to read item
        /// </summary>
        SECURITY_NO_PERMISSION_ITEMREAD = 11009,

        /// <summary>
        /// 11010 Can not read the data permission element correctly
        /// </summary>
        SECURITY_CANNOT_READ_PERMISSION = 11010,

        /// <summary>
        /// 11011 Current KnowledgeVault is dated.
        /// </summary>
        SECURITY_KNOWLEDGEVAULT_OUT_OF_DATE = 11011,

        /// <summary>
        /// 11012 Can not parse elements from hostname
        /// </summary>
        SECURITY_HOSTNAME_CANNOT_PARSED = 11012,

        /// <summary>
        /// 11013 Invalid knowledge vault name
        /// </summary>
        SECURITY_INVALID_KNOWLEDGEVAULT_NAME = 11013,

        /// <summary>
        /// 11014 File is not available
        /// </summary>
        SECURITY_FILE_NOT_AVAILABLE = 11014,
        
        /// <summary>
        /// 11015 Item is not available
        /// </summary>
        SECURITY_ITEM_NOT_AVAILABLE = 11015,

        /// <summary>
        /// 11016 Element is not available
        /// </summary>
        SECURITY_ELLEMENT_NOT_AVAILABLE = 11016
    }
}
