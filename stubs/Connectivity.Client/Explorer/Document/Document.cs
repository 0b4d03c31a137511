// Stands in for the explorer's document add-in (Connectivity.Explorer.Document), the parts the item
// add-in reaches: file explorer objects, file grids and their property providers, custom entities,
// the items/change-orders enablement switch, search dialogs, shared images and strings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    /// <summary>The document add-in's strings the item add-in uses.</summary>
    public static class Resource
    {
        public static string newCustomEntityCaption { get { return "New {0}"; } }
        public static string editError { get { return "The edit failed."; } }
        public static string requiredFileNotDownloaded { get { return "A required file was not downloaded: {0}"; } }
    }

    /// <summary>A file (master with a version) in a grid or tree.</summary>
    public class FileExplorerObject : IExplorerObject
    {
        public FileExplorerObject(File file) { File = file; }
        public File File { get; private set; }
        public string Name { get { return File.Name; } }
        public object ContainedObject { get { return File; } }
        public void RefreshState() { }
        public ImageInfo GetImage() { return new ImageInfo(Name, DocumentImages.GetImage(DocumentImages.ImageIds16.File)); }
        public override bool Equals(object obj) { FileExplorerObject o = obj as FileExplorerObject; return o != null && o.File.Id == File.Id; }
        public override int GetHashCode() { return File.Id.GetHashCode(); }
        public override string ToString() { return Name; }
    }

    /// <summary>A file version in a grid.</summary>
    public class FileVersionExplorerObject : IExplorerObject
    {
        public FileVersionExplorerObject(FileVersion fileVersion) { FileVersion = fileVersion; }
        public FileVersion FileVersion { get; private set; }
        public string Name { get { return FileVersion.Name; } }
        public object ContainedObject { get { return FileVersion; } }
        public void RefreshState() { }
        public ImageInfo GetImage() { return new ImageInfo(Name, DocumentImages.GetImage(DocumentImages.ImageIds16.File)); }
        public override bool Equals(object obj) { FileVersionExplorerObject o = obj as FileVersionExplorerObject; return o != null && o.FileVersion.Id == FileVersion.Id; }
        public override int GetHashCode() { return FileVersion.Id.GetHashCode(); }
        public override string ToString() { return Name; }
    }

    /// <summary>A kind of custom object the vault holds (its own tree node, objects and icon).</summary>
    public class CustomEntitySubtype
    {
        public CustomEntitySubtype(string systemName, string displayName) { SystemName = systemName; DisplayName = displayName; }
        public string SystemName { get; private set; }
        public string DisplayName { get; private set; }
        public Image GetImage(int width, int height) { return new Bitmap(width, height); }
    }

    /// <summary>A custom object (an instance of a custom entity subtype).</summary>
    public class CustomEntityExplorerObject : IExplorerObject
    {
        public CustomEntityExplorerObject(CustomEntitySubtype subtype, string name) { CustomEntitySubtype = subtype; Name = name; }
        public CustomEntitySubtype CustomEntitySubtype { get; private set; }
        public string Name { get; private set; }
        public object ContainedObject { get { return null; } }
        public void RefreshState() { }
        public ImageInfo GetImage() { return new ImageInfo(Name, CustomEntitySubtype.GetImage(16, 16)); }
    }

    /// <summary>The tree node listing the custom objects of one subtype.</summary>
    public class CustomEntityMaster : IExplorerTreenode
    {
        public CustomEntityMaster(CustomEntitySubtype subtype) { CustomEntitySubtype = subtype; }
        public CustomEntitySubtype CustomEntitySubtype { get; private set; }
        public string Name { get { return CustomEntitySubtype.SystemName; } }
        public string DisplayName { get { return CustomEntitySubtype.DisplayName; } }
        public bool HasChildren { get { return false; } }
        public bool SortChildren { get { return true; } }
        public string HelpContext { get { return "Custom Objects"; } }
        public object ContainedObject { get { return null; } }
        public void RefreshState() { }
        public IExplorerTreenode GetParent() { return VaultExplorerAppBase.Instance.ActiveVault; }
        public ArrayList GetChildHierarchy() { return null; }
        public ArrayList GetChildren() { return null; }
        public ArrayList GetContainedObjects() { return null; }
        public ImageInfo GetImage() { return new ImageInfo(DisplayName, CustomEntitySubtype.GetImage(16, 16)); }
    }

    /// <summary>Deletes the selected custom objects.</summary>
    public class DeleteCustomEntityCommand : ExplorerCommand
    {
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = context.CurrentSelectionSet != null && context.CurrentSelectionSet.Objects.Count > 0
                && context.CurrentSelectionSet.Objects.All(o => o is CustomEntityExplorerObject);
        }
    }

    /// <summary>Deletes a custom object subtype's objects (from its tree node).</summary>
    public class DeleteCustomEntityMasterCommand : ExplorerCommand
    {
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = context.CurrentSelectionSet != null && context.CurrentSelectionSet.GetSingleSelection() is CustomEntityMaster;
        }
    }

    /// <summary>Whether items and change orders are turned on in the vault.</summary>
    public class ItemCOUIEnablement
    {
        public bool ItemEnabled { get; set; }
        public bool COEnabled { get; set; }
        public bool AllowItemOverride { get; set; }
        public bool AllowCOOverride { get; set; }

        public override bool Equals(object obj)
        {
            ItemCOUIEnablement o = obj as ItemCOUIEnablement;
            return o != null && o.ItemEnabled == ItemEnabled && o.COEnabled == COEnabled
                && o.AllowItemOverride == AllowItemOverride && o.AllowCOOverride == AllowCOOverride;
        }

        public override int GetHashCode() { return (ItemEnabled ? 1 : 0) | (COEnabled ? 2 : 0) | (AllowItemOverride ? 4 : 0) | (AllowCOOverride ? 8 : 0); }
    }

    /// <summary>The items/change-orders switch as last read from the server.</summary>
    public class ItemCOUIEnablementCache
    {
        public static readonly ItemCOUIEnablementCache Instance = new ItemCOUIEnablementCache();

        public ItemCOUIEnablementCache() { ItemCOUIEnablement = new ItemCOUIEnablement { ItemEnabled = true, COEnabled = true }; }

        /// <summary>Reads the switch from the server (the add-in that owns it sets this).</summary>
        public Action<bool> RefreshCache { get; set; }
        public ItemCOUIEnablement ItemCOUIEnablement { get; set; }
        public bool ItemEnabled { get { return ItemCOUIEnablement != null && ItemCOUIEnablement.ItemEnabled; } }
        public bool COEnabled { get { return ItemCOUIEnablement != null && ItemCOUIEnablement.COEnabled; } }

        /// <summary>Takes the switch as read from the server (persisted for the next session when asked).</summary>
        public void UpdateCache(ItemCOUIEnablement enablement, bool persistState)
        {
            ItemCOUIEnablement = enablement;
        }
    }

    /// <summary>Searches an object type for link targets, minus the entity classes excluded.</summary>
    public class LinkSearchProvider : ISearchProvider
    {
        readonly ISearchProvider m_inner;
        readonly HashSet<string> m_exclusions = new HashSet<string>();

        public LinkSearchProvider(ISearchProvider inner, string entityClass)
        {
            m_inner = inner;
            EntityClass = entityClass;
        }

        public string EntityClass { get; private set; }
        public void AddEntityClassExclusion(string entityClass) { m_exclusions.Add(entityClass); }
        public void RemoveEntityClassExclusion(string entityClass) { m_exclusions.Remove(entityClass); }
        public string SearchTypeName { get { return m_inner == null ? EntityClass : m_inner.SearchTypeName; } }
        public bool HasCapability(ESearchCapabilities capability) { return m_inner != null && m_inner.HasCapability(capability); }
        public List<IExplorerTreenode> GetDefaultSearchLocations() { return m_inner == null ? new List<IExplorerTreenode>() : m_inner.GetDefaultSearchLocations(); }

        public IList<IExplorerObject> Search(SearchData searchData, GridPageController.PageContext context,
            out string resultBookmark, out int totalRowCount, out IndexingStatus indexingStatus, out int numRestrictedObjects)
        {
            if (m_inner == null || m_exclusions.Contains(EntityClass))
            {
                resultBookmark = string.Empty;
                totalRowCount = numRestrictedObjects = 0;
                indexingStatus = IndexingStatus.None;
                return new List<IExplorerObject>();
            }
            return m_inner.Search(searchData, context, out resultBookmark, out totalRowCount, out indexingStatus, out numRestrictedObjects);
        }
    }

    /// <summary>The folder view's grid layout; other add-ins hear when a user resets it.</summary>
    public class FolderViewGridState : GridState
    {
        public static event EventHandler GridStateReset;

        public override void Reset()
        {
            base.Reset();
            Columns.Clear();
            Columns.Add("EntityIcon");
            Columns.Add("Name");
            Columns.Add("VersionNumber");
            if (GridStateReset != null)
                GridStateReset(this, EventArgs.Empty);
        }
    }

    /// <summary>The layout of a change order's pinned file attachments.</summary>
    public class PinnedCOFileAttachmentsGridState : GridState
    {
        public static event EventHandler GridStateReset;

        public override void Reset()
        {
            base.Reset();
            Columns.Clear();
            Columns.Add("EntityIcon");
            Columns.Add("Name");
            if (GridStateReset != null)
                GridStateReset(this, EventArgs.Empty);
        }
    }

    /// <summary>The layout of a change order's unpinned file attachments.</summary>
    public class NonPinnedCOFileAttachmentsGridState : GridState
    {
        public static event EventHandler GridStateReset;

        public override void Reset()
        {
            base.Reset();
            Columns.Clear();
            Columns.Add("EntityIcon");
            Columns.Add("Name");
            if (GridStateReset != null)
                GridStateReset(this, EventArgs.Empty);
        }
    }

    /// <summary>The folder view: its hot cells come from the add-ins, per entity class and property.</summary>
    public static class FolderViewControl
    {
        static readonly Dictionary<string, IHotCellHandler> s_hotCellHandlers = new Dictionary<string, IHotCellHandler>();

        public static void RegisterHotCellHandler(string entityClass, string propertyName, IHotCellHandler handler)
        {
            s_hotCellHandlers[entityClass + "/" + propertyName] = handler;
        }

        public static bool UnregisterHotCellHandler(string entityClass, string propertyName)
        {
            return s_hotCellHandlers.Remove(entityClass + "/" + propertyName);
        }
    }

    /// <summary>The advanced search's grid layout; add-ins add their columns' metadata to it.</summary>
    public class AdvancedAnySearchGridState : GridState
    {
        static readonly Hashtable s_stockMetaData = new Hashtable();

        public static void AddStockMetaData(object key, ColumnMetaData metaData) { s_stockMetaData[key] = metaData; }
    }

    /// <summary>Turns server entities into explorer objects, by entity class.</summary>
    public class EntityToExplorerObjectService
    {
        readonly Dictionary<string, Func<IEntity, IExplorerObject>> m_converters = new Dictionary<string, Func<IEntity, IExplorerObject>>();

        public void RegisterConverter(string entityClass, Func<IEntity, IExplorerObject> converter) { m_converters[entityClass] = converter; }
        public bool UnregisterConverter(string entityClass) { return m_converters.Remove(entityClass); }

        public IExplorerObject Convert(IEntity entity)
        {
            Func<IEntity, IExplorerObject> c;
            return entity != null && m_converters.TryGetValue(entity.EntityClassName, out c) ? c(entity) : null;
        }
    }

    /// <summary>A source property (of a file's content) that a property of an entity class may be mapped to.</summary>
    public class ContentSourcePropertyDefinition
    {
        public ContentSourcePropertyDefinition(string moniker, string displayName) { Moniker = moniker; DisplayName = displayName; }
        public string Moniker { get; private set; }
        public string DisplayName { get; private set; }
    }

    public interface IImportContentSourcePropDefProvider
    {
        List<ContentSourcePropertyDefinition> GetContentSourcePropertyDefinitions(Connection connection, File file, bool includeAll);
    }

    /// <summary>The content-source property providers of each entity class (used by the property import).</summary>
    public class ImportContentSourcePropDefService
    {
        readonly Dictionary<string, List<IImportContentSourcePropDefProvider>> m_providers = new Dictionary<string, List<IImportContentSourcePropDefProvider>>();

        public void RegisterProviders(Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityClass entityClass, List<IImportContentSourcePropDefProvider> providers)
        {
            m_providers[entityClass.Id] = providers;
        }

        public bool UnregisterProviders(string entityClassId)
        {
            return m_providers.Remove(entityClassId);
        }
    }

    /// <summary>Images of the document add-in (blank 16x16 placeholders).</summary>
    public static class DocumentImages
    {
        public enum ImageIds16 { File, Folder, MarkupOpen, MarkupClosed }

        static readonly Dictionary<ImageIds16, Image> s_images = new Dictionary<ImageIds16, Image>();

        public static Image GetImage(ImageIds16 id)
        {
            lock (s_images)
            {
                Image image;
                if (!s_images.TryGetValue(id, out image))
                    s_images[id] = image = new Bitmap(16, 16);
                return image;
            }
        }
    }

    /// <summary>The compliance column's images (blank placeholders).</summary>
    public static class ComplianceImages
    {
        public static readonly Image Compliant = new Bitmap(16, 16);
        public static readonly Image NonCompliantFormat = new Bitmap(16, 16);
        public static readonly Image NonCompliantWriteBack = new Bitmap(16, 16);
        public static readonly Image NonCompliantWriteBackAndFormat = new Bitmap(16, 16);
        public static readonly Image Pending = new Bitmap(16, 16);
        public static readonly Image Error = new Bitmap(16, 16);
        public static readonly Image NotCalculated = new Bitmap(16, 16);
    }

    /// <summary>Something a grid's rows can be exported from.</summary>
    public interface IExportable
    {
    }
}

namespace Connectivity.Explorer.Document.Admin
{
    using Connectivity.Explorer.Document;

    /// <summary>Content-source properties read through a function of the owning add-in.</summary>
    public class VaultImportContentSourcePropDefProvider : IImportContentSourcePropDefProvider
    {
        readonly Func<Connection, File, bool, List<ContentSourcePropertyDefinition>> m_get;

        public VaultImportContentSourcePropDefProvider(Func<Connection, File, bool, List<ContentSourcePropertyDefinition>> get) { m_get = get; }

        public List<ContentSourcePropertyDefinition> GetContentSourcePropertyDefinitions(Connection connection, File file, bool includeAll)
        {
            return m_get(connection, file, includeAll);
        }
    }
}
