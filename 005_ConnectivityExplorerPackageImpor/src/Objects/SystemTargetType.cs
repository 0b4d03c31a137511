using Connectivity.Explorer.Package.ImportExport.Util;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    /// <summary>
    /// IMPORT is 0, so default(SystemTargetType) reads as IMPORT.
    /// </summary>
    public enum SystemTargetType : int
    {
        IMPORT = 0,
        EXPORT = 1,
        BOTH_IMPORT_EXPORT = 2,
        // The results page reads an ImportItemsWizard for this type, and the import results page is made with IMPORT.
        ExportImportSystem = IMPORT
    }

}
