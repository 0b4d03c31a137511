/*
 * Lists resolution methods as fixed integer codes.
 */
using Autodesk.Connectivity.WebServices;
using Connectivity.Explorer.Package.ImportExport.Util;
using System.Windows.Forms;
using DevExpress.Utils;
namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public enum ResolutionMethod : int
    {
	    /// <summary>
	    /// Zero, so an unset field reads as None.
	    /// </summary>
	    None = 0,
	    Ignore = 1,
	    Overwrite = 2,
	    Create = 3,
        CanNotImport = 4     
    }
}
