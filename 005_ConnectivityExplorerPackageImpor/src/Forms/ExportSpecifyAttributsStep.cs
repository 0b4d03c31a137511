/*
 * Presents one step of an item export wizard in which the user builds a column mapping. Available
 * properties sit in the left list and output columns in the right list, and rows move between them
 * by drag and drop. On Load the page attaches a new MappingInfo from the data model, then
 * RefreshPageContent fills the property tables, the left list, and the right list from the last
 * saved mapping file. The page decides whether to show user-defined properties or ERP properties
 * from the export format and the messaging type. Mapping changes leave the control through its
 * public events. Pressing Next saves the mapping and runs the export inside a progress dialog.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Autodesk.DataManagement.Client.Framework.Forms.Currency;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Package.ImportExport.Server;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Request.Foundation;
using Connectivity.Request.Foundation.Requests.Categories;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Explorer.Package.ImportExport.Objects;
#endregion

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// 此控件与ImportItemsFromDataFileStep控件功能相同，是控制导出中特性设定的。
    /// 此控件的对话框如下：
    /// |--------------------------------------------------------------------------------|
    /// |我想要用表格指定项目元数据导入|我想要用表格指定项目元数据导出| 
    /// |属性列表|------------------------------------|属性名称|  
    /// ||                                 ||      |----------- ||     
    /// ||    新建操作工艺             ||      |          ||
    /// ||    计算工艺时间            ||      |          ||
    /// ||    物料类型                 ||      |          ||
    /// ||                                 ||      |          ||
    /// ||                                 ||      |          ||
    /// ||                                 ||      |          ||
    /// ---------------------------------|-----|-------------|
    /// ||删除属性                    |保存表格|读取表格|
    /// ---------------------------------|-----|--------------|
    /// |                                |预览  |下一个  |
    /// |                                |------------|
    /// </summary>
    public class ExportSpecifyAttributsStep : UserControl, WizardDialog.IPage
    {
        #region Data Members, Properties, Event Handlers
        #region Fields

        /// <summary>
        /// BOM单行标显示符的值
        /// </summary>
        private const long m_parentId = -1001;

        /// <summary>
        /// Level逻辑行标显示符的值
        /// </summary>
        private const long m_levelId = -1000;

        /// <summary>
        /// 自定义属性组ID
        /// </summary>
        private const string m_uDPSetID = "64e82b04-1f51-4d20-8ccc-523799e935e7";

        /// <summary>
        /// 替换的Item描述属性名称
        /// </summary>
        private readonly string m_defautDescriptionNewName = string.Empty;

        /// <summary>
        /// 替换的Item类型属性名称
        /// </summary>
        private readonly string m_defaultTypeNewName = string.Empty;

        /// <summary>
        /// ERP属性与ERP系统ID的Hash表
        /// </summary>
        private Dictionary<string, string> m_psPropCol = new Dictionary<string, string>();

        /// <summary>
        /// 属性ID与属性名称的Hash表
        /// </summary>
        private Dictionary<string, string> m_htbAttributeIDToAttributeName = new Dictionary<string, string>();

        /// <summary>
        /// 配置文件的存储路径
        /// </summary>
        private string m_fileName = string.Empty;

        /// <summary>
        /// 包含属性名称的已排序列表
        /// </summary>
        private List<PropertyDefinition> m_orderedPSPropCol = new List<PropertyDefinition>();

        /// <summary>
        /// 属性ID列表
        /// </summary>
        private List<string> m_attributeIDList = new List<string>();

        /// <summary>
        /// 文件属性ID列表
        /// </summary>
        private List<string> m_fileFieldIDList = new List<string>();

        /// <summary>
        /// 属性与ERP系统ID不一致的属性索引
        /// </summary>
        private List<int> m_badPairIndexList = new List<int>();

        /// <summary>
        /// 选中的数据系统ID
        /// </summary>
        private int m_dataSystemID;

        /// <summary>
        /// 当前预览的Item序号
        /// </summary>
        private int m_productStreamCount;

        /// <summary>
        /// 导出数据模型
        /// </summary>
        private ExportItemsWizard m_exportDataModel;

        /// <summary>
        /// 导出向导对话框
        /// </summary>
        private WizardDialog m_wizard;

        /// <summary>
        /// 数据系统的消息类型
        /// </summary>
        private MessagingSystemType m_messageSystemType;

        private System.Windows.Forms.ColumnHeader m_saAttributesColumnHeader;
        private System.Windows.Forms.ColumnHeader m_saNameColumnHeader;
        private System.Windows.Forms.ColumnHeader m_saMapAttributeColumnHeader;
        private System.Windows.Forms.Label m_exportSpecifyAttributsTitleLabel;
        private System.Windows.Forms.Label m_exportSpecifyAttributsDesLabel;
        private System.Windows.Forms.Label m_exportSpecifyAttributsPSListLabel;
        private System.Windows.Forms.Label m_exportSpecifyAttributsExportLabel;
        private System.Windows.Forms.Label m_exportSpecifyAttributsNextLabel;
        private System.Windows.Forms.GroupBox m_exportSpecifyAttributsPSListGroupBox;
        private System.Windows.Forms.GroupBox m_exportSpecifyAttributsButtonEFGroupBox;
        private System.Windows.Forms.GroupBox m_exportSpecifyAttributsButtonPSGroupBox;
        private System.Windows.Forms.GroupBox m_exportSpecifyAttributsGroupBox;
        /// <summary>
        /// Each right-list row is one output column: sub item 0 holds the column name, which the
        /// user can edit; sub item 1 holds the source property name; Tag holds the source property
        /// ID as a string. Row 0 is the gray Level or Parent indicator row whenever
        /// InsertBomAttribute has added one.
        /// </summary>
        private System.Windows.Forms.ListView m_exportSpecifyAttributsFileListView;
        /// <summary>
        /// Each left-list row's Tag holds a property ID string, which ShowUDPInLeftViewList and
        /// ShowPSAttributeInLeftViewList parse as long. The row Text is the property name until
        /// Next or Preview replaces it with one item's values.
        /// </summary>
        private System.Windows.Forms.ListView m_exportSpecifyAttributsListView;
        /// <summary>
        /// Next and Preview step m_productStreamCount through the exported items. Count 0 means the
        /// left list shows property names; a count of n shows the values of item n-1.
        /// </summary>
        private System.Windows.Forms.Button m_exportSpecifyAttributsNextButton;
        private System.Windows.Forms.Button m_exportSpecifyAttributsPreviewButton;
        private System.Windows.Forms.Button m_exportSpecifyAttributsLoadButton;
        private System.Windows.Forms.Button m_exportSpecifyAttributsSaveButton;
        private System.Windows.Forms.Button m_exportSpecifyAttributsClearButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        /// <summary>
        /// Designer component container, disposed in Dispose when present.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region 自定义事件

        /// <summary>
        /// Raised with a position in the MappingInfo arrays when a mapping entry is dropped back
        /// onto the property list or rejected as invalid by AbandonBadPair.
        /// </summary>
        public delegate void DragDropFromFileToAttributesEventHandler(int index);
        public event DragDropFromFileToAttributesEventHandler DragDropFromFileToAttributesEvent;

        /// <summary>
        /// Raised with source name, source ID, target name and target column position as a string,
        /// from the drag-drop handler and from ValidateStep for the Level/Parent indicator with
        /// position "0".
        /// </summary>
        public delegate void DragDropFromAttributesToFileEventHandler(string fromName, string fromID, string toName, string toID);
        public event DragDropFromAttributesToFileEventHandler DragDropFromAttributesToFileEvent;

        /// <summary>
        /// Raised by the Clear button and by LoadUserPreferenceMapping before a mapping file is
        /// read.
        /// </summary>
        public delegate void ClearListViewEventHandler();
        public event ClearListViewEventHandler ClearListViewEvent;

        /// <summary>
        /// Raised by InsertBomAttribute with position "0" when the indicator row is added and its
        /// ID is not yet among MappingInfo.FromIDArray.
        /// </summary>
        public delegate void InsertBOMIndicaterEventHandler(string fromName, string fromID, string toName, string toID);
        public event InsertBOMIndicaterEventHandler InsertBOMIndicaterEvent;

        /// <summary>
        /// Raised after a column label edit passes the blank and duplicate checks, with the trimmed
        /// name and the row index.
        /// </summary>
        public delegate void ChangeAttributeNameEventHandler(string toName, int index);
        public event ChangeAttributeNameEventHandler ChangeAttributeNameEvent;

        /// <summary>
        /// Raised by LoadUserPreferenceMapping with the file path; the flag is always passed as
        /// false here.
        /// </summary>
        public delegate void LoadMappingDataEventHandler(string fileName, bool type);
        public event LoadMappingDataEventHandler LoadMappingDataEvent;
        #endregion

        /// <summary>
        /// Records which list started the current drag. The ItemDrag handlers set it and the
        /// DragDrop handlers read it, so a drop can tell a move inside the right list from a new
        /// column coming from the left list.
        /// </summary>
        private enum ListJudge
        {
            AttributeList = 0,
            FileList = 1,
        }

        //记录拖动目标
        private ListJudge m_listJudge = ListJudge.AttributeList;
        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wizard"></param>
        public ExportSpecifyAttributsStep(WizardDialog wizard)
            : this()
        {
            // The data model is also re-read in the Load handler, so a model replaced between
            // construction and Load is still picked up.
            m_wizard = wizard;
            m_exportDataModel = wizard.DataModel as ExportItemsWizard;
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ExportSpecifyAttributsStep()
        {
            // InitializeComponent must run before anything that touches the controls. The two
            // replacement display names are read here because they are readonly, and GetAllPSProp
            // applies them later.
            InitializeComponent();
            m_defautDescriptionNewName = Resource.Export_Attribute_ItemDescription;
            m_defaultTypeNewName = Resource.Export_Attribute_ItemType;

            // Both handlers end in RefreshPageContent. ParentChanged refreshes only once
            // MappingInfo exists, and RegisterLoadMappingEvent creates it during Load. The first
            // parenting before Load therefore does nothing, while re-attaching the page later
            // rebuilds its contents.
            Load += new EventHandler(ExportSpecifyAttributsStep_Load);
            ParentChanged += new EventHandler(ExportSpecifyAttributsStep_ParentChanged);
        }

        /// <summary>
        /// 父窗体改变之后发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportSpecifyAttributsStep_ParentChanged(object sender, EventArgs e)
        {
            // Skips the detach case (Parent null) and the first attach, which happens before Load
            // has created MappingInfo.
            if (Parent == null || this.m_exportDataModel.MappingInfo == null)
            {
                return;
            }

            this.RefreshPageContent();
        }
        #endregion

        /// <summary> 
        /// 窗体加载时发生
        /// </summary> 
        /// <param name="sender">时间发送者</param> 
        /// <param name="e">参数</param> 
        private void ExportSpecifyAttributsStep_Load(object sender, EventArgs e)
        {
            // Relies on m_wizard, which only the wizard constructor sets. When the data model is
            // not an ExportItemsWizard, the page stays empty.
            this.m_exportDataModel = m_wizard.DataModel as ExportItemsWizard;

            if (this.m_exportDataModel == null)
            {
                return;
            }

            //获取用户预先保存的配置文件地址
            this.m_fileName = this.GetStorageRoot();
            // The path is the storage root plus a fixed file name from resources. ValidateStep
            // saves to the same path, so the mapping used for the last export is reloaded here the
            // next time the page opens.
            this.m_fileName += Resource.Export_UserPreference_FileName;

            //获取界面字体
            Font oDialogFont = Connectivity.Common.SystemFonts.IconTitleFont;
            // Only the title label is bolded, and only when the system icon-title font is
            // available; otherwise it keeps its designer font.
            if (oDialogFont != null)
            {
                m_exportSpecifyAttributsTitleLabel.Font =
                    FontUtils.CreateDerivativeFont(oDialogFont, oDialogFont.Style | FontStyle.Bold);
            }

            // RegisterLoadMappingEvent must run first, because the refresh reads MappingInfo,
            // m_dataSystemID and m_messageSystemType, which it sets.
            this.RegisterLoadMappingEvent();
            this.RefreshPageContent();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshPageContent()
        {
            try
            {
                // The order matters. GetAllPSProp fills m_orderedPSPropCol and m_psPropCol, and
                // FillAttributes reads them to build m_attributeIDList and the ID-to-name map.
                // DisplayUserPreferenceMapping checks the mapping just loaded against both. Any
                // exception is shown to the user and is not rethrown.
                InitializeGUI();
                this.GetAllPSProp();
                this.FillAttributes();
                LoadUserPreferenceMapping(this.m_fileName);
                this.DisplayUserPreferenceMapping();
                this.FillAttributesChangeState();
            }
            catch (Exception excep)
            {
                Library.ShowError(excep);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer dispose pattern: the component container is released only on an
            // explicit dispose, never from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. tableLayoutPanel2 is a two-by-two grid holding the left list group,
        /// the right list group, the Preview/Next group and the Clear/Save/Load group. Texts, sizes
        /// and positions come from the resource file. The right list has LabelEdit on, and both
        /// lists allow drop. All drag, double-click, label-edit and button handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSpecifyAttributsStep));
            this.m_exportSpecifyAttributsPSListLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyAttributsExportLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyAttributsNextLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyAttributsPSListGroupBox = new System.Windows.Forms.GroupBox();
            this.m_exportSpecifyAttributsListView = new System.Windows.Forms.ListView();
            this.m_saAttributesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_exportSpecifyAttributsGroupBox = new System.Windows.Forms.GroupBox();
            this.m_exportSpecifyAttributsFileListView = new System.Windows.Forms.ListView();
            this.m_saNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_saMapAttributeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_exportSpecifyAttributsButtonPSGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_exportSpecifyAttributsPreviewButton = new System.Windows.Forms.Button();
            this.m_exportSpecifyAttributsNextButton = new System.Windows.Forms.Button();
            this.m_exportSpecifyAttributsButtonEFGroupBox = new System.Windows.Forms.GroupBox();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_exportSpecifyAttributsClearButton = new System.Windows.Forms.Button();
            this.m_exportSpecifyAttributsLoadButton = new System.Windows.Forms.Button();
            this.m_exportSpecifyAttributsSaveButton = new System.Windows.Forms.Button();
            this.m_exportSpecifyAttributsTitleLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyAttributsDesLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_exportSpecifyAttributsPSListGroupBox.SuspendLayout();
            this.m_exportSpecifyAttributsGroupBox.SuspendLayout();
            this.m_exportSpecifyAttributsButtonPSGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_exportSpecifyAttributsButtonEFGroupBox.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_exportSpecifyAttributsPSListLabel
            // 
            this.m_exportSpecifyAttributsPSListLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_exportSpecifyAttributsPSListLabel, "m_exportSpecifyAttributsPSListLabel");
            this.m_exportSpecifyAttributsPSListLabel.Name = "m_exportSpecifyAttributsPSListLabel";
            // 
            // m_exportSpecifyAttributsExportLabel
            // 
            this.m_exportSpecifyAttributsExportLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_exportSpecifyAttributsExportLabel, "m_exportSpecifyAttributsExportLabel");
            this.m_exportSpecifyAttributsExportLabel.Name = "m_exportSpecifyAttributsExportLabel";
            // 
            // m_exportSpecifyAttributsNextLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsNextLabel, "m_exportSpecifyAttributsNextLabel");
            this.m_exportSpecifyAttributsNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyAttributsNextLabel.Name = "m_exportSpecifyAttributsNextLabel";
            // 
            // m_exportSpecifyAttributsPSListGroupBox
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsPSListGroupBox, "m_exportSpecifyAttributsPSListGroupBox");
            this.m_exportSpecifyAttributsPSListGroupBox.Controls.Add(this.m_exportSpecifyAttributsPSListLabel);
            this.m_exportSpecifyAttributsPSListGroupBox.Controls.Add(this.m_exportSpecifyAttributsListView);
            this.m_exportSpecifyAttributsPSListGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyAttributsPSListGroupBox.Name = "m_exportSpecifyAttributsPSListGroupBox";
            this.m_exportSpecifyAttributsPSListGroupBox.TabStop = false;
            // 
            // m_exportSpecifyAttributsListView
            // 
            this.m_exportSpecifyAttributsListView.AllowColumnReorder = true;
            this.m_exportSpecifyAttributsListView.AllowDrop = true;
            resources.ApplyResources(this.m_exportSpecifyAttributsListView, "m_exportSpecifyAttributsListView");
            this.m_exportSpecifyAttributsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_saAttributesColumnHeader});
            this.m_exportSpecifyAttributsListView.FullRowSelect = true;
            this.m_exportSpecifyAttributsListView.GridLines = true;
            this.m_exportSpecifyAttributsListView.MultiSelect = false;
            this.m_exportSpecifyAttributsListView.Name = "m_exportSpecifyAttributsListView";
            this.m_exportSpecifyAttributsListView.UseCompatibleStateImageBehavior = false;
            this.m_exportSpecifyAttributsListView.View = System.Windows.Forms.View.Details;
            this.m_exportSpecifyAttributsListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_exportSpecifyAttributsListView_DragEnter);
            this.m_exportSpecifyAttributsListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_exportSpecifyAttributsListView_DragDrop);
            this.m_exportSpecifyAttributsListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_exportSpecifyAttributsListView_ItemDrag);
            // 
            // m_saAttributesColumnHeader
            // 
            resources.ApplyResources(this.m_saAttributesColumnHeader, "m_saAttributesColumnHeader");
            // 
            // m_exportSpecifyAttributsGroupBox
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsGroupBox, "m_exportSpecifyAttributsGroupBox");
            this.m_exportSpecifyAttributsGroupBox.Controls.Add(this.m_exportSpecifyAttributsFileListView);
            this.m_exportSpecifyAttributsGroupBox.Controls.Add(this.m_exportSpecifyAttributsExportLabel);
            this.m_exportSpecifyAttributsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyAttributsGroupBox.Name = "m_exportSpecifyAttributsGroupBox";
            this.m_exportSpecifyAttributsGroupBox.TabStop = false;
            // 
            // m_exportSpecifyAttributsFileListView
            // 
            this.m_exportSpecifyAttributsFileListView.AllowColumnReorder = true;
            this.m_exportSpecifyAttributsFileListView.AllowDrop = true;
            resources.ApplyResources(this.m_exportSpecifyAttributsFileListView, "m_exportSpecifyAttributsFileListView");
            this.m_exportSpecifyAttributsFileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_saNameColumnHeader,
            this.m_saMapAttributeColumnHeader});
            this.m_exportSpecifyAttributsFileListView.FullRowSelect = true;
            this.m_exportSpecifyAttributsFileListView.GridLines = true;
            this.m_exportSpecifyAttributsFileListView.LabelEdit = true;
            this.m_exportSpecifyAttributsFileListView.MultiSelect = false;
            this.m_exportSpecifyAttributsFileListView.Name = "m_exportSpecifyAttributsFileListView";
            this.m_exportSpecifyAttributsFileListView.UseCompatibleStateImageBehavior = false;
            this.m_exportSpecifyAttributsFileListView.View = System.Windows.Forms.View.Details;
            this.m_exportSpecifyAttributsFileListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_exportSpecifyAttributsFileListView_DragEnter);
            this.m_exportSpecifyAttributsFileListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_exportSpecifyAttributsFileListView_DragDrop);
            this.m_exportSpecifyAttributsFileListView.DoubleClick += new System.EventHandler(this.m_exportSpecifyAttributsFileListView_DoubleClick);
            this.m_exportSpecifyAttributsFileListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_exportSpecifyAttributsFileListView_AfterLabelEdit);
            this.m_exportSpecifyAttributsFileListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_exportSpecifyAttributsFileListView_ItemDrag);
            // 
            // m_saNameColumnHeader
            // 
            resources.ApplyResources(this.m_saNameColumnHeader, "m_saNameColumnHeader");
            // 
            // m_saMapAttributeColumnHeader
            // 
            resources.ApplyResources(this.m_saMapAttributeColumnHeader, "m_saMapAttributeColumnHeader");
            // 
            // m_exportSpecifyAttributsButtonPSGroupBox
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsButtonPSGroupBox, "m_exportSpecifyAttributsButtonPSGroupBox");
            this.m_exportSpecifyAttributsButtonPSGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.m_exportSpecifyAttributsButtonPSGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyAttributsButtonPSGroupBox.Name = "m_exportSpecifyAttributsButtonPSGroupBox";
            this.m_exportSpecifyAttributsButtonPSGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_exportSpecifyAttributsPreviewButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_exportSpecifyAttributsNextButton, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_exportSpecifyAttributsPreviewButton
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsPreviewButton, "m_exportSpecifyAttributsPreviewButton");
            this.m_exportSpecifyAttributsPreviewButton.Name = "m_exportSpecifyAttributsPreviewButton";
            this.m_exportSpecifyAttributsPreviewButton.Click += new System.EventHandler(this.m_exportSpecifyAttributsPreviewButton_Click);
            // 
            // m_exportSpecifyAttributsNextButton
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsNextButton, "m_exportSpecifyAttributsNextButton");
            this.m_exportSpecifyAttributsNextButton.Name = "m_exportSpecifyAttributsNextButton";
            this.m_exportSpecifyAttributsNextButton.Click += new System.EventHandler(this.m_exportSpecifyAttributsNextButton_Click);
            // 
            // m_exportSpecifyAttributsButtonEFGroupBox
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsButtonEFGroupBox, "m_exportSpecifyAttributsButtonEFGroupBox");
            this.m_exportSpecifyAttributsButtonEFGroupBox.Controls.Add(this.m_tableLayoutPanel);
            this.m_exportSpecifyAttributsButtonEFGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyAttributsButtonEFGroupBox.Name = "m_exportSpecifyAttributsButtonEFGroupBox";
            this.m_exportSpecifyAttributsButtonEFGroupBox.TabStop = false;
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.m_exportSpecifyAttributsClearButton, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_exportSpecifyAttributsLoadButton, 2, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_exportSpecifyAttributsSaveButton, 1, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // m_exportSpecifyAttributsClearButton
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsClearButton, "m_exportSpecifyAttributsClearButton");
            this.m_exportSpecifyAttributsClearButton.Name = "m_exportSpecifyAttributsClearButton";
            this.m_exportSpecifyAttributsClearButton.Click += new System.EventHandler(this.m_exportSpecifyAttributsClearButton_Click);
            // 
            // m_exportSpecifyAttributsLoadButton
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsLoadButton, "m_exportSpecifyAttributsLoadButton");
            this.m_exportSpecifyAttributsLoadButton.Name = "m_exportSpecifyAttributsLoadButton";
            this.m_exportSpecifyAttributsLoadButton.Click += new System.EventHandler(this.m_exportSpecifyAttributsLoadButton_Click);
            // 
            // m_exportSpecifyAttributsSaveButton
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsSaveButton, "m_exportSpecifyAttributsSaveButton");
            this.m_exportSpecifyAttributsSaveButton.Name = "m_exportSpecifyAttributsSaveButton";
            this.m_exportSpecifyAttributsSaveButton.Click += new System.EventHandler(this.m_exportSpecifyAttributsSaveButton_Click);
            // 
            // m_exportSpecifyAttributsTitleLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsTitleLabel, "m_exportSpecifyAttributsTitleLabel");
            this.m_exportSpecifyAttributsTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyAttributsTitleLabel.Name = "m_exportSpecifyAttributsTitleLabel";
            // 
            // m_exportSpecifyAttributsDesLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyAttributsDesLabel, "m_exportSpecifyAttributsDesLabel");
            this.m_exportSpecifyAttributsDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyAttributsDesLabel.Name = "m_exportSpecifyAttributsDesLabel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_exportSpecifyAttributsPSListGroupBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_exportSpecifyAttributsGroupBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_exportSpecifyAttributsButtonPSGroupBox, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_exportSpecifyAttributsButtonEFGroupBox, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ExportSpecifyAttributsStep
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.m_exportSpecifyAttributsTitleLabel);
            this.Controls.Add(this.m_exportSpecifyAttributsDesLabel);
            this.Controls.Add(this.m_exportSpecifyAttributsNextLabel);
            this.MinimumSize = new System.Drawing.Size(600, 418);
            this.Name = "ExportSpecifyAttributsStep";
            this.m_exportSpecifyAttributsPSListGroupBox.ResumeLayout(false);
            this.m_exportSpecifyAttributsGroupBox.ResumeLayout(false);
            this.m_exportSpecifyAttributsButtonPSGroupBox.ResumeLayout(false);
            this.m_exportSpecifyAttributsButtonPSGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_exportSpecifyAttributsButtonEFGroupBox.ResumeLayout(false);
            this.m_exportSpecifyAttributsButtonEFGroupBox.PerformLayout();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    
        #region Initialization
        #region IPage Members

        /// <summary>
        /// 点击Next按钮前发生
        /// </summary>
        /// <param name="workFlow">对话框布局</param>
        /// <returns>true允许切换导出步骤,反之不能切换导出步骤</returns>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            // ValidateStep runs the whole export synchronously before returning. The wizard
            // advances only when no export error was recorded, either by DoExportWork or by the
            // user choosing Abort or Ignore.
            ValidateStep();
            return !m_exportDataModel.IsExportError;
        }

        /// <summary>
        /// 点击Back按钮前发生
        /// </summary>
        /// <param name="workFlow">对话框布局</param>
        /// <returns>总是返回true</returns>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            // Going back never validates or discards the mapping on this page.
            return true;
        }
        
        #endregion

        /// <summary>
        /// 获取临时目录的路径
        /// </summary>
        /// <returns>路径</returns>
        private string GetStorageRoot()
        {
            return UserPreferences.GetStorageRoot(true);
        }

        /// <summary>
        /// 校验导出信息
        /// </summary>
        private void ValidateStep()
        {
            // Builds the mapping twice from MappingInfo. temp keeps numeric source IDs for the
            // export pairs; temp2 stores system names and is saved as the default preference file.
            // It then adds any missing required columns for file formats and runs the export in a
            // progress dialog.
            bool havaType = false;
            bool haveDescription = false;
            bool haveUnit = false;
            int exportAttributeRowCount = m_exportSpecifyAttributsFileListView.Items.Count;
            string[] fromIDRecord = new string[exportAttributeRowCount];

            UserPreferenceInfo pi = UserPreferenceInfo.Instance("ExportUserPreference");
            UserPreInfo pmi = UserPreInfo.Instance("ExportUserPreferenceMapping");

            UserPreInfo temp = new UserPreInfo();
            UserPreInfo temp2 = new UserPreInfo();

            // The indicator mapping is raised on every press of Next, not only when it is missing;
            // it uses target position "0".
            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_LEVEL ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_LEVEL)
            {
                this.DragDropFromAttributesToFileEvent("Level", m_levelId.ToString(), "Level", "0");//指定Level为行标
            }
            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PARENT ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_PARENT)//文件导出时
            {
                this.DragDropFromAttributesToFileEvent("Parent", m_parentId.ToString(), "Parent", "0");//指定Parent为行标
            }

            // Reads MappingInfo's four arrays by row index up to the right list's row count, so
            // they must hold at least that many entries. An empty right list skips both building
            // temp and saving the preference file.
            if (exportAttributeRowCount > 0)//属性映射文件对应行数大于0时
            {
                for (int i = 0; i < exportAttributeRowCount; i++)//遍历导出属性
                {
                    //获取高级别导出映射关系
                    UserPreMapping mapLoc = new UserPreMapping();
                    mapLoc.FromID = this.m_exportDataModel.MappingInfo.FromIDArray[i].ToString();
                    mapLoc.ToID = this.m_exportDataModel.MappingInfo.ToIDArray[i];
                    mapLoc.From = this.m_exportDataModel.MappingInfo.FromNameArray[i];
                    mapLoc.To = this.m_exportDataModel.MappingInfo.ToNameArray[i];
                    temp.Locations.Add(mapLoc);

                    fromIDRecord[i] = mapLoc.FromID;

                    //获取跳板映射关系
                    UserPreMapping mapLoc2 = new UserPreMapping();
                    mapLoc2.FromID = mapLoc.FromID;

                    //数值类型的属性ID转换为系统名称
                    long tempFromID = 0;
                    // A numeric ID with a known property definition is stored under that
                    // definition's SystemName. An ID that does not parse, or is not found, is
                    // stored unchanged.
                    if (long.TryParse(mapLoc.FromID, out tempFromID))
                    {
                        PropertyDefinition tempPropertyDefinition = PSEnumNames.GetPropertyDefinitionById(tempFromID);
                        if (tempPropertyDefinition != null)
                        {
                            mapLoc2.FromID = tempPropertyDefinition.SystemName;
                        }
                    }

                    mapLoc2.ToID = mapLoc.ToID;
                    mapLoc2.From = mapLoc.From;
                    mapLoc2.To = mapLoc.To;
                    temp2.Locations.Add(mapLoc2);
                }

                //保存用户预先导出映射列表
                UserPreferenceInfo mapValue = new UserPreferenceInfo();
                // Writes to the same storage-root path that the Load handler reads from, replacing
                // the user's default mapping with the one being exported.
                mapValue.PropertyMappingFileType = Resource.Export_PropertyMapping_Type.Trim();
                mapValue.Set("Mapping", temp2);
                string fileName = this.GetStorageRoot();
                fileName += Resource.Export_UserPreference_FileName;
                mapValue.Save(fileName);
            }


            //增加必备属性到映射文件末尾
            PropertyDefinition titleItemPd = PSEnumNames.GetPropertyDefinitionBySystemName("Title(Item,CO)");//标题
            PropertyDefinition categoryItemPd = PSEnumNames.GetPropertyDefinitionBySystemName("CategoryName");//类型名称
            PropertyDefinition unitPd = PSEnumNames.GetPropertyDefinitionBySystemName("Units");//单位

            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_LEVEL ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PARENT ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_LEVEL ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_PARENT)
            {
                //检测类型必选属性的存在状态
                Connectivity.Request.Foundation.Requests.Categories.GetDefaultCategory oGetDefaultCategoryRequest = new GetDefaultCategory(ConnectionManager.Instance.Connection, "ITEM");
                RequestRuntimeManager.Instance.RequestExecutor.Execute(oGetDefaultCategoryRequest);
                EntityCategory oItemCategory = oGetDefaultCategoryRequest.Result;
                foreach (string fileField in fromIDRecord)
                {
                    // fromIDRecord holds the numeric IDs from temp, not the system names from
                    // temp2. A non-numeric ID throws FormatException here, outside any try block.
                    long fromIDField = long.Parse(fileField);
                    if (fromIDField == titleItemPd.Id)
                    {
                        haveDescription = true;
                    }
                    else if (fromIDField == categoryItemPd.Id)
                    {
                        havaType = true;
                    }
                    else if (fromIDField == unitPd.Id)
                    {
                        haveUnit = true;
                    }
                }
                if (!havaType)
                {

                    foreach (ItemInfo item in this.m_exportDataModel.ItemsList)
                    {
                        item.Type = oItemCategory.Name;
                    }

                    // These increments only size the pairs list below; the count is reassigned
                    // from temp.Locations before it is used as a column position.
                    exportAttributeRowCount++;
                }
                if (!haveDescription)
                {
                    exportAttributeRowCount++;
                }
                if (!haveUnit)
                {
                    exportAttributeRowCount++;
                }
            }

            //保存界面映射导出列表
            List<MappingPair> pairs = new List<MappingPair>(exportAttributeRowCount);

            // From here the count is the number of mapped columns. The required columns appended
            // below take the next positions after it.
            exportAttributeRowCount = temp.Locations.Count;//把临时配置文件属性与GUI列表框中对应的属性存储到pairs列表
            for (int i = 0; i < exportAttributeRowCount; i++)
            {
                UserPreMapping map = temp.Locations[i] as UserPreMapping;
                MappingPair mapPair = new MappingPair();
                mapPair.FromName = map.From;
                mapPair.ToName = map.To;
                // Both IDs are parsed as int, so mapping IDs must be numeric and within int range;
                // the indicator IDs -1000 and -1001 qualify.
                mapPair.FromID = int.Parse(map.FromID);
                mapPair.ToID = int.Parse(map.ToID);
                pairs.Add(mapPair);
            }

            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_LEVEL ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PARENT ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_LEVEL ||
                this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_PARENT)
            {
                // Each missing column gets the next position in the order type, title, unit.
                // Example: with 4 mapped columns and all three missing, type gets 5, title 6 and
                // unit 7; with only the unit missing, it gets 5.
                if (!havaType)
                {
                    MappingPair pair = new MappingPair();
                    pair.FromName = Resource.DataPSFriendName_4;
                    pair.FromID = (int)categoryItemPd.Id;
                    pair.ToName = Resource.DataPSFriendName_4;
                    pair.ToID = ++exportAttributeRowCount;
                    pairs.Add(pair);
                }
                if (!haveDescription)
                {
                    MappingPair pair = new MappingPair();
                    pair.FromName = Resource.Summary_title;
                    pair.FromID = (int)titleItemPd.Id;
                    pair.ToName = Resource.Summary_title;
                    pair.ToID = ++exportAttributeRowCount;
                    pairs.Add(pair);
                }
                if (!haveUnit)
                {
                    MappingPair pair = new MappingPair();
                    pair.FromName = Resource.DataPSFriendName_5;
                    pair.FromID = (int)unitPd.Id;
                    pair.ToName = Resource.DataPSFriendName_5;
                    pair.ToID = ++exportAttributeRowCount;
                    pairs.Add(pair);
                }
            }

            // DoExportWork reads these pairs on the model, together with ItemsList and BOM.
            this.m_exportDataModel.MappingInfo.Pairs = pairs;//映射端子列表
            ImportExportItemsData data = new ImportExportItemsData();
            data.Exception = null;
            // The progress dialog runs DoExportWork with data as its argument and cannot be
            // cancelled. ShowDialog returns when the work is done, and any failure comes back in
            // data.Exception instead of being thrown here.
            using (CommonProgressDlg dlg = new CommonProgressDlg(Resource.ProgressBarTitle, Resource.ProgressBarText, true))
            {
                dlg.AllowCancel = false;
                data.ProgressBarReporter = dlg;

                dlg.DoWork += new DoWorkEventHandler(DoExportWork);
                dlg.Argument = data;
                dlg.ShowDialog();
            }

            // Retry reruns the whole validation: it re-raises the indicator event, re-saves the
            // preference file and repeats the export. Abort or Ignore marks the export as failed,
            // so OnNextButtonPressed keeps the wizard on this page. A successful run leaves
            // IsExportError as DoExportWork reset it.
            if (data.Exception != null) //1、error
            {
                DialogResult dlgResult = Library.ShowMessage(
                    data.Exception.Message,
                    null,
                    ButtonConfiguration.AbortRetryIgnore);

                if (dlgResult == DialogResult.Retry)
                {
                    ValidateStep();
                    return;
                }
                else
                {
                    m_exportDataModel.IsExportError = true;
                }
            }
        }

        /// <summary>
        /// 加载导出映射方法入口
        /// </summary>
        private void RegisterLoadMappingEvent()
        {
            // Each Load replaces the model's MappingInfo with a new one built around this control.
            // UpdateAllGUI is subscribed to its LoadMappingEvent, so the Save, Clear and wizard
            // Next buttons follow each mapping load. The messaging type comes from the data system
            // selected earlier in the wizard.
            this.m_exportDataModel.MappingInfo = new MappingInfo(this);
            this.m_dataSystemID = this.m_exportDataModel.DataSystemIDSelected;
            this.m_messageSystemType = this.m_exportDataModel.DataSystems[this.m_dataSystemID].MessagingSystemType;
            this.m_exportDataModel.MappingInfo.LoadMappingEvent += new MappingInfo.LoadMappingEventHandler(UpdateAllGUI);
        }

        /// <summary>
        /// 导出映射表清除工作流
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsClearButton_Click(object sender, EventArgs e)
        {
            // After the event, the right list is emptied and, in ERP modes, the indicator row is
            // put back.
            if (this.ClearListViewEvent != null)
            {
                this.ClearListViewEvent();
            }
            ClearFileListView();
        }

        /// <summary>
        /// 导出映射表保存工作流
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsSaveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Title = Resource.SaveAttributes_DIALOG_TITLE;
            saveDialog.Filter = Resource.ImportExportFile_Filter_Xml;
            saveDialog.RestoreDirectory = true;
            // Overwrite prompting is off, so choosing an existing file replaces it without
            // confirmation.
            saveDialog.OverwritePrompt = false;//避免对话框默认提供覆盖功能
            // Outside CSV_PROP and XML exports, a single remaining row is treated as an empty
            // mapping, because that row is the indicator InsertBomAttribute places first.
            if (this.m_exportDataModel.ExportFileFormat != DataFileFormat.CSV_PROP &&
                this.m_exportDataModel.ExportFileFormat != DataFileFormat.XML &&
                    m_exportSpecifyAttributsFileListView.Items.Count == 1)
            {
                Library.ShowError(Resource.SpecifyAtrribute_FILEEMPTY, Resource.Message_TitleError);
                return;
            }
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any failure while writing the file is reported with a fixed message; the
                    // exception itself is not shown.
                    SaveUserPreferenceMapping(saveDialog.FileName);
                }
                catch (Exception)
                {
                    Library.ShowError(Resource.SpecifyAtrribute_SAVEFAILED, Resource.Message_TitleError);
                }
            }
        }

        /// <summary>
        /// 导出映射表加载工作流
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsLoadButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = Resource.LoadAttributes_DIALOG_TITLE;
            openDialog.Filter = Resource.ImportExportFile_Filter_Xml;
            openDialog.RestoreDirectory = true;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // LoadUserPreferenceMapping handles its own errors, so the catch here mainly
                    // covers DisplayUserPreferenceMapping and shows the mapping-file-type message.
                    LoadUserPreferenceMapping(openDialog.FileName);
                    this.DisplayUserPreferenceMapping();//添加到列表
                }
                catch
                {
                    Library.ShowError(Resource.PropertyExportMappingFileType_Error_Message,
                                                      Resource.PropertyMappingError_Title_Message);
                }
            }
        }

        /// <summary>
        /// 浏览上一Item的导出属性
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsPreviewButton_Click(object sender, EventArgs e)
        {
            // Steps the preview back one item. At count 0 the left list is refilled with property
            // names; above 0 it shows the values of item count-1. Example: count 2 becomes 1 and
            // shows item 0; count 1 becomes 0 and restores the names.
            this.m_exportSpecifyAttributsNextButton.Enabled = true;//允许显示下一个Item的导出属性

            this.m_productStreamCount--;
            if (this.m_productStreamCount == 0)
            {
                if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                    this.m_messageSystemType == MessagingSystemType.NONE ||
                        this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)//提供预览当前项目的UDP
                {
                    m_exportSpecifyAttributsListView.BeginUpdate();
                    this.m_exportSpecifyAttributsListView.Items.Clear();
                    this.FillUDPAttribute();
                    m_exportSpecifyAttributsListView.EndUpdate();
                    this.m_exportSpecifyAttributsPreviewButton.Enabled = false;//隐藏预览按钮
                }
                else//提供预览当前项目的ERP属性
                {
                    m_exportSpecifyAttributsListView.BeginUpdate();
                    this.m_exportSpecifyAttributsListView.Items.Clear();
                    this.FillPSAttribute();
                    m_exportSpecifyAttributsListView.EndUpdate();
                    this.m_exportSpecifyAttributsPreviewButton.Enabled = false;
                }
            }
            else if (this.m_productStreamCount > 0)//从指定列表项目的前一项开始预览
            {
                // Reads ItemExpDetList by a bound taken from ItemsListExported, so the two lists
                // are expected to align by index.
                ItemInfo itemInfo = this.m_exportDataModel.ItemExpDetList[this.m_productStreamCount - 1].itemBasicInfo;
                if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                    this.m_messageSystemType == MessagingSystemType.NONE ||
                        this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
                {
                    this.ShowUDPInLeftViewList(itemInfo);
                }
                else
                {
                    this.ShowPSAttributeInLeftViewList(itemInfo);//提供面板更换时的属性显示
                }
            }
      
        }

        /// <summary>
        /// 浏览下一Item的导出属性
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsNextButton_Click(object sender, EventArgs e)
        {
            this.m_exportSpecifyAttributsPreviewButton.Enabled = true;//允许显示上一个Item的导出属性
            // Shows the item at the current count, then advances. Example: with 3 exported items,
            // count 0 shows item 0 and becomes 1; after the third click the count reaches 3 and
            // Next is disabled. With 0 items, nothing is shown and Next is disabled at once.
            if (this.m_productStreamCount < this.m_exportDataModel.ItemsListExported.Count)//允许显示下一个Item的导出属性
            {
                ItemInfo itemInfo = this.m_exportDataModel.ItemExpDetList[this.m_productStreamCount].itemBasicInfo;
                this.m_productStreamCount++;//渐进下一个Item
                if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                    this.m_messageSystemType == MessagingSystemType.NONE ||
                        this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
                {
                    this.ShowUDPInLeftViewList(itemInfo);
                }
                else
                {
                    this.ShowPSAttributeInLeftViewList(itemInfo);//默认显示当前Item的ERP属性
                }
            }
            // Checked after the increment, so Next turns off as soon as the last item is
            // displayed, not on a further click.
            if(this.m_productStreamCount == this.m_exportDataModel.ItemsListExported.Count)    
            {
                this.m_exportSpecifyAttributsNextButton.Enabled = false;//隐藏下一个Item的导出属性
            }
        }
        #endregion

        #region GUI Control

        /// <summary>
        /// 保存导出映射表
        /// <param name="fileName">文件路径</param>
        /// </summary>
        private void SaveUserPreferenceMapping(string fileName)
        {
            // Each right-list row becomes one entry: the column name goes to To, the source name
            // to From, and the source ID (as a system name where one is known) to FromID. ToID is
            // the row's position. An empty list writes nothing and leaves the file untouched.
            try
            {
                if (this.m_exportSpecifyAttributsFileListView.Items.Count > 0)
                {
                    //获取界面导出映射列表
                    UserPreInfo temp = new UserPreInfo();
                    for (int i = 0; i < this.m_exportSpecifyAttributsFileListView.Items.Count; i++)
                    {
                        UserPreMapping mapLoc = new UserPreMapping();
                        mapLoc.From = this.m_exportSpecifyAttributsFileListView.Items[i].SubItems[1].Text;
                        mapLoc.To = this.m_exportSpecifyAttributsFileListView.Items[i].SubItems[0].Text;
                        mapLoc.FromID = (string)m_exportSpecifyAttributsFileListView.Items[i].Tag;
                        
                        //属性ID为数值类型
                        long tempFromID = 0;
                        if (long.TryParse(mapLoc.FromID, out tempFromID))
                        {
                            //属性为系统属性
                            PropertyDefinition tempPropertyDefinition = PSEnumNames.GetPropertyDefinitionById(tempFromID);
                            if (tempPropertyDefinition != null)
                            {
                                mapLoc.FromID =  tempPropertyDefinition.SystemName;
                            }
                        }
                        // The position is the current row order. Example: the third row is saved
                        // with ToID "2", so with an indicator in row 0 the first user column is
                        // "1".
                        mapLoc.ToID = i.ToString();
                        temp.Locations.Add(mapLoc);
                    }

                    //保存界面导出映射列表
                    UserPreferenceInfo mapValue = new UserPreferenceInfo();
                    mapValue.Set("Mapping", temp);
                    mapValue.PropertyMappingFileType = Resource.Export_PropertyMapping_Type.Trim();
                    mapValue.Save(fileName);
                }
            }
            catch (Exception exceOpen)
            {
                throw exceOpen;
            }
        }

        /// <summary>
        /// 显示导出映射表
        /// </summary>
        private void DisplayUserPreferenceMapping()
        {
            // Rebuilds the right list from MappingInfo. It starts with only the indicator row,
            // then finds entries whose source ID is not in m_attributeIDList and hands them to
            // AbandonBadPair. A second pass adds a row for each remaining entry whose ID has a
            // name. Any exception shows the mapping-file-type error.
            try
            {
                this.InsertBomAttribute();//添加BOM属性
                this.m_badPairIndexList.Clear();  

                //获取异常的映射属性表
                for (int idLoc = 0; idLoc < this.m_exportDataModel.MappingInfo.FromIDArray.Count; idLoc++)
                {
                    // For a valid ID, VaryFromNameArray corrects its stored source name to the
                    // current display name.
                    if(this.m_attributeIDList.Contains(this.m_exportDataModel.MappingInfo.FromIDArray[idLoc]))
                    {
                        this.VaryFromNameArray(idLoc);
                    }
                    else
                    {
                        this.m_badPairIndexList.Add(idLoc);
                    }
                }

                //校正或清除异常
                if (this.m_badPairIndexList != null && this.m_badPairIndexList.Count > 0)
                {
                    // Runs before the second pass, so that pass walks the arrays after the invalid
                    // entries have been passed to DragDropFromFileToAttributesEvent.
                    AbandonBadPair();
                }

                for (int idLoc = 0; idLoc < this.m_exportDataModel.MappingInfo.FromIDArray.Count; idLoc++)
                {
                    bool exist = false;
                    string originalName = null;
                    string[] attriArray = new string[2];
                    // Column 0 shows the mapped target name and column 1 the current display name
                    // of the source property, both taken from the ID-to-name map filled by
                    // FillAttributes.
                    if (this.m_htbAttributeIDToAttributeName.ContainsKey(this.m_exportDataModel.MappingInfo.FromIDArray[idLoc]))
                    {
                        int fileField = int.Parse(this.m_exportDataModel.MappingInfo.ToIDArray[idLoc]);
                        originalName = this.m_htbAttributeIDToAttributeName[this.m_exportDataModel.MappingInfo.FromIDArray[idLoc]];
                        if (this.m_exportDataModel.MappingInfo.ToNameArray[idLoc].ToString() != null)
                        {
                            attriArray[0] = this.m_exportDataModel.MappingInfo.ToNameArray[idLoc].ToString();  
                        }
                        else
                        {
                            attriArray[0] = originalName;
                        }
                        attriArray[1] = originalName;//显示映射表中对应的原始属性名称
                        ListViewItem attriItem = new ListViewItem(attriArray);
                        attriItem.Tag = this.m_exportDataModel.MappingInfo.FromIDArray[idLoc];
                        //检测左边列表中遗漏的属性
                        foreach (ListViewItem oItem in this.m_exportSpecifyAttributsFileListView.Items)
                        {
                            if (oItem.Tag.ToString() == attriItem.Tag.ToString())
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                                this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
                            {
                                //添加映射文件中的UDP属性
                                m_exportSpecifyAttributsFileListView.Items.Add(attriItem);
                            }
                            else
                            {
                                //添加映射文件中的数据库密钥或ERP属性
                                m_exportSpecifyAttributsFileListView.Items.Add(attriItem);
                            }
                        }
                    }
                    else
                    {
                        // Entries whose ID has no display name are rejected through the same path
                        // as the invalid entries of the first pass.
                        this.m_badPairIndexList.Add(idLoc);
                        AbandonBadPair();
                    }
                }
            }
            catch
            {
                Library.ShowError(Resource.PropertyExportMappingFileType_Error_Message,
                                                      Resource.PropertyMappingError_Title_Message);
            }
        }

        /// <summary>
        /// 转换错误的属性映射值
        /// </summary>
        /// <param name="index">属性ID与属性名称不一致的属性索引</param>
        private void VaryFromNameArray(int index)
        {
            // Sets the source name at index to the current display name for its ID. If that name
            // already appears elsewhere in FromNameArray, the first such slot receives the old
            // name, so the two names swap. Example: index 2 holds "Title" while its ID's name is
            // "Description", which sits at index 5; afterwards index 2 holds "Description" and
            // index 5 holds "Title".
            int findIndex = 0;
            string tempName = null;
            string originalName = null;
            tempName = this.m_exportDataModel.MappingInfo.FromNameArray[index];
            // The map is indexed directly. Callers reach this only for IDs in m_attributeIDList,
            // and the Fill methods keep that list and the map's keys in step.
            originalName = this.m_htbAttributeIDToAttributeName[this.m_exportDataModel.MappingInfo.FromIDArray[index]];
            if (originalName == null)
            {
                this.m_badPairIndexList.Add(index);
                return;
            }
            // The search runs before the assignment. When the name was already correct and only
            // index itself holds it, the swap writes the same value back.
            findIndex = this.m_exportDataModel.MappingInfo.FromNameArray.IndexOf(originalName, 0);
            this.m_exportDataModel.MappingInfo.FromNameArray[index] = originalName;
            if (findIndex > -1)
            {
                this.m_exportDataModel.MappingInfo.FromNameArray[findIndex] = tempName;
            }
        }

        /// <summary>
        /// 转换错误的属性映射值
        /// </summary>
        /// <param name="index">属性ID与属性名称不一致的属性索引</param>
        private void VaryToNameArray(int index)
        {

        }

        /// <summary>
        /// 清除错误的属性映射值
        /// </summary>
        private void AbandonBadPair()
        {
            // Raises the event once for each bad position, in list order. It subtracts one for
            // each earlier call, on the basis that each earlier call removed one entry before this
            // one. Example: bad positions [2, 5] raise 2, then 4.
            int badIndex = 0;
            for (int i = 0; i < this.m_badPairIndexList.Count; i++)
            {
                badIndex = this.m_badPairIndexList[i];
                badIndex -= i;
                this.DragDropFromFileToAttributesEvent.Invoke(badIndex);
            }
        }

        /// <summary>
        /// 加载导出映射表
        /// <param name="fileName">文件路径</param>
        /// </summary>
        private void LoadUserPreferenceMapping(string fileName)
        {
            // The clear event is raised first, then the load event for the file. A
            // GenericERPException shows its own message; any other failure shows a generic one. In
            // both cases the right list is reset to just the indicator row.
            try
            {
                bool specify = false;
                this.ClearListViewEvent();
                if (this.LoadMappingDataEvent != null)
                {
                    this.LoadMappingDataEvent(fileName, specify);
                }
            }
            catch (GenericERPException ge)
            {
                ClearFileListView();
                Library.ShowError(ge.Message,
                    Resource.PropertyMappingError_Title_Message);
            }
            catch
            {
                ClearFileListView();
                Library.ShowError(Resource.Exception_LoadMappingInforFailed,
                    Resource.PropertyMappingError_Title_Message);

            }
        }

        /// <summary>
        /// 初始化工作流布局
        /// </summary>
        private void InitializeGUI()
        {
            //wizard
            m_wizard.BackButtonStyle.Visible = true;
            // The wizard's Next button is relabelled as the export command, because pressing it
            // runs the export in ValidateStep.
            m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Text = Resource.Button_Export;
            m_wizard.CancelButtonStyle.Visible = true;

            //列表框中列的宽度
            int width1 = m_exportSpecifyAttributsListView.Width;
            // The left list's single column fills its width, and the right list's two columns
            // share theirs equally; for example, a right list 400 pixels wide gets two 200-pixel
            // columns. Sizing is skipped while either list still has zero width.
            int width2 = m_exportSpecifyAttributsFileListView.Width;
            if (width1 != 0 && width2 != 0)
            {
                m_saAttributesColumnHeader.Width = width1;
                m_saNameColumnHeader.Width = m_saMapAttributeColumnHeader.Width = width2 / 2;
            }
        }

        /// <summary>
        /// 切换工作流布局
        /// </summary>
        private void UpdateAllGUI()
        {
            // Handler for MappingInfo.LoadMappingEvent. It re-evaluates Save, the wizard's
            // Next/Export and Clear from the current mapping arrays.
            UpdateSaveButton();
            UpdateExportButton();
            UpdateClearButton();
        }

        /// <summary>
        /// 保存按钮状态更新
        /// </summary>
        private void UpdateSaveButton()
        {
            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                this.m_messageSystemType == MessagingSystemType.NONE ||
                    this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
            {
                // A null FromNameArray disables the button. In UDP modes one entry is enough; in
                // ERP modes more than one is needed. Example: with exactly one entry, Save is
                // enabled for XML but disabled for CSV_LEVEL.
                this.m_exportSpecifyAttributsSaveButton.Enabled = this.m_exportDataModel.MappingInfo.FromNameArray == null ? false : this.m_exportDataModel.MappingInfo.FromNameArray.Count > 0 ? true : false;
            }
            else
            {
                this.m_exportSpecifyAttributsSaveButton.Enabled = this.m_exportDataModel.MappingInfo.FromNameArray == null ? false : this.m_exportDataModel.MappingInfo.FromNameArray.Count > 1 ? true : false;//此命令有配置文件至少导出一个属性
            }
        }

        /// <summary>
        /// 导出按钮状态更新
        /// </summary>
        private void UpdateExportButton()
        {
            // Starts disabled. UDP modes always enable export. ERP modes enable it only when the
            // property whose system name is "Number" appears among the mapped source IDs, and stay
            // disabled if that definition is not found.
            this.m_wizard.NextButtonStyle.Enabled = false;//导出按钮处于失能状态
            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                this.m_messageSystemType == MessagingSystemType.NONE ||
                    this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
            {
                this.m_wizard.NextButtonStyle.Enabled = true;
            }
            else
            {
                PropertyDefinition propertyDefination = PSEnumNames.GetPropertyDefinitionBySystemName("Number");
                if (this.m_exportDataModel.MappingInfo.ToNameArray != null && propertyDefination != null)
                {
                    foreach (string id in this.m_exportDataModel.MappingInfo.FromIDArray)
                    {
                        // Each mapped ID is parsed as int, so a non-numeric ID throws here instead
                        // of being skipped.
                        if (int.Parse(id) == (int)propertyDefination.Id)//映射中必须包含Number属性
                        {
                            this.m_wizard.NextButtonStyle.Enabled = true;//有配置文件则导出按钮激活
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// 清除按钮状态更新
        /// </summary>
        private void UpdateClearButton()
        {
            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                this.m_messageSystemType == MessagingSystemType.NONE ||
                    this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
            {
                this.m_exportSpecifyAttributsClearButton.Enabled = this.m_exportDataModel.MappingInfo.FromNameArray == null ? false : this.m_exportDataModel.MappingInfo.FromNameArray.Count > 0 ? true : false;
            }
            else
            {
                this.m_exportSpecifyAttributsClearButton.Enabled = this.m_exportDataModel.MappingInfo.FromNameArray == null ? false : this.m_exportDataModel.MappingInfo.FromNameArray.Count > 1 ? true : false;//此命令有配置文件至少导出一个属性
            }
        }

        /// <summary>
        /// 显示UDP属性到左BOM列表
        /// </summary>
        /// <param name="itemInfo"></param>
        private void ShowUDPInLeftViewList(ItemInfo itemInfo)
        {
            // Replaces each left row's Text, normally the property name, with this item's value
            // for the row's ID. Rows with no matching user-defined property are left blank. Names
            // come back only when Preview reaches count 0 and the list is refilled.
            int exportAttributeRowCount = this.m_exportSpecifyAttributsListView.Items.Count;
            for (int i = 0; i < exportAttributeRowCount; i++)
            {
                this.m_exportSpecifyAttributsListView.Items[i].Text = string.Empty;
                long fileField = long.Parse(this.m_exportSpecifyAttributsListView.Items[i].Tag.ToString());
                if (itemInfo.UDPs == null)//UDP属性列表为空
                {
                    this.m_exportSpecifyAttributsListView.Items[i].Text = string.Empty;
                }
                else
                {
                    foreach (UDP udp in itemInfo.UDPs)//遍历Item的UDP属性
                    {
                        if (fileField == udp.ID)
                        {
                            // The Preview button's state chooses between name and value. Both
                            // button handlers call this with Preview enabled, since Next enables
                            // it first and Preview can be clicked only while enabled, so values
                            // are shown.
                            if (!this.m_exportSpecifyAttributsPreviewButton.Enabled)
                            {
                                this.m_exportSpecifyAttributsListView.Items[i].Text = udp.Name;                                    
                            }
                            else
                            {
                                this.m_exportSpecifyAttributsListView.Items[i].Text = udp.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 显示性ERP属性到左BOM列表
        /// </summary>
        /// <param name="_itemInfo"></param>
        private void ShowPSAttributeInLeftViewList(ItemInfo _itemInfo)
        {
            // Fills each left row with the item's value for that property. Known system names map
            // to ItemInfo fields, and anything else, including an ID with no definition (empty
            // system name), falls to the user-defined-property lookup in the default branch.
            int exportAttributeRowCount = this.m_exportSpecifyAttributsListView.Items.Count;

            for (int i = 0; i < exportAttributeRowCount; i++)//遍历BOMList
            {
                this.m_exportSpecifyAttributsListView.Items[i].Text = string.Empty;
                long fileField = long.Parse(this.m_exportSpecifyAttributsListView.Items[i].Tag.ToString());

                PropertyDefinition propertyDefinition = PSEnumNames.GetPropertyDefinitionById(fileField);
                string pSSystemNameField = propertyDefinition != null ? propertyDefinition.SystemName : string.Empty;
                switch (pSSystemNameField)
                {
                    case "Number"://编号
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.Number;
                        break;
                    case "Title(Item,CO)"://标题
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.Title;
                        break;

                    case "CategoryName"://类型
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.Type;
                        break;

                    case "State"://状态
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.State;                    
                        break;

                    case "Units"://单位
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.UoM;                    
                        break;

                    case "Description(Item,CO)"://描述
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.Description;                    
                        break;

                    case "Revision"://修订码
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.RevisionNumber;                    
                        break;

                    case "LastModifiedUserName"://更改工程师
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.LastModUserName;                    
                        break;

                    case "ModDate"://修改日期
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.LastModDate.ToString();                    
                        break;

                    case "ItemEffectivity"://所有日期都生效
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.ItemEffectivity.ToString();
                        break;

                    case "ItemEffectivityStart"://起始日期
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.ItemEffectivityStart.ToString();
                        break;

                    case "ItemEffectivityEnd"://结束日期
                        this.m_exportSpecifyAttributsListView.Items[i].Text = _itemInfo.ItemEffectivityEnd.ToString();
                        break;

                    case "Quantity"://数量
                        // Quantity is read from the detail entry at m_productStreamCount - 1, not
                        // from _itemInfo. Next and Preview both set the counter before calling
                        // this, so both refer to the same entry.
                        this.m_exportSpecifyAttributsListView.Items[i].Text = this.m_exportDataModel.ItemExpDetList[this.m_productStreamCount - 1].itemQuantity.ToString();
                        break;

                    default:
                        //显示UDP属性
                        if (_itemInfo.UDPs == null)//UDP属性列表为空
                        {
                            this.m_exportSpecifyAttributsListView.Items[i].Text = string.Empty;
                        }
                        else
                        {
                            foreach (UDP udp in _itemInfo.UDPs)//遍历Item的UDP属性
                            {
                                if (fileField == udp.ID)
                                {
                                    if (!this.m_exportSpecifyAttributsPreviewButton.Enabled)
                                    {
                                        this.m_exportSpecifyAttributsListView.Items[i].Text = udp.Name;
                                    }
                                    else
                                    {
                                        this.m_exportSpecifyAttributsListView.Items[i].Text = udp.Value;
                                    }
                                }
                            }
                        }
                        break; 
                }                                 
            }
        }

        /// <summary>
        /// 读取ERP系统属性ID字典
        /// </summary>
        private void GetAllPSProp()
        {
            // Fills m_psPropCol (ID string to display name) and m_orderedPSPropCol in display
            // order: BOM properties, then item properties, then detail-ID properties. The
            // drag-drop handler looks up column names in m_psPropCol, and the Fill methods build
            // the left list from m_orderedPSPropCol.
            this.m_psPropCol.Clear();
            this.m_orderedPSPropCol.Clear();

            this.m_orderedPSPropCol = new List<PropertyDefinition>();
            List<PropertyDefinition> ItemPropertyDefinitionListLoc = PSEnumNames.GetOrderedItemPropertyDefinitions();    
            List<PropertyDefinition> BOMPropertyDefinitionListLoc = PSEnumNames.GetOrderedBOMPropertyDefinitions(this.m_exportDataModel.ExportFileFormat);
            List<PropertyDefinition> DetailIDPropertyDefinitionLocList = PSEnumNames.GetOrderedDetailIDPropertyDefinitions();

            //BOM属性
            foreach (PropertyDefinition propertyDefinitionLoc in BOMPropertyDefinitionListLoc)
            {
                // Dictionary.Add throws ArgumentException on a repeated ID. Only the item-property
                // default branch checks for an existing key first; the BOM and detail-ID loops do
                // not.
                this.m_psPropCol.Add(propertyDefinitionLoc.Id.ToString(), propertyDefinitionLoc.DisplayName.ToString()); 
                this.m_orderedPSPropCol.Add(propertyDefinitionLoc);
            }

            //Item属性
            foreach (PropertyDefinition propertyDefinitionLoc in ItemPropertyDefinitionListLoc)
            {
                switch (propertyDefinitionLoc.SystemName)
                {
                case "CategoryName"://Item类型属性
                    // Renames the definition object returned by PSEnumNames, so the replacement
                    // names from the constructor also show in the left list and in the export
                    // pairs.
                    propertyDefinitionLoc.DisplayName = this.m_defaultTypeNewName;
                    this.m_psPropCol.Add(propertyDefinitionLoc.Id.ToString(), propertyDefinitionLoc.DisplayName.ToString());
                    this.m_orderedPSPropCol.Add(propertyDefinitionLoc);
                    break;
                case "Description(Item,CO)"://Item描述属性
                    propertyDefinitionLoc.DisplayName = this.m_defautDescriptionNewName;
                    this.m_psPropCol.Add(propertyDefinitionLoc.Id.ToString(), propertyDefinitionLoc.DisplayName.ToString());
                    this.m_orderedPSPropCol.Add(propertyDefinitionLoc);
                    break;
                default:
                    if (!(this.m_psPropCol.ContainsKey(propertyDefinitionLoc.Id.ToString())))
                    {
                        this.m_psPropCol.Add(propertyDefinitionLoc.Id.ToString(), propertyDefinitionLoc.DisplayName.ToString());
                        this.m_orderedPSPropCol.Add(propertyDefinitionLoc);
                    }
                    break; 
                }                
            }

            //明细ID属性
            foreach (PropertyDefinition propertyDefinitionLoc in DetailIDPropertyDefinitionLocList)
            {
                this.m_psPropCol.Add(propertyDefinitionLoc.Id.ToString(), propertyDefinitionLoc.DisplayName.ToString());
                this.m_orderedPSPropCol.Add(propertyDefinitionLoc);
            }
        }

        /// <summary>
        /// 插入BOM指示符
        /// </summary>
        private void InsertBomAttribute()
        {
            // Empties the right list, then in ERP modes inserts a gray, non-editable-looking
            // indicator row at position 0. Level formats use -1000 and Parent formats use -1001.
            // The indicator event is raised only when the mapping does not already hold that ID,
            // so reloading a saved mapping does not add it twice.
            this.m_exportSpecifyAttributsFileListView.Items.Clear();
            if (this.m_exportDataModel.ExportFileFormat != DataFileFormat.XML &&
                this.m_messageSystemType != MessagingSystemType.NONE &&
                    this.m_exportDataModel.ExportFileFormat != DataFileFormat.CSV_PROP)
            {
                bool exist = false;
                string[] indicatorArray = new string[2];
                ListViewItem indicatorItem = null;
                if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_LEVEL ||
                    this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_LEVEL)
                {
                    indicatorArray[0] = Resource.Item_BOMIndicator_Level;
                    indicatorArray[1] = Resource.Item_BOMIndicator_Level;
                    indicatorItem = new ListViewItem(indicatorArray);
                    indicatorItem.Tag = m_levelId.ToString();//Level的ItemID是-1000
                }
                else if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PARENT ||
                    this.m_exportDataModel.ExportFileFormat == DataFileFormat.TDL_PARENT)//文件导出时
                {
                    indicatorArray[0] = Resource.Item_BOMIndicator_Parent;
                    indicatorArray[1] = Resource.Item_BOMIndicator_Parent;
                    indicatorItem = new ListViewItem(indicatorArray);
                    indicatorItem.Tag = m_parentId.ToString();//Parent的ItemID是-1001
                }
                indicatorItem.BackColor = Color.LightGray;
                // Sub-item colors take effect only with item styling turned off for sub items.
                // Otherwise the gray source column would use the item's own colors.
                indicatorItem.UseItemStyleForSubItems = false;
                indicatorItem.SubItems[1].ForeColor = Color.Gray;
                indicatorItem.SubItems[1].BackColor = Color.LightGray;
                foreach (ListViewItem oItem in this.m_exportSpecifyAttributsFileListView.Items)
                {
                    if (oItem.Tag.ToString() == indicatorItem.Tag.ToString())
                    {
                        exist = true;
                    }
                }
                if (!exist)
                {
                    this.m_exportSpecifyAttributsFileListView.Items.Insert(0, indicatorItem);
                    if (!this.m_exportDataModel.MappingInfo.FromIDArray.Contains(indicatorItem.Tag.ToString()))
                    {
                        this.InsertBOMIndicaterEvent(indicatorArray[0], indicatorItem.Tag.ToString(), indicatorArray[1], "0");
                    }
                }
            }
        }

        /// <summary>
        /// 显示ERP导出属性
        /// </summary>
        private void FillPSAttribute()
        {
            // Rebuilds the left list and the lookup tables from every ordered property. The Level
            // property is kept in the ID list and name map but left off the visible list. It
            // therefore cannot be dragged, yet a saved mapping entry for Level still passes the
            // check in DisplayUserPreferenceMapping.
            this.m_attributeIDList.Clear();
            this.m_fileFieldIDList.Clear();
            this.m_htbAttributeIDToAttributeName.Clear();

            this.m_exportSpecifyAttributsListView.Items.Clear();  
            for (int i = 0; i < m_orderedPSPropCol.Count; i++)
            {
                this.m_attributeIDList.Add(m_orderedPSPropCol[i].Id.ToString());
                // Records each property's position in m_orderedPSPropCol, not its row in the left
                // list, since a row is skipped for Level.
                this.m_fileFieldIDList.Add(i.ToString());
                this.m_htbAttributeIDToAttributeName.Add(m_orderedPSPropCol[i].Id.ToString(), m_orderedPSPropCol[i].DisplayName);

                if (m_orderedPSPropCol[i].Id != m_levelId)
                {
                    ListViewItem oItem = new ListViewItem(m_orderedPSPropCol[i].DisplayName);
                    oItem.Tag = m_orderedPSPropCol[i].Id.ToString();
                    m_exportSpecifyAttributsListView.Items.Add(oItem);
                }
            }
            // The list now shows names, so Preview (which steps back) is off and Next is on,
            // matching a stream count of 0.
            this.m_exportSpecifyAttributsPreviewButton.Enabled = false;
            this.m_exportSpecifyAttributsNextButton.Enabled = true;
        }

        /// <summary>
        /// 显示UDP导出属性
        /// </summary>
        private void FillUDPAttribute()
        {
            // Lists only user-defined properties that at least one exported item carries. The IDs
            // from all items are united, keeping the first UDP seen for each, and non-system
            // definitions from m_orderedPSPropCol are then listed in that order. Example: items
            // with UDP IDs {7, 9} and {9, 12} give {7, 9, 12}, and a non-system definition with ID
            // 12 is listed.
            this.m_attributeIDList.Clear();
            this.m_fileFieldIDList.Clear();
            this.m_htbAttributeIDToAttributeName.Clear();
            this.m_exportSpecifyAttributsListView.Items.Clear();

            Dictionary<long, UDP> udpCollection = new Dictionary<long, UDP>();
            foreach (ItemExportDetailInfo oDetailInfo in this.m_exportDataModel.ItemExpDetList)
            {
                ItemInfo oItemInfo = oDetailInfo.itemBasicInfo;
                if (oItemInfo.UDPs != null && oItemInfo.UDPs.Count != 0)
                {
                    foreach (UDP udp in oItemInfo.UDPs)
                    {
                        if (!udpCollection.ContainsKey(udp.ID))
                        {
                            udpCollection.Add(udp.ID, udp);
                        }
                    }
                }
            }

            for (int i = 0; i < this.m_orderedPSPropCol.Count; i++)
            {
                if (this.m_orderedPSPropCol[i].IsSystem == false && udpCollection.ContainsKey(this.m_orderedPSPropCol[i].Id))
                {
                    this.m_attributeIDList.Add(this.m_orderedPSPropCol[i].Id.ToString());
                    // The stored value is the definition's position in the ordered list. Example:
                    // listed definitions at positions 3 and 8 record "3" and "8".
                    this.m_fileFieldIDList.Add(i.ToString());
                    this.m_htbAttributeIDToAttributeName.Add(this.m_orderedPSPropCol[i].Id.ToString(), this.m_orderedPSPropCol[i].DisplayName);

                    ListViewItem oItem = new ListViewItem(this.m_orderedPSPropCol[i].DisplayName);
                    oItem.Tag = this.m_orderedPSPropCol[i].Id.ToString();
                    this.m_exportSpecifyAttributsListView.Items.Add(oItem);
                }
            }
            this.m_exportSpecifyAttributsPreviewButton.Enabled = false;
            this.m_exportSpecifyAttributsNextButton.Enabled = true;
        }

        /// <summary>
        /// 清除所有导出属性
        /// </summary>
        private void ClearFileListView()
        {
            // After emptying, InsertBomAttribute restores the indicator row in ERP modes, so a
            // cleared list is never fully empty there.
            if (this.m_exportSpecifyAttributsFileListView.Items.Count != 0)
            {
                this.m_exportSpecifyAttributsFileListView.Items.Clear();
            }
            this.InsertBomAttribute();
        }

        /// <summary>
        /// 显示缺省的导出属性
        /// </summary>
        private void FillAttributes()
        {
            // The same mode test is used throughout the class. XML, CSV_PROP, or no messaging
            // system shows user-defined properties; every other combination shows the ERP property
            // set.
            if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                this.m_messageSystemType == MessagingSystemType.NONE ||
                    this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
            {
                this.FillUDPAttribute();//显示缺省UDP导出属性
            }
            else
            {
                this.FillPSAttribute();//显示缺省ERP导出属性
            }
            
            // The Fill methods have already enabled Next; it is turned off here only when there
            // are no exported items to preview.
            if ((this.m_productStreamCount < this.m_exportDataModel.ItemsListExported.Count))//显示当前Item的导出属性
            {
                this.m_exportSpecifyAttributsNextButton.Enabled = true;//相当于单击下一Item按钮，此时允许激活NEXT按钮
            }
            else if (this.m_exportDataModel.ItemsListExported.Count == 0)
            {
                this.m_exportSpecifyAttributsNextButton.Enabled = false;//导出数目为0时，不允许单击Next按钮
            }
        }

        /// <summary>
        /// 更改导出属性数目
        /// </summary>
        private void FillAttributesChangeState()
        {
            // Refills the left list again when the model reports changed items, replacing any item
            // values shown with property names.
            if (this.m_exportDataModel.CheckItemChanged)//全局设置时，要求刷新显示属性列表
            {
                if (this.m_exportDataModel.ExportFileFormat == DataFileFormat.XML ||
                    this.m_messageSystemType == MessagingSystemType.NONE ||
                        this.m_exportDataModel.ExportFileFormat == DataFileFormat.CSV_PROP)
                {
                    this.FillUDPAttribute();//显示缺省UDP导出属性
                }
                else
                {
                    this.FillPSAttribute();//显示缺省ERP导出属性
                }
            }
        }

        #region DragDrop Function
       
        /// <summary>
        /// 拖动属性名称，引发文件默认属性映射条的移动
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">参数</param>
        private void m_exportSpecifyAttributsListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // DoDragDrop blocks until the drop ends, so the list marker set just before it is the
            // one the DragDrop handlers read.
            this.m_listJudge = ListJudge.AttributeList;
            ListViewItem oDragItem = (ListViewItem)e.Item;
            this.DoDragDrop(oDragItem, DragDropEffects.Copy | DragDropEffects.Move);//执行拖放
        }

        /// <summary>
        /// ERP属性放入默认映射条
        /// </summary>
        /// <param name="sender">ERP属性列表</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsFileListView_DragDrop(object sender, DragEventArgs e)
        {
            // Level rows are never added to the right list by drag. The indicator row for that ID
            // is managed only by InsertBomAttribute.
            ListViewItem dragItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (dragItem.Tag.ToString() == m_levelId.ToString())
            {
                return; 
            }
            int fileRowCount = this.m_exportSpecifyAttributsFileListView.Items.Count;
            string fromIDField = dragItem.Tag.ToString();
            if (fromIDField == null)
            {
                return;
            }
            for (int i = 0; i < fileRowCount; i++)
            {
                // A source ID already in the right list is ignored when it comes from the left
                // list. When it comes from the right list, this is a reorder: the old row is
                // removed and re-added at the drop point.
                if (fromIDField == this.m_exportSpecifyAttributsFileListView.Items[i].Tag.ToString())//属性ID已经存在
                {
                    if (this.m_listJudge == ListJudge.AttributeList)//本地拖放忽略
                    {
                        return;
                    }
                    else//列表内部拖放时先移除旧属性项
                    {
                        if (this.m_listJudge == ListJudge.FileList)
                        {
                            this.m_exportSpecifyAttributsFileListView.Items.RemoveAt(i);
                        }
                        break;
                    }
                } 
            }

            string[] itemText = new string[2];
            if (this.m_listJudge == ListJudge.AttributeList)//左侧UDP属性列表
            {
                // A new column takes the property's display name for both cells. A moved column
                // keeps its edited column name and refreshes only the source name.
                itemText[0] = this.m_psPropCol[dragItem.Tag.ToString()];
                itemText[1] = this.m_psPropCol[dragItem.Tag.ToString()];
            }
            else if (this.m_listJudge == ListJudge.FileList)//默认属性列表
            {
                itemText[0] = dragItem.SubItems[0].Text;
                itemText[1] = this.m_psPropCol[dragItem.Tag.ToString()];
            }
            ListViewItem fileItem = new ListViewItem(itemText);
            fileItem.Tag = fromIDField;

            // The drop coordinates are in screen space and must be converted to the list's client
            // space before hit-testing the row under the pointer.
            Point point = new Point(e.X, e.Y);
            point = this.m_exportSpecifyAttributsFileListView.PointToClient(point);
            ListViewItem itemIn = this.m_exportSpecifyAttributsFileListView.GetItemAt(point.X, point.Y);
            bool exist = false;
            // The duplicate check compares column names. In a reorder, the old row has already
            // been removed, so its own name does not block the move.
            for (int i = 0; i < this.m_exportSpecifyAttributsFileListView.Items.Count; i++)
            {
                if (fileItem.SubItems[0].Text == this.m_exportSpecifyAttributsFileListView.Items[i].SubItems[0].Text)
                {
                    exist = true;
                    break;//目标属性已经存在
                }
            }

            if (itemIn != null)
            {
                // A drop on row 0 places the column right after the indicator, so the indicator
                // stays first. When the indicator is the only row, the column is simply appended.
                // Either way the event gets the new row's index as the target position.
                if (itemIn.Index == 0)
                {
                    //插在行标后面
                    if (this.m_exportSpecifyAttributsFileListView.Items.Count == 1)
                    {
                        this.m_exportSpecifyAttributsFileListView.Items.Add(fileItem);
                        this.DragDropFromAttributesToFileEvent(this.m_psPropCol[dragItem.Tag.ToString()], fromIDField, this.m_psPropCol[dragItem.Tag.ToString()], fileItem.Index.ToString());
                    }
                    else
                    {
                        this.m_exportSpecifyAttributsFileListView.Items.Insert(1, fileItem);
                        this.DragDropFromAttributesToFileEvent(this.m_psPropCol[dragItem.Tag.ToString()], fromIDField, this.m_psPropCol[dragItem.Tag.ToString()], fileItem.Index.ToString());
                    }
                }
                else if (!exist)
                {
                    // Inserts at the target row's index, pushing that row down. Example: a drop on
                    // row 3 puts the new column at 3 and moves the old row 3 to 4.
                    this.m_exportSpecifyAttributsFileListView.Items.Insert(itemIn.Index, fileItem);
                    this.m_exportSpecifyAttributsFileListView.Refresh();
                    this.DragDropFromAttributesToFileEvent(this.m_psPropCol[dragItem.Tag.ToString()], fromIDField, this.m_psPropCol[dragItem.Tag.ToString()], fileItem.Index.ToString());
                }
            }
            else if (!exist)
            {
                // A drop below the last row appends the column unless its name is already in use.
                this.m_exportSpecifyAttributsFileListView.Items.Add(fileItem);
                this.DragDropFromAttributesToFileEvent(this.m_psPropCol[dragItem.Tag.ToString()], fromIDField, this.m_psPropCol[dragItem.Tag.ToString()], fileItem.Index.ToString());
            }
        }

        /// <summary>
        /// 拖动属性名称，引发储存列表属性记录的移动
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">参数</param>
        private void m_exportSpecifyAttributsFileListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.m_listJudge = ListJudge.FileList;
            ListViewItem oDragItem = (ListViewItem)e.Item;
            this.DoDragDrop(oDragItem, DragDropEffects.Copy | DragDropEffects.Move);//执行拖放
        }
        
        /// <summary>
        /// 判断数据类型和拖动源
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">参数</param>
        private void m_exportSpecifyAttributsFileListView_DragEnter(object sender, DragEventArgs e)
        {
            // Both lists accept text or list-item data and always report a move.
            if (e.Data.GetDataPresent(DataFormats.Text) ||
                e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 储存列表记录移动到属性列表
        /// </summary>
        /// <param name="sender">属性列表</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsListView_DragDrop(object sender, DragEventArgs e)
        {
            // Handles a right-list row dropped onto the property list. The first mapping entry
            // whose source name matches the row's source cell is passed to
            // DragDropFromFileToAttributesEvent. The row is then removed, except the Level row.
            if (this.m_listJudge == ListJudge.AttributeList)//本地拖放忽略
            {
                return;
            }
            ListViewItem dragItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            string mapTExt = dragItem.SubItems[1].Text;

            //映射条索引
            if (this.m_exportDataModel.MappingInfo.FromNameArray.Contains(mapTExt))
            {
                int mapTextIndex = this.m_exportDataModel.MappingInfo.FromNameArray.IndexOf(mapTExt);
                if (this.DragDropFromFileToAttributesEvent != null)//重置成默认属性名称
                {
                    this.DragDropFromFileToAttributesEvent(mapTextIndex);
                }
            }
            string fromIDField = dragItem.Tag.ToString();
            if (fromIDField != m_levelId.ToString())
            {
                this.m_exportSpecifyAttributsFileListView.Items.Remove(dragItem);//删除Level属性除外的记录
            }
        }

        /// <summary>
        /// 判断拖动数据的合法性
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">参数</param>
        private void m_exportSpecifyAttributsListView_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text) ||
                e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        /// <summary>
        /// 异步导出
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">回调参数</param>
        private void DoExportWork(object sender, DoWorkEventArgs e)
        {
            // Runs as the progress dialog's work. The error flag is reset first, and a missing
            // argument or reporter cancels the work. With no messaging system, the items and BOM
            // are exported to the selected data system; otherwise they are written as a package to
            // ExportFileFullName in the chosen format. Exceptions are handed back through
            // data.Exception.
            this.m_exportDataModel.IsExportError = false;
            ImportExportItemsData data = e.Argument as ImportExportItemsData;
            if (data == null || data.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }

            try
            {
                if (this.m_messageSystemType == MessagingSystemType.NONE)
                {
                    ERP.ExportItemsAndBOM(this.m_exportDataModel.ItemsList,
                            this.m_exportDataModel.BOM,
                            this.m_exportDataModel.DataSystems[this.m_exportDataModel.DataSystemIDSelected],
                            this.m_exportDataModel.MappingInfo.Pairs);
                }
                else
                {
                    ERP.DownloadPackage(this.m_exportDataModel.ItemsList,
                        this.m_exportDataModel.BOM,
                        this.m_exportDataModel.ExportFileFormat,
                        this.m_exportDataModel.MappingInfo.Pairs,
                        this.m_exportDataModel.ExportFileFullName);
                }
            }
            catch (Exception ex)//ExportItemsAndBOM和DownloadPackage引发异常时捕获
            {
                data.Exception = ex;
            }
        }

        #region UDP自定义属性修改模块

        /// <summary>
        /// 双击自定义属性则激发编辑事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsFileListView_DoubleClick(object sender, EventArgs e)
        {
            // Starts editing the selected row's first cell, the output column name. With nothing
            // selected, the double-click does nothing.
            this.m_exportSpecifyAttributsFileListView.LabelEdit = true;
            if (m_exportSpecifyAttributsFileListView.SelectedItems.Count != 0)
            {
                this.m_exportSpecifyAttributsFileListView.SelectedItems[0].BeginEdit();//该列表可以编辑
            }
        }

        /// <summary>
        /// 设置UDP属性名称
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void m_exportSpecifyAttributsFileListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit ended without a change. A blank or whitespace-only name
            // is refused and editing reopens on the same row.
            if (e.Label != null)
            {
                if (e.Label.Trim() == string.Empty)
                {
                    e.CancelEdit = true;
                    m_exportSpecifyAttributsFileListView.Items[e.Item].BeginEdit();
                }
                else
                {
                    bool exists = false;
                    foreach (ListViewItem oItem in this.m_exportSpecifyAttributsFileListView.Items)
                    {
                        string label = e.Label.Trim();
                        string subText = oItem.SubItems[0].Text.Trim();
                        // Names are compared trimmed and case-insensitively against every row,
                        // including the one being edited. Re-entering that row's current text,
                        // even in different case, therefore also counts as a duplicate and is
                        // refused.
                        if (String.Compare(label, subText, true) == 0)
                        {
                            exists = true;
                            Library.ShowError(Resource.PropertyExportMappingDuplicatAttributeName_Error_Message,
                                Resource.PropertyMappingDuplicatAttributeNameError_Title_Message);
                            e.CancelEdit = true;
                            m_exportSpecifyAttributsFileListView.Items[e.Item].BeginEdit();
                        }
                    }
                    if (!exists && this.ChangeAttributeNameEvent != null)
                    {
                        // The event receives the trimmed name, while the list view itself keeps
                        // the label exactly as typed because the edit is not cancelled.
                        this.ChangeAttributeNameEvent(e.Label.Trim(), this.m_exportSpecifyAttributsFileListView.Items[e.Item].Index);
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
