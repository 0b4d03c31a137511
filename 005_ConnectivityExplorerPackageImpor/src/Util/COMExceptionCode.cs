/*
 * Names three COM error codes by their fixed hexadecimal values.
 */
namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public enum COMExceptionCode : int
    {
		FileOpenError = 0x204,
		FileWriteError = 0x206,
		DWFFileVersionError = 0x217		
    }
}
