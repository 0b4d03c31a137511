/*
 * Exports the selected item revisions through an import/export wizard. The constructor reads the
 * enableERP application setting once. The update handler always shows the command, but enables it
 * only when that setting equals "MSMQ DWF", item revisions are selected, and no revision edit or
 * advanced find during an edit is active. Execution first checks export permissions on the current
 * connection. It then collects the iteration IDs of the selected revisions, passes them to the
 * wizard data model and shows a five-page modal wizard. Any exception is reported in an error
 * dialog.
 */
using System;
using System.Collections.Generic;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Common;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Services.Document;
using System.Configuration;
using Connectivity.Explorer.Package.ImportExport.Forms;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Proxies.Package;
using ImportExportResource = Connectivity.Explorer.Package.ImportExport.Resource;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    public class ExportToERPCommand : ItemRevCommandBase
    {
        private string EnableERP;

        public ExportToERPCommand()
            : base()
        {
            // This is read once, when the command is constructed, so later changes to the setting
            // are not seen. A missing key gives null, which never matches in OnUpdate, so the
            // command stays disabled.
            EnableERP = ConfigurationManager.AppSettings["enableERP"];
        }




        #region ExplorerCommand Methods

        /// <summary>
        /// Collects the selected item revisions and opens the
        /// export wizard for them.
        /// </summary>
        /// <param name="context"></param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                // This runs before any selection is read. If it throws, the catch below shows the
                // error and no wizard opens.
                PackageServiceMethods.CheckExportPermissions(ConnectionManager.Instance.Connection);
                //Get the Item Revisions from the Multi Selection
                List<ItemRevisionExplorerObject> revList = GetItemRevsFromMultiSel(context, true, false,  true);

                // An empty selection ends execution silently, without a dialog.
                if (revList == null || revList.Count < 1)
                    return;
                List<long> UserSelectContent = new List<long>();
                foreach (ItemRevisionExplorerObject revObject in revList)
                {
                    // The wizard receives iteration IDs, one per selected revision in list order,
                    // rather than the explorer objects themselves.
                    UserSelectContent.Add(revObject.ItemRevision.IterationID);
                }

                ExportItemsWizard ercp = new ExportItemsWizard();
                ercp.UserSelectContent = UserSelectContent;
                ercp.WizardSummary = new Summary();
                ercp.WizardSummary.SummaryType = Summary.SummaryTypeEnum.ExportSummary;

                WizardDialog wiz = new WizardDialog();
                wiz.HelpKey = "ID_ExportERPGeneral.htm";

                wiz.DataModel = ercp;
                wiz.WizardName = Connectivity.Explorer.Package.ImportExport.Resource.WIZARD_Export_Title;
                wiz.ForceCreateNewPage = false;
                // The wizard shows its pages in the order they are added: items, target, file,
                // attributes, then results.
                wiz.AddPage(ImportExportResource.ExportSpecifyItemsStep, typeof(ExportSpecifyItemsStep));
                wiz.AddPage(ImportExportResource.ExportSpecifyTargetStep, typeof(ExportSpecifyTargetStep));
                wiz.AddPage(ImportExportResource.ExportSpecifyFileStep, typeof(ExportSpecifyFileStep));
                wiz.AddPage(ImportExportResource.ExportSpecifyAttributsStep, typeof(ExportSpecifyAttributsStep));
                wiz.AddPage(ImportExportResource.ViewResultsStep, typeof(ViewExportResultsStep));
                wiz.ShowDialog();

            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }

        }

        /// <summary>
        /// Enables the export command if the ERP export is configured,
        /// item revisions are selected and no revision is being edited.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="commandState"></param>
        public override void OnUpdate(ExplorerCommandContext context,
        ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = false;
            if (EnableERP == "MSMQ DWF")
            {
                List<ItemRevisionExplorerObject> revList = GetItemRevsFromMultiSel(context, false, false);
                if (revList == null || revList.Count < 1)
                    return;
                // Either the current selection or the view selection can qualify the command, so
                // the two checks are OR'd.
                bool enable = EnableMultiItemRev(context.CurrentSelectionSet);
                enable |= EnableMultiItemRev(context.ViewSelectionSet);

                // Even with a qualifying selection, the command stays disabled while a revision is
                // being edited or an advanced find runs during an edit.
                commandState.Enabled = enable && !IsEditingRev(context) && !IsAdvanceFindDuringEdit(context);
            }
        }

        #endregion

    }
}
