/*
 * Gives each restriction status a fixed integer code, from Unknown at 0 up to
 * AttachmentImportFailed at 17.
 */
using Connectivity.Explorer.Package.ImportExport.Util;
using System.Windows.Forms;
using DevExpress.Utils;
namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public enum RestrictionStatus : int
    {
	    Unknown = 0,
	    Ignore=1,
	    CanNotImport=2,
	    ItemNumber=3,
	    UoM=4,
	    ItemType=5,
	    Revision=6,
	    Title=7,
	    Description=8,
	    /// <summary>
	    /// None is 9, not zero, so an unset value reads as Unknown rather than None.
	    /// </summary>
	    None=9,
	    ExportPending = 10,
	    ExportWIP = 11,
	    ExportUnselected = 12,
	    ExportParentNotExported = 13,
	    ExportFatalError = 14,
		LoopReference = 15,
		ParentNotImport = 16,
		AttachmentImportFailed = 17
    }
}
