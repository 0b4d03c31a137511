/*
 * Lists the messaging system kinds as fixed integer codes.
 */
using Connectivity.Explorer.Package.ImportExport.Util;
using System.Windows.Forms;
using DevExpress.Utils;


namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public enum MessagingSystemType : int
    {
	    MSMQ = 0,
	    FILE_BASED = 1,
	    TCP_IP = 2,
        BIZ_TALK = 3,
        /// <summary>
        /// NONE is 4, so a default or zeroed value reads as MSMQ, not NONE.
        /// </summary>
        NONE = 4,
        FUSION_DB_BASED = 5
    }
}
