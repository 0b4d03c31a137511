/*
 * Shows the preview step of an item assign or update wizard: a page that hosts an item revision
 * and BOM control, filled from the wizard's shared data model, and passes the user's edits back
 * into that model. The constructor connects the control to the model's data manager, BOM links and
 * root item revisions, and registers an active control object so the application's selection set,
 * customizer and command providers come from the embedded control. Item number and title edits are
 * copied into the model as they happen, and Next stores the final revision list. Cancel or close
 * handlers, attached and detached as the page's parent changes, delete revisions whose status says
 * they do not exist.
 */
#region Namespace Inclusions

using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Connectivity.Common.Utils;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

#endregion

namespace Connectivity.Explorer.Item
{
    public class PreviewItemsPage : UserControl, WizardDialog.IPage
    {
        #region Fields

        Label m_welcomeMessage;
        private Label label1;
        private GroupBox groupBox1;
        private Label label2;

        private System.ComponentModel.Container components = null;

        private ItemRevBomAssignControl m_assignRevBomControl;
        private WizardDialog m_wizard;
        private AssignUpdateItemsDataModel m_dataModel = null;

        /// <summary>
        /// Set by OnNextButtonPressed and read in OnParentChanged, where it decides whether the
        /// cancel and close handlers are detached rather than attached; it is cleared there after
        /// use.
        /// </summary>
        private Boolean m_isNextButtonPressed = false;
        private ActiveControlObject m_activeControlObject = null;

        #endregion

        /// <summary>
        /// constructor for visual studio designer
        /// </summary>
        public PreviewItemsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the control - invoked by move wizard
        /// </summary>
        public PreviewItemsPage(WizardDialog wizard)
        {
            // The wait cursor lasts for the whole setup, and disposing the changer restores it
            // even when setup throws.
            using (CurrentCursorChanger cursorChanger = new CurrentCursorChanger(Cursors.WaitCursor))
            {
                try
                {
                    m_wizard = wizard;
                    // Back stays disabled while this page is shown and is turned on again only in
                    // OnNextButtonPressed.
                    m_wizard.BackButtonStyle.Enabled = false;
                    m_dataModel = m_wizard.DataModel as AssignUpdateItemsDataModel;


                    // Must run before the welcome text is set below, because the labels and the
                    // embedded control are created here.
                    InitializeComponent();

                    // Only the title argument differs: the promote mode uses the assign-items
                    // title and every other mode uses the update-items title.
                    if (m_dataModel.PromoteMode == PromoteWizarMode.PROMOTE_MODE)
                    {
                        m_welcomeMessage.Text = string.Format(Resource.IDS_ASSIGNITEMS_WIZARD_WELCOME_STRING, Resource.IDS_ASSIGNITEMS_WIZARD_FIRST_TITLE);
                    }
                    else
                    {
                        m_welcomeMessage.Text = string.Format(Resource.IDS_ASSIGNITEMS_WIZARD_WELCOME_STRING, Resource.IDS_UPDATEITEMS_WIZARD_FIRST_TITLE);
                    }

                    m_assignRevBomControl.Font = Connectivity.Common.SystemFonts.IconTitleFont;
                    m_assignRevBomControl.Mode = ComponentMode.ITEM_STATE_DEP_MODE;
                    m_assignRevBomControl.EnableExplorerObjectMenus = true;
                    m_assignRevBomControl.WizardStage = PromoteStage.PreviewItems;

                    m_assignRevBomControl.ExplorerDataModel = m_dataModel.DataMgr;
                    m_assignRevBomControl.BindItemPropertiesChangeEvent();
                    m_assignRevBomControl.OnItemPropertyValueChanged += OnItemPropertyValueChanged;

                    m_assignRevBomControl.Links = m_dataModel.BomLinks;
                    m_assignRevBomControl.ItemRevisionList = m_dataModel.GetRootItemRevisions();

                    // Registering this object lets the application's active control manager route
                    // selection, customization and commands to the embedded BOM control.
                    m_activeControlObject = new PreviewPageControlObject(m_wizard, this);
                    ExplorerApp.Application.ActiveControlManager.AddControl(m_activeControlObject);
                }
                catch (Exception ex)
                {
                    // When setup fails, the cleanup handlers are still attached so uncommitted
                    // revisions get deleted on cancel or close, and Next is disabled before the
                    // exception propagates.
                    m_wizard.CancelButtonEvent += new System.EventHandler(m_wizard_CancelButtonEvent);
                    m_wizard.Closed += new System.EventHandler(m_wizard_CancelButtonEvent);

                    m_wizard.NextButtonStyle.Enabled = false;

                    throw ex;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewItemsPage));
            this.m_welcomeMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_assignRevBomControl = new Connectivity.Explorer.Item.ItemRevBomAssignControl();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_welcomeMessage
            // 
            resources.ApplyResources(this.m_welcomeMessage, "m_welcomeMessage");
            this.m_welcomeMessage.Name = "m_welcomeMessage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.AutoEllipsis = true;
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.m_assignRevBomControl);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_assignRevBomControl
            // 
            resources.ApplyResources(this.m_assignRevBomControl, "m_assignRevBomControl");
            this.m_assignRevBomControl.CompareMode = false;
            this.m_assignRevBomControl.Context = null;
            this.m_assignRevBomControl.ContextMenuProvider = null;
            this.m_assignRevBomControl.DisplayStatus = true;
            this.m_assignRevBomControl.EditError = false;
            this.m_assignRevBomControl.ExplorerDataModel = null;
            this.m_assignRevBomControl.IsDirty = false;
            this.m_assignRevBomControl.IsReordered = false;
            this.m_assignRevBomControl.IsRestoredOrder = false;
            this.m_assignRevBomControl.ItemRevision = null;
            this.m_assignRevBomControl.Name = "m_assignRevBomControl";
            this.m_assignRevBomControl.Parent = null;
            this.m_assignRevBomControl.TipBomDisplayed = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PreviewItemsPage
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_welcomeMessage);
            this.MinimumSize = new System.Drawing.Size(730, 440);
            this.Name = "PreviewItemsPage";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Properties

        public ItemRevBomAssignControl ItemBOMControl
        {
            get { return m_assignRevBomControl; }
        }

        #endregion

        #region IPage Members

        /// <summary>
        /// Callback for next button
        /// </summary>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            // Commits any value still being edited, so the list read next includes the user's last
            // change.
            m_assignRevBomControl.SaveEditingValue();
            m_dataModel.AllItemList = m_assignRevBomControl.getFinalList();

            // Mirrors the constructor, which turned Back off when this page was created.
            workFlow.BackButtonStyle.Enabled = true;

            m_isNextButtonPressed = true;
            return true;
        }

        /// <summary>
        /// Callback for back button
        /// </summary>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            return false;
        }

        /// <summary>
        /// Runs when the page is placed in or taken out of the wizard. Before Next the handlers are
        /// attached; after Next they are removed, so leaving forward no longer deletes revisions.
        /// Removal with a new delegate works because delegates compare equal by target and method.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (m_isNextButtonPressed)
            {
                m_wizard.CancelButtonEvent -= new EventHandler(m_wizard_CancelButtonEvent);

                m_wizard.Closed -= new EventHandler(m_wizard_CancelButtonEvent);
                m_isNextButtonPressed = false;
            }
            else
            {
                m_wizard.CancelButtonEvent += new System.EventHandler(m_wizard_CancelButtonEvent);
                m_wizard.Closed += new System.EventHandler(m_wizard_CancelButtonEvent);
            }

            base.OnParentChanged(e);
        }
        #endregion

        /// <summary>
        /// Any change type other than ItemNumber is stored as title changes; each call replaces the
        /// previous dictionary in the model rather than merging.
        /// </summary>
        private void OnItemPropertyValueChanged(Dictionary<string, string> changedData, ChangedDataType changedDataType)
        {
            if (changedDataType == ChangedDataType.ItemNumber)
            {
                m_dataModel.ChangedItemNumbers = changedData;
            }
            else
            {
                m_dataModel.ChangedItemTitles = changedData;
            }
        }

        /// <summary>
        /// Collects revisions whose status is RevisionStatusNotExist or
        /// RevisionStatusNotExistInUserStore and deletes them through the control's data manager in
        /// one call.
        /// </summary>
        void m_wizard_CancelButtonEvent(object sender, EventArgs e)
        {
            // Delete the item iterations that were never committed
            ItemDataMgr dataMgr = (ItemDataMgr)m_assignRevBomControl.ExplorerDataModel;
            List<ItemRevision> itemRevs = m_assignRevBomControl.getFinalList();
            if (itemRevs == null)
            {
                itemRevs = new List<ItemRevision>();
            }
            // A null list was turned into an empty one just above, so both null and empty fall
            // back to the revisions held in the model's ItemsAndFiles; for example, a control with
            // no revisions yet still lets the model's revisions be checked.
            if (itemRevs.Count < 1)
            {
                itemRevs = m_dataModel.ItemsAndFiles.GetItemRevisions();
            }

            List<ItemRevision> revsNeedBeRemoved = new List<ItemRevision>();

            foreach (ItemRevision itemRev in itemRevs)
            {
                if (itemRev.Status == ItemRevision.RevisionStatus.RevisionStatusNotExist
                    || itemRev.Status == ItemRevision.RevisionStatus.RevisionStatusNotExistInUserStore)
                {
                    revsNeedBeRemoved.Add(itemRev);
                }
            }
            // The delete call is skipped when no revision matched.
            if (revsNeedBeRemoved.Count > 0)
            {
                dataMgr.DeleteItemIterations(revsNeedBeRemoved);
            }


        }

        /// <summary>
        /// Adapter handed to the active control manager; each property reads through the page to
        /// its embedded ItemRevBomAssignControl at the time it is asked.
        /// </summary>
        internal class PreviewPageControlObject : ActiveControlObject
        {
            private System.Windows.Forms.Control m_control;
            private WizardDialog m_wizardForm;
            public PreviewPageControlObject(WizardDialog wizard, PreviewItemsPage previewItemsPageCtl)
            {
                m_wizardForm = wizard;
                m_control = previewItemsPageCtl;
            }

            public ExplorerSelectionSet SelectionSet
            {
                get
                {
                    // The BOM control is used through its IExplorerControl interface to reach the
                    // selection set.
                    IExplorerControl control = ((PreviewItemsPage)m_control).ItemBOMControl as IExplorerControl;
                    return control.SelectionSet;
                }
            }

            public System.Windows.Forms.Control Control
            {
                get
                {
                    return m_control;
                }

            }

            public ICustomizer Customizer
            {
                get
                {
                    // A nested class may read the page's private field directly; this yields the
                    // same control as ItemBOMControl.
                    return ((PreviewItemsPage)m_control).m_assignRevBomControl.Customizer;
                }
            }

            public CommandProviderSet CommandProviders
            {
                get
                {
                    return ((PreviewItemsPage)m_control).ItemBOMControl.CommandProviders;
                }
            }
        }
    }
}
