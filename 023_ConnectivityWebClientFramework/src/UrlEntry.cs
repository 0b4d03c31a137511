/*
 * Holds one wininet URL cache entry as managed values: its source URL, local file path and four
 * timestamps.
 */
namespace Connectivity.WebClient.Framework
{
	using System;

	public class UrlEntry
	{
		public string SourceUrlName
		{
		  get ; set ;
		}
		
		public string LocalFileName
		{
		  get ; set ;
		}
		
		public DateTime LastModifiedTime
		{
		  get ; set ;
		}
		
		public DateTime ExpireTime
		{
		  get ; set ;
		}
		
		public DateTime LastAccessTime
		{
		  get ; set ;
		}
		
		public DateTime LastSyncTime
		{
		  get ; set ;
		}
		
		public UrlEntry()
		{
		  
		}
		
		/// <summary>
		/// Converts each FILETIME through Win32Api.FileTimeToDateTime, which throws if a value
		/// cannot be converted; the parameterless constructor leaves nulls and DateTime.MinValue.
		/// </summary>
		public UrlEntry(Win32Api.INTERNET_CACHE_ENTRY_INFOW entryInfo)
		{
   		LastModifiedTime = Win32Api.FileTimeToDateTime(entryInfo.LastModifiedTime);
   		ExpireTime = Win32Api.FileTimeToDateTime(entryInfo.ExpireTime);
   		LastAccessTime = Win32Api.FileTimeToDateTime(entryInfo.LastAccessTime);
   		LastSyncTime = Win32Api.FileTimeToDateTime(entryInfo.LastSyncTime);
   		SourceUrlName = entryInfo.lpszSourceUrlName;
   		LocalFileName = entryInfo.lpszLocalFileName;
		}
	}
}
