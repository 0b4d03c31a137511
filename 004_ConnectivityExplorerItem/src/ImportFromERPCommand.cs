/*
 * Launches the import-items wizard when the ERP setting selects the "MSMQ DWF" mode. The
 * constructor reads the enableERP app setting, and OnUpdate shows the command only for that exact
 * value and only when an ItemMaster is the single navigation selection. OnExecute checks import
 * permissions and runs a six-page wizard over one shared ImportItemsWizard data model. If the
 * import summary then reports any items, it refreshes the item master view.
 */
using System;
using Connectivity.Explorer.Framework;

using Connectivity.Explorer.Package;
using Autodesk.DataManagement.Client.Framework.Forms;
using System.Windows.Forms;
using Connectivity.Explorer.Package.ImportExport.Forms;
using Connectivity.Explorer.Package.ImportExport.Objects;
using System.Configuration;

using Connectivity.Application.VaultBase;

using Connectivity.Explorer.Package.ImportExport;
using Connectivity.Proxies.Package;
using ImportExportResource = Connectivity.Explorer.Package.ImportExport.Resource;

namespace Connectivity.Explorer.Item
{
	[AssociatedObjectType(Type = typeof(Connectivity.Explorer.Item.ItemRevisionExplorerObject))]
	public class ImportFromERPCommand : ExplorerCommand
	{
        /// <summary>
        /// The setting is read once in the constructor, and OnUpdate compares against this stored
        /// value.
        /// </summary>
        string EnableERP;

        public ImportFromERPCommand()
        {
            EnableERP = ConfigurationManager.AppSettings["enableERP"]; 
        }

		public override void OnExecute(ExplorerCommandContext context)
		{
			try
			{
                // This check runs before any UI is built, so if it throws, the catch below reports
                // the error and the wizard never opens.
                PackageServiceMethods.CheckImportPermissions(ConnectionManager.Instance.Connection);

                ImportItemsWizard wizard = new ImportItemsWizard();
                
                // The summary is attached to the data model and typed as an import summary before
                // the dialog runs, and its FinalItemInfo is read after the dialog closes.
                wizard.WizardSummary = new Summary();
                wizard.WizardSummary.SummaryType = Summary.SummaryTypeEnum.ImportSummary;

                WizardDialog wiz = new WizardDialog();
                wiz.HelpKey = "ID_ImportERPGeneral.htm";
                wiz.DataModel = wizard;

                wiz.WizardName = ImportExportResource.WIZARD_Import_Title;

                // The pages are added in this sequence: source, file, job, mapping, preview, then
                // results.
                wiz.AddPage(ImportExportResource.ImportSpecifySourceStep, typeof(ImportSpecifySourceStep));
                wiz.AddPage(ImportExportResource.ImportSpecifyFileStep, typeof(ImportSpecifyFileStep));
                wiz.AddPage(ImportExportResource.ImportSpecifyJobStep,  typeof(ImportSpecifyJobStep));
                wiz.AddPage(ImportExportResource.ImportSpecifyMappingStep, typeof(ImportSpecifyMappingStep));
                wiz.AddPage(ImportExportResource.ImportPreviewResultsStep, typeof(ImportPreviewResultsStep));
                wiz.AddPage(ImportExportResource.ViewResultsStep, typeof(ViewImportResultsStep));

                wiz.ShowDialog();

                // A null summary, a null FinalItemInfo or an empty one skips the refresh.
                if (wizard.WizardSummary != null
                    && wizard.WizardSummary.FinalItemInfo != null
                    && wizard.WizardSummary.FinalItemInfo.Count > 0)
                {
                    // Only an item master view is refreshed; for any other active view, control is
                    // null and the refresh is skipped.
                    ItemMasterControl control = ExplorerApp.Application.ExplorerForm.ViewControl as ItemMasterControl;
                    if (control != null)
                    { 
                        control.Refresh();
                    }
                }
			}
			catch (Exception ex)
			{
				Library.ShowError(ex, null);
			}
		}

		public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
		{
			// The command starts hidden and disabled, and it stays that way unless the checks
			// below pass.
			commandState.Visible = false;
			commandState.Enabled = false;
            // This is an exact, case-sensitive string match, so a missing setting (null) or any
            // other value keeps the command hidden.
            if (EnableERP == "MSMQ DWF")
            {
                // The method returns with the command still hidden when there is no navigation set
                // or when GetSingleSelection finds no ItemMaster.
                if (context.NavSelectionSet == null 
                    || context.NavSelectionSet.GetSingleSelection(typeof(ItemMaster)) == null)
                    return;

                commandState.Visible = true;
                commandState.Enabled = true;
            }
		}

	}
}
