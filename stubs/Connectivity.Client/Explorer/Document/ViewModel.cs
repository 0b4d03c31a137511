// Stands in for the document add-in's Pack and Go (Connectivity.Explorer.Document.ViewModel and the
// command that runs it): a view model per kind of packed object (files, items) and a plain dialog
// that lists what the package takes. File contents are not kept by the stand-in server, so the
// package is the list of vault paths it would hold.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Document.Currency;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document.ViewModel
{
    public enum PackedObjectType { File, Item, ChangeOrder }

    /// <summary>Which relationships of the files to follow when gathering dependents.</summary>
    public class RelationshipConfiguration
    {
        public bool IncludeChildren { get; set; }
    }

    public delegate DialogResult SettingsButtonClickedDelegate();
    public delegate void ToGetValueChangedDelegate(int selectedIndex);

    /// <summary>What the Pack and Go dialog shows and packs.</summary>
    public interface IPackAndGo
    {
        string DisplayTitle { get; }
        string ToGetText { get; }
        string DefaultPackageName { get; }
        bool IsSettingsButtonVisible { get; }
        bool IsIncludeDependentsButtonVisible { get; }
        PackageEnum PackageType { get; set; }
        List<string> ToGetContents();
        void GetDependents(bool getLatest, bool releasedBiased, bool isRevisionSupported, RelationshipConfiguration relationshipConfig,
            out List<ExtensionHandler.PluginOperationNode> unfilteredList, out List<ExtensionHandler.PluginOperationNode> filteredList,
            out List<ExtensionHandler.PluginOperationNode> projectFileOpNodes);
        SettingsButtonClickedDelegate GetSettingsButtonClickedMethod();
        ToGetValueChangedDelegate GetToGetValueChangedMethod();
        bool RevisionSupported { get; }
    }

    /// <summary>The Pack and Go view model the kinds of packed objects derive from.</summary>
    public class CommonPackAndGo : IPackAndGo
    {
        public CommonPackAndGo()
        {
            PackageType = PackageEnum.PackAndGoPackageTypeZIP;
            CurrentRelationshipConfig = new RelationshipConfiguration { IncludeChildren = true };
        }

        public PackedObjectType PackedObjectType { get; set; }
        public bool IsMultiSelected { get; set; }
        public PackageEnum PackageType { get; set; }
        public RelationshipConfiguration CurrentRelationshipConfig { get; set; }
        public bool RevisionSupported { get { return GetRevisionSupported(); } }

        public virtual string DisplayTitle { get { return "Pack and Go"; } }
        public virtual string ToGetText { get { return "Get"; } }
        public virtual string DefaultPackageName { get { return "Package"; } }
        public virtual bool IsSettingsButtonVisible { get { return false; } }
        public virtual bool IsIncludeDependentsButtonVisible { get { return true; } }
        protected virtual bool GetRevisionSupported() { return false; }
        public virtual List<string> ToGetContents() { return new List<string> { "Latest" }; }
        public virtual File GetProjectForFile(File file) { return null; }
        public virtual SettingsButtonClickedDelegate GetSettingsButtonClickedMethod() { return null; }
        public virtual ToGetValueChangedDelegate GetToGetValueChangedMethod() { return null; }

        public virtual void GetDependents(bool getLatest, bool releasedBiased, bool isRevisionSupported, RelationshipConfiguration relationshipConfig,
            out List<ExtensionHandler.PluginOperationNode> unfilteredList, out List<ExtensionHandler.PluginOperationNode> filteredList,
            out List<ExtensionHandler.PluginOperationNode> projectFileOpNodes)
        {
            unfilteredList = new List<ExtensionHandler.PluginOperationNode>();
            filteredList = new List<ExtensionHandler.PluginOperationNode>();
            projectFileOpNodes = new List<ExtensionHandler.PluginOperationNode>();
        }
    }
}

namespace Connectivity.Explorer.Document
{
    using Connectivity.Explorer.Document.ViewModel;

    /// <summary>Packs the selected objects with the files they take (the view model says which).</summary>
    public abstract class PackAndGoCommand : ExplorerCommand
    {
        protected string m_dialogHelpKeyword;

        protected abstract IPackAndGo GetViewModel(ExplorerCommandContext context);

        public override void OnExecute(ExplorerCommandContext context)
        {
            IPackAndGo model = GetViewModel(context);
            using (PackAndGoDialog dialog = new PackAndGoDialog(model) { HelpKeyword = m_dialogHelpKeyword })
                dialog.ShowDialog();
        }

        /// <summary>Lists the package's files; Create gathers them (the dependents the view model gives).</summary>
        class PackAndGoDialog : ExplorerDialog
        {
            readonly IPackAndGo m_model;
            readonly ComboBox m_toGet = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            readonly TextBox m_name = new TextBox { Dock = DockStyle.Top };
            readonly ListBox m_files = new ListBox { Dock = DockStyle.Fill };
            readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };

            public PackAndGoDialog(IPackAndGo model)
            {
                m_model = model;
                Text = model.DisplayTitle;
                Size = new Size(520, 420);
                Controls.Add(m_files);
                Controls.Add(m_name);
                Controls.Add(new Label { Text = model.ToGetText, Dock = DockStyle.Top });
                Controls.Add(m_toGet);
                Controls.Add(m_buttons);
                m_name.Text = model.DefaultPackageName;
                m_toGet.Items.AddRange(model.ToGetContents().Cast<object>().ToArray());
                ToGetValueChangedDelegate changed = model.GetToGetValueChangedMethod();
                m_toGet.SelectedIndexChanged += delegate { if (changed != null) changed(m_toGet.SelectedIndex); Gather(); };
                // In this stub, Create only closes the dialog and writes no package; the listed
                // paths are all it produces. Vault's Pack and Go builds the package from those
                // files.
                Button create = new Button { Text = "Create", DialogResult = DialogResult.OK };
                m_buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
                m_buttons.Controls.Add(create);
                if (model.IsSettingsButtonVisible && model.GetSettingsButtonClickedMethod() != null)
                {
                    Button settings = new Button { Text = "Settings..." };
                    settings.Click += delegate { if (model.GetSettingsButtonClickedMethod()() == DialogResult.OK) Gather(); };
                    m_buttons.Controls.Add(settings);
                }
                if (m_toGet.Items.Count > 0)
                    m_toGet.SelectedIndex = 0;
            }

            void Gather()
            {
                List<ExtensionHandler.PluginOperationNode> all, filtered, projects;
                m_files.Items.Clear();
                try
                {
                    m_model.GetDependents(true, false, m_model.RevisionSupported, new RelationshipConfiguration { IncludeChildren = true }, out all, out filtered, out projects);
                }
                catch (Exception ex)
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, Text);
                    return;
                }
                foreach (ExtensionHandler.PluginOperationNode node in filtered.Count > 0 ? filtered : all)
                    m_files.Items.Add(node.Path);
            }
        }
    }

    /// <summary>
    /// The access control list editor of a security dialog: every user of the vault, checked when
    /// the list grants them access (a newly checked one gets read and write).
    /// </summary>
    public class SecurityControl : UserControl
    {
        readonly ListView m_list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, CheckBoxes = true };

        public SecurityControl()
        {
            m_list.Columns.Add("User or group", 220);
            m_list.Columns.Add("Access", 120);
            Controls.Add(m_list);
        }

        public void Initialize(Connectivity.Request.Foundation.Currency.Acl acl)
        {
            List<Connectivity.Request.Foundation.Currency.Ace> aces = acl == null ? new List<Connectivity.Request.Foundation.Currency.Ace>() : acl.Aces;
            m_list.Items.Clear();
            foreach (Connectivity.Client.StoredUser user in Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection.Store.Users)
            {
                Connectivity.Request.Foundation.Currency.Ace ace = aces.FirstOrDefault(a => a.UserGroupId == user.Id)
                    ?? new Connectivity.Request.Foundation.Currency.Ace(user.Id, user.Name, Connectivity.Request.Foundation.Currency.AccessPermission.ReadWrite);
                m_list.Items.Add(new ListViewItem(new[] { user.Name, ace.Permission.ToString() }) { Tag = ace, Checked = aces.Contains(ace) });
            }
        }

        public void SetACLControlEnable(bool enable) { m_list.Enabled = enable; }

        public void ShowHelp() { }

        /// <summary>The entries of the checked users.</summary>
        public Connectivity.Request.Foundation.Currency.Acl GetUpdatedAcl()
        {
            Connectivity.Request.Foundation.Currency.Acl acl = new Connectivity.Request.Foundation.Currency.Acl();
            foreach (ListViewItem i in m_list.Items)
                if (i.Checked)
                    acl.Aces.Add((Connectivity.Request.Foundation.Currency.Ace)i.Tag);
            return acl;
        }
    }

    /// <summary>Saves a report of a grid (a file of a chosen type).</summary>
    public class ReportControl : UserControl
    {
        public enum FileType { Xml, Excel, Csv }

        readonly Button m_save = new Button { Text = "Save Report...", Dock = DockStyle.Left, Width = 120 };
        FileType[] m_filters = { FileType.Xml };

        public ReportControl()
        {
            Height = 30;
            Controls.Add(m_save);
            m_save.Click += delegate
            {
                using (SaveFileDialog d = new SaveFileDialog())
                {
                    d.Filter = string.Join("|", m_filters.Select(f => f + "|*." + (f == FileType.Excel ? "xls" : f.ToString().ToLowerInvariant())));
                    if (d.ShowDialog() == DialogResult.OK && OnSave != null)
                        OnSave(d.FileName);
                }
            };
        }

        /// <summary>Writes the report to the file chosen.</summary>
        public Action<string> OnSave { get; set; }

        public static FileType GetExcelFilter() { return FileType.Excel; }

        public void SetFilters(FileType[] filters) { m_filters = filters; }
    }
}

namespace Connectivity.Explorer.Document
{
    using Connectivity.Application.VaultBase;
    using Connectivity.Services.Document;

    /// <summary>The grid of a preview's attached files (pinned or latest versions).</summary>
    public class FileAttachmentControl : UserControl
    {
        internal readonly DevExpress.XtraGrid.GridControl Grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
        internal readonly DevExpress.XtraGrid.Views.Grid.GridView View = new DevExpress.XtraGrid.Views.Grid.GridView();

        public FileAttachmentControl()
        {
            Grid.MainView = View;
            View.GridControl = Grid;
            Controls.Add(Grid);
        }

        /// <summary>The file version shown first (the item's primary file).</summary>
        public long DefaultFileVersionId { get; private set; }

        public void SetDefaultFileVersion(long fileVersionId) { DefaultFileVersionId = fileVersionId; }
    }

    /// <summary>A preview's "files" tab: the files attached to an object, shown through a file property provider.</summary>
    public class FileAttachmentAndViewMarkupControl : UserControl
    {
        readonly FileAttachmentControl m_files = new FileAttachmentControl { Dock = DockStyle.Fill };
        readonly GridDriver m_driver;
        Dictionary<string, Dictionary<File, bool>> m_filesByVault;
        bool m_active;

        public FileAttachmentAndViewMarkupControl()
        {
            Controls.Add(m_files);
            m_driver = new GridDriver(m_files.Grid, "FileAttachments");
        }

        public FileAttachmentControl FileAttachmentControl { get { return m_files; } }
        public ICustomizer Customizer { get { return m_driver.Customizer; } }
        public CommandProviderSet DefaultProviderSet { get { return m_driver.DefaultProviderSet; } }
        public string ServiceName { get; set; }
        public string ObjectNumber { get; set; }
        public List<long> AssociatedFileIdList { get; set; }
        public bool EnableCustomizedContextMenu { get; set; }
        public bool EnableExplorerObjectMenus { get { return m_driver.EnableExplorerObjectMenus; } set { m_driver.EnableExplorerObjectMenus = value; } }
        public bool ShowWatermark { get; private set; }
        public bool AllowAddFiles { get; private set; }
        public bool AllowPinning { get; private set; }

        public FileObjectTypePropertyProvider PropertyProvider
        {
            get { return m_driver.Customizer.PropertyProvider as FileObjectTypePropertyProvider; }
            set { m_driver.SetContext(value, ServiceName, true); }
        }

        public void SetFiles(Dictionary<string, Dictionary<File, bool>> filesByVault) { m_filesByVault = filesByVault; }
        public void SetShowWatermark(bool show) { ShowWatermark = show; }
        public void SetExecuteDefaultCmdOnDblClk(bool execute) { m_driver.ExecuteDefaultCommandOnDblClk = execute; }

        public void EnableAddFilesAndPinning(bool addFiles, bool pinning, bool readOnly)
        {
            AllowAddFiles = addFiles;
            AllowPinning = pinning;
        }

        public void Activate() { m_active = true; }
        public void Deactivate() { m_active = false; }

        public void Clear()
        {
            m_driver.ClearObjects();
            m_driver.Apply();
        }

        /// <summary>Shows the files set with SetFiles (the attached versions).</summary>
        public void Populate()
        {
            m_driver.ClearObjects();
            if (m_filesByVault != null)
                foreach (Dictionary<File, bool> files in m_filesByVault.Values)
                    foreach (File file in files.Keys)
                        m_driver.AddObject(new FileVersionExplorerObject(file.FileVersion));
            if (m_driver.Customizer.PropertyProvider != null)
                m_driver.Apply();
        }

        public void RePopulate() { Populate(); }
    }
}
