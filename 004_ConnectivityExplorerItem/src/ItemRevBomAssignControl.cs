/*
 * A Windows Forms control that shows an item revision BOM and lets the user switch, through a
 * drop-down, between a tree view and three flat list views: all, new and updated items. Cell edits
 * in either the grid or the tree are written back through m_bomUIMgr. Edits to the
 * "Title(Item,CO)" column are also raised through OnItemPropertyValueChanged as a dictionary keyed
 * by item number. BindItemPropertiesChangeEvent must run once m_bomUIMgr and both drivers exist,
 * or edits and data changes go unhandled. Report exports the current BOM to Excel or CSV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Common.Utils;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;


namespace Connectivity.Explorer.Item
{
	public partial class ItemRevBomAssignControl :
		ItemRevBomControl
	{
		private IContainer components;
		private Label label1;
		private ComboBox m_bomViewCombo;
		/// <summary>
		/// Set while a grid cell edit is in progress and cleared by the grid driver's
		/// CellValueChanged handler; SaveEditingValue only acts while it is true.
		/// </summary>
		bool m_valueChanged = false;
		public event ItemPropetiesChangedHandler OnItemPropertyValueChanged;

		public ItemRevBomAssignControl()
		{
			try
			{
				InitializeComponent();
				Initialize();
			}
			catch
			{

			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemRevBomAssignControl));
			this.label1 = new System.Windows.Forms.Label();
			this.m_bomViewCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_structureComboBox.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_structureLabel
			// 
			resources.ApplyResources(this.m_structureLabel, "m_structureLabel");
			// 
			// m_structureComboBox
			// 
			resources.ApplyResources(this.m_structureComboBox, "m_structureComboBox");
			this.m_structureComboBox.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_structureComboBox.Properties.Appearance.Options.UseFont = true;
			this.m_structureComboBox.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
			this.m_structureComboBox.Properties.LookAndFeel.UseWindowsXPTheme = true;
			// 
			// m_showRefDesCheckBox
			// 
			resources.ApplyResources(this.m_showRefDesCheckBox, "m_showRefDesCheckBox");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_bomViewCombo
			// 
			this.m_bomViewCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_bomViewCombo, "m_bomViewCombo");
			this.m_bomViewCombo.Name = "m_bomViewCombo";
			this.m_bomViewCombo.SelectedIndexChanged += new System.EventHandler(this.m_bomViewCombo_SelectedIndexChanged);
			// 
			// ItemRevBomAssignControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_bomViewCombo);
			this.Controls.Add(this.label1);
			this.Name = "ItemRevBomAssignControl";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_bomViewCombo, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_structureComboBox.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Write-only. Passes the stage to both drivers as an int. PreviewItems turns DisplayStatus
		/// on and ReviewItems turns it off; any other stage leaves DisplayStatus as it was.
		/// </summary>
		public PromoteStage WizardStage
		{
			set
			{
				m_wizardStage = value;
				m_itemsGridOptions.BomGridStage = (int)value;
				m_itemsTreeListOptions.BomTreeStage = (int)value;
				switch (m_wizardStage)
				{
					case PromoteStage.PreviewItems:
						DisplayStatus = true;
						break;
					case PromoteStage.ReviewItems:
						DisplayStatus = false;
						break;
				}
			}
		}
		public bool EnableExplorerObjectMenus
		{
			set
			{
				m_itemsGridOptions.EnableExplorerObjectMenus = value;
				m_itemsTreeListOptions.EnableExplorerObjectMenus = value;
			}
		}
		/// <summary>
		/// Skipped in the designer. The tree view is added first and becomes the initial active
		/// view, followed by three list views that differ only in title and ViewType. The combo is
		/// filled in the same order as m_bomViews, so a combo index matches a view.
		/// </summary>
		void Initialize()
		{
			if (DesignMode) return;
			m_bomViews.Clear();
			BaseBomView bomViewer = null;
			bomViewer = new TreeBomView(this);
			m_bomViews.Add(bomViewer);
			m_activeView = bomViewer;
			bomViewer = new PartsOnlyListBomView(this);
			bomViewer.DisplayName = Resource.IDS_BOMVIEW_TITLE_ALLITEMS;
			bomViewer.ViewType = BomViewType.AllItems;
			m_bomViews.Add(bomViewer);
			bomViewer = new PartsOnlyListBomView(this);
			bomViewer.DisplayName = Resource.IDS_BOMVIEW_TITLE_NEWITEMS;
			bomViewer.ViewType = BomViewType.NewItems;
			m_bomViews.Add(bomViewer);
			bomViewer = new PartsOnlyListBomView(this);
			bomViewer.DisplayName = Resource.IDS_BOMVIEW_TITLE_UPDATEDITEMS;
			bomViewer.ViewType = BomViewType.UpdatedItems;
			m_bomViews.Add(bomViewer);
			ResetViews();
			m_bomViewCombo.Items.Clear();
			for (int i = 0; i < m_bomViews.Count; i++)
			{
				BaseBomView bomView = m_bomViews[i];
				m_bomViewCombo.Items.Add(bomView);
			}
			// Ctrl+C in either control is routed to its driver's Copy.
			this.m_ItemRevBomGridView.KeyDown += new KeyEventHandler(m_ItemRevBomGridView_KeyDown);
			this.m_ItemRevBomTreeList.KeyDown += new KeyEventHandler(m_ItemRevBomTreeList_KeyDown);
			this.m_ItemRevBomGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(m_ItemRevBomGridView_CellValueChanging);
		}
		/// <summary>
		/// Counts through the combo items to find the active view's index. For example, if the
		/// NewItems view is active, it is the third item, so selectedIndex becomes 2. Because that
		/// view is already m_activeView, setting SelectedIndex triggers no view switch in
		/// m_bomViewCombo_SelectedIndexChanged. The view is activated only if it is not already
		/// activated.
		/// </summary>
		protected override void SelectActiveView()
		{
			int selectedIndex = -1;
			bool bFound = false;
			if (m_activeView != null)
			{
				foreach (BaseBomView viewer in m_bomViewCombo.Items)
				{
					selectedIndex++;
					if (viewer == m_activeView)
					{
						bFound = true;
						break;
					}
				}
			}
			if (!bFound && m_bomViewCombo.Items.Count > 0)
			{
				m_bomViewCombo.SelectedIndex = 0;
				m_activeView = m_bomViewCombo.Items[0] as BaseBomView;
			}
			m_bomViewCombo.SelectedIndex = selectedIndex;
			if (!m_activeView.IsActivated)
			{
				m_activeView.Activate();
			}
		}
		/// <summary>
		/// Choosing the current view again does nothing. Before switching, the old view's state is
		/// saved with UpdateState and the view is reset, but only if it was activated; the new view
		/// is then activated.
		/// </summary>
		private void m_bomViewCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			BaseBomView view = m_bomViewCombo.SelectedItem as BaseBomView;
			if (view != null && m_activeView != view)
			{
				if (m_activeView.IsActivated)
				{
					UpdateState();
					m_activeView.Reset();
				}
				m_activeView = view;
				m_activeView.Activate();
			}
		}
		void m_ItemRevBomGridView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				m_itemsGridOptions.Copy();
			}
		}
		void m_ItemRevBomTreeList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				m_itemsTreeListOptions.Copy();
			}
		}

		/// <summary>
		/// Rebuilds the active view when an item number changes or on ADDTOCO, because either can
		/// change which rows are shown.
		/// </summary>
		void m_bomUIMgr_DataChangedListener(object sender, DataChangedEventArgs e)
		{
			if (e.ChangeType == DataChangedEventArgs.DataChangedType.CHANGEITEMNUM ||
				e.ChangeType == DataChangedEventArgs.DataChangedType.ADDTOCO)
			{
				// ChangeItem Number has changed, refresh BOM grid
				m_activeView.Populate();
			}
		}
		/// <summary>
		/// Rows without an ItemUIObject are ignored, and m_valueChanged is then left set. For a
		/// title edit, the event carries one entry: item number to new title.
		/// </summary>
		void m_itemsGridOptions_CellValueChanged(BomGridDriver sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			ItemUIObject item = m_itemsGridOptions.GetRowExplorerObject(e.RowHandle) as ItemUIObject;
			string fieldName = e.Column.FieldName;
			if (item == null)
				return;
			m_bomUIMgr.SetPropertyForUIObj(fieldName, item, e.Value);
			if (e.Column.FieldName == "Title(Item,CO)")
			{
				Dictionary<string, string> changeValue = new Dictionary<string, string>();
				changeValue.Add(item.ItemRevision.ItemRevision.ItemNumber,Convert.ToString(e.Value));
				if(OnItemPropertyValueChanged!= null )
				OnItemPropertyValueChanged(changeValue, ChangedDataType.ItemTitle);
				
			}
			m_valueChanged=false;
		}
		void m_ItemRevBomGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			m_valueChanged=true;	
		}
		/// <summary>
		/// m_bTreeCellChanging makes any nested CellValueChanged raised during this handler return
		/// at once. The value is read back from the node. Every node holding the same item revision
		/// is then refreshed, because one revision can appear under several parents.
		/// </summary>
		void m_itemsTreeListOptions_CellValueChanged(BomTreeDriver sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			if (m_bTreeCellChanging)
				return;
			m_bTreeCellChanging = true;
			TreeListNode node = e.Node;
			string fieldName = e.Column.FieldName;
			object value = node.GetValue(fieldName);
			ItemUIObject itemNode = node.Tag as ItemUIObject;
			if (itemNode == null)
			{
				m_bTreeCellChanging = false;
				return;
			}
			m_bomUIMgr.SetPropertyForUIObj(fieldName, itemNode, value);
			foreach (TreeListNode firstLevelNode in m_ItemRevBomTreeList.Nodes)
			{
				UpdateAllNodeValues(itemNode.ItemRevision.ItemRevision, firstLevelNode);
			}
			if (e.Column.FieldName == "Title(Item,CO)")
			{
				
				Dictionary<string, string> changeValue = new Dictionary<string, string>();
				changeValue.Add(itemNode.ItemRevision.ItemRevision.ItemNumber, Convert.ToString(value));
				if (OnItemPropertyValueChanged != null)
					OnItemPropertyValueChanged(changeValue, ChangedDataType.ItemTitle);
			}
			m_itemsTreeListOptions.Apply();
			m_bTreeCellChanging = false;
		}
		/// <summary>
		/// Walks the subtree depth-first and matches nodes by revision Id rather than by reference.
		/// </summary>
		void UpdateAllNodeValues(Connectivity.Services.Item.ItemRevision modifiedObject, TreeListNode node)
		{
			ItemUIObject item = node.Tag as ItemUIObject;

			if (item != null && item.ItemRevision.ItemRevision.Id == modifiedObject.Id)
			{
				m_itemsTreeListOptions.UpdateObject(item);
			}
			foreach (TreeListNode childNode in node.Nodes)
			{
				UpdateAllNodeValues(modifiedObject, childNode);
			}
		}
		/// <summary>
		/// Each call adds another subscription, so calling it twice runs every handler twice.
		/// </summary>
		public void BindItemPropertiesChangeEvent()
		{
			if (m_bomUIMgr != null)
			{
				m_bomUIMgr.DataChangedListener += new DataChangedEventHandler(m_bomUIMgr_DataChangedListener);
			}
			if (m_itemsGridOptions != null)
			{
				m_itemsGridOptions.CellValueChanged += new BomGridDriver.CellValueChangedHandler(m_itemsGridOptions_CellValueChanged);
			}
			if (m_itemsTreeListOptions != null)
			{
				m_itemsTreeListOptions.CellValueChanged += new BomTreeDriver.CellValueChangedHandler(m_itemsTreeListOptions_CellValueChanged);
			}
		}
		/// <summary>
		/// The extension is the text after the last dot, in lower case; "Bom.XLSX" gives "xlsx",
		/// which selects Excel. A name with no dot uses the whole name as the extension. Unmatched
		/// extensions export nothing. On failure, ExportMgr's own message and title are shown when
		/// it has one; otherwise the exception itself is shown.
		/// </summary>
		public void Report(string fileName)
		{
			using (CurrentCursorChanger changeCursor = new CurrentCursorChanger(Cursors.WaitCursor))
			{
				string fileExtention = fileName.Substring(fileName.LastIndexOf(".") + 1).ToLower();
				try
				{
					switch (fileExtention)
					{
						case "xlsx":
						case "xls":
							ExportMgr.ExportToExcel(fileName, this);
							break;
						case "csv":
							ExportMgr.ExportToCSV(fileName, this);
							break;
					}
				}
				catch (Exception ex)
				{
					if (ExportMgr.GetExceptionMessage() == null)
						Library.ShowError(ex);
					else
						Library.ShowError(ExportMgr.GetExceptionMessage(), ExportMgr.GetExceptionTitle());
				}
			}
		}

		/// <summary>
		/// Moves focus to the first visible column whose field name differs, compared
		/// case-insensitively, and then back again, so the grid ends its pending edit. With a
		/// single visible column, focus is only reassigned to the same column.
		/// </summary>
		public void SaveEditingValue()
		{
			if (m_valueChanged)
			{
				///
				///force the cursor leave current column if edit value changed.
				/// 
				GridColumn currentCol = m_ItemRevBomGridView.FocusedColumn;
				if (m_ItemRevBomGridView.VisibleColumns.Count > 0 && currentCol != null)
				{
					foreach (GridColumn col in m_ItemRevBomGridView.VisibleColumns)
					{
						if (string.Compare(col.FieldName, currentCol.FieldName, true) != 0)
						{
							m_ItemRevBomGridView.FocusedColumn = col;
							break;
						}

					}
				}
				m_ItemRevBomGridView.FocusedColumn = currentCol;
			}
		}
	}
}
