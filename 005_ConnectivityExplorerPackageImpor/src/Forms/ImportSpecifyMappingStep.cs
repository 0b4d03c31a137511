/*
 * Lets the user pair columns of an import file with property definitions by dragging between two
 * list views, and keeps the pairs in the MappingInfo of the wizard's shared ImportItemsWizard
 * model. On Load, ShowStep runs in a fixed order: it creates MappingInfo, builds the column and
 * property lookup tables, loads a saved mapping through LoadMappingDataEvent, then drops saved
 * pairs that no longer match and shows the rest. The drag, drop and clear handlers update only the
 * second column of the property list themselves and raise DragDropFromFileToPSEvent,
 * DragDropFromPSToFileEvent or ClearListViewEvent for subscribers. The one exception is a drop
 * onto an already mapped row, which rewrites the matching pair in place. Next and Back both save
 * the pairs to the default preference file. Next also turns them into MappingPair objects and, for
 * formats other than NORMAL and XML, requires that the Number property is mapped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Connectivity.Common;
using Connectivity.Request.Foundation;
using Connectivity.Request.Foundation.Currency;
using ConnectivityWebServices = Autodesk.Connectivity.WebServices;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Autodesk.DataManagement.Client.Framework.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;


namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// Wizard page that maps the columns of the import file to properties
    /// </summary>
    public class ImportSpecifyMappingStep : System.Windows.Forms.UserControl, Connectivity.Explorer.Framework.WizardDialog.IPage
    {
        #region fields

        /// <summary>
        /// Joins an item's text and its index in the drag payload. The drop handler splits on the
        /// last occurrence, so a column name that itself contains ":" still yields the index.
        /// </summary>
        private const string SPERATOR = ":";

        private System.Windows.Forms.ColumnHeader m_mpFileDataColumnHeader;
        private System.Windows.Forms.ColumnHeader m_mpAttributesColumnHeader;
        private System.Windows.Forms.ColumnHeader m_mpFieldNameColumnHeader;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label m_importSpecifyMappingFileLabel;
        private System.Windows.Forms.Label m_importSpecifyMappingNextLabel;
        private System.Windows.Forms.Label m_importSpecifyMappingTitleLabel;
        private System.Windows.Forms.Label m_importSpecifyMappingDesLabel;
        private System.Windows.Forms.Label m_importSpecifyMappingPSLabel;

        private System.Windows.Forms.Button m_importSpecifyMappingLoadButton;
        private System.Windows.Forms.Button m_importSpecifyMappingNextButton;
        private System.Windows.Forms.Button m_importSpecifyMappingPreviousButton;
        private System.Windows.Forms.Button m_importSpecifyMappingSaveButton;
        private System.Windows.Forms.Button m_importSpecifyMappingClearButton;

        private System.Windows.Forms.ListView m_importSpecifyMappingFileListView;
        private System.Windows.Forms.ListView m_importSpecifyMappingPSListView;

        private System.Windows.Forms.GroupBox m_importSpecifyMappinfFileButtonFileGroupBox;
        private System.Windows.Forms.GroupBox m_importSpecifyMappingPSButtonGroupBox;
        private System.Windows.Forms.GroupBox m_importSpecifyMappingFileListGroupBox;
        private System.Windows.Forms.GroupBox m_importSpecifyMappingPSGroupBox;



        /// <summary>
        /// The wizard's DataModel cast to ImportItemsWizard. It is null when the model is of
        /// another type, and Load then returns before filling the page.
        /// </summary>
        ImportItemsWizard m_importDataModel;
        private Connectivity.Explorer.Framework.WizardDialog m_wizard;

        /// <summary>
        /// Default mapping file: the storage root followed by a resource file name, set in Load.
        /// Next and Back save to it, and ShowStep loads from it.
        /// </summary>
        string m_fileName = string.Empty;
        
        /// <summary>
        /// Maps a property display name to its row in the property list view; only rows whose name
        /// was not already present are added.
        /// </summary>
        Dictionary<string, int> m_htbFieldNameToPosition = new Dictionary<string, int>();
        /// <summary>
        /// Maps a property id string to its row in the property list view.
        /// DisplayUserPreferenceMapping uses it to find the row that shows a saved pair.
        /// </summary>
        Dictionary<string, int> m_htbFieldIdToPosition = new Dictionary<string, int>();
        /// <summary>
        /// Keys are lower-cased header names from the import file, values are the column position
        /// as a string. For example "Part No" in the first column becomes "part no" -&gt; "0".
        /// </summary>
        Dictionary<string, string> m_htbColumnNameToColumnId = new Dictionary<string, string>();
        /// <summary>
        /// Reverse of m_htbColumnNameToColumnId, keeping the header name's original case.
        /// </summary>
        Dictionary<string, string> m_htbColumnIdToColumnName = new Dictionary<string, string>();

        /// <summary>
        /// Indexes into the MappingInfo arrays that AbandonBadPair removes. AbandonBadPair's index
        /// shifting only works when the entries are ascending.
        /// </summary>
        List<int> m_badPairIndexList = new List<int>();

        /// <summary>
        /// Header names of the import file after empty names are removed; a name's position is its
        /// column id.
        /// </summary>
        List<string> m_columnNameList = new List<string>();
        List<string> m_columnIdList = new List<string>();
        List<string> m_psFieldNameList = new List<string>();
        /// <summary>
        /// Property ids as strings, in the same order as the rows of the property list view.
        /// </summary>
        List<string> m_psFieldIdList = new List<string>();

        Dictionary<string, string> m_htbFieldNameToFieldId = new Dictionary<string, string>();
        Dictionary<string, string> m_htbFieldIdToFieldName = new Dictionary<string, string>();
        /// <summary>
        /// Property row that was under the mouse at the last MouseDown, kept only when that row
        /// shows a mapped column. A drop on the file list unmaps this row.
        /// </summary>
        System.Windows.Forms.ListViewItem m_selectedListViewItem;

        /// <summary>
        /// Display names given to the "CategoryName" and "Description(Item,CO)" definitions for
        /// formats other than NORMAL and XML. They are read from resources in the parameterless
        /// constructor.
        /// </summary>
        readonly string m_defaultTypeNewName = string.Empty;
        readonly string m_defautDescriptionNewName = string.Empty;

        /// <summary>
        /// Stays true until Next or Back is first pressed. Until then the Layout handler does
        /// nothing.
        /// </summary>
        bool m_justCreatedPage = true;

        /// <summary>
        /// Raised with an index into the MappingInfo arrays when a pair is to be removed.
        /// </summary>
        public delegate void DragDropFromPSToFileEventHandler(int index);
        public event DragDropFromPSToFileEventHandler DragDropFromPSToFileEvent;

        /// <summary>
        /// Raised with the column name, column id, property display name and property id of a new
        /// pair.
        /// </summary>
        public delegate void DragDropFromFileToPSEventHandler(string fromName, string fromID, string toName, string toID);
        public event DragDropFromFileToPSEventHandler DragDropFromFileToPSEvent;

        public delegate void ClearListViewEventHandler();
        public event ClearListViewEventHandler ClearListViewEvent;

        /// <summary>
        /// Raised by LoadUserPreferenceMapping with a file path; this page always passes true for
        /// the flag.
        /// </summary>
        public delegate void LoadMappingDataEventHandler(string filename, bool operationType);
        public event LoadMappingDataEventHandler LoadMappingDataEvent;

        #endregion fields

        #region Constructor

        /// <summary>
        /// Runs the parameterless constructor first, so the controls exist before the wizard and
        /// its data model are stored.
        /// </summary>
        public ImportSpecifyMappingStep(WizardDialog wizard)
            : this()
        {
            m_wizard = wizard;
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
        }

        public ImportSpecifyMappingStep()
        {
            InitializeComponent();
            m_defaultTypeNewName = Resource.Export_Attribute_ItemType;
            m_defautDescriptionNewName = Resource.Export_Attribute_ItemDescription;
            // Load fires once, when the control is first shown. The page is filled only then, not
            // on later visits.
            this.Load += new EventHandler(ImportSpecifyMappingStep_Load);
            this.Layout += new LayoutEventHandler(ImportSpecifyMappingStep_Layout);
        }

        /// <summary>
        /// Until the page has been left once through Next or Back, layout passes change nothing.
        /// After that, each layout resets the Next caption and recomputes the Save, Clear and Next
        /// button states, because Load does not run again when the page returns.
        /// </summary>
        void ImportSpecifyMappingStep_Layout(object sender, LayoutEventArgs e)
        {
            if(!m_justCreatedPage)
            {
                m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                UpdateAllGUI();
            }
        }

        #endregion

        /// <summary>
        /// After all the controls have been inflated, fill the page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The event argument</param>
        private void ImportSpecifyMappingStep_Load(object sender, EventArgs e)
        {
            // Set pointer to WizardData
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;

            if (m_importDataModel == null)
            {
                return;
            }

            // The two parts are joined as plain strings with no separator added, so any separator
            // must come from one of the two values.
            m_fileName = UserPreferences.GetStorageRoot(true);
            m_fileName += Resource.Import_UserPreference_FileName;
            //set font
            System.Drawing.Font systemFontBold = Connectivity.Common.SystemFonts.IconTitleFont;
            // The title is made bold only when a system icon title font is available; otherwise it
            // keeps its designer font.
            if (systemFontBold != null)
            {
                m_importSpecifyMappingTitleLabel.Font = FontUtils.CreateDerivativeFont(systemFontBold, systemFontBold.Style | System.Drawing.FontStyle.Bold);
            }

            // The model must be set before ShowStep runs, which is why the null check above
            // returns first.
            ShowStep();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their localized layout from the resource file. It also
        /// wires the button clicks, the drag events of both list views and the MouseDown of the
        /// property list.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSpecifyMappingStep));
            this.m_importSpecifyMappingFileListGroupBox = new System.Windows.Forms.GroupBox();
            this.m_importSpecifyMappingFileLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyMappingFileListView = new System.Windows.Forms.ListView();
            this.m_mpFileDataColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_importSpecifyMappingPSGroupBox = new System.Windows.Forms.GroupBox();
            this.m_importSpecifyMappingPSListView = new System.Windows.Forms.ListView();
            this.m_mpAttributesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_mpFieldNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_importSpecifyMappingPSLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyMappingPSButtonGroupBox = new System.Windows.Forms.GroupBox();
            this.m_importSpecifyMappingLoadButton = new System.Windows.Forms.Button();
            this.m_importSpecifyMappingSaveButton = new System.Windows.Forms.Button();
            this.m_importSpecifyMappingClearButton = new System.Windows.Forms.Button();
            this.m_importSpecifyMappinfFileButtonFileGroupBox = new System.Windows.Forms.GroupBox();
            this.m_importSpecifyMappingNextButton = new System.Windows.Forms.Button();
            this.m_importSpecifyMappingPreviousButton = new System.Windows.Forms.Button();
            this.m_importSpecifyMappingNextLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyMappingTitleLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyMappingDesLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyMappingFileListGroupBox.SuspendLayout();
            this.m_importSpecifyMappingPSGroupBox.SuspendLayout();
            this.m_importSpecifyMappingPSButtonGroupBox.SuspendLayout();
            this.m_importSpecifyMappinfFileButtonFileGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_importSpecifyMappingFileListGroupBox
            // 
            resources.ApplyResources(this.m_importSpecifyMappingFileListGroupBox, "m_importSpecifyMappingFileListGroupBox");
            this.m_importSpecifyMappingFileListGroupBox.Controls.Add(this.m_importSpecifyMappingFileLabel);
            this.m_importSpecifyMappingFileListGroupBox.Controls.Add(this.m_importSpecifyMappingFileListView);
            this.m_importSpecifyMappingFileListGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyMappingFileListGroupBox.Name = "m_importSpecifyMappingFileListGroupBox";
            this.m_importSpecifyMappingFileListGroupBox.TabStop = false;
            // 
            // m_importSpecifyMappingFileLabel
            // 
            this.m_importSpecifyMappingFileLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_importSpecifyMappingFileLabel, "m_importSpecifyMappingFileLabel");
            this.m_importSpecifyMappingFileLabel.Name = "m_importSpecifyMappingFileLabel";
            // 
            // m_importSpecifyMappingFileListView
            // 
            this.m_importSpecifyMappingFileListView.AllowColumnReorder = true;
            this.m_importSpecifyMappingFileListView.AllowDrop = true;
            resources.ApplyResources(this.m_importSpecifyMappingFileListView, "m_importSpecifyMappingFileListView");
            this.m_importSpecifyMappingFileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_mpFileDataColumnHeader});
            this.m_importSpecifyMappingFileListView.FullRowSelect = true;
            this.m_importSpecifyMappingFileListView.GridLines = true;
            this.m_importSpecifyMappingFileListView.MultiSelect = false;
            this.m_importSpecifyMappingFileListView.Name = "m_importSpecifyMappingFileListView";
            this.m_importSpecifyMappingFileListView.UseCompatibleStateImageBehavior = false;
            this.m_importSpecifyMappingFileListView.View = System.Windows.Forms.View.Details;
            this.m_importSpecifyMappingFileListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_importSpecifyMappingFileListView_DragEnter);
            this.m_importSpecifyMappingFileListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_importSpecifyMappingFileListView_DragDrop);
            this.m_importSpecifyMappingFileListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_importSpecifyMappingFileListView_ItemDrag);
            // 
            // m_mpFileDataColumnHeader
            // 
            resources.ApplyResources(this.m_mpFileDataColumnHeader, "m_mpFileDataColumnHeader");
            // 
            // m_importSpecifyMappingPSGroupBox
            // 
            resources.ApplyResources(this.m_importSpecifyMappingPSGroupBox, "m_importSpecifyMappingPSGroupBox");
            this.m_importSpecifyMappingPSGroupBox.Controls.Add(this.m_importSpecifyMappingPSListView);
            this.m_importSpecifyMappingPSGroupBox.Controls.Add(this.m_importSpecifyMappingPSLabel);
            this.m_importSpecifyMappingPSGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyMappingPSGroupBox.Name = "m_importSpecifyMappingPSGroupBox";
            this.m_importSpecifyMappingPSGroupBox.TabStop = false;
            // 
            // m_importSpecifyMappingPSListView
            // 
            this.m_importSpecifyMappingPSListView.AllowColumnReorder = true;
            this.m_importSpecifyMappingPSListView.AllowDrop = true;
            resources.ApplyResources(this.m_importSpecifyMappingPSListView, "m_importSpecifyMappingPSListView");
            this.m_importSpecifyMappingPSListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_mpAttributesColumnHeader,
            this.m_mpFieldNameColumnHeader});
            this.m_importSpecifyMappingPSListView.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_importSpecifyMappingPSListView.FullRowSelect = true;
            this.m_importSpecifyMappingPSListView.GridLines = true;
            this.m_importSpecifyMappingPSListView.MultiSelect = false;
            this.m_importSpecifyMappingPSListView.Name = "m_importSpecifyMappingPSListView";
            this.m_importSpecifyMappingPSListView.UseCompatibleStateImageBehavior = false;
            this.m_importSpecifyMappingPSListView.View = System.Windows.Forms.View.Details;
            this.m_importSpecifyMappingPSListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_importSpecifyMappingPSListView_DragEnter);
            this.m_importSpecifyMappingPSListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_importSpecifyMappingPSListView_DragDrop);
            this.m_importSpecifyMappingPSListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_importSpecifyMappingPSListView_ItemDrag);
            this.m_importSpecifyMappingPSListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_importSpecifyMappingPSListView_MouseDown);
            // 
            // m_mpAttributesColumnHeader
            // 
            resources.ApplyResources(this.m_mpAttributesColumnHeader, "m_mpAttributesColumnHeader");
            // 
            // m_mpFieldNameColumnHeader
            // 
            resources.ApplyResources(this.m_mpFieldNameColumnHeader, "m_mpFieldNameColumnHeader");
            // 
            // m_importSpecifyMappingPSLabel
            // 
            this.m_importSpecifyMappingPSLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_importSpecifyMappingPSLabel, "m_importSpecifyMappingPSLabel");
            this.m_importSpecifyMappingPSLabel.Name = "m_importSpecifyMappingPSLabel";
            // 
            // m_importSpecifyMappingPSButtonGroupBox
            // 
            resources.ApplyResources(this.m_importSpecifyMappingPSButtonGroupBox, "m_importSpecifyMappingPSButtonGroupBox");
            this.m_importSpecifyMappingPSButtonGroupBox.Controls.Add(this.m_importSpecifyMappingLoadButton);
            this.m_importSpecifyMappingPSButtonGroupBox.Controls.Add(this.m_importSpecifyMappingSaveButton);
            this.m_importSpecifyMappingPSButtonGroupBox.Controls.Add(this.m_importSpecifyMappingClearButton);
            this.m_importSpecifyMappingPSButtonGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyMappingPSButtonGroupBox.Name = "m_importSpecifyMappingPSButtonGroupBox";
            this.m_importSpecifyMappingPSButtonGroupBox.TabStop = false;
            // 
            // m_importSpecifyMappingLoadButton
            // 
            resources.ApplyResources(this.m_importSpecifyMappingLoadButton, "m_importSpecifyMappingLoadButton");
            this.m_importSpecifyMappingLoadButton.Name = "m_importSpecifyMappingLoadButton";
            this.m_importSpecifyMappingLoadButton.Click += new System.EventHandler(this.m_importSpecifyMappingLoadButton_Click);
            // 
            // m_importSpecifyMappingSaveButton
            // 
            resources.ApplyResources(this.m_importSpecifyMappingSaveButton, "m_importSpecifyMappingSaveButton");
            this.m_importSpecifyMappingSaveButton.Name = "m_importSpecifyMappingSaveButton";
            this.m_importSpecifyMappingSaveButton.Click += new System.EventHandler(this.m_importSpecifyMappingSaveButton_Click);
            // 
            // m_importSpecifyMappingClearButton
            // 
            resources.ApplyResources(this.m_importSpecifyMappingClearButton, "m_importSpecifyMappingClearButton");
            this.m_importSpecifyMappingClearButton.Name = "m_importSpecifyMappingClearButton";
            this.m_importSpecifyMappingClearButton.Click += new System.EventHandler(this.m_importSpecifyMappingClearButton_Click);
            // 
            // m_importSpecifyMappinfFileButtonFileGroupBox
            // 
            resources.ApplyResources(this.m_importSpecifyMappinfFileButtonFileGroupBox, "m_importSpecifyMappinfFileButtonFileGroupBox");
            this.m_importSpecifyMappinfFileButtonFileGroupBox.Controls.Add(this.m_importSpecifyMappingNextButton);
            this.m_importSpecifyMappinfFileButtonFileGroupBox.Controls.Add(this.m_importSpecifyMappingPreviousButton);
            this.m_importSpecifyMappinfFileButtonFileGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyMappinfFileButtonFileGroupBox.Name = "m_importSpecifyMappinfFileButtonFileGroupBox";
            this.m_importSpecifyMappinfFileButtonFileGroupBox.TabStop = false;
            // 
            // m_importSpecifyMappingNextButton
            // 
            resources.ApplyResources(this.m_importSpecifyMappingNextButton, "m_importSpecifyMappingNextButton");
            this.m_importSpecifyMappingNextButton.Name = "m_importSpecifyMappingNextButton";
            this.m_importSpecifyMappingNextButton.Click += new System.EventHandler(this.m_importSpecifyMappingNextButton_Click);
            // 
            // m_importSpecifyMappingPreviousButton
            // 
            resources.ApplyResources(this.m_importSpecifyMappingPreviousButton, "m_importSpecifyMappingPreviousButton");
            this.m_importSpecifyMappingPreviousButton.Name = "m_importSpecifyMappingPreviousButton";
            this.m_importSpecifyMappingPreviousButton.Click += new System.EventHandler(this.m_importSpecifyMappingPreviousButton_Click);
            // 
            // m_importSpecifyMappingNextLabel
            // 
            resources.ApplyResources(this.m_importSpecifyMappingNextLabel, "m_importSpecifyMappingNextLabel");
            this.m_importSpecifyMappingNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyMappingNextLabel.Name = "m_importSpecifyMappingNextLabel";
            // 
            // m_importSpecifyMappingTitleLabel
            // 
            resources.ApplyResources(this.m_importSpecifyMappingTitleLabel, "m_importSpecifyMappingTitleLabel");
            this.m_importSpecifyMappingTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyMappingTitleLabel.Name = "m_importSpecifyMappingTitleLabel";
            // 
            // m_importSpecifyMappingDesLabel
            // 
            resources.ApplyResources(this.m_importSpecifyMappingDesLabel, "m_importSpecifyMappingDesLabel");
            this.m_importSpecifyMappingDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyMappingDesLabel.Name = "m_importSpecifyMappingDesLabel";
            // 
            // ImportSpecifyMappingStep
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_importSpecifyMappingFileListGroupBox);
            this.Controls.Add(this.m_importSpecifyMappingPSGroupBox);
            this.Controls.Add(this.m_importSpecifyMappingDesLabel);
            this.Controls.Add(this.m_importSpecifyMappingTitleLabel);
            this.Controls.Add(this.m_importSpecifyMappingPSButtonGroupBox);
            this.Controls.Add(this.m_importSpecifyMappinfFileButtonFileGroupBox);
            this.Controls.Add(this.m_importSpecifyMappingNextLabel);
            this.MinimumSize = new System.Drawing.Size(602, 431);
            this.Name = "ImportSpecifyMappingStep";
            this.m_importSpecifyMappingFileListGroupBox.ResumeLayout(false);
            this.m_importSpecifyMappingPSGroupBox.ResumeLayout(false);
            this.m_importSpecifyMappingPSButtonGroupBox.ResumeLayout(false);
            this.m_importSpecifyMappingPSButtonGroupBox.PerformLayout();
            this.m_importSpecifyMappinfFileButtonFileGroupBox.ResumeLayout(false);
            this.m_importSpecifyMappinfFileButtonFileGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #region IPage implementation


        /// <summary>
        /// The order of these steps matters. MappingInfo must exist before
        /// LoadUserPreferenceMapping raises its event. DisplayUserPreferenceMapping reads the
        /// column and property tables that DisplaySourceFile and DisplayProperty have just rebuilt.
        /// Any exception is shown and the rest of the steps are skipped.
        /// </summary>
        private void ShowStep()
        {
            try
            {
                // m_removeTempItems is set by ValidateStep and cleared by Back or a failed
                // validation. The import file is read again only while it is set.
                if (m_importDataModel.m_removeTempItems)
                {
                    m_importDataModel.CheckFileAndRead();
                }
                RegisterLoadMappingEvent();
                InitializeGUI();
                DisplaySourceFile();
                DisplayProperty();
                LoadUserPreferenceMapping(m_fileName);
                DisplayUserPreferenceMapping();
                m_importDataModel.ProcessTempItems();
            }
            catch (System.Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }

        /// <summary>
        /// The next page and the flag are set before any check. Any exception in the checks,
        /// including a failed save, clears the flag again and returns false, so the wizard stays on
        /// this page after showing the error.
        /// </summary>
        private bool ValidateStep()
        {
            bool bRet = true;
            try
            {
                m_wizard.SetNextPage(Resource.ImportPreviewResultsStep);
                m_importDataModel.m_removeTempItems = true;

                // A false result means there are no pairs at all. The wizard then moves on without
                // building MappingPair objects.
                if(!SaveUserPreferenceMapping(m_fileName))
                {
                    return true;
                }

                if (m_importDataModel.DataFileFormat == DataFileFormat.NORMAL || m_importDataModel.DataFileFormat == DataFileFormat.XML)
                {
                    GetMappingInfo();
                }
                else
                {
                    // For formats other than NORMAL and XML, a mapping that does not target the
                    // Number property stops the step with InvalidMappingInfor.
                    if (IsMappingInfoValid_Number())
                    {
                        GetMappingInfo();
                    }
                    else
                    {
                        throw (new GenericERPException(GenericERPExceptionCode.InvalidMappingInfor));
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_importDataModel.m_removeTempItems = false;
                bRet = false;
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }

            return bRet;
        }

        /// <summary>
        /// Each call replaces the model's MappingInfo with a new one built on this page. A load on
        /// that object then refreshes the Save, Clear and Next buttons through UpdateAllGUI.
        /// </summary>
        private void RegisterLoadMappingEvent()
        {
            m_importDataModel.MappingInfo = new MappingInfo(this);
            m_importDataModel.MappingInfo.LoadMappingEvent += new MappingInfo.LoadMappingEventHandler(UpdateAllGUI);
        }

        /// <summary>
        /// With no subscriber nothing is loaded. A GenericERPException shows its own message, and
        /// any other failure shows a generic load error. In both cases the page carries on.
        /// </summary>
        private void LoadUserPreferenceMapping(string fileName)
        {
            try
            {
                if (LoadMappingDataEvent != null)
                {
                    bool defaultValue = true;
                    LoadMappingDataEvent(fileName, defaultValue);
                }
            }
            catch (GenericERPException ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex.Message, Resource.PropertyMappingError_Title_Message);

            }
            catch
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(Resource.Exception_LoadMappingInforFailed, Resource.PropertyMappingError_Title_Message);
            }
        }

        //just clear the second row in listview
        private void ClearMappingInfo()
        {
            // Only the displayed column is blanked; the pair arrays in MappingInfo keep their
            // entries.
            for (int i = 0; i < m_importSpecifyMappingPSListView.Items.Count; i++)
            {
                m_importSpecifyMappingPSListView.Items[i].SubItems[1].Text = string.Empty;
            }
        }

        /// <summary>
        /// Works in two passes. The first pass keeps pairs whose FromID is a current column id and
        /// whose ToID is a current property id, and re-aligns their ids and names. Pairs that fail
        /// a check are listed and then removed by AbandonBadPair. The second pass writes each
        /// remaining pair's column name into the row for its ToID. Any exception blanks the shown
        /// mapping without a message.
        /// </summary>
        private void DisplayUserPreferenceMapping()
        {
            //source file
            List<string> tempcolName = new List<string>();
            // Lower-cased copies of the header names, so a saved column name matches regardless of
            // case.
            foreach (string colName in m_htbColumnNameToColumnId.Keys)
            {
                if (colName != null)
                {
                    tempcolName.Add(colName.ToLower());
                }
            }

            // action
            try
            {
                m_badPairIndexList.Clear();
                for (int i = 0; i < m_importDataModel.MappingInfo.FromIDArray.Count; i++)
                {
                    //the FromIDArray and toIDArray both must have the corresponding pair, otherwise will be removed from the array
                    if (m_columnIdList.Contains(m_importDataModel.MappingInfo.FromIDArray[i]) && m_psFieldIdList.Contains(m_importDataModel.MappingInfo.ToIDArray[i]))
                    {
                        // Example: a saved pair with From "Part No" and FromID "3" gets FromID "0"
                        // when "part no" is now the first header.
                        AdjustFromIdArray(i, tempcolName);
                        VaryToNameArray(i);
                    }
                    else
                    {
                        m_badPairIndexList.Add(i);
                    }

                }

                AbandonBadPair();

                //here all id and name has been adjust,only need to set data to listview
                m_badPairIndexList.Clear();
                // The bad-index list is reused here for pairs whose ToID has no row in the
                // property list.
                for (int i = 0; i < m_importDataModel.MappingInfo.FromIDArray.Count; i++)
                {
                    string toName = null;
                    int position = 0;
                    if (m_htbFieldIdToPosition.ContainsKey(m_importDataModel.MappingInfo.ToIDArray[i]))
                    {
                        position = m_htbFieldIdToPosition[m_importDataModel.MappingInfo.ToIDArray[i]];
                        toName = m_importDataModel.MappingInfo.FromNameArray[i];
                        m_importSpecifyMappingPSListView.Items[position].SubItems[1].Text = toName;
                    }
                    else
                    {
                        m_badPairIndexList.Add(i);
                        // The list is processed as soon as one entry is found, before the next
                        // pair is examined.
                        AbandonBadPair();

                        //special treat with pseudo folder
                        if (m_importDataModel.MappingInfo.ToIDArray[i] == "-1000")
                        {
                            position = m_htbFieldIdToPosition["-1001"];
                            toName = m_importDataModel.MappingInfo.FromNameArray[i];
                            m_importSpecifyMappingPSListView.Items[position].SubItems[1].Text = toName;
                        }
                        if (m_importDataModel.MappingInfo.ToIDArray[i] == "-1001")
                        {
                            position = m_htbFieldIdToPosition["-1000"];
                            toName = m_importDataModel.MappingInfo.FromNameArray[i];
                            m_importSpecifyMappingPSListView.Items[position].SubItems[1].Text = toName;
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                string strmessage = ex.Message;
                ClearMappingInfo();
            }
        }

        /// <summary>
        /// Raises a removal for each listed index. It subtracts the loop count on the assumption
        /// that each earlier removal shifted later entries down by one. Example: bad indexes [1, 4]
        /// raise removals at 1 and then 3.
        /// </summary>
        private void AbandonBadPair()
        {
            string toID = null;
            string toName = null;
            int realindex = 0;

            for (int i = 0; i < m_badPairIndexList.Count; i++)
            {
                realindex = m_badPairIndexList[i];
                realindex = realindex - i;
                if (realindex > -1)
                {
                    toID = m_importDataModel.MappingInfo.ToIDArray[realindex];
                    toName = m_importDataModel.MappingInfo.ToNameArray[realindex];

                    //pesodue folder must be treat with special  be careful about the value 
                    if (m_htbColumnNameToColumnId.ContainsKey(toName.ToLower()) || m_htbColumnNameToColumnId.ContainsKey(toName))
                    {
                        if (toID == "-1000" || toID == "-1001")
                        {
                            //donothing
                        }
                        else
                        {
                            DragDropFromPSToFileEvent(realindex);
                        }
                    }
                    else
                    {
                        DragDropFromPSToFileEvent(realindex);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the saved column name without regard to case. A name missing from the current
        /// header marks the pair bad; otherwise FromID is replaced by the column's current
        /// position.
        /// </summary>
        private void AdjustFromIdArray(int index, List<string> tempcolName)
        {
            string from = m_importDataModel.MappingInfo.FromNameArray[index];
            if (tempcolName.Contains(from.ToLower()) == false)
            {
                m_badPairIndexList.Add(index);
            }
            else
            {
                m_importDataModel.MappingInfo.FromIDArray[index] = m_htbColumnNameToColumnId[from.ToLower()];
            }
        }

        /// <summary>
        /// Replaces the saved To name with the current display name of its ToID. If another pair
        /// already holds that display name, the two names are swapped.
        /// </summary>
        private void VaryToNameArray(int index)
        {
            // Example: pair 2 has ToName "Desc" and ToID "7", whose current name is "Description",
            // and pair 5 has ToName "Description". Then pair 2 becomes "Description" and pair 5
            // becomes "Desc".
            int reversedindex = 0;
            string toNewName = null;
            string toRealName = null;

            toNewName = m_importDataModel.MappingInfo.ToNameArray[index];
            // A ToID with no current property row leaves toRealName null, and the pair is marked
            // bad.
            m_htbFieldIdToFieldName.TryGetValue(m_importDataModel.MappingInfo.ToIDArray[index], out toRealName);

            if (toRealName == null)
            {
                m_badPairIndexList.Add(index);
                return;
            }

            //if the To exists in the data, adjust the To, and set the data which From corresponding to reverse data in the From
            reversedindex = m_importDataModel.MappingInfo.ToNameArray.IndexOf(toRealName, 0);

            m_importDataModel.MappingInfo.ToNameArray[index] = toRealName;

            if (reversedindex > -1)
            {
                m_importDataModel.MappingInfo.ToNameArray[reversedindex] = toNewName;
            }
        }

        //Make the property definition id be an integer string.
        //As all system properties don't have id. Let's use system name instead.
        private bool SaveUserPreferenceMapping(string fileName)
        {
            UserPreferenceInfo uPreference = UserPreferenceInfo.Instance("ImportUserPreference");
            UserPreInfo uPre = UserPreInfo.Instance("ImportUserPreferenceMapping");
            uPre = new UserPreInfo();

            if (m_importDataModel.MappingInfo.FromNameArray == null || m_importDataModel.MappingInfo.FromNameArray.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < m_importDataModel.MappingInfo.FromNameArray.Count; i++)
            {
                UserPreMapping userpre = new UserPreMapping();

                userpre.From = m_importDataModel.MappingInfo.FromNameArray[i].ToString();
                userpre.FromID = m_importDataModel.MappingInfo.FromIDArray[i];
                userpre.To = m_importDataModel.MappingInfo.ToNameArray[i];
                userpre.ToID = m_importDataModel.MappingInfo.ToIDArray[i];

                long toId = 0;
                // A numeric ToID whose definition is found is stored as that definition's system
                // name; for example "12" for a definition named "Title" is stored as "Title". Ids
                // that are not numeric or not found are stored as they are.
                if (long.TryParse(userpre.ToID, out toId))
                {
                    PropertyDefinition pDef = PSEnumNames.GetPropertyDefinitionById(toId);
                    if (pDef != null)
                    {
                        userpre.ToID = pDef.SystemName;
                    }
                }

                uPre.Locations.Add(userpre);
            }

            try
            {
                UserPreferenceInfo info = new UserPreferenceInfo();
                // The saved file carries a type marker taken from resources, with surrounding
                // white space trimmed.
                info.PropertyMappingFileType = Resource.Import_PropertyMapping_Type.Trim();
                info.Set("Mapping", uPre);
                info.Save(fileName);

            }
            catch
            {
                throw (new GenericERPException(GenericERPExceptionCode.SaveMappingInforFailed));
            }
            return true;
        }

        /// <summary>
        /// Converts the parallel arrays into MappingPair objects, parsing both ids as Int32. A
        /// non-numeric id throws, and ValidateStep then keeps the wizard on this page. With no
        /// pairs, Pairs is left as it was.
        /// </summary>
        private void GetMappingInfo()
        {
            List<MappingPair> pairs = new List<MappingPair>();

            if (m_importDataModel.MappingInfo.FromNameArray == null || m_importDataModel.MappingInfo.FromNameArray.Count == 0)
            {
                return;
            }

            for (int i = 0; i < m_importDataModel.MappingInfo.FromNameArray.Count; i++)
            {
                MappingPair pair = new MappingPair();
                pair.FromName = m_importDataModel.MappingInfo.FromNameArray[i].ToString();
                pair.FromID = Int32.Parse((m_importDataModel.MappingInfo.FromIDArray[i]));
                pair.ToName = m_importDataModel.MappingInfo.ToNameArray[i];
                pair.ToID = Int32.Parse((m_importDataModel.MappingInfo.ToIDArray[i]));
                pairs.Add(pair);
            }

            m_importDataModel.MappingInfo.Pairs = pairs;
        }

        /// <summary>
        /// Resets the remembered row on every press, so a later drop on the file list never unmaps
        /// a row that was chosen earlier. Clicking an unmapped row or empty space leaves nothing to
        /// unmap.
        /// </summary>
        private void m_importSpecifyMappingPSListView_MouseDown(object sender, MouseEventArgs e)
        {
            //list is empty or drop at area which without item
            //second column to clear

            ListViewItem item = m_importSpecifyMappingPSListView.GetItemAt(e.X, e.Y);
            m_selectedListViewItem = null;

            if (item != null && item.SubItems[1].Text != string.Empty)
            {
                m_selectedListViewItem = item;

            }
        }

        #region gui
        /// <summary>
        /// All the controls have been all set in the resource file ,so here just do some work that is not set in resource file
        /// </summary>
        private void InitializeGUI()
        {
            m_wizard.BackButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Enabled = true;
            m_wizard.NextButtonStyle.Text = Resource.Button_Next;

            int width1 = m_importSpecifyMappingFileListView.Width;
            int width2 = m_importSpecifyMappingPSListView.Width;

            if (width1 != 0 && width2 != 0)
            {
                m_mpFileDataColumnHeader.Width = width1;//include the scroll bar width
                m_mpAttributesColumnHeader.Width = m_mpFieldNameColumnHeader.Width = width2 / 2;
            }

            m_wizard.CancelButtonStyle.Visible = true;
        }

        /// <summary>
        /// Runs on later layouts and whenever MappingInfo raises LoadMappingEvent.
        /// </summary>
        private void UpdateAllGUI()
        {
            UpdateSaveButton();
            UpdateNextButton();
            UpdateClearButton();
        }

        private void UpdateNextButton()
        {
            // For NORMAL and XML the Next button keeps whatever state it already has.
            if (m_importDataModel.DataFileFormat == DataFileFormat.NORMAL || m_importDataModel.DataFileFormat == DataFileFormat.XML)
            {
                //nothing
            }
            else
            {
                if (IsMappingInfoValid_Number())
                {
                    m_wizard.NextButtonStyle.Enabled = true;
                }
                else
                {
                    m_wizard.NextButtonStyle.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Save is enabled only while MappingInfo holds at least one pair.
        /// </summary>
        private void UpdateSaveButton()
        {
            if (m_importDataModel.MappingInfo.FromNameArray == null || m_importDataModel.MappingInfo.FromNameArray.Count == 0)
            {
                m_importSpecifyMappingSaveButton.Enabled = false;
            }
            else
            {
                m_importSpecifyMappingSaveButton.Enabled = true;
            }
        }

        /// <summary>
        /// Clear follows the same rule as Save, enabled only while at least one pair exists.
        /// </summary>
        private void UpdateClearButton()
        {
            if (m_importDataModel.MappingInfo.FromNameArray == null || m_importDataModel.MappingInfo.FromNameArray.Count == 0)
            {
                m_importSpecifyMappingClearButton.Enabled = false;
            }
            else
            {
                m_importSpecifyMappingClearButton.Enabled = true;
            }
        }
        #endregion

        #region validate
        /// <summary>
        /// Checks that one of the mapped target ids is the Number property.
        /// </summary>       
        private bool IsMappingInfoValid_Number()
        {
            bool bCan = false;
            if (m_importDataModel.MappingInfo.ToIDArray != null)
            {
                PropertyDefinition numProDef = PSEnumNames.GetPropertyDefinitionBySystemName("Number");
                if (numProDef != null)
                {
                    foreach (string toID in m_importDataModel.MappingInfo.ToIDArray)
                    {
                        if (Int32.Parse(toID) == numProDef.Id)
                        {
                            bCan = true;
                            break;
                        }
                    }
                }
            }

            return bCan;
        }
        #endregion
        #endregion IPage implementation

        #region Event
        /// <summary>
        /// Blanks the shown column first, then raises ClearListViewEvent so subscribers can drop
        /// the pairs themselves.
        /// </summary>
        private void m_importSpecifyMappingClearButton_Click(object sender, EventArgs e)
        {
            ClearMappingInfo();
            if (ClearListViewEvent != null)
            {
                ClearListViewEvent();
            }
        }

        private void m_importSpecifyMappingSaveButton_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Resource.SaveAttributes_DIALOG_TITLE;
            saveFileDialog.Filter = Resource.ImportExportFile_Filter_Xml;
            saveFileDialog.RestoreDirectory = true;
            // With OverwritePrompt off, an existing file is replaced without asking.
            saveFileDialog.OverwritePrompt = false;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // For formats other than NORMAL and XML, saving is refused with an error when the
                // file list shows exactly one entry.
                if (m_importDataModel.DataFileFormat != DataFileFormat.XML && m_importDataModel.DataFileFormat != DataFileFormat.NORMAL && m_importSpecifyMappingFileListView.Items.Count == 1)
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(Resource.SaveAttributes_DIALOG_MAPPINGINFOREMPTY, Resource.Message_TitleError);
                    return;
                }

                // With no pairs this writes nothing and the false result is ignored.
                SaveUserPreferenceMapping(saveFileDialog.FileName);
            }
        }

        private void m_importSpecifyMappingLoadButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = Resource.LoadAttributes_DIALOG_TITLE;
            openFileDialog.Filter = Resource.ImportExportFile_Filter_Xml;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A loaded file is filtered and shown the same way as the default file at
                // start-up.
                LoadUserPreferenceMapping(openFileDialog.FileName);
                DisplayUserPreferenceMapping();
            }
        }

        /// <summary>
        /// Replaces the file list with the previous preview line and enables Next. Previous is
        /// disabled once the line number reaches 0. If there is no previous line the list stays
        /// empty.
        /// </summary>
        private void m_importSpecifyMappingPreviousButton_Click(object sender, System.EventArgs e)
        {
            m_importSpecifyMappingNextButton.Enabled = true;
            m_importSpecifyMappingFileListView.Items.Clear();

            List<string> tempcolname = m_importDataModel.PreviewInfo.PreviousLineContent;
            if (tempcolname != null)
            {
                foreach (object obj in tempcolname)
                {
                    m_importSpecifyMappingFileListView.Items.Add(new System.Windows.Forms.ListViewItem(obj.ToString()));
                }
                if (m_importDataModel.PreviewInfo.CurrentLineNo == 0)
                {
                    m_importSpecifyMappingPreviousButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the next preview line. Next is disabled on the last line; with LinesCount 3 that
        /// happens when CurrentLineNo becomes 2.
        /// </summary>
        private void m_importSpecifyMappingNextButton_Click(object sender, System.EventArgs e)
        {
            m_importSpecifyMappingPreviousButton.Enabled = true;
            m_importSpecifyMappingFileListView.Items.Clear();

            List<string> tempcolname = m_importDataModel.PreviewInfo.NextLineContent;
            if (tempcolname != null)
            {
                foreach (object obj in tempcolname)
                {
                    m_importSpecifyMappingFileListView.Items.Add(new System.Windows.Forms.ListViewItem(obj.ToString()));
                }
                if (m_importDataModel.PreviewInfo.CurrentLineNo == m_importDataModel.PreviewInfo.LinesCount - 1)
                {
                    m_importSpecifyMappingNextButton.Enabled = false;
                }
            }
        }

        #region Data
        /// <summary>
        /// Builds the column tables from the preview's header line and shows the header in the file
        /// list. A failure, including duplicate header names, shows the error and sends the wizard
        /// back a page. The preview Next button is enabled only when there is more than one line,
        /// and Previous starts disabled.
        /// </summary>
        private void DisplaySourceFile()
        {
            m_importSpecifyMappingFileListView.Items.Clear();
            try
            {
                m_columnNameList = m_importDataModel.PreviewInfo.FirstLineContent;
                // List.Remove drops only the first empty name. Column ids are positions after that
                // removal, so later columns shift down by one.
                m_columnNameList.Remove(string.Empty);

                m_htbColumnNameToColumnId.Clear();
                m_htbColumnIdToColumnName.Clear();

                for (int i = 0; i < m_columnNameList.Count; i++)
                {
                    m_columnIdList.Add(i.ToString());
                    if (m_htbColumnNameToColumnId.ContainsKey(m_columnNameList[i].ToString()))
                    {
                        // A repeated header name stops the import with File_Format_Error.
                        throw (new GenericERPException(GenericERPExceptionCode.File_Format_Error));
                    }
                    m_htbColumnNameToColumnId.Add(m_columnNameList[i].ToLower(), i.ToString());
                    m_htbColumnIdToColumnName.Add(i.ToString(), m_columnNameList[i]);
                }

                List<string> lc = m_importDataModel.PreviewInfo.FirstLineContent;
                if (lc == null)
                {
                    // reset the line no to 0, the first line is header.
                    m_importDataModel.PreviewInfo.ResetLineNo();
                    // After the reset, the first line read is the header again.
                    lc = m_importDataModel.PreviewInfo.NextLineContent;
                }

                lc.Remove(string.Empty);

                foreach (object obj in lc)
                {
                    m_importSpecifyMappingFileListView.Items.Add(new System.Windows.Forms.ListViewItem(obj.ToString()));
                }
            }
            catch(System.Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
                m_wizard.PreviousPage();
            }

            if (m_importDataModel.PreviewInfo.LinesCount > 1)
            {
                m_importSpecifyMappingNextButton.Enabled = true;//because have get the first record
            }
            else
            {
                m_importSpecifyMappingNextButton.Enabled = false;
            }

            m_importSpecifyMappingPreviousButton.Enabled = false;
        }

        ////Due to the limition of the WebServices API, there is no way to get PropertyDefinitions per a SourceEntityType.
        ////As the PropertyDefinitions having their unique IDs, we just need get all those definitions regardless of which entities it belongs to.

        private void DisplayProperty()
        {
            List<PropertyDefinition> tempBom = null;
            List<PropertyDefinition> shareditempdefs = null;
            List<PropertyDefinition> BOMProDefs = null;

            m_importSpecifyMappingPSListView.Items.Clear();

            m_psFieldNameList.Clear();
            m_psFieldIdList.Clear();
            m_htbFieldNameToPosition.Clear();
            m_htbFieldNameToFieldId.Clear();
            m_htbFieldIdToPosition.Clear();
            m_htbFieldIdToFieldName.Clear();

            if (m_importDataModel.DataFileFormat != DataFileFormat.XML && m_importDataModel.DataFileFormat != DataFileFormat.NORMAL)
            {

                // BOM definitions fill rows 0 to n-1, so their list position and table position
                // are the same.
                tempBom = PSEnumNames.GetOrderedBOMPropertyDefinitions(m_importDataModel.DataFileFormat);
                if (tempBom != null)
                {
                    for (int i = 0; i < tempBom.Count; i++)
                    {
                        m_importSpecifyMappingPSListView.Items.Add(new System.Windows.Forms.ListViewItem(tempBom[i].DisplayName));
                        m_importSpecifyMappingPSListView.Items[i].Tag = tempBom[i].Id;
                        m_importSpecifyMappingPSListView.Items[i].SubItems.Add(string.Empty);

                        m_psFieldNameList.Add(tempBom[i].DisplayName);
                        m_psFieldIdList.Add(tempBom[i].Id.ToString());
                        m_htbFieldNameToPosition.Add(tempBom[i].DisplayName, i);
                        m_htbFieldIdToPosition.Add(tempBom[i].Id.ToString(), i);
                        m_htbFieldNameToFieldId.Add(tempBom[i].DisplayName, tempBom[i].Id.ToString());
                        m_htbFieldIdToFieldName.Add(tempBom[i].Id.ToString(), tempBom[i].DisplayName.ToString());
                    }
                }
            }
            try
            {
                // Falls back to the full definition list when the ordered list is null or its call
                // throws.
                shareditempdefs = PSEnumNames.GetOrderedItemPropertyDefinitions();

                if (shareditempdefs == null)
                {
                    shareditempdefs = PSEnumNames.PropertyDefinitions;
                }

            }
            catch
            {
                shareditempdefs = PSEnumNames.PropertyDefinitions;
            }

            if (m_importDataModel.DataFileFormat == DataFileFormat.XML || m_importDataModel.DataFileFormat == DataFileFormat.NORMAL)
            {
                BOMProDefs = new List<PropertyDefinition>();
                long l_customPropertyDefinition = -530L;
                for (int i = 0; i < shareditempdefs.Count; i++)
                {
                    if (!(shareditempdefs[i].IsSystem) && !(shareditempdefs[i].IsInternal) && shareditempdefs[i].Id != l_customPropertyDefinition)
                    {
                        BOMProDefs.Add(shareditempdefs[i]);
                    }
                }

                for (int i = 0; i < BOMProDefs.Count; i++)
                {
                    m_importSpecifyMappingPSListView.Items.Add(new System.Windows.Forms.ListViewItem(BOMProDefs[i].DisplayName));
                    m_importSpecifyMappingPSListView.Items[i].Tag = BOMProDefs[i].Id;
                    m_importSpecifyMappingPSListView.Items[i].SubItems.Add(string.Empty);

                    m_psFieldNameList.Add(BOMProDefs[i].DisplayName);
                    m_psFieldIdList.Add(BOMProDefs[i].Id.ToString());
                    // Add throws on a repeated display name or id. ShowStep then shows the error
                    // and skips the remaining steps.
                    m_htbFieldNameToPosition.Add(BOMProDefs[i].DisplayName, i);
                    m_htbFieldIdToPosition.Add(BOMProDefs[i].Id.ToString(), i);
                    m_htbFieldNameToFieldId.Add(BOMProDefs[i].DisplayName, BOMProDefs[i].Id.ToString());
                    m_htbFieldIdToFieldName.Add(BOMProDefs[i].Id.ToString(), BOMProDefs[i].DisplayName.ToString());
                }
            }
            else
            {
                foreach (PropertyDefinition pDef in shareditempdefs)
                {
                    switch (pDef.SystemName)
                    {
                        // Renames two definitions to the resource names read in the constructor,
                        // before their rows are added.
                        case "CategoryName":
                            {
                                pDef.DisplayName = m_defaultTypeNewName;
                                break;
                            }
                        case "Description(Item,CO)":
                            {
                                pDef.DisplayName = m_defautDescriptionNewName;
                                break;
                            }
                    }
                }

                for (int i = 0; i < shareditempdefs.Count; i++)
                {
                    m_importSpecifyMappingPSListView.Items.Add(new System.Windows.Forms.ListViewItem(shareditempdefs[i].DisplayName));
                    // Example: with 5 BOM rows, the item definition at index 2 becomes row 7.
                    m_importSpecifyMappingPSListView.Items[i + tempBom.Count].Tag = shareditempdefs[i].Id;
                    m_importSpecifyMappingPSListView.Items[i + tempBom.Count].SubItems.Add(string.Empty);

                    m_psFieldNameList.Add(shareditempdefs[i].DisplayName);
                    m_psFieldIdList.Add(shareditempdefs[i].Id.ToString());

                    //avoid the adding of representation as it's displayname same as item number
                    if (!m_htbFieldNameToPosition.ContainsKey(shareditempdefs[i].DisplayName))
                    {
                        // A definition whose display name is already in the tables still gets a
                        // row, but no table entry, so no saved pair can be shown in that row.
                        m_htbFieldNameToPosition.Add(shareditempdefs[i].DisplayName, i + tempBom.Count);
                        m_htbFieldIdToPosition.Add(shareditempdefs[i].Id.ToString(), i + tempBom.Count);
                        m_htbFieldNameToFieldId.Add(shareditempdefs[i].DisplayName, shareditempdefs[i].Id.ToString());
                        m_htbFieldIdToFieldName.Add(shareditempdefs[i].Id.ToString(), shareditempdefs[i].DisplayName.ToString());
                    }
                }
            }
        }
        #endregion

        #region drag drop control
        /// <summary>
        /// Dropping a mapped property row onto the file list unmaps it. A drag from the property
        /// list carries a ListViewItem rather than a string, so it is taken as the
        /// "Normal_DropDrag" case. String payloads, which come from the file list's own drags, are
        /// ignored. Any exception is swallowed.
        /// </summary>
        private void m_importSpecifyMappingFileListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            String data = null;

            try
            {
                // Default to copying a data string around
                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.StringFormat))
                {
                    data = (String)e.Data.GetData(System.Windows.Forms.DataFormats.StringFormat);
                }
                else
                {
                    data = "Normal_DropDrag";
                }

                if (m_selectedListViewItem != null && data == "Normal_DropDrag")
                {
                    string firstColumn = m_selectedListViewItem.SubItems[0].Text;
                    string secondColumn = m_selectedListViewItem.SubItems[1].Text;

                    // A removal is raised only when the row's shown column is still in
                    // FromNameArray. The row is blanked either way.
                    if (m_importDataModel.MappingInfo.FromNameArray.Contains(secondColumn))
                    {
                        int index = m_importDataModel.MappingInfo.FromNameArray.IndexOf(secondColumn);
                        if (DragDropFromPSToFileEvent != null)
                        {
                            DragDropFromPSToFileEvent(index);
                        }
                    }
                    m_importSpecifyMappingPSListView.Items[m_selectedListViewItem.Index].SubItems[1].Text = string.Empty;
                }
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Accepts text or a dragged ListViewItem as a move, so the file list takes rows dragged
        /// from the property list.
        /// </summary>
        private void m_importSpecifyMappingFileListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Defaults to not accepting a drag drop
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text) ||
                e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)))
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
            }
            else
            {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
        }

        private void m_importSpecifyMappingFileListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            ListViewItem dragitem = (ListViewItem)e.Item;
            // The payload is the column name and its row, such as "Part No:2". The property list's
            // drop handler reads the number after the last separator as the column id.
            string dragIndexAndText = dragitem.SubItems[0].Text + SPERATOR + dragitem.Index.ToString();//in order that we can get the valid drapped item, at least is error
            //here we call DoDragDrop method explicitly as it can caution the drapped file dispaly properly
            this.DoDragDrop(dragIndexAndText, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void m_importSpecifyMappingPSListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            ListViewItem dragitem = (ListViewItem)e.Item;
            string dragIndexAndText = dragitem.SubItems[0].Text + SPERATOR + dragitem.Index.ToString();//in order that we can get the valid drapped item, at least is error
            // Drags the row object itself, which the file list's drop handler recognises as an
            // unmapping request.
            m_importSpecifyMappingPSListView.DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void m_importSpecifyMappingPSListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Defaults to not accepting a drag drop
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text) ||
                e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)))
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
            }
            else
            {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
        }


        /// <summary>
        /// Maps a dragged column onto the property row under the pointer. A column that is already
        /// mapped is ignored, so each column targets at most one property. A drop with no string
        /// payload or no row under the pointer throws, and the catch blanks the target row if one
        /// was found.
        /// </summary>
        private void m_importSpecifyMappingPSListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            int index = -1;

            try
            {
                string dragIndexAndText = (String)e.Data.GetData(typeof(String));
                // Example: "Part No:2" gives dragIndex "2", which selects m_columnNameList[2] and
                // becomes the FromID.
                string dragIndex = dragIndexAndText.Substring(dragIndexAndText.LastIndexOf(SPERATOR) + 1);
                int dIndex = Int32.Parse(dragIndex);


                if (m_importDataModel.MappingInfo.FromNameArray.Contains(m_columnNameList[dIndex].ToString()))
                {
                    return;
                }
                // Get the index of the item the mouse is below.

                // The mouse locations are relative to the screen, so they must be
                // converted to client coordinates.
                Point cp = new Point(e.X, e.Y);
                // Drop coordinates are in screen space and must be converted before hit-testing
                // the list.
                cp = m_importSpecifyMappingPSListView.PointToClient(cp);

                // Obtain the item that is located at the specified location.
                ListViewItem dragToItem = m_importSpecifyMappingPSListView.GetItemAt(cp.X, cp.Y);
                dragToItem.Selected = true;

                Rectangle rec;
                foreach (ListViewItem item in m_importSpecifyMappingPSListView.Items)
                {
                    rec = item.GetBounds(ItemBoundsPortion.Entire);
                    if (rec.Contains(cp))
                    {
                        index = item.Index;
                    }
                }

                // if the drag to is not empty,then remove the previous relation
                if (dragToItem.SubItems[1].Text != string.Empty)
                {
                    //using the pair of to and from  as the index of ToIDArray, if ok ,remove the redundant pair
                    int oldPos = m_importDataModel.MappingInfo.ToIDArray.IndexOf(m_importSpecifyMappingPSListView.Items[index].Tag.ToString());
                    //replace from which was shown in secondcolumn with drag from
                    m_importDataModel.MappingInfo.FromNameArray[oldPos] = m_columnNameList[dIndex].ToString();
                    // The existing pair for this row is found by the row's property id and
                    // rewritten in place, without raising an event.
                    m_importDataModel.MappingInfo.FromIDArray[oldPos] = dragIndex;
                    m_importSpecifyMappingPSListView.Items[index].SubItems[1].Text = m_columnNameList[dIndex].ToString();
                }
                else if (index > -1)
                {
                    m_importSpecifyMappingPSListView.Items[index].SubItems[1].Text = m_columnNameList[dIndex].ToString();

                    if (DragDropFromFileToPSEvent != null)
                    {
                        // A new pair is announced with the column name, column id, property
                        // display name and property id, in that order.
                        DragDropFromFileToPSEvent(
                        m_columnNameList[dIndex].ToString(),
                        dragIndex,
                        m_importSpecifyMappingPSListView.Items[index].SubItems[0].Text, m_importSpecifyMappingPSListView.Items[index].Tag.ToString());
                    }
                }
            }
            catch
            {
                // Blanks the target row so the display does not show a pair that was not recorded.
                if (index > -1) m_importSpecifyMappingPSListView.Items[index].SubItems[1].Text = string.Empty;
            }
        }

        #endregion
        #endregion

        #region IPage Members

        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            // From now on, layout passes refresh the button states when the page is shown again.
            m_justCreatedPage = false;
            // The result of ValidateStep decides whether the wizard moves on, and any error has
            // already been shown there.
            return ValidateStep();
        }

        /// <summary>
        /// Clears the temp-item flag and saves the current pairs to the default file before always
        /// allowing the move back. A GenericERPException from the save is not caught here.
        /// </summary>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            m_importDataModel.m_removeTempItems = false;
            m_justCreatedPage = false;
            SaveUserPreferenceMapping(m_fileName);
            return true;
        }

        #endregion
    }
}
