/*
 * Declares the Kernel32 and wininet entry points, constants and structures used to enumerate and
 * delete Internet cache groups and entries, and converts between FILETIME and DateTime through the
 * Win32 SYSTEMTIME layout. The cache calls report failure through their return value and set the
 * last error, which callers read with Marshal.GetLastWin32Error and compare with the constants
 * declared here.
 */
namespace Connectivity.WebClient.Framework
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Win32Api utility
	/// </summary>
	public class Win32Api
	{
		public const uint NORMAL_CACHE_ENTRY   = 0x00000001;
		public const int CACHEGROUP_SEARCH_ALL = 0x0;
  	public const int CACHEGROUP_FLAG_FLUSHURL_ONDELETE = 0x2;
	
		/// <summary>
		/// Win32 error codes compared with Marshal.GetLastWin32Error after a failed cache call.
		/// </summary>
		public const int ERROR_FILE_NOT_FOUND = 0x2;
  	public const int ERROR_NO_MORE_ITEMS  = 0x103;
  	
  	///<summary> 
   	///Win32API stuct 
   	///</summary> 
		[StructLayout(LayoutKind.Sequential)]
		public class INTERNET_CACHE_ENTRY_INFOW 
		{
      		/// <summary>
      		/// Declared as a class with sequential layout so Marshal.PtrToStructure can build a new
      		/// instance from the buffer the find calls fill; field order must match the native
      		/// structure.
      		/// </summary>
      		public uint dwStructSize;
      		/// <summary>
      		/// The two string pointers are read as null-terminated UTF-16 strings.
      		/// </summary>
      		[MarshalAs(UnmanagedType.LPWStr)]
      		public String lpszSourceUrlName;
      		[MarshalAs(UnmanagedType.LPWStr)]
      		public String lpszLocalFileName;
        		
      		public uint CacheEntryType;
      		public uint dwUseCount;
      		public uint dwHitRate;
      		public uint dwSizeLow;
      		public uint dwSizeHigh;
      		public System.Runtime.InteropServices.ComTypes.FILETIME LastModifiedTime;
      		public System.Runtime.InteropServices.ComTypes.FILETIME ExpireTime;
      		public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
      		public System.Runtime.InteropServices.ComTypes.FILETIME LastSyncTime;
      		public IntPtr lpHeaderInfo;
      		public uint dwHeaderInfoSize;
      		public string lpszFileExtension;
      		public uint dwReserved;
   		}
   	

   		[StructLayout(LayoutKind.Sequential)] 
   		public struct SYSTEMTIME 
   		{ 
    		/// <summary>
    		/// Order follows the native SYSTEMTIME, with DayOfWeek before Day; reordering would
    		/// misread every field after Month.
    		/// </summary>
    		public short Year; 
    		public short Month; 
    		public short DayOfWeek; 
    		public short Day; 
    		public short Hour; 
    		public short Minute; 
    		public short Second; 
    		public short Milliseconds; 
      }
    
      
    	[DllImport("Kernel32.dll", CharSet=CharSet.Auto)]
    	public static extern Boolean FileTimeToSystemTime(
    		ref System.Runtime.InteropServices.ComTypes.FILETIME fileTime, 
    		ref SYSTEMTIME systemTime);
      
    	[DllImport("Kernel32.dll", CharSet=CharSet.Auto)]
    	public static extern Boolean SystemTimeToFileTime(
        [In] ref SYSTEMTIME systemTime, 
        out System.Runtime.InteropServices.ComTypes.FILETIME fileTime); 
  
    	/// <summary>
    	/// Exposed as ComparerFileTime; returns -1, 0 or 1 as the first time is earlier than, equal
    	/// to or later than the second.
    	/// </summary>
    	[DllImport("Kernel32.dll", EntryPoint = "CompareFileTime")]
    	public static extern int ComparerFileTime(
        [In] ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime1, 
        [In] ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime2); 

    	/// <summary>
    	/// Returns a find handle and writes the first group id into lpGroupId, or returns
    	/// IntPtr.Zero on failure with the last error set.
    	/// </summary>
    	[DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    	public static extern IntPtr FindFirstUrlCacheGroup( 
        int dwFlags, 
        int dwFilter, 
        IntPtr lpSearchCondition, 
        int dwSearchCondition, 
        ref long lpGroupId, 
        IntPtr lpReserved); 
  
    	[DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    	public static extern bool FindNextUrlCacheGroup( 
        IntPtr hFind,  
        ref long lpGroupId, 
        IntPtr lpReserved); 
     
    	[DllImport("wininet", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    	public static extern bool DeleteUrlCacheGroup(
        long GroupId,
				int dwFlags,
				IntPtr lpReserved );
  	
    	/// <summary>
    	/// Bound to the Unicode entry point; when the buffer is too small the call fails and writes
    	/// the needed size into the ref size, which tells the caller what to allocate.
    	/// </summary>
    	[DllImport("wininet", EntryPoint = "FindFirstUrlCacheEntryW", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    	public static extern IntPtr FindFirstUrlCacheEntry(
        [MarshalAs(UnmanagedType.LPTStr)] string lpszUrlSearchPattern,
        IntPtr lpFirstCacheEntryInfo,
        ref int lpdwFirstCacheEntryInfoBufferSize);
     
    	[DllImport("wininet", EntryPoint = "FindNextUrlCacheEntryW", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    	public static extern bool FindNextUrlCacheEntry(
        IntPtr hFind,
        IntPtr lpNextCacheEntryInfo,
        ref int lpdwNextCacheEntryInfoBufferSize);
  
    	/// <summary>
    	/// Removes one entry by its source URL; returns false with the last error set if it cannot.
    	/// </summary>
    	[DllImport("wininet", EntryPoint = "DeleteUrlCacheEntryW", SetLastError = true, CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
    	public static extern bool DeleteUrlCacheEntry(
        [MarshalAs(UnmanagedType.LPWStr)] string lpszUrlName);

      public static DateTime FileTimeToDateTime(System.Runtime.InteropServices.ComTypes.FILETIME filetime)
      {
      	SYSTEMTIME systemTime = new SYSTEMTIME();
      	
      	// If the conversion fails, systemTime stays zero and the DateTime constructor throws
      	// ArgumentOutOfRangeException. No time-zone conversion is made, and the result has Kind
      	// Unspecified.
      	FileTimeToSystemTime(ref filetime, ref systemTime);
      	return new DateTime(systemTime.Year, systemTime.Month, systemTime.Day, systemTime.Hour, systemTime.Minute, systemTime.Second, systemTime.Milliseconds);
      }
      
      public static System.Runtime.InteropServices.ComTypes.FILETIME DateTimeToFileTime(DateTime dateTime)
      {
      	// DayOfWeek stays zero, which SystemTimeToFileTime ignores; sub-millisecond ticks are
      	// dropped and Kind is not applied, so a local time is converted as given.
      	SYSTEMTIME systemTime = new SYSTEMTIME();
      	systemTime.Year = (short)dateTime.Year;
      	systemTime.Month = (short)dateTime.Month;
      	systemTime.Day = (short)dateTime.Day;
      	systemTime.Hour = (short)dateTime.Hour;
      	systemTime.Minute = (short)dateTime.Minute;
      	systemTime.Second = (short)dateTime.Second;
      	systemTime.Milliseconds = (short)dateTime.Millisecond;

				System.Runtime.InteropServices.ComTypes.FILETIME fileTime;		
      	SystemTimeToFileTime(ref systemTime, out fileTime);
				return fileTime;			      		
      }
	}  
}
