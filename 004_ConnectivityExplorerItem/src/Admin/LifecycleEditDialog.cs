/*
 * Lets an administrator choose which lifecycle action runs on one state transition. The
 * constructor stores the transition and controller, then Init fills a read-only combo editor with
 * every action name the controller returns. Init also asks the controller for the action currently
 * set on the transition and shows it as the single row of a list bound to the grid. On OK the
 * chosen name is matched back to an action id and sent to the controller together with the id read
 * at start-up. Right-clicks on the grid are swallowed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

//ExplorerFoundation API
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Foundation;

//Request Base API
using Connectivity.Request.Runtime;

//Service Base API
using Connectivity.Services.LifeCyclesAndRevisions;
using Autodesk.DataManagement.Client.Framework.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// Allows the admin to edit a state transition action
    /// </summary>
    public class LifecycleEditDialog : ExplorerDialog
    {
        /// <summary>
        /// Cell editor for the Action column; Init fills it with action names and turns off typing,
        /// so the user can only pick from the list.
        /// </summary>
        RepositoryItemComboBox m_itemComboBox = new RepositoryItemComboBox();
        
        #region Constructors

        /// <summary>
        /// Constructs an instance of the dialog
        /// </summary>
        public LifecycleEditDialog()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Constructs an instance of the dialog
        /// </summary>
        /// <param name="transitionDef">The state transition definition</param>
        /// <param name="controller">The entity controller.  
        /// It knows which kind of entity is being edited.  Items, Custom Objects, 
        /// Documents and Change Orders all have controller classes for a similar purpose.</param>
        public LifecycleEditDialog(LifeCycleDefEx transitionDef, ILifeCycleController controller)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Both fields must be set before Init runs, because Init reads them to load actions
            // and the current transition action.
            m_transitionDef = transitionDef;
            m_controller = controller;

            Init();

            this.Text = Resource.IDS_LIFECYCLEEDITDIALOG_FORM_TITLE;
        }

        /// <summary>
        /// Initializes UI for ItemLifecycleEditDialog
        /// </summary>
        private void Init()
        {
            // grabs all of the state transition actions
            m_actions = m_controller.GetLifeCycleActions();

            // populate grid's combo box
            foreach (LifeCycleAction action in m_actions)
            {
                // Only names go into the combo; on OK the selected name is mapped back to an
                // action id by searching m_actions.
                m_itemComboBox.Items.Add(action.Name);
            }
            // Need to add combo box to the combo style and indicate the user cannot enter text into the box
            m_itemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Registers the editor with the grid so the Action column can use it as its ColumnEdit
            // below.
            this.m_lifecycelGridControl.RepositoryItems.Add(m_itemComboBox);
            m_stateTransitionHintLabel.Text = m_transitionDef.GetHintLabel();
           
            lifecycleRule.Rule = Resource.IDS_LIFECYCLEEDITDIALOG_RULE_GRIDCOLUMN_VALUE;
            

            // Get the state transition currently governing
            try
            {
                // The id read here is kept and later passed back to the controller as the
                // transition's present action when OK is pressed.
                m_actionId = m_controller.GetLifeCycleTransitionAction(m_transitionDef);
            }
            catch (Exception e)
            {
                throw e;
            }

            // The controller's description of the current action becomes the starting text in the
            // Action cell.
            lifecycleRule.Action = m_controller.GetActionDescription(m_actionId);
            m_lifecycleRuleList.Add(lifecycleRule);
            // The column lookups by "Action" and "Rule" that follow depend on the grid having
            // built those columns from the bound LifecycleRules object.
            this.m_lifecycelGridControl.DataSource = m_lifecycleRuleList;
            this.m_lifecycleStateGridView.Columns["Action"].ColumnEdit = this.m_itemComboBox;
            this.m_lifecycleStateGridView.Columns["Action"].Caption = Resource.IDS_ACTION_COLUMN_CAPTION;
            // Rule is read-only, so Action is the only cell the user can change.
            this.m_lifecycleStateGridView.Columns["Rule"].OptionsColumn.AllowEdit = false;
            this.m_lifecycleStateGridView.Columns["Rule"].OptionsColumn.FixedWidth = true;
            this.m_lifecycleStateGridView.Columns["Rule"].Caption = Resource.IDS_RULE_COLUMN_CAPTION;
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LifecycleEditDialog));
            this.m_stateTransitionHintLabel = new System.Windows.Forms.Label();
            this.m_lifecycelGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_lifecycleStateGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycelGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycleStateGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_stateTransitionHintLabel
            // 
            resources.ApplyResources(this.m_stateTransitionHintLabel, "m_stateTransitionHintLabel");
            this.m_stateTransitionHintLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_stateTransitionHintLabel.BackColor = System.Drawing.SystemColors.Control;
            this.m_stateTransitionHintLabel.Name = "m_stateTransitionHintLabel";
            this.m_helpProviderDialog.SetShowHelp(this.m_stateTransitionHintLabel, ((bool)(resources.GetObject("m_stateTransitionHintLabel.ShowHelp"))));
            // 
            // m_lifecycelGridControl
            // 
            this.m_lifecycelGridControl.EmbeddedNavigator.Name = "";
            resources.ApplyResources(this.m_lifecycelGridControl, "m_lifecycelGridControl");
            this.m_lifecycelGridControl.MainView = this.m_lifecycleStateGridView;
            this.m_lifecycelGridControl.Name = "m_lifecycelGridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_lifecycelGridControl, ((bool)(resources.GetObject("m_lifecycelGridControl.ShowHelp"))));
            this.m_lifecycelGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_lifecycleStateGridView});
            // 
            // m_lifecycleStateGridView
            // 
            this.m_lifecycleStateGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Window;
            this.m_lifecycleStateGridView.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_lifecycleStateGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_lifecycleStateGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_lifecycleStateGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_lifecycleStateGridView.GridControl = this.m_lifecycelGridControl;
            resources.ApplyResources(this.m_lifecycleStateGridView, "m_lifecycleStateGridView");
            this.m_lifecycleStateGridView.Name = "m_lifecycleStateGridView";
            this.m_lifecycleStateGridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_lifecycleStateGridView.OptionsCustomization.AllowGroup = false;
            this.m_lifecycleStateGridView.OptionsMenu.EnableColumnMenu = false;
            this.m_lifecycleStateGridView.OptionsMenu.EnableFooterMenu = false;
            this.m_lifecycleStateGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_lifecycleStateGridView.OptionsNavigation.UseTabKey = false;
            this.m_lifecycleStateGridView.OptionsView.ShowGroupPanel = false;
            this.m_lifecycleStateGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_lifecycleStateGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_lifecycleStateGridView_MouseDown);
            // 
            // m_helpButton
            // 
            this.m_helpButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.UseVisualStyleBackColor = false;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            this.m_cancelButton.UseVisualStyleBackColor = false;
            // 
            // m_okButton
            // 
            this.m_okButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.UseVisualStyleBackColor = false;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // LifecycleEditDialog
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_lifecycelGridControl);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_stateTransitionHintLabel);
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_psadminlifecycleeditref.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "LifecycleEditDialog";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));

            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycelGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycleStateGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Event handlers

        private void m_okButton_Click(object sender, EventArgs e)
        {
            // Holds the action id read in Init, which the controller receives as the transition's
            // present action.
            long newActionId = m_actionId;

            // look up id of new action
            string actionName = m_lifecycleStateGridView.GetRowCellValue(0, m_lifecycleStateGridView.Columns["Action"]) as string;

            // -1 means no match. Names compare case-insensitively and the first match wins; if the
            // cell text matches no action name, nothing is written and the dialog just closes.
            long actionId = -1;
            foreach (LifeCycleAction action in m_actions)
            {
                if (String.Compare(action.Name, actionName, true) == 0)
                {
                    actionId = action.Id;
                    break;
                }
            }

            if (actionId >= 0)
            {
                // update vault
                try
                {
                    m_controller.SetLifeCycleTransitionAction(m_transitionDef,
                        newActionId, actionId);
                }
                catch (Exception exception)
                {
                    // A failed update is reported to the user, and the dialog still closes
                    // afterwards.
                    Library.ShowError(exception, null);
                }
            }

            this.Close();
        }

        private void m_helpButton_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #endregion

        #region Member fields
        LifeCycleDefEx m_transitionDef;
        ILifeCycleController m_controller;
        /// <summary>
        /// Stays 0 until Init replaces it with the controller's value.
        /// </summary>
        long m_actionId = 0;
        /// <summary>
        /// Holds exactly one object, lifecycleRule, so the grid always shows a single row, which is
        /// why OK reads row 0.
        /// </summary>
        ArrayList m_lifecycleRuleList = new ArrayList();
        LifecycleRules lifecycleRule = new LifecycleRules();

        /// <summary>
        /// Loaded once in Init and used twice: to fill the combo and to turn the chosen name back
        /// into an id.
        /// </summary>
        List<ILifeCycleAction> m_actions;
        private DevExpress.XtraGrid.GridControl m_lifecycelGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_lifecycleStateGridView;

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_helpButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Label m_stateTransitionHintLabel;

        #endregion

        private void m_lifecycleStateGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.DXMouseEventArgs args = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e);
                // Marking right-button presses as handled keeps the grid from processing them.
                args.Handled = true;
            }
        }
    }
}
