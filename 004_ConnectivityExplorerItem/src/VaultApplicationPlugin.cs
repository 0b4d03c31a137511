/*
 * Plugs item and custom-entity support into the Vault explorer. Initialize registers property
 * providers, grid-reset handlers, the ItemLinked hot-cell handler, the ownership service, Delete
 * handlers and a number-scheme context, and subscribes to the shell-window-loaded and sign-in
 * events that finish the setup. Application_ShellWindowLoaded builds context menus, vertical grid
 * providers, entity converters and property services against the loaded shell. OnVaultSignIn adds
 * stock view styles, import-source providers and a search setup that depends on whether items are
 * enabled. The plugin also serves as a tab host for command-extension pages on item revisions, and
 * Uninitialize undoes the registrations using the same object-type instances held in its fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.DocumentPS;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using Connectivity.Explorer.Item.Admin;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Currency.Context;
using Connectivity.Request.Foundation.Requests;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Foundation = Connectivity.Request.Foundation;
using IEntity = Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.IEntity;
using Request = Connectivity.Request;
using Services = Connectivity.Services;
using ChangeOrderObjects = Connectivity.Explorer.ChangeOrderObjects;
using Connectivity.Request.Item.Request.NumberScheme;
using Connectivity.Request.Runtime;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// This is the Vault Item Plugin
    /// </summary>
    public class VaultApplicationPlugin : IVaultApplicationBasePlugin,
        ICommandExtensionTabHost
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public VaultApplicationPlugin() { }

        #endregion


        #region Private properties

        /// <summary>
        /// Reads the shared base-application instance on every access; Initialize and Uninitialize
        /// attach and detach the sign-in handler through it.
        /// </summary>
        private Connectivity.Application.VaultBase.ApplicationClass VaultExplorerAppBase
        {
            get
            {
                return Connectivity.Application.VaultBase.VaultExplorerAppBase.Instance;
            }
        }
        #endregion
        #region IVaultApplication Members

        /// <summary>
        /// Initialize.
        /// </summary>
        public void Initialize()
        {
            // Sign-in work is deferred to OnVaultSignIn, which reads the current connection for
            // its entity-class requests.
            VaultExplorerAppBase.AppSignin += new EventHandler(OnVaultSignIn);
            // The providers come from the field instances, so Uninitialize removes exactly the
            // objects added here.
            ExplorerApp.PropertyManager.AddProvider(m_itemObjectType.PropertyProvider);
            ExplorerApp.PropertyManager.AddProvider(m_itemBomObjectType.PropertyProvider);

            // Each of the three handlers re-inserts the ItemLinked column when its document grid
            // state is reset; see InsertLinkToItemColumn.
            Connectivity.Explorer.Document.FolderViewGridState.GridStateReset += new EventHandler(FolderViewGridState_GridStateReset);
            Connectivity.Explorer.Document.NonPinnedCOFileAttachmentsGridState.GridStateReset += new EventHandler(NonPinnedCOFileAttachmentsGridState_GridStateReset);
            Connectivity.Explorer.Document.PinnedCOFileAttachmentsGridState.GridStateReset += new EventHandler(PinnedCOFileAttachmentsGridState_GridStateReset);

            // The handler is keyed by the "FILE" row type and the ItemLinked property;
            // Uninitialize unregisters it under the same pair of keys.
            Connectivity.Explorer.Document.FolderViewControl.RegisterHotCellHandler("FILE", "ItemLinked", new ItemHotCellHandler());

            // Let our other plugins know what is the service that returns the ownership from a ProductOccurrence
            OwnershipService ownershipService = new OwnershipService();
            // Registered under its interface so other plugins can look it up; Uninitialize removes
            // it by the same interface.
            CommonApp.Instance.Services.Add<IOwnershipService>(ownershipService);

            // Register commands for multiple selection.
            // Delete 
            ExplorerApp.Application.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(ItemRevisionExplorerObject), new DeleteItemCommand());

            // Each object type gets a Delete handler in both the main command configuration and
            // the advanced search form. Item revisions and item UI objects use DeleteItemCommand,
            // item masters use DeleteItemMasterCommand, and custom entities and their masters
            // follow the same pattern with their own commands.
            ExplorerApp.Application.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(ItemUIObject), new DeleteItemCommand());

            ExplorerApp.Application.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(ItemMaster), new DeleteItemMasterCommand());

            // Delete in advanced search form
            AdvancedSearchForm.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(ItemRevisionExplorerObject), new DeleteItemCommand());

            AdvancedSearchForm.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(ItemUIObject), new DeleteItemCommand());

            AdvancedSearchForm.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(ItemMaster), new DeleteItemMasterCommand());

            // Uninitialize clears the handlers of all five of these types in both configurations
            // by looping over one type list.
            ExplorerApp.Application.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(CustomEntityExplorerObject), new DeleteCustomEntityCommand());
            AdvancedSearchForm.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(CustomEntityExplorerObject), new DeleteCustomEntityCommand());

            ExplorerApp.Application.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(CustomEntityMaster), new DeleteCustomEntityMasterCommand());

            AdvancedSearchForm.CommandConfiguration.RegisterMultiCommandHandler("Delete",
                typeof(CustomEntityMaster), new DeleteCustomEntityMasterCommand());

            // Menus and services that need the shell are registered in this handler; Uninitialize
            // detaches it.
            ExplorerApp.Application.ShellWindowLoaded +=new EventHandler(Application_ShellWindowLoaded);

            // The request is executed before its Result is used. The same context is registered
            // and made the default for ChangeItemNumberForm, which Uninitialize later reads back
            // in order to unregister it.
            CreateItemNumberSchemeContext request = new CreateItemNumberSchemeContext();
            RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            NumberSchemeContextManager.Instance.RegisterNumberSchemeContext(request.Result);
            NumberSchemeContextManager.Instance.SetDefaultContext(typeof(ChangeItemNumberForm), request.Result);

            // As a tab host the plugin receives AddTabPage and ReplaceTabPage calls that place
            // command-extension pages on item revisions.
            TabManager.AddHost(this);
        }

        /// <summary>
        /// Each context menu is created from a named menu definition against the explorer form and
        /// the main command configuration. It is then stored as the default configuration for one
        /// explorer object type, where UpdateNewCustomEntityContextMenuStringAndImage later finds
        /// the custom-entity-master menu.
        /// </summary>
        private void Application_ShellWindowLoaded(object sender, EventArgs e)
        {
            //register Item UI context menu on Add in as sub-item of Add
            ExplorerContextMenu itemMasterAddContextMenu = CommandManager.CreateContextMenu(
                ExplorerApp.Application.ExplorerForm, ExplorerApp.Application.CommandConfiguration,
                    "ItemMaster.ContextMenu");
            CommonApp.Instance.ContextManager.CreateDefaultConfiguration(typeof(Connectivity.Explorer.Item.ItemMaster),
                new ExplorerContextMenu[] { itemMasterAddContextMenu });

            // register context menu for item, associated file, and explorode objects
            ExplorerContextMenu itemExplorerContextMenu = CommandManager.CreateContextMenu(
                ExplorerApp.Application.ExplorerForm, ExplorerApp.Application.CommandConfiguration,
                    "Item.ContextMenu");
            CommonApp.Instance.ContextManager.CreateDefaultConfiguration(typeof(Connectivity.Explorer.Item.ItemRevisionExplorerObject),
                new ExplorerContextMenu[] { itemExplorerContextMenu });

            ExplorerContextMenu itemUIExplorerContextMenu = CommandManager.CreateContextMenu(
                ExplorerApp.Application.ExplorerForm, ExplorerApp.Application.CommandConfiguration,
                    "Item.ItemUIContextMenu");
            CommonApp.Instance.ContextManager.CreateDefaultConfiguration(typeof(Connectivity.Explorer.Item.ItemUIObject),
                new ExplorerContextMenu[] { itemUIExplorerContextMenu });

            ExplorerContextMenu customEntityMasterExplorerContextMenu = CommandManager.CreateContextMenu(
                ExplorerApp.Application.ExplorerForm, ExplorerApp.Application.CommandConfiguration,
                    "CustomEntityMaster.ContextMenu");
            CommonApp.Instance.ContextManager.CreateDefaultConfiguration(typeof(CustomEntityMaster),
                new ExplorerContextMenu[] { customEntityMasterExplorerContextMenu });

            // The pre-show hook relabels the menu's "new" entry for the selected subtype each time
            // the menu opens.
            customEntityMasterExplorerContextMenu.PreShowPopup +=
                    new ExplorerContextMenu.PreShowPopupHandler(customEntityMasterMenu_PreShowPopup);

            ExplorerContextMenu customEntityExplorerContextMenu = CommandManager.CreateContextMenu(
                ExplorerApp.Application.ExplorerForm, ExplorerApp.Application.CommandConfiguration,
                    "CustomEntity.ContextMenu");
            CommonApp.Instance.ContextManager.CreateDefaultConfiguration(typeof(CustomEntityExplorerObject),
                new ExplorerContextMenu[] { customEntityExplorerContextMenu });

            // Register our grid view provider
            ItemVerticalGridProvider.Register();
            ItemAssociatedFileVerticalGridProvider.Register();

            // The explorer-object converter is only registered when the service exists; the VDF
            // converter below is registered unconditionally.
            EntityToExplorerObjectService service = CommonApp.Instance.Services.Get<EntityToExplorerObjectService>();
            if (service != null)
            {
                service.RegisterConverter("ITEM", new Func<Request.Foundation.Currency.IEntity,
                    IExplorerObject>(itemEntityToExplorerObject));
            }
            // Both converters are keyed "ITEM" and return null for entities that are not item
            // revisions.
            Request.Foundation.Services.VdfEntToReqEnt.Instance.RegisterConverter("ITEM", new Func<IEntity, bool, Request.Foundation.Currency.IEntity>(itemVdfEntToReqEnt));

            // The edit and add/remove property providers are keyed by the string "ITEM", the key
            // under which Uninitialize removes them.
            CommonApp.Instance.Services.Add<IEditPropertiesProvider, string>(new ItemEditPropertyProvider(), "ITEM");
            CommonApp.Instance.Services.Add<IAddRemovePropertiesProvider, string>(new ItemAddRemovePropertiesProvider(), "ITEM");
        }

        /// <summary>
        /// Selections that are not custom entity masters leave the menu as it was.
        /// </summary>
        private void customEntityMasterMenu_PreShowPopup(ExplorerContextMenu contextMenu, IExplorerObject selectedObject)
        {
            CustomEntityMaster ceMaster = selectedObject as CustomEntityMaster;
            if (ceMaster == null)
            {
                return;
            }

            UpdateNewCustomEntityContextMenuStringAndImage(ceMaster);
        }

        /// <summary>
        /// Relabels the "new custom entity" entry of the first default CustomEntityMaster context
        /// menu with the subtype's display name and gives it the subtype's 16x16 icon. Nothing
        /// happens when there is no default menu or it has no links.
        /// </summary>
        private static void UpdateNewCustomEntityContextMenuStringAndImage(CustomEntityMaster ceMaster)
        {
            string newMenuStr = string.Format(Document.Resource.newCustomEntityCaption, ceMaster.CustomEntitySubtype.DisplayName);
            IList<ExplorerContextMenu> listDefContMenus = CommonApp.Instance.ContextManager.
                                                        GetDefaultConfiguration<ExplorerContextMenu>(typeof(CustomEntityMaster));
            if (listDefContMenus != null && listDefContMenus.Count > 0)
            {
                DevExpress.XtraBars.BarItemLinkCollection itemLinks = listDefContMenus[0].Popup.ItemLinks;
                if (itemLinks != null && itemLinks.Count > 0)
                {
                    // find UI item in context menu corresponding to new item command.
                    const string CE_PlaceHolder = "New_Custom_Entity_Text_Placeholder";
                    DevExpress.XtraBars.BarItemLink newItemLink = null;
                    string displayStr;
                    // The entry is found by its placeholder text, first in Caption and later in
                    // Data, ignoring case. On the first match Data is still null, so the
                    // placeholder is copied into Data. After Caption has been overwritten with the
                    // subtype text, later calls can still find the link through Data.
                    foreach (DevExpress.XtraBars.BarItemLink itemLink in itemLinks)
                    {
                        displayStr = null;
                        if (itemLink.Data == null)
                        {
                            displayStr = itemLink.Caption;
                        }
                        else
                        {
                            displayStr = itemLink.Data as string;
                        }
                        if (string.Compare(displayStr, CE_PlaceHolder, true) == 0)
                        {
                            if (itemLink.Data == null)
                            {
                                itemLink.Data = CE_PlaceHolder;
                            }

                            newItemLink = itemLink;
                            break;
                        }
                    }

                    // If no link matches the placeholder, the menu is left unchanged.
                    if (newItemLink != null)
                    {
                        newItemLink.Caption = newMenuStr;
                        // A null image keeps whatever icon the link already has.
                        Image bitmap = ceMaster.CustomEntitySubtype.GetImage(16, 16);
                        if (bitmap != null)
                        {
                            // Images are cached in the bar manager's image list under the
                            // subtype's system name. Each subtype's bitmap is added only once and
                            // reused by index when the menu opens again.
                            string newImgKey = ceMaster.CustomEntitySubtype.SystemName;
                            System.Windows.Forms.ImageList imgList = newItemLink.Manager.Images as System.Windows.Forms.ImageList;
                            if (!imgList.Images.ContainsKey(newImgKey))
                            {
                                imgList.Images.Add(newImgKey, bitmap);
                            }
                            newItemLink.ImageIndex = imgList.Images.IndexOfKey(newImgKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialized all objecte types.
        /// </summary>
        public System.Collections.ArrayList ExplorerObjectTypes
        {
            // Builds a new list on every read, with a fresh ItemMasterObjectType but the shared
            // item and BOM object types; Uninitialize enumerates it to unregister each type.
            get
            {
                return new ArrayList() { new ItemMasterObjectType(), // The root context for the tree
                    m_itemObjectType, m_itemBomObjectType };
            }
        }

        /// <summary>
        /// Initialize all administration tabs.
        /// </summary>
        public System.Collections.ArrayList AdministrationTabs
        {
            get
            {
                // The only administration tab is the item property page, supplied as a type.
                return new ArrayList() { typeof(Item.Admin.ItemPropertyPage)};
            }
        }

        /// <summary>
        /// Load complete.
        /// </summary>
        public void LoadComplete()
        {
        }

        /// <summary>
        /// Uninitialize.
        /// </summary>
        public void Uninitialize()
        {
            // Removing a newly built EventHandler works because delegates compare equal by target
            // and method, so this detaches the handler added in Initialize.
            VaultExplorerAppBase.AppSignin -= new EventHandler(OnVaultSignIn);
            ExplorerApp.Application.ShellWindowLoaded -= new EventHandler(Application_ShellWindowLoaded);
            ExplorerApp.PropertyManager.RemoveProvider(m_itemObjectType.PropertyProvider);
            ExplorerApp.PropertyManager.RemoveProvider(m_itemBomObjectType.PropertyProvider);
            // The fresh ItemMasterObjectType in the list is used only to read the Type under which
            // it was registered.
            foreach (object objectType in ExplorerObjectTypes)
            {
                ExplorerApp.Application.ExplorerTypeManager.Unregister(((IExplorerObjectType)objectType).Type);
            }

            Connectivity.Explorer.Document.FolderViewGridState.GridStateReset -= new EventHandler(FolderViewGridState_GridStateReset);
            Connectivity.Explorer.Document.NonPinnedCOFileAttachmentsGridState.GridStateReset -= new EventHandler(NonPinnedCOFileAttachmentsGridState_GridStateReset);
            Connectivity.Explorer.Document.PinnedCOFileAttachmentsGridState.GridStateReset -= new EventHandler(PinnedCOFileAttachmentsGridState_GridStateReset);
            Connectivity.Explorer.Document.FolderViewControl.UnregisterHotCellHandler("FILE", "ItemLinked");
            CommonApp.Instance.Services.Remove<IOwnershipService>();

            // For each of these five types, one loop clears the multi-command handlers in both
            // configurations and the default context-menu configuration.
            Type[] objectTypes = { typeof(ItemRevisionExplorerObject), typeof(ItemUIObject), typeof(ItemMaster),
                typeof(CustomEntityExplorerObject), typeof(CustomEntityMaster) };
            foreach (Type objectType in objectTypes)
            {
                ExplorerApp.Application.CommandConfiguration.UnregisterMultiCommandHandlers(objectType);
                AdvancedSearchForm.CommandConfiguration.UnregisterMultiCommandHandlers(objectType);
                CommonApp.Instance.ContextManager.RemoveDefaultConfiguration(objectType);
            }

            // The default context is read before it is removed, because afterwards it could no
            // longer be found to unregister; a null result skips the unregister.
            NumberSchemeContext numberSchemeContext = NumberSchemeContextManager.Instance.GetDefaultContext(typeof(ChangeItemNumberForm));
            NumberSchemeContextManager.Instance.RemoveDefaultContext(typeof(ChangeItemNumberForm));
            if (numberSchemeContext != null)
            {
                NumberSchemeContextManager.Instance.UnregisterNumberSchemeContext(numberSchemeContext);
            }
            TabManager.RemoveHost(this);

            // Removes vertical grid providers keyed by type for item revisions, item UI objects
            // and file associations.
            CommonApp.Instance.Services.Remove<IVerticalGridProvider, System.Type>(typeof(ItemRevisionExplorerObject));
            CommonApp.Instance.Services.Remove<IVerticalGridProvider, System.Type>(typeof(ItemUIObject));
            CommonApp.Instance.Services.Remove<IVerticalGridProvider, System.Type>(typeof(FileAssociationExplorerObject));
            EntityToExplorerObjectService service = CommonApp.Instance.Services.Get<EntityToExplorerObjectService>();
            if (service != null)
            {
                service.UnregisterConverter("ITEM");
            }
            Request.Foundation.Services.VdfEntToReqEnt.Instance.UnregisterConverter("ITEM");
            CommonApp.Instance.Services.Remove<IEditPropertiesProvider, string>("ITEM");
            CommonApp.Instance.Services.Remove<IAddRemovePropertiesProvider, string>("ITEM");

            // Drops the view-style groups and import providers that OnVaultSignIn adds; the import
            // service is only touched when it is available.
            ExplorerApp.ViewStyleManager.RemoveGroup(typeof(ItemRevisionExplorerObject));
            ExplorerApp.ViewStyleManager.RemoveGroup(typeof(ItemRevBomControl));
            ImportContentSourcePropDefService importService = CommonApp.Instance.Services.Get<ImportContentSourcePropDefService>();
            if (importService != null)
            {
                importService.UnregisterProviders("ITEM");
                importService.UnregisterProviders("ITEMRDES");
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Invokes after vault sign-in is complete
        /// </summary>
        private void OnVaultSignIn(object sender, EventArgs e)
        {
            // Runs on each AppSignin event and sets up view styles, import providers, grid
            // metadata and item search for the signed-in session.
            ViewStyleManager viewStyleManager = ExplorerApp.ViewStyleManager;

            // View styles for Item in the main grid
            ViewStyleManager.ViewStyleGroup grp =
                viewStyleManager.GetGroup(typeof(ItemRevisionExplorerObject), true);

            ViewStyleManager.ViewStyleDefinition viewStyle;
            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "Item Master Grid";
            viewStyle.DisplayName = Resource.IDS_ALL_ITEMS_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);
            // The all-items style becomes the main grid's default; the six filtered styles after
            // it are only added as stock styles.
            grp.DefaultStyle = viewStyle;

            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "Item Master Grid(Last7Days)";
            viewStyle.DisplayName = Resource.IDS_LAST7DAYS_ITEMS_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "Item Master Grid(Assembly Items)";
            viewStyle.DisplayName = Resource.IDS_ASSEMBLY_ITEMS_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "Item Master Grid(Part Items)";
            viewStyle.DisplayName = Resource.IDS_PART_ITEMS_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "Item Master Grid(Document Items)";
            viewStyle.DisplayName = Resource.IDS_DOCUMENT_ITEMS_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "Item Master Grid(Electrical Items)";
            viewStyle.DisplayName = Resource.IDS_ELECTRICAL_ITEMS_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "Item Master Grid(Electrical Project Items)";
            viewStyle.DisplayName = Resource.IDS_ELECTRICAL_PROJECT_ITEMS_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            // View styles for Item in the BOM tab
            grp = viewStyleManager.GetGroup(typeof(ItemRevBomControl), true);

            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "ElectricalBOMTree";
            viewStyle.DisplayName = Resource.IDS_ELECTRICAL_BOM_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            // The mechanical style is added last, so the variable still holds it when the BOM
            // group's default is set below, and electrical stays a non-default choice.
            viewStyle = new ViewStyleManager.ViewStyleDefinition();
            viewStyle.ContextName = "MechanicalBOMTree";
            viewStyle.DisplayName = Resource.IDS_MECHANICAL_BOM_VIEW_NAME;
            grp.StockStyles.Add(viewStyle);

            // Set mechanical as the default
            grp.DefaultStyle = viewStyle;

            //For the command file generation, we need to register a source property handler.
            ImportContentSourcePropDefService svc =
                    CommonApp.Instance.Services.Get<ImportContentSourcePropDefService>();
            List<IImportContentSourcePropDefProvider> providers =
                new List<IImportContentSourcePropDefProvider>();

            // The request is executed before req.Result is used, so the providers are registered
            // against the "ITEM" entity class.
            Request.Foundation.Requests.GetEntityClass req =
                new Request.Foundation.Requests.GetEntityClass(
                    Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, "ITEM");
            RequestRuntimeManager.Instance.RequestExecutor.Execute(req);
            providers.Add(new Connectivity.Explorer.Document.Admin.VaultImportContentSourcePropDefProvider(
                new Func<Connection, Services.Document.File, bool, List<ContentSourcePropertyDefinition>>(
                    Connectivity.Services.Item.ItemServices.Instance.GetContentSourcePropertyDefinitionsByMasterId)));
            svc.RegisterProviders(req.Result, providers);

            req =
                new Request.Foundation.Requests.GetEntityClass(
                    Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, "ITEMRDES");
            RequestRuntimeManager.Instance.RequestExecutor.Execute(req);
            // A new list is built so that "ITEMRDES" gets only the reference-designator lookup and
            // not the item one.
            providers = new List<IImportContentSourcePropDefProvider>();
            providers.Add(new Connectivity.Explorer.Document.Admin.VaultImportContentSourcePropDefProvider(
                new Func<Connection, Services.Document.File, bool, List<ContentSourcePropertyDefinition>>(
                    Connectivity.Services.Item.ItemServices.Instance.GetRefDesContentSourcePropertyDefinitionsByMasterId)));
            svc.RegisterProviders(req.Result, providers);

            // Copies each column's metadata from a default BaseGridState into the advanced
            // any-search grid's stock metadata under the same key.
            BaseGridState gridState = new BaseGridState();
            IDictionaryEnumerator itr = gridState.ColumnSetupInfo.GetEnumerator();
            while (itr.MoveNext())
            {
                AdvancedAnySearchGridState.AddStockMetaData(itr.Key, itr.Value as GridState.ColumnMetaData);
            }

            // The delegate must be assigned before it is called on the next line, and that call
            // fills the cache that ItemEnabled is read from below.
            ItemCOUIEnablementCache.Instance.RefreshCache = ItemCOUIEnablementUtils.GetServerState;
            // Run this on the main thread so we get caching during startup.
            ItemCOUIEnablementCache.Instance.RefreshCache(true);

            // The shared link search provider is optional. When the property is absent it stays
            // null and only the item revision search provider is changed.
            Document.LinkSearchProvider linkSearchProvider = null;
            CommonApp.Instance.TryGetProperty<Document.LinkSearchProvider>("LinkSearchProvider", out linkSearchProvider);

            // With items disabled, the item revision search provider is cleared and "ITEM" is
            // excluded from link search. With items enabled, a LinkSearchProvider wrapping the
            // registered item revision type is installed and the exclusion is lifted, so a later
            // sign-in can switch either way.
            if (!ItemCOUIEnablementCache.Instance.ItemEnabled)
            {
                ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)).SearchProvider = null;
                if (linkSearchProvider != null)
                {
                    linkSearchProvider.AddEntityClassExclusion("ITEM");
                }
            }
            else
            {
                ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)).SearchProvider =
                    new LinkSearchProvider(ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)] as ISearchProvider, "ITEM");
                if (linkSearchProvider != null)
                {
                    linkSearchProvider.RemoveEntityClassExclusion("ITEM");
                }
            }
        }

        /// <summary>
        /// Only this handler checks ItemEnabled; the two change-order attachment handlers below
        /// insert the column regardless.
        /// </summary>
        private void FolderViewGridState_GridStateReset(object sender, EventArgs e)
        {
            Connectivity.Explorer.Document.FolderViewGridState gridState = sender as Connectivity.Explorer.Document.FolderViewGridState;
            if (gridState == null
                || !ItemCOUIEnablementCache.Instance.ItemEnabled)
            {
                return;
            }

            InsertLinkToItemColumn(gridState);
        }

        /// <summary>
        /// A sender of another type casts to null, which InsertLinkToItemColumn ignores.
        /// </summary>
        private void PinnedCOFileAttachmentsGridState_GridStateReset(object sender, EventArgs e)
        {
            Connectivity.Explorer.Document.PinnedCOFileAttachmentsGridState gridState = sender as Connectivity.Explorer.Document.PinnedCOFileAttachmentsGridState;

            InsertLinkToItemColumn(gridState);
        }

        private void NonPinnedCOFileAttachmentsGridState_GridStateReset(object sender, EventArgs e)
        {
            Connectivity.Explorer.Document.NonPinnedCOFileAttachmentsGridState gridState = sender as Connectivity.Explorer.Document.NonPinnedCOFileAttachmentsGridState;

            InsertLinkToItemColumn(gridState);
        }

        /// <summary>
        /// Places ItemLinked directly before the first EntityIcon column, unless the grid already
        /// has it. For example, columns Name, EntityIcon, State give i = 1 and become Name,
        /// ItemLinked, EntityIcon, State. Without an EntityIcon column nothing is inserted.
        /// </summary>
        private void InsertLinkToItemColumn(GridState gridState)
        {
            if (gridState == null)
            {
                return;
            }

            if (!gridState.Columns.Contains("ItemLinked"))
            {
                int i = 0;
                foreach (GridState.GridColumnData gridColumn in gridState.Columns)
                {
                    if (gridColumn.PropertyKey == "EntityIcon")
                    {
                        // The loop ends right after the insert, so enumeration does not continue
                        // over the collection it has just changed.
                        gridState.Columns.Insert(i, "ItemLinked");
                        break;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Reports the "Item" constant as this tab host's name.
        /// </summary>
        public string HostName
        {
            get
            {
                return ITEM_TAB_HOST_NAME;
            }
        }

        /// <summary>
        /// Returns the ids of the tab pages registered for item revisions, skipping null or empty
        /// ids; a null page list gives an empty array.
        /// </summary>
        public string[] ExistingTabNames
        {
            get
            {
                List<TabPageDescription> pages = TabManager.GetTabPages(typeof(Services.Item.ItemRevision));

                List<string> tabs = new List<string>();
                if (pages != null)
                {
                    foreach (TabPageDescription page in pages)
                    {
                        if (page.Id != null && !page.Id.Equals(string.Empty))
                        {
                            tabs.Add(page.Id);
                        }
                    }
                }
                return tabs.ToArray();
            }
        }

        public string[] HiddenEntityTypes
        {
            // Always reports no hidden types, and any value assigned is discarded.
            get { return new string[] { }; }
            set { }
        }

        /// <summary>
        /// Every page is hosted by CommandExtensionItemTabPageControl. The object array carries the
        /// id, label, user-control type and dispatcher in that order, and the subtype is set on the
        /// description before it is added.
        /// </summary>
        public void AddTabPage(string id, string label, Type userControlType, string subType, ICommandExtensionTabEventDispatcher dispatcher)
        {
            TabPageDescription pageDesc = new TabPageDescription(id, typeof(CommandExtensionItemTabPageControl),
                new object[] { id, label, userControlType, dispatcher });
            pageDesc.SubType = subType;
            TabManager.AddPage(typeof(Services.Item.ItemRevision), pageDesc);
        }

        /// <summary>
        /// Replaces, in place, the first item revision page whose id equals oldPageId
        /// (case-sensitive). If no page matches, nothing is added.
        /// </summary>
        public void ReplaceTabPage(string oldPageId, string newPageId, string label, Type userControlType,
            ICommandExtensionTabEventDispatcher dispatcher)
        {
            TabPageDescription newPageDesc = new TabPageDescription(newPageId, typeof(CommandExtensionItemTabPageControl),
                new object[] { newPageId, label, userControlType, dispatcher });

            List<TabPageDescription> pageDescriptions = TabManager.GetTabPages(typeof(Services.Item.ItemRevision));

            TabPageDescription oldPageDesc = null;
            foreach (TabPageDescription pageDesc in pageDescriptions)
            {
                if (pageDesc.Id != null && pageDesc.Id.Equals(oldPageId))
                {
                    oldPageDesc = pageDesc;
                    break;
                }
            }

            if (oldPageDesc != null)
            {
                TabManager.ReplacePage(typeof(Services.Item.ItemRevision), oldPageDesc, newPageDesc);
            }
        }

        /// <summary>
        /// Converter registered under "ITEM" with EntityToExplorerObjectService; any entity other
        /// than Services.Item.ItemRevision yields null.
        /// </summary>
        IExplorerObject itemEntityToExplorerObject(Request.Foundation.Currency.IEntity entity)
        {
            IExplorerObject explorerObject = null;
            if (entity is Services.Item.ItemRevision)
            {
                explorerObject = new ItemRevisionExplorerObject((Services.Item.ItemRevision)entity);
            }
            return explorerObject;
        }

        /// <summary>
        /// Wraps a VDF ItemRevision in the request-layer ItemRevision and returns null for other
        /// entities; bVersionBased does not affect the result.
        /// </summary>
        Request.Foundation.Currency.IEntity itemVdfEntToReqEnt(IEntity entity, bool bVersionBased)
        {
            Request.Foundation.Currency.IEntity reqEntity = null;
            if (entity is ItemRevision)
            {
                reqEntity = new Services.Item.ItemRevision(entity as ItemRevision);
            }
            return reqEntity;
        }
        #endregion

        /// <summary>
        /// Tab host name returned by HostName.
        /// </summary>
        public const string ITEM_TAB_HOST_NAME = "Item";
        /// <summary>
        /// Created with the plugin and kept for its lifetime, so Initialize, ExplorerObjectTypes
        /// and Uninitialize all use the same object types and property providers.
        /// </summary>
        protected  ItemObjectType m_itemObjectType = new ItemObjectType();
        protected ItemBomObjectType m_itemBomObjectType = new ItemBomObjectType();
    }
}
