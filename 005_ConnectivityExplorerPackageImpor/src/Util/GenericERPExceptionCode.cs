/*
 * Defines numeric error codes in blocks that start at 5000, 6000, 7000 and 8000. In the 6000, 7000
 * and 8000 blocks only the first member has an explicit value, and each later member is one more
 * than the member above it.
 */
namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public enum GenericERPExceptionCode : int
    {
        Not_Supported_Exception = 5000,
        To_Be_Implement = 5001,

        File_Content_Not_Match_File_Type_User_Specified = 6000,
        /// <summary>
        /// One more than the member above, so this is 6001,
        /// File_Format_Error_Empty_File_Or_No_Items is 6005 and ImportFileNotFound is 6014.
        /// </summary>
        File_Format_Error,
        File_Format_Error_Has_An_Empty_Line,
        File_Format_Error_Has_Not_Same_Count_Field_Every_Line,
        File_Format_Error_Has_Duplicate_Column,
        File_Format_Error_Empty_File_Or_No_Items,
        
        File_Name_Empty,
        Argument_Reference_Is_Null,
        Argument_Is_Empty,
        
        File_Not_Found,
        Directory_Not_Found,
        Unauthorized_Access,
        Path_Too_Long,
        ImportJobNotFound,
        ImportFileNotFound,

        ItemNumber_Format_Not_Following_Scheme_From_Server = 7000,
        /// <summary>
        /// Counts on from 7000, so ItemTitle_Format_Not_Following_Scheme_From_Server is 7005.
        /// </summary>
        ItemType_Format_Not_Following_Scheme_From_Server,
        ItemRevisionNumber_Format_Not_Following_Scheme_From_Server,
        ItemUOM_Format_Not_Following_Scheme_From_Server,
        ItemLifeCycleState_Format_Not_Following_Scheme_From_Server,
        ItemTitle_Format_Not_Following_Scheme_From_Server,

        Read_Configuration_Xml_File_Error_For_MSMQ = 8000,
        Read_Configuration_Xml_File_Error_For_Email,
        Read_Configuration_Xml_File_Error_For_None,
        Read_Configuration_Xml_File_Error_For_Other,
        
        /// <summary>
        /// Still in the 8000 block, so this is 8004 and UnSupportedMessagingSystemType is 8009; a
        /// member inserted inside a block shifts every value below it.
        /// </summary>
        InvalidMappingInfor,
        LoadMappingInforFailed,
        SaveMappingInforFailed,
        OldMappingFormatNotSupported,
        DisplaySummaryFailed,
        UnSupportedMessagingSystemType
      
        
    }
}
