/*
 * Specializes the shared results wizard step for import by passing SystemTargetType.IMPORT to the
 * ViewResultsStep base. The overload taking a wizard chains to the parameterless constructor
 * first, so the base is set up before Wizard is assigned.
 */
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using VDF = Autodesk.DataManagement.Client.Framework;

using ACET = Autodesk.Connectivity.WebServices;
using DX = DevExpress.XtraTreeList;
using EXP = Connectivity.Explorer.Framework;
using IE = Connectivity.Explorer.Package.ImportExport;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    public class ViewImportResultsStep : ViewResultsStep
    {
        #region //============CONSTRUCTOR===========//
        public ViewImportResultsStep()
            : base(SystemTargetType.IMPORT)
        {
            
        }
        public ViewImportResultsStep(EXP.WizardDialog wizard) : this() { Wizard = wizard; }
        #endregion
    }
}
