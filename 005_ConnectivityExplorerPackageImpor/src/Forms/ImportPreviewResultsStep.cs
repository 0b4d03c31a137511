/*
 * Shows a wizard page that loads items and their bill of materials from the selected data system,
 * either a selected import job or an uploaded file, and lists them in a tree with conflict and
 * resolution columns. On Load, ShowStep locks the buttons and builds the columns, then runs
 * LoadDataForPreview inside a modal progress dialog before filling the tree and setting button
 * states through UpdateStepView. The item list and BOM tree live on the shared ImportItemsWizard
 * data model; BOM nodes point at items by index into that list, and entry 0 of the list is never
 * shown as a row. Double-clicking a row opens a resolution dialog whose result is merged back, and
 * the check box sets conflicting items and their BOM children to Ignore, saving the earlier
 * methods so that unchecking can restore them. Next commits through ValidateStep, and cancelling
 * or closing the wizard before Next or Back tells the model to remove temporary items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Autodesk.DataManagement.Client.Framework.Forms;

using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Explorer.Package.ImportExport.Server;

using Connectivity.Explorer.Framework;
using Connectivity.Common;
using Connectivity.Services.Item;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.Utils.Drawing;


namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// Implements WizardDialog.IPage, so the wizard calls OnNextButtonPressed or
    /// OnBackButtonPressed when the user leaves this page.
    /// </summary>
    public class ImportPreviewResultsStep : UserControl, WizardDialog.IPage
    {

        #region constants
        /// <summary>
        /// These indexes match the order in which InitTreeListView adds the columns with AddField;
        /// GetToolTipText compares the hovered column's AbsoluteIndex against them.
        /// </summary>
        private const int TREE_COLUMN_ITEMNUMBER = 0;
        private const int TREE_COLUMN_TITLE = 1;
        private const int TREE_COLUMN_CONFLICT = 2;
        private const int TREE_COLUMN_RESOLUTION = 3;
        #endregion

        private Label m_importPreviewResultsTitleLabel;
        private Label m_importPreviewResultsDesLabel;
        private Label m_importspecifyFileNextLabel;
        private TreeList m_importPreviewResultsTreeList;
        private CheckBox m_importPreviewResultsCheckBox;
        private System.Windows.Forms.ToolTip m_importPreviewResultsToolTip;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Last node and column whose text was given to the tooltip; MouseMove resets the tooltip
        /// only when the hovered cell changes.
        /// </summary>
        private TreeListNode m_prevToolTipNode;
        private TreeListColumn m_prevToolTipColumn;
        /// <summary>
        /// Shared wizard state, holding the item list, the BOM root, the selected system, job and
        /// mapping; it is read again at Load.
        /// </summary>
        private ImportItemsWizard m_importDataModel;
        private WizardDialog m_wizard;
        /// <summary>
        /// Result of the last ConflictResolutionForm; its items replace list entries with the same
        /// Number in UpdateDataForPreview.
        /// </summary>
        private PkgItemsAndBOM m_updateInfo;
        private Label m_lblWaitMessage;
        /// <summary>
        /// Display text for each ResolutionMethod, loaded from resources in InitTreeListView; until
        /// that runs they are null, so rows built earlier would show empty resolution cells.
        /// </summary>
        private string m_resolutionMethodCreate;
        private string m_resolutionMethodOverWrite;
        private string m_resolutionMethodIgnore;
        private string m_resolutionMethodCanNotImport;
        private string m_resolutionMethodNone;
        /// <summary>
        /// Tooltip texts for the conflict column, chosen in GetToolTipText by which validity flags
        /// fail.
        /// </summary>
        private string m_conflictDescriptionDuplicateNumber;
        private string m_conflictDescriptionInvalidUoM;
        private string m_conflictDescriptionInvalidType;
        private string m_conflictDescriptionInvalidRevision;
        private string m_conflictDescriptionRevisionNotGE;
        private string m_conflictDescriptionParentPrevent;
        private string m_conflictDescriptionOthers;
        private string m_columnNameItemNumber;
        private string m_columnNameTitle;
        private string m_columnNameConflict;
        private string m_columnNameResolution;
        /// <summary>
        /// Labels used in the four-line tooltip of the item number column.
        /// </summary>
        private string m_itemPropertyNameItemNumber;
        private string m_itemPropertyNameTitle;
        private string m_itemPropertyNameUoM;
        private string m_itemPropertyNameType;

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist before any handlers
        /// or fonts are applied to them.
        /// </summary>
        public ImportPreviewResultsStep(WizardDialog wizard) : this()
        {
            m_wizard = wizard;
            // The "as" cast leaves the model null when the wizard's DataModel is of another type;
            // Load checks it again and then stops.
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
            if (m_wizard != null)
            {
                // The Cancel button and closing the form both go to the same cleanup handler, so
                // temporary items are dealt with either way until Next or Back removes these
                // subscriptions.
                m_wizard.Cancelling += new System.ComponentModel.CancelEventHandler(m_wizard_Cancelling);

                ((Form)m_wizard).Closing += new System.ComponentModel.CancelEventHandler(m_wizard_Cancelling);
            }

            LookAndFeel.SetAppearanceFont(m_importPreviewResultsTreeList.Appearance);
        }

        /// <summary>
        /// Sets the model's removal flag and then calls ProcessTempItems; the CancelEventArgs are
        /// left untouched, so the cancel or close still goes ahead.
        /// </summary>
        void m_wizard_Cancelling(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_importDataModel.m_removeTempItems = true;
            m_importDataModel.ProcessTempItems();
        }

        /// <summary>
        /// Items set to Ignore by the check box, keyed by item number; if a number is repeated,
        /// only its first item is kept.
        /// </summary>
        private Dictionary<string, ItemInfo> m_htbNumberToBeIgnoredItemInfo = new Dictionary<string, ItemInfo>();
        /// <summary>
        /// Resolution method each item had before bulk ignore, plus methods chosen in the
        /// resolution dialog, keyed by item number; unchecking the box restores from here.
        /// </summary>
        private Dictionary<string, ResolutionMethod> m_htbNumberToResolutionMethod = new Dictionary<string, ResolutionMethod>();
        /// <summary>
        /// True until the user leaves through Next or Back; while true, the Layout handler does
        /// nothing, so it cannot overwrite button states set by the load in progress.
        /// </summary>
        private bool m_justCreatedPage = true;
        public ImportPreviewResultsStep()
        {
            InitializeComponent();

            // Load drives the data fetch; Layout only refreshes text and button states after the
            // page has been left once.
            this.Load += new System.EventHandler(this.ImportPreviewResultsStep_Load);
            Layout += new LayoutEventHandler(ImportPreviewResultsStep_Layout);
            LookAndFeel.SetAppearanceFont(m_importPreviewResultsTreeList.Appearance);

            // Right-clicking the tree shows the shared generic tree context menu.
            m_importPreviewResultsTreeList.MouseUp += new MouseEventHandler(Connectivity.Explorer.Framework.TreeContextMenuUtils.ShowGenericTreeContextMenu);
        }

        void ImportPreviewResultsStep_Layout(object sender, LayoutEventArgs e)
        {
            // Once the page has been left, any layout pass puts the Next button's text back to
            // Import and recomputes the button and check box states from the current model.
            if (!m_justCreatedPage)
            {
                m_wizard.NextButtonStyle.Text = Resource.Button_Import;
                UpdateStepView();
            }
        }

        /// <summary>
        /// Reads the data model again at Load time; if it is missing, the page stays empty and no
        /// data is fetched.
        /// </summary>
        private void ImportPreviewResultsStep_Load(object sender, System.EventArgs e)
        {
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
            if (m_importDataModel == null)
            {
                return;
            }

            // The tree is read-only, and resolutions change only through the double-click dialog
            // or the check box.
            m_importPreviewResultsTreeList.OptionsBehavior.Editable = false;
            m_importPreviewResultsTreeList.Appearance.FocusedRow.BackColor = SystemColors.ActiveCaption;
            m_importPreviewResultsTreeList.Appearance.FocusedRow.ForeColor = SystemColors.ActiveCaptionText;

            // The title is made bold from the system icon title font; if that font is unavailable,
            // the designer font stays.
            Font titleFont = Connectivity.Common.SystemFonts.IconTitleFont;

            if (titleFont != null)
            {
                m_importPreviewResultsTitleLabel.Font = FontUtils.CreateDerivativeFont(titleFont, titleFont.Style | FontStyle.Bold);
            }

            // Starts the load here rather than in the constructor, so that the progress dialog
            // opens once the page is shown.
            ShowStep();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies their localized layout and text from the resource file,
        /// and wires the tree and check box events; both constructors go through here before any
        /// control is used.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPreviewResultsStep));
            this.m_importPreviewResultsTitleLabel = new System.Windows.Forms.Label();
            this.m_importPreviewResultsDesLabel = new System.Windows.Forms.Label();
            this.m_importPreviewResultsTreeList = new DevExpress.XtraTreeList.TreeList();
            this.m_importPreviewResultsCheckBox = new System.Windows.Forms.CheckBox();
            this.m_importspecifyFileNextLabel = new System.Windows.Forms.Label();
            this.m_importPreviewResultsToolTip = new System.Windows.Forms.ToolTip();
            this.m_lblWaitMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_importPreviewResultsTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_importPreviewResultsTitleLabel
            // 
            resources.ApplyResources(this.m_importPreviewResultsTitleLabel, "m_importPreviewResultsTitleLabel");
            this.m_importPreviewResultsTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importPreviewResultsTitleLabel.Name = "m_importPreviewResultsTitleLabel";
            // 
            // m_importPreviewResultsDesLabel
            // 
            resources.ApplyResources(this.m_importPreviewResultsDesLabel, "m_importPreviewResultsDesLabel");
            this.m_importPreviewResultsDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importPreviewResultsDesLabel.Name = "m_importPreviewResultsDesLabel";
            // 
            // m_importPreviewResultsTreeList
            // 
            resources.ApplyResources(this.m_importPreviewResultsTreeList, "m_importPreviewResultsTreeList");
            this.m_importPreviewResultsTreeList.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("m_importPreviewResultsTreeList.Appearance.FocusedRow.BackColor")));
            this.m_importPreviewResultsTreeList.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("m_importPreviewResultsTreeList.Appearance.FocusedRow.ForeColor")));
            this.m_importPreviewResultsTreeList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_importPreviewResultsTreeList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_importPreviewResultsTreeList.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("m_importPreviewResultsTreeList.Appearance.HideSelectionRow.BackColor")));
            this.m_importPreviewResultsTreeList.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("m_importPreviewResultsTreeList.Appearance.HideSelectionRow.ForeColor")));
            this.m_importPreviewResultsTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_importPreviewResultsTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.m_importPreviewResultsTreeList.Name = "m_importPreviewResultsTreeList";
            this.m_importPreviewResultsTreeList.Tag = "Yes";
            this.m_importPreviewResultsTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.m_importPreviewResultsTreeList_PopupMenuShowing);

            this.m_importPreviewResultsTreeList.DoubleClick += new System.EventHandler(this.m_importPreviewResultsTreeList_DoubleClick);
            this.m_importPreviewResultsTreeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_importPreviewResultsTreeList_MouseMove);
            // 
            // m_importPreviewResultsCheckBox
            // 
            resources.ApplyResources(this.m_importPreviewResultsCheckBox, "m_importPreviewResultsCheckBox");
            this.m_importPreviewResultsCheckBox.Name = "m_importPreviewResultsCheckBox";
            this.m_importPreviewResultsCheckBox.CheckedChanged += new System.EventHandler(this.m_importPreviewResultsCheckBox_CheckedChanged);
            // 
            // m_importspecifyFileNextLabel
            // 
            resources.ApplyResources(this.m_importspecifyFileNextLabel, "m_importspecifyFileNextLabel");
            this.m_importspecifyFileNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importspecifyFileNextLabel.Name = "m_importspecifyFileNextLabel";
            // 
            // m_lblWaitMessage
            // 
            resources.ApplyResources(this.m_lblWaitMessage, "m_lblWaitMessage");
            this.m_lblWaitMessage.BackColor = System.Drawing.SystemColors.Window;
            this.m_lblWaitMessage.Name = "m_lblWaitMessage";

            this.Controls.Add(m_lblWaitMessage);
            this.Controls.Add(m_importPreviewResultsCheckBox);
            this.Controls.Add(m_importPreviewResultsTreeList);
            this.Controls.Add(m_importPreviewResultsDesLabel);
            this.Controls.Add(m_importPreviewResultsTitleLabel);

            this.Controls.Add(m_importspecifyFileNextLabel);

            this.MinimumSize = new System.Drawing.Size(413, 388);
            this.Name = "ImportPreviewResultsStep";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.m_importPreviewResultsTreeList)).EndInit();
            this.ResumeLayout(false);

        }

        #region private member methods
        /// <summary>
        /// Runs DeleteCommittedItems inside a modal progress dialog that cannot be cancelled;
        /// ValidateStep calls this when a failed commit is not retried.
        /// </summary>
        private void ProcessCommittedItems()
        {
            ImportExportItemsData importExportItemsData = new ImportExportItemsData();
            importExportItemsData.Exception = null;
            // ShowDialog blocks until the DoWork handler has finished, and the using block
            // disposes the dialog afterwards.
            using (CommonProgressDlg dlg = new CommonProgressDlg(Resource.ProgressBarTitle, Resource.ProgressBar_SetMessage_DELETING, true))
            {
                dlg.AllowCancel = false;

                importExportItemsData.ProgressBarReporter = dlg;
                dlg.DoWork += new System.ComponentModel.DoWorkEventHandler(DeleteCommittedItems);
                dlg.Argument = importExportItemsData;

                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Gives every item in the list a fresh ResolutionInfo set to Ignore, dropping any earlier
        /// resolution, and sends the whole list to ERP.UpdateItemsAndBOM with a null BOM argument.
        /// </summary>
        private void DeleteCommittedItems(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ImportExportItemsData data = e.Argument as ImportExportItemsData;

            // The dialog must pass the data object with its reporter as Argument; otherwise the
            // work is cancelled without doing anything.
            if (data == null || data.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }

            if (m_importDataModel.ItemInfoList != null && m_importDataModel.ItemInfoList.Count > 0)
            {
                foreach (ItemInfo itemInfo in m_importDataModel.ItemInfoList)
                {
                    itemInfo.Resolution = new ResolutionInfo();
                    itemInfo.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                }

                // Exceptions from the update are caught here and not reported, so the progress
                // dialog always closes.
                try
                {
                    ERP.UpdateItemsAndBOM(m_importDataModel.ItemInfoList, null);
                }
                catch { }
            }
        }
        /// <summary>
        /// Loads the page in order: UpdateUI locks the buttons and shows the wait label,
        /// InitTreeListView builds the columns and loads the display strings, and then
        /// LoadDataForPreview fetches data inside a progress dialog. On a load error, the model and
        /// tree are cleared and a Retry/Cancel prompt appears; Retry calls ShowStep again from the
        /// start, while Cancel leaves the empty page with Back and Next enabled.
        /// </summary>
        private void ShowStep()
        {
            try
            {
                UpdateUI();

                InitTreeListView();
            }
            catch (System.Exception ex)
            {
                Library.ShowError(ex.Message, null);
            }

            ImportExportItemsData importExportItemsData = new ImportExportItemsData();
            importExportItemsData.Exception = null;
            using (CommonProgressDlg dlg = new CommonProgressDlg(Resource.ProgressBarTitle, Resource.ProgressBar_SetMessage_CREATING, true))
            {
                dlg.AllowCancel = false;

                importExportItemsData.ProgressBarReporter = dlg;
                dlg.DoWork += new System.ComponentModel.DoWorkEventHandler(LoadDataForPreview);
                dlg.Argument = importExportItemsData;

                dlg.ShowDialog();
            }

            // LoadDataForPreview runs as the dialog's DoWork handler, so it reports failure
            // through this field instead of throwing.
            if (importExportItemsData.Exception != null)
            {
                // Clearing the model and tree first makes sure that no rows from an earlier load
                // stay visible behind the error prompt.
                ClearItemInfoAndBOMItemInfo();
                ClearTreeListView();

                UpdateStepView();

                if (Library.ShowMessage(importExportItemsData.Exception.Message, null, Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.RetryCancel) == DialogResult.Retry)
                {
                    ShowStep();
                }
            }
            else
            {
                ShowTreeListView();

                UpdateStepView();
            }
        }

        /// <summary>
        /// Empties the existing list object in place and replaces the BOM with an empty root; the
        /// item count is then 0, so ShowTreeListView and UpdateStepView treat the page as having
        /// nothing to show.
        /// </summary>
        private void ClearItemInfoAndBOMItemInfo()
        {
            if (m_importDataModel.ItemInfoList != null)
            {
                m_importDataModel.ItemInfoList.Clear();
            }

            m_importDataModel.BOMItemInfo = new BOMItemInfo();
        }

        private void ClearTreeListView()
        {
            if (m_importPreviewResultsTreeList != null)
            {
                m_importPreviewResultsTreeList.ClearNodes();
            }
        }

        /// <summary>
        /// Sets the results page as the next page first, so the wizard moves on whatever the
        /// outcome, and then commits in a progress dialog. If the commit fails, Retry calls
        /// ValidateStep again. Cancel marks every item Ignore through ProcessCommittedItems and
        /// sets the restriction status of every node below the BOM root to Unknown.
        /// </summary>
        private void ValidateStep()
        {
            m_wizard.SetNextPage(Resource.ViewResultsStep);

            try
            {
                ImportExportItemsData importExportItemsData = new ImportExportItemsData();
                importExportItemsData.Exception = null;
                using (CommonProgressDlg dlg = new CommonProgressDlg(Resource.ProgressBarTitle, Resource.ProgressBar_SetMessage_COMMITED, true))
                {
                    dlg.AllowCancel = false;

                    importExportItemsData.ProgressBarReporter = dlg;
                    dlg.DoWork += new System.ComponentModel.DoWorkEventHandler(CommitItemsAndBOM);
                    dlg.Argument = importExportItemsData;

                    dlg.ShowDialog();
                }

                // CommitItemsAndBOM stores its exception here instead of throwing, because it runs
                // inside the dialog's DoWork.
                if (importExportItemsData.Exception != null)
                {
                    if (Library.ShowMessage(importExportItemsData.Exception.Message, null, Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.RetryCancel) == DialogResult.Retry)
                    {
                        ValidateStep();
                    }
                    else
                    {
                        ProcessCommittedItems();
                        SetRestrictionStatusRecursively(m_importDataModel.BOMItemInfo, RestrictionStatus.Unknown);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Library.ShowError(ex, null);
            }
        }
        #endregion

        #region Update related methods
        /// <summary>
        /// Puts the wizard into a waiting state for the load: Back and Next are visible but
        /// disabled, Next reads Import, and the wait message is shown. If the check box was
        /// checked, clearing it raises CheckedChanged, which restores the saved resolution methods
        /// before the reload.
        /// </summary>
        private void UpdateUI()
        {

            m_wizard.BackButtonStyle.Visible = true;
            m_wizard.BackButtonStyle.Enabled = false;

            m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Enabled = false;
            m_wizard.NextButtonStyle.Text = Resource.Button_Import;

            m_wizard.CancelButtonStyle.Visible = true;

            m_lblWaitMessage.Text = Resource.WaitMessage_Text_WAIT;
            m_lblWaitMessage.Visible = true;

            m_importPreviewResultsCheckBox.Checked = false;
            m_importPreviewResultsCheckBox.Enabled = false;
        }
        /// <summary>
        /// Opens the conflict resolution dialog for the focused row when the double click lands on
        /// a cell or row indicator. Without mouse coordinates in the event args, no hit test is
        /// made and nothing happens. Any exception, including one from a missing focused node, is
        /// caught, so the double click simply has no effect.
        /// </summary>
        private void m_importPreviewResultsTreeList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                MouseEventArgs mouseEventArgs = e as MouseEventArgs;
                TreeListHitInfo hitInfo = null;

                if (mouseEventArgs != null)
                {
                    Point mousePt = new Point(mouseEventArgs.X, mouseEventArgs.Y);
                    hitInfo = m_importPreviewResultsTreeList.CalcHitInfo(mousePt);
                }

                if (hitInfo != null)
                {
                    if (hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.RowIndicator)
                    {
                        // The focused node is used rather than hitInfo.Node; the click that
                        // started the double click has already focused the row.
                        TreeListNode node = m_importPreviewResultsTreeList.FocusedNode;
                        // PopulateTreeList stores each row's ItemInfo in Tag.
                        ItemInfo itemInfo = (ItemInfo)node.Tag;
                        // The dialog opens only when the item is not CanNotImport, has no number,
                        // title, description, state or parent-prevent conflict, and passes the
                        // revision sequence check.
                        if (itemInfo!=null && IsCanNotImported(itemInfo) == false && IsOtherConflictNotExisting(itemInfo.Conflict) == true && IsRevisionInRevisionSequence(itemInfo.Conflict) == true)
                        {

                            ConflictResolutionForm conflictResolutionForm = new ConflictResolutionForm();
                            conflictResolutionForm.ItemInfo = itemInfo;
                            // The dialog receives the BOM root and the full item list along with
                            // the item, so its result can cover other items as well.
                            conflictResolutionForm.RootBOMItemInfo = m_importDataModel.BOMItemInfo;
                            conflictResolutionForm.ItemInfoList = m_importDataModel.ItemInfoList;
                            conflictResolutionForm.ShowDialog();

                            m_updateInfo = conflictResolutionForm.UpdateInfo;

                            // A null UpdateInfo means the dialog produced no changes, so the tree
                            // and buttons are left as they are.
                            if (m_updateInfo == null)
                            {
                                return;
                            }

                            // Merges the returned items into the model, rebuilds the whole tree
                            // from the model, and then recomputes the Next and check box states.
                            UpdateDataForPreview();

                            ShowTreeListView();

                            UpdateStepView();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// True only when a resolution exists and its method is CanNotImport; a null resolution
        /// gives false.
        /// </summary>
        private bool IsCanNotImported(ItemInfo ii)
        {
            bool result = false;
            if (ii.Resolution != null && ii.Resolution.ResolutionMethod == ResolutionMethod.CanNotImport)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// True when there is no conflict, or when description, state, title and item number are
        /// valid and the parent does not prevent import. Unit of measure, type and revision flags
        /// are not checked here, so conflicts of only those kinds still let the dialog open.
        /// </summary>
        private bool IsOtherConflictNotExisting(ItemConflict conflict)
        {
            bool result = false;
            if (conflict == null)
            {
                result = true;
            }
            else if (conflict.IsDescriptionValid == true && conflict.IsStateValid == true && conflict.IsTitleValid == true && conflict.IsItemNumberValid == true && conflict.IsParentPrevent == false)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// True for a null conflict. Otherwise the revision must be valid, and a duplicated item
        /// number also needs IsRevisionGE. For example, a valid revision with a duplicate number
        /// and IsRevisionGE false gives false, and the same revision without a duplicate number
        /// gives true.
        /// </summary>
        private bool IsRevisionInRevisionSequence(ItemConflict conflict)
        {
            bool result = false;
            if (conflict == null)
            {
                result = true;
            }
            else if (conflict.IsRevisionValid == true)
            {
                result = true;
                if (conflict.IsItemNumberDuplicate == true)
                {
                    if (conflict.IsRevisionGE == false)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the columns from scratch inside BeginUpdate/EndUpdate, so the tree is not
        /// redrawn for each change. It must run before PopulateTreeList and GetToolTipText, because
        /// it also loads the resolution, property and conflict strings they read.
        /// </summary>
        private void InitTreeListView()
        {
            m_importPreviewResultsTreeList.BeginUpdate();

            // Clears nodes, sorting and columns, so calling ShowStep again after a Retry does not
            // add a second set of columns.
            m_importPreviewResultsTreeList.ClearNodes();
            m_importPreviewResultsTreeList.ClearSorting();
            m_importPreviewResultsTreeList.Columns.Clear();

            m_columnNameItemNumber = Resource.DataPSFriendName_0;
            m_columnNameTitle = Resource.DataPSFriendName_3;
            m_columnNameConflict = Resource.ItemList_columnName_Conflict;
            m_columnNameResolution = Resource.ItemList_columnName_ResolutionMethod;

            // Unbound fields named by their localized captions; the order of addition gives
            // absolute indexes 0 to 3, matching the TREE_COLUMN constants.
            m_importPreviewResultsTreeList.Columns.AddField(m_columnNameItemNumber);
            m_importPreviewResultsTreeList.Columns.AddField(m_columnNameTitle);
            m_importPreviewResultsTreeList.Columns.AddField(m_columnNameConflict);
            m_importPreviewResultsTreeList.Columns.AddField(m_columnNameResolution);

            m_importPreviewResultsTreeList.Columns[0].VisibleIndex = 0;
            m_importPreviewResultsTreeList.Columns[1].VisibleIndex = 1;
            m_importPreviewResultsTreeList.Columns[2].VisibleIndex = 2;
            m_importPreviewResultsTreeList.Columns[3].VisibleIndex = 3;

            // With no focusable cells, focus moves by row, which is what the double-click handler
            // reads through FocusedNode.
            m_importPreviewResultsTreeList.Columns[0].OptionsColumn.AllowFocus = false;
            m_importPreviewResultsTreeList.Columns[1].OptionsColumn.AllowFocus = false;
            m_importPreviewResultsTreeList.Columns[2].OptionsColumn.AllowFocus = false;
            m_importPreviewResultsTreeList.Columns[3].OptionsColumn.AllowFocus = false;

            m_resolutionMethodCreate = Resource.ResolutionMethod_Create;
            m_resolutionMethodOverWrite = Resource.ResolutionMethod_OverWrite;
            m_resolutionMethodIgnore = Resource.ResolutionMethod_Ignore;
            m_resolutionMethodCanNotImport = Resource.ResolutionMethod_CanNotImport;
            m_resolutionMethodNone = Resource.ResolutionMethod_None;

            m_itemPropertyNameItemNumber = Resource.DataPSFriendName_0;
            m_itemPropertyNameTitle = Resource.DataPSFriendName_3;
            m_itemPropertyNameUoM = Resource.DataPSFriendName_5;
            m_itemPropertyNameType = Resource.DataPSFriendName_4;

            m_conflictDescriptionDuplicateNumber = Resource.ToolTip_Duplicate_ITEMNUMBER;
            m_conflictDescriptionInvalidUoM = Resource.ToolTip_Mismatch_UOM;
            m_conflictDescriptionInvalidType = Resource.ToolTip_Mismatch_TYPE;
            m_conflictDescriptionInvalidRevision = Resource.ToolTip_Invalid_REVISION;
            m_conflictDescriptionParentPrevent = Resource.ToolTip_ParentPrevent;
            m_conflictDescriptionRevisionNotGE = Resource.ToolTip_RevisonNotGE;
            m_conflictDescriptionOthers = Resource.ToolTip_OtherConflicts;

            m_importPreviewResultsTreeList.BestFitColumns();

            m_importPreviewResultsTreeList.EndUpdate();
        }

        /// <summary>
        /// Replaces entries in the model list with the dialog's returned items, matched by Number.
        /// The search starts at index 1, so entry 0 is never replaced; only the first match is
        /// replaced, and returned items with no match are not added. Each returned item's method is
        /// also saved in the dictionary, added or overwritten, so unchecking bulk ignore later
        /// restores the dialog's choice.
        /// </summary>
        private void UpdateDataForPreview()
        {
            if (m_updateInfo == null || m_updateInfo.ItemInfos==null || m_updateInfo.ItemInfos.Count==0)
            {
                return;
            }

            for (int i = 0; i < m_updateInfo.ItemInfos.Count; i++)
            {
                ItemInfo itemInfo = m_updateInfo.ItemInfos[i];

                for (int j = 1; j < m_importDataModel.ItemInfoList.Count; j++)
                {
                    ItemInfo jItemInfo = m_importDataModel.ItemInfoList[j];
                    // String == compares values, so items match by item number text rather than by
                    // reference.
                    if (jItemInfo.Number == itemInfo.Number)
                    {
                        m_importDataModel.ItemInfoList[j] = itemInfo;
                        break;
                    }
                }

                if (m_htbNumberToResolutionMethod.ContainsKey(itemInfo.Number) == false)
                {
                    m_htbNumberToResolutionMethod.Add(itemInfo.Number, itemInfo.Resolution.ResolutionMethod);
                }
                else
                {
                    m_htbNumberToResolutionMethod[itemInfo.Number] = itemInfo.Resolution.ResolutionMethod;
                }

            }
        }

        /// <summary>
        /// With fewer than two items or no BOM root, the tree is cleared; otherwise it is rebuilt
        /// from the root and fully expanded.
        /// </summary>
        private void ShowTreeListView()
        {
            if (m_importDataModel.ItemInfoList == null || m_importDataModel.ItemInfoList.Count <= 1 || m_importDataModel.BOMItemInfo == null)
            {
                ClearTreeListView();
                return;
            }

            m_importPreviewResultsTreeList.ClearNodes();

            // Starts at the BOM root with no parent node, so the root's children become the
            // top-level rows and the root itself gets no row.
            PopulateTreeList(null, m_importDataModel.ItemInfoList[0], m_importDataModel.BOMItemInfo);

            m_importPreviewResultsTreeList.ExpandAll();

            // Gives keyboard focus to the tree after it is rebuilt.
            m_importPreviewResultsTreeList.Select();
        }

        /// <summary>
        /// Depth-first build: each child BOMItemInfo points through ItemIndex at an entry in the
        /// model list, and that entry becomes a row under curNode. Because rows are looked up by
        /// index, an item used by several parents appears once under each. For example, a root
        /// whose children have indexes 1 and 2, where 2 has a child with index 3, gives top-level
        /// rows for 1 and 2 and a row for 3 under row 2.
        /// </summary>
        private void PopulateTreeList(TreeListNode curNode, ItemInfo itemInfo, BOMItemInfo bii)
        {
            for (int i = 0; i < bii.BOM.Count; i++)
            {
                ItemInfo ii = new ItemInfo();
                BOMItemInfo cbii = bii.BOM[i];
                int childItemIndex = cbii.ItemIndex;

                ii = m_importDataModel.ItemInfoList[childItemIndex];

                // One string per column, in the order the columns were added: number, title,
                // conflict yes/no, resolution text.
                string[] values = new string[m_importPreviewResultsTreeList.Columns.Count];
                values[0] = ii.Number;
                values[1] = ii.Title;

                if (IsConflictExisting(ii)==false)
                {
                    values[2] = Resource.Conflict_NO;
                }
                else
                {
                    values[2] = Resource.Conflict_YES;
                }

                
                // A missing resolution is shown as None; a method not listed in the switch leaves
                // the cell null.
                if (ii.Resolution == null)
                {
                    values[3] = m_resolutionMethodNone;
                }
                else
                {
                    switch (ii.Resolution.ResolutionMethod)
                    {
                        case ResolutionMethod.None:
                            values[3] = m_resolutionMethodNone;
                            break;
                        case ResolutionMethod.Ignore:
                            values[3] = m_resolutionMethodIgnore;
                            break;
                        case ResolutionMethod.Create:
                            values[3] = m_resolutionMethodCreate;
                            break;
                        case ResolutionMethod.CanNotImport:
                            values[3] = m_resolutionMethodCanNotImport;
                            break;
                        case ResolutionMethod.Overwrite:
                            values[3] = m_resolutionMethodOverWrite;
                            break;
                    }
                }

                TreeListNode childNode = m_importPreviewResultsTreeList.AppendNode(values, curNode);
                // Storing the ItemInfo in Tag lets tooltips, the double click and the parent
                // checks read the item back from its row.
                childNode.Tag = ii;

                // Recurses with the child BOM node, so that node's own children are placed under
                // this row.
                PopulateTreeList(childNode, ii, cbii);
            }
        }

        /// <summary>
        /// An item has a conflict unless Conflict is null, or all eight validity flags are true and
        /// IsParentPrevent is false. A single failing flag is enough; for example, only IsUoMValid
        /// false gives true.
        /// </summary>
        private bool IsConflictExisting(ItemInfo ii)
        {
            bool exists = true;
            if (ii.Conflict == null)
            {
                exists = false;
            }
            else if (ii.Conflict.IsDescriptionValid == true && ii.Conflict.IsItemNumberValid == true && ii.Conflict.IsItemTypeValid == true && ii.Conflict.IsRevisionGE && ii.Conflict.IsRevisionValid && ii.Conflict.IsStateValid && ii.Conflict.IsUoMValid && ii.Conflict.IsTitleValid&&ii.Conflict.IsParentPrevent==false)
            {
                exists = false;
            }
            return exists;
        }
        /// <summary>
        /// Runs the same test as the single-argument overload; the result depends only on
        /// ii.Conflict.
        /// </summary>
        private bool IsConflictExisting(ItemInfo ii, ResolutionMethod rm)
        {
            bool exists = true;
            if (ii.Conflict == null)
            {
                exists = false;
            }
            else if (ii.Conflict.IsDescriptionValid == true && ii.Conflict.IsItemNumberValid == true && ii.Conflict.IsItemTypeValid == true && ii.Conflict.IsRevisionGE && ii.Conflict.IsRevisionValid && ii.Conflict.IsStateValid && ii.Conflict.IsUoMValid && ii.Conflict.IsTitleValid && ii.Conflict.IsParentPrevent == false)
            {
                exists = false;
            }
            return exists;
        }
        #endregion

        /// <summary>
        /// Keeps a DevExpress ToolTipController active on the tree, but switches it off while the
        /// pointer is over a cell that has text of its own; that text is then shown by the WinForms
        /// ToolTip.
        /// </summary>
        private void m_importPreviewResultsTreeList_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_importPreviewResultsTreeList.ToolTipController == null)
            {
                m_importPreviewResultsTreeList.ToolTipController = new DevExpress.Utils.ToolTipController();
            }
            m_importPreviewResultsTreeList.ToolTipController.Active = true;

            // Hit test at the pointer position; only cell hits produce text.
            TreeListHitInfo info = m_importPreviewResultsTreeList.CalcHitInfo(new Point(e.X, e.Y));

            string tip = string.Empty;

            if (info.HitInfoType == HitInfoType.Cell)
            {
                // A cell without an ItemInfo tag gives null here; GetToolTipText then returns
                // empty text for the number column and null for the conflict column.
                ItemInfo itemInfo = info.Node.Tag as ItemInfo;
                tip = GetToolTipText(info.Column.AbsoluteIndex, itemInfo);
                if (tip != null && tip != string.Empty)
                {
                    m_importPreviewResultsTreeList.ToolTipController.Active = false;
                }
            }


            // Changes the tooltip only when the hovered node or column changes, not on every mouse
            // move. Leaving the cells gives empty text, which clears the tooltip.
            if (m_prevToolTipNode != info.Node || m_prevToolTipColumn != info.Column)
            {
                m_prevToolTipNode = info.Node;
                m_prevToolTipColumn = info.Column;
                m_importPreviewResultsToolTip.Active = false;
                m_importPreviewResultsToolTip.SetToolTip(m_importPreviewResultsTreeList, tip);
                m_importPreviewResultsToolTip.Active = true;
            }

        }
        /// <summary>
        /// For the number column, builds four "label:value" lines: number, title, unit of measure
        /// and type. For the conflict column, number, title or description conflicts give the
        /// others message, a parent-prevent conflict gives its own message, and otherwise each
        /// failing unit-of-measure, type, revision and revision-order flag adds its own line. Other
        /// columns and items without a conflict give empty text, and any exception gives null.
        /// </summary>
        private string GetToolTipText(int columnId, ItemInfo ii)
        {
            string str = string.Empty;
            string newLine = "\n";
            string colon = ":";
            try
            {
                if (columnId == TREE_COLUMN_ITEMNUMBER)
                {
                    if (ii != null)
                    {
                        str = m_itemPropertyNameItemNumber + colon + ii.Number + newLine + m_itemPropertyNameTitle + colon + ii.Title + newLine + m_itemPropertyNameUoM + colon + ii.UoM + newLine + m_itemPropertyNameType + colon + ii.Type;
                    }
                }
                else if (columnId == TREE_COLUMN_CONFLICT)
                {
                    // A null item throws here and is caught below, so that case returns null.
                    if (IsConflictExisting(ii))
                    {
                        if (IsOtherConflict(ii))
                        {
                            str = m_conflictDescriptionOthers;
                        }
                        else if (IsParentPrevent(ii))
                        {
                            str = m_conflictDescriptionParentPrevent;
                        }
                        else
                        {
                            // Concatenating null in C# adds nothing, so valid flags add no text;
                            // for example, an invalid unit of measure and revision give
                            // "uom\nrev\n" before trimming.
                            string unitOfMeasureMessage = ii.Conflict.IsUoMValid ? null : m_conflictDescriptionInvalidUoM + newLine;
                            string itemTypeMessage = ii.Conflict.IsItemTypeValid ? null : m_conflictDescriptionInvalidType + newLine;
                            string revisionMessage = ii.Conflict.IsRevisionValid ? null : m_conflictDescriptionInvalidRevision + newLine;
                            string revisionGEMessage = ii.Conflict.IsRevisionGE ? null : m_conflictDescriptionRevisionNotGE + newLine;

                            str = unitOfMeasureMessage + itemTypeMessage + revisionMessage + revisionGEMessage;

                            // All four flags valid while IsConflictExisting is true means a state
                            // conflict, which falls back to the others message.
                            if (str == null || str == string.Empty)
                            {
                                str = m_conflictDescriptionOthers;
                            }
                            else
                            {
                                // Cuts at the last newline to remove the trailing one, so
                                // "uom\nrev\n" becomes "uom\nrev".
                                str = str.Substring(0, str.LastIndexOf(newLine));
                            }
                        }
                    }
                }
            }
            catch
            {
                str = null;
            }

            return str;
        }
        /// <summary>
        /// True when the item number, description or title is invalid; state, unit of measure, type
        /// and revision conflicts do not count here.
        /// </summary>
        private bool IsOtherConflict(ItemInfo ii)
        {
            bool result = false;
            if (ii.Conflict == null)
            {
                result = false;
            }
            else if (ii.Conflict.IsItemNumberValid == false || ii.Conflict.IsDescriptionValid == false || ii.Conflict.IsTitleValid == false)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// True only when a conflict exists and its parent-prevent flag is set.
        /// </summary>
        private bool IsParentPrevent(ItemInfo ii)
        {
            bool result = false;
            if (ii.Conflict != null && ii.Conflict.IsParentPrevent == true)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Checking sets each conflicting item after entry 0 to Ignore, unless it is CanNotImport,
        /// along with its BOM children, after saving each earlier method under its number.
        /// Unchecking walks every entry, entry 0 included, and restores saved methods; an item
        /// without a resolution gets None, and items with no saved method keep theirs. For example,
        /// a conflicting item set to Create becomes Ignore when checked and Create again when
        /// unchecked. The tree and buttons are then rebuilt.
        /// </summary>
        private void m_importPreviewResultsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_importPreviewResultsCheckBox.Checked)
            {
                // Both maps are reset, so the saved methods come from the resolutions as they are
                // at this moment, including those chosen in the dialog.
                m_htbNumberToResolutionMethod.Clear();
                m_htbNumberToBeIgnoredItemInfo.Clear();

                for (int i = 1; i < m_importDataModel.ItemInfoList.Count; i++)
                {
                    ItemInfo ii = m_importDataModel.ItemInfoList[i];

                    // The dictionary holds a number here only if this same pass already saved it,
                    // such as an earlier child or a repeated number.
                    ResolutionMethod oldMethod = ResolutionMethod.Ignore;
                    if (m_htbNumberToResolutionMethod.ContainsKey(ii.Number))
                    {
                        oldMethod = m_htbNumberToResolutionMethod[ii.Number];
                    }
                    else if (ii.Resolution == null)
                    {
                        oldMethod = ResolutionMethod.None;
                    }
                    else
                    {
                        oldMethod = ii.Resolution.ResolutionMethod;
                    }

                    if (IsConflictExisting(ii, oldMethod))
                    {
                        // An item without a resolution is saved as None, so unchecking later gives
                        // it None rather than leaving it on Ignore.
                        if (ii.Resolution == null)
                        {
                            ii.Resolution = new ResolutionInfo();
                            if (m_htbNumberToResolutionMethod.ContainsKey(ii.Number) == false)
                            {
                                m_htbNumberToResolutionMethod.Add(ii.Number, ResolutionMethod.None);
                            }
                            ii.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                        }
                        else
                        {
                            if (m_htbNumberToResolutionMethod.ContainsKey(ii.Number) == false)
                            {
                                m_htbNumberToResolutionMethod.Add(ii.Number, ii.Resolution.ResolutionMethod);
                            }
                            // CanNotImport is kept, because bulk ignore must not hide an item that
                            // cannot be imported.
                            if (ii.Resolution.ResolutionMethod != ResolutionMethod.CanNotImport)
                            {
                                ii.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                            }
                        }

                        // Runs over every index with this number, entry 0 included, because BOM
                        // nodes point at items by index and a number can appear at more than one
                        // index.
                        for (int j = 0; j < m_importDataModel.ItemInfoList.Count; j++)
                        {
                            ItemInfo jItemInfo = m_importDataModel.ItemInfoList[j];
                            if (ii.Number == jItemInfo.Number)
                            {
                                IgnoreChildrens(j, m_importDataModel.BOMItemInfo);
                            }
                        }

                        if (m_htbNumberToBeIgnoredItemInfo.ContainsKey(ii.Number) == false)
                        {
                            m_htbNumberToBeIgnoredItemInfo.Add(ii.Number, ii);
                        }
                    }
                }
            }
            else
            {
                foreach (ItemInfo ii in m_importDataModel.ItemInfoList)
                {
                    if (ii.Number != null)
                    {
                        if (ii.Resolution == null)
                        {
                            ii.Resolution = new ResolutionInfo();
                            ii.Resolution.ResolutionMethod = ResolutionMethod.None;
                        }
                        else if (m_htbNumberToResolutionMethod.ContainsKey(ii.Number))
                        {
                            ii.Resolution.ResolutionMethod = m_htbNumberToResolutionMethod[ii.Number];
                        }
                    }
                }
            }

            ShowTreeListView();

            UpdateStepView();
        }

        /// <summary>
        /// Searches bii's subtree for nodes whose ItemIndex equals index. For each match, every
        /// direct child's earlier method is saved, and the child is set to Ignore unless it is
        /// CanNotImport or Overwrite. The call then recurses with the child's own index over the
        /// child's subtree; nodes that do not match are searched further down. For example, a root
        /// over A (1) with children B (2) and D (4): calling with 1 and the root matches A and
        /// ignores B and D.
        /// </summary>
        private void IgnoreChildrens(int index, BOMItemInfo bii)
        {
            for (int i = 0; i < bii.BOM.Count; i++)
            {
                BOMItemInfo parentBii = bii.BOM[i];

                if (parentBii.ItemIndex == index)
                {
                    foreach (BOMItemInfo cBii in parentBii.BOM)
                    {
                        int childBOMIndex = cBii.ItemIndex;
                        ItemInfo cii = m_importDataModel.ItemInfoList[childBOMIndex];

                        // A child without a resolution is saved as None before being set to
                        // Ignore, the same rule as for the conflicting item itself.
                        if (cii.Resolution == null)
                        {
                            cii.Resolution = new ResolutionInfo();
                            if (m_htbNumberToResolutionMethod.ContainsKey(cii.Number) == false)
                            {
                                m_htbNumberToResolutionMethod.Add(cii.Number, ResolutionMethod.None);
                            }

                            cii.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                        }
                        else
                        {
                            if (m_htbNumberToResolutionMethod.ContainsKey(cii.Number) == false)
                            {
                                m_htbNumberToResolutionMethod.Add(cii.Number, cii.Resolution.ResolutionMethod);
                            }

                            // Unlike the conflicting item, a child keeps Overwrite as well as
                            // CanNotImport.
                            if (cii.Resolution.ResolutionMethod != ResolutionMethod.CanNotImport && cii.Resolution.ResolutionMethod != ResolutionMethod.Overwrite)
                            {
                                cii.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                            }
                        }

                        m_importDataModel.ItemInfoList[childBOMIndex] = cii;

                        if (m_htbNumberToBeIgnoredItemInfo.ContainsKey(cii.Number) == false)
                        {
                            m_htbNumberToBeIgnoredItemInfo.Add(cii.Number, cii);
                        }

                        IgnoreChildrens(childBOMIndex, cBii);
                    }
                }
                else
                {
                    IgnoreChildrens(index, parentBii);
                }
            }
        }

        #region ERP Service Related Methods
        /// <summary>
        /// DoWork handler for the preview load, reporting failure through data.Exception and
        /// e.Cancel. A database-based system loads the selected import job, a file-based system
        /// loads the uploaded file by its Guid, and any other type is refused. An empty or
        /// incomplete result returns without changing the model and without an error, so ShowStep
        /// shows whatever the model already held.
        /// </summary>
        private void LoadDataForPreview(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ImportExportItemsData data = e.Argument as ImportExportItemsData;

            if (data == null || data.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }

            PkgItemsAndBOM pkgItemsAndBOM = null;

            Job job = null;

            // No selected system cancels without an exception, and ShowStep treats this like
            // success.
            if (m_importDataModel.SelectedSystem == null)
            {
                e.Cancel = true;
                return;
            }

            if (m_importDataModel.SelectedSystem.MessagingSystemType == MessagingSystemType.FUSION_DB_BASED)
            {
                // The job index is used only when it is within 0 to Count-1; otherwise job stays
                // null and the not-found error is raised below.
                if (m_importDataModel.ImportJobs != null && m_importDataModel.ImportJobIDSelected > -1 && m_importDataModel.ImportJobIDSelected < m_importDataModel.ImportJobs.Count)
                {
                    job = m_importDataModel.ImportJobs[m_importDataModel.ImportJobIDSelected];
                }

                if (job == null)
                {
                    data.Exception = new GenericERPException(GenericERPExceptionCode.ImportJobNotFound);
                    e.Cancel = true;
                    return;
                }

                try
                {
                    pkgItemsAndBOM = ERP.CreateItemsAndBOMFromJob(job, m_importDataModel.MappingInfo);
                }
                catch (System.Exception ex)
                {
                    data.Exception = ex;
                    e.Cancel = true;
                    return;
                }
            }
            else if (m_importDataModel.SelectedSystem.MessagingSystemType == MessagingSystemType.FILE_BASED)
            {
                Guid fileUploadGuid = m_importDataModel.PreviewInfo.FileUploadGuid;
                MappingInfo mappingInfo = m_importDataModel.MappingInfo;
                DataFileFormat dataFileFormat = m_importDataModel.DataFileFormat;
                // An empty Guid means no file was uploaded to build the preview from.
                if (fileUploadGuid == Guid.Empty)
                {
                    data.Exception = new GenericERPException(GenericERPExceptionCode.File_Not_Found);
                    e.Cancel = true;
                    return;
                }

                try
                {
                    pkgItemsAndBOM = ERP.CreateItemsAndBOMFromGuid(fileUploadGuid, dataFileFormat, mappingInfo);
                }
                catch (System.Exception ex)
                {
                    data.Exception = ex;
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                data.Exception = new GenericERPException(GenericERPExceptionCode.UnSupportedMessagingSystemType);
                e.Cancel = true;
                return;
            }

            if (pkgItemsAndBOM == null || pkgItemsAndBOM.ItemInfos == null || pkgItemsAndBOM.ItemInfos.Count == 0 || pkgItemsAndBOM.BOMItemInfo == null)
            {
                return;
            }

            // The items go into a new list, so the model does not share the result's list object;
            // the BOM root is taken as returned.
            m_importDataModel.ItemInfoList = new List<ItemInfo>();

            for (int i = 0; i < pkgItemsAndBOM.ItemInfos.Count; i++)
            {
                ItemInfo ii = pkgItemsAndBOM.ItemInfos[i];

                m_importDataModel.ItemInfoList.Add(ii);
            }

            m_importDataModel.BOMItemInfo = pkgItemsAndBOM.BOMItemInfo;
        }

        /// <summary>
        /// DoWork handler for the commit. With no items or no BOM, it returns without calling the
        /// service. The data system and job are chosen by index when in range and passed as null
        /// otherwise. On success, the model's BOM and item list are replaced with the committed
        /// result, the list as a new copy.
        /// </summary>
        private void CommitItemsAndBOM(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ImportExportItemsData data = e.Argument as ImportExportItemsData;
            if (data == null || data.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }

            PkgItemsAndBOM pkgItemsAndBOM = null;

            DataSystem dataSystem = null;
            Job job = null;

            if (m_importDataModel.ItemInfoList == null || m_importDataModel.ItemInfoList.Count == 0 || m_importDataModel.BOMItemInfo == null)
            {
                return;
            }

            if (m_importDataModel.DataSystems != null && m_importDataModel.DataSystemIDSelected > -1 && m_importDataModel.DataSystemIDSelected < m_importDataModel.DataSystems.Count)
            {
                dataSystem = m_importDataModel.DataSystems[m_importDataModel.DataSystemIDSelected];
            }

            if (m_importDataModel.ImportJobs != null && m_importDataModel.ImportJobIDSelected > -1 && m_importDataModel.ImportJobIDSelected < m_importDataModel.ImportJobs.Count)
            {
                job = m_importDataModel.ImportJobs[m_importDataModel.ImportJobIDSelected];
            }

            // A failure is recorded for ValidateStep, which shows it, but the work is not
            // cancelled; pkgItemsAndBOM stays null, so the model is left as it was.
            try
            {
                pkgItemsAndBOM = ERP.CommitItemsAndBOM(m_importDataModel.ItemInfoList, m_importDataModel.BOMItemInfo, dataSystem, job);
            }
            catch (System.Exception ex)
            {
                data.Exception = ex;
            }

            if (pkgItemsAndBOM == null || pkgItemsAndBOM.BOMItemInfo == null)
            {
                return;
            }

            m_importDataModel.BOMItemInfo = pkgItemsAndBOM.BOMItemInfo;
            m_importDataModel.ItemInfoList = new List<ItemInfo>(pkgItemsAndBOM.ItemInfos);
        }

        /// <summary>
        /// Sets the status on every node below the node passed in, but not on that node itself; for
        /// example, a root with children A and B, where A has child C, updates A, C and B.
        /// </summary>
        private void SetRestrictionStatusRecursively(BOMItemInfo parentBOMItemInfo, RestrictionStatus rs)
        {
            try
            {
                for (int i = 0; i < parentBOMItemInfo.BOM.Count; i++)
                {
                    BOMItemInfo childBII = parentBOMItemInfo.BOM[i];
                    childBII.RestrictionStatus = rs;

                    SetRestrictionStatusRecursively(childBII, rs);
                }
            }
            catch (System.Exception e)
            {
                // Throws the caught exception again, so failures reach the caller.
                throw e;
            }
        }

        #endregion

        #region step update

        /// <summary>
        /// Sets the buttons and check box from the model. With nothing to show, the no-items
        /// message appears and Next stays enabled so the user can still proceed. Otherwise Next is
        /// enabled only when every conflicting item after entry 0 has a resolution other than None.
        /// Back is re-enabled in every case.
        /// </summary>
        private void UpdateStepView()
        {
            if (m_importDataModel.ItemInfoList == null || m_importDataModel.ItemInfoList.Count <= 1 || m_importDataModel.BOMItemInfo == null)
            {
                m_lblWaitMessage.Text = Resource.Message_NoItemsToShow;
                m_wizard.NextButtonStyle.Enabled = true;
                m_importPreviewResultsCheckBox.Enabled = false;
            }
            else
            {
                m_lblWaitMessage.Visible = false;

                if (IsConflictsNotResolved())
                {
                    m_wizard.NextButtonStyle.Enabled = false;
                }
                else
                {
                    m_wizard.NextButtonStyle.Enabled = true;
                }

                // The box is enabled while any conflicting item can still be ignored. If none can
                // but the box is checked, it stays enabled so the user can uncheck it and restore
                // the saved methods.
                if (IsAtLeastOneItemExistingConflictAndCanBeIgnored() == true)
                {
                    m_importPreviewResultsCheckBox.Enabled = true;
                }
                else if (m_importPreviewResultsCheckBox.Checked == false)
                {
                    m_importPreviewResultsCheckBox.Enabled = false;
                }
            }

            m_wizard.BackButtonStyle.Enabled = true;
        }

        /// <summary>
        /// Skips entry 0 like the other list scans and stops at the first conflicting item that is
        /// not yet Ignore or CanNotImport.
        /// </summary>
        private bool IsAtLeastOneItemExistingConflictAndCanBeIgnored()
        {
            bool itemConflict = false;
            for (int i = 1; i < m_importDataModel.ItemInfoList.Count; i++)
            {
                ItemInfo itemInfo = m_importDataModel.ItemInfoList[i];

                if (IsConflictExisting(itemInfo) == true && IsItemCanBeIgnored(itemInfo) == true)
                {
                    itemConflict = true;
                    break;
                }
            }
            return itemConflict;
        }
        
        /// <summary>
        /// False for CanNotImport and Ignore; true for a null resolution, None, Create and
        /// Overwrite.
        /// </summary>
        private bool IsItemCanBeIgnored(ItemInfo ii)
        {
            bool result = false;
            if (ii.Resolution == null)
            {
                result = true;
            }
            else if (ii.Resolution.ResolutionMethod == ResolutionMethod.CanNotImport || ii.Resolution.ResolutionMethod == ResolutionMethod.Ignore)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// True when any conflicting item after entry 0 has no resolution or has None; Ignore,
        /// Create, Overwrite and CanNotImport all count as resolved. For example, one conflicting
        /// item with a null resolution gives true, and Next is disabled.
        /// </summary>
        private bool IsConflictsNotResolved()
        {
            bool itemConflict = false;
            for (int i = 1; i < m_importDataModel.ItemInfoList.Count; i++)
            {
                ItemInfo itemInfo = m_importDataModel.ItemInfoList[i];
                if (IsConflictExisting(itemInfo))
                {
                    if (itemInfo.Resolution == null || itemInfo.Resolution.ResolutionMethod == ResolutionMethod.None)
                    {
                        itemConflict = true;
                        break;
                    }
                }
            }
            return itemConflict;
        }

        /// <summary>
        /// True only for CanNotImport on an item that has a conflict whose item number is not a
        /// duplicate.
        /// </summary>
        private bool IsItemCanNotBeImported(ItemInfo ii)
        {
            bool result = false;

            if (ii.Resolution != null && ii.Resolution.ResolutionMethod == ResolutionMethod.CanNotImport && ii.Conflict != null && ii.Conflict.IsItemNumberDuplicate == false)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// True only when a resolution exists and is Ignore.
        /// </summary>
        private bool IsItemIgnored(ItemInfo ii)
        {
            bool result = false;

            if (ii.Resolution != null && ii.Resolution.ResolutionMethod == ResolutionMethod.Ignore)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Looks only at the direct parent row's item; top-level rows have no parent node, so they
        /// give false.
        /// </summary>
        private bool IsDirectParentCanNotBeImported(TreeListNode curNode)
        {
            bool result = false;

            TreeListNode parentNode = curNode.ParentNode;
            if (parentNode != null)
            {
                ItemInfo parentItemInfo = (ItemInfo)parentNode.Tag;
                if (parentItemInfo != null)
                {
                    result = this.IsItemCanNotBeImported(parentItemInfo);
                }
            }

            return result;
        }

        /// <summary>
        /// Same direct-parent lookup as above, but tests for Ignore.
        /// </summary>
        private bool IsDirectParentIgnored(TreeListNode curNode)
        {
            bool result = false;

            TreeListNode parentNode = curNode.ParentNode;
            if (parentNode != null)
            {
                ItemInfo parentItemInfo = (ItemInfo)parentNode.Tag;
                if (parentItemInfo != null)
                {
                    result = this.IsItemIgnored(parentItemInfo);
                }
            }

            return result;
        }

        #endregion

        #region IPage Members

        /// <summary>
        /// Marks the page as visited, commits through ValidateStep, then removes the cancel
        /// handlers so that cancelling later no longer removes temporary items. It always returns
        /// true, so the wizard moves on even after a failed commit.
        /// </summary>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            m_justCreatedPage = false;
            ValidateStep();

            // Removing a newly created delegate works because delegates with the same target and
            // method compare equal.
            m_wizard.Cancelling -= new System.ComponentModel.CancelEventHandler(m_wizard_Cancelling);

            ((Form)m_wizard).Closing -= new System.ComponentModel.CancelEventHandler(m_wizard_Cancelling);

            return true;
        }

        /// <summary>
        /// Leaves without committing but still marks the page visited and removes the cancel
        /// handlers, as Next does.
        /// </summary>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            m_justCreatedPage = false;
            m_wizard.Cancelling -= new System.ComponentModel.CancelEventHandler(m_wizard_Cancelling);

            ((Form)m_wizard).Closing -= new System.ComponentModel.CancelEventHandler(m_wizard_Cancelling);

            return true;
        }

        /// <summary>
        /// When the header menu opens, the item at position 2 is removed; with no visible columns,
        /// the menu is left unchanged.
        /// </summary>
        private void m_importPreviewResultsTreeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (m_importPreviewResultsTreeList.VisibleColumns.Count <= 0) return;

            TreeListHitInfo hitInfo = m_importPreviewResultsTreeList.CalcHitInfo(e.Point);            
            if (hitInfo.HitInfoType == HitInfoType.Column)
            {
                e.Menu.Items.RemoveAt(2);
            }
        }

        #endregion
    }
}
