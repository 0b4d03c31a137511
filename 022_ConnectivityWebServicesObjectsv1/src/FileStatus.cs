/*
 * File status values with explicit numbers; Unknown is 0 and so the default.
 */
namespace Connectivity.Web.Services.Objects.v18
{
    public enum FileStatus
    {
	    Unknown = 0,
	    NeedsUpdating = 1,
	    UpToDate = 2,
    }
}
