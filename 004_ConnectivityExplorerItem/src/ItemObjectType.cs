/*
 * Makes item revisions available to the explorer framework as one object type: it supplies their
 * property definitions and cell values, runs item searches, turns item-number URIs into objects
 * and back, and opens items on automation requests. LoadDefinitions fills the definition caches
 * that PropertyList, HiddenPropertyList and the GetPropertyDefinition lookups read lazily, and
 * IsPropertyListShouldChanged forces the next PropertyList read to rebuild them. Search turns the
 * framework's search conditions into item-service conditions and picks keyword or property search.
 * Values are fetched in passes by CommonGetPropertyValues, and each pass calls GetPropertyValues
 * and then GetExplorerObjectProperties, which fills a table per object keyed by property system
 * name. GetDataTip and GetPropertyHeaderImage then style those same system names for display.
 */
namespace Connectivity.Explorer.Item
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using DevExpress.Utils;
    using System.ComponentModel;
    using System.Drawing;

    using Connectivity.Explorer.Foundation;
    using Connectivity.Explorer.Framework;
    using Connectivity.Explorer.Framework.ShortcutMgr;
    using Connectivity.Request.Foundation;
    using Connectivity.Request.Foundation.Currency;
    using Connectivity.Request.Foundation.Requests;
    using Connectivity.Request.Foundation.Shared;
    using Connectivity.Request.Runtime;
    using Connectivity.Services.LifeCyclesAndRevisions;
    using Connectivity.Common;
    using Connectivity.ClientShared.Doc.Presentation.API;

    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
    using Autodesk.DataManagement.Client.Framework.Forms;

    using Connectivity.Request.Document.Currency;
    using Connectivity.Application.VaultBase;

    using FoundationRW = Connectivity.Explorer.Foundation.FoundationRequestWrapper;
    using ItemServices = Connectivity.Services.Item.ItemServices;
    using ComplianceStrings = Connectivity.Request.Document.Currency.PropertyValues.ComplianceStrings;

    /// <summary>
    ///  This class has been implemented as the 'entry class' for using ExplorerFramework.
    ///  It needs to be registered in the application's configuration section, and Explorer will load this type at startup time.
    ///  
    ///  This serves two purposes:
    ///      1) Setup the dictionary lookup for this class
    ///      2) Set the view profile for this class so Explorer can create a view
    /// </summary>
    public class ItemObjectType : IExplorerObjectType, PropertyProvider.IPropertyValueProvider,
        PropertyProvider.IPropertyDefinitionProvider,
        ISearchProvider,
        IObjectResolver,
        IAutomationHandler
    {

        /// <summary>
        /// Key under which the constructor registers this instance with AutomationOperations;
        /// automation operations sent under this name reach Execute.
        /// </summary>
        public const string ITEM_AUTOMATION_HANDLER = "ItemRevision";

        /// <summary>
        /// Preview view provider, created on the first PreviewViewProvider call and then shared by
        /// every later preview.
        /// </summary>
        private IViewProvider m_viewProvider;
        /// <summary>
        /// Prefix of every URI this type builds or resolves: ResolveObject strips it, GetObjectURI
        /// and Execute put it in front of an item number, and URISchemes reports it without its
        /// trailing colon.
        /// </summary>
        private readonly string URIscheme = Resource.IDS_VAULT_ITEM_NUMBER;
        /// <summary>
        /// Starts true so that the first PropertyList read calls LoadDefinitions; the getter clears
        /// it, and the IsPropertyListShouldChanged setter can raise it again to force a reload.
        /// </summary>
        private bool m_isPropertyListShouldChanged = true;

        /// <summary>
        /// Every active definition from the last LoadDefinitions, the hidden "VersionNumber" ones
        /// included.
        /// </summary>
        private PropertyDefinitionDictionary m_internalPropertyList;
        /// <summary>
        /// Main definition cache, looked up both by id and by system name. It stays null until
        /// LoadDefinitions runs, which each lookup triggers on first use. It holds the active
        /// non-hidden definitions, the ones supplied by listeners, and the user-defined ones merged
        /// in by GetUserDefinedPropertyDefinitionList.
        /// </summary>
        private PropertyDefinitionDictionary m_propertyList;
        /// <summary>
        /// Ids of the user-defined properties recorded by GetUserDefinedPropertyDefinitionList;
        /// null means the next call fetches them from the server again.
        /// </summary>
        private List<long> m_UDPpropertyList;
        /// <summary>
        /// Definitions whose system name is "VersionNumber"; they are kept out of m_propertyList.
        /// </summary>
        private PropertyDefinitionDictionary m_hiddenPropertyList;


        /// <summary>
        /// Built in the constructor and exposed through the PropertyProvider property.
        /// </summary>
        private PropertyProvider m_propertyProvider;

        /// <summary>
        /// Registers for automation first, then builds the property provider for
        /// ItemRevisionExplorerObject with this instance passed for its other three arguments, and
        /// gives the provider this type's Name.
        /// </summary>
        public ItemObjectType()
        {
            AutomationOperations.RegisterHandler(ITEM_AUTOMATION_HANDLER, this);

            this.m_propertyProvider = new PropertyProvider(this.Type, this, this, this);
            this.m_propertyProvider.Name = this.Name;
        }


        public PropertyProvider PropertyProvider
        {
            get
            {
                return this.m_propertyProvider;
            }
        }

        /// <summary>
        /// The same item image that ResolveObjectImage returns for every URI.
        /// </summary>
        public override ImageInfo DefaultImageInfo
        {
            get
            {
                return Connectivity.Application.VaultBase.VaultImages.GetImageInfo(Connectivity.Application.VaultBase.VaultImages.ImageIds16.Item);
            }
        }

        /// <summary>
        /// The explorer object class this type describes; the constructor passes it to the
        /// PropertyProvider.
        /// </summary>
        public override Type Type
        {
            get
            {
                return typeof(ItemRevisionExplorerObject);
            }
        }


        #region IPropertyValueProvider Members

        /// <summary>
        /// Always returns null, so no property gets a text override.
        /// </summary>
        public string GetCellTextOverride(Explorer.Framework.IExplorerObject explorerObject, PropertyDefinition propDef, string strCurrentValue, object currentValue)
        {
            return null;
        }

        /// <summary>
        /// Leaves the cell appearance unchanged for every property.
        /// </summary>
        public void ModifyCellStyle(Explorer.Framework.IExplorerObject explorerObject, PropertyDefinition propDef, object cellValue, AppearanceObject appearance)
        {
        }


        /// <summary>
        /// Builds tooltip text from the property's system name. It returns null for objects that
        /// are not ItemRevisionExplorerObject and for system names not listed below. Boolean-like
        /// columns are compared with the localized true text, which is the text
        /// GetExplorerObjectProperties writes into those cells.
        /// </summary>
        public string GetDataTip(IExplorerObject explorerObject, PropertyDefinition propDef, object currentCellValue, string strCurrentValue)
        {
            string dataTip = null;
            // The localized true text, trimmed the same way GetExplorerObjectProperties trims it
            // when it rewrites boolean values, so the comparisons below match those cells.
            string realValueString = Resource.IDS_BOOLVALUE_TRUE.Trim();


            if (!(explorerObject is ItemRevisionExplorerObject))
                return null;

            switch (propDef.SystemName)
            {
                // Text that is empty or not a number falls back to zero. For example "3" gives the
                // count message with 3, while "abc" gives the no-attachments message.
                case "NumManualAttachments":
                    int val = 0;
                    try
                    {
                        val = Convert.ToInt32(strCurrentValue);
                    }
                    catch
                    {
                        val = 0;
                    }

                    if (val == 0)
                        dataTip = Resource.IDS_NO_ATTACHMENTS;
                    else
                        dataTip = string.Format(Resource.IDS_NUM_ATTACHMENTS, val);
                    break;

                case "EntityIcon":
                    dataTip = Resource.IDS_ITEM;
                    break;
                // Thumbnails get an empty tip rather than null.
                case "Thumbnail":
                    dataTip = string.Empty;
                    break;
                // An empty value gives no tip. Otherwise a case-insensitive match with the
                // localized true text selects the controlled message, and any other text selects
                // the not-controlled message.
                case "ControlledByChangeOrder":
                    if (StringUtils.IsNullOrEmpty(strCurrentValue))
                        break;
                    else if (string.Compare(strCurrentValue, realValueString, true) == 0)
                        dataTip = Resource.IDS_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP;
                    else
                        dataTip = Resource.IDS_NOT_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP;
                    break;
                // Only a true value gets a tip; false or any other text leaves the tip null.
                case "Equivalence":
                    if (string.Compare(strCurrentValue, realValueString, true) == 0)
                        dataTip = Resource.IDS_HAS_EQUIVALENCE_TOOLTIP;
                    break;
                case "CategoryGlyph":
                case "CategoryGlyph(Ver)":
                    // The type check at the top means this cast succeeds; the tip is the category
                    // name looked up from the revision's category id.
                    ItemRevisionExplorerObject item = explorerObject as ItemRevisionExplorerObject;
                    if (item == null)
                        break;
                    int cId = item.ItemRevision.CategoryId;
                    dataTip = ItemUI.ItemCategoryName(cId);
                    break;
                // Compares the cell's object value, not its text, with the lock constants that
                // GetExplorerObjectProperties writes: silver for locked revisions and gold for
                // revisions with a lifecycle id. Any other status gets an empty tip.
                case "File!VaultStatus":
                    if (string.Compare(currentCellValue.ToString(), GeneralUtils.VAULT_STATUS_GOLD_LOCK, true) == 0)
                        dataTip = Resource.IDS_ITEM_VAULT_STATUS_GOLD_LOCK;
                    else if (string.Compare(currentCellValue.ToString(), GeneralUtils.VAULT_STATUS_SILVER_LOCK, true) == 0)
                        dataTip = Resource.IDS_ITEM_VAULT_STATUS_SILVER_LOCK;
                    else
                        dataTip = string.Empty;
                    break;
            }

            return dataTip;
        }

        /// <summary>
        /// Collects the ItemRevision held by each explorer object and skips objects that hold
        /// anything else. When none are found, no request is sent.
        /// </summary>
        public void ClearDynamicPropertyValues(IList<IExplorerObject> explorerObjects)
        {
            List<Connectivity.Request.Foundation.Currency.IEntity> entities = new List<Connectivity.Request.Foundation.Currency.IEntity>();
            foreach (IExplorerObject eo in explorerObjects)
            {
                Services.Item.ItemRevision objContained = eo.ContainedObject as Services.Item.ItemRevision;
                if (objContained != null)
                    entities.Add(objContained);
            }
            if (entities.Count > 0)
            {
                // Only cached values of the Calculated kind are cleared for these entities.
                ClearPropertyCache request = new ClearPropertyCache(ConnectionManager.Instance.Connection, entities, Connectivity.Request.Foundation.Shared.PropertyUtils.EClearType.Calculated);
                RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            }
        }


        #endregion


        #region ISearchProvider Members

        /// <summary>
        /// Returns this instance, so Search, HasCapability and GetDefaultSearchLocations below
        /// serve searches for this type.
        /// </summary>
        public override ISearchProvider SearchProvider
        {
            get
            {
                return this;
            }
        }

        #endregion


        #region IObjectResolver Members

        /// <summary>
        /// The instance argument is not used. One ItemPreviewTabControl, wrapped in a ViewProvider,
        /// is created on first call and returned for every object.
        /// </summary>
        public override IViewProvider PreviewViewProvider(IExplorerObject instance)
        {
            if (this.m_viewProvider == null)
            {
                IExplorerControl previewer = new ItemPreviewTabControl();
                this.m_viewProvider = new ViewProvider(previewer, false);
            }

            return this.m_viewProvider;
        }

        public override IObjectResolver ObjectResolver
        {
            get { return this; }
        }

        /// <summary>
        /// Raised at the end of each LoadDefinitions. Handlers fill args.CustomProperties, and
        /// those definitions are appended to m_propertyList.
        /// </summary>
        public event EventHandler ItemRevisionPropertyListLoadListener;

        /// <summary>
        /// Write-only. Setting it to true makes the next PropertyList read call LoadDefinitions,
        /// which replaces m_propertyList with a fresh dictionary.
        /// </summary>
        public bool IsPropertyListShouldChanged
        {
            set{m_isPropertyListShouldChanged = value;}
        }

        /// <summary>
        /// Returns an array of URI schemes that this resolver is capable of resolving.  
        /// This does not include the trailing colon character.
        /// </summary>
        public string[] URISchemes
        {
            // With the scheme written as in the example below ("itemnumber:"), this returns
            // "itemnumber".
            get { return new string[] { URIscheme.TrimEnd(':') }; }
        }

        /// <summary>
        /// This method should resolve an identifier into the object it represents. 
        /// This can be an IExplorerObject or any other presentable object.
        /// </summary>
        /// <param name="uri">A URI to the object that the provider resolves</param>
        public IExplorerObject ResolveObject(string uri)
        {
            // Any exception raised while parsing or looking up the item is swallowed and yields
            // null. A URI that does not start with the scheme also yields null.
            try
            {
                // e.g. itemnumber:
                if (uri.StartsWith(URIscheme))
                {   // strip the 'itemnumber:' part of uri
                    // For example "itemnumber:100-200" gives the item number "100-200".
                    string partNumber = uri.Substring(URIscheme.Length);
                    // Always fetches the latest revision, because the URI carries only the item
                    // number.
                    Services.Item.ItemRevision itemRev = ItemServices.Instance.GetLatestItemRevisionByItemNumber(ConnectionManager.Instance.Connection, partNumber);
                    return new ItemRevisionExplorerObject(itemRev);
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// This method should return the URI that identifies the given object. 
        /// This does not include the trailing colon character.
        /// 
        /// The current object and its container are provided to allow the implementor 
        /// to produce a context-sensitive uri (for instance to build a relative file uri). 
        /// </summary>
        /// <param name="current">The object for which to produce the uri</param>
        /// <param name="container">The container in which the current object is present</param>
        public string GetObjectURI(IExplorerObject current, IExplorerObject container)
        {
            // Only item revisions can be encoded; any other object throws ApplicationException
            // instead of returning null. The container is not used.
            ItemRevisionExplorerObject item = current as ItemRevisionExplorerObject;
            if (item == null)
                throw new ApplicationException(Resource.IDS_INVALID_OBJECT_TYPE);

            // The revision is not part of the URI, so ResolveObject maps it back to the latest
            // revision of the same item.
            return URIscheme + item.ItemRevision.ItemNumber;
        }

        /// <summary>
        /// This method should return the metadata for the object image that identifies the given object. 
        /// 
        /// The current object and its container are provided to allow the implementor 
        /// to produce a context-sensitive image metadata. 
        /// </summary>
        /// <param name="current">The object for which to produce the metadata</param>
        /// <param name="container">The container in which the current object is present</param>
        public string GetObjectImageMetaData(IExplorerObject current, IExplorerObject container)
        {
            // Supplies no metadata; ResolveObjectImage ignores its metaData argument in any case.
            return string.Empty;
        }

        /// <summary>
        /// This method should return an ImageInfo object for a URI/metadata pair. This method will be called after GetObjectURI, 
        /// if the 'objectImageCallback' method was provided, so that custom image metadata can be provided for creating custom images. 
        /// The metadata can be null or 'IconMetaData.Default'.
        /// </summary>
        /// <param name="uri">A URI to the object that the provider resolves</param>
        /// <param name="metaData">The metadata associated with the object image</param>
        public ImageInfo ResolveObjectImage(string uri, string metaData)
        {
            // Returns the same item image for every URI and metadata, matching DefaultImageInfo.
            return VaultImages.GetImageInfo(VaultImages.ImageIds16.Item);
        }

        #endregion


        #region PropertyProvider.IPropertyDefinitionProvider Members

        public string Name
        {
            get
            {
                // Also returned as SearchTypeName and given to the property provider as its name.
                return Resource.IDS_ITEMS;
            }
        }

        public string SearchTypeName
        {
            get { return Name; }
        }

        /// <summary>
        /// Rebuilds all three caches from scratch, so any user-defined definitions merged in
        /// earlier are dropped. Inactive definitions are skipped. "VersionNumber" goes to the
        /// hidden list. Every other definition is stored by id in m_propertyList, and the
        /// definitions supplied by listeners are added after them. The returned dictionary is
        /// m_propertyList itself, which the PropertyList getter assigns back to the same field.
        /// </summary>
        public PropertyDefinitionDictionary LoadDefinitions()
        {
            this.m_internalPropertyList = new PropertyDefinitionDictionary();
            this.m_propertyList = new PropertyDefinitionDictionary();
            this.m_hiddenPropertyList = new PropertyDefinitionDictionary();

            // A null result leaves all three caches empty instead of failing.
            List<PropertyDefinition> propDefs = ItemDataMgr.Instance.GetAllItemPropertyDefinitions();

            if (propDefs != null)
            {
                foreach (PropertyDefinition propDef in propDefs)
                {
                    if (!propDef.Active)
                        continue;

                    this.m_internalPropertyList.Add(propDef);

                    // Hidden definitions were already added to the internal list above, so only
                    // m_propertyList leaves them out.
                    if (propDef.SystemName == "VersionNumber")
                        this.m_hiddenPropertyList.Add(propDef);
                    else
                        this.m_propertyList[propDef.Id] = propDef;
                }
            }

            // Listeners run after the server definitions are stored, so their custom definitions
            // are added on top of them.
            if (ItemRevisionPropertyListLoadListener != null)
            {
                ItemRevisionPropertyListLoadArgs args = new ItemRevisionPropertyListLoadArgs();
                ItemRevisionPropertyListLoadListener(this, args);
                if (args.CustomProperties.Count > 0)
                {
                    foreach (PropertyDefinition def in args.CustomProperties)
                    {
                        this.m_propertyList.Add(def);
                    }
                }
            }

            return this.m_propertyList;
        }


        /// <summary>
        /// Drops only the id list. Definitions already merged into m_propertyList stay until the
        /// next LoadDefinitions, and the next GetUserDefinedPropertyDefinitionList call fetches
        /// from the server again.
        /// </summary>
        public void ClearUserDefinedPropertyDefinitionList()
        {
            if (null != m_UDPpropertyList)
                m_UDPpropertyList = null;

        }

        /// <summary>
        /// On the first call, or after ClearUserDefinedPropertyDefinitionList, fetches the
        /// user-defined item definitions from the server. It merges those with a new id into
        /// m_propertyList, records their ids, and returns the fetched list itself. Later calls
        /// rebuild the list from the recorded ids through GetPropertyDefinition and skip any id
        /// that m_propertyList no longer holds.
        /// </summary>
        public List<PropertyDefinition> GetUserDefinedPropertyDefinitionList()
        {
            // Makes sure m_propertyList exists before definitions are merged into it.
            if (null == m_propertyList)
            {
                LoadDefinitions();
            }

            List<PropertyDefinition> requestedList = new List<PropertyDefinition>();

            // If the cache is empty, request the entire list of User defined properties from Vault;
            // add all to the better cache; to the m_UDPpropertyList; and return them all in one list.
            if (null == m_UDPpropertyList)
            {
                // Create the list of ids in m_UDPpropertyList if necessary.
                m_UDPpropertyList = new List<long>();

                // Cache every user defined property in our better cache m_propertyList
                // so they can be found by anyone. These are cached by FriendlyName and ID
                List<PropertyDefinition> udpList = new List<PropertyDefinition>();
                // The "ITEM" entity class and FilterByUserDefinedOnly limit the request to
                // user-defined item properties.
                GetPropertyDefinitions request = new GetPropertyDefinitions(ConnectionManager.Instance.Connection, "ITEM");
                request.FilterByUserDefinedOnly = true;
                RequestRuntimeManager.Instance.RequestExecutor.Execute(request);

                // Add all of them to the udpList variable
                foreach (PropertyDefinition propDef in request.Result.Values)
                {
                    udpList.Add(propDef);
                }

                // Now go back through the list and save equivalences in the better global cache
                // and add them to the requestedList
                foreach (PropertyDefinition propDef in udpList)
                {
                    // A definition with a new id whose system name is already cached first has the
                    // entry under that name removed. For example, with id 5 cached as "Color" and
                    // id 9 fetched as "Color", the "Color" entry is removed and id 9 is added, so
                    // a lookup by name finds the fetched definition.
                    if (!m_propertyList.ContainsKey(propDef.Id))
                    {
                        if (m_propertyList.ContainsKey(propDef.SystemName))
                            m_propertyList.Remove(propDef.SystemName);

                        m_propertyList.Add(propDef);
                    }

                    if (m_UDPpropertyList != null)
                    {
                        // The Contains check keeps each id once even if the server returns a
                        // definition twice.
                        if (!(m_UDPpropertyList.Contains(propDef.Id)))
                        {
                            m_UDPpropertyList.Add(propDef.Id);
                        }
                    }
                }

                // The first-call result is the list as fetched, and it includes definitions whose
                // id was already cached and so were not merged.
                return udpList;
            }

            // The cache exists, so fetch the list from the cache.

            PropertyDefinition currentDefinition;
            // Cached path: the order follows m_UDPpropertyList, which is the order of the first
            // fetch.
            foreach (long udpID in m_UDPpropertyList)
            {
                currentDefinition = GetPropertyDefinition(udpID);
                if (null != currentDefinition)
                {
                    requestedList.Add(currentDefinition);
                }
            }

            return requestedList;
        }

        /// <summary>
        /// Lookup by id, loading definitions on first use; an unknown id returns null.
        /// </summary>
        public PropertyDefinition GetPropertyDefinition(long propertyID)
        {
            if (null == m_propertyList)
            {
                LoadDefinitions();
            }

            if (m_propertyList.ContainsKey(propertyID))
                return m_propertyList[propertyID];

            return null;
        }

        /// <summary>
        /// Same lookup by system name, loading definitions on first use; an unknown name returns
        /// null.
        /// </summary>
        public PropertyDefinition GetPropertyDefinition(string propertySystemName)
        {
            if (null == m_propertyList)
            {
                LoadDefinitions();
            }

            if (m_propertyList.ContainsKey(propertySystemName))
                return m_propertyList[propertySystemName];

            return null;
        }

        /// <summary>
        /// Reloads while the flag is set, which includes the first read, and afterwards returns the
        /// cached dictionary until IsPropertyListShouldChanged is set to true again.
        /// </summary>
        public PropertyDefinitionDictionary PropertyList
        {
            get
            {
                if (this.m_isPropertyListShouldChanged)
                {
                    this.m_propertyList = LoadDefinitions();
                    m_isPropertyListShouldChanged = false;
                }
                return this.m_propertyList;
            }
        }

        /// <summary>
        /// Loads on first use. That load also replaces m_propertyList and the internal list.
        /// </summary>
        public PropertyDefinitionDictionary HiddenPropertyList
        {
            get
            {
                if (null == m_hiddenPropertyList)
                {
                    LoadDefinitions();
                }
                return this.m_hiddenPropertyList;
            }
        }

        #endregion


        #region ISearchProvider & IPropertyValueProvider Members

        /// <summary>
        /// The out values are set to empty, zero and None first, so the early returns leave them
        /// defined. The server conditions are converted into item-service conditions. If no
        /// location is the item master, or the vault root searched with subfolders, the result is
        /// empty. A single condition without a property runs a keyword search; anything else runs a
        /// property search. Paging goes through context.Bookmark and resultBookmark.
        /// </summary>
        public IList<IExplorerObject> Search(SearchData searchData, GridPageController.PageContext context,
                                             out string resultBookmark, out int totalRowCount, out IndexingStatus indexingStatus,
                                             out int numRestrictedObjects)
        {
            resultBookmark = string.Empty;
            totalRowCount = 0;
            indexingStatus = IndexingStatus.None;
            numRestrictedObjects = 0;

            SearchParameters param = searchData.m_searchParameters;

            List<Request.Foundation.Currency.SearchCondition> searchConditions = param.GetServerConditions();

            // if no conditions, create an empty one so Find All is generated
            if (searchConditions.Count == 0)
            {
                Request.Foundation.Currency.SearchCondition sc = new Connectivity.Request.Foundation.Currency.SearchCondition(
                    null, Request.Foundation.Currency.SearchType.Condition, string.Empty);

                searchConditions.Add(sc);
            }

            // Convert Request.Foundation.Currency.SearchCondition to Connectivity.Services.Item.SearchCondition
            List<Connectivity.Services.Item.SearchCondition> scList =
                new List<Connectivity.Services.Item.SearchCondition>(searchConditions.Count);

            for (int i = 0; i < searchConditions.Count; i++)
            {
                Request.Foundation.Currency.SearchCondition sc = searchConditions[i];
                Connectivity.Services.Item.SearchCondition sc2 = new Connectivity.Services.Item.SearchCondition();

                // The service receives the numeric value of the search type enum as its operator.
                sc2.SearchOperator = (long)(Int32)sc.Type;

                PropertyDefinition propDef = null;
                // Looked up by key through PropertyList, which may reload the definitions when the
                // flag is set.
                if (null != sc.PropertyKey)
                    propDef = this.PropertyList[sc.PropertyKey];

                if (null == propDef)
                {
                    // When the search covers several object types at once, a condition on a
                    // property this type lacks cannot match any item, so the whole search returns
                    // nothing. A null or empty key falls through and is treated as a keyword
                    // condition.
                    if ((searchData.m_searchParameters.PropertyProvider is MultiPropertyProvider && null != sc.PropertyKey &&
                        sc.PropertyKey != string.Empty))
                        return new List<IExplorerObject>(); // not a type that supports this property.  Return no objects.

                    // Keyword condition: property id 0 names no specific property. Only this
                    // branch sets PropSearchType; property conditions keep its default.
                    sc2.PropSearchType = Connectivity.Services.Item.SearchCondition.PropertySearchType.SingleProperty;
                    sc2.PropertyDefinitionID = 0;
                }
                else
                {
                    sc2.PropertyDefinitionID = propDef.Id;
                }

                // A null value leaves SearchText at its default.
                if (sc.Value != null)
                    sc2.SearchText = sc.Value;

                scList.Add(sc2);


            }

            // Searching needs at least one location that is the item master, or the vault root
            // with SearchSubfolders set; other locations give an empty result.
            bool select = false;
            foreach (Explorer.Framework.LocationContext location in param.Locations)
            {
                if ((location.GetExplorerObject(true) is ItemMaster)
                    || ((location.GetExplorerObject(true) is Connectivity.Application.VaultBase.Vault) && param.SearchSubfolders))
                {
                    select = true;
                    break;
                }
            }

            if (!select)
            {
                return new List<IExplorerObject>();
            }

            List<IExplorerObject> searchResult = null;
            try
            {
                //add search condition of show latest when it's from context menu.
                if (Connectivity.Application.VaultBase.ConnectionManager.Instance.SavedSearchData)
                {
                    searchConditions.Add(new Connectivity.Request.Foundation.Currency.SearchCondition(
                        null, Request.Foundation.Currency.SearchType.Value,
                        Connectivity.Application.VaultBase.Set.ContextMenu.FileProperties.cLatestVersions +
                        Boolean.TrueString));

                }


                // An empty "find all" search gives exactly one SingleProperty condition and goes
                // to keyword search. A single property condition, or two or more conditions, go to
                // property search.
                if (scList.Count == 1
                    && scList[0].PropSearchType ==
                    Connectivity.Services.Item.SearchCondition.PropertySearchType.SingleProperty)
                {
                    // The keyword path takes its keyword and sorts from searchData.m_regsiterData
                    // rather than from scList, and it is the only path that fills
                    // numRestrictedObjects.
                    searchResult = ExplorerObjects.ExplorerObject.ToIExplorer<ItemRevisionExplorerObject>(
                        Connectivity.Services.Item.ItemServices.Instance.GetSearchItems(
                        Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection,
                        searchData.m_regsiterData.RegisterKeyWord,
                        searchData.m_regsiterData.PropertySorts,
                        param.LatestOnly,
                        context.Bookmark,
                        out resultBookmark,
                        out totalRowCount,
                        out indexingStatus,
                        out numRestrictedObjects), context);

                    return searchResult;
                }

                // The property path sorts by context.InitialGridSort and leaves
                // numRestrictedObjects at 0.
                searchResult = ExplorerObjects.ExplorerObject.ToIExplorer<ItemRevisionExplorerObject>(
                    Connectivity.Services.Item.ItemServices.Instance.GetItemRevisionsByPropertySearchConditions(
                        Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection,
                        scList,
                        context.InitialGridSort,
                        param.LatestOnly,
                        context.Bookmark,
                        out resultBookmark,
                        out totalRowCount,
                        out indexingStatus), context);

            }
            catch (Exception)
            {
                throw;
            }

            return searchResult;
        }

        /// <summary>
        /// Only generic search is advertised; every other capability is reported as unsupported.
        /// </summary>
        public bool HasCapability(ESearchCapabilities capability)
        {
            switch (capability)
            {
                case ESearchCapabilities.Generic:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The default location is a new ItemMaster node, one of the locations Search accepts.
        /// </summary>
        public List<IExplorerTreenode> GetDefaultSearchLocations()
        {
            return new List<IExplorerTreenode>() { new ItemMaster() };
        }

        /// <summary>
        /// Refreshes the ItemUI lifecycle cache before any pass runs, then fetches values in passes
        /// with the current time as the date of interest.
        /// </summary>
        public void GetPropertyValues(BackgroundWorker worker, PropertyProvider.PropertyRetrievalArguments args)
        {
            ItemUI.RefreshLifeCycleCache();
            CommonGetPropertyValues(this, worker, args, DateTime.Now);
        }
        /// <summary>
        /// Static, so any value provider can reuse it. It sorts the requested definitions into four
        /// groups and fetches each group in its own pass through valueProvider.GetPropertyValues.
        /// Each pass sends its results through worker.ReportProgress. Passes run in this order:
        /// internal, time-sensitive, custom, then the MIME passes.
        /// </summary>
        public static void CommonGetPropertyValues(PropertyProvider.IPropertyValueProvider valueProvider, BackgroundWorker worker,
            PropertyProvider.PropertyRetrievalArguments args, DateTime dateOfInterest)
        {
            PropertyDefinitionDictionary internalProperties = new PropertyDefinitionDictionary();
            PropertyDefinitionDictionary customProperties = new PropertyDefinitionDictionary();
            PropertyDefinitionDictionary timeSensitiveProperties = new PropertyDefinitionDictionary();
            PropertyDefinitionDictionary mimeProperties = new PropertyDefinitionDictionary();


            // The order of the tests matters: "ItemEffectivity" counts as time-sensitive even when
            // it is internal or MIME, and MIME is checked before the internal flag.
            foreach (Request.Foundation.Currency.PropertyDefinition propDef in args.Definitions)
            {
                if (propDef.SystemName == "ItemEffectivity")
                {
                    timeSensitiveProperties.Add(propDef);
                }
                else if (propDef.DataType == PropertyDefinition.EDataType.MIME)
                {
                    mimeProperties.Add(propDef);
                }
                else if (propDef.IsInternal)
                    internalProperties.Add(propDef);
                else
                    customProperties.Add(propDef);
            }

            // The helper works out the MIME passes from the number of MIME properties and the
            // number of objects; each other non-empty group adds one pass.
            int totalPasses = Connectivity.Application.VaultBase.PropertyUtils.CalculateMimePasses(mimeProperties.Count,
                args.RetrievalObjects.Length);

            if (internalProperties.Count > 0)
                totalPasses++;

            if (customProperties.Count > 0)
                totalPasses++;

            if (timeSensitiveProperties.Count > 0)
                totalPasses++;

            // Passes are numbered from 1 so that the first report already shows progress.
            int currentPass = 1;

            PropertyProvider.PropertyRetrievalArguments passArgs;
            PropertyProvider.PropertyRetrievalIncrementalResults results;
            if (internalProperties.Count > 0)
            {
                passArgs = new PropertyProvider.PropertyRetrievalArguments(args.RetrievalObjects,
                    internalProperties.Values);

                results = new PropertyProvider.PropertyRetrievalIncrementalResults(
                    valueProvider.GetPropertyValues(passArgs),
                    internalProperties.Values);

                // Integer division: with 4 passes, 100/4 = 25 gives 25, 50 and 75; with 3 passes,
                // 100/3 = 33 gives 33, 66 and 99.
                worker.ReportProgress((100 / totalPasses) * currentPass, results);

                currentPass++;
            }

            if (timeSensitiveProperties.Count > 0)
            {
                passArgs = new PropertyProvider.PropertyRetrievalArguments(args.RetrievalObjects,
                    timeSensitiveProperties.Values);

                results = new PropertyProvider.PropertyRetrievalIncrementalResults(
                    valueProvider.GetPropertyValues(passArgs),
                    timeSensitiveProperties.Values);

                worker.ReportProgress((100 / totalPasses) * currentPass, results);

                currentPass++;
            }

            if (customProperties.Count > 0)
            {
                passArgs = new PropertyProvider.PropertyRetrievalArguments(args.RetrievalObjects,
                    customProperties.Values);

                results = new PropertyProvider.PropertyRetrievalIncrementalResults(
                    valueProvider.GetPropertyValues(passArgs),
                    customProperties.Values);

                worker.ReportProgress((100 / totalPasses) * currentPass, results);

                currentPass++;
            }

            // The helper receives the total and the next pass number for its own progress reports,
            // and its return value advances currentPass.
            currentPass = currentPass + Connectivity.Application.VaultBase.PropertyUtils.ProcessMimeProperties(valueProvider, mimeProperties, worker,
                args.RetrievalObjects, totalPasses, currentPass);

        }

        /// <summary>
        /// Collects values into a table keyed by explorer object, each entry a table from system
        /// name to value, and converts that into the provider's result type.
        /// </summary>
        public PropertyProvider.PropertyRetrievalValues GetPropertyValues(PropertyProvider.PropertyRetrievalArguments args)
        {
            Hashtable results = new Hashtable();

            this.GetExplorerObjectProperties(args.RetrievalObjects, args.Definitions, results);

            return PropertyProvider.PropertyRetrievalValues.FromHashtable(results);
        }


        /// <summary>
        /// Draws on three sources: a server query for non-internal definitions, fields of the
        /// already-loaded ItemRevision for internal ones, and an effectivity query for
        /// "ItemEffectivity". Objects that are not ItemRevisionExplorerObject are skipped. Each
        /// source adds to an object's existing table rather than replacing it, so the order of the
        /// sources does not lose values.
        /// </summary>
        public void GetExplorerObjectProperties(IEnumerable explorerObjects, IEnumerable properties, Hashtable results)
        {

            // Several explorer objects can wrap the same iteration, so eoDict maps each iteration
            // id to all of them and one server value fills each object.
            Dictionary<long, List<IExplorerObject>> eoDict = new Dictionary<long, List<IExplorerObject>>();
            List<long> itemIdEOs = new List<long>();
            ItemRevisionExplorerObject eo;
            foreach (IExplorerObject obj in explorerObjects)
            {
                if (obj is ItemRevisionExplorerObject)
                {
                    eo = obj as ItemRevisionExplorerObject;
                    // itemIdEOs gets one id per object, so repeated iterations appear more than
                    // once in the server request.
                    itemIdEOs.Add(eo.ItemRevision.IterationID);
                    if (!eoDict.ContainsKey(eo.ItemRevision.IterationID))
                        eoDict[eo.ItemRevision.IterationID] = new List<IExplorerObject>();
                    eoDict[eo.ItemRevision.IterationID].Add(eo);
                }
            } // foreach()

            List<long> ids = new List<long>();
            List<PropertyDefinition> timeSensitive = new List<PropertyDefinition>();
            List<PropertyDefinition> internalProps = new List<PropertyDefinition>();
            // Maps property ids to system names so server results can be stored under their system
            // name.
            Dictionary<long, string> dict = new Dictionary<long, string>();
            List<string> booleanProps = new List<string>();

            foreach (PropertyDefinition propDef in properties)
            {
                if (propDef.SystemName == "ItemEffectivity")
                {
                    timeSensitive.Add(propDef);
                }
                else if (!propDef.IsInternal)
                {
                    ids.Add(propDef.Id);
                    dict[propDef.Id] = propDef.SystemName;
                }
                else
                {
                    internalProps.Add(propDef);
                }


                // Equivalence and ControlledByChangeOrder are noted whatever their group, so their
                // server values are normalized below.
                if (propDef.SystemName == "Equivalence" ||
                    propDef.SystemName == "ControlledByChangeOrder")
                    booleanProps.Add(propDef.SystemName);
            }

            List<PropertyItem> items = new List<PropertyItem>();
            try
            {
                // The server is called only when there is at least one item and one non-internal
                // property. Any failure is swallowed, which leaves items empty and those columns
                // unfilled.
                if (itemIdEOs != null && itemIdEOs.Count != 0 && ids != null && ids.Count != 0)
                {
                    items = ItemServices.Instance.GetPropertyItems(ConnectionManager.Instance.Connection, itemIdEOs, ids);
                }
            }
            catch (Exception)
            {
                // silent
            }
            foreach (PropertyItem item in items)
            {
                foreach (IExplorerObject eObj in eoDict[item.ObjectID])
                {
                    Hashtable dataTable = results[eObj] as Hashtable;
                    if (dataTable == null)
                    {
                        dataTable = new Hashtable();
                        results[eObj] = dataTable;
                    }

                    string propertySystemName = dict[item.PropertyDefinitionID];

                    // Null or "false" (any case, trimmed) becomes the localized false text, "true"
                    // becomes the localized true text, and any other text is left unchanged.
                    // GetDataTip compares against this text.
                    if (booleanProps.Contains(propertySystemName))
                    {
                        if (null == item.Value || string.Compare(item.Value.ToString().Trim(), false.ToString(), true) == 0)
                            item.Value = Resource.IDS_BOOLVALUE_FALSE.Trim();
                        else if (string.Compare(item.Value.ToString().Trim(), true.ToString(), true) == 0)
                            item.Value = Resource.IDS_BOOLVALUE_TRUE.Trim();
                    }
                    // A missing thumbnail is replaced by the empty-item thumbnail resource.
                    if (propertySystemName == "Thumbnail" && item.Value == null)
                        item.Value = Request.Item.Resource.EmptyItemThumbnail;
                    // Numeric compliance codes become display strings. Unknown, Corrupted, Fixable
                    // and unlisted codes keep the raw value, and so does a value that fails
                    // conversion, because that exception is swallowed.
                    if (propertySystemName == "Compliance"
                        || propertySystemName == "Compliance(Ver)")
                    {
                        try
                        {
                            ComplianceEnum compliance = (ComplianceEnum)Convert.ToInt32(item.Value);

                            switch (compliance)
                            {

                                case ComplianceEnum.Compliant:
                                    item.Value = ComplianceStrings.Compliant;
                                    break;
                                case ComplianceEnum.NonCompliantFormat:
                                    item.Value = ComplianceStrings.NonCompliantFormat;
                                    break;
                                case ComplianceEnum.NonCompliantWriteBack:
                                    item.Value = ComplianceStrings.NonCompliantWriteBack;
                                    break;
                                case ComplianceEnum.NonCompliantWriteBackAndFormat:
                                    item.Value = ComplianceStrings.NonCompliantWriteBackAndFormat;
                                    break;
                                case ComplianceEnum.CompliancePending:
                                    item.Value = ComplianceStrings.CompliancePending;
                                    break;
                                case ComplianceEnum.ComplianceError:
                                    item.Value = ComplianceStrings.ComplianceError;
                                    break;
                                case ComplianceEnum.NotCalculated:
                                    item.Value = ComplianceStrings.NotCalculated;
                                    break;
                                case ComplianceEnum.Unknown:
                                    break;
                                case ComplianceEnum.Corrupted:
                                    break;
                                case ComplianceEnum.Fixable:
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch
                        {
                        }

                    }
                    // Stored under the system name, the same key GetDataTip and
                    // GetPropertyHeaderImage use.
                    dataTable[propertySystemName] = item.Value;
                }
            } // foreach PropertyItem

            // Get all the internal property values.
            if (internalProps.Count > 0)
            {
                // Internal values come from the revision the object already holds; only EntityPath
                // sends a server request.
                foreach (IExplorerObject obj in explorerObjects)
                {
                    ItemRevisionExplorerObject eObj = null;
                    if (obj is ItemRevisionExplorerObject)
                    {
                        eObj = obj as ItemRevisionExplorerObject;

                        // Say, Equivalence is not an internal property. 
                        // Such a property has been read into the Hashtable by the previous foreach section,
                        // we should be careful to just add more to dataTable.

                        Hashtable dataTable = results[obj] as Hashtable;
                        if (dataTable == null)
                        {
                            dataTable = new Hashtable();
                            results[obj] = dataTable;
                        }

                        foreach (PropertyDefinition propDef in internalProps)
                        {
                            switch (propDef.SystemName)
                            {
                                case "Name":
                                case "Number":
                                    // Both names take the explorer object's Name.
                                    dataTable[propDef.SystemName] = eObj.Name;
                                    break;
                                case "Title(Item,CO)":
                                    dataTable[propDef.SystemName] = eObj.ItemRevision.Title;
                                    break;
                                case "Description(Item,CO)":
                                    dataTable[propDef.SystemName] = eObj.ItemRevision.Description;
                                    break;
                                case "Units":
                                    dataTable[propDef.SystemName] = eObj.ItemRevision.Unit;
                                    break;
                                case "CategoryName":
                                    int catId = eObj.ItemRevision.CategoryId;
                                    dataTable[propDef.SystemName] = ItemUI.ItemCategoryName(catId);
                                    break;
                                case "State":
                                    // The lifecycle id is cast to int before the state name is
                                    // looked up.
                                    int lifeCycleDefId = (int)eObj.ItemRevision.LifecycleID;
                                    dataTable[propDef.SystemName] = ItemUI.ItemStateName(lifeCycleDefId);
                                    break;
                                case "Revision":
                                    dataTable[propDef.SystemName] = eObj.ItemRevision.Revision;
                                    break;
                                case "ItemEffectivityStart":
                                    DateTime valueDate = eObj.ItemRevision.EffectStartDate;
                                    // A date of 1 January in year 1 (the date part of
                                    // DateTime.MinValue) means no date is set, so the cell gets
                                    // null instead of that date, whatever its time part.
                                    if (valueDate.Day == 1 && valueDate.Month == 1 && valueDate.Year == 1)
                                        dataTable[propDef.SystemName] = null;
                                    else
                                        dataTable[propDef.SystemName] = valueDate;
                                    break;
                                case "ItemEffectivityEnd":
                                    DateTime valueDate11 = eObj.ItemRevision.EffectEndDate;
                                    if (valueDate11.Day == 1 && valueDate11.Month == 1 && valueDate11.Year == 1)
                                        dataTable[propDef.SystemName] = null;
                                    else
                                        dataTable[propDef.SystemName] = valueDate11;
                                    break;

                                case "EntityIcon":
                                    dataTable[propDef.SystemName] = new ImageInfo(Resource.IDS_ITEM, VaultImages.GetImage(VaultImages.ImageIds16.Item));
                                    break;
                                case "EntityType":
                                    // Every object gets the same entity class, fetched again for
                                    // each object.
                                    Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityClass entityClass = FoundationRW.GetEntityClass("ITEM");
                                    dataTable[propDef.SystemName] = entityClass;
                                    break;
                                case "EntityPath":
                                    // Revisions without link info get no path entry; every other
                                    // revision costs one server request.
                                    if (eObj.ItemRevision.LinkInfo == null)
                                        break;
                                    GetLinkParentDisplayPath request = new GetLinkParentDisplayPath(
                                        ConnectionManager.Instance.Connection, eObj.ItemRevision.LinkInfo.Parent);
                                    RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
                                    dataTable[propDef.SystemName] = request.Result;

                                    break;

                                // Always false in this table.
                                case "ItemCheckDuplicate{Internal}":
                                    dataTable[propDef.SystemName] = false;
                                    break;
                                case "File!VaultStatus":
                                    // A locked revision shows silver whatever its lifecycle.
                                    // Otherwise a nonzero lifecycle id shows gold, and anything
                                    // else shows a blank cell. GetDataTip turns silver and gold
                                    // into tooltips.
                                    if (eObj.ItemRevision.Locked)
                                    {
                                        dataTable[propDef.SystemName] = GeneralUtils.VAULT_STATUS_SILVER_LOCK;
                                    }
                                    else if (eObj.ItemRevision.LifecycleID != 0)
                                    {
                                        dataTable[propDef.SystemName] = GeneralUtils.VAULT_STATUS_GOLD_LOCK;
                                    }
                                    else
                                    {
                                        dataTable[propDef.SystemName] = GeneralUtils.VAULT_STATUS_BLANK_CELL;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            if (timeSensitive.Count > 0)
            {
                // Iteration ids of all item revisions, repeats included, are queried in one call
                // with the current time.
                List<long> itemList = new List<long>();

                foreach (IExplorerObject obj in explorerObjects)
                {
                    ItemRevisionExplorerObject eObj = null;
                    if (obj is ItemRevisionExplorerObject)
                    {
                        eObj = obj as ItemRevisionExplorerObject;
                        itemList.Add(eObj.ItemRevision.IterationID);
                    }
                }

                List<Connectivity.Services.Item.ItemsAndEffectivity> itemsAndEffectivity =
                    Connectivity.Services.Item.ItemServices.Instance.
                        GetItemEffectivityByItemIdsAndDate(
                        Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection,
                        itemList.ToArray(), DateTime.Now);

                // Indexed by iteration id; a later entry for the same id overwrites an earlier
                // one.
                Dictionary<long, Connectivity.Services.Item.ItemsAndEffectivity> dateSensitiveDictionary
                    = new Dictionary<long, Connectivity.Services.Item.ItemsAndEffectivity>();

                foreach (Connectivity.Services.Item.ItemsAndEffectivity item in itemsAndEffectivity)
                {
                    dateSensitiveDictionary[item.ItemIterationID] = item;
                }

                foreach (IExplorerObject obj in explorerObjects)
                {
                    ItemRevisionExplorerObject eObj = null;
                    if (obj is ItemRevisionExplorerObject)
                    {
                        eObj = obj as ItemRevisionExplorerObject;
                        Hashtable dataTable = results[obj] as Hashtable;
                        if (dataTable == null)
                        {
                            dataTable = new Hashtable();
                            results[obj] = dataTable;
                        }

                        foreach (PropertyDefinition propDef in timeSensitive)
                        {
                            switch (propDef.SystemName)
                            {
                                case "ItemEffectivity":
                                    // A revision with no effectivity entry gets no value written.
                                    if (dateSensitiveDictionary.ContainsKey(eObj.ItemRevision.IterationID))
                                        dataTable[propDef.SystemName] = ItemUI.ItemEffectivity(dateSensitiveDictionary[eObj.ItemRevision.IterationID].Effectivity);
                                    break;
                            }
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Column header image chosen by system name, covering largely the same columns GetDataTip
        /// handles; any other column gets null.
        /// </summary>
        public System.Drawing.Image GetPropertyHeaderImage(Connectivity.Request.Foundation.Currency.PropertyDefinition propDef)
        {
            string systemName = propDef.SystemName;

            Image image = null;
            if (systemName == "NumManualAttachments")
            {
                image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.Attachment);
            }
            else if (systemName == "ControlledByChangeOrder")
            {
                image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.Check);
            }
            else if (systemName == "Compliance" || systemName == "Compliance(Ver)")
            {
                image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.UnderConstructionLocked);
            }
            else if (systemName == "Equivalence")
            {
                image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.Link);
            }
            else if (systemName == "EntityIcon")
            {
                image = VaultImages.GetImage(VaultImages.ImageIds16.Item);
            }
            else if (propDef.SystemName == "CategoryGlyph" ||
                     propDef.SystemName == "CategoryGlyph(Ver)")
            {
                image = PropertyImageConstants.CategoryGlyphColumnHeader;
            }
            else if (systemName == "File!VaultStatus")
            {
                image = Document.DocumentImages.GetImage(Document.DocumentImages.ImageIds16.MarkupOpen);
            }
            return image;
        }

        /// <summary>
        /// Maps a grid context name to the type that stores that grid's state. An unknown context
        /// falls back to ItemMasterGridState, the same type "Item Master Grid" uses.
        /// </summary>
        public System.Type GetPersistentGridStateType(string context)
        {
            switch (context)
            {
                case "AdvancedSearch":
                    return typeof(AdvancedItemSearchGridState);
                case "Item Master Grid":
                    return typeof(ItemMasterGridState);
                case "Item RevHistory Grid":
                    return typeof(ItemRevHistoryGridState);
                case "Item RevWhereUsed TreeList":
                    return typeof(ItemWhereUsedGridState);
                case "AddParentFromCO":
                    return typeof(ItemWhereUsedSelectFromCOGridState);

                case "Item Master Grid(Last7Days)":
                    return typeof(ItemMasterLast7DaysGridState);
                case "Item Master Grid(Assembly Items)":
                    return typeof(ItemMasterShowAllAssemblyItemsGridState);
                case "Item Master Grid(Part Items)":
                    return typeof(ItemMasterShowAllPartItemsGridState);
                case "Item Master Grid(Document Items)":
                    return typeof(ItemMasterShowAllDocumentItemsGridState);
                case "Item Master Grid(Electrical Items)":
                    return typeof(ItemMasterShowAllElectricalItemsGridState);
                case "Item Master Grid(Electrical Project Items)":
                    return typeof(ItemMasterShowAllElectricalProjectItemsGridState);
                case "GoTo Item Grid":
                    return typeof(GoToItemGridState);
                case "Select Duplicates Grid":
                    return typeof(SelectDuplicatesGridState);
                default:
                    return typeof(ItemMasterGridState);
            }
        }

        #endregion

        /// <summary>
        /// Always returns null, and the setter discards the value it is given.
        /// </summary>
        public IPropertyEditor PropertyEditor
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        #region IAutomationHandler Members

        /// <summary>
        /// Opens the item through a shortcut that navigates to the item master and views the URI
        /// built from the scheme and operation.ObjectID. This is the same form GetObjectURI
        /// produces, so ObjectID is treated as an item number. When Select returns false, an error
        /// showing that id is displayed.
        /// </summary>
        public void Execute(AutomationOperation operation)
        {
            LocationContext navigationContext = new LocationContext(new ItemMaster());
            LocationContext viewContext = new LocationContext();
            viewContext.URI = URIscheme + operation.ObjectID;

            Shortcut shortcut = new Shortcut();
            shortcut.ViewContext = viewContext;
            shortcut.NavigationContext = navigationContext;

            // Select is called with null.
            if (!shortcut.Select(null))
            {
                string strCaption = Resource.IDS_Null_Item_Found_Caption;
                string strMsg = string.Format(Resource.IDS_Null_Item_Found_Message, operation.ObjectID);

                Library.ShowError(strMsg, strCaption);
            }
        }
        #endregion


    }
}
