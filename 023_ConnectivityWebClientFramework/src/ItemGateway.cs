/*
 * Reads item data from the server connection for the web client. Each public method forwards to an
 * item service, property, category or behavior call with the stored connection and turns the
 * results into web-facing lists and dictionaries. On an exception, most methods pass it with an
 * item error code to the security gateway, then return a null, empty or partly filled result. The
 * two definition loaders also record well-known property definition Ids in static fields shared by
 * every instance. GetPropertyItemsDictionary reads one of those fields, so definitions must be
 * loaded before it can turn effectivity values into names.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using Connectivity.Services.Item;
using Connectivity.Proxies.Admin;
using Connectivity.Proxies.Information;
using Connectivity.Proxies.Utils;
using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Proxies;
using Connectivity.Request.Document;
using Connectivity.Common;

using Autodesk.DataManagement.Client.Framework;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using ItemRevision = Connectivity.Services.Item.ItemRevision;
using SearchCondition = Connectivity.Services.Item.SearchCondition;

using FoundationCurrency = Connectivity.Request.Foundation.Currency;
using EntClass = Connectivity.Request.Foundation.Internal.BehaviorClassName;

namespace Connectivity.WebClient.Framework
{
    using Request = Autodesk.Connectivity.WebServices;

    /// <summary>
    /// Holds one connection and its security gateway for the object's lifetime. After any handled
    /// failure, callers get the method's default result rather than an exception, so results must
    /// be null-checked where the method starts from null.
    /// </summary>
    public class ItemGateway
    {
        /// <summary>
        /// Prepended to each reference designator definition's system name in
        /// GetAllItemBomPropertyDefinitions, so "Tag" becomes "RefDes:Tag" and stays distinct from
        /// an item property of the same system name.
        /// </summary>
        public const string ReferenceDesignatorPropdefPrefix = "RefDes:";

        /// <summary>
        /// These static Ids are filled by name matching in GetAllItemPropertyDefinitions, and the
        /// last three by GetAllItemBomPropertyDefinitions. They are shared by every instance and
        /// overwritten on each load. Each keeps its default 0, or its previous value, when no
        /// definition with that name is seen.
        /// </summary>
        public static long ItemNumber;
        public static long Title;
        public static long Description;
        public static long UoM;
        public static long RevNumber;
        public static long State;
        public static long ItemEffectivityStart;
        public static long ItemEffectivityEnd;
        public static long ItemEffectivity;
        public static long ItemThumbnail;
        public static long ControlledByChangeOrder;
        public static long ItemType;
        public static long CategoryName;
        public static long CategoryNameVer;
        public static long LastModifiedDate;
        public static long CategoryGlyph;
        public static long CategoryGlyphVer;
        public static long NumManualAttachments;
        public static long Equivalence;
        public static long PropertyCompliance;
        public static long PropertyComplianceVer;
        public static long ITEM_TAG_PROPERTY;
        public static long ITEM_LOCATION_PROPERTY;
        public static long ITEM_INSTALLATION_PROPERTY;

        /// <summary>
        /// A null connection leaves both the connection and the security gateway unset. Every catch
        /// block that checks the gateway then has no handler and simply returns its default. The
        /// item service gateway is created in either case.
        /// </summary>
        public ItemGateway(Connection vdfConn)
        {
            if (vdfConn != null)
            {
                m_vdfConn = vdfConn;
                m_securityGateway = new SecurityGateway(m_vdfConn);
            }
            m_itemService	= new ItemServiceGateway();
        }

        /// <summary>
        /// Gives every read in this class one shared service gateway instead of creating one per
        /// call.
        /// </summary>
        protected ItemServiceGateway ItemService
        {
            get
            {
                return m_itemService;
            }
        }

        /// <summary>
        /// Returns the tip revision for an item master, or null when the service fails and the
        /// exception is handled.
        /// </summary>
        public ItemRevision GetTipItemRevision(long masterID)
        {
            ItemRevision itemRevision = null;
            try
            {
                itemRevision = ItemService.GetTipItemRevision(m_vdfConn, masterID);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }
            return itemRevision;
        }

        /// <summary>
        /// Chooses which bill of materials to load for a revision. It first looks for the given
        /// iteration among the master's released revisions. On a match it loads the EBOM as of that
        /// release's effective date. With no match, no released revisions, or a null result from
        /// the EBOM call, it loads the PBOM as of the current time. Example: iteration 42 released
        /// at date D gives the EBOM at D, while an unreleased iteration 43 gives the PBOM now.
        /// </summary>
        public BOMLinkAndRevisions GetAllLinkAndRevisions(
            ItemRevision itemRev, BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            BOMLinkAndRevisions linkAndRevs = null;
            try
            {
                EffectiveRevisionCollection effectiveRevisions =  ItemService.GetReleasedRevisionsByItemMasterId(
                    m_vdfConn, itemRev.MasterId);
                // A null collection is treated as empty, so the loop is skipped and the PBOM
                // fallback runs.
                List<BOMEffectiveRevision> revs = effectiveRevisions != null
                    ? effectiveRevisions.EffectiveRevisions : new List<BOMEffectiveRevision>();

                foreach (BOMEffectiveRevision rev in revs)
                {
                    // Matching is by iteration Id, so only the exact iteration passed in counts as
                    // released, not another iteration of the same master.
                    if (rev.ItemIterationId == itemRev.IterationID)
                    {
                        linkAndRevs = ItemService.GetAllBOMLinksAndRevisionsByDate(m_vdfConn,
                            itemRev.IterationID, rev.EffectiveDate, BOMLinkAndRevisions.BOMType.EBOM, options);
                        // The first matching released revision decides the effective date, and
                        // later entries are not examined.
                        break;
                    }
                }

                // This check also covers an EBOM call that returned null, so a caller only gets
                // null when both calls fail or return nothing.
                if (linkAndRevs == null)
                {
                    linkAndRevs = ItemService.GetAllBOMLinksAndRevisionsByDate(m_vdfConn,
                                    itemRev.IterationID, DateTime.Now,
                                    BOMLinkAndRevisions.BOMType.PBOM, options);
                }
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_BOM_CANNOT_READ));
                }
            }
            return linkAndRevs;
        }

        public List<PinnedAttachment> GetItemIterationAttachments(long iterationId)
        {
            // Starts from an empty list so a handled failure returns an empty list. A null
            // returned by the service is passed through unchanged.
            List<PinnedAttachment> pinnedAttachments = new List<PinnedAttachment>();
            try
            {
                pinnedAttachments = ItemService.GetItemIterationAttachments(m_vdfConn, iterationId);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_ATTACHMENT_CANNOT_READ));
                }
            }
            return pinnedAttachments;
        }

        /// <summary>
        /// Gathers item revisions matching the search conditions over several paged service calls
        /// and returns them in the order the pages arrive.
        /// </summary>
        public List<ItemRevision> GetItemRevisionsByPropertySearchConditions(List<SearchCondition> conditions,
                                                                   bool bRequestLatestVersion,
                                                                   List<PropertySortDefinition> sortDefinitionList)
        {
            List<ItemRevision> psoList = new List<ItemRevision>();

            try
            {
                // An empty condition list is replaced by a new one-element list, so the search
                // always sends at least one criterion. The caller's own list is not changed,
                // because only the parameter is reassigned.
                if (conditions.Count == 0)
                {
                    conditions = new List<SearchCondition>(1);

                    // Create one criterion and add it.
                    SearchCondition cond = new SearchCondition();

                    // The operator value 1 and empty text are sent as given; their meaning is
                    // decided by the service.
                    cond.SearchOperator = 1;
                    cond.SearchText = string.Empty;
                    cond.PropSearchType = SearchCondition.PropertySearchType.SINGLE;

                    conditions.Add(cond);
                }

                // The empty status asks the service for the first page; after each call it holds
                // the value the service returned for continuing.
                string srchStatus = string.Empty;
                int totalCount = 1;
                // Only used as an out target for the paged call; its value is not read afterwards.
                IndexingStatus vaultIndexing = IndexingStatus.Current;

                // A null sort list is replaced by an empty one, so the service always receives a
                // list.
                if (null == sortDefinitionList) sortDefinitionList = new List<PropertySortDefinition>();

                // Pages until the collected count reaches the server's reported total, capped at
                // 500 rows. totalCount starts at 1 so the first call always runs. The status
                // string returned by one call is passed into the next so the server continues from
                // where it stopped. An empty page also ends the loop.
                while (psoList.Count < Math.Min(totalCount, 500))
                {
                    // Remembering the count before the call lets an empty page end the loop even
                    // when the reported total has not been reached.
                    int countBefore = psoList.Count;
                    // AddRange appends a whole page, so the 500 cap can be exceeded. With a total
                    // of 1200 and pages of 200, the count goes 200, 400, 600, and 600 rows are
                    // returned.
                    psoList.AddRange(ItemService.GetItemRevisionsByPropertySearchConditions(
                                    m_vdfConn, conditions, sortDefinitionList, bRequestLatestVersion,
                                    srchStatus, out srchStatus, out totalCount, out vaultIndexing));
                    if (psoList.Count == countBefore)
                        break;
                }
            }
            catch (System.Exception except)
            {
                // A SOAP fault whose server error code converts to 225 is shown to the user in a
                // message box instead of going to the security gateway. Any other exception takes
                // the usual permission path, and rows collected before the failure are still
                // returned.
                System.Web.Services.Protocols.SoapException soapEx = except as System.Web.Services.Protocols.SoapException;
                if (soapEx != null && Convert.ToInt32(ExplorerExceptionParser.GetServerErrorCode(soapEx)) == 225)
                {
                    ExplorerMessageBox.Show(except);
                }
                else if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }

            return psoList;
        }

        public List<LifeCycleDefinition> GetLifeCycleDefinitions()
        {
            // Returns null when the call fails and the exception is handled.
            List<LifeCycleDefinition> lifeCycleList = null;
            try
            {
                lifeCycleList = ItemService.GetLifeCycleDefinitions(m_vdfConn);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_ATTACHMENT_CANNOT_READ));
                }
            }
            return lifeCycleList;
        }

        /// <summary>
        /// Asks the service for the history list of the given revision, or returns null after a
        /// handled failure.
        /// </summary>
        public List<ItemRevision> GetItemRevisionHistory(ItemRevision itemRevision)
        {
            List<ItemRevision> lifeCycleList = null;
            try
            {
                lifeCycleList = ItemService.GetItemRevisionHistory(m_vdfConn, itemRevision);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }
            return lifeCycleList;
        }

        /// <summary>
        /// Looks up one lifecycle definition by Id. It returns null after a handled failure, with
        /// the lifecycle-specific error code.
        /// </summary>
        public LifeCycleDefinition GetLifeCycleDefById(long lifecycleId)
        {
            LifeCycleDefinition lifeCycle = null;
            try
            {
                lifeCycle = ItemService.GetLifeCycleDefById(m_vdfConn, lifecycleId);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_LIFECYCLES_CANNOT_GET));
                }
            }
            return lifeCycle;
        }

        /// <summary>
        /// Returns the file links of one item iteration, or null after a handled failure.
        /// </summary>
        public List<ItemFileLink> GetItemFileLinks(long itemIterationId)
        {
            List<ItemFileLink> FileLinks = null;
            try
            {
                FileLinks = ItemService.GetItemFileLinks(m_vdfConn, itemIterationId);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_FILELINKS_CANNOT_READ));
                }
            }
            return FileLinks;
        }

        /// <summary>
        /// Resolves a single iteration Id to its revision, or null after a handled failure.
        /// </summary>
        public ItemRevision GetItemRevisionByItemIterationId(long iterationId)
        {
            ItemRevision itemRevision = null;
            try
            {
                itemRevision = ItemService.GetItemRevisionByItemIterationId(m_vdfConn, iterationId);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }
            return itemRevision;
        }

        /// <summary>
        /// Batch form of the single-iteration lookup; one service call for all Ids, null after a
        /// handled failure.
        /// </summary>
        public List<ItemRevision> GetItemRevisionsByItemIterationIds(List<long> iterationIds)
        {
            List<ItemRevision> itemRevisions = null;
            try
            {
                itemRevisions = ItemService.GetItemRevisionsByItemIterationIds(m_vdfConn, iterationIds);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }
            return itemRevisions;
        }

        /// <summary>
        /// Returns the released revisions of a master with their effective dates. It gives null
        /// when the service returns no collection or the call fails, unlike GetAllLinkAndRevisions,
        /// which substitutes an empty list.
        /// </summary>
        public List<BOMEffectiveRevision> GetReleasedItemRevisionsByMasterId(long masterId)
        {
            List<BOMEffectiveRevision> itemRevisions = null;
            try
            {
                EffectiveRevisionCollection effectiveRevisions = ItemService.GetReleasedRevisionsByItemMasterId(m_vdfConn, masterId);
                if (effectiveRevisions != null)
                    itemRevisions = effectiveRevisions.EffectiveRevisions;
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }
            return itemRevisions;
        }

        /// <summary>
        /// Returns the latest revision for an item number, or null after a handled failure.
        /// </summary>
        public ItemRevision GetLatestItemRevisionByItemNumber(string itemNumber)
        {
            ItemRevision itemRevision = null;
            try
            {
                itemRevision = ItemService.GetLatestItemRevisionByItemNumber(m_vdfConn, itemNumber);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }
            return itemRevision;
        }

        /// <summary>
        /// Looks up the revision matching both an item number and a revision label, or null after a
        /// handled failure.
        /// </summary>
        public ItemRevision GetItemByItemNumberAndRevisionNumber(string itemNumber, string revision)
        {
            ItemRevision itemRevision = null;
            try
            {
                itemRevision = ItemService.GetItemRevisionByItemNumberAndRevisionNumber(m_vdfConn, itemNumber, revision);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_CANNOT_READ));
                }
            }
            return itemRevision;
        }


        /// <summary>
        /// Get all item property definitions, mark item number, title(item,co), revision as internal.
        /// Load decorated definitions (i.e. Title(CO), Title(Item,CO), Title(CO,Item) etc.) for local properties. 
        /// And disable their editing with Internal flag.
        /// </summary>
        /// <returns>Item property definitions</returns>
        public PropertyDefinitionList GetAllItemPropertyDefinitions()
        {
            // Created before the try, so a failure part-way through returns the definitions
            // converted up to that point, never null.
            PropertyDefinitionList propDefs = new PropertyDefinitionList();
            try
            {
                // Fetches definition information for the "ITEM" entity class; inactive definitions
                // are skipped below.
                PropDefInfo[] dict = PropertyServiceMethods.GetPropertyDefinitionInfos(m_vdfConn, "ITEM", null);

                FoundationCurrency.PropertyDefinitionDictionary vaultProperties = new FoundationCurrency.PropertyDefinitionDictionary();

                if (dict != null)
                {
                    foreach (PropDefInfo info in dict)
                    {
                        if (info.PropDef.IsAct)
                        {
                            vaultProperties.Add(GenericUtil.convertProxyToPropertyDefinition(info.PropDef, info));
                        }
                    }
                }

                GenericUtil.DecoratePropertyDefinitions(vaultProperties);

                // Dependent definitions are derived from the collected set and added to the same
                // dictionary. They then pass through the same conversion loop as server
                // definitions.
                List<FoundationCurrency.PropertyDefinition> dependentProperties = GenericUtil.LoadLocalPropertyDefinitions(vaultProperties);
                foreach (FoundationCurrency.PropertyDefinition propertyDefinition in dependentProperties)
                {
                    vaultProperties.Add(propertyDefinition);
                }

                // Counter for synthetic Ids. Each id-less definition with a format string takes
                // the next value going down: -1000, then -1001, then -1002, so each gets a
                // distinct negative Id.
                long id = -1000;

                foreach (FoundationCurrency.PropertyDefinition definition in vaultProperties.Values)
                {
                    // The version number definition is left out of the item list entirely.
                    if ("VersionNumber" == definition.SystemName)
                        continue;
                    WebPropertyDefinition webPropDef = new WebPropertyDefinition(definition.Id, definition.SystemName,
                        definition.DisplayName, definition.DataType, false, definition.IsSearchable);

                    // Decorated properties may have StringFormat, but will not have an Id.
                    // Use false Id/entity association's for rendering
                    if (!string.IsNullOrEmpty(definition.FormatString))
                    {
                        webPropDef.FormatString = definition.FormatString;

                        // Only formatted definitions with Id 0 get a synthetic Id. An unformatted
                        // definition with Id 0 keeps 0.
                        if (0 == definition.Id)
                        {
                            webPropDef.Id = id;
                            id--;

                            // Assume there is only one dependency, and that it is the correct one to assocate
                            if (definition.Dependencies.Count > 0)
                                webPropDef.DependencyId = definition.Dependencies[0].Id;
                        }
                    }

                    // Enumerated values are copied as value/display pairs so the web layer can
                    // render a choice list.
                    if (definition.ValueList != null)
                    {
                        List<WebEnumeratedValue> enValues = new List<WebEnumeratedValue>();
                        foreach (FoundationCurrency.PropertyDefinition.EnumeratedValue enval in definition.ValueList)
                        {
                            enValues.Add(new WebEnumeratedValue(enval.Value, enval.Display));
                        }
                        webPropDef.ValueList = enValues;
                    }

                    propDefs.Add(webPropDef);

                    //Break out some property Ids to static variables for easy reference
                    if (String.Compare("Number", webPropDef.Name, true) == 0)
                    {
                        ItemNumber = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    if (String.Compare("Title(Item,CO)", webPropDef.Name, true) == 0)
                    {
                        Title = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    if (String.Compare("Description(Item,CO)", webPropDef.Name, true) == 0)
                    {
                        Description = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    if (String.Compare("Units", webPropDef.Name, true) == 0)
                    {
                        UoM = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    if (String.Compare("Revision", webPropDef.Name, true) == 0)
                    {
                        RevNumber = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    // State, Thumbnail and the fields below only record their Id and are left
                    // editable, unlike the preceding ones marked Internal.
                    if (String.Compare("State", webPropDef.Name, true) == 0)
                    {
                        State = webPropDef.Id;
                    }
                    if (String.Compare("ItemEffectivityStart", webPropDef.Name, true) == 0)
                    {
                        ItemEffectivityStart = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    if (String.Compare("ItemEffectivityEnd", webPropDef.Name, true) == 0)
                    {
                        ItemEffectivityEnd = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    if (String.Compare("ItemEffectivity", webPropDef.Name, true) == 0)
                    {
                        ItemEffectivity = webPropDef.Id;
                        webPropDef.Internal = true;
                    }
                    if (String.Compare("Thumbnail", webPropDef.Name, true) == 0)
                    {
                        ItemThumbnail = webPropDef.Id;
                    }
                    if (String.Compare("ControlledByChangeOrder", webPropDef.Name, true) == 0)
                    {
                        ControlledByChangeOrder = webPropDef.Id;
                    }
                    if (String.Compare("ItemClass", webPropDef.Name, true) == 0)
                    {
                        ItemType = webPropDef.Id;
                    }
                    if (String.Compare("CategoryName", webPropDef.Name, true) == 0)
                    {
                        CategoryName = webPropDef.Id;
                    }
                    if (String.Compare("CategoryName(Ver)", webPropDef.Name, true) == 0)
                    {
                        CategoryNameVer = webPropDef.Id;
                    }
                    if (String.Compare("ModDate", webPropDef.Name, true) == 0)
                    {
                        LastModifiedDate = webPropDef.Id;
                    }
                    // Both glyph definitions are recorded and also excluded from searching.
                    if (String.Compare("CategoryGlyph", webPropDef.Name, true) == 0)
                    {
                        CategoryGlyph = webPropDef.Id;
                        webPropDef.Searchable = false;
                    }
                    if (String.Compare("CategoryGlyph(Ver)", webPropDef.Name, true) == 0)
                    {
                        CategoryGlyphVer = webPropDef.Id;
                        webPropDef.Searchable = false;
                    }
                    if (String.Compare("NumManualAttachments", webPropDef.Name, true) == 0)
                    {
                        NumManualAttachments = webPropDef.Id;
                    }
                    if (String.Compare("Equivalence", webPropDef.Name, true) == 0)
                    {
                        Equivalence = webPropDef.Id;
                    }
                    if (String.Compare("Compliance", webPropDef.Name, true) == 0)
                    {
                        PropertyCompliance = webPropDef.Id;
                    }
                    if (String.Compare("Compliance(Ver)", webPropDef.Name, true) == 0)
                    {
                        PropertyComplianceVer = webPropDef.Id;
                    }
                }
            }
            catch (System.Exception except)
            {
                // Static Ids set before the failure keep their new values, and the rest keep
                // whatever earlier loads left in them.
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_PROPERTIES_CANNOT_READ));
                }
            }
            return propDefs;
        }

        /// <summary>
        /// Builds on the item definitions by appending fixed client-side BOM columns and then one
        /// definition for each active reference designator property. Because it starts with
        /// GetAllItemPropertyDefinitions, calling it also refreshes the item static Ids.
        /// </summary>
        public PropertyDefinitionList GetAllItemBomPropertyDefinitions()
        {
            // Get list of Item propDefs
            PropertyDefinitionList propDefs = GetAllItemPropertyDefinitions();
            // GetAllItemPropertyDefinitions always returns a list, even after its own handled
            // failure, so the Add calls below never act on null.
            try
            {
                // Collect Bom propDefs related to Items
                propDefs.Add(new WebPropertyDefinition(-199991L, "ItemBomDelete{Internal}", ItemPropertyDefinitionIdentifiers.PROP_ITEM_DETAILID_NAME,
                    FoundationCurrency.PropertyDefinition.EDataType.String, true));

                //     Custom ID: -199998
                propDefs.Add(new WebPropertyDefinition(-199998L, "ItemQty{Internal}",
                    ItemPropertyDefinitionIdentifiers.PROP_ITEM_QTY_NAME, FoundationCurrency.PropertyDefinition.EDataType.String, true));

                //     Custom ID: -199993
                propDefs.Add(new WebPropertyDefinition(-199993L, "ItemBomOrder{Internal}",
                    ItemPropertyDefinitionIdentifiers.PROP_ITEM_BOMORDER_NAME, FoundationCurrency.PropertyDefinition.EDataType.String, true));

                // The fixed negative Ids are constants chosen on the client, not values from the
                // server. Each of the five is different from the others.
                propDefs.Add(new WebPropertyDefinition(-199997L, "ItemAssocFile{Internal}",
                    ItemPropertyDefinitionIdentifiers.PROP_ITEM_ASSOCFILENAME_NAME, FoundationCurrency.PropertyDefinition.EDataType.String, true));

                //     Custom ID: -199996
                propDefs.Add(new WebPropertyDefinition(-199996L, "ItemAssocFileVersion{Internal}",
                    ItemPropertyDefinitionIdentifiers.PROP_ITEM_ASSOCFILEVERSION_NAME,
                    FoundationCurrency.PropertyDefinition.EDataType.String, true));


                // Reference Designator Properties.
                PropDefInfo[] dict = PropertyServiceMethods.GetPropertyDefinitionInfos(m_vdfConn, "ITEMRDES", null);
                // Reference designator definitions come from the "ITEMRDES" entity class, and only
                // active ones are kept, as in the item loader.
                FoundationCurrency.PropertyDefinitionDictionary vaultProperties = new FoundationCurrency.PropertyDefinitionDictionary();

                if (dict != null)
                {
                    foreach (PropDefInfo info in dict)
                    {
                        if (info.PropDef.IsAct)
                        {
                            vaultProperties.Add(GenericUtil.convertProxyToPropertyDefinition(info.PropDef, info));
                        }
                    }
                }

                foreach (FoundationCurrency.PropertyDefinition propDef in vaultProperties.Values)
                {
                    string displayName = propDef.DisplayName;
                    ResourceUtil res = new ResourceUtil("Resource");

                    //if RefDes Prop has this prop defined as one of its dependencies (ie. exists in dwg w/o Set Property)
                    // then it will be refdes prop that includes the global props name
                    // else the global property will have this propDef as its dependency and will mask the refDes versins in the UI
                    if (propDef.AssociatedEntityClasses.Count > 1)
                    {
                        // A definition tied to more than one entity class gets the
                        // "RefDesDisplayName" resource text appended to its display name.
                        // Definitions tied to a single class keep the plain name.
                        displayName += res.GetString("RefDesDisplayName");
                    }

                    // The new definition reuses the source definition's Id, so the web definition
                    // and the source share that Id and differ only in the prefixed system name.
                    FoundationCurrency.PropertyDefinition refDesProperty = new FoundationCurrency.PropertyDefinition(propDef.Id,
                        null, ItemGateway.ReferenceDesignatorPropdefPrefix + propDef.SystemName, displayName, propDef.DataType);

                    refDesProperty.Dependencies.Add(propDef);

                    WebPropertyDefinition webPropertyDefinition =
                        new WebPropertyDefinition(refDesProperty.Id, refDesProperty.SystemName, refDesProperty.DisplayName,
                            refDesProperty.DataType, false);

                    propDefs.Add(webPropertyDefinition);

                    //Break out some property Ids to static variables for easy reference
                    if (String.Compare("Installation", propDef.SystemName, true) == 0)
                    {
                        ItemGateway.ITEM_INSTALLATION_PROPERTY = webPropertyDefinition.Id;
                    }
                    if (String.Compare("Location", propDef.SystemName, true) == 0)
                    {
                        ItemGateway.ITEM_LOCATION_PROPERTY = webPropertyDefinition.Id;
                    }
                    if (String.Compare("Tag", propDef.SystemName, true) == 0)
                    {
                        ItemGateway.ITEM_TAG_PROPERTY = webPropertyDefinition.Id;
                    }
                }
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_PROPERTIES_CANNOT_READ));
                }
            }
            return propDefs;
        }

        /// <summary>
        /// Fetches reference designator property values and groups them by owning object Id,
        /// keeping service order within each list. Example: items for objects 7, 9, 7 give {7:
        /// [first, third], 9: [second]}.
        /// </summary>
        public Dictionary<long, List<WebPropertyItem>> GetRefDesPropertyItems(
           List<long> itemIterationIDs, List<long> propertyDefIDs)
        {
            Dictionary<long, List<WebPropertyItem>> propertyDict = new Dictionary<long, List<WebPropertyItem>>();

            List<FoundationCurrency.PropertyItem> propItems = null;
            try
            {
                propItems = ItemService.GetItemRefDesProperties(m_vdfConn, itemIterationIDs, propertyDefIDs);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_PROPERTIES_CANNOT_READ));
                }
            }

            // Grouping runs only when the fetch returned items. A handled failure leaves propItems
            // null and returns the empty dictionary.
            if (propItems != null)
            {
                List<WebPropertyItem> itemList = null;
                for (int i = 0; i < propItems.Count; i++)
                {
                    // The list is stored in the dictionary when first created, so later items for
                    // the same object are added to that same list.
                    if (propertyDict.ContainsKey(propItems[i].ObjectID))
                    {
                        propertyDict.TryGetValue(propItems[i].ObjectID, out itemList);
                    }
                    else
                    {
                        itemList = new List<WebPropertyItem>();
                        propertyDict.Add(propItems[i].ObjectID, itemList);
                    }

                    WebPropertyItem webPropItem = new WebPropertyItem(propItems[i].ObjectID,
                                                                      propItems[i].PropertyDefinitionID,
                                                                      propItems[i].Value);
                    itemList.Add(webPropItem);
                }
            }

            return propertyDict;
        }

        public WatermarkUtil.WMParameters GetDocumentDWFWatermarkByItemIdAndFileId(long itemIterationId, long fileId)
        {
            // The empty text default is what callers get when no watermark is found or the call
            // fails.
            WatermarkUtil.WMParameters WatermarkParameters = new WatermarkUtil.WMParameters();
            WatermarkParameters.m_waterMarkText = string.Empty;

            try
            {
                Wmark wmarkText = ItemService.GetWatermarkByItemAndFileId(m_vdfConn, itemIterationId, fileId);
                // The conversion runs before the null check and may replace the reference, so the
                // check sees whatever the conversion left.
                WatermarkUtil.ConvertWatermarkTextBaseOnProperty(ref wmarkText);

                if (null != wmarkText)
                {
                    WatermarkParameters = WatermarkUtil.ConvertDWFWatermark(wmarkText);
                }
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_WMPARAM_CANNOT_GET));
                }
            }
            return WatermarkParameters;

        }

        /// <summary>
        /// Evaluates effectivity of each iteration as of the current time. The result is empty
        /// after a handled failure, or null if the service itself returned null.
        /// </summary>
        public List<Connectivity.Services.Item.ItemsAndEffectivity> GetItemEffectivityListByItemIds(long[] itemIterationIds)
        { 
            List<ItemsAndEffectivity> rtn = new List<ItemsAndEffectivity>();

            try
            {
                rtn = ItemService.GetItemEffectivityByItemIdsAndDate(m_vdfConn, itemIterationIds, System.DateTime.Now);
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_PROPERTIES_CANNOT_READ));
                }
            }

            return rtn;
        }

        public LifeCycleControlledEffectivity GetItemEffectivityByItemId(long itemIterationId)
        {
            // Starts at the enum's zero value, which is returned when no entry comes back or the
            // lookup fails.
            LifeCycleControlledEffectivity effectivity = 0;

            try
            {
                // Wraps the single Id in a one-element array to reuse the batch lookup and takes
                // the first returned entry.
                long[] itemIterationIdArray = new long[1];
                itemIterationIdArray[0] = itemIterationId;
                List<ItemsAndEffectivity> itemAndEffectivities = GetItemEffectivityListByItemIds(itemIterationIdArray);
                if (itemAndEffectivities.Count > 0)
                {
                    effectivity = itemAndEffectivities[0].Effectivity;
                }
            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_PROPERTIES_CANNOT_READ));
                }
            }

            return effectivity;
        }

        /// <summary>
        /// Returns one flat entry per returned property instance, without grouping.
        /// </summary>
        public List<WebPropertyItem> GetPropertyItems(List<long> itemIterationIDs, List<long> propertyDefIDs)
        {
            List<WebPropertyItem> propertyList = new List<WebPropertyItem>();
    
            // When either list is empty, no server call is made and an empty list is returned.
            if (itemIterationIDs.Count > 0 && propertyDefIDs.Count > 0)
            {
                PropInst[] propItems = null;
                try
                {
                   propItems = PropertyServiceMethods.GetProperties(m_vdfConn, "ITEM", itemIterationIDs.ToArray(), propertyDefIDs.ToArray());
                }
                catch (System.Exception except)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_PROPERTIES_CANNOT_READ));
                }

                if (propItems != null)
                {
                    foreach (PropInst inst in propItems)
                    {
                        WebPropertyItem webInst = new WebPropertyItem(inst.EntityId, inst.PropDefId, inst.Val);
                        propertyList.Add(webInst);
                    }
                }
            }

            return propertyList;
        }

        /// <summary>
        /// Like GetPropertyItems, but groups values by entity Id and turns item effectivity values
        /// into display names.
        /// </summary>
        public Dictionary<long, List<WebPropertyItem>> GetPropertyItemsDictionary(List<long> itemIterationIDs, List<long> propertyDefIDs)
        {
            Dictionary<long, List<WebPropertyItem>> propertyDict = new Dictionary<long,List<WebPropertyItem>>();

            // Empty inputs skip the call and return an empty dictionary.
            if (itemIterationIDs.Count > 0 && propertyDefIDs.Count > 0)
            {
                PropInst[] propItems = null;
                try
                {
                    propItems = PropertyServiceMethods.GetProperties(m_vdfConn, "ITEM", itemIterationIDs.ToArray(), propertyDefIDs.ToArray());
                }
                catch (System.Exception except)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_PROPERTIES_CANNOT_READ));
                }

                if (propItems != null)
                {
                    foreach (PropInst inst in propItems)
                    {
                        // special case, convert value to string representation
                        if (inst.PropDefId == ItemGateway.ItemEffectivity)
                        {
                            List<long> itemIterationIdArray = new List<long>(); 
                            itemIterationIdArray.Add(inst.EntityId);
                            List<ItemsAndEffectivity> itemAndEffectivities = this.GetItemEffectivityListByItemIds(itemIterationIdArray.ToArray());
                            if (itemAndEffectivities.Count > 0)
                                inst.Val = GetEffectivityName(itemAndEffectivities[0].Effectivity);
                        }

                        List<WebPropertyItem> propList = null;
                        
                        // The same lookup-or-create grouping as GetRefDesPropertyItems, keyed by
                        // entity Id.
                        if (propertyDict.ContainsKey(inst.EntityId))
                        {
                            propertyDict.TryGetValue(inst.EntityId, out propList);
                        }
                        else
                        {
                            propList = new List<WebPropertyItem>();
                            propertyDict.Add(inst.EntityId, propList);
                        }

                        WebPropertyItem webInst = new WebPropertyItem(inst.EntityId, inst.PropDefId, inst.Val);
                        propList.Add(webInst);
                    }
                }
            }

            return propertyDict;
        }

        /// <summary>
        /// Maps each effectivity value to its localized resource string. Any value not listed,
        /// including one outside the enum, gives an empty string.
        /// </summary>
        public string GetEffectivityName(LifeCycleControlledEffectivity effectivity)
        {
            ResourceUtil resource = new ResourceUtil("Resource");
            switch (effectivity)
            {
                case LifeCycleControlledEffectivity.Effective:
                    return resource.GetString("IDS_EFFECTIVITY_EFFECTIVE");
                case LifeCycleControlledEffectivity.Expired:
                    return resource.GetString("IDS_EFFECTIVITY_EXPIRED");
                case LifeCycleControlledEffectivity.NotEffective:
                    return resource.GetString("IDS_EFFECTIVITY_NOTEFFECTIVE");
                case LifeCycleControlledEffectivity.Pending:
                    return resource.GetString("IDS_EFFECTIVITY_PENDING");
                case LifeCycleControlledEffectivity.Superseded:
                    return resource.GetString("IDS_EFFECTIVITY_SUPERSEDED");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the item category list with each category's checked-out and active flags. Both
        /// flags come from the category behavior assignment.
        /// </summary>
        public List<EntityCategory> GetItemTypeDefinitions()
        {
            List<EntityCategory> categoryList = new List<EntityCategory>();

            try
            {
                // Retrieve the categories configurations and the categories definitions.
                IList<CatCfg> typeCfgArray = CategoryServiceMethods.GetCategoryConfigurationsByBehaviorNames(m_vdfConn, "ITEM", false, EntClass.Categories);
                // Only the first behavior configuration is read below. If the array is empty, the
                // exception is handled by the catch and an empty list is returned.
                BhvCfg[] bhvConfigArray = BehaviorServiceMethods.GetBehaviorConfigurationsByNames(m_vdfConn, "ITEM", EntClass.Categories);

                // Regroup the behaviors by category.
                Dictionary<long, Request.Bhv> bhvDict = new Dictionary<long, Request.Bhv>();
                // Behaviors are keyed by Id with the indexer, so a duplicate Id replaces the
                // earlier entry instead of throwing.
                foreach (Request.Bhv bhv in bhvConfigArray[0].BhvArray)
                {
                    bhvDict[bhv.Id] = bhv;
                }

                // Regroup the category definitions and categories behaviors.
                foreach (CatCfg myDef in typeCfgArray)
                {
                    // Categories with no entity class Ids are skipped.
                    if (myDef.Cat.EntClassIdArray.Length >= 1) // should always be the case, but check anyway
                    {
                        bool bCheckedOut = false;
                        bool bActive = true;

                        // A category with no matching behavior stays not checked out and active.
                        // Automatic assignment gives (true, true), Inactive gives (false, false),
                        // and any other assignment gives (false, true).
                        if (bhvDict.ContainsKey(myDef.Cat.Id))
                        {
                            bCheckedOut = (bhvDict[myDef.Cat.Id].AssignTyp == BehaviorAssignmentType.Automatic);
                            bActive = (bhvDict[myDef.Cat.Id].AssignTyp != BehaviorAssignmentType.Inactive);
                        }

                        // The stored color integer is read as an ARGB value.
                        categoryList.Add(new EntityCategory(myDef.Cat.Id, System.Drawing.Color.FromArgb(myDef.Cat.Color), myDef.Cat.SysName, myDef.Cat.Name, myDef.Cat.Descr, null, bCheckedOut, bActive));
                    }
                }

            }
            catch (System.Exception except)
            {
                if (m_securityGateway != null)
                {
                    m_securityGateway.HandleExceptionWithPermission(except, Convert.ToInt32(ItemExCode.ITEM_TYPES_CANNOT_GET));
                }
            }
            return categoryList;
        }

        #region Members
        //Currency Connection
        private SecurityGateway m_securityGateway;
        /// <summary>
        /// Passed to every service call. It stays null when the constructor received no connection.
        /// </summary>
        private Connection m_vdfConn;
        /// <summary>
        /// Assigned in the constructor and then read through the ItemService property.
        /// </summary>
        private ItemServiceGateway m_itemService = null;
        #endregion
    }
}
