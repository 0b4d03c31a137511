/*
 * Shows the item revisions linked to one file in a grid and lets the user pick one. The
 * constructor wraps each revision in an ItemRevisionExplorerObject, loads them into a GridDriver
 * and selects the first row. The driver's focus-changed event keeps m_selectedItem current, and
 * that field decides whether OK is enabled. Double-clicking a row accepts the dialog just as OK
 * does. The form registers itself with the active control manager when built and unregisters on
 * closing, and in between it exposes the grid's selection, customizer and command providers
 * through ActiveControlObject.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Admin;
using Connectivity.Explorer.Item;
using Connectivity.Explorer.Document;

using Connectivity.Services;
using Connectivity.Services.Item;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Summary description for ItemFileLinksForm.
	/// </summary>
	public class ItemFileLinksForm : ExplorerDialog, ActiveControlObject
	{
		public const string SERVICE_NAME = "GoTo Item Grid";

		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Label m_label;
		private System.ComponentModel.Container components;

		private GridDriver m_gridDriver;
        private Button m_helpButton;
        private DevExpress.XtraGrid.GridControl m_linksGrid;
        /// <summary>
        /// Stays null until a focus change reports an item revision; SelectedItem reads through it,
        /// so callers should use that property only after the dialog closed with OK, which is
        /// enabled only while this is non-null.
        /// </summary>
        private ItemRevisionExplorerObject m_selectedItem = null;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        /// <summary>
        /// The same container is handed to the grid driver and returned by SelectionSet, so the
        /// active control manager sees the grid's selection.
        /// </summary>
        private ExplorerSelectionContainer m_selectionSet = new ExplorerSelectionContainer();

		public ItemFileLinksForm(File file, List<ItemRevision> itemRevisions)
		{
			InitializeComponent();

			Text += " " + file.Name;

			// make me active by default
			ExplorerApp.Application.ActiveControlManager.AddControl(this);

			// init grid driver
			m_gridDriver = new GridDriver(m_linksGrid, SERVICE_NAME);

			// set context and some other properties
			PropertyProvider emptyProvider = ExplorerApp.PropertyManager.GetProviderCopy(typeof(ItemRevisionExplorerObject));
			m_gridDriver.SetContext(emptyProvider, null, true);

			m_gridDriver.SelectionSet = m_selectionSet;
			m_gridDriver.EnableExplorerObjectMenus = false;
			// The driver's own menus and double-click command are switched off so that a double
			// click reaches OnGridDoubleClick and accepts the dialog instead.
			m_gridDriver.ExecuteDefaultCommandOnDblClk = false;

			m_gridDriver.FocusChanged += new GridDriver.FocusChangedHandler( this.OnGridDriverFocusChanged );

			// look for double clicks
            m_linksGrid.DoubleClick += new EventHandler(this.OnGridDoubleClick);

			// add everything to the grid
			List<ItemRevisionExplorerObject> objsToSet = new List<ItemRevisionExplorerObject>( itemRevisions.Count );
			foreach (ItemRevision itemRevision in itemRevisions)
			{
				objsToSet.Add( new ItemRevisionExplorerObject(itemRevision) );
			}
			// add all objects to the driver
			m_gridDriver.AddObjects( objsToSet );
			// Apply runs after all objects are added and before the first row is selected.
			m_gridDriver.Apply();

			// select the first item
			if (itemRevisions.Count > 0)
			{
				ArrayList setObjs = new ArrayList();
				setObjs.Add( objsToSet[0] );
				m_gridDriver.SetSelection( setObjs );
			}

			// With an empty revision list no row is selected and OK starts disabled.
			SetButtonState();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Properties
		//////////////////////////////////////////////////////////////////////////////
		public ItemRevision SelectedItem
		{
			get
			{
				return m_selectedItem.ItemRevision;
			}
		}


		#endregion

		#region Events

		//////////////////////////////////////////////////////////////////////////////
		private void OnDialogClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Pairs with the AddControl call in the constructor so the manager drops this form
			// once it closes.
			ExplorerApp.Application.ActiveControlManager.RemoveControl( this );
		}

		//////////////////////////////////////////////////////////////////////////////
		private void OnGridDriverFocusChanged( GridDriver sender, object gridView )
		{
			// The as-cast yields null for any focused object of another type, which disables OK.
			m_selectedItem = m_gridDriver.GetFocusedObject() as ItemRevisionExplorerObject;

			SetButtonState();
		}

		//////////////////////////////////////////////////////////////////////////////
		protected virtual void OnGridDoubleClick(object sender, EventArgs e)
		{
			// accept the dialog only if the double click was on a row
			MouseEventArgs me = e as MouseEventArgs;
			// DoubleClick is declared with plain EventArgs, and only mouse arguments carry the
			// coordinates needed for the hit test.
			if (me == null) return;

			if (me.Button != MouseButtons.Left) return;

			Point point = new Point(me.X, me.Y);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = m_gridView.CalcHitInfo(point);
			// Double clicks on column headers or empty grid space are ignored.
			if (!hitInfo.InRow) return;

			// Copying the OK button's result makes a row double click look the same to the caller
			// as pressing OK.
			DialogResult = m_btnOK.DialogResult;
			Close();
		}

		//////////////////////////////////////////////////////////////////////////////
		private void OnHelpClicked(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		#endregion

		#region Internal Implementation

		//////////////////////////////////////////////////////////////////////////////
		private void SetButtonState()
		{
			m_btnOK.Enabled = (m_selectedItem != null);
		}

		#endregion

		#region ActiveControlObject Members

		public ExplorerSelectionSet SelectionSet
		{
			get
			{
				return m_selectionSet;
			}
		}

		public Control Control
		{
			get
			{
				// The grid, not the form, is the control the active control manager works with.
				return m_linksGrid;
			}
		}

		public ICustomizer Customizer
		{
			get
			{
				return m_gridDriver.Customizer;
			}
		}

		public CommandProviderSet CommandProviders
		{
			get
			{
				return m_gridDriver.DefaultProviderSet;
			}
		}

		#endregion

		#region Generated Code

		/// <summary>
		/// OK and Cancel become the Accept and Cancel buttons, so Enter and Escape close the dialog
		/// with the matching result; the layout and text come from resources.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemFileLinksForm));
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_label = new System.Windows.Forms.Label();
            this.m_linksGrid = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_helpButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_linksGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Name = "m_btnOK";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnOK, ((bool)(resources.GetObject("m_btnOK.ShowHelp"))));
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnCancel, ((bool)(resources.GetObject("m_btnCancel.ShowHelp"))));
            // 
            // m_label
            // 
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            this.m_helpProviderDialog.SetShowHelp(this.m_label, ((bool)(resources.GetObject("m_label.ShowHelp"))));
            // 
            // m_linksGrid
            // 
            resources.ApplyResources(this.m_linksGrid, "m_linksGrid");
            // 
            // m_linksGrid.EmbeddedNavigator
            // 
            this.m_linksGrid.EmbeddedNavigator.Name = "";
            this.m_linksGrid.MainView = this.m_gridView;
            this.m_linksGrid.Name = "m_linksGrid";
            this.m_helpProviderDialog.SetShowHelp(this.m_linksGrid, ((bool)(resources.GetObject("m_linksGrid.ShowHelp"))));
            this.m_linksGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.GridControl = this.m_linksGrid;
            resources.ApplyResources(this.m_gridView, "m_gridView");
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsNavigation.UseTabKey = false;
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.Click += new System.EventHandler(this.OnHelpClicked);
            // 
            // ItemFileLinksForm
            // 
            this.AcceptButton = this.m_btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_linksGrid);
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpKeyword = "ID_GoToAssociatedItem.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ItemFileLinksForm";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnDialogClosing);
            ((System.ComponentModel.ISupportInitialize)(this.m_linksGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	} // end of class ItemFileLinksForm
} // end of namespace Connectivity.Explorer.Item
