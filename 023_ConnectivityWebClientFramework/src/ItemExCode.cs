namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Exception code of item operation
    /// </summary>
    public enum ItemExCode
    {
        /// <summary>
        /// Item can not be read
        /// </summary>
        ITEM_CANNOT_READ=13001,
        /// <summary>
        /// Item search condition can not be read
        /// </summary>
        ITEM_SEARCHCONDITION_CANNOT_READ=13002,
        /// <summary>
        /// Item search type can not be read
        /// </summary>
        ITEM_SEARCHTYPE_CANNOT_READ=13003,
        /// <summary>
        /// Get bom info error
        /// </summary>
        ITEM_GET_BOM_INFO_ERROR = 13004,
        /// <summary>
        /// Get reference info error
        /// </summary>
        ITEM_GET_WHEREUSED_INFO_ERROR = 13005,
        /// <summary>
        /// Item information can not be found
        /// </summary>
        ITEM_NOT_FOUND = 13006,
        /// <summary>
        /// Item bom can not be read
        /// </summary>
        ITEM_BOM_CANNOT_READ=13011,
        /// <summary>
        /// Item bom revision can not be found
        /// </summary>
        ITEM_BOM_REVISION_NOT_FOUND=13012,
        /// <summary>
        /// Item filelinks can not be read
        /// </summary>
        ITEM_FILELINKS_CANNOT_READ = 13018,
        /// <summary>
        /// Item properties can not be read
        /// </summary>
        ITEM_PROPERTIES_CANNOT_READ = 13020,
        /// <summary>
        /// No Item pagination info to read.
        /// Developer should test if there is pagination info for Item  before read it.
        /// </summary>
        ITEM_PAGE_INFO_LOST=13030,
        /// <summary>
        /// Item attachment can not be read
        /// </summary>
        ITEM_ATTACHMENT_CANNOT_READ = 13031,
        /// <summary>
        /// Can not get the work space param
        /// </summary>
        ITEM_WMPARAM_CANNOT_GET = 13032,
        /// <summary>
        /// Can not get the Item types
        /// </summary>
        ITEM_TYPES_CANNOT_GET = 13033,
        /// <summary>
        /// Can not get the life cycles
        /// </summary>
        ITEM_LIFECYCLES_CANNOT_GET = 13034
    }
}
