/*
 * Provides the item administration page shown as a tab in the admin tool. The designer code
 * creates five child settings controls and docks them on the page. The host then calls Initialize
 * with the caller's rights so the settings controls can set themselves up. The tab's label, help
 * keyword and rights category come from fixed property overrides.
 */
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Admin;

using Autodesk.Connectivity.WebServices;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Connectivity.Explorer.Item.Admin.Controls;
using Autodesk.DataManagement.Client.Framework.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// Admin tool to allow admins to configure items via a Vault option
    /// </summary>
    public class ItemPropertyPage : AdminTab, IAdminInitializer
    {
        #region Private Fields
        private Connectivity.Explorer.Item.Admin.Controls.UnitSettingsControl m_unitSettingsControl;
        private LifeCycleSettingsControl m_lifeCycleSettingsControl;
        private DwfWaterMarkControl m_dwfWatermarkControl;
        private ItemEnablementControl itemEnablementControl1;
        private ItemOptionsControl m_itemOptionsControl;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Public Methods

        /// <summary>
        /// Only builds and lays out the child controls; setting them up for a rights level is left
        /// to Initialize, which the host calls separately.
        /// </summary>
        public ItemPropertyPage()
            : base()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Initializes UI
        /// NOTE this is called by the host to allow the SDK code to initialize
        /// </summary>
        public bool Initialize(AdminToolRightsTypeEnum rightsType)
        {
            // initialize child controls
            if (!m_dwfWatermarkControl.Initialize(rightsType))
            {
                // Initialization stops at the first child control that reports failure, so
                // controls later in this chain are not initialized and the host receives false.
                return false;
            }
            if (!m_unitSettingsControl.Initialize(rightsType))
            {
                return false;
            }
            if (!m_lifeCycleSettingsControl.Initialize(rightsType))
            {
                return false;
            }
            if(!m_itemOptionsControl.Initialize(rightsType))
            {
                return false;
            }

            // Reached only when all four chained Initialize calls returned true.
            return true;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is null unless designer code assigns it, so the null check
            // prevents a NullReferenceException here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPropertyPage));
            this.m_itemOptionsControl = new Connectivity.Explorer.Item.Admin.Controls.ItemOptionsControl();
            this.itemEnablementControl1 = new Connectivity.Explorer.Item.Admin.Controls.ItemEnablementControl();
            this.m_dwfWatermarkControl = new Connectivity.Explorer.Item.Admin.Controls.DwfWaterMarkControl();
            this.m_lifeCycleSettingsControl = new Connectivity.Explorer.Item.Admin.Controls.LifeCycleSettingsControl();
            this.m_unitSettingsControl = new Connectivity.Explorer.Item.Admin.Controls.UnitSettingsControl();
            this.SuspendLayout();
            // 
            // m_itemOptionsControl
            // 
            resources.ApplyResources(this.m_itemOptionsControl, "m_itemOptionsControl");
            this.m_itemOptionsControl.Name = "m_itemOptionsControl";
            // 
            // itemEnablementControl1
            // 
            resources.ApplyResources(this.itemEnablementControl1, "itemEnablementControl1");
            this.itemEnablementControl1.Name = "itemEnablementControl1";
            // 
            // m_dwfWatermarkControl
            // 
            resources.ApplyResources(this.m_dwfWatermarkControl, "m_dwfWatermarkControl");
            this.m_dwfWatermarkControl.Name = "m_dwfWatermarkControl";
            // 
            // m_lifeCycleSettingsControl
            // 
            resources.ApplyResources(this.m_lifeCycleSettingsControl, "m_lifeCycleSettingsControl");
            this.m_lifeCycleSettingsControl.Name = "m_lifeCycleSettingsControl";
            // 
            // m_unitSettingsControl
            // 
            resources.ApplyResources(this.m_unitSettingsControl, "m_unitSettingsControl");
            this.m_unitSettingsControl.Name = "m_unitSettingsControl";
            // 
            // ItemPropertyPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_itemOptionsControl);
            this.Controls.Add(this.itemEnablementControl1);
            this.Controls.Add(this.m_dwfWatermarkControl);
            this.Controls.Add(this.m_lifeCycleSettingsControl);
            this.Controls.Add(this.m_unitSettingsControl);
            this.Name = "ItemPropertyPage";
            this.ResumeLayout(false);

        }
        #endregion

        #region AdminTab

        public override string Label
        {
            // The tab caption comes from the localized resource table rather than a literal
            // string.
            get { return Resource.IDS_ITEMSADMINPAGE_TITLE; }
        }

        public override string HelpKeyword
        {
            get
            {
                // A fixed help topic name that the admin host uses when help is requested for this
                // tab.
                return "ID_itemPropertyPage.htm";
            }
        }

        public override AdminToolRightsTypeEnum AdminTabType
        {
            get
            {
                // Places this page under application-level admin rights.
                return AdminToolRightsTypeEnum.Application;
            }
        }

        #endregion
    }
}
