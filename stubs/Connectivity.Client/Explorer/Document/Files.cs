// Stands in for the explorer's document add-in (Connectivity.Explorer.Document), its file side:
// file grids and their property providers, the restore and check-in workflows, Pack and Go, the
// file preview, security and report controls and the multi-step progress dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Document;
using Connectivity.Request.Document.Currency;
using File = Connectivity.Services.Document.File;

namespace Connectivity.Explorer.Document
{
    public enum DocumentExceptionCode { Unknown = 0, InvalidStateCheckIn = 1, FileNotFound = 2 }

    public class DocumentException : Exception
    {
        public DocumentException(DocumentExceptionCode code, ArrayList errors)
            : base(code + (errors == null || errors.Count == 0 ? "" : ": " + string.Join("; ", errors.Cast<object>())))
        {
            Code = code;
            Errors = errors;
        }

        public DocumentExceptionCode Code { get; private set; }
        public ArrayList Errors { get; private set; }
        /// <summary>The restrictions behind the error (restrictor and reason pairs).</summary>
        public ArrayList RestrictionList { get { return Errors; } }
    }

    public enum HiddenFilesVisibility { Setting, Show, Hide }

    /// <summary>Reads the source properties of a file's content (by file extension).</summary>
    public class ContentSourceProvider
    {
        public ContentSourceProvider(string name) { Name = name; }
        public string Name { get; private set; }
        /// <summary>The system name of the content source (its application).</summary>
        public string SystemName { get { return Name; } }
    }

    /// <summary>A vault file and where it is (or goes) on the local disk.</summary>
    public class FilePathLocalPathPair
    {
        public FilePathLocalPathPair(FilePath filePath, string localPath) { FilePath = filePath; LocalPath = localPath; }
        public FilePath FilePath { get; private set; }
        public string LocalPath { get; private set; }
        public string Path { get { return FilePath.Path; } }
    }

    /// <summary>A node of a file dependency hierarchy (its Tag is the file version).</summary>
    public class EnhancedHierarchyItem
    {
        public EnhancedHierarchyItem(object tag) { Tag = tag; Children = new List<EnhancedHierarchyItem>(); }
        public object Tag { get; private set; }
        public List<EnhancedHierarchyItem> Children { get; private set; }
    }

    /// <summary>File helpers of the document add-in over the in-memory vault.</summary>
    public static class RequestWrapper
    {
        static Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.Connection Connection
        {
            get { return ConnectionManager.Instance.Connection; }
        }

        public static string FormatUserReadablePath(string text, char separator)
        {
            return text.Replace('\\', separator);
        }

        public static Folder GetRootFolderRequestWrapper()
        {
            return DocServices.Instance.GetFolderById(Connection, Connection.Store.RootFolder.Id);
        }

        /// <summary>The versions of a file, newest first.</summary>
        public static List<FileVersion> GetFileVersionsRequestWrapper(File file, bool includeHidden)
        {
            return DocServices.Instance.GetFileVersionsByMasterId(Connection, file.MasterId);
        }

        public static FileVersion GetLatestFileVersionRequestWrapper(File file, bool includeHidden)
        {
            return GetFileVersionsRequestWrapper(file, includeHidden).FirstOrDefault();
        }

        /// <summary>The files a file version uses.</summary>
        public static List<FileVersion.Dependency> GetChildDependenciesRequestWrapper(FileVersion fileVersion, File.Attributes attributes)
        {
            return DocServices.Instance.GetDependencies(Connection, fileVersion.Id);
        }

        public static List<FileVersion.Dependency> GetChildDependenciesRequestWrapper(FileVersion fileVersion, bool recurse, bool getLatest,
            HiddenFilesVisibility hidden, bool includeLibraries)
        {
            return DocServices.Instance.GetDependencies(Connection, fileVersion.Id);
        }

        /// <summary>The files a file uses with their vault paths (only the visualization files when asked for those).</summary>
        public static List<FileVersion.Path> GetChildPathsRequestWrapper(FileVersion file, bool recurse, bool getLatest, File.Attributes attributes, bool includeLibraries)
        {
            return DocServices.Instance.GetDependencies(Connection, file.Id)
                .Where(d => (attributes & File.Attributes.Visualization) == 0 || d.Child.FileClass == Autodesk.Connectivity.WebServices.FileClassification.DesignVisualization)
                .Select(d => new FileVersion.Path(d.Child, DocServices.Instance.GetFilePath(Connection, d.ChildId).Path)).ToList();
        }

        /// <summary>The visualization (DWF) file attached to a file version, or null.</summary>
        public static FileVersion GetAssociatedDWFFileVersionRequestWrapper(FileVersion fileVersion)
        {
            return DocServices.Instance.GetDependencies(Connection, fileVersion.Id)
                .Select(d => d.Child).FirstOrDefault(v => v != null && v.Name.EndsWith(".dwf", StringComparison.OrdinalIgnoreCase));
        }

        public static ContentSourceProvider GetContentSourceProviderRequestWrapper(long fileIterationId)
        {
            FileVersion v = DocServices.Instance.GetFileVersionById(Connection, fileIterationId);
            return new ContentSourceProvider(System.IO.Path.GetExtension(v.Name).TrimStart('.').ToUpperInvariant());
        }

        public static ExtensionHandler.PackAndGoContext GetPackAndGoContextRequestWrapper(string fileName, string fileClass)
        {
            return new ExtensionHandler.PackAndGoContext(fileName, fileClass);
        }

        /// <summary>The project file a file belongs to; the vault keeps no projects here, so none.</summary>
        public static File GetProjectForFileRequestWrapper(ExtensionHandler.PackAndGoContext context, File file)
        {
            return null;
        }
    }

    /// <summary>Checks new versions of files in, in dependency order, telling its handlers each step.</summary>
    public class CheckInWorkflow
    {
        /// <summary>A file to check in with the files it uses.</summary>
        public class ItemWithChildren
        {
            public ItemWithChildren(FilePathLocalPathPair item) { Item = item; Children = new List<FileVersion.Dependency>(); }
            public FilePathLocalPathPair Item { get; private set; }
            public List<FileVersion.Dependency> Children { get; private set; }
        }

        public delegate void CheckInErrorDelegate(Exception ex);
        public delegate void PreProcessCheckinOperationDelegate(List<ItemWithChildren> orderedItemWithChildren);
        public delegate bool PreProcessCheckinStepDelegate(ItemWithChildren itemWithChildren);
        public delegate FileVersion.Dependency ProcessCheckinGetFileVersionDependencyDelegate(FileVersion.Dependency dependency, ItemWithChildren itemWithChildren);
        public delegate void PostProcessCheckinStepDelegate(ItemWithChildren itemWithChildren, FileVersion newFileVersion);
        public delegate void PostProcessCheckinOperationDelegate();
        public delegate List<FileVersion.Dependency> ProcessEstablishOrderOfCheckInGetChildDepencenciesDelegate(EnhancedHierarchyItem item);

        public CheckInErrorDelegate CheckInErrorHandler { get; set; }
        public PreProcessCheckinOperationDelegate PreProcessCheckinOperationHandler { get; set; }
        public PreProcessCheckinStepDelegate PreProcessCheckinStepHandler { get; set; }
        public ProcessCheckinGetFileVersionDependencyDelegate ProcessCheckinGetFileVersionDependencyHandler { get; set; }
        public PostProcessCheckinStepDelegate PostProcessCheckinStepHandler { get; set; }
        public PostProcessCheckinOperationDelegate PostProcessCheckinOperationHandler { get; set; }
        public ProcessEstablishOrderOfCheckInGetChildDepencenciesDelegate ProcessEstablishOrderOfCheckInGetChildDepencenciesHandler { get; set; }

        /// <summary>Checks each file in as a new version (children first); returns the new versions.</summary>
        public List<FileVersion> CheckIn(List<FilePathLocalPathPair> files, string comment)
        {
            List<ItemWithChildren> ordered = files.Select(f => new ItemWithChildren(f)).ToList();
            foreach (ItemWithChildren item in ordered)
                if (ProcessEstablishOrderOfCheckInGetChildDepencenciesHandler != null)
                    item.Children.AddRange(ProcessEstablishOrderOfCheckInGetChildDepencenciesHandler(
                        new EnhancedHierarchyItem(item.Item.FilePath.File.FileVersion)) ?? new List<FileVersion.Dependency>());
            if (PreProcessCheckinOperationHandler != null)
                PreProcessCheckinOperationHandler(ordered);
            List<FileVersion> result = new List<FileVersion>();
            foreach (ItemWithChildren item in ordered)
            {
                try
                {
                    if (PreProcessCheckinStepHandler != null && PreProcessCheckinStepHandler(item))
                        continue;
                    FileVersion v = DocServices.Instance.CheckInNewVersion(ConnectionManager.Instance.Connection, item.Item.FilePath.File.FileVersion, comment);
                    result.Add(v);
                    if (PostProcessCheckinStepHandler != null)
                        PostProcessCheckinStepHandler(item, v);
                }
                catch (Exception ex)
                {
                    if (CheckInErrorHandler == null)
                        throw;
                    CheckInErrorHandler(ex);
                }
            }
            if (PostProcessCheckinOperationHandler != null)
                PostProcessCheckinOperationHandler();
            return result;
        }
    }

    /// <summary>Restores files to an older version: each is fetched and checked in again as the newest version.</summary>
    public class RestoreFilesWorkflow
    {
        public delegate void RestoreErrorDelegate(ArrayList errorList);
        public delegate void PreProcessRestoreOperationDelegate(List<FilePath> filePathList);
        public delegate void PreProcessRestoreStepDelegate(FilePath filePath);
        public delegate void PostProcessRestoreStepDelegate(FilePath filePath);
        public delegate void PreProcessRestoreDownloadStepDelegate(FilePathLocalPathPair pair);
        public delegate void PostProcessRestoreDownloadStepDelegate(FilePathLocalPathPair pair);
        public delegate CheckInWorkflow GetCheckInWorkflowDelegate();

        public RestoreErrorDelegate RestoreErrorHandler { get; set; }
        public PreProcessRestoreOperationDelegate PreProcessRestoreOperationHandler { get; set; }
        public PreProcessRestoreStepDelegate PreProcessRestoreStepHandler { get; set; }
        public PostProcessRestoreStepDelegate PostProcessRestoreStepHandler { get; set; }
        public PreProcessRestoreDownloadStepDelegate PreProcessRestoreDownloadStepHandler { get; set; }
        public PostProcessRestoreDownloadStepDelegate PostProcessRestoreDownloadStepHandler { get; set; }
        public GetCheckInWorkflowDelegate GetCheckInWorkflowHandler { get; set; }

        public virtual List<FileVersion> Restore(List<FilePath> filePathList, string restoreComment, long userId)
        {
            ArrayList errors = new ArrayList();
            if (PreProcessRestoreOperationHandler != null)
                PreProcessRestoreOperationHandler(filePathList);
            List<FilePathLocalPathPair> pairs = new List<FilePathLocalPathPair>();
            foreach (FilePath fp in filePathList)
            {
                if (PreProcessRestoreStepHandler != null)
                    PreProcessRestoreStepHandler(fp);
                if (fp.File.FileVersion.CheckedOut)
                    errors.Add(fp.Path);
                FilePathLocalPathPair pair = new FilePathLocalPathPair(fp, System.IO.Path.Combine(System.IO.Path.GetTempPath(), fp.File.Name));
                if (PreProcessRestoreDownloadStepHandler != null)
                    PreProcessRestoreDownloadStepHandler(pair);
                if (PostProcessRestoreDownloadStepHandler != null)
                    PostProcessRestoreDownloadStepHandler(pair);
                pairs.Add(pair);
                if (PostProcessRestoreStepHandler != null)
                    PostProcessRestoreStepHandler(fp);
            }
            if (errors.Count > 0)
            {
                if (RestoreErrorHandler == null)
                    throw new DocumentException(DocumentExceptionCode.InvalidStateCheckIn, errors);
                RestoreErrorHandler(errors);
            }
            CheckInWorkflow checkIn = GetCheckInWorkflowHandler != null ? GetCheckInWorkflowHandler() : new CheckInWorkflow();
            return checkIn.CheckIn(pairs, restoreComment);
        }
    }

    /// <summary>A step of a multi-step progress dialog, counted as a fraction (n of m) or as a percentage.</summary>
    public class StepInformation
    {
        public enum StepType { Fraction, Percent, SINGLE_PROGRESS_BAR, MULTIPLE_PROGRESS_BAR }

        public StepInformation(string text, StepType type) { Text = text; Type = type; }
        public string Text { get; private set; }
        public StepType Type { get; private set; }
    }

    /// <summary>A progress dialog over several steps.</summary>
    public class MultiStepProgressForm : CommonProgressDlg
    {
        readonly List<StepInformation> m_steps;

        public MultiStepProgressForm(List<StepInformation> steps, string title, string text1, string text2)
            : base(title, text1, true)
        {
            m_steps = steps;
            Text2 = text2;
        }

        public int CurrentStep { get; private set; }
        public StepInformation Step { get { return CurrentStep < m_steps.Count ? m_steps[CurrentStep] : null; } }

        public void IncrementStep()
        {
            if (CurrentStep < m_steps.Count)
                CurrentStep++;
        }

        public void ReportStepIncrement(string title, string text1, string text2)
        {
            IncrementStep();
            ReportProgress(title, text1, text2);
        }

        public void ReportProgress(string title, string text1, string text2)
        {
            ReportProgress(m_steps.Count == 0 ? 0 : CurrentStep * 100 / m_steps.Count, title, text1, text2);
        }

        public void ReportProgress(int percent, string title, string text1, string text2)
        {
            ReportProgress(percent, title, text1, text2, Step == null ? string.Empty : Step.Text);
        }
    }

    /// <summary>A saved-search folder of an object type (its tree node).</summary>
    public class SaveSearchFolder : IExplorerTreenode
    {
        public SaveSearchFolder(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; private set; }
        public string Name { get { return "Saved Searches"; } }
        public string DisplayName { get { return Name; } }
        public bool HasChildren { get { return false; } }
        public bool SortChildren { get { return true; } }
        public string HelpContext { get { return Name; } }
        public object ContainedObject { get { return null; } }
        public void RefreshState() { }
        public IExplorerTreenode GetParent() { return null; }
        public ArrayList GetChildHierarchy() { return null; }
        public ArrayList GetChildren() { return null; }
        public ArrayList GetContainedObjects() { return null; }
        public ImageInfo GetImage() { return new ImageInfo(Name, DocumentImages.GetImage(DocumentImages.ImageIds16.Folder)); }
    }

    /// <summary>
    /// Shows the selected file in a window of its own: its name and, for a file version, the
    /// watermark the viewer stamps on it (what DWFUtils.WatermarkInfoDelegate answers; no drawing).
    /// </summary>
    public class ViewInWindowCommand : ExplorerCommand
    {
        public ViewInWindowCommand(bool useLatest, bool allowMultiple)
        {
            UseLatest = useLatest;
            AllowMultiple = allowMultiple;
        }

        public bool UseLatest { get; private set; }
        public bool AllowMultiple { get; private set; }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = context.CurrentSelectionSet != null && context.CurrentSelectionSet.Objects.Count > 0;
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            foreach (IExplorerObject o in context.CurrentSelectionSet.Objects)
            {
                Form form = new Form { Text = o.Name, Size = new Size(480, 360) };
                form.Controls.Add(new Label { Text = o.Name, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                FileVersionExplorerObject version = o as FileVersionExplorerObject;
                if (version != null && Connectivity.Common.DWFUtils.WatermarkInfoDelegate != null)
                {
                    Connectivity.Common.WMParameters watermark = Connectivity.Common.DWFUtils.WatermarkInfoDelegate(version.FileVersion);
                    form.Controls.Add(new Label
                    {
                        Name = "Watermark", Text = watermark.m_waterMarkText, Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter,
                        ForeColor = Color.FromArgb(watermark.m_colorRed, watermark.m_colorGreen, watermark.m_colorBlue)
                    });
                }
                form.Show();
                if (!AllowMultiple)
                    break;
            }
        }
    }

    /// <summary>The file grid's property provider for file versions: values are read per file version.</summary>
    public class FileObjectTypePropertyProvider : PropertyProvider, PropertyProvider.IPropertyDefinitionProvider, PropertyProvider.IPropertyValueProvider
    {
        protected PropertyDefinitionDictionary m_propertyList;

        public FileObjectTypePropertyProvider(string name) : base(typeof(FileVersionExplorerObject))
        {
            Name = name;
            DefinitionProvider = this;
            ValueProvider = this;
        }

        public bool ReadOnly { get; set; }
        public IPropertyEditor PropertyEditor { get; set; }

        /// <summary>The file grids' columns the client reads from the file version itself (system name, caption, type).</summary>
        static readonly Tuple<string, string, PropertyDefinition.EDataType>[] s_versionProperties =
        {
            Tuple.Create("EntityIcon", "", PropertyDefinition.EDataType.String),
            Tuple.Create(File.PROP_CLIENT_FILE_NAME, "Name", PropertyDefinition.EDataType.String),
            Tuple.Create(File.PROP_VERSION_NUMBER, "Version", PropertyDefinition.EDataType.Numeric),
            Tuple.Create("CheckInDate", "Checked In", PropertyDefinition.EDataType.Timestamp),
            Tuple.Create("Comment", "Comment", PropertyDefinition.EDataType.String)
        };

        /// <summary>The file properties of the vault (the FILE entity class), and the columns read from the file version that it does not define.</summary>
        public virtual PropertyDefinitionDictionary InitPropertyList()
        {
            m_propertyList = new PropertyDefinitionDictionary();
            Connectivity.Request.Foundation.Requests.GetPropertyDefinitions request =
                new Connectivity.Request.Foundation.Requests.GetPropertyDefinitions(ConnectionManager.Instance.Connection, "FILE");
            RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            foreach (PropertyDefinition def in request.Result)
                m_propertyList.Add(def);
            foreach (Tuple<string, string, PropertyDefinition.EDataType> p in s_versionProperties)
                if (!m_propertyList.ContainsKey(p.Item1))
                    m_propertyList.Add(new PropertyDefinition(0, null, p.Item1, p.Item2, p.Item3));
            return m_propertyList;
        }

        public PropertyDefinitionDictionary LoadDefinitions() { return InitPropertyList(); }

        /// <summary>Values of the file properties of the rows' file versions.</summary>
        public virtual PropertyRetrievalValues GetPropertyValues(Dictionary<FileVersion, IExplorerObject> idToExplorerObjectDict, PropertyRetrievalArguments args)
        {
            Hashtable results = new Hashtable();
            foreach (KeyValuePair<FileVersion, IExplorerObject> pair in idToExplorerObjectDict)
            {
                Hashtable row = new Hashtable();
                foreach (PropertyDefinition def in args.Definitions)
                    row[def.SystemName] = ValueOf(pair.Key, def.SystemName);
                results[pair.Value] = row;
            }
            return PropertyRetrievalValues.FromHashtable(results);
        }

        /// <summary>The value of a property of a file version (null for one not read here).</summary>
        protected virtual object ValueOf(FileVersion version, string systemName)
        {
            if (systemName == "Name" || systemName == File.PROP_CLIENT_FILE_NAME)
                return version.Name;
            if (systemName == File.PROP_VERSION_NUMBER)
                return version.VersionNumber;
            if (systemName == "EntityIcon")
                return System.IO.Path.GetExtension(version.Name).ToLowerInvariant();
            if (systemName == "CheckInDate")
                return version.CreateDate;
            return systemName == "Comment" ? version.Comment : null;
        }

        public PropertyRetrievalValues GetPropertyValues(PropertyRetrievalArguments args)
        {
            Dictionary<FileVersion, IExplorerObject> dict = new Dictionary<FileVersion, IExplorerObject>();
            foreach (IExplorerObject o in args.RetrievalObjects)
            {
                FileVersion v = o.ContainedObject as FileVersion ?? (o.ContainedObject is File ? ((File)o.ContainedObject).FileVersion : null);
                if (v != null && !dict.ContainsKey(v))
                    dict[v] = o;
            }
            return GetPropertyValues(dict, args);
        }

        public void GetPropertyValues(BackgroundWorker worker, PropertyRetrievalArguments args)
        {
            worker.ReportProgress(100, new PropertyRetrievalIncrementalResults(GetPropertyValues(args), args.Definitions));
        }

        public virtual Type GetPersistentGridStateType(string context) { return typeof(FolderViewGridState); }
        public virtual string GetDataTip(IExplorerObject explorerObject, PropertyDefinition propDef, object currentCellValue, string strCurrentValue) { return null; }
        public string GetCellTextOverride(IExplorerObject explorerObject, PropertyDefinition propDef, string strCurrentValue, object currentValue) { return null; }
        public void ModifyCellStyle(IExplorerObject explorerObject, PropertyDefinition propDef, object cellValue, DevExpress.Utils.AppearanceObject appearance) { }
        public void ClearDynamicPropertyValues(IList<IExplorerObject> explorerObjects) { }
        public Image GetPropertyHeaderImage(PropertyDefinition propDef) { return null; }
    }

    /// <summary>A file grid's provider that knows which files are pinned (kept at their version).</summary>
    public class PinnedFileVersionObjectTypePropertyProvider : FileObjectTypePropertyProvider
    {
        public PinnedFileVersionObjectTypePropertyProvider(Dictionary<File, bool> pinnedFiles, bool supportPinning)
            : base("PinnedFiles")
        {
            PinnedFilesHashtable = pinnedFiles ?? new Dictionary<File, bool>();
            SupportPinning = supportPinning;
        }

        public Dictionary<File, bool> PinnedFilesHashtable { get; private set; }
        public bool SupportPinning { get; private set; }

        /// <summary>The file columns and, where pinning is supported, whether each file is pinned.</summary>
        public override PropertyDefinitionDictionary InitPropertyList()
        {
            base.InitPropertyList();
            if (SupportPinning)
                m_propertyList.Add(new PropertyDefinition(0, null, "Pinned{Internal}", "Pinned", PropertyDefinition.EDataType.Boolean));
            return m_propertyList;
        }

        protected override object ValueOf(FileVersion version, string systemName)
        {
            if (systemName != "Pinned{Internal}")
                return base.ValueOf(version, systemName);
            return PinnedFilesHashtable.Any(p => p.Key.Id == version.MasterId && p.Value);
        }
    }

    /// <summary>Shows the properties of a file version in the properties grid.</summary>
    public class FileVerticalGridBoundObject : VerticalGridBoundObject
    {
        public FileVerticalGridBoundObject(FileVersionExplorerObject explorerObject) : base(explorerObject) { }
    }

    /// <summary>Binds file explorer objects to the properties grid.</summary>
    public class FileVerticalGridProvider : IVerticalGridProvider
    {
        public virtual VerticalGridBoundObject GetBoundObject(object explorerObject)
        {
            FileVersionExplorerObject fv = explorerObject as FileVersionExplorerObject;
            return fv == null ? null : new FileVerticalGridBoundObject(fv);
        }

        public IList<WildcardListItem> GetWildcards(IList<VerticalGridBoundObject> typeConverters)
        {
            return new List<WildcardListItem>();
        }
    }
}
