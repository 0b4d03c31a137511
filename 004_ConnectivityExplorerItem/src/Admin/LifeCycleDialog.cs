/*
 * A dialog that lists lifecycle definitions in a read-only grid and opens an edit dialog for one
 * selected row. The constructor builds the designer controls, stores the controller, then Init
 * fills the definition-name combo box and binds the grid to the controller's records for the
 * selected name. Changing the combo selection rebinds the grid, and the edit button hands the
 * selected row object and the same controller to LifecycleEditDialog. Every data call goes through
 * the one stored controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Data;

using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Explorer.Framework;
using Connectivity.Common.Utils;

namespace Connectivity.Explorer.Item.Admin
{
	public class LifecycleDialog : ExplorerDialog
	{
        private DevExpress.XtraGrid.Views.Grid.GridView m_lifecycleStateGridView;

		private System.ComponentModel.Container components = null;

        
        private DevExpress.XtraGrid.GridControl m_lifecycleGridControl;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_helpButton;
        private System.Windows.Forms.Button m_editButton;
        private System.Windows.Forms.ComboBox m_defComboBox;
        private System.Windows.Forms.Label m_defLabel;

        /// <summary>
        /// Source of all grid data and definition names; it is also passed on to the edit dialog,
        /// so it must be set before Init runs.
        /// </summary>
        private ILifeCycleController m_controller = null;

        #region Constructor

        public LifecycleDialog( ILifeCycleController controller )
		{
			// InitializeComponent creates the controls that Init uses, and the controller is
			// assigned before Init because Init queries it at once.
			InitializeComponent();
            m_controller = controller;
            Init();
		}

        #endregion Constructors

        #region Initialization

        private void Init()
        {
            // The wait cursor stays up for the whole load and is restored when the using block
            // disposes the changer.
            using ( CurrentCursorChanger cursorChanger = new CurrentCursorChanger( Cursors.WaitCursor ) )
            {
                // multi line can wrap
                DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                // The memo editor is registered with the grid so the Description column can wrap,
                // which works with RowAutoHeight from the designer.
                this.m_lifecycleGridControl.RepositoryItems.Add( repositoryItemMemoEdit );

                try
                {
                    List<string> lifeCycleDefnames = m_controller.GetLifeCycleDefNames();
                    // A null list means there are no definition names to choose from, so the combo
                    // box and label are hidden and the grid takes their space: with grid Top 40
                    // and label Top 10, diff is 30, the grid moves to 10 and grows 30 taller,
                    // keeping its bottom edge.
                    if ( lifeCycleDefnames == null )
                    {
                        m_defComboBox.Hide();
                        m_defLabel.Hide();
                        int diff = m_lifecycleGridControl.Top - m_defLabel.Top;
                        m_lifecycleGridControl.Top = m_defLabel.Top;
                        m_lifecycleGridControl.Height += diff;
                    }
                    else
                    {
                        foreach ( string defName in lifeCycleDefnames )
                        {
                            m_defComboBox.Items.Add( defName );
                        }
                        // Selecting the first name gives SelectedItem a value for the binding
                        // below.
                        m_defComboBox.SelectedIndex = 0;
                    }

                    // When the combo box was hidden, SelectedItem is null and the controller
                    // receives null.
                    m_lifecycleGridControl.DataSource = m_controller.GetLifeCycleExtDefs( m_defComboBox.SelectedItem as string );

                    //Column Headers
                    m_lifecycleStateGridView.Columns[ "Description" ].ColumnEdit = repositoryItemMemoEdit;
                    // These columns are created from the bound objects' properties by the
                    // DataSource assignment, so this setup must follow it and each string must
                    // match a property name.
                    m_lifecycleStateGridView.Columns[ "Description" ].Caption = Connectivity.Explorer.Item.Resource.IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_CAPTION;
                    m_lifecycleStateGridView.Columns[ "FromState" ].Caption = Connectivity.Explorer.Item.Resource.IDS_LIFECYCLEDIALOG_FROMSTATE_GRIDCOLUMN_CAPTION;
                    m_lifecycleStateGridView.Columns[ "ToState" ].Caption = Connectivity.Explorer.Item.Resource.IDS_LIFECYCLEDIALOG_TOSTATE_GRIDCOLUMN_CAPTION;
                    m_lifecycleStateGridView.Columns[ "LifecycleType" ].Caption = Connectivity.Explorer.Item.Resource.IDS_LIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_CAPTION;

                    //visibility order
                    m_lifecycleStateGridView.Columns[ "FromState" ].VisibleIndex = 0;
                    m_lifecycleStateGridView.Columns[ "ToState" ].VisibleIndex = 1;
                    m_lifecycleStateGridView.Columns[ "Description" ].VisibleIndex = 2;
                    m_lifecycleStateGridView.Columns[ "LifecycleType" ].VisibleIndex = 3;

                    //hide ids
                    m_lifecycleStateGridView.Columns[ "FromStateId" ].VisibleIndex = -1;
                    // A VisibleIndex of -1 hides the id columns in the grid.
                    m_lifecycleStateGridView.Columns[ "ToStateId" ].VisibleIndex = -1;

                    //hide ids for column chooser
                    m_lifecycleStateGridView.Columns[ "FromStateId" ].OptionsColumn.ShowInCustomizationForm = false;
                    // Without this the user could show the hidden id columns again through the
                    // column chooser.
                    m_lifecycleStateGridView.Columns[ "ToStateId" ].OptionsColumn.ShowInCustomizationForm = false;


                    // clear sorting
                    m_lifecycleStateGridView.ClearSorting();
                    // After any existing sort is cleared, rows are ordered by FromState,
                    // descending.
                    m_lifecycleStateGridView.Columns[ "FromState" ].SortOrder = ColumnSortOrder.Descending;
                }
                catch ( Exception ex )
                {
                    throw ex;
                }

                // Set the title of the form
                this.Text = Resource.IDS_LIFECYCLEDIALOG_FORM_TITLE;
            }
        }
        #endregion Initialization

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LifecycleDialog));
            this.m_lifecycleGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_lifecycleStateGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_editButton = new System.Windows.Forms.Button();
            this.m_defComboBox = new System.Windows.Forms.ComboBox();
            this.m_defLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycleGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycleStateGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lifecycleGridControl
            // 
            resources.ApplyResources(this.m_lifecycleGridControl, "m_lifecycleGridControl");
            // 
            // m_lifecycleGridControl.EmbeddedNavigator
            // 
            this.m_lifecycleGridControl.EmbeddedNavigator.Name = "";
            this.m_lifecycleGridControl.MainView = this.m_lifecycleStateGridView;
            this.m_lifecycleGridControl.Name = "m_lifecycleGridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_lifecycleGridControl, ((bool)(resources.GetObject("m_lifecycleGridControl.ShowHelp"))));
            this.m_lifecycleGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_lifecycleStateGridView});
            // 
            // m_lifecycleStateGridView
            // 
            this.m_lifecycleStateGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.m_lifecycleStateGridView.GridControl = this.m_lifecycleGridControl;
            this.m_lifecycleStateGridView.Name = "m_lifecycleStateGridView";
            this.m_lifecycleStateGridView.OptionsBehavior.Editable = false;
            this.m_lifecycleStateGridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_lifecycleStateGridView.OptionsCustomization.AllowGroup = false;
            this.m_lifecycleStateGridView.OptionsNavigation.UseTabKey = false;
            this.m_lifecycleStateGridView.OptionsView.RowAutoHeight = true;
            this.m_lifecycleStateGridView.OptionsView.ShowGroupPanel = false;
            this.m_lifecycleStateGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.m_lifecycleStateGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_lifecycleStateGridView_MouseDown);
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.UseVisualStyleBackColor = false;
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.UseVisualStyleBackColor = false;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_editButton
            // 
            resources.ApplyResources(this.m_editButton, "m_editButton");
            this.m_editButton.Name = "m_editButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_editButton, ((bool)(resources.GetObject("m_editButton.ShowHelp"))));
            this.m_editButton.Click += new System.EventHandler(this.m_editButton_Click);
            // 
            // m_defComboBox
            // 
            this.m_defComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_defComboBox, "m_defComboBox");
            this.m_defComboBox.Name = "m_defComboBox";
            this.m_defComboBox.SelectedIndexChanged += new System.EventHandler(this.m_defComboBox_SelectedIndexChanged);
            // 
            // m_defLabel
            // 
            resources.ApplyResources(this.m_defLabel, "m_defLabel");
            this.m_defLabel.Name = "m_defLabel";
            this.m_helpProviderDialog.SetShowHelp(this.m_defLabel, ((bool)(resources.GetObject("m_defLabel.ShowHelp"))));
            // 
            // LifecycleDialog
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.m_okButton;
            this.Controls.Add(this.m_defLabel);
            this.Controls.Add(this.m_defComboBox);
            this.Controls.Add(this.m_editButton);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_lifecycleGridControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_psadminlifecycleref.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "LifecycleDialog";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycleGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lifecycleStateGridView)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion Windows Form Designer generated code

        #region EventHandlers

        private void m_helpButton_Click( object sender, System.EventArgs e )
        {
            // ShowHelp comes from the ExplorerDialog base class.
            ShowHelp();
        }

        private void m_lifecycleStateGridView_MouseDown( object sender, MouseEventArgs e )
        {
            // Marking the right click handled stops the grid from acting on it.
            if( e.Button == MouseButtons.Right )
            {
                // Suppress the grid's default handling of a right click
                DXMouseEventArgs ea = DXMouseEventArgs.GetMouseArgs( e );
                ea.Handled = true;
            }
        }

        private void m_editButton_Click( object sender, EventArgs e )
        {
            try
            {
                int[] p = m_lifecycleStateGridView.GetSelectedRows();
                // Editing needs exactly one selected row; zero or several selections do nothing.
                if ( p.Length == 1 )
                {
                    int rowHandle = p [ 0 ];
                    // Negative row handles do not refer to data rows, so they are skipped along
                    // with invalid handles.
                    if ( m_lifecycleStateGridView.IsValidRowHandle( rowHandle ) && rowHandle >= 0 )
                    {
                        // The bound row is cast with as, so a row of another type arrives at the
                        // edit dialog as null.
                        LifeCycleDefEx lifeCycleDef = m_lifecycleStateGridView.GetRow( rowHandle ) as LifeCycleDefEx;

                        LifecycleEditDialog dlg = new LifecycleEditDialog( lifeCycleDef, m_controller );
                        dlg.ShowDialog();
                    }
                }
            }
            catch ( Exception ex )
            {
                // Any failure while opening or running the edit dialog is reported in an error
                // dialog and not passed on.
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError( ex, null );
            }
        }

        private void m_defComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            string defName = m_defComboBox.SelectedItem as string;
            // Each selection change asks the controller again for the records of the chosen name.
            m_lifecycleGridControl.DataSource = m_controller.GetLifeCycleExtDefs( defName );
            // RefreshDataSource makes the grid reload and redraw from the new source.
            m_lifecycleGridControl.RefreshDataSource();
        }

        #endregion EventHandlers
    }
}
