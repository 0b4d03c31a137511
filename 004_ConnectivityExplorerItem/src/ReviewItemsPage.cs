/*
 * Builds the read-only final page of the promote/update wizard. It hides Next and Back and gathers
 * the root item revisions from the wizard's AssignUpdateItemsDataModel. For each root it queries
 * the primary BOM as of now, merges the parent/child iteration links without repeats, and swaps
 * any selected duplicate for another iteration of the same revision. It then hands links and
 * revisions to the BOM assign control, routes report saving to that control, and registers a
 * ReviewPageControlObject so the explorer reaches the BOM control's selection, customizer and
 * command providers through this page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using Connectivity.Common;
using Connectivity.Common.Utils;
using Connectivity.Explorer.Framework;
using static Connectivity.Explorer.Framework.WizardDialog;
using Connectivity.Services.Item;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// This page displays the recommended BOM changes for the user to review before submitting the promotion.
    /// </summary>
    public class ReviewItemsPage : UserControl, IPage
    {
        private GroupBox groupBox1;
        private Label label1;
        private Label label;
        /// <summary>
        /// Shows the merged links and revisions; the report and the active control object both
        /// delegate to it.
        /// </summary>
        private ItemRevBomAssignControl m_itemRevBomAssignControl;

        /// <summary>
        /// Registered with the application's ActiveControlManager at the end of the wizard
        /// constructor.
        /// </summary>
        private ActiveControlObject m_activeControlObject = null;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The containing wizard.
        /// </summary>
        private WizardDialog m_wizard = null;
        /// <summary>
        /// Offers Excel and XML formats; the file itself is written by
        /// m_itemRevBomAssignControl.Report.
        /// </summary>
        private ReportControl m_reportControl;
        /// <summary>
        /// The AssignItems data model.
        /// </summary>
        private AssignUpdateItemsDataModel m_dataModel = null;
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReviewItemsPage()
        {
            // Leaves m_wizard and m_dataModel null and loads no data.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="wizard">The containing WizardDialog form</param>
        public ReviewItemsPage(WizardDialog wizard)
        {
            // All of the construction, including the BOM queries per root item, runs inside the
            // CurrentCursorChanger scope created with Cursors.WaitCursor.
            using (CurrentCursorChanger c = new CurrentCursorChanger(Cursors.WaitCursor))
            {
                // This call is needed to create, display, and position the controls and controls they contain
                InitializeComponent();
                
                m_wizard = wizard;
                // The Cancel button's caption comes from a resource string; it is the only
                // navigation button left visible.
                m_wizard.CancelButtonStyle.Text = Resource.IDS_ASSIGNITEMS_WIZARD_FINISH;

                // Hide Next and Back buttons
                m_wizard.NextButtonStyle.Visible = false;
                m_wizard.BackButtonStyle.Visible = false;
                // The "as" cast yields null for any other data model type, and the next line would
                // then throw a NullReferenceException.
                m_dataModel = m_wizard.DataModel as AssignUpdateItemsDataModel;

                ItemDataMgr itemDataMgr = m_dataModel.DataMgr;

                List<ItemRevision> items = m_dataModel.GetRootItemRevisions();
                List<ItemIterationDependency> links = new List<ItemIterationDependency>();
                var duplicates = new List<ItemRevision>();
                // Only the selected duplicates that are also among the root revisions are kept,
                // matched with List.Contains.
                foreach (var selected in m_dataModel.SelectedDuplicates.Values)
                {
                    if (items.Contains(selected))
                    {
                        duplicates.Add(selected);
                    }
                }
                // existing itemRevision list from the root item revisions
                var itemRevisionList = new List<ItemRevision>(items.Count);
                // The loop below iterates this copy because it removes from and appends to items,
                // which would throw if items itself were being enumerated.
                itemRevisionList.AddRange(items);
          
                List<ItemIterationDependency> dependencyList = null;
                foreach (var item in itemRevisionList)
                {
                    // Fetches the primary BOM as of the current time, with the Released,
                    // ConfigSpec and Latest view options combined.
                    var bomLinksAndRevisions = itemDataMgr.GetAllBOMLinksAndRevisionsByDate(item, DateTime.Now, BOMLinkAndRevisions.BOMType.BOMTypePrimary, BOMLinkAndRevisions.BOMViewEditOptions.BOMViewEditOption_Released |
                                                                BOMLinkAndRevisions.BOMViewEditOptions.BOMViewEditOption_ConfigSpec | BOMLinkAndRevisions.BOMViewEditOptions.BOMViewEditOption_Latest, false, true);
                    var dependencies = bomLinksAndRevisions.GetItemIterationDependencies();

                    // if the dependency list is empty, add the all into it. Otherwise compare them with the existing
                    // to avoid the duplicate dependencies
                    foreach (var dp in dependencies)
                    {
                        // A link is a repeat when both parent and child iteration IDs match an
                        // existing one; e.g. links (P1,C1) from root A and (P1,C1) from root B
                        // keep only the first.
                        if (links.Count == 0)
                        {
                            links.Add(dp);
                        }
                        else
                        {
                            // The comparison runs over a fresh snapshot of the links gathered so
                            // far.
                            dependencyList = new List<ItemIterationDependency>(links);
                            bool dupFound = false;
                            foreach (var dp1 in dependencyList)
                            {

                                if (dp.ChildItemIterationID == dp1.ChildItemIterationID && dp.ParentItemIterationID == dp1.ParentItemIterationID)
                                {
                                    dupFound = true;
                                    break;
                                }
                            }
                            if (!dupFound)
                            {
                                links.Add(dp);
                            }
                        }
                    }

                    if (duplicates.Contains(item))
                    {
                        // The BOM of a selected duplicate lists its other iterations; a revision
                        // with the same RevisionID but a different IterationID replaces the root.
                        var revisionList = (bomLinksAndRevisions).GetItemRevisions();
                        foreach (var rev in revisionList)
                        {
                            if (rev.RevisionID == item.RevisionID && rev.IterationID != item.IterationID)
                            {
                                items.Remove(item);
                                // The replacement is appended, so a swapped revision moves to the
                                // end of the list passed to the control.
                                items.Add(rev);
                            }
                        }
                    }
                }
                
                m_itemRevBomAssignControl.Font = SystemFonts.IconTitleFont;
                m_itemRevBomAssignControl.Mode = Connectivity.Explorer.Item.ComponentMode.ITEM_STATE_DEP_MODE;
                m_itemRevBomAssignControl.EnableExplorerObjectMenus = true;
                m_itemRevBomAssignControl.WizardStage = Connectivity.Explorer.Item.PromoteStage.ReviewItems;
                m_itemRevBomAssignControl.ExplorerDataModel = m_dataModel.DataMgr;
                // Links and the revision list are both assigned before the property change events
                // are bound.
                m_itemRevBomAssignControl.Links = links;
                m_itemRevBomAssignControl.ItemRevisionList = items;
                m_itemRevBomAssignControl.BindItemPropertiesChangeEvent();
                #region tips

                // Modes other than these two keep the label1 text applied from resources in
                // InitializeComponent.
                switch (m_dataModel.PromoteMode)
                {
                    case PromoteWizarMode.PROMOTE_MODE:
                        label1.Text = Resource.IDS_ASSIGNITEMS_VIEWRESULTSLABEL;
                        break;
                    case PromoteWizarMode.UPDATE_MODE:
                        label1.Text = Resource.IDS_UPDATEITEMS_VIEWRESULTSLABEL;
                        break;
                }
                // Saving a report passes the chosen file name to m_reportControl_OnSave.
                m_reportControl.OnSave = m_reportControl_OnSave;
                m_reportControl.SetFilters(new ReportControl.FileType[]{ReportControl.GetExcelFilter(),ReportControl.FileType.Xml});
                #endregion tips

                // Add the item lifecycle active control
                m_activeControlObject = new ReviewPageControlObject(m_wizard, this);
                // The wrapper gives the explorer access to this page's BOM control.
                ExplorerApp.Application.ActiveControlManager.AddControl(m_activeControlObject);
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewItemsPage));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_itemRevBomAssignControl = new Connectivity.Explorer.Item.ItemRevBomAssignControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.m_reportControl = new Connectivity.Explorer.Document.ReportControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.m_itemRevBomAssignControl);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_itemRevBomAssignControl
            // 
            resources.ApplyResources(this.m_itemRevBomAssignControl, "m_itemRevBomAssignControl");
            this.m_itemRevBomAssignControl.CompareMode = false;
            this.m_itemRevBomAssignControl.Context = null;
            this.m_itemRevBomAssignControl.ContextMenuProvider = null;
            this.m_itemRevBomAssignControl.DisplayStatus = true;
            this.m_itemRevBomAssignControl.EditError = false;
            this.m_itemRevBomAssignControl.ExplorerDataModel = null;
            this.m_itemRevBomAssignControl.IsDirty = false;
            this.m_itemRevBomAssignControl.IsReordered = false;
            this.m_itemRevBomAssignControl.IsRestoredOrder = false;
            this.m_itemRevBomAssignControl.ItemRevision = null;
            this.m_itemRevBomAssignControl.Name = "m_itemRevBomAssignControl";
            this.m_itemRevBomAssignControl.Parent = null;
            this.m_itemRevBomAssignControl.TipBomDisplayed = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // m_reportControl
            // 
            resources.ApplyResources(this.m_reportControl, "m_reportControl");
            this.m_reportControl.Name = "m_reportControl";
            // 
            // ReviewItemsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_reportControl);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label);
            this.MinimumSize = new System.Drawing.Size(730, 440);
            this.Name = "ReviewItemsPage";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        /// <summary>
        /// Create report callback from report control
        /// </summary>
        /// <param name="fileName"></param>
        private void m_reportControl_OnSave(string fileName)
        {
            // The BOM assign control writes the report of the reviewed items and links to the file
            // the user chose.
            m_itemRevBomAssignControl.Report(fileName);
        }
        /// <summary>
        /// Get itembomcontrol 
        /// </summary>
        public ItemRevBomAssignControl ItemBOMControl
        {
            // Used by ReviewPageControlObject to reach the selection set and command providers.
            get { return m_itemRevBomAssignControl; }
        }

        /// <summary>
        /// On Next button pressed.
        /// </summary>
        /// <param name="workFlow">The containing wizard form</param>
        /// <returns>Always returns false for this page</returns>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            // no next button (hidden in wizard)
            return false;
        }

        /// <summary>
        /// On Back button pressed.
        /// </summary>
        /// <param name="workFlow">The containing wizard form</param>
        /// <returns>Always returns false for this page</returns>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            // no back button (hidden in wizard)
            return false;
        }

        /// <summary>
        /// Active Control object.
        /// </summary>
        internal class ReviewPageControlObject : ActiveControlObject
        {
            /// <summary>
            /// The review page control.
            /// </summary>
            Control m_control;

            /// <summary>
            /// The containing wizard form.
            /// </summary>
            WizardDialog m_wizardForm;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="wizard">The containing wizard form</param>
            /// <param name="reviewItemsPageCtl">The review page control</param>
            public ReviewPageControlObject(WizardDialog wizard, ReviewItemsPage reviewItemsPageCtl)
            {
                // Holds the wizard alongside the page; the members below read only the page.
                m_wizardForm = wizard;
                // The constructor accepts only a ReviewItemsPage, so the casts back to it in the
                // members below hold.
                m_control = reviewItemsPageCtl;
            }

            /// <summary>
            /// Explorer Selection Set.
            /// </summary>
            public ExplorerSelectionSet SelectionSet
            {
                get
                {
                    // If the BOM control did not implement IExplorerControl, this cast would give
                    // null and the next line would throw.
                    IExplorerControl explorerControl = ((ReviewItemsPage)m_control).ItemBOMControl as IExplorerControl;
                    return explorerControl.SelectionSet;
                }
            }

            /// <summary>
            /// Active control, the review page.
            /// </summary>
            public Control Control
            {
                get
                {
                    // The page itself, not the BOM control, is reported as the active control.
                    return m_control;
                }
            }
           
            /// <summary>
            /// The item BOM control customizer.
            /// </summary>
            public ICustomizer Customizer
            {
                get
                {
                    // The nested class may read the page's private field directly; this is the
                    // same object that ItemBOMControl returns.
                    return ((ReviewItemsPage)m_control).m_itemRevBomAssignControl.Customizer;
                }
            }


            /// <summary>
            /// The item BOM control command provider.
            /// </summary>
            public CommandProviderSet CommandProviders
            {
                get
                {
                    // Commands come from the BOM control, so explorer commands act on the reviewed
                    // items.
                    return ((ReviewItemsPage)m_control).ItemBOMControl.CommandProviders;
                }
            }
        }
    }
}
