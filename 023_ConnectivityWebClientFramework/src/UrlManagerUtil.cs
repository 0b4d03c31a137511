namespace Connectivity.WebClient.Framework
{
	using System;
	
	using System.Runtime.InteropServices;	
	
	/// <summary>
	/// Url manager utility
	/// </summary>
	public class UrlManagerUtil
	{
		[DllImport("wininet.dll", SetLastError = true)]
		private static extern bool FindCloseUrlCache(IntPtr hEnumHandle);

		/// <summary> 
 		/// Delete all cached group 
		/// </summary> 
		public static void DeleteCachedGroup()
		{
			long groupId = 0;
			IntPtr hFind = IntPtr.Zero;			
			bool ret = false;
				
			// The group id is filled by the first call and then advanced by FindNextUrlCacheGroup;
			// the flush flag also removes the URLs belonging to each group.
			hFind = Win32Api.FindFirstUrlCacheGroup(Win32Api.CACHEGROUP_SEARCH_ALL, 0, IntPtr.Zero, 0, ref groupId, IntPtr.Zero);					
			// Returns early when no handle came back: there is no group to step through.
			if (hFind == IntPtr.Zero) 
			{
					// Cache group has no found...
					return;
			}
			
			do 
			{
				// Delete a cache group
				ret = Win32Api.DeleteUrlCacheGroup(groupId, Win32Api.CACHEGROUP_FLAG_FLUSHURL_ONDELETE, IntPtr.Zero);	    	
				
				// When deletion fails with file not found, the search moves on to the next group;
				// a successful delete repeats with the same id.
				if ((!ret) && (Marshal.GetLastWin32Error() == Win32Api.ERROR_FILE_NOT_FOUND))
				{
				    ret = Win32Api.FindNextUrlCacheGroup(hFind, ref groupId, IntPtr.Zero);
				}			
			}
			while (ret || ((Marshal.GetLastWin32Error() != Win32Api.ERROR_NO_MORE_ITEMS) && (Marshal.GetLastWin32Error() != Win32Api.ERROR_FILE_NOT_FOUND)));
			if (hFind != IntPtr.Zero)
			{
				FindCloseUrlCache(hFind);
			}						
		}
		
		/// <summary> 
 		/// Delete the specified cache entry by url header. For example, the file content cache header is FileAccess.axd;
		/// the thumbnail cache header is PropsectusManage.axd
 		/// </summary> 
		/// <param name="urlHeader">url header</param> 
		public static void DeleteCachedUrl(string urlHeader)
		{
			int size = 0;
			int newSize = 0;
			IntPtr buffer = IntPtr.Zero;
			IntPtr hFind = IntPtr.Zero;
			Win32Api.INTERNET_CACHE_ENTRY_INFOW ice;
			bool ret = false;
			
			// The first call passes no buffer so the required size is written into size; the entry
			// itself is then read with a buffer of that size.
			hFind = Win32Api.FindFirstUrlCacheEntry(null, IntPtr.Zero, ref size);
			if ((hFind == IntPtr.Zero) && (Marshal.GetLastWin32Error() == Win32Api.ERROR_NO_MORE_ITEMS)) 
			{
				// Cache group has no found...
				return ;
			}		
			
			// Allocate buffer
			newSize = size;
			buffer = Marshal.AllocHGlobal(newSize);
			
			// The search restarts with the sized buffer, so the first entry is read from this
			// second handle.
			if (hFind != IntPtr.Zero)
			{
				FindCloseUrlCache(hFind);
			}
			hFind = Win32Api.FindFirstUrlCacheEntry(null, buffer, ref size);
   		do 
   		{
     		ice = (Win32Api.INTERNET_CACHE_ENTRY_INFOW)Marshal.PtrToStructure(buffer, typeof(Win32Api.INTERNET_CACHE_ENTRY_INFOW));
    		// size is reset before each next call, because the API overwrites it with the size it
    		// needs.
    		size = newSize;
    		// 1.Only delete the specified url
    		if (ice.lpszSourceUrlName.Contains(urlHeader))
    		{
    		    ret = Win32Api.DeleteUrlCacheEntry(ice.lpszSourceUrlName);
    		}
    		else
    		{
    		    ret = false;
    		}
   		  			
   		// 2.Reset search loop
			if (!ret)
			{
				ret = Win32Api.FindNextUrlCacheEntry(hFind, buffer, ref size);
			}
			
			// 3.New buffer need?
			if ((!ret) && (Marshal.GetLastWin32Error() == Win32Api.ERROR_NO_MORE_ITEMS))
			{
			    break;
			}
			
			// When the next entry is larger than the buffer, the buffer grows to the reported size
			// and the same entry is fetched again.
			if ((!ret)&&(size > newSize))
			{
			    newSize = size;
			    buffer = Marshal.ReAllocHGlobal(buffer, (IntPtr)newSize);
			    ret = Win32Api.FindNextUrlCacheEntry(hFind, buffer, ref size);
			}
		} while (true);

		if (hFind != IntPtr.Zero)
		{
			FindCloseUrlCache(hFind);
		}

		// The buffer is freed only after a normal exit of the loop; an exception inside the loop
		// leaves it allocated.
		Marshal.FreeHGlobal(buffer);						
		}
	}	
}
