/*
 * Wraps the item service's BOM calls. Edits rebuild a parent's whole child list as four parallel
 * lists (IDs, quantities, static flags, BOM order), send them in one update and mostly reload the
 * revision cache from the reply. Readers fetch BOM links through a data manager and turn flat
 * parent/child links into an ItemRevisionAndUsage tree, or a where-used tree, which the flat-BOM
 * methods collapse into a dictionary. Compares run a server BOM comparison and replace the
 * manager's occurrences for the base revision. m_itemDataMgr, swappable through SetItemDataMgr,
 * serves the readers; edits and compares use the manager singleton.
 */
using System;
using System.Collections.Generic;
using Connectivity.Services.Item;
using Connectivity.Application.VaultBase;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Item
{
    public class BOMHelper
    {
        /// <summary>
        /// Property definition ID that CompareFlatBOMs strips from the requested properties before
        /// calling the flat comparison.
        /// </summary>
        private const long REFDES_ID = -199993;

        /// <summary>
        /// Iteration IDs appended by the private GenerateTreeBOM only when its addToList argument
        /// is true; nothing in this class clears it.
        /// </summary>
        static List<long> m_totalItems = new List<long>();
        /// <summary>
        /// Inside this class ItemDataMgr.Instance binds to the type's static member, so this
        /// property always returns the singleton and is not affected by SetItemDataMgr.
        /// </summary>
        private static ItemDataMgr ItemDataMgr { get { return ItemDataMgr.Instance; } }
        /// <summary>
        /// Manager read by the generate methods and the link-to-tree builders; after SetItemDataMgr
        /// replaces it, those methods and the edit and compare methods may work against different
        /// managers.
        /// </summary>
        static ItemDataMgr m_itemDataMgr = null;
        /// <summary>
        /// Scratch map filled while a flat BOM collects every revision; it is cleared before and
        /// after each use and shared by all callers, so such builds must not overlap.
        /// </summary>
        static Dictionary<string, ItemRevisionAndUsage> m_allChildren = null;

        /// <summary>
        /// Runs once before the class is first used, taking the singleton as the default manager
        /// and creating the empty scratch map.
        /// </summary>
        static BOMHelper()
        {
            m_itemDataMgr = GetItemDataMgr();
            m_allChildren = new Dictionary<string, ItemRevisionAndUsage>();
        }
        //BOM action routines
        #region BOMActions

        public static List<ItemIterationDependency> BOMAddItems(long parentIID, List<long> newAddedChildIIDs, List<ItemUIObject> existingItems)
        {
            #region prepare_BOM_operation_params

            // Existing children go first, in their current order, so the request carries the
            // parent's whole child list, with the four lists aligned index by index.
            List<long> childIIDs = new List<long>();
            List<double> quantities = new List<double>();
            List<bool> isStatic = new List<bool>();
            List<int> bomOrder = new List<int>();
            foreach (ItemUIObject itemUI in existingItems)
            {
                childIIDs.Add(itemUI.ItemRevision.Id);
                quantities.Add(itemUI.BaseQty);
                isStatic.Add(itemUI.IsStatic);
                bomOrder.Add(itemUI.BOMOrder);
            }
            // New children get quantity 1, the static flag, and BOM orders that continue after the
            // existing count: with 3 existing items and 2 new IDs the orders are 4 and 5. The
            // count is used, not the largest existing BOMOrder.
            for (int i = 0; i < newAddedChildIIDs.Count; i++)
            {
                childIIDs.Add(newAddedChildIIDs[i]);
                quantities.Add(1);
                isStatic.Add(true);
                bomOrder.Add(existingItems.Count + i + 1);
            }

            #endregion

            // The option asks for the edited BOM fragments in the reply; they feed both the cache
            // refresh and the link list returned below.
            BOMLinkAndRevisions bomLinkAndRevs =
            ItemServices.Instance.UpdateItemIterationBOMLinks(ConnectionManager.Instance.Connection, parentIID, childIIDs,
            quantities, isStatic, bomOrder, BOMLinkAndRevisions.BOMViewEditOptions.ReturnBOMFragmentsOnEdits);

            if (bomLinkAndRevs != null)
            {
                //Clears out item revision cache and replaces with these items
                ItemDataMgr.AddItemRevisionsToCache(bomLinkAndRevs.GetItemRevisions(), true);

                List <ItemIterationDependency> list = new List<ItemIterationDependency>();
                // Collects the child links under parentIID from the returned fragments; a null
                // reply yields null instead of a list.
                bomLinkAndRevs.GetAllChildLinks(parentIID, list);
                return list;
            }
            return null;
        }

        public static void BOMDeleteItems(ItemUIObject root, ItemUIObject child)
        {
            #region prepare_BOM_operation_params

            // Assign this objects bom tree as itemUIObject
            long iterationID = root.ItemRevision.ItemRevision.IterationID;

            // The child being removed stays in all four lists so that the indexes keep lining up;
            // only its values differ.
            List<Int64> childIIDs = new List<Int64>();
            List<double> quantities = new List<double>();
            List<bool> isStatic = new List<bool>();
            List<int> bomOrder = new List<int>();

            // If no entry matches the passed child, every child is sent unchanged and nothing is
            // removed.
            List<ItemUIObject> children = root.GetChildren();
            foreach (ItemUIObject itemUI in children)
            {
                childIIDs.Add(itemUI.ItemRevision.ItemRevision.IterationID);

                //If the item revision is not the child we want to remove we will add it to the quantites, isStatic, 
                //and bomOrder list
                if (itemUI != child)
                {
                    quantities.Add(itemUI.BaseQty);
                    isStatic.Add(itemUI.IsStatic);
                    bomOrder.Add(itemUI.BOMOrder);
                }
                else
                {
                    // If this is the item revision that we want to remove then set quantity to 0
                    //isStatic to true and bom order to -1, this will clear the item revision from
                    //this bom tree

                    quantities.Add(0);
                    isStatic.Add(true);
                    bomOrder.Add(-1);
                }
            }
            #endregion

            BOMLinkAndRevisions bomLinkAndRevs =
                ItemServices.Instance.UpdateItemIterationBOMLinks(ConnectionManager.Instance.Connection, iterationID, childIIDs,
                quantities, isStatic, bomOrder, BOMLinkAndRevisions.BOMViewEditOptions.ReturnBOMFragmentsOnEdits);

            // Refreshes the cache from the reply's revisions with true, as BOMAddItems does; this
            // method returns nothing.
            ItemDataMgr.AddItemRevisionsToCache(bomLinkAndRevs.GetItemRevisions(), true);
        }

        public static void BOMReorderItems(long parentIID, List<long> childIIDs, List<double> quantities, List<bool> isStaticArray, List<int> bomOrder)
        {
            // Sends the caller-built lists as they are; entry i of each list describes the same
            // child.
            BOMLinkAndRevisions bomLinkAndRevs =
            ItemServices.Instance.UpdateItemIterationBOMLinks(ConnectionManager.Instance.Connection, parentIID, childIIDs,
            quantities, isStaticArray, bomOrder, BOMLinkAndRevisions.BOMViewEditOptions.ReturnBOMFragmentsOnEdits);
            ItemDataMgr.AddItemRevisionsToCache(bomLinkAndRevs.GetItemRevisions(), true);
        }

        public static void BOMSetIsStatic(ItemUIObject root, ItemUIObject child, bool isStatic)
        {
            #region prepare_BOM_operation_params

            // Assign this objects bom tree as itemUIObject
            long iterationID = root.ItemRevision.ItemRevision.IterationID;

            List<Int64> childIIDs = new List<Int64>();
            List<double> quantities = new List<double>();
            List<bool> isStaticArray = new List<bool>();
            List<int> bomOrder = new List<int>();

            List<ItemUIObject> children = root.GetChildren();
            foreach (ItemUIObject itemUI in children)
            {
                childIIDs.Add(itemUI.ItemRevision.ItemRevision.IterationID);
                quantities.Add(itemUI.BaseQty);
                bomOrder.Add(itemUI.BOMOrder);
                // The UI object is updated before its flag is read, so the new value is both kept
                // on the object and sent in the request.
                if (itemUI == child)
                    itemUI.IsStatic = isStatic;

                isStaticArray.Add(itemUI.IsStatic);
            }
            #endregion

            // The reply is not read, so this edit leaves the revision cache as it was.
            ItemServices.Instance.UpdateItemIterationBOMLinks(ConnectionManager.Instance.Connection, iterationID, childIIDs,
                quantities, isStaticArray, bomOrder, BOMLinkAndRevisions.BOMViewEditOptions.ReturnBOMFragmentsOnEdits);
        }

        public static List<ItemIterationDependency> BOMUpdateQuantitiesOnItems(ItemUIObject root, ItemUIObject child,
            double qty)
        {
            #region prepare_BOM_operation_params

            // Assign this objects bom tree as itemUIObject
            long iterationID = root.ItemRevision.ItemRevision.IterationID;

            List<Int64> childIIDs = new List<Int64>();
            List<double> quantities = new List<double>();
            List<bool> isStatic = new List<bool>();
            List<int> bomOrder = new List<int>();

            List<ItemUIObject> children = root.GetChildren();
            foreach (ItemUIObject itemUI in children)
            {
                childIIDs.Add(itemUI.ItemRevision.ItemRevision.IterationID);
                // Setting a quantity also forces the child to static: a non-static child at
                // quantity 2 edited to 5 is sent as 5 and static.
                if (itemUI == child)
                {
                    itemUI.BaseQty = qty;
                    itemUI.IsStatic = true;
                }

                isStatic.Add(itemUI.IsStatic);
                bomOrder.Add(itemUI.BOMOrder);
                quantities.Add(itemUI.BaseQty);
            }
            #endregion

            BOMLinkAndRevisions bomLinkAndRevs =
            ItemServices.Instance.UpdateItemIterationBOMLinks(ConnectionManager.Instance.Connection, iterationID, childIIDs,
            quantities, isStatic, bomOrder, BOMLinkAndRevisions.BOMViewEditOptions.ReturnBOMFragmentsOnEdits);

            if (bomLinkAndRevs != null)
            {
                //Clears out item revision cache and replaces with these items
                ItemDataMgr.AddItemRevisionsToCache(bomLinkAndRevs.GetItemRevisions(), true);

                List<ItemIterationDependency> list = new List<ItemIterationDependency>();
                // Links are gathered under the root's iteration ID, the same ID the update was
                // sent for.
                bomLinkAndRevs.GetAllChildLinks(iterationID, list);
                return list;
            }
            return null;
        }
        #endregion

        //BOM Compare
        public static Dictionary<string, List<BOMDifference>> CompareTreeBOMs(
            ItemRevision baseRev, ItemRevision compareRev,
            DateTime primaryDate, DateTime secondaryDate,
            BOMLinkAndRevisions.BOMType primaryType, BOMLinkAndRevisions.BOMType secondaryType,
            List<long> propDefIDs, BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            // GetItemDataMgr returns the singleton, so the comparison ignores a manager set
            // through SetItemDataMgr.
            ItemDataMgr idm = GetItemDataMgr();
            // A null list means comparing on every item property definition the property manager
            // reports.
            if (propDefIDs == null)
            {
                IList<PropertyDefinition> itemPropDefs = idm.PropertyManager.GetItemPropertyDefinitions();
                propDefIDs = new List<long>(itemPropDefs.Count);
                foreach (PropertyDefinition def in itemPropDefs)
                {
                    propDefIDs.Add(def.Id);
                }
            }

            //Have to convert propDefIds due to current incompatability of cred and
            //property def service
            List<long> propDefs = new List<long>(propDefIDs.Count);
            for (int i = 0; i < propDefIDs.Count; i++)
            {
                propDefs.Add(propDefIDs[i]);
            }

            // Both revisions are sent by iteration ID, each with its own date and BOM type.
            BOMCompareResults results = ItemServices.Instance.BOMCompare(ConnectionManager.Instance.Connection,
                baseRev.IterationID, compareRev.IterationID, primaryDate, secondaryDate,
                primaryType, secondaryType, propDefs, options);

            // The manager's stored occurrences are replaced by those in the comparison reply,
            // attached to baseRev, before the result is returned.
            idm.ClearOccurrences();
            idm.AddOccurrencesForGivenRoot(baseRev, results.BOMLinkAndRevisions.GetOccurrences());
           
            // Tree-shaped result, whereas CompareFlatBOMs asks the same results object for
            // GetResultFlat.
            return results.GetResultTree();
        }

        public static Dictionary<string, List<BOMDifference>> CompareFlatBOMs(
            ItemRevision baseRev, ItemRevision compareRev,
            DateTime primaryDate, DateTime secondaryDate,
            BOMLinkAndRevisions.BOMType primaryType, BOMLinkAndRevisions.BOMType secondaryType,
            BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            // Passing null makes the comparison use every item property definition.
            return CompareFlatBOMs(baseRev, compareRev, primaryDate, secondaryDate,
                primaryType, secondaryType, null, options);
        }

        public static Dictionary<string, List<BOMDifference>> CompareFlatBOMs(
            ItemRevision baseRev, ItemRevision compareRev,
            DateTime primaryDate, DateTime secondaryDate,
            BOMLinkAndRevisions.BOMType primaryType, BOMLinkAndRevisions.BOMType secondaryType,
            List<long> propDefIDs, BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            ItemDataMgr idm = GetItemDataMgr();

            if (propDefIDs == null)
            {
                IList<PropertyDefinition> itemPropDefs = idm.PropertyManager.GetItemPropertyDefinitions();
                propDefIDs = new List<long>(itemPropDefs.Count);
                foreach (PropertyDefinition def in itemPropDefs)
                {
                    propDefIDs.Add(def.Id);
                }
            }

            // Removes only the first REFDES_ID entry, and the break ends the loop right after the
            // removal, which a foreach over a changed list requires. A list passed in by the
            // caller is changed in place.
            foreach (long l in propDefIDs)
            {
                if(l == REFDES_ID)
                {
                      propDefIDs.Remove(l);
                      break;
                }
            }

            BOMCompareResults results = ItemServices.Instance.BOMCompare(ConnectionManager.Instance.Connection, 
                baseRev.IterationID, compareRev.IterationID, primaryDate, secondaryDate,
                primaryType, secondaryType, propDefIDs, options);

            idm.ClearOccurrences();
            idm.AddOccurrencesForGivenRoot(baseRev, results.BOMLinkAndRevisions.GetOccurrences());
            return results.GetResultFlat();
        }

        public static Dictionary<string, List<BOMDifference>> CompareTreeBOMs(
            ItemRevision baseRev, ItemRevision compareRev,
            DateTime primaryDate, DateTime secondaryDate,
            BOMLinkAndRevisions.BOMType primaryType, BOMLinkAndRevisions.BOMType secondaryType,
            BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            // Passing null makes the comparison use every item property definition.
            return CompareTreeBOMs(baseRev, compareRev, primaryDate, secondaryDate,
                primaryType, secondaryType, null, options);
        }

        /// <summary>
        /// Only the generate methods and the two link-to-tree builders read m_itemDataMgr; edits
        /// and compares keep using the singleton.
        /// </summary>
        public static void SetItemDataMgr(ItemDataMgr mgr)
        {
            m_itemDataMgr = mgr;
        }

        private static ItemDataMgr GetItemDataMgr()
        {
            return ItemDataMgr;
        }
        public static Dictionary<string, ItemRevisionAndUsage> GenerateFlatBOM(ItemRevision itemRev, DateTime dateOfInterest, BOMLinkAndRevisions.BOMType bomType,
            bool includeRefDes, bool showSingleLevel, bool includeAllItemRevisions, bool replaceInCache)
        {
            BOMLinkAndRevisions bomLinkAndRevisions = null;

            // Options are set in order and the later assignment wins: with showSingleLevel and
            // includeAllItemRevisions both true, SingleLevel is overwritten and only
            // IncludeAllItemRevisions remains. RefDesComplete and IterationsOnly are then ORed
            // onto whatever is left.
            BOMLinkAndRevisions.BOMViewEditOptions options = BOMLinkAndRevisions.BOMViewEditOptions.Default;

            if (showSingleLevel)
            {
                options = BOMLinkAndRevisions.BOMViewEditOptions.SingleLevel;
            }

            if (includeAllItemRevisions)
            {
                options = BOMLinkAndRevisions.BOMViewEditOptions.IncludeAllItemRevisions;
            }

            if (includeRefDes)
            {
                options = options | BOMLinkAndRevisions.BOMViewEditOptions.RefDesComplete;
            }

            options = options | BOMLinkAndRevisions.BOMViewEditOptions.IterationsOnly;

            // replaceInCache is passed straight through to the manager along with the date, type
            // and options.
            bomLinkAndRevisions =
            m_itemDataMgr.GetAllBOMLinksAndRevisionsByDate(itemRev, dateOfInterest, bomType, options, replaceInCache, true);

            // The caller's revision is swapped for the one in the fetched BOM with the same master
            // ID, keeping the caller's AddToCO flag, so child links are looked up under the
            // fetched iteration ID.
            foreach (ItemRevision tempRev in bomLinkAndRevisions.GetItemRevisions())
            {
                if (tempRev.MasterID == itemRev.MasterID)
                {
                    tempRev.AddToCO = itemRev.AddToCO;
                    itemRev = tempRev;
                    break;
                }
            }

            List<ItemIterationDependency> list = new List<ItemIterationDependency>();
            bomLinkAndRevisions.GetAllChildLinks(itemRev.IterationID, list);
            // Builds the full tree from the links; afterwards every node's Children list is
            // non-null.
            ItemRevisionAndUsage iRAU = GetIRAUFromLinks(list, itemRev);

            Dictionary<string, ItemRevisionAndUsage> flatBOM = new Dictionary<string, ItemRevisionAndUsage>();

            // All-revisions mode walks the whole tree. The root is keyed by its RevisionID and
            // every descendant by item revision Id followed by RefDesId, and a later duplicate key
            // overwrites an earlier one. The result is copied before the shared scratch map is
            // cleared.
            if (includeAllItemRevisions)
            {
                m_allChildren.Clear();
                m_allChildren.Add(iRAU.ItemRevision.RevisionID.ToString(), iRAU);
                AddDirectChildren(iRAU);
                flatBOM = new Dictionary<string, ItemRevisionAndUsage>(m_allChildren);
                m_allChildren.Clear();
            }
            else
            {
                // Otherwise only the root's direct children are listed, and a root without
                // children is listed itself, so the result is never empty.
                if (iRAU.Children == null ||
                iRAU.Children.Count == 0)
                {
                    flatBOM.Add(iRAU.ItemRevision.RevisionID.ToString(), iRAU);
                }
    
                List<ItemRevisionAndUsage> iraus = iRAU.Children;
                foreach (ItemRevisionAndUsage itemUsage in iraus)
                {
                    // The key is the two numbers joined as text, so Id 12 and RefDesId 0 give
                    // "120"; Add throws if two children produce the same key.
                    string hashKey = itemUsage.ItemRevision.Id.ToString() + itemUsage.RefDesId.ToString();
                    flatBOM.Add(hashKey, itemUsage);
                }
            }

            return flatBOM;
        }

        public static Dictionary<string, ItemRevisionAndUsage> GenerateFlatBOM(List<ItemIterationDependency> bomChildren, ItemRevision itemRev, bool includeAllItemRevisions)
        {
            // Flattens the same way as the overload above, but from links the caller already
            // holds, with no fetch and no root swap.
            ItemRevisionAndUsage iRAU = GetIRAUFromLinks(bomChildren, itemRev);
            
            Dictionary<string, ItemRevisionAndUsage> flatBOM = new Dictionary<string, ItemRevisionAndUsage>();
            if (includeAllItemRevisions)
            {
                m_allChildren.Clear();
                m_allChildren.Add(iRAU.ItemRevision.RevisionID.ToString(), iRAU);
                AddDirectChildren(iRAU);
                flatBOM = new Dictionary<string, ItemRevisionAndUsage>(m_allChildren);
                m_allChildren.Clear();
            }
            else
            {
                if (iRAU.Children == null ||
                iRAU.Children.Count == 0)
                {
                    flatBOM.Add(iRAU.ItemRevision.RevisionID.ToString(), iRAU);
                }

                List<ItemRevisionAndUsage> iraus = iRAU.Children;
                foreach (ItemRevisionAndUsage itemUsage in iraus)
                {
                    string hashKey = itemUsage.ItemRevision.Id.ToString() + itemUsage.RefDesId.ToString();
                    flatBOM.Add(hashKey, itemUsage);
                }
            }

            return flatBOM;
        }

        /// <summary>
        /// Recurses before storing each child, so deeper descendants enter m_allChildren ahead of
        /// their parent; the indexer makes a repeated key keep the last node visited.
        /// </summary>
        private static void AddDirectChildren(ItemRevisionAndUsage itemRevAndUsage)
        {
            foreach (ItemRevisionAndUsage child in itemRevAndUsage.Children)
            {
                if (child.Children.Count > 0)
                {
                    AddDirectChildren(child);
                }
                string hashKey = child.ItemRevision.Id.ToString() + child.RefDesId.ToString();
                m_allChildren[hashKey] = child;
            }
        }

        public static Dictionary<string, ItemRevisionAndUsage> GenerateFlatBOM(ItemRevision itemRev)
        {
            // Defaults are now, the default BOM type, includeRefDes, showSingleLevel and
            // includeAllItemRevisions false, and replaceInCache true, so the result holds the
            // root's direct children only.
            return GenerateFlatBOM(itemRev, DateTime.Now, BOMLinkAndRevisions.BOMType.Default, false, false, false, true);
        }

        public static ItemRevisionAndUsage GenerateTreeBOM(ItemRevision itemRev, DateTime dateOfInterest, BOMLinkAndRevisions.BOMType bomType, bool sort,BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            // addToList is false, so m_totalItems is left unchanged.
            return GenerateTreeBOM(itemRev, dateOfInterest, bomType, sort, false, options);
        }

        private static ItemRevisionAndUsage GenerateTreeBOM(ItemRevision itemRev, DateTime dateOfInterest, BOMLinkAndRevisions.BOMType bomType, bool sort, bool addToList, BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            // IterationsOnly is always added to the caller's options, and replaceInCache is false
            // here, unlike in the one-argument GenerateFlatBOM.
            options = options | BOMLinkAndRevisions.BOMViewEditOptions.IterationsOnly;
            BOMLinkAndRevisions bomLinkAndRevisions =
            m_itemDataMgr.GetAllBOMLinksAndRevisionsByDate(itemRev, dateOfInterest, bomType, options, false, true);

            if (addToList)
            {
                List<ItemRevision> itemRevisions = bomLinkAndRevisions.GetItemRevisions();
                foreach (ItemRevision itemRevision in itemRevisions)
                {
                    m_totalItems.Add(itemRevision.IterationID);
                }
            }
            
            // Replace itemRev with item revision from BOM, since user might be working on the 
            // children in a bom level unrelated to context it was opened in.

            foreach (ItemRevision tempRev in bomLinkAndRevisions.GetItemRevisions())
            {
                if (tempRev.MasterID == itemRev.MasterID)
                {
                    itemRev = tempRev;
                    break;
                }
            }

            List<ItemIterationDependency> list = new List<ItemIterationDependency>();
            bomLinkAndRevisions.GetAllChildLinks(itemRev.IterationID, list);
            return GetIRAUFromLinks(list, itemRev);
        }

        public static ItemRevisionAndUsage GenerateTreeBOM(ItemRevision itemRev, DateTime dateOfInterest, BOMLinkAndRevisions.BOMType bomType, bool sort)
        {
            // Uses IncludeAllItemRevisions as the options, and addToList stays false.
            return GenerateTreeBOM(itemRev, dateOfInterest, bomType, sort, false, BOMLinkAndRevisions.BOMViewEditOptions.IncludeAllItemRevisions);
        }

        public static ItemRevisionAndUsage GenerateParentBOM(ItemRevision itemRev, DateTime date,
            BOMLinkAndRevisions.BOMType type, BOMLinkAndRevisions.BOMViewEditOptions options, bool replaceInCache)
        {

            // The caller's options go through unchanged, without the IterationsOnly flag that the
            // tree and flat builders add.
            BOMLinkAndRevisions bomLinkAndRevisions =
            m_itemDataMgr.GetAllBOMLinksAndRevisionsByDate(itemRev, date, type, options, replaceInCache, true);

            List<ItemIterationDependency> list = new List<ItemIterationDependency>();
            // Collects the links upward from itemRev, its parents, rather than its children.
            bomLinkAndRevisions.GetAllParentLinks(itemRev.IterationID, list);
            return GetParentIRAUFromLinks(list, itemRev);
        }

        public static ItemRevisionAndUsage GetIRAUFromLinks(List<ItemIterationDependency> links, ItemRevision root)
        {
            // Groups nodes by the parent iteration ID as text. Each link becomes one node for its
            // child, found in the manager by child iteration ID and carrying the link's usage,
            // order, static flag and ref-des iteration ID.
            Dictionary<string, List<ItemRevisionAndUsage>> childrenHash = new Dictionary<string, List<ItemRevisionAndUsage>>();
            foreach (ItemIterationDependency idep in links)
            {
                List<ItemRevisionAndUsage> children = null;
                string hashKey = idep.ParentItemIterationID.ToString();
                if (childrenHash.ContainsKey(hashKey))
                {
                    children = childrenHash[hashKey];
                }
                else
                {
                    children = new List<ItemRevisionAndUsage>();
                }

                ItemRevisionAndUsage itemRevAndUsage = null;
                ItemRevision childRev = m_itemDataMgr.GetItemRevisionByIterationID(idep.ChildItemIterationID);
                itemRevAndUsage = new ItemRevisionAndUsage(childRev, idep.Usage, idep.BOMOrder, idep.IsStatic, idep.RefDesIterationID);

                children.Add(itemRevAndUsage);
                childrenHash[hashKey] = children;
            }

            // No link describes the root itself, so its wrapper gets usage 1, BOM order 1,
            // non-static and ref-des ID 0.
            ItemRevisionAndUsage topLevelParent = new ItemRevisionAndUsage(root, 1, 1, false, 0);

            topLevelParent = RecursivelyCreateIRAU(childrenHash, topLevelParent);

            return topLevelParent;
        }

        /// <summary>
        /// Attaches child lists depth first by looking up each node's iteration ID in the map. When
        /// one iteration appears in several places, each of those nodes receives the same list
        /// object, so changing one node's Children changes them all. Links that form a cycle would
        /// recurse without end.
        /// </summary>
        private static ItemRevisionAndUsage RecursivelyCreateIRAU(
            Dictionary<string, List<ItemRevisionAndUsage>> childrenHash,
            ItemRevisionAndUsage currentIRAU)
        {
            List<ItemRevisionAndUsage> children = null;
            if (childrenHash.TryGetValue(currentIRAU.ItemRevision.IterationID.ToString(), out children))
            {
                currentIRAU.Children = children;
                foreach (ItemRevisionAndUsage childIRAU in children)
                {
                    RecursivelyCreateIRAU(childrenHash, childIRAU);
                }
            }
            else
            {
                currentIRAU.Children = new List<ItemRevisionAndUsage>();
            }
            return currentIRAU;
        }

        public static ItemRevisionAndUsage GetParentIRAUFromLinks(List<ItemIterationDependency> links, ItemRevision root)
        {
            // Inverse of GetIRAUFromLinks: the map is keyed by child iteration ID and each entry
            // wraps the parent revision, so a node's Children holds the items that use it.
            Dictionary<string, List<ItemRevisionAndUsage>> childrenHash = new Dictionary<string, List<ItemRevisionAndUsage>>();
            foreach (ItemIterationDependency idep in links)
            {
                List<ItemRevisionAndUsage> children = null;
                string hashKey = idep.ChildItemIterationID.ToString();
                if (childrenHash.ContainsKey(hashKey))
                {
                    children = childrenHash[hashKey];
                }
                else
                {
                    children = new List<ItemRevisionAndUsage>();
                }

                ItemRevisionAndUsage itemRevAndUsage = null;
                itemRevAndUsage = new ItemRevisionAndUsage(m_itemDataMgr.GetItemRevisionByIterationID(idep.ParentItemIterationID),
                    idep.Usage, idep.BOMOrder, idep.IsStatic, idep.RefDesIterationID);

                children.Add(itemRevAndUsage);
                childrenHash[hashKey] = children;
            }

            ItemRevisionAndUsage topLevelParent = new ItemRevisionAndUsage(root, 1, 1, false, 0);

            topLevelParent = RecursivelyCreateParentIRAU(childrenHash, topLevelParent);

            return topLevelParent;
        }

        /// <summary>
        /// Fills the root from the parent map, then continues below it through
        /// RecursivelyCreateIRAU with the same map, which looks nodes up by their own iteration ID
        /// just as this method does.
        /// </summary>
        private static ItemRevisionAndUsage RecursivelyCreateParentIRAU(
            Dictionary<string, List<ItemRevisionAndUsage>> parentHash,
            ItemRevisionAndUsage currentIRAU)
        {
            List<ItemRevisionAndUsage> children = null;
            parentHash.TryGetValue(currentIRAU.ItemRevision.IterationID.ToString(), out children);
            if (children != null)
            {
                currentIRAU.Children = children;
                foreach (ItemRevisionAndUsage childIRAU in children)
                {
                    RecursivelyCreateIRAU(parentHash, childIRAU);
                }
            }
            else
            {
                currentIRAU.Children = new List<ItemRevisionAndUsage>();
            }
            return currentIRAU;
        }
    }
}
