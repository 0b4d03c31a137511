/*
 * A dialog lets the user choose which property definitions are attached by toggling them in a grid
 * that has a checkmark column. The constructor filters the definitions and keeps the caller's list
 * of attached IDs, and the Load handler turns each definition into a ModifyAttachPropUIObj row
 * sorted by name. Add, Remove and double-click edit that ID list. Each row's IsAttached is
 * computed from the list on every read, so RefreshDataSource is enough to redraw the checkmarks.
 * FocusedRowChanged enables Add or Remove to match the focused row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Connectivity.Common;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;
using Connectivity.Explorer.Foundation;
using Connectivity.Explorer.Framework;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace Connectivity.Explorer.Item
{
    public class ModifyAttachedPropsForm : ExplorerDialog
    {
        /// <summary>
        /// Definitions shown as grid rows, after the constructor's filtering.
        /// </summary>
        private List<PropertyDefinition> m_allProperties = new List<PropertyDefinition>();
        /// <summary>
        /// Replaced in the constructor by the caller's list; rows read it through
        /// AttachedPropertyIds to decide their checkmark.
        /// </summary>
        private List<long> m_attachedPropertyIds = new List<long>();

        private GridView m_gridView;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_helpButton;
        private System.Windows.Forms.Button m_addButton;
        private System.Windows.Forms.Button m_removeButton;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList m_imageListIcon;
        GridStyleAdapter m_gridStyles = new GridStyleAdapter();

        private DevExpress.XtraGrid.GridControl m_gridControl;


        public ModifyAttachedPropsForm(List<PropertyDefinition> allPropDefs,List<long> activePropDefIds)
        {
            InitializeComponent();
            m_imageListIcon.Images.Add(FrameworkImages.GetImage(FrameworkImages.ImageIds16.SearchProviderItems));

            foreach (PropertyDefinition def in allPropDefs)
            {
                if (def.IsInternal)
                    continue;

                // Internal definitions are never listed. Inactive ones are listed only when
                // already attached, so they stay visible and can still be removed.
                if (!def.Active && !activePropDefIds.Contains(def.Id))
                    continue;

                m_allProperties.Add(def);
            }

            // The caller's list object is stored, not copied, so Add and Remove change it in place
            // and AttachedPropertyIds returns that same object.
            m_attachedPropertyIds = activePropDefIds;
            m_gridStyles.Attach(m_gridView, false);
        }

        public List<long> AttachedPropertyIds
        {
            get
            {
                return m_attachedPropertyIds;
            }
        }

        /// <summary>
        /// Adds the focused row's definition ID to the attached list. It returns unchanged when no
        /// row is focused or the row is already attached, and the loop keeps the same ID from being
        /// added twice. Afterwards Remove becomes available, and the grid refresh redraws the
        /// checkmark.
        /// </summary>
        private void AddPropertyDef()
        {
            bool containsDef = false;
            ModifyAttachPropUIObj uiObject = m_gridView.GetRow(m_gridView.FocusedRowHandle) as ModifyAttachPropUIObj;
            if(uiObject == null || uiObject.IsAttached)
                return;
            foreach (long propId in m_attachedPropertyIds)
            {
                if (propId == uiObject.PropDefID)
                {
                    containsDef = true;
                    break;
                }
            }

            if (!containsDef)
            {
                m_attachedPropertyIds.Add(uiObject.PropDefID);
            }

            m_addButton.Enabled = false;
            m_removeButton.Enabled = true;

            m_gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Dispose of the form object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize form object values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyAttachedPropsForm));
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label1 = new System.Windows.Forms.Label();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_addButton = new System.Windows.Forms.Button();
            this.m_removeButton = new System.Windows.Forms.Button();
            this.m_imageListIcon = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.m_gridControl, "m_gridControl");
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_gridControl, ((bool)(resources.GetObject("m_gridControl.ShowHelp"))));
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            ((System.Windows.Forms.Control)(this.m_gridControl.EmbeddedNavigator)).Name = "";
            // 
            // m_gridView
            // 
            this.m_gridView.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.m_gridView.Appearance.FocusedCell.BackColor2 = System.Drawing.SystemColors.InactiveCaption;
            this.m_gridView.Appearance.FocusedCell.Options.UseBackColor = true;
         
            this.m_gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_gridView.GridControl = this.m_gridControl;
            resources.ApplyResources(this.m_gridView, "m_gridView");
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.Editable = false;
            this.m_gridView.OptionsNavigation.UseTabKey = false;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(m_gridView_FocusedRowChanged);
            this.m_gridView.DoubleClick += new System.EventHandler(GridView_DoubleClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.m_helpProviderDialog.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_addButton
            // 
            resources.ApplyResources(this.m_addButton, "m_addButton");
            this.m_addButton.Name = "m_addButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_addButton, ((bool)(resources.GetObject("m_addButton.ShowHelp"))));
            this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
            // 
            // m_removeButton
            // 
            resources.ApplyResources(this.m_removeButton, "m_removeButton");
            this.m_removeButton.Name = "m_removeButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_removeButton, ((bool)(resources.GetObject("m_removeButton.ShowHelp"))));
            this.m_removeButton.Click += new System.EventHandler(this.m_removeButton_Click);
            // 
            // m_imageListIcon
            // 
            this.m_imageListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_imageListIcon, "m_imageListIcon");
            this.m_imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ModifyAttachedPropsForm
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_removeButton);
            this.Controls.Add(this.m_addButton);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_gridControl);
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_ModifyAttachedProps.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ModifyAttachedPropsForm";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.ModifyAttachedPropsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds one row per listed definition and sorts the rows by display name. With no
        /// definitions the method returns before binding, so the grid gets no data source and its
        /// columns are left unconfigured.
        /// </summary>
        private void ModifyAttachedPropsForm_Load(object sender, EventArgs e)
        {
            List<ModifyAttachPropUIObj> uiObjects = new List<ModifyAttachPropUIObj>();
            ModifyAttachPropUIObj uiObject;
            foreach (PropertyDefinition def in m_allProperties)
            {
                uiObject = new ModifyAttachPropUIObj(this, def.DisplayName, def.Id);
                uiObjects.Add(uiObject);
            }

            if (uiObjects.Count == 0)
                return;

            uiObjects.Sort(new PropertyCompare());

            m_gridControl.DataSource = uiObjects;
            this.m_gridView.Images = m_imageListIcon;

            // Columns are generated from the row type once the data source is set. The checkmark
            // column is moved first and fixed at width 34, shows an image instead of a caption in
            // its header, and is edited through a checkmark repository built on the same image
            // list.
            if (m_gridView.Columns.Count > 0)
            {
                this.m_gridView.Columns["IsAttached"].VisibleIndex = 0;
                this.m_gridView.Columns["IsAttached"].OptionsColumn.AllowSize = false;
                this.m_gridView.Columns["IsAttached"].OptionsColumn.FixedWidth = true;
                this.m_gridView.Columns["IsAttached"].OptionsColumn.ShowCaption = false;
                this.m_gridView.Columns["IsAttached"].Width = 34;
                this.m_gridView.Columns["IsAttached"].AppearanceHeader.Options.UseImage = true;
                this.m_gridView.Columns["IsAttached"].ImageIndex = 0;
                this.m_gridView.Columns["IsAttached"].ImageAlignment = StringAlignment.Center;
                this.m_gridView.Columns["IsAttached"].ToolTip = Resource.IDS_MODIFYATTACHEDPROPFORM_GRIDCOLUMN_CAPTION_ISATTACHED;
                this.m_gridView.Columns["IsAttached"].ColumnEdit = GridColUtils.CreateCheckMarkRepository(m_imageListIcon, m_gridControl);
                this.m_gridView.Columns["PropertyName"].Caption = Resource.IDS_MODIFYATTACHEDPROPFORM_GRIDCOLUMN_CAPTION;
            }
        }

        private void m_addButton_Click(object sender, EventArgs e)
        {
            AddPropertyDef();
        }

        /// <summary>
        /// Removes the focused row's ID from the attached list. It loops over a copy because
        /// removing from a List while enumerating it would throw, and only the first matching ID is
        /// removed.
        /// </summary>
        private void m_removeButton_Click(object sender, EventArgs e)
        {
            ModifyAttachPropUIObj uiObject = m_gridView.GetRow(m_gridView.FocusedRowHandle) as ModifyAttachPropUIObj;
            if(uiObject == null)
                return;
            List<long> cloneArray = new List<long>(m_attachedPropertyIds);
            foreach (long propId in cloneArray)
            {
                if (propId == uiObject.PropDefID)
                {
                    m_attachedPropertyIds.Remove(propId);
                    break;
                }
            }

            m_addButton.Enabled = true;
            m_removeButton.Enabled = false;

            m_gridControl.RefreshDataSource();
        }

        /// <summary>
        /// With no focused row both buttons are disabled; otherwise only the action that changes
        /// the row's current state is enabled.
        /// </summary>
        private void m_gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ModifyAttachPropUIObj uiObject = m_gridView.GetRow(m_gridView.FocusedRowHandle) as ModifyAttachPropUIObj;
            if (uiObject == null)
            {
                m_addButton.Enabled = false;
                m_removeButton.Enabled = false;
                return;
            }

            if (uiObject.IsAttached)
            {
                m_removeButton.Enabled = true;
                m_addButton.Enabled = false;
            }
            else
            {
                m_removeButton.Enabled = false;
                m_addButton.Enabled = true;
            }

            return;
        }


        private void m_okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }


        private void m_helpButton_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Double-click only attaches. It ignores events without mouse data and right-button
        /// clicks, and it adds the definition only when the hit test lands on a row, not on a
        /// header or empty space.
        /// </summary>
        private void GridView_DoubleClick(object sender, System.EventArgs e)
        {
            DXMouseEventArgs ea = e as DXMouseEventArgs;
            if (ea == null) return;
            if (ea.Button == MouseButtons.Right) return;

            Point localPointer = new System.Drawing.Point(ea.X, ea.Y);
            GridHitInfo hi = null;
            hi = m_gridView.CalcHitInfo(localPointer);

            if (hi.InRow)
                this.AddPropertyDef();
        }

    }

    /// <summary>
    /// Grid row for one definition: it holds the name and ID and asks the owning dialog's list
    /// whether it is attached, so it stores no attachment state of its own.
    /// </summary>
    class ModifyAttachPropUIObj
    {
        private long m_propDefId;
        private ModifyAttachedPropsForm m_owner;
        private string m_propertyName = string.Empty;

        public ModifyAttachPropUIObj(ModifyAttachedPropsForm owner, string propertyName,long propDefId)
        {
            m_propertyName = propertyName;
            m_propDefId = propDefId;
            m_owner = owner;
        }

        /// <summary>
        /// Linear scan of the owner's list on each read; for example, with attached IDs {3, 7}, a
        /// row for ID 7 shows checked and a row for ID 5 shows unchecked.
        /// </summary>
        public bool IsAttached
        {
            get
            {
                bool isAttached = false;
                foreach (long propId in m_owner.AttachedPropertyIds)
                {
                    if (propId == this.PropDefID)
                    {
                        isAttached = true;
                        break;
                    }
                }

                return isAttached;
            }
        }

        public string PropertyName
        {
            get
            {
                return m_propertyName;
            }
            set
            {
                m_propertyName = value;
            }
        }

        internal long PropDefID
        {
            get
            {
                return m_propDefId;
            }
        }

    }

    /// <summary>
    /// Orders rows by display name with string.Compare, which is culture-sensitive; for example
    /// "Cost" sorts before "Description", and a null name sorts before any other.
    /// </summary>
    class PropertyCompare : IComparer<ModifyAttachPropUIObj>
    {
        public int Compare(ModifyAttachPropUIObj x, ModifyAttachPropUIObj y)
        {
            return string.Compare(x.PropertyName, y.PropertyName);
        }
    }
}
