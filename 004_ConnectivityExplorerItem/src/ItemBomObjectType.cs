/*
 * Supplies property values and display helpers for item BOM rows (ItemUIObject) in an explorer
 * grid. It combines the BOM, item-property and item-instance sub-providers under one
 * MultiPropertyProvider, and registers itself as that provider's value and definition source.
 * GetExplorerObjectProperties sorts the requested definitions into groups. It then fills one
 * hashtable per object, keyed by system name, in fixed stages: vault properties, internal values
 * computed locally, effectivity, and finally rich text. The static name/id maps are shared by
 * every instance and are filled during retrieval. SetDataMgr must be called before retrieval
 * because the data manager is read back from the item property object type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Connectivity.Explorer.Framework;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Document;
using Connectivity.Request.Document.Currency;
using Connectivity.Explorer.Item;
using Connectivity.Common;
using Connectivity.Application.VaultBase;
using Connectivity.Services.ChangeOrder;
using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Services.Item;
using Connectivity.Explorer.Foundation;
using Connectivity.Proxies.Utils;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Handles ItemUIObject rows and is its own value and definition provider, so the aggregate
    /// provider calls back into this class for values, tooltips and definitions. The last non-empty
    /// result set is cached in PropertyValuesTable, keyed by ItemRevision.
    /// </summary>
    public class ItemBomObjectType : IExplorerObjectType, PropertyProvider.IPropertyDefinitionProvider, PropertyProvider.IPropertyValueProvider
    {
        private const string SERVICE_NAME = "ItemBomObjectType";

        // dictionaries to make finding id easier
        private static Dictionary<string, long> m_propKeysToPropIDs = new Dictionary<string, long>();
        /// <summary>
        /// Reverse of the name-to-id map, and also static. Vault results arrive with only a
        /// PropertyDefinitionID, and this map turns that id back into the system name used as the
        /// hashtable key. Entries are only added or overwritten, never removed.
        /// </summary>
        private static Dictionary<long, string> m_propIDsToPropKeys = new Dictionary<long, string>();

        /// <summary>
        /// Set through the write-only Context property and null until then. Only the value
        /// "BOMPromoteGrid" changes behaviour: quantity, BOM order and detail id are then blanked
        /// for non-tree objects.
        /// </summary>
        private string m_context = null;
        /// <summary>
        /// Aggregate provider exposed through PropertyProvider. Its child list is set in the
        /// constructor and rebuilt by UpdateProviderUnderAssignMode.
        /// </summary>
        private MultiPropertyProvider m_provider;
        /// <summary>
        /// Maps each ItemRevision to the per-object hashtable from the last retrieval that produced
        /// results. It is cleared at the start of each such refill, so it never mixes two requests.
        /// </summary>
        private Hashtable m_propertyValuesTable = new Hashtable();

        /// <summary>
        /// Sub-object types whose property providers become children of m_provider. The item
        /// property type also carries the ItemDataMgr used for every vault call here.
        /// </summary>
        private BOMObjectType m_bOMObjectType = new BOMObjectType();
        private ItemPropertyObjectType m_itemPropertyObjectType = new ItemPropertyObjectType();
        private ItemInstanceObjectType m_itemInstanceObjectType = new ItemInstanceObjectType();

        /// <summary>
        /// System names sent to the internal group even when the definition is not flagged
        /// IsInternal, so their values are computed from ItemUIObject and ItemRevision fields
        /// rather than requested from the vault. Matching is exact and case-sensitive.
        /// </summary>
        private string[] m_treatAsInternalPropDefs = 
        {
            "ItemQty{Internal}",
            "ItemBomOrder{Internal}",
            "ItemDetailId{Internal}",
            "Number",
            "Title(Item,CO)",
            "Description(Item,CO)",
            "Units",
            "State",
            "Revision",
            "EntityIcon",
            "ItemEffectivityStart",
            "ItemEffectivityEnd"
        };

        /// <summary>
        /// Only read when m_tipDisplayed is false; otherwise DateOfInterest ignores it and returns
        /// the current time.
        /// </summary>
        private DateTime m_dateOfInterest = DateTime.Now;
        /// <summary>
        /// Starts true, so effectivity is evaluated at "now" until TipBomDisplayed is set to false.
        /// </summary>
        private bool m_tipDisplayed = true;
        /// <summary>
        /// True only while the BackgroundWorker overload runs. While it is false, rich-text
        /// definitions are held back and requested in chunks at the end of
        /// GetExplorerObjectProperties.
        /// </summary>
        private bool m_useThreading;

        /// <summary>
        /// Builds the aggregate provider with this instance as value and definition source and no
        /// search provider. The children are added in BOM, item property, instance order, which is
        /// the same set the non-assign branch of UpdateProviderUnderAssignMode rebuilds.
        /// </summary>
        public ItemBomObjectType()
        {
            // The provider is typed by Type, which is always typeof(ItemUIObject).
            this.m_provider = new MultiPropertyProvider(this.Type);
            this.m_provider.ValueProvider = this;
            this.m_provider.DefinitionProvider = this;
            this.m_provider.SearchProvider = null;
            this.m_provider.Name = Resource.IDS_ITEM_ALL_FIELDS;
            
            this.m_provider.Providers.Add(m_bOMObjectType.PropertyProvider);
            this.m_provider.Providers.Add(m_itemPropertyObjectType.PropertyProvider);
            this.m_provider.Providers.Add(m_itemInstanceObjectType.PropertyProvider);
        }

        /// <summary>
        /// Stores the manager on the item property object type. GetItemDataMgr reads it from there,
        /// so both object types share one manager.
        /// </summary>
        public void SetDataMgr(ItemDataMgr itemDataMgr)
        {
            this.m_itemPropertyObjectType.DataMgr = itemDataMgr;
        }

        private ItemDataMgr GetItemDataMgr()
        {
            return this.m_itemPropertyObjectType.DataMgr;
        }

        /// <summary>
        /// Returns -1 for any name not yet seen. The map is filled only during
        /// GetExplorerObjectProperties, so every lookup returns -1 before the first retrieval.
        /// </summary>
        public static long GetIDForKey(string Key)
        {
            if (m_propKeysToPropIDs.ContainsKey(Key))
            {
                return m_propKeysToPropIDs[Key];
            }
            return -1L;
        }
        #region IExplorerObjectType Members

        /// <summary>
        /// Write-only. Set it before retrieval so the BOMPromoteGrid blanking rules apply.
        /// </summary>
        public string Context
        {
            set { this.m_context = value; }
        }

        public PropertyProvider PropertyProvider
        {
            get { return this.m_provider; }
        }

        /// <summary>
        /// Returns null for an unknown id. For the four internal names, the ids are the fixed
        /// negative values from UpdateInternalPropDefId.
        /// </summary>
        public static string GetKeyForID(long Id)
        {
            if (m_propIDsToPropKeys.ContainsKey(Id))
            {
                return m_propIDsToPropKeys[Id];
            }
            return null;
        }

        public override Type Type
        {
            get { return (typeof(ItemUIObject)); }
        }

        /// <summary>
        /// Chooses a column header icon by system name. Compliance and CategoryGlyph share one icon
        /// with their "(Ver)" variants. Any other column gets null and so shows no header image.
        /// </summary>
        public Image GetPropertyHeaderImage(PropertyDefinition propDef)
        {
            Image theImage = null;

            if (propDef.SystemName == "NumManualAttachments")
            {
                theImage = FrameworkImages.GetImage(FrameworkImages.ImageIds16.PAPER_CLIP);
            }
            else if (propDef.SystemName == "ControlledByChangeOrder")
            {
                theImage = FrameworkImages.GetImage(FrameworkImages.ImageIds16.CHANGE_ORDER);
            }
            else if (propDef.SystemName == "Equivalence")
            {
                theImage = FrameworkImages.GetImage(FrameworkImages.ImageIds16.ALL_OR_NOTHING);
            }
            else if (propDef.SystemName == "Compliance" || propDef.SystemName == "Compliance(Ver)")
            {
                theImage = FrameworkImages.GetImage(FrameworkImages.ImageIds16.CLOUD_STATUS);
            }
            else if (propDef.SystemName == "EntityIcon")
            {
                theImage = VaultImages.GetImage(VaultImages.ImageIds16.FLAG);
            }
            else if (propDef.SystemName == "CategoryGlyph" || propDef.SystemName == "CategoryGlyph(Ver)")
            {
                theImage = PropertyImageConstants.CategoryGlyphColumnHeader;
            }

            return (theImage);
        }

        /// <summary>
        /// Leaves the appearance unchanged for every cell.
        /// </summary>
        public void ModifyCellStyle(IExplorerObject explorerObject, PropertyDefinition propDef, object cellValue, DevExpress.Utils.AppearanceObject appearance)
        {
            // nothing
        }

        /// <summary>
        /// Picks the grid-state type used to persist layout for each BOM view context, with a tree
        /// and a grid variant per view. An unknown context falls to ItemBOMGridState, and so does a
        /// null one, because a switch on a null string takes the default branch.
        /// </summary>
        public Type GetPersistentGridStateType(string context)
        {
            switch (context)
            {
                case "BOMTPromoteTree":
                    return typeof(ItemRevBomPromoteTreeState);

                case "BOMPromoteGrid":
                    return typeof(ItemRevBomPromoteGridState);
                
                case "MechanicalBOMTree":
                    return typeof(ItemRevBomMechanicalTreeState);

                case "MechanicalBOMGrid":
                    return typeof(ItemRevBomMechanicalGridState);

                case "ElectricalBOMGrid":
                    return typeof(ItemRevBomElectricalGridState);

                case "ElectricalBOMTree":
                    return typeof(ItemRevBomElectricalTreeState);

                case "ShowRefDesBOMTree":
                    return typeof(ItemRevBOMShowRefDesTreeState);

                case "ShowRefDesBOMGrid":
                    return typeof(ItemRevBOMShowRefDesGridState);

                case "AddBOMFromCOTree":
                    return typeof(ItemRevBomSelectFromCOTreeState);

                case "AddBOMFromCOGrid":
                    return typeof(ItemRevBomSelectFromCOGridState);

                default:
                    return typeof(ItemBOMGridState);
            }
        }

        /// <summary>
        /// Background retrieval path. It marks the call as threaded when a worker is given and
        /// hands the work to ItemObjectType.CommonGetPropertyValues with the current
        /// DateOfInterest. Exceptions are shown to the user through Library.ShowError instead of
        /// being rethrown to the worker.
        /// </summary>
        public void GetPropertyValues(BackgroundWorker worker, PropertyProvider.PropertyRetrievalArguments args)
        {
            ItemUI.RefreshLifeCycleCache();

            if (null != worker)
            {
                m_useThreading = true;
            }

            try
            {
                // DateOfInterest is read once here, so all objects in this pass use the same date.
                ItemObjectType.CommonGetPropertyValues(this, worker, args, this.DateOfInterest);

            }
            catch (Exception exp)
            {
                Library.ShowError(exp, (string)null);
            }

            // Reset runs after the try/catch, so it also happens when an error was caught; a later
            // synchronous call therefore chunks rich text again.
            m_useThreading = false;
        }

        /// <summary>
        /// Synchronous path. The result hashtable maps each explorer object to its own hashtable of
        /// system name to value, and is then converted for the caller.
        /// </summary>
        public PropertyProvider.PropertyRetrievalValues GetPropertyValues(PropertyProvider.PropertyRetrievalArguments args)
        {
            Hashtable results = new Hashtable();
            GetExplorerObjectProperties(args.RetrievalObjects, args.Definitions, results);
            return PropertyProvider.PropertyRetrievalValues.FromHashtable(results);
        }

        /// <summary>
        /// Fills results in this order: classify the definitions, fetch vault properties, overwrite
        /// Number for obsolete rows, fetch internal refdefs, compute internal values, add
        /// effectivity, then add rich text when not threaded. Most stages add a key only when it is
        /// absent, so an earlier stage wins; the rich-text stage assigns with the indexer and
        /// replaces existing values.
        /// </summary>
        public void GetExplorerObjectProperties(IEnumerable explorerObjects, IEnumerable properties, Hashtable results)
        {
            // Comes from SetDataMgr; every vault call below goes through this manager.
            ItemDataMgr itemDataMgr = this.GetItemDataMgr();

            if (null == m_propIDsToPropKeys)
            {
                m_propIDsToPropKeys = new Dictionary<long, string>();
            }
            if (null == m_propKeysToPropIDs)
            {
                m_propKeysToPropIDs = new Dictionary<string, long>();
            }
            List<IExplorerObject> objectList = new List<IExplorerObject>();
            List<IExplorerObject> obsObjects = new List<IExplorerObject>();
            bool doItemNumberConversion = false;
            // Each object is cast to ItemUIObject. objectList keeps the request order, which the
            // rich-text chunking later uses for its index ranges.
            foreach (IExplorerObject explorerObject in explorerObjects)
            {
                ItemUIObject itemUiObject = explorerObject as ItemUIObject;
                objectList.Add(itemUiObject);

                // Any set Obsolete bit counts. These objects later get Number replaced with the
                // revision's ItemNumber.
                if ((itemUiObject.ItemRevision.ItemRevision.Status & ItemRevision.IFlags.Obsolete) != ItemRevision.IFlags.Normal)
                {
                    obsObjects.Add(itemUiObject);
                }
            }           

            #region propKeys

            // these are the lists of prop defs
            List<PropertyDefinition> propertyDefinitions = new List<PropertyDefinition>();
            List<PropertyDefinition> internalPropDefs = new List<PropertyDefinition>();

            // rich text prop defs are re-requested in chunks when not threaded
            List<PropertyDefinition> richTextPropDefs = new List<PropertyDefinition>();
            List<PropertyDefinition> effectivityPropDefList = new List<PropertyDefinition>();

            // sys names of the properties whose boolean values get displayed as text
            List<string> controlledTips = new List<string>();

            // Records the name/id mapping for each definition and then places it in exactly one
            // group.
            foreach (PropertyDefinition propDef in properties)
            {
                // update the sys name to prop def id mapping for any new properties
                if (propDef.IsRefDefPropDef() == true)
                {
                    // a 'refdef' can only have one dependency, so get it
                    if (propDef.Dependencies.Count == 1)
                    {
                        PropertyDefinition innerDepPd = propDef.Dependencies[0];

                        m_propKeysToPropIDs[propDef.SystemName] = innerDepPd.Id;
                        m_propIDsToPropKeys[innerDepPd.Id] = propDef.SystemName;
                    }
                }
                else
                {
                    // Uses the definition's own id, except for the four internal names that get
                    // fixed ids. This keeps GetIDForKey and GetKeyForID consistent for computed
                    // columns.
                    long pdefId = UpdateInternalPropDefId(propDef);
                    m_propKeysToPropIDs[propDef.SystemName] = pdefId;
                    m_propIDsToPropKeys[pdefId] = propDef.SystemName;
                }

                // The list is rebuilt on every iteration only to call Contains on it.
                List<string> treatAsInternalPropDefs = new List<string>(this.m_treatAsInternalPropDefs);
                bool treatAsInternal = treatAsInternalPropDefs.Contains(propDef.SystemName);

                // Set up the prop def lists
                if (propDef.SystemName == "ItemEffectivity")
                {
                    effectivityPropDefList.Add(propDef);
                }

                else if (false == m_useThreading && propDef.DataType == PropertyDefinition.EDataType.RichText)
                {
                    richTextPropDefs.Add(propDef);
                }
                else if (false == propDef.IsInternal && false == treatAsInternal)
                {
                    propertyDefinitions.Add(propDef);

                    //Use following flag to precalculate ItemNum field directly from the object, so that optimal UI performance is maintained
                    if (propDef.SystemName == "Number")
                    {
                        doItemNumberConversion = true;
                    }
                }
                else
                {
                    internalPropDefs.Add(propDef);
                }

                // Membership here is independent of the grouping above. These names have their
                // boolean values turned into localized text below, and GetDataTip compares against
                // that same text.
                if (propDef.SystemName == "Equivalence" ||
                    propDef.SystemName == "ControlledByChangeOrder")
                {
                    controlledTips.Add(propDef.SystemName);
                }
            }
            #endregion propKeys

            #region propertyDefinitions
            // One vault request for all objects and all ordinary definitions together.
            if (propertyDefinitions.Count > 0)
            {
                Dictionary<IExplorerObject, ItemProperties> propsFromVault;

                try
                {
                    // request the item properties as a whole
                    propsFromVault = itemDataMgr.PropertyManager.GetItemProperties(objectList, propertyDefinitions);
                }
                catch
                {
                    // On any failure the method returns before every later stage, so this call
                    // adds nothing to results and m_propertyValuesTable keeps its previous
                    // contents.
                    return;
                }

                foreach (KeyValuePair<IExplorerObject, ItemProperties> kvp in propsFromVault)
                {
                    // this hashtable should be created prior to asking for the vault properties
                    if (results.ContainsKey(kvp.Key) == false)
                    {
                        results.Add(kvp.Key, new Hashtable());
                    }
                    Hashtable propPerItemHash = results[(object)kvp.Key] as Hashtable;

                    ItemProperties propsForOneItem = kvp.Value;
                    List<PropertyItem> propertyItemList = propsForOneItem.GetPropertyItemList();
                    object val = null;

                    foreach (PropertyItem propItem in propertyItemList)
                    {
                        string key = null;
                        // An id with no known name leaves key null, and that item is skipped.
                        m_propIDsToPropKeys.TryGetValue(propItem.PropertyDefinitionID, out key);

                        // The first value stored for a key is kept, so duplicate property items
                        // for one key do not replace it.
                        if (key != null && propPerItemHash.ContainsKey(key) == false)
                        {
                            val = propItem.Value;

                            if (controlledTips.Contains(key))
                            {
                                // For example, a value of "True " trims to "True", matches
                                // true.ToString() without regard to case, and is stored as the
                                // trimmed IDS_BOOLVALUE_TRUE text. Values that are neither true
                                // nor false are stored unchanged.
                                if (String.Compare(propItem.Value.ToString().Trim(), true.ToString(), true) == 0)
                                    val = Resource.IDS_BOOLVALUE_TRUE.Trim();
                                else if (String.Compare(propItem.Value.ToString().Trim(), false.ToString(), true) == 0)
                                    val = Resource.IDS_BOOLVALUE_FALSE.Trim();
                            }

                            if(key == "Thumbnail" && propItem.Value == null)
                            {
                                propItem.Value = Connectivity.Request.Item.Resource.EmptyItemThumbnail;
                            }
                               

                            // Turns the numeric compliance code into its display string. A code
                            // that matches none of the listed cases leaves val as the raw value.
                            if (key == "Compliance" || key == "Compliance(Ver)")
                            {
                                // N.B. PropItem will get value equal to 0 when Compliance written value is null
                                switch ((ComplianceEnum) (Convert.ToInt32(propItem.Value)))
                                {
                                    case ComplianceEnum.Compliant:
                                    {
                                        val = PropertyValues.ComplianceStrings.Compliant;
                                        break;
                                    }
                                    case ComplianceEnum.NonCompliantFormat:
                                    {
                                        val = PropertyValues.ComplianceStrings.NonCompliantFormat;
                                        break;
                                    }
                                    case ComplianceEnum.NonCompliantWriteBack:
                                    {
                                        val = PropertyValues.ComplianceStrings.NonCompliantWriteBack;
                                        break;
                                    }
                                    case ComplianceEnum.NonCompliantWriteBackAndFormat:
                                    {
                                        val = PropertyValues.ComplianceStrings.NonCompliantWriteBackAndFormat;
                                        break;
                                    }
                                    case ComplianceEnum.CompliancePending:
                                    {
                                        val = PropertyValues.ComplianceStrings.CompliancePending;
                                        break;
                                    }
                                    case ComplianceEnum.ComplianceError:
                                    {
                                        val = PropertyValues.ComplianceStrings.ComplianceError;
                                        break;
                                    }
                                    case ComplianceEnum.NotCalculated:
                                    {
                                        val = PropertyValues.ComplianceStrings.NotCalculated;
                                        break;
                                    }
                                }

                            }
                                
                            // val holds the converted value if a conversion above applied, and the
                            // raw PropertyItem value otherwise.
                            propPerItemHash.Add(key, val);
                        }
                    }
                }
            }

            // For obsolete rows the Number shown is taken directly from ItemRevision.ItemNumber
            // and replaces any vault value. This only happens when Number was requested as an
            // ordinary definition.
            if (obsObjects.Count > 0)
            {
                if (doItemNumberConversion == true)
                {
                    foreach (ItemUIObject itemUiObj in obsObjects)
                    {
                        Hashtable hash = results[itemUiObj] as Hashtable;
                        hash["Number"] = itemUiObj.ItemRevision.ItemRevision.ItemNumber;
                    }
                }
            }
            #endregion propertyDefinitions

            // loop through each explorer object and add the internal values to its hashtable
            #region internalPropDefs

            if (internalPropDefs.Count > 0)
            {

                // Only internal definitions that are refdefs are fetched from the vault, and all
                // of them go in a single call.
                List<PropertyDefinition> custPropDefs = new List<PropertyDefinition>();

                // just to be safe
                foreach (PropertyDefinition propDef in internalPropDefs)
                {
                    if (propDef.IsRefDefPropDef() == true)
                    {
                        custPropDefs.Add(propDef);
                    }
                }

                if (custPropDefs.Count > 0)
                {
                    // do the one call
                    Dictionary<IExplorerObject, ItemProperties> itProps = itemDataMgr.PropertyManager.GetItemProperties(objectList, custPropDefs);

                    // fill the hashtable with the valid internal properties
                    foreach (KeyValuePair<IExplorerObject, ItemProperties> kvp in itProps)
                    {
                        if (false == results.ContainsKey(kvp.Key))
                        {
                            results.Add(kvp.Key, new Hashtable());
                        }

                        Hashtable currHash = results[kvp.Key] as Hashtable;

                        ItemProperties currProps = kvp.Value;
                        // The dictionary's keys are used directly as hashtable keys. Keys already
                        // present are left alone.
                        Dictionary<string, PropertyItem> currPropItemList = currProps.GetPropertyItemDictionary();
                        foreach (string key in currPropItemList.Keys)
                        {
                            if (false == currHash.ContainsKey(key))
                            {
                                currHash.Add(key, currPropItemList[key].Value);
                            }
                        }
                    }
                }

                // then do the postprocessing and add the other info to the hashtables
                foreach (ItemUIObject itObj in objectList)
                {
                    Hashtable currHash = results[itObj] as Hashtable;

                    if (null == currHash)
                    {
                        currHash = new Hashtable();
                        results[itObj] = currHash;
                    }

                    // Reset for each object and loaded lazily, at most once per object when found,
                    // for the file-association columns.
                    FileAssociation assocFile = null;

                    // then loop and add the custom info
                    foreach (PropertyDefinition propDef in internalPropDefs)
                    {
                        // don't do duplicates
                        if (null != currHash && false == currHash.ContainsKey(propDef.SystemName))
                        {
                            // Quantity is empty for non-tree rows in the promote grid and "-" for
                            // the root row. Otherwise it is BaseQty as text.
                            if (propDef.SystemName == "ItemQty{Internal}")
                            {
                                if ((m_context == "BOMPromoteGrid") && (!itObj.IsTreeObject))
                                {
                                    currHash.Add(propDef.SystemName, string.Empty);
                                }
                                else if (true == itObj.IsRootObject)
                                {
                                    currHash.Add(propDef.SystemName, "-");
                                }
                                else
                                {
                                    currHash.Add(propDef.SystemName, itObj.BaseQty.ToString());
                                }
                            }
                            else if (propDef.SystemName == "ItemBomOrder{Internal}")
                            {
                                // BOM order has no root special case: the root shows its BOMOrder
                                // like every other row.
                                if ((m_context == "BOMPromoteGrid") && (!itObj.IsTreeObject))
                                {
                                    currHash.Add(propDef.SystemName, string.Empty);
                                }
                                else
                                {
                                        currHash.Add(propDef.SystemName, itObj.BOMOrder.ToString());
                                }
                            }
                            else if (propDef.SystemName == "ItemDetailId{Internal}")
                            {
                                if ((m_context == "BOMPromoteGrid") && (!itObj.IsTreeObject))
                                {
                                    currHash.Add(propDef.SystemName, string.Empty);
                                }
                                else
                                {
                                        // The detail id is looked up by master id, root IID and
                                        // occurrence path. The lookup also runs for the root,
                                        // although the root then shows "-".
                                        string detailId = itemDataMgr.GetDetailId(itObj.ItemRevision.ItemRevision.MasterID, itObj.RootIID, itObj.OccurrencePath);

                                        if (true == itObj.IsRootObject)
                                        {
                                            currHash.Add(propDef.SystemName, "-");
                                        }
                                        else 
                                        {
                                            currHash.Add(propDef.SystemName, detailId); 
                                        }
                                }
                            }
                            else if (propDef.SystemName == "Number")
                            {
                                // Here Number is the revision's Name. Obsolete rows get ItemNumber
                                // instead, but that only happens in the ordinary-definition path.
                                currHash.Add(propDef.SystemName, itObj.ItemRevision.Name);
                            }
                            else if (propDef.SystemName == "Title(Item,CO)")
                            {
                                currHash.Add(propDef.SystemName, itObj.ItemRevision.ItemRevision.Title);
                            }
                            else if (propDef.SystemName == "Description(Item,CO)")
                            {
                                currHash.Add(propDef.SystemName, itObj.ItemRevision.ItemRevision.Description);
                            }
                            else if (propDef.SystemName == "Units")
                            {
                                currHash.Add(propDef.SystemName, itObj.ItemRevision.ItemRevision.Unit);
                            }
                            else if (propDef.SystemName == "State")
                            {
                                // LifecycleID is narrowed to int before the state name is looked
                                // up.
                                int iStateId = (int)(itObj.ItemRevision.ItemRevision.LifecycleID);
                                currHash.Add(propDef.SystemName, ItemUI.ItemStateName(iStateId));
                            }
                            else if (propDef.SystemName == "Revision")
                            {
                                currHash.Add(propDef.SystemName, itObj.ItemRevision.ItemRevision.Revision);
                            }
                            else if (propDef.SystemName == "EntityIcon")
                            {
                                // In add-from-change-order mode, a row controlled by a change
                                // order shows AdditionAndChanges whatever its AddToCO value.
                                // Otherwise it shows its AddToCO value only when that value is
                                // None or AdditionOnly, and any other value adds no entry. Outside
                                // that mode the icon key is DiffState as text.
                                if (itObj.Mode == ComponentMode.ADD_FROM_CO_MODE)
                                {
                                    if (itObj.ItemRevision.ItemRevision.ControlledByChangeOrder == true)
                                    {
                                        currHash.Add(propDef.SystemName, ItemRevision.AddToCOTypes.AdditionAndChanges.ToString());
                                    }
                                    else if (itObj.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.None)
                                    {
                                        currHash.Add(propDef.SystemName, ItemRevision.AddToCOTypes.None.ToString());
                                    }
                                    else if (itObj.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.AdditionOnly)
                                    {
                                        currHash.Add(propDef.SystemName, ItemRevision.AddToCOTypes.AdditionOnly.ToString());
                                    }
                                }
                                else
                                {
                                    currHash.Add(propDef.SystemName, itObj.DiffState.ToString());
                                }
                            }
                            else if (propDef.SystemName == "ItemEffectivityStart")
                            {
                                DateTime date = itObj.ItemRevision.ItemRevision.EffectStartDate;
                                // A date of 1 January year 1 (the time part is ignored) is treated
                                // as unset and stored as null so the cell stays blank.
                                if (date.Day == 1 && date.Month == 1 && date.Year == 1)
                                {
                                    currHash.Add(propDef.SystemName, null);
                                }
                                else
                                {
                                    currHash.Add(propDef.SystemName, date);
                                }
                            }
                            else if (propDef.SystemName == "ItemEffectivityEnd")
                            {
                                DateTime date = itObj.ItemRevision.ItemRevision.EffectEndDate;
                                if (date.Day == 1 && date.Month == 1 && date.Year == 1)
                                {
                                    currHash.Add(propDef.SystemName, null);
                                }
                                else
                                {
                                    currHash.Add(propDef.SystemName, date);
                                }
                            }
                            else if (propDef.SystemName == "LatestObsolete{Internal}")
                            {
                                // Compares the tip revision for the same master id, not the row's
                                // own revision, and stores true when its LifecycleID equals 3.
                                ItemRevision itemRev = itemDataMgr.GetTipItemRevisionByMasterID(itObj.ItemRevision.ItemRevision.MasterID);
                                if (itemRev.LifecycleID == 3L)
                                {
                                    currHash.Add(propDef.SystemName, true);
                                }
                                else
                                {
                                    currHash.Add(propDef.SystemName, false);
                                }
                            }
                            else
                            {
                                // All other internal names, such as the file-association columns,
                                // use the first attachment whose link type is VaultFile or
                                // CadPrimaryVaultFile. Errors are swallowed, and while nothing has
                                // been found the lookup runs again for each remaining definition.
                                if (null == assocFile)
                                {
                                    try
                                    {
                                        List<FileAssociation> fileAssocList = itObj.ItemRevision.ItemRevision.GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Attachment);
                                        if (null != fileAssocList && 0 < fileAssocList.Count)
                                        {
                                            foreach (FileAssociation fileAssoc in fileAssocList)
                                            {
                                                if (fileAssoc.FileLinkType == ItemFileLinkType.VaultFile || fileAssoc.FileLinkType == ItemFileLinkType.CadPrimaryVaultFile)
                                                {
                                                    assocFile = fileAssoc;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // ignore
                                    }
                                }

                                // With no matching attachment the column is null. When an
                                // attachment exists but the name is not one of the two handled
                                // below, no entry is added.
                                if (null == assocFile)
                                {
                                    currHash.Add(propDef.SystemName, null);
                                }
                                else if (propDef.SystemName == "ItemAssocFile{Internal}")
                                {
                                    currHash.Add(propDef.SystemName, assocFile.FileName);
                                }
                                else if (propDef.SystemName == "ItemAssocFileVersion{Internal}")
                                {
                                    currHash.Add(propDef.SystemName, assocFile.FileVersion);
                                }
                            }
                        }
                    }
                }
            }

            // this requests the effectivitity dates
            if (effectivityPropDefList.Count > 0)
            {
                // get a list of the long ids
                List<long> iters = new List<long>(objectList.Count);
                foreach (ItemUIObject itObj in objectList)
                {
                    iters.Add(itObj.ItemRevision.ItemRevision.IterationID);
                }

                // make one call to get the effectivity property dates
                List<ItemsAndEffectivity> customEffs = ItemServices.Instance.GetItemEffectivityByItemIdsAndDate(ConnectionManager.Instance.Connection, iters.ToArray(), DateOfInterest);

                // Indexes the results by iteration id; a later result for the same id replaces an
                // earlier one. Rows with no result get no ItemEffectivity key at all.
                Dictionary<long, ItemsAndEffectivity> iterToEff = new Dictionary<long, ItemsAndEffectivity>();
                foreach (ItemsAndEffectivity itEffObj in customEffs)
                {
                    iterToEff[itEffObj.ItemIterationID] = itEffObj;
                }

                foreach (ItemUIObject itObj in objectList)
                {
                    Hashtable currHash = results[itObj] as Hashtable;

                    if (null == currHash)
                    {
                        currHash = new Hashtable();
                        results[itObj] = currHash;
                    }

                    // then loop and add the custom info
                    foreach (PropertyDefinition propDef in effectivityPropDefList)
                    {
                        // don't do duplicates
                        if (null != currHash && false == currHash.ContainsKey(propDef.SystemName))
                        {
                            if (propDef.SystemName == "ItemEffectivity")
                            {
                                // The text is produced by ItemUI.ItemEffectivity from the matched
                                // entry.
                                if (iterToEff.ContainsKey(itObj.ItemRevision.ItemRevision.IterationID) == true)
                                {
                                    currHash.Add(propDef.SystemName, ItemUI.ItemEffectivity(iterToEff[itObj.ItemRevision.ItemRevision.IterationID].Effectivity));
                                }
                            }
                        }
                    }
                }
            }
            #endregion internalPropDefs

            #region customPropDefsForThreading
            // if we are single threaded, request the rich text properties here
            if (false == m_useThreading && richTextPropDefs.Count > 0)
            {
                // request in chunks so the number of mime parts is not exceeded
                int count = 0;
                int totalCount = ResourcePartsUtils.MaxMimeParts - 1;
                int numProps = totalCount / richTextPropDefs.Count;

                for (int currStart = 0; currStart < objectList.Count; currStart += numProps)
                {
                    // Check if end range extends beyond actual count
                    if (currStart + numProps > objectList.Count)
                    {
                        count = objectList.Count - currStart;
                    }
                    else
                    {
                        count = numProps;
                    }

                    Dictionary<IExplorerObject, ItemProperties> propsFromVault2 = itemDataMgr.PropertyManager.GetItemProperties(objectList.GetRange(currStart, count), richTextPropDefs);
                    // extract specific properties from this dictionary
                    foreach (KeyValuePair<IExplorerObject, ItemProperties> kvp in propsFromVault2)
                    {
                        // this hashtable should be created prior to asking for the vault properties
                        if (results.ContainsKey(kvp.Key) == false)
                        {
                            results.Add(kvp.Key, new Hashtable());
                        }
                        Hashtable hash = results[kvp.Key] as Hashtable;

                        // set them in the hashtable that corresponds to the current item
                        List<PropertyItem> propItems = kvp.Value.GetPropertyItemList();
                        foreach (PropertyItem propItem in propItems)
                        {
                            string key = null;
                            m_propIDsToPropKeys.TryGetValue(propItem.PropertyDefinitionID, out key);

                            if (key != null)
                            {
                                // The indexer overwrites, so a rich-text value replaces any entry
                                // an earlier stage stored for the same key.
                                hash[key] = propItem.Value;
                            }
                        }
                    }
                }
            }
            #endregion customPropDefsForThreading

            // The cache is refreshed only when something was produced. An empty result leaves the
            // previous cache in place.
            if (results.Count > 0)
            {
                m_propertyValuesTable.Clear();

                IDictionaryEnumerator iter = results.GetEnumerator();
                while (iter.MoveNext())
                {
                    DictionaryEntry item = (DictionaryEntry)iter.Current;
                    ItemUIObject uiObj = item.Key as ItemUIObject;
                    ItemRevision itemRevision = uiObj.ItemRevision.ItemRevision;
                    // Keyed by ItemRevision. When two rows share a revision, only the first one
                    // enumerated from the Hashtable is cached, and that order is unspecified.
                    if (false == m_propertyValuesTable.ContainsKey(itemRevision))
                    {
                        m_propertyValuesTable.Add(itemRevision, item.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 for a null definition. The four internal system names get fixed negative ids
        /// in place of their own Id; every other definition keeps propDef.Id unchanged.
        /// </summary>
        private static long UpdateInternalPropDefId(PropertyDefinition propDef)
        {
            if (null == propDef)
            {
                return 0L;
            }

            long currId = propDef.Id;

            // let get the custom dprop def id from the sys name
            switch (propDef.SystemName)
            {
                case "ItemQty{Internal}":
                    currId = -199998L;
                    break;

                case "ItemDetailId{Internal}":
                    currId = -199991L;
                    break;

                case "ItemBomOrder{Internal}":
                    currId = -199993L;
                    break;

                case "LatestObsolete{Internal}":
                    currId = -199989L;
                    break;
            }

            return (currId);
        }
        #endregion  /* IExplorerObjectType Members */

        #region IPropertyValueProvider Members

        /// <summary>
        /// Returns the live table. Its contents are cleared and refilled by later retrievals rather
        /// than replaced by a new object.
        /// </summary>
        public Hashtable PropertyValuesTable
        {
            get { return m_propertyValuesTable; }
        }

        /// <summary>
        /// No editor is supplied, and assignments to the setter are discarded.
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

        /// <summary>
        /// Same resource text as the aggregate provider's Name set in the constructor.
        /// </summary>
        public string Name
        {
            get
            {
                return (Resource.IDS_ITEM_ALL_FIELDS);
            }
        }

        #endregion

        #region IPropertyDefinitionProvider Members

        /// <summary>
        /// Returning null leaves the grid's own cell text unchanged.
        /// </summary>
        public string GetCellTextOverride(IExplorerObject explorerObject, PropertyDefinition propDef, string strCurrentValue, object currentValue)
        {
            return (null);
        }

        /// <summary>
        /// Builds the tooltip from the cell's string value. The cases below replace it for specific
        /// columns; other columns show the value itself.
        /// </summary>
        public string GetDataTip(IExplorerObject explorerObject, PropertyDefinition propDef, object currentCellValue, string strCurrentValue)
        {
            string toolTip = strCurrentValue;
            string boolTrue = Resource.IDS_BOOLVALUE_TRUE.Trim();

            switch (propDef.SystemName)
            {
                #region Files
                // A value that cannot be converted counts as 0. For example, "3" gives the
                // formatted attachment count, while "" or "abc" gives the no-attachments text.
                case "NumManualAttachments":
                    int iNumAttachments = 0;
                    try
                    {
                        iNumAttachments = Convert.ToInt32(strCurrentValue);
                    }
                    catch
                    {
                        iNumAttachments = 0;
                    }

                    if (0 == iNumAttachments)
                    {
                        toolTip = Resource.IDS_NO_ATTACHMENTS;
                    }
                    else
                    {
                        toolTip = String.Format(Resource.IDS_NUM_ATTACHMENTS, iNumAttachments);
                    }
                    break;
                #endregion

                #region GUI
                // Thumbnail columns get no tooltip.
                case "Thumbnail":
                    toolTip = null;
                    break;
                #endregion

                #region Internals
                // Compares against the localized true text that GetExplorerObjectProperties stores
                // for this column. With one change order, its number is appended whatever its
                // state. With several, only the first that is neither Cancelled nor Closed is
                // appended, and with none the number is left off. Each time this tooltip is built,
                // the change orders are fetched again.
                case "ControlledByChangeOrder":
                    if (StringUtils.IsNullOrEmpty(boolTrue))
                        break;
                    
                    if (String.Compare(toolTip, boolTrue, true) == 0)
                    {
                        toolTip = Resource.IDS_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP;
                        ItemUIObject item = explorerObject as ItemUIObject;
                        ItemRevision itemRevision = item.ItemRevision.ItemRevision;
                        List<ChangeOrderItemRevision> coItemRevList = COServices.Instance.GetChangeOrderItemRevisionsByItemId(ConnectionManager.Instance.Connection, itemRevision.MasterID);
                        if (0 == coItemRevList.Count)
                        {
                            break;
                        }
                        else if (1 == coItemRevList.Count)
                        {
                            ChangeOrderItemRevision coItemRev = coItemRevList[0];
                            toolTip += "\n# " + coItemRev.ChangeOrder.Number;
                        }
                        else
                        {
                            foreach (ChangeOrderItemRevision coItemRev in coItemRevList)
                            {
                                if (coItemRev.ChangeOrder.StateName != "Cancelled" &&
                                    coItemRev.ChangeOrder.StateName != "Closed")
                                {
                                    toolTip += "\n# " + coItemRev.ChangeOrder.Number;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        toolTip = Resource.IDS_NOT_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP;
                    }
                    break;

                // A value other than the localized true text keeps the raw cell string as the
                // tooltip.
                case "Equivalence":
                    if (String.Compare(toolTip, boolTrue, true) == 0)
                    {
                        toolTip = Resource.IDS_HAS_EQUIVALENCE_TOOLTIP;
                    }
                    break;

                case "EntityIcon":
                    toolTip = string.Empty;
                    break;

                // The category name is looked up only for ItemUIObject rows whose value is
                // non-empty; otherwise the raw string is kept.
                case "CategoryGlyph":
                case "CategoryGlyph(Ver)":
                    ItemUIObject itemUIObject = explorerObject as ItemUIObject;
                    if (null == itemUIObject || String.IsNullOrEmpty(toolTip))
                        break;
                    int categoryID = itemUIObject.ItemRevision.ItemRevision.CategoryId;
                    toolTip = ItemUI.ItemCategoryName(categoryID);
                    break;

                // Shows the latest-obsolete message when the cell text matches the localized true
                // text, and an empty tooltip otherwise.
                case "LatestObsolete{Internal}":
                    if (String.Compare(toolTip, boolTrue, true) == 0)
                    {
                        toolTip = Resource.IDS_ITEM_HAS_LATEST_OBSOLETE;
                    }
                    else
                    {
                        toolTip = string.Empty;
                    }
                    break;
                #endregion
            }
            return (toolTip);
        }

        /// <summary>
        /// Reloads each child provider before reading its definitions, then merges them in
        /// child-list order into one dictionary. The result therefore reflects the current
        /// children, including changes made by UpdateProviderUnderAssignMode.
        /// </summary>
        public PropertyDefinitionDictionary LoadDefinitions()
        {
            PropertyDefinitionDictionary definitions = new PropertyDefinitionDictionary();

            foreach (PropertyProvider provider in m_provider.Providers)
            {
                provider.ReloadDefinitions();

                PropertyDefinitionDictionary theseDefinitions = provider.Definitions;
                foreach (PropertyDefinition definition in theseDefinitions.Values)
                {
                    definitions.Add(definition);
                }
            }

            return definitions;
        }

        public void ClearDynamicPropertyValues(IList<IExplorerObject> explorerObjects)
        {
            // nothing to do
        }

        /// <summary>
        /// While TipBomDisplayed is true, each read returns the current time and ignores the stored
        /// date. The setter's value only takes effect once TipBomDisplayed is false.
        /// </summary>
        public DateTime DateOfInterest
        {
            get
            {
                if (false == this.m_tipDisplayed)
                {
                    return this.m_dateOfInterest;
                }
                else
                {
                    return (DateTime.Now);
                }
            }

            set
            {
                this.m_dateOfInterest = value;
            }
        }

        /// <summary>
        /// Chooses whether DateOfInterest uses the current time (true) or the stored date (false).
        /// </summary>
        public bool TipBomDisplayed
        {
            get
            {
                return this.m_tipDisplayed;
            }

            set
            {
                this.m_tipDisplayed = value;
            }
        }

        /// <summary>
        /// Assign mode drops the item-instance provider; the other mode restores all three in
        /// constructor order. Definitions are reloaded afterwards so columns match the new child
        /// set.
        /// </summary>
        public void UpdateProviderUnderAssignMode(bool isAssignMode)
        {
            this.m_provider.Providers.Clear();
            if (isAssignMode)
            {
                this.m_provider.Providers.Add(m_bOMObjectType.PropertyProvider);
                this.m_provider.Providers.Add(m_itemPropertyObjectType.PropertyProvider);
            }
            else
            {
                this.m_provider.Providers.Add(m_bOMObjectType.PropertyProvider);
                this.m_provider.Providers.Add(m_itemPropertyObjectType.PropertyProvider);
                this.m_provider.Providers.Add(m_itemInstanceObjectType.PropertyProvider);
            }
            this.m_provider.ReloadDefinitions();
        }
        #endregion
    }
}
