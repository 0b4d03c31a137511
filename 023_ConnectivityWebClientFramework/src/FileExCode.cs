namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Exception code of file operation
    /// </summary>
    public enum FileExCode
    {
        /// <summary>
        /// File can not be read
        /// </summary>
        FILE_CANNOT_READ=12001,

        /// <summary>
        /// File search condition can not be read
        /// </summary>
        FILE_SEARCHCONDITION_CANNOT_READ=12002,

        /// <summary>
        /// File search type can not be read
        /// </summary>
        FILE_SEARCHTYPE_CANNOT_READ=12003,

        /// <summary>
        /// Do not have file access permission
        /// </summary>
        FILE_NOACCESS=12004,

        /// <summary>
        /// Folder can not be read
        /// </summary>
        FOLDER_CANNOT_READ = 12006,

        /// <summary>
        /// File can not be found
        /// </summary>
        FILE_NOT_FOUND = 12010,
        /// <summary>
        /// File properties can not be read
        /// </summary>
        FILE_PROPERTIES_CANNOT_READ = 12020,

        /// <summary>
        /// No File pagination info to read.
        /// Developer should test if there is pagination info for file before read it.
        /// </summary>
        FILE_PAGE_INFO_LOST=12030,

        /// <summary>
        /// File attachment can not be read
        /// </summary>
        FILE_ATTACHMENT_CANNOT_READ = 12031,
        /// <summary>
        /// File folder can not be gotten
        /// </summary>
        FILE_FOLDER_CANNOT_GET=12032
    }
}
