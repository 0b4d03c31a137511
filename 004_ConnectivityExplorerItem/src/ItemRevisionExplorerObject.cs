/*
 * Wraps a vault ItemRevision for the explorer tree, plot jobs, shortcuts and extension commands.
 * User-defined property values and the thumbnail are fetched from the item service on first read
 * and cached on the instance. RefreshUDPs loads the property values for one revision. The static
 * RefreshUdpsForMultipleRevisions fetches the values for many revisions in a single
 * GetPropertyItems call and fills each object's cache. Plotting gathers file versions that are
 * attached directly or that belong to BOM children, and the factory at the end rebuilds an
 * instance from a saved plot identity, first by object URI and otherwise by iteration id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Common.BatchPlot;
using Connectivity.Explorer.Foundation;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Framework.ShortcutMgr;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Request.ObjectResolver;
using Connectivity.Services.Document;
using Connectivity.Services.Item;


namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Equality, hash code, name and identifiers all come from the wrapped ItemRevision, so two
    /// wrappers of the same revision count as one object in hash-based collections.
    /// </summary>
    public class ItemRevisionExplorerObject : IExplorerObject, IUrlGenerator, IPlotable, IExplorerShortcut, ICommandExtensionSelectionIdProvider
    {
        #region Member variables
        /// <summary>
        /// Wrapped service object; nearly every member reads it, so a null value makes them throw.
        /// </summary>
        ItemRevision m_itemRevision;
        /// <summary>
        /// A null value means "not loaded"; the UDPs getter then calls RefreshUDPs, which goes to
        /// the server.
        /// </summary>
        ItemProperties m_UDPList = null; // cached here for better perfomrance
        /// <summary>
        /// Only stored and returned through ForceRefresh; nothing in this class acts on it.
        /// </summary>
        bool forceRefresh = false;
        /// <summary>
        /// Once non-null, the Thumbnail getter returns it without querying the server again.
        /// </summary>
        Image m_thumbnail;
        /// <summary>
        /// Raw property bytes that the Thumbnail getter decodes into m_thumbnail.
        /// </summary>
        byte[] m_thumbnailByteArray;
        bool m_bDirtyThumbnail = false;
        #endregion
        #region implements IExplorerObject
        /// <summary>
        /// Refresh the cached UDPs
        /// </summary>
        public void RefreshUDPs()
        {
            // reset the cached UDPs
            UDPs = null;

            // get udp definition list
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> udpDefs = this.PropertyProvider.GetUserDefinedPropertyDefinitionList();

            // prepare the data for GetPropertyItems call
            List<long> propDefIds = new List<long>(udpDefs.Count);
            // GetPropertyItems takes a list of object ids; here it holds only this revision's
            // iteration id.
            List<long> pId = new List<long>(1);
            pId.Add(ItemRevision.IterationID);

            for (int i = 0; i < udpDefs.Count; i++)
            {
                Connectivity.Request.Foundation.Currency.PropertyDefinition udpDef = udpDefs[i];
                propDefIds.Add(udpDef.Id);
            }

            List<Connectivity.Request.Foundation.Currency.PropertyItem> propValueItems
                = new List<Connectivity.Request.Foundation.Currency.PropertyItem>();
            // When there are no user-defined property definitions the service call is skipped, and
            // the cache is left empty rather than null.
            if (pId != null && pId.Count != 0 && propDefIds != null && propDefIds.Count != 0)
            {
                // One round trip returns a property item for each value found for this revision
                // and these definition ids.
                propValueItems = Connectivity.Services.Item.ItemServices.Instance.GetPropertyItems(
                                    ConnectionManager.Instance.Connection, pId, propDefIds);
            }

            // Cached ExplorerPropertyObjects in a ItemProperty instance
           _ItemProperties itemProperties = new _ItemProperties(ItemRevision.IterationID);
            // also add it in UDPprovider - wrapper over item props
          
            m_UDPList = new ItemProperties(itemProperties, udpDefs);

            // add all of property values to its explorer objects
            foreach (Connectivity.Request.Foundation.Currency.PropertyItem propItem in propValueItems)
            {
                // Pairs each value with its definition by id, a values-times-definitions scan;
                // values whose definition id is not in udpDefs are dropped.
                foreach (Connectivity.Request.Foundation.Currency.PropertyDefinition propDef in udpDefs)
                {
                    if (propItem.PropertyDefinitionID == propDef.Id)
                    {
                        ItemProperty itemProperty = new ItemProperty(itemProperties, propDef, propItem);
                        itemProperties.Add(propDef, itemProperty);
                        // Stops at the first matching definition, so each value is added at most
                        // once.
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Batched form of RefreshUDPs for many revisions: one server call instead of one per
        /// object. The list must be non-null. If two objects share an iteration id, the later one
        /// takes the dictionary slots, so only its cache receives values and the earlier one's
        /// cache stays empty.
        /// </summary>
        public static void RefreshUdpsForMultipleRevisions(List<ItemRevisionExplorerObject> itemRevExps)
        {
            foreach (ItemRevisionExplorerObject itemRevExp in itemRevExps)
            {
                // Assigning through the setter clears the cache without triggering the lazy reload
                // in the getter.
                itemRevExp.UDPs = null;
            }

            // Same provider lookup as the PropertyProvider property, done statically because no
            // instance is available here.
            var itemProvider = (ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)];

            

            // get udp definition list
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> udpDefs = itemProvider.GetUserDefinedPropertyDefinitionList();

            // prepare the data for GetPropertyItems call
            List<long> pIds = new List<long>(1);
            foreach (ItemRevisionExplorerObject itemRevExp in itemRevExps)
            {
                pIds.Add(itemRevExp.ItemRevision.IterationID);
            }

            List<long> propDefIds = new List<long>(udpDefs.Count);
            Dictionary<long, Connectivity.Request.Foundation.Currency.PropertyDefinition> udpDefsDict = new Dictionary<long, Connectivity.Request.Foundation.Currency.PropertyDefinition>();

            for (int i = 0; i < udpDefs.Count; i++)
            {
                Connectivity.Request.Foundation.Currency.PropertyDefinition udpDef = udpDefs[i];
                propDefIds.Add(udpDef.Id);
                // Indexing by definition id turns the per-value match below into a constant-time
                // lookup; if ids repeat, the last definition wins.
                udpDefsDict[udpDef.Id] = udpDef;
            }

            List<Connectivity.Request.Foundation.Currency.PropertyItem> propValueItems
                = new List<Connectivity.Request.Foundation.Currency.PropertyItem>();

            // An empty input list or an empty definition list skips the call, and every object
            // then ends up with an empty, non-null cache, so reading UDPs does not refetch.
            if (pIds != null && pIds.Count != 0 && propDefIds != null && propDefIds.Count != 0)
            {
                propValueItems = Connectivity.Services.Item.ItemServices.Instance.GetPropertyItems(
                            ConnectionManager.Instance.Connection, pIds, propDefIds);
            }

            Dictionary<long, ItemRevisionExplorerObject> itemRevDict = new Dictionary<long, ItemRevisionExplorerObject>();
            Dictionary<long, _ItemProperties> itemPropDict = new Dictionary<long, _ItemProperties>();


            // Each object gets a fresh cache before any values arrive, so objects that have no
            // values still hold an empty set.
            foreach (ItemRevisionExplorerObject itemRevExp in itemRevExps)
            {
                // Cached ExplorerPropertyObjects in a ItemProperty instance
               var itemProperties = new _ItemProperties(itemRevExp.ItemRevision.IterationID);

                // also add it in UDPprovider - wrapper over item props
                itemRevExp.UDPs = new ItemProperties(itemProperties, udpDefs);

                // Both dictionaries are keyed by iteration id, which is matched below against each
                // value's ObjectID.
                itemRevDict[itemRevExp.ItemRevision.IterationID] = itemRevExp;
                itemPropDict[itemRevExp.ItemRevision.IterationID] = itemProperties;
            }

            // add all of property values to its explorer objects
            foreach (Connectivity.Request.Foundation.Currency.PropertyItem propItem in propValueItems)
            {
                // Values for unknown definitions or for objects outside the input list are
                // skipped.
                if (udpDefsDict.ContainsKey(propItem.PropertyDefinitionID)
                    && itemRevDict.ContainsKey(propItem.ObjectID)
                    && itemPropDict.ContainsKey(propItem.ObjectID))
                {
                    Connectivity.Request.Foundation.Currency.PropertyDefinition propDef = udpDefsDict[propItem.PropertyDefinitionID];
                    ItemRevisionExplorerObject itemRevExp = itemRevDict[propItem.ObjectID];
                    _ItemProperties itemProperties = itemPropDict[propItem.ObjectID];

                    ItemProperty itemProperty = new ItemProperty(itemProperties, propDef, propItem);
                    itemProperties.Add(propDef, itemProperty);
                }
            }

        }


        /// <summary>
        /// The setter does not reset m_UDPList or the thumbnail fields, so they keep whatever was
        /// loaded for the earlier revision.
        /// </summary>
        public ItemRevision ItemRevision
        {
            get
            {
                return m_itemRevision;
            }
            set
            {
                m_itemRevision = value;
            }
        }
        #endregion implements IExplorerObject

        /// <summary>
        /// Only stores the revision; no server call happens until UDPs, Thumbnail or a plot member
        /// is read.
        /// </summary>
        public ItemRevisionExplorerObject(ItemRevision itemRevision)
        {
            m_itemRevision = itemRevision;
        }

        #region IExplorerObject Members
        public void RefreshState()
        { }

        public Connectivity.Request.Foundation.Currency.ImageInfo GetImage()
        {
            return VaultImages.GetImageInfo(VaultImages.ImageIds16.ItemRevision_16);
        }

        /// <summary>
        /// The item number is also used for Label, ToString and the URL that GenerateUrl builds.
        /// </summary>
        public string Name
        {
            get { return ItemRevision.ItemNumber; }
        }


        public object ContainedObject
        {
            get { return m_itemRevision; }
        }

        /// <summary>
        /// The first read after construction, or after setting null, fetches the values from the
        /// server through RefreshUDPs.
        /// </summary>
        public ItemProperties UDPs
        {
            get
            {
                if (m_UDPList == null) RefreshUDPs();
                return m_UDPList;
            }
            set
            {
                m_UDPList = value;
            }
        }

        /// <summary>
        /// Defaults to true and is only stored by this class.
        /// </summary>
        private bool m_compliant = true;
        public bool Compliant
        {
            get { return m_compliant; }
            set { m_compliant = value; }
        }
        #endregion IExplorerObject Members

        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Only a successful load is cached. A missing thumbnail definition, an empty result or an
        /// exception returns null without caching, so every later read queries the server again.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                if (m_thumbnail != null)
                    return m_thumbnail;

                try
                {
                    Connectivity.Request.Foundation.Currency.PropertyDefinition thumbnailPropDef = GetThumbnailPropertyDef();
                    if (thumbnailPropDef == null)
                        return null;

                    List<long> pid = new List<long>(1);
                    pid.Add(ItemRevision.IterationID);

                    List<long> propDefIDs = new List<long>(1);
                    propDefIDs.Add(thumbnailPropDef.Id);

                    List<Connectivity.Request.Foundation.Currency.PropertyItem> propVals =
                        ItemServices.Instance.GetPropertyItems(ConnectionManager.Instance.Connection, pid, propDefIDs);

                    // No stored value for this revision yields null.
                    if (propVals == null || propVals.Count == 0)
                        return null;

                    // Only one object id and one definition id were requested, so the first item
                    // holds the thumbnail.
                    Connectivity.Request.Foundation.Currency.PropertyItem currentProp = propVals[0];

                    // A value that is not a byte array gives null here.
                    m_thumbnailByteArray = currentProp.Value as byte[];
                    m_thumbnail = Autodesk.DataManagement.Client.Framework.Internal.ImageUtils.ClipBoardFormatToImage(m_thumbnailByteArray, 32 * 3, false);


                    return m_thumbnail;

                }
                catch (Exception ex)
                {
                    // Exceptions are written to the console and otherwise swallowed; the getter
                    // then falls through to return null.
                    Console.WriteLine("{0}", ex.ToString());
                }

                return null;

            }

            // Setting null makes the next read reload from the server. The byte array is left
            // unchanged.
            set
            {
                m_thumbnail = value;
            }
        }

        /// <summary>
        /// Loads the bytes through the Thumbnail getter when they are missing. If an image was set
        /// directly, that getter returns the cached image without fetching, so this can still
        /// return null.
        /// </summary>
        public byte[] ThumbnailByteArray
        {
            get
            {

                if (m_thumbnailByteArray == null)
                {
                    m_thumbnail = Thumbnail;
                }
                return m_thumbnailByteArray;
            }
        }

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        public bool IsThumbnailDirty
        {
            get
            {
                return m_bDirtyThumbnail;
            }
            set
            {
                m_bDirtyThumbnail = value;
            }
        }

        public bool ForceRefresh
        {
            get { return forceRefresh; }
            set { forceRefresh = value; }
        }

        /// <summary>
        /// Looked up in the type manager on every access. The cast throws InvalidCastException if
        /// the registered provider is not an ItemObjectType.
        /// </summary>
        internal ItemObjectType PropertyProvider
        {
            get { return (ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof (ItemRevisionExplorerObject)]; }
        }

        /// <summary>
        /// Linear scan for the first definition whose SystemName is exactly "Thumbnail".
        /// string.Equals here is ordinal and case-sensitive, and null is returned when there is no
        /// match.
        /// </summary>
        public Connectivity.Request.Foundation.Currency.PropertyDefinition GetThumbnailPropertyDef()
        {
            Connectivity.Request.Foundation.Currency.PropertyDefinitionDictionary propDefList = PropertyProvider.PropertyList;

            foreach (Connectivity.Request.Foundation.Currency.PropertyDefinition propDef in propDefList.Values)
            {
                if (propDef.SystemName.Equals("Thumbnail"))
                    return propDef;
            }
            return null;
        }
        #region HTML Properties
        #region IUrlGenerator Members

        /// <summary>
        /// tagData is ignored. The item number is URL-encoded, so "AB 100" becomes "AB+100", then
        /// combined with the vault and server names and a fixed ItemRevision select command. new
        /// Uri throws if the combined string is not a valid absolute URI.
        /// </summary>
        public System.Uri GenerateUrl(object tagData)
        {
            string itemNumber = HttpUtility.UrlEncode(Name);

            string request =
                FoundationRequestWrapper.GenerateUrl(itemNumber, ConnectionManager.Instance.Connection.Vault, ConnectionManager.Instance.Connection.Server, "&ObjectType=ItemRevision&Command=Select");
            return new Uri(request.ToString());
        }
        /// <summary>
        /// Always reports a URL, regardless of tagData.
        /// </summary>
        public bool IsUrlAvailable(object tagData)
        {
            return true;
        }

        #endregion
        #endregion
        #region Private Methods
        /// <summary>
        /// Get a list of FileVersions related to the given ItemRevisionExplorerObject
        /// The list is generated in two steps
        /// 1. Get FileVersions directly associated with given ItemRevisionExplorerObject.
        /// 2. Use GetAllBOMLinksAndRevisionsByDate to get the ItemRevisionExplorerObjects related to the given ItemRevisionExplorerObject,
        ///    then get the FileVersions associated with those ItemRevisionExplorerObject.
        /// </summary>
        /// <returns>a list of FileVersions directly or indirectly associated with given ItemRevisionExplorerObject
        /// </returns>
        private List<Connectivity.Services.Document.FileVersion> GetRelatedFileVersions(bool latest)
        {
            List<Connectivity.Services.Document.FileVersion> fileVersions = new List<Connectivity.Services.Document.FileVersion>();
            List<Connectivity.Services.Document.FileVersion> fileVersions_tmp = null;

            //Get FileVersions directly associated with given ItemRevisionExplorerObject

            fileVersions = GetFileVersions();

            //Get FileVersions indirectly associated with given ItemRevisionExplorerObject

            Connectivity.Services.Item.BOMLinkAndRevisions links = Connectivity.Services.Item.ItemServices.Instance.GetAllBOMLinksAndRevisionsByDate(ConnectionManager.Instance.Connection, ItemRevision.IterationID, DateTime.Now, Connectivity.Services.Item.BOMLinkAndRevisions.BOMType.PRIMARY, Connectivity.Services.Item.BOMLinkAndRevisions.BOMViewEditOptions.CONFIGURED);

            List<Connectivity.Services.Item.ItemIterationDependency> childrenLinks = new List<Connectivity.Services.Item.ItemIterationDependency>();

            // Fills childrenLinks with the child links of this iteration in the primary,
            // configured BOM as of the moment of the call (DateTime.Now).
            links.GetAllChildLinks(ItemRevision.IterationID, childrenLinks);


            // Each child costs several server calls: one to load its revision, then the attachment
            // lookups in GetFileVersions. Results are appended without removing duplicates, so a
            // file tied to both the parent and a child appears twice.
            foreach (Connectivity.Services.Item.ItemIterationDependency childLink in childrenLinks)
            {
                long childID = childLink.ChildItemIterationID;
                Connectivity.Services.Item.ItemRevision childItemRevision = Connectivity.Services.Item.ItemServices.Instance.GetItemRevisionByItemIterationId(ConnectionManager.Instance.Connection, childID);
                ItemRevisionExplorerObject childItemRev = new ItemRevisionExplorerObject(childItemRevision);

                fileVersions_tmp = childItemRev.GetFileVersions();
                fileVersions.AddRange(fileVersions_tmp);
            }

            return fileVersions;
        }

        /// <summary>
        /// Get a list of FileVersions which has direct association with given ItemRevisionExplorerObject
        /// </summary>
        /// <returns>A list of FileVersions directly associated with given ItemRevisionExplorerObject</returns>
        private List<Connectivity.Services.Document.FileVersion> GetFileVersions()
        {
            // Direct associations of two kinds, attachments and primary design visualization, are
            // merged before filtering.
            List<Connectivity.Services.Item.FileAssociation> files = ItemRevision.GetFileAssociations(ConnectionManager.Instance.Connection, Connectivity.Services.Item.FileAssociation.AssociationType.ATTACHMENT);

            List<Connectivity.Services.Item.FileAssociation> designVizFiles = ItemRevision.GetFileAssociations(ConnectionManager.Instance.Connection, Connectivity.Services.Item.FileAssociation.AssociationType.PRIMARYDESIGNVISUALIZATION);

            List<Connectivity.Services.Item.FileAssociation> fas = new List<Connectivity.Services.Item.FileAssociation>();
            fas.AddRange(files);
            fas.AddRange(designVizFiles);

            List<Connectivity.Services.Document.FileVersion> fileVersionsAttached = new List<Connectivity.Services.Document.FileVersion>();
            List<long> ids = new List<long>();

            foreach (Connectivity.Services.Item.FileAssociation fa in fas)
            {
                //3D viz files cannot be converted to PDF directly by DV, skip them
                if (!Connectivity.Common.BatchPlot.PrinterUtil.Is3DFile(fa.FileName))
                    ids.Add(fa.FileIterationID);
            }

            List<Connectivity.Services.Document.FileVersion> fileVersionsAttached_tmp = new List<Connectivity.Services.Document.FileVersion>();
            // Without any 2D ids the document service is not called and an empty list is returned.
            if (ids.Count != 0)
            {
                fileVersionsAttached_tmp = Connectivity.Services.Document.DocServices.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, ids.ToArray());
            }

            return fileVersionsAttached_tmp;
        }
        #endregion

        /// <summary>
        /// Keeps the input order, one service object for each wrapper.
        /// </summary>
        public static List<Connectivity.Services.Item.ItemRevision> ToService(List<ItemRevisionExplorerObject> explorerObjects)
        {
            List<ItemRevision> services = new List<ItemRevision>(explorerObjects.Count);

            foreach (ItemRevisionExplorerObject explorerObject in explorerObjects)
            {
                services.Add(explorerObject.ItemRevision);
            }

            return services;
        }

        /// <summary>
        /// Each wrapper is new, with empty thumbnail caches and no loaded UDPs.
        /// </summary>
        public static List<ItemRevisionExplorerObject> ToExplorer(List<Connectivity.Services.Item.ItemRevision> serviceObjects)
        {
            List<ItemRevisionExplorerObject> explorers = new List<ItemRevisionExplorerObject>(serviceObjects.Count);

            foreach (Connectivity.Services.Item.ItemRevision itemRevision in serviceObjects)
            {
                explorers.Add(new ItemRevisionExplorerObject(itemRevision));
            }

            return explorers;
        }

        /// <summary>
        /// Same as ToExplorer but typed as the interface list that explorer APIs take.
        /// </summary>
        public static List<IExplorerObject> ToIExplorer(List<Connectivity.Services.Item.ItemRevision> serviceObjects)
        {
            List<IExplorerObject> explorers = new List<IExplorerObject>(serviceObjects.Count);

            foreach (Connectivity.Services.Item.ItemRevision itemRevision in serviceObjects)
            {
                explorers.Add(new ItemRevisionExplorerObject(itemRevision));
            }

            return explorers;
        }

        #region IExplorerShortcut Members

        /// <summary>
        /// Determines whether Object Properties Sheet should show 'Create Shortcut' link
        /// <param name="source">the tree where the shortcut is being created from; cannot be null</param>
        /// <param name="explorerObject">the object to check whether shortcut can be created or not; cannot be null</param>
        /// </summary>
        public bool CanCreateShortcut(IExplorerTreenode source, IExplorerObject explorerObject)
        {
            // source is ignored; true for any instance of this class or a subclass.
            return (explorerObject as ItemRevisionExplorerObject != null);
        }
        /// <summary>
        /// <param name="source">the tree where the shortcut is being created from; cannot be null</param>
        /// <param name="explorerObject">the object to check whether shortcut can be created or not; cannot be null</param>
        /// </summary>
        public Shortcut CreateShortcut(IExplorerTreenode source, IExplorerObject explorerObject)
        {
            // Each call builds a new ItemMaster tree. A non-matching explorerObject becomes null
            // through the as cast and is passed on as null.
            ItemMaster itemMastersTree = new ItemMaster();
            return new Shortcut(itemMastersTree, explorerObject as ItemRevisionExplorerObject);
        }

        #endregion IExplorerShortcut Members

        #region Extension_Engine

        #region extension engine selection id
        #region ICommandExtensionSelectionIdProvider Members

        /// <summary>
        /// Must stay consistent with Equals, which compares the wrapped revisions; throws if the
        /// revision is null.
        /// </summary>
        public override int GetHashCode()
        {
            return m_itemRevision.GetHashCode();
        }
        /// <summary>
        /// Matches another wrapper or a bare ItemRevision by comparing against the wrapped
        /// revision; any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ItemRevisionExplorerObject)
            {
                return m_itemRevision.Equals((obj as ItemRevisionExplorerObject).ItemRevision);
            }
            else if (obj is ItemRevision)
            {

                return m_itemRevision.Equals(obj);
            }
            else
                return false;
        }

        public override string ToString()
        {
            return m_itemRevision.ItemNumber;
        }
        #endregion
        #endregion
        #endregion

        #region IPlotable Members

        /// <summary>
        /// settings.Related chooses between direct attachments only and attachments plus those of
        /// BOM children.
        /// </summary>
        public List<FileVersion> GetTargetFileVersions(TargetObjectSettings settings)
        {
            if (settings.Related)
                return GetRelatedFileVersions(settings.SourceSettings.Latest);
            else
                return GetFileVersions();
        }


        /// <summary>
        /// Returns the revision label whatever the settings are.
        /// </summary>
        public string GetRevisions(PlotableObjectSettings settings)
        {
            return ItemRevision.Revision;
        }

        /// <summary>
        /// Each read runs a GetObjectUri request through the request executor, so it costs a server
        /// round trip. The factory resolves PlotObjectUri first and falls back to PlotId.
        /// </summary>
        public PlotableObjectIdentity PlotIdentity
        {
            get
            {
                PlotableObjectIdentity resultUri = new PlotableObjectIdentity();
                resultUri.PlotId = ItemRevision.IterationID;
                resultUri.PlotName = ItemRevision.ItemNumber;
                resultUri.RevisionLabel = ItemRevision.Revision;

                GetObjectUri request = new GetObjectUri(ConnectionManager.Instance.Connection,
                                    ItemRevision);

                RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
                resultUri.PlotObjectUri = request.Result;

                return resultUri;
            }
        }

        /// <summary>
        /// Tells plot code which factory rebuilds this object from a PlotableObjectIdentity.
        /// </summary>
        public System.Type FactoryType
        {
            get { return typeof(ItemRevisionExplorerObjectFactory); }
        }

        #endregion

        #region ISimpleResultTile Members

        public string TypeName
        {
            get { return "Item"; }
        }

        public string SubTypeName
        {
            get { return null; }
        }

        /// <summary>
        /// Same value as Name, the item number.
        /// </summary>
        public string Label
        {
            get { return ((IExplorerObject)this).Name; }
        }

        /// <summary>
        /// Reads EntityIterationId, not the IterationID used for PlotId and the property lookups.
        /// </summary>
        public long Id
        {
            get { return ItemRevision.EntityIterationId; }
        }

        #endregion
    }

    public class ItemRevisionExplorerObjectFactory : IPlotableObjectFactory
    {
        #region IPlotableObjectFactory Members

        /// <summary>
        /// Any exception is swallowed, so a failed lookup, an unknown id or a URI that resolves to
        /// something other than an ItemRevision all return null.
        /// </summary>
        public IPlotable Create(PlotableObjectIdentity identity, PlotableObjectSettings settings)
        {
            ItemRevisionExplorerObject itemRevisionExp = null;

            try
            {
                ItemRevision itemRevision = null;
                if (!string.IsNullOrEmpty(identity.PlotObjectUri))
                {
                    ResolveObject request = new ResolveObject(ConnectionManager.Instance.Connection, identity.PlotObjectUri);
                    RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
                    // The as cast gives null when the URI resolves to another object type.
                    itemRevision = request.Result as ItemRevision;
                }
                else
                {
                    // Used only when the identity carries no URI; the lookup uses PlotId, which
                    // PlotIdentity fills with the iteration id.
                    itemRevision = Connectivity.Services.Item.ItemServices.Instance.GetItemRevisionByItemIterationId(ConnectionManager.Instance.Connection, identity.PlotId);
                }

                if (itemRevision != null)
                    itemRevisionExp = new ItemRevisionExplorerObject(itemRevision);
            }
            catch { }

            return itemRevisionExp;
        }

        #endregion
    }


}
