/*
 * Defines two exception types whose messages come from resource strings chosen by an error code.
 * GenericERPException maps each GenericERPExceptionCode through an explicit switch to a named
 * Resource property; it can also take a plain message. COMException is declared in this namespace
 * and derives directly from Exception. It builds a resource key from the code's member name and
 * looks it up with ResourceUtil.GetString.
 */
using System;
using System.Text;
using Autodesk.Connectivity.WebServices;
using static Connectivity.Explorer.Package.ImportExport.Util.GeneralUtil;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public class GenericERPException : Exception
    {
        //Methods
        public GenericERPException() : base("Generic ERP Exception\n")
        {
        }

        /// <summary>
        /// ExceptionCodeToString resolves the message text once, at construction, so it stays fixed
        /// for the life of the exception.
        /// </summary>
        public GenericERPException(GenericERPExceptionCode code) : base(ExceptionCodeToString(code))
        {

        }

        /// <summary>
        /// Each listed code returns its own resource string. Any code without a case reaches the
        /// default and gets the same message as Not_Supported_Exception, so a new code needs its
        /// own case to get distinct text.
        /// </summary>
        public static string ExceptionCodeToString(GenericERPExceptionCode code)
        {
            switch (code)
            {
                case GenericERPExceptionCode.Not_Supported_Exception:
                    return Resource.Exception_NotSupportedException;
                case GenericERPExceptionCode.To_Be_Implement:
                    return Resource.Exception_ToBeImplement;
                case GenericERPExceptionCode.File_Content_Not_Match_File_Type_User_Specified:
                    return Resource.Exception_FileTypeMatch;
                case GenericERPExceptionCode.File_Format_Error:
                    return Resource.Exception_FileFormatError;
                case GenericERPExceptionCode.File_Format_Error_Has_An_Empty_Line:
                    return Resource.Exception_FileEmptyLine;
                case GenericERPExceptionCode.File_Format_Error_Has_Not_Same_Count_Field_Every_Line:
                    return Resource.Exception_FileColumnCountNotSame;
                case GenericERPExceptionCode.File_Format_Error_Has_Duplicate_Column:
                    return Resource.Exception_DuplicateColumnError;
                case GenericERPExceptionCode.File_Format_Error_Empty_File_Or_No_Items:
                    return Resource.Exception_FileNoItem;
                case GenericERPExceptionCode.File_Name_Empty:
                    return Resource.Exception_FileNameEmpty;
                case GenericERPExceptionCode.Argument_Reference_Is_Null:
                    return Resource.Exception_AtgumentReference;
                case GenericERPExceptionCode.Argument_Is_Empty:
                    return Resource.Exception_ArgumentEmpty;
                case GenericERPExceptionCode.Directory_Not_Found:
                    return Resource.Exception_DirectoryNotFound;
                case GenericERPExceptionCode.File_Not_Found:
                    return Resource.Exception_FileNotFound;
                case GenericERPExceptionCode.Unauthorized_Access:
                    return Resource.Exception_UnauthorizedAccess;
                case GenericERPExceptionCode.Path_Too_Long:
                    return Resource.Exception_PathTooLong;
                case GenericERPExceptionCode.ImportJobNotFound:
                    return Resource.Exception_ImportJobNotFound;
                case GenericERPExceptionCode.ItemNumber_Format_Not_Following_Scheme_From_Server:
                    return Resource.Exception_ItemNumberFormatConflict;
                case GenericERPExceptionCode.ItemType_Format_Not_Following_Scheme_From_Server:
                    return Resource.Exception_ItemTypeFormatConflict;
                case GenericERPExceptionCode.ItemRevisionNumber_Format_Not_Following_Scheme_From_Server:
                    return Resource.Exception_ItemRevisionNumberFormatConflict;
                case GenericERPExceptionCode.ItemUOM_Format_Not_Following_Scheme_From_Server:
                    return Resource.Exception_ItemUOMFormatConflict;
                case GenericERPExceptionCode.ItemLifeCycleState_Format_Not_Following_Scheme_From_Server:
                    return Resource.Exception_ItemLifeCycleFormatConflict;
                case GenericERPExceptionCode.ItemTitle_Format_Not_Following_Scheme_From_Server:
                    return Resource.Exception_ItemTitleFormatConflict;
                case GenericERPExceptionCode.Read_Configuration_Xml_File_Error_For_MSMQ:
                    return Resource.Exception_ReadXmlErrorMSMQ;
                case GenericERPExceptionCode.Read_Configuration_Xml_File_Error_For_Email:
                    return Resource.Exception_ReadXmlErrorEmail;
                case GenericERPExceptionCode.Read_Configuration_Xml_File_Error_For_None:
                    return Resource.Exception_ReadXmlErrorNone;
                case GenericERPExceptionCode.Read_Configuration_Xml_File_Error_For_Other:
                    return Resource.Exception_ReadXmlErrorOther;
                case GenericERPExceptionCode.InvalidMappingInfor:
                    return Resource.Exception_InvalidMappingInfor;
                case GenericERPExceptionCode.LoadMappingInforFailed:
                    return Resource.Exception_LoadMappingInforFailed;
                case GenericERPExceptionCode.SaveMappingInforFailed:
                    return Resource.Exception_SaveMappingInforFailed;
                case GenericERPExceptionCode.DisplaySummaryFailed:
                    return Resource.Exception_DisplaySummaryFailed;
                case GenericERPExceptionCode.UnSupportedMessagingSystemType:
                    return Resource.Exception_UnSupportedMessagingSystemType;
                case GenericERPExceptionCode.OldMappingFormatNotSupported:
                    return Resource.Exception_OldMappingFormatNotSupported;
                default:
                    return Resource.Exception_NotSupportedException;
            }
        }

        /// <summary>
        /// Takes the message text as given, for callers that already have a formatted message.
        /// </summary>
        public GenericERPException(string msg) : base(msg)
        {

        }
    }

    /// <summary>
    /// This is not the interop COMException from System.Runtime.InteropServices. Code inside this
    /// namespace that names COMException resolves to this type first.
    /// </summary>
    public class COMException : Exception
    {
        public COMException(string msg)
            : base(msg)
        {

        }

        public COMException(COMExceptionCode code)
            : base(ExceptionCodeToString(code))
        {

        }

        /// <summary>
        /// The key is "Exception_" followed by the enum member name, so a member named Foo looks up
        /// "Exception_Foo". A code value with no named member is formatted as its number, for
        /// example "Exception_7".
        /// </summary>
        public static string ExceptionCodeToString(COMExceptionCode code)
        {
            return ResourceUtil.GetString("Exception_" + code.ToString());
        }
    }
}
