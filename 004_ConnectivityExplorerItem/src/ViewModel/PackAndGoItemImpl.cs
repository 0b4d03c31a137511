/*
 * Supplies the item side of a pack-and-go dialog for one or more selected item revisions: its
 * title, the revisions offered for the user to pick, a settings dialog, and the vault files to
 * package. The constructor wraps each selected revision in a ContextInfo and loads the file,
 * visualization and related-file options from application preferences. ToGetContents must run
 * first, because it records each item's tip iteration and fills m_itemRevisionToContentList with
 * an ordered revision list. OnToGetValueChanged then stores the chosen entry in each ContextInfo.
 * GetDependents reads that choice to fetch the item's associated files, adds their dependencies,
 * project file and visualization files, and filters the result by package type and options.
 */
using System;
using System.Collections.Generic;
using Connectivity.Explorer.Framework;
using System.Windows.Forms;
using Connectivity.Explorer.Document.ViewModel;
using Connectivity.Explorer.Document;
using DocumentServices = Connectivity.Services.Document;
using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
using Autodesk.Connectivity.WebServices;
using FileClassification = Autodesk.Connectivity.WebServices.FileClassification;
using static Autodesk.DataManagement.Client.Framework.Forms.Library;

namespace Connectivity.Explorer.Item.ViewModel
{
    internal class PackAndGoItemImpl : CommonPackAndGo
    {
        /// <summary>
        /// All preference keys below are stored under this one category; the relationship key holds
        /// the PackAndGoFileOptions value as an int.
        /// </summary>
        private const string PREFERENCE_CATEGORY = "PackAndGoMainCategory";
        private const string PREFERENCE_RELATIONSHIP_RADIO = "PackAndGoSettingItemRelationships";        
        private const string PREFERENCE_VISUALIZATION_RADIO = "PackAndGoSettingItemsVisualization"; 
        private const string PREFERENCE_RELATEDFILES_CHECK = "PackAndGoSettingItemsRelatedFiles";                
        /// <summary>
        /// Supplies latest and released revision data; resolved once in the constructor by
        /// GetItemDataMgr.
        /// </summary>
        private ItemDataMgr m_itemDataMgr;
        /// <summary>
        /// One entry per selected revision, in the order the caller passed them; entry 0 is the one
        /// used by the single-selection paths.
        /// </summary>
        private List<ContextInfo> m_contextInfoes = new List<ContextInfo>();
        /// <summary>
        /// Ordered revision choices per item, keyed by the ContextInfo instance itself, because
        /// ContextInfo does not override equality; rebuilt for each item on every ToGetContents
        /// call.
        /// </summary>
        private Dictionary<ContextInfo, List<BOMEffectiveRevision>> m_itemRevisionToContentList = new Dictionary<ContextInfo, List<BOMEffectiveRevision>>();

        public PackAndGoItemImpl( List<ItemRevisionExplorerObject> itemRevisionList )
        {
            foreach (ItemRevisionExplorerObject itemRev in itemRevisionList)
            {
                ContextInfo contextInfo = new ContextInfo();
                contextInfo.itemRevision = itemRev;
                contextInfo.tipRevItemIterationId = 0;
                contextInfo.bomEffectiveRevision = null;
                m_contextInfoes.Add(contextInfo);
            }
            // Defaults are assigned before the preference reads below because each preference
            // getter falls back to the current property value; with nothing stored, LinkedFiles,
            // Include and false remain in effect.
            FileOptions = PackAndGoFileOptions.LinkedFiles;
            VisualizationOptions = PackAndGoVisualizationOptions.Include;
            IncludeRelatedFiles = false;
            base.PackedObjectType = Connectivity.Explorer.Document.ViewModel.PackedObjectType.Item;
            // With exactly one revision the flag is false, and DisplayTitle, DefaultPackageName,
            // ToGetContents and OnToGetValueChanged then work on m_contextInfoes[0] alone.
            base.IsMultiSelected = m_contextInfoes.Count > 1;
            // Enum.ToObject converts any stored int, including one that matches no named member,
            // so the option can hold a value that FilterList handles only through its final
            // fallbacks.
            FileOptions = (PackAndGoFileOptions)Enum.ToObject(typeof(PackAndGoFileOptions), GetPreferenceFileOption());
            VisualizationOptions = (PackAndGoVisualizationOptions)Enum.ToObject(typeof(PackAndGoVisualizationOptions), GetPreferenceVisualization());
            IncludeRelatedFiles = GetIncludeRelatedFiles();
            // Must run after the options are loaded only by convention; nothing here depends on
            // them, but ToGetContents needs this manager to be set.
            m_itemDataMgr = GetItemDataMgr();
        }

        private PackAndGoVisualizationOptions VisualizationOptions { get; set; }

        /// <summary>
        /// Per-item state. bomEffectiveRevision stays null until OnToGetValueChanged picks a
        /// revision.
        /// </summary>
        public class ContextInfo
        {
            public ItemRevisionExplorerObject itemRevision;
            /// <summary>
            /// Zero until ToGetContents stores the tip iteration; GetDependents compares it with
            /// the chosen revision to decide between the latest and historical BOM.
            /// </summary>
            public long tipRevItemIterationId;
            /// <summary>
            /// Read without a null check in GetDependents, so OnToGetValueChanged must have run for
            /// every item before dependents are requested.
            /// </summary>
            public BOMEffectiveRevision bomEffectiveRevision;
        }

        #region CommonPackAndGo override methods

        /// <summary>
        /// Builds a pack-and-go context from the file's name and class name, then asks the request
        /// wrapper for the project file that goes with it; GetDependents uses the result to add
        /// that project file to the package.
        /// </summary>
        public override DocumentServices.File GetProjectForFile(DocumentServices.File file)
        {
            Connectivity.Request.Document.Currency.ExtensionHandler.PackAndGoContext context = RequestWrapper.GetPackAndGoContextRequestWrapper(file.Name, file.FileVersion.FileClass.ToString());
            return RequestWrapper.GetProjectForFileRequestWrapper(context, file);
        }

        public override string DisplayTitle
        {
            get
            {
                // Several items share one generic title; a single item puts its own name into the
                // title format.
                if (base.IsMultiSelected)
                    return string.Format(Resource.IDS_PACK_ITEM_TITLE, Resource.IDS_UPDATEITEMS_WIZARD_SECOND_TITLE);
                else
                    return string.Format(Resource.IDS_PACK_ITEM_TITLE, m_contextInfoes[0].itemRevision.Name);
            }
        }

        public override string ToGetText
        {
            get
            {
                return Resource.IDS_PACK_ITEM_TO_GET_TEXT;
            }
        }

        public override string DefaultPackageName
        {
            get
            {
                // Multiple items keep the base class default name, because no single item name
                // fits them all.
                if (base.IsMultiSelected)
                    return base.DefaultPackageName;
                else
                {
                    ItemRevisionExplorerObject itemRevision = m_contextInfoes[0].itemRevision;
                    return itemRevision.Name;
                }
            }
        }

        public override bool IsSettingsButtonVisible
        {
            get { return true; }
        }

        public override bool IsIncludeDependentsButtonVisible
        {
            get { return false; }
        }

        protected override bool GetRevisionSupported()
        {
            return false;
        }

        /// <summary>
        /// Builds the revision strings for the revision picker and, as a side effect, fills
        /// tipRevItemIterationId and m_itemRevisionToContentList for every item, which
        /// OnToGetValueChanged and GetDependents rely on. A single item gets one line per entry in
        /// its ordered list. Several items get one shared line when all their labels agree,
        /// ignoring case, and otherwise the base class contents.
        /// </summary>
        public override List<string> ToGetContents()
        {
            List<string> toGetContents = new List<string>();
            string lastToGetContent = null;
            bool bSame = true;
            foreach (ContextInfo contextInfo in m_contextInfoes)
            {
                ItemRevision itemRevision = contextInfo.itemRevision.ItemRevision;
                // The tip is looked up through m_itemDataMgr, while the effective iteration below
                // is looked up through the ItemDataMgr singleton.
                ItemRevision tipRev = m_itemDataMgr.GetLatestRev(itemRevision);
                contextInfo.tipRevItemIterationId = tipRev.IterationID;
                // Zero means no released revision is effective today; see
                // GetEffectiveItemIterationId.
                long effectiveRevItemIterationId = GetEffectiveItemIterationId(contextInfo.itemRevision.ItemRevision);
                EffectiveRevisionCollection releasedRevisions = m_itemDataMgr.GetReleasedRevisionsByItemMasterId(itemRevision.MasterID);
                // Runs for every item, even after the labels stop matching in multi-selection, so
                // each item still has a list for OnToGetValueChanged to pick from.
                ReorderItemRevisionList(contextInfo, effectiveRevItemIterationId, releasedRevisions, tipRev);
                if (base.IsMultiSelected == false)
                {
                    // Entry indexes here line up with the picker indexes that OnToGetValueChanged
                    // later receives.
                    List<BOMEffectiveRevision> itemRevisionList = m_itemRevisionToContentList[contextInfo];
                    for (int i = 0; i < itemRevisionList.Count; i++)
                    {
                        BOMEffectiveRevision bomEffectiveRevision = itemRevisionList[i];
                        // Entry 0 is always the tip built by ReorderItemRevisionList, so it always
                        // gets the latest suffix. If the effective iteration is also the tip, that
                        // iteration appears again at index 1 and gets the effective suffix.
                        if (i == 0 && bomEffectiveRevision.ItemIterationId == tipRev.IterationID)
                        {
                            toGetContents.Add(Resource.IDS_PACK_ITEM_REVISION_KEYWORD + bomEffectiveRevision.RevisionDisplay
                                        + Resource.IDS_PACK_ITEM_REVISION_LATEST);
                        }
                        else if (bomEffectiveRevision.ItemIterationId == effectiveRevItemIterationId)
                        {
                            toGetContents.Add(Resource.IDS_PACK_ITEM_REVISION_KEYWORD + bomEffectiveRevision.RevisionDisplay
                                        + Resource.IDS_PACK_ITEM_REVISION_EFFECTIVE);
                        }
                        else
                        {
                            toGetContents.Add(Resource.IDS_PACK_ITEM_REVISION_KEYWORD + bomEffectiveRevision.RevisionDisplay);
                        }
                    }
                    // In single selection, list building ends here; the shared-label logic below
                    // applies only to several items.
                    continue;
                }

                // Once one label differs, later items skip labeling; their revision lists were
                // already built above.
                if (bSame){
                    string toGetContent = string.Empty;
                    // In multi-selection, the label describes the revision each item was selected
                    // at, not a picked entry. Example: an item selected at its tip revision B gets
                    // keyword + B + latest suffix.
                    if (itemRevision.IterationID == tipRev.IterationID)
                    {
                        toGetContent = Resource.IDS_PACK_ITEM_REVISION_KEYWORD + itemRevision.Revision
                                        + Resource.IDS_PACK_ITEM_REVISION_LATEST;
                    }
                    else if (itemRevision.IterationID == effectiveRevItemIterationId)
                    {
                        toGetContent = Resource.IDS_PACK_ITEM_REVISION_KEYWORD + itemRevision.Revision
                                        + Resource.IDS_PACK_ITEM_REVISION_EFFECTIVE;
                    }
                    else
                    {
                        toGetContent = Resource.IDS_PACK_ITEM_REVISION_KEYWORD + itemRevision.Revision;
                    }
                    if (lastToGetContent == null)
                    {
                        lastToGetContent = toGetContent;
                    }
                    else if (String.Compare(lastToGetContent, toGetContent, true) != 0)
                    {
                        // Replaces whatever was collected so far with the base class contents;
                        // bSame then stops further comparisons and keeps the final append below
                        // from running.
                        toGetContents = base.ToGetContents();
                        bSame = false;
                    }
                }
            }
            if (bSame)
            {
                // Stays null and adds nothing when there are no items, leaving an empty list.
                if (!string.IsNullOrEmpty(lastToGetContent))
                {
                    toGetContents.Add(lastToGetContent);
                }
            }
            return toGetContents;
        }

        /// <summary>
        /// Gathers the files to package for each item's chosen revision. Each item's node map is
        /// keyed by file master id, so the same file appears once per item at its highest version.
        /// Nodes from all items build up in unfilteredList, which is filtered again after each item
        /// into filteredList without duplicates. projectFileOpNodes receives any project file nodes
        /// that were added.
        /// </summary>
        public override void GetDependents(
            bool getLatest,
            bool releasedBiased,
            bool isRevisionSupported,
            RelationshipConfiguration relationshipConfig,
            out List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> unfilteredList,
            out List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> filteredList,
            out List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> projectFileOpNodes)
        {
            projectFileOpNodes = new List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode>();
            // Visualization files are gathered for DWF and DWFX packages, where FilterList keeps
            // only those, and when all files are requested.
            bool includeVisualizationFolder =
                 (base.PackageType == PackageEnum.PackAndGoPackageTypeDWF ||
                base.PackageType == PackageEnum.PackAndGoPackageTypeDWFX ||
                FileOptions == PackAndGoFileOptions.AllFiles);
            unfilteredList = new List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode>();
            filteredList = new List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode>();

            foreach (ContextInfo contextInfo in m_contextInfoes)
            {
                // The historical BOM is the default; only a chosen entry whose iteration equals
                // the tip switches to the latest BOM. The tip entry's EffectiveDate is the time
                // ReorderItemRevisionList ran.
                Connectivity.Services.Item.BOMLinkAndRevisions.BOMType bomType = Connectivity.Services.Item.BOMLinkAndRevisions.BOMType.History;
                if (contextInfo.bomEffectiveRevision != null && contextInfo.bomEffectiveRevision.ItemIterationId == contextInfo.tipRevItemIterationId)
                {
                    bomType = Connectivity.Services.Item.BOMLinkAndRevisions.BOMType.Latest;
                }
                //selected by user
                List<Connectivity.Services.Item.ItemPackAndGoInfo> fileList = ItemServices.Instance.GetItemPackAndGoInfo(
                    ConnectionManager.Instance.Connection,
                    contextInfo.bomEffectiveRevision.ItemIterationId,
                    bomType,
                    contextInfo.bomEffectiveRevision.EffectiveDate,
                    includeVisualizationFolder);
                // When several entries are project files, the last one in the list is used.
                ItemPackAndGoInfo projectFile = null;
                if (fileList != null)
                {
                    // Keyed by child file version id, so a dependency reached from several
                    // associated files is kept once.
                    Dictionary<long, DocumentServices.FileVersion> dependentList = new Dictionary<long, DocumentServices.FileVersion>();
                    // Holds the iteration id of every associated file, in list order, for the
                    // single path lookup below.
                    long[] dependentFileIds = new long[fileList.Count];
                    int dependentIndex = 0;
                    foreach (Connectivity.Services.Item.ItemPackAndGoInfo fileInfo in fileList)
                    {
                        dependentFileIds[dependentIndex] = fileInfo.FileIterationId;
                        dependentIndex++;
                        if (fileInfo.Type == ItemPackAndGoInfoAssociationType.ProjectFile)
                        {
                            projectFile = fileInfo;
                        }
                        DocumentServices.File file = DocumentServices.DocServices.Instance.GetFileByVersionId(ConnectionManager.Instance.Connection, fileInfo.FileIterationId);
                        // Design documents always contribute their dependencies; other file
                        // classes contribute them only when related files are included.
                        if (file.FileVersion.FileClass == FileClassification.DesignDocument || IncludeRelatedFiles)
                        {
                            List<DocumentServices.FileVersion.Dependency> dependentList2 = RequestWrapper.GetChildDependenciesRequestWrapper(file.FileVersion, false, getLatest, HiddenFilesVisibility.Setting, false);
                            foreach (DocumentServices.FileVersion.Dependency dependency in dependentList2)
                            {
                                // Keeps only direct children of this file version.
                                if (dependency.Parent.Id == file.FileVersion.Id)
                                {
                                    // Without related files, only design substitutes are kept.
                                    // With related files, every direct child is kept.
                                    if (dependency.Child.FileClass == FileClassification.DesignSubstitute || IncludeRelatedFiles)
                                    {
                                        dependentList[dependency.Child.Id] = dependency.Child;
                                    }
                                }
                            }
                        }
                    }
                    // Maps a file master id to the node already created for this item, so each
                    // master gets one node and later finds can only raise its version.
                    Dictionary<long, Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> addedList = new Dictionary<long, Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode>();

                    if (dependentFileIds.Length > 0)
                    {
                        List<DocumentServices.FilePath> filePaths = DocumentServices.DocServices.Instance.GetFilePathsByFileIds(ConnectionManager.Instance.Connection, dependentFileIds);
                        foreach (DocumentServices.FilePath filePath in filePaths)
                        {
                            // Two iterations of one master both found here collapse into a single
                            // node that holds the higher version number.
                            if (addedList.ContainsKey(filePath.File.MasterId))
                            {
                                Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode = addedList[filePath.File.MasterId];
                                if (filePath.File.FileVersion.VersionNumber > opNode.FileVersion.VersionNumber)
                                {
                                    opNode.FileVersion = filePath.File.FileVersion;
                                }
                            }
                            else
                            {
                                // The package path is the folder's full name, a forward slash,
                                // then the file name.
                                Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode = new Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode(filePath.File.FileVersion, filePath.Folder.FullName + System.IO.Path.AltDirectorySeparatorChar + filePath.File.Name);
                                unfilteredList.Add(opNode);
                                addedList[filePath.File.MasterId] = opNode;
                            }
                        }
                    }

                    if (projectFile != null)
                    {
                        DocumentServices.File file = DocumentServices.DocServices.Instance.GetFileByVersionId(ConnectionManager.Instance.Connection, projectFile.FileIterationId);
                        DocumentServices.File projectFileExplorerObject = GetProjectForFile(file);
                        // Added only when the project file is not already among the item's files;
                        // its path uses the first parent folder returned.
                        if (projectFileExplorerObject != null && !addedList.ContainsKey(projectFileExplorerObject.MasterId))
                        {
                            Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode = new Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode(projectFileExplorerObject.FileVersion, projectFileExplorerObject.ParentFolders(ConnectionManager.Instance.Connection)[0].FullName + System.IO.Path.AltDirectorySeparatorChar + projectFileExplorerObject.Name);
                            unfilteredList.Add(opNode);
                            // Skipped when an equal node is already in the list.
                            if (projectFileOpNodes.Contains(opNode) == false)
                                projectFileOpNodes.Add(opNode);
                            addedList[projectFileExplorerObject.MasterId] = opNode;
                        }
                    }
                    if (dependentList != null)
                    {
                        List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> removeProjectList = new List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode>();
                        foreach (DocumentServices.FileVersion file in dependentList.Values)
                        {
                            // A dependency that is not yet present becomes a new node under its
                            // first parent folder. One that is present only raises the existing
                            // node's version when the newer number is higher.
                            if (!addedList.ContainsKey(file.File.MasterId))
                            {
                                Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode = new Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode(file, file.File.ParentFolders(ConnectionManager.Instance.Connection)[0].FullName + System.IO.Path.AltDirectorySeparatorChar + file.File.Name);
                                unfilteredList.Add(opNode);
                                addedList[file.File.MasterId] = opNode;
                            }
                            else
                            {
                                Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode = addedList[file.File.MasterId];
                                if (file.File.FileVersion.VersionNumber > opNode.FileVersion.VersionNumber)
                                {
                                    opNode.FileVersion = file.File.FileVersion;
                                }
                            }

                            // Visualization children are looked up for each dependency, not for
                            // the associated files themselves, and use the virtual path the
                            // request returns.
                            if (includeVisualizationFolder)
                            {
                                List<DocumentServices.FileVersion.Path> vaultPaths = RequestWrapper.GetChildPathsRequestWrapper(file, false, getLatest,
                                    DocumentServices.File.Attributes.Visualization, false);
                                foreach (DocumentServices.FileVersion.Path vaultPath in vaultPaths)
                                {
                                    if (addedList.ContainsKey(vaultPath.File.MasterId))
                                    {
                                        Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode = addedList[vaultPath.File.MasterId];
                                        if (vaultPath.FileVersion.VersionNumber > opNode.FileVersion.VersionNumber)
                                        {
                                            opNode.FileVersion = vaultPath.FileVersion;
                                        }
                                    }
                                    else
                                    {
                                        Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode = new Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode(vaultPath.FileVersion, vaultPath.VirtualPath);
                                        unfilteredList.Add(opNode);
                                        addedList[vaultPath.File.MasterId] = opNode;
                                    }
                                }
                            }
                        }
                    }
                }
                // Filters the whole accumulated list on every item pass, so nodes from earlier
                // items come back again; the Contains check keeps filteredList free of repeats.
                List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> filteredNodes = FilterList(unfilteredList);
                if (filteredNodes != null)
                {
                    foreach (Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode filteredNode in filteredNodes)
                    {
                        if (filteredList.Contains(filteredNode) == false)
                            filteredList.Add(filteredNode);
                    }
                }
                // Set inside the loop, so it is assigned once per item with the same value, and
                // never when there are no items.
                base.CurrentRelationshipConfig = relationshipConfig;
            }
        }

        /// <summary>
        /// Binds the delegate to this instance, so the settings dialog writes options back into
        /// this object.
        /// </summary>
        public override SettingsButtonClickedDelegate GetSettingsButtonClickedMethod()
        {
            return new SettingsButtonClickedDelegate(SettingsButtonClicked);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Chooses which nodes to package. A DWF package keeps only visualization-class files with
        /// a .dwf extension, and a DWFX package only those with .dwfx. Otherwise, all files or an
        /// Include setting returns the same list instance. Exclude drops visualization-class files.
        /// Only keeps files of that class or with a visualization extension. Example: a
        /// LinkedFiles, Exclude, non-DWF package keeps a design document and drops a
        /// DesignVisualization file.
        /// </summary>
        private List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> FilterList(List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> opNodeList)
        {
            List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode> toReturn = new List<Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode>();
            if (base.PackageType == PackageEnum.PackAndGoPackageTypeDWF)
            {
                foreach (Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode in opNodeList)
                {
                    if (opNode.FileVersion.FileClass == FileClassification.DesignVisualization && Connectivity.Common.Utils.Path.HasExtension(opNode.FileVersion.Name, ".dwf"))
                        toReturn.Add(opNode);
                }
            }
            else if (base.PackageType == PackageEnum.PackAndGoPackageTypeDWFX)
            {
                foreach (Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode in opNodeList)
                {
                    if (opNode.FileVersion.FileClass == FileClassification.DesignVisualization && Connectivity.Common.Utils.Path.HasExtension(opNode.FileVersion.Name, ".dwfx"))
                        toReturn.Add(opNode);
                }
            }
            else
            {
                // Returns the caller's list itself rather than a copy.
                if (FileOptions == PackAndGoFileOptions.AllFiles || VisualizationOptions == PackAndGoVisualizationOptions.Include)
                    toReturn = opNodeList;
                else
                {
                    if (VisualizationOptions == PackAndGoVisualizationOptions.Exclude)
                    {
                        foreach (Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode in opNodeList)
                        {
                            if (opNode.FileVersion.FileClass != FileClassification.DesignVisualization)
                                toReturn.Add(opNode);
                        }
                    }
                    else if (VisualizationOptions == PackAndGoVisualizationOptions.Only)
                    {
                        foreach (Connectivity.Request.Document.Currency.ExtensionHandler.PluginOperationNode opNode in opNodeList)
                        {
                            if (opNode.FileVersion.FileClass == FileClassification.DesignVisualization || Connectivity.Common.Utilities.CheckForVisualizationFileExtension(opNode.FileVersion.Name))
                                toReturn.Add(opNode);
                        }
                    }
                    else
                    { toReturn = opNodeList; }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Shows the item settings dialog and tells it whether the package is DWF or DWFX; OK
        /// stores and applies the chosen values, and any other result only leaves the refreshed
        /// values in place.
        /// </summary>
        private DialogResult SettingsButtonClicked()
        {
            PackAndGoItemSettingsDialog dialog = new PackAndGoItemSettingsDialog(
                base.PackageType == PackageEnum.PackAndGoPackageTypeDWF || base.PackageType == PackageEnum.PackAndGoPackageTypeDWFX);

            // Options are reloaded from preferences before the dialog opens, so it shows stored
            // values, with the current ones as fallback.
            FileOptions = (PackAndGoFileOptions)Enum.ToObject(typeof(PackAndGoFileOptions), GetPreferenceFileOption());
            VisualizationOptions = (PackAndGoVisualizationOptions)Enum.ToObject(typeof(PackAndGoVisualizationOptions), GetPreferenceVisualization());
            IncludeRelatedFiles = GetIncludeRelatedFiles();

            dialog.FileOption = FileOptions;
            dialog.VisualizationOption = VisualizationOptions;
            dialog.IncludeRelatedFiles = IncludeRelatedFiles;
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                SetSettingPreferences((int)dialog.FileOption, (int)dialog.VisualizationOption, dialog.IncludeRelatedFiles);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Returns a delegate that the picker calls with the selected index; it must be called
        /// before GetDependents so each item has a chosen revision.
        /// </summary>
        public override ToGetValueChangedDelegate GetToGetValueChangedMethod()
        {
            return new ToGetValueChangedDelegate(this.OnToGetValueChanged);
        }

        /// <summary>
        /// Stores the chosen entry from m_itemRevisionToContentList in each ContextInfo. In single
        /// selection the index addresses the list built by ToGetContents. In multi-selection the
        /// index is ignored.
        /// </summary>
        private void OnToGetValueChanged(int selectedIndex)
        {
            if (!base.IsMultiSelected)
            {
                // No selection, -1, maps to entry 0, the tip revision.
                if (selectedIndex == -1)
                    selectedIndex = 0;
                ContextInfo contextInfo = m_contextInfoes[0];
                List<BOMEffectiveRevision> itemRevList = m_itemRevisionToContentList[contextInfo];
                contextInfo.bomEffectiveRevision = itemRevList[selectedIndex];
                return;
            }

            // In multi-selection there is no per-item choice. Each item uses the entry whose
            // iteration matches the revision that was selected. If none matches, it uses entry 0,
            // the tip, as a single selection does when nothing is chosen.
            foreach (KeyValuePair<ContextInfo, List<BOMEffectiveRevision>> keyVal in m_itemRevisionToContentList)
            {
                List<BOMEffectiveRevision> bomRevList = keyVal.Value;
                ContextInfo contextInfo = keyVal.Key;
                // Entry 0 is the tip in every list, so it stays chosen when no entry matches the
                // selected iteration.
                contextInfo.bomEffectiveRevision = bomRevList[0];
                foreach (BOMEffectiveRevision bomRevision in bomRevList)
                {
                    if (bomRevision.ItemIterationId == contextInfo.itemRevision.ItemRevision.IterationID)
                    {
                        contextInfo.bomEffectiveRevision = bomRevision;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the data model of the current explorer view when that view provides one of type
        /// ItemDataMgr, and otherwise falls back to the ItemDataMgr singleton, so the result is
        /// never null when Instance is set.
        /// </summary>
        private ItemDataMgr GetItemDataMgr()
        {
            ItemDataMgr dataMgr = null;

            // The as cast gives null when the view control is not a data provider, and the check
            // below skips the model lookup in that case.
            IExplorerDataProvider dataProvider = ExplorerApp.Application.ExplorerForm.ViewControl as IExplorerDataProvider;

            IExplorerDataModel dataModel = null;
            if (dataProvider != null) //if view control is an explorer data provider
            {
                dataModel = dataProvider.DataModel(typeof(Connectivity.Explorer.Item.ItemDataMgr));
                dataMgr = dataModel as ItemDataMgr;
            }

            if (dataMgr == null)
            {
                dataMgr = ItemDataMgr.Instance;
            }
            return dataMgr;
        }

        /// <summary>
        /// Rebuilds the item's choices as the tip first, then today's effective revision if it is
        /// found, then the remaining released revisions in collection order. Example: tip C at
        /// iteration 30, released A at 10 and B at 20, with B effective today, gives C(30), B(20),
        /// A(10).
        /// </summary>
        private void ReorderItemRevisionList(ContextInfo contextInfo, long effectiveRevItemIterationId, EffectiveRevisionCollection releasedRevisions, ItemRevision tipItemRev)
        {
            List<BOMEffectiveRevision> currentItemRevisionList = new List<BOMEffectiveRevision>();
            // Registers the new list before filling it, replacing any list from an earlier
            // ToGetContents call.
            m_itemRevisionToContentList[contextInfo] = currentItemRevisionList;
            BOMEffectiveRevision itemRev = new BOMEffectiveRevision();
            itemRev.ItemIterationId = tipItemRev.IterationID;
            itemRev.RevisionDisplay = tipItemRev.Revision;
            // The tip entry carries the current time as its effective date, which GetDependents
            // passes on with the latest BOM request.
            itemRev.EffectiveDate = DateTime.Now;
            currentItemRevisionList.Add(itemRev);

            // With no released revisions the tip is the only choice.
            if (releasedRevisions == null || releasedRevisions.EffectiveRevisions == null || releasedRevisions.EffectiveRevisions.Count == 0)
                return;

            // Finds nothing when effectiveRevItemIterationId is 0 or absent from the collection,
            // so the second slot then holds the first remaining released revision.
            itemRev = GetEffectiveRevision(effectiveRevItemIterationId, releasedRevisions.EffectiveRevisions);
            if (itemRev != null)
                currentItemRevisionList.Add(itemRev);
            // Skips the effective and tip iterations so the entries already placed at the front
            // are not added twice by this loop.
            for (int i = 0; i < releasedRevisions.EffectiveRevisions.Count; i++)
            {
                itemRev = releasedRevisions.EffectiveRevisions[i];
                if (itemRev.ItemIterationId == effectiveRevItemIterationId)
                    continue;
                else if (itemRev.ItemIterationId == tipItemRev.IterationID)
                    continue;
                currentItemRevisionList.Add(itemRev);
            }
        }

        /// <summary>
        /// Returns the iteration of the first released revision whose effective date falls on
        /// today's local date, provided the collection reports its current revision as effective.
        /// Otherwise it returns 0, which ToGetContents and ReorderItemRevisionList treat as
        /// matching no entry.
        /// </summary>
        private long GetEffectiveItemIterationId(ItemRevision itemRevision)
        {
            EffectiveRevisionCollection releasedRevisions = ItemDataMgr.Instance.GetReleasedRevisionsByItemMasterId(itemRevision.MasterID);
            if (releasedRevisions.CurrentRevisionEffective)
            {
                foreach (BOMEffectiveRevision itemRev in releasedRevisions.EffectiveRevisions)
                {
                    // Only the date parts are compared, so any time of day today counts as a
                    // match.
                    if (itemRev.EffectiveDate.Date == DateTime.Now.Date)//effective now(today)
                    {
                        return itemRev.ItemIterationId;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Linear search that returns the first revision with the given iteration, or null when
        /// none has it.
        /// </summary>
        private BOMEffectiveRevision GetEffectiveRevision(long effectiveRevItemIterationId, List<BOMEffectiveRevision> effectiveRevList)
        {
            foreach (BOMEffectiveRevision effectiveRevision in effectiveRevList)
            {
                if (effectiveRevision.ItemIterationId == effectiveRevItemIterationId)
                    return effectiveRevision;
            }
            return null;
        }

        /// <summary>
        /// Applies and stores all three settings; only the settings dialog's OK path calls this.
        /// </summary>
        private void SetSettingPreferences(int fileOptions, int visualizationOptions, bool includeRelated)
        {
            SetSettingPreferences(fileOptions, visualizationOptions);
            IncludeRelatedFiles = includeRelated;
            ApplicationPreferences.Set(PREFERENCE_CATEGORY, PREFERENCE_RELATEDFILES_CHECK, includeRelated);
        }

        /// <summary>
        /// Converts the ints to the option enums and stores both values under the shared category,
        /// so the constructor and the next dialog read them back.
        /// </summary>
        private void SetSettingPreferences(int fileOptions, int visualizationOptions)
        {
            FileOptions = (PackAndGoFileOptions)Enum.ToObject(typeof(PackAndGoFileOptions), fileOptions);
            VisualizationOptions = (PackAndGoVisualizationOptions)Enum.ToObject(typeof(PackAndGoVisualizationOptions), visualizationOptions);
            ApplicationPreferences.Set(PREFERENCE_CATEGORY, PREFERENCE_RELATIONSHIP_RADIO, fileOptions);
            ApplicationPreferences.Set(PREFERENCE_CATEGORY, PREFERENCE_VISUALIZATION_RADIO, visualizationOptions);
        }

        /// <summary>
        /// Falls back to the current FileOptions value when no preference is stored.
        /// </summary>
        private int GetPreferenceFileOption()
        {
            return ApplicationPreferences.Get(PREFERENCE_CATEGORY, PREFERENCE_RELATIONSHIP_RADIO, (int)FileOptions);
        }

        /// <summary>
        /// Falls back to the current VisualizationOptions value when no preference is stored.
        /// </summary>
        private int GetPreferenceVisualization()
        {
            return ApplicationPreferences.Get(PREFERENCE_CATEGORY, PREFERENCE_VISUALIZATION_RADIO, (int)VisualizationOptions);
        }

        /// <summary>
        /// Falls back to the current IncludeRelatedFiles value when no preference is stored.
        /// </summary>
        private bool GetIncludeRelatedFiles()
        {
            return ApplicationPreferences.Get(PREFERENCE_CATEGORY, PREFERENCE_RELATEDFILES_CHECK, IncludeRelatedFiles);
        }

        /// <summary>
        /// Drives whether visualization folders are collected in GetDependents and how FilterList
        /// treats non-DWF packages.
        /// </summary>
        private PackAndGoFileOptions FileOptions { get; set; }

        /// <summary>
        /// When true, GetDependents collects dependencies of every associated file and keeps every
        /// direct child, not only design substitutes.
        /// </summary>
        private bool IncludeRelatedFiles { get; set; }
    }
}
