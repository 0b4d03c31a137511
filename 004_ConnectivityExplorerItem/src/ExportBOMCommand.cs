/*
 * Exports the bill of materials shown in an item form to an Excel or CSV file that the user
 * chooses. OnExecute finds the BOM control of the active EditCreateForm and passes it as
 * IExportable to Execute. Execute builds the save dialog, maps the chosen filter to a format and
 * calls ExportMgr. Excel is offered only when its COM ProgID resolves on the machine.
 */
namespace Connectivity.Explorer.Item
{
    using System;
    using System.Windows.Forms;
    using Connectivity.Application.VaultBase;
    using Connectivity.Common.BatchPlot;
    using Connectivity.Explorer.Document;
    using Connectivity.Explorer.Framework;
    using Connectivity.Services.Document;
    using Connectivity.Services.Item;
    using Autodesk.DataManagement.Client.Framework.Forms;

    /// <summary>
    /// Command that exports a bill of materials to Excel or CSV.
    /// </summary>
    public class ExportBOMCommand : ExplorerCommand
    {
        #region Members

        /// <summary>
        /// This ProgID is probed with Type.GetTypeFromProgID to detect whether Excel is installed.
        /// </summary>
        private const string m_strExcelAppName = "Excel.Application";
        private const string m_strExcelFilter = "Microsoft Excel (*.xls)|*.xls";
        private const string m_strCSVFilter = "Comma Separated Values (*.csv)|*.csv";
        private const string m_strFilterDelimiter = "|";
        #endregion

        #region Methods
        /// <summary>
        /// Defualt constructor.
        /// </summary>
        public ExportBOMCommand()
            : base()
        {
        }


        /// <summary>Exports the BOM of the item form whose toolbar runs the command.</summary>
        public override void OnExecute(ExplorerCommandContext context)
        {
            // The command only runs from an EditCreateForm control object; with any other active
            // control it does nothing.
            EditCreateForm.EditCreateFormControlObject form = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (form != null)
            {
                Execute(((EditCreateForm)form.Control).TabControl.BomControl);
            }
        }

        /// <summary>
        /// Executes exporting to excel
        /// </summary>
        /// <param name="exportable">Object that exposes interface IExportable</param>
        public void Execute(IExportable exportable)
        {
            try
            {
                bool isExcelInstalled = false;
                // prepare SaveFile dialog
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = Resource.IDS_EXPORT_DIALOG_TITLE;
                saveDialog.OverwritePrompt = false;
                // check, whether Excel is installed
                Type excel; try { excel = Type.GetTypeFromProgID(m_strExcelAppName); } catch (Exception) { excel = null; }
                // A lookup that fails or throws leaves excel null, so only the CSV filter is
                // offered.
                if (excel == null)
                {
                    saveDialog.Filter = m_strCSVFilter;
                }
                else
                {
                    isExcelInstalled = true;
                    saveDialog.Filter = Resource.IDS_EXCEL_FILTER + m_strFilterDelimiter +
                        Resource.IDS_CSV_FILTER;
                }

                // cancel export save operation
                if (saveDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // FilterIndex is one-based. Without Excel the only filter is CSV, so index 1 is
                // shifted to 2 and reaches the CSV case; with Excel, 1 means Excel and 2 means
                // CSV.
                int fileTypeIndex = saveDialog.FilterIndex;
                if (!isExcelInstalled)
                {
                    fileTypeIndex = fileTypeIndex + 1;
                }
                switch (fileTypeIndex)
                {
                    // export to Excel
                    case 1:
                        ExportMgr.ExportToExcel(saveDialog.FileName, exportable);
                        break;
                    // export to CSV
                    case 2:
                        ExportMgr.ExportToCSV(saveDialog.FileName, exportable);
                        break;
                }

            }
            catch (Exception)
            {
                // Any failure, including one from the dialog or the export itself, is reported
                // with ExportMgr's generic message and title rather than the exception text.
                Library.ShowError(ExportMgr.GetExceptionMessage(), ExportMgr.GetExceptionTitle());
            }

        }

        #endregion
    }
}
