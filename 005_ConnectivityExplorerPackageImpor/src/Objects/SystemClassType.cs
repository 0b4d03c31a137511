/*
 * Lists system classes as fixed integer codes; an unset value reads as MBS_GP, which is 0.
 */
using Connectivity.Explorer.Package.ImportExport.Util;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public enum SystemClassType : int
    {
	    MBS_GP = 0,
	    MBS_AXAPTA = 1,
	    SAP = 2,
        OTHER = 3    
    }
}
