/*
 * Holds the in-memory bill of materials behind an item BOM grid, built either as a tree of
 * ItemUIObject nodes or as flat rows, for one or more root item revisions. SetRootItemRevisionList
 * and SetCompareToItemRev rebuild everything through BuildBase, which clears the tables and calls
 * GenerateTree or GenerateFlatlist. When a compare revision is set, they then mark rows as added,
 * deleted or changed and give them navigation indexes. Editing calls send each change through
 * BOMHelper first and then mirror it on the direct children of the first root. Property values are
 * fetched into a table keyed by item revision and read back per cell, and rebuilds and edits
 * report through DataChangedListener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Explorer.Framework;
using static Connectivity.Explorer.Framework.PropertyProvider;
using Connectivity.Services.Item;
using BOMType = Connectivity.Services.Item.BOMLinkAndRevisions.BOMType;
using BOMViewEditOptions = Connectivity.Services.Item.BOMLinkAndRevisions.BOMViewEditOptions;
using Connectivity.Request.Foundation.Currency;
using Autodesk.DataManagement.Client.Framework.Internal;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Implements IBomEditor on top of ItemDataMgr and BOMHelper. Every editing method reads
    /// m_rootUIObjectList[0] as the edited root, so a base must already be built from at least one
    /// root revision.
    /// </summary>
    public class BomUIMgr : IBomEditor
    {
        /// <summary>
        /// Raised with Invoke directly rather than through a null-conditional call, so a handler
        /// must be attached before any build or edit method runs; with no handler the call throws
        /// NullReferenceException.
        /// </summary>
        public event DataChangedEventHandler DataChangedListener;

        /// <summary>
        /// Answers latest-version checks and maps iteration IDs back to revisions when server
        /// dependencies are matched.
        /// </summary>
        private ItemDataMgr m_itemDataMgr;
        /// <summary>
        /// Chooses the BOM source used by GenerateTree and GenerateFlatlist, and decides whether
        /// the child snapshot is saved and restored.
        /// </summary>
        private ComponentMode m_mode;

        /// <summary>
        /// Provides the property definitions, the value provider and the shared PropertyValuesTable
        /// that cell reads and writes go through.
        /// </summary>
        private ItemBomObjectType m_dataModel;

        /// <summary>
        /// Roots to display. Only the entry at index 0 is used for comparison, for latest-version
        /// checks and for the child snapshot.
        /// </summary>
        private List<ItemRevision> m_rootItemRevisionList = new List<ItemRevision>();
        /// <summary>
        /// Maps the decimal text of an item revision Id to every ItemUIObject for that item, so an
        /// item used in several places keeps one entry holding all of its occurrences.
        /// </summary>
        private Dictionary<string, List<IExplorerObject>> m_TreeTable = new Dictionary<string, List<IExplorerObject>>();
        /// <summary>
        /// Top-level nodes, one per root revision, rebuilt on every BuildBase.
        /// </summary>
        private List<ItemUIObject> m_rootUIObjectList = new List<ItemUIObject>();
        /// <summary>
        /// Flat-list rows keyed by Id text followed by RefDesId text. Each list holds a single row
        /// whose quantity accumulates repeated usages.
        /// </summary>
        private Dictionary<string, List<IExplorerObject>> m_FlatListTable = new Dictionary<string, List<IExplorerObject>>();

        /// <summary>
        /// Filled only by list comparison: the FullName plus RefDesId text of each differing row,
        /// in the same order as m_diffRowList.
        /// </summary>
        private List<string> m_diffItemNumList = new List<string>();
        private List<ItemUIObject> m_diffRowList = new List<ItemUIObject>();
        /// <summary>
        /// Next navigation index handed out while differences are numbered; reset to 0 before each
        /// numbering pass.
        /// </summary>
        private int m_diffIndex;

        /// <summary>
        /// A non-null value means compare mode. While it is set, GetChildItemRevsAndUsages stops
        /// refreshing the child snapshot.
        /// </summary>
        private ItemRevision m_CompareToItemRev;

        /// <summary>
        /// Snapshot of the first root's direct children, used to restore edited children after
        /// leaving compare mode. It stays null until the first save.
        /// </summary>
        private List<ItemRevisionAndUsage> m_childItemRevsAndUsages;

        /// <summary>
        /// Replaced with a new empty list on each AddItems call and filled with the rows that call
        /// adds. That list is then sent as the object set for the property value request.
        /// </summary>
        private List<IExplorerObject> m_newlyAddedObjectsList;

        /// <summary>
        /// Accumulates across LoadRequiredProperties calls and is never cleared by BuildBase, so
        /// once a column's property is loaded it is fetched again for rows added later.
        /// </summary>
        private PropertyDefinitionDictionary m_loadedPropertyList = new PropertyDefinitionDictionary();
        /// <summary>
        /// Maps an ItemRevision to an inner Hashtable of property key to value. Cell reads and
        /// writes replace this reference with the data model's own table.
        /// </summary>
        private Hashtable m_propertyValuesTable = new Hashtable();

        /// <summary>
        /// Property definition IDs handed to BOMHelper so comparisons can report data differences
        /// on them.
        /// </summary>
        private List<long> m_diffPropDefIDsList;

        /// <summary>
        /// Becomes true when Links is assigned and is never reset in this class. From then on, tree
        /// builds and most flat builds use m_internalLinks instead of querying the server.
        /// </summary>
        private bool m_usesInternalLinks = false;
        private List<ItemIterationDependency> m_internalLinks;
        private bool m_showRefDes = false;

        /// <summary>
        /// Passed to flat BOM generation, and switches list comparison to the single-level view.
        /// </summary>
        private bool m_showSingleLevel = false;
        /// <summary>
        /// When this is an ItemRevBomControl, it supplies the BOM date and type used for building
        /// and comparing.
        /// </summary>
        private object m_parent;

        /// <summary>
        /// Only stores the collaborators. No structure exists until SetRootItemRevisionList or
        /// SetCompareToItemRev builds one.
        /// </summary>
        public BomUIMgr(ItemDataMgr itemDataMgr, ItemBomObjectType dataModel, ComponentMode mode)
        {
            m_itemDataMgr = itemDataMgr;
            m_dataModel = dataModel;
            m_mode = mode;
        }

        /// <summary>
        /// Adds the given revisions as direct children of the first root at the selection index.
        /// The server is told first, and each new row is placed in the tree with its own subtree
        /// and property values.
        /// </summary>
        public void AddItems(BomSelectionContext bomSelectionContext, List<ItemRevision> itemRevs)
        {
            // New rows go at SelectionIndex, SelectionIndex + 1 and so on, so a batch stays
            // contiguous and keeps its input order.
            int insertPosition = bomSelectionContext.SelectionIndex;
            int subCounter = 0;
            // Indexing throws when no root exists. The null check only covers a null first entry.
            ItemUIObject root = m_rootUIObjectList[0];
            if (root == null)
            {
                return;
            }

            // Taken before anything is inserted. Its Count gives the BOMOrder of the new rows;
            // with three existing children a new row gets BOMOrder 4.
            List<ItemUIObject> rootChildren = root.GetChildren();

            List<ItemUIObject> addedList = new List<ItemUIObject>();
            m_newlyAddedObjectsList = new List<IExplorerObject>();
            //add items to the server
            List<long> idList = new List<long>();
            List<ItemRevision> revsToAdd = new List<ItemRevision>();
            // Splits the input. Revisions already present as root children by Id are not sent
            // again, but they still go into addedList, which is passed to the server call and the
            // ADDITEM event.
            foreach (ItemRevision itemRev in itemRevs)
            {
                ItemUIObject existing = root.GetChildForID(itemRev.Id);
                if (existing == null)
                {
                    revsToAdd.Add(itemRev);
                    idList.Add(itemRev.IterationID);
                }
                else
                {
                    addedList.Add(existing);
                    continue;
                }
            }
            // Sends the root iteration, the new child iterations and the already-present rows to
            // the server. The returned dependencies describe the links that now exist.
            List<ItemIterationDependency> dependencies = BOMHelper.BOMAddItems(root.ItemRevision.ItemRevision.IterationID, idList, addedList);
            for (int rt = 0; rt < revsToAdd.Count; rt++)
            {
                var itemRev = revsToAdd[rt];

                ItemIterationDependency relevant = null;
                int counter = 0;
                // Finds the dependency whose child iteration belongs to the same item master as
                // this revision, taking the first match in list order.
                while (dependencies != null && dependencies.Count > 0 && counter < dependencies.Count)
                {
                    ItemIterationDependency temp = dependencies[counter];
                    counter++;
                    if (m_itemDataMgr.GetItemRevisionByIterationID(temp.ChildItemIterationID).MasterID == itemRev.MasterID)
                    {
                        relevant = temp;
                        break;
                    }
                }
                if (relevant == null)
                {
                    // With no matching dependency the method leaves here. Rows added by earlier
                    // iterations stay in the tree, but no property values are loaded and no
                    // ADDITEM event is raised.
                    return;
                }

                long iterationID = relevant.ChildItemIterationID;
                ItemRevision revision = itemRev;
                // The server may link a different iteration of the same master than the one passed
                // in. In that case the row shows the iteration that was actually linked.
                if (iterationID != itemRev.IterationID)
                {
                    revision = m_itemDataMgr.GetItemRevisionByIterationID(iterationID);
                }

                ItemUIObject added;
                List<long> occPath = new List<long>();
                occPath.Add(root.ItemRevision.ItemRevision.IterationID);
                occPath.Add(revision.IterationID);
                // A new row starts with quantity 1.0 and as static. Its occurrence path is [root
                // iteration, child iteration], and it carries the reference designator iteration
                // from the dependency.
                added = new ItemUIObject(new ItemRevisionExplorerObject(revision), 1.0, rootChildren.Count + 1, true, root.ItemRevision.ItemRevision.IterationID, occPath, relevant.RefDesIterationID, m_mode);
                // The offset grows by one per added row; with SelectionIndex 2 and three new
                // revisions they land at 2, 3 and 4.
                root.AddChildAt(added, insertPosition + subCounter);
                // Registered in m_TreeTable so later comparisons and lookups by Id find this
                // occurrence.
                AddToLookupTable(added);
                m_newlyAddedObjectsList.Add(added);
                subCounter++;

                // The subtree under a new row always comes from the primary BOM as of the current
                // time, whatever BOM date and type the parent control has selected.
                ItemRevisionAndUsage relationship = BOMHelper.GenerateTreeBOM(revision, DateTime.Now, BOMType.PRIMARY, true);
                RecursivelyBuildTreeHierarchy(added, relationship.Children, root.ItemRevision.ItemRevision.IterationID);
                addedList.Add(added);
            }

            // Only the rows created in this call are queried, using the property definitions
            // already loaded for the grid's columns.
            PropertyRetrievalArguments args = new PropertyRetrievalArguments(m_newlyAddedObjectsList, m_loadedPropertyList.Values);
            PropertyRetrievalValues result = m_dataModel.PropertyProvider.ValueProvider.GetPropertyValues(args);
            result.ToHashtable(m_propertyValuesTable);

            // The event list holds both the pre-existing rows and the new ones, in processing
            // order.
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.ADDITEM, addedList));
        }

        /// <summary>
        /// Removes the selected item from the first root's direct children, on the server first and
        /// then in the tree. A selection that is not a direct child is ignored.
        /// </summary>
        public void DeleteItem(BomSelectionContext bomSelectionContext)
        {
            ItemRevision selection = bomSelectionContext.Selection;
            ItemUIObject root = m_rootUIObjectList[0];
            ItemUIObject current = root.GetChildForID(selection.Id);
            if (current == null)
            {
                return;
            }

            // The server delete runs before the local removal. If it throws, the tree is left
            // unchanged and no event is raised.
            BOMHelper.BOMDeleteItems(root, current);
            root.RemoveChild(current);
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.DELETEITEM));
        }

        /// <summary>
        /// Moves the selected direct child of the first root to a new 1-based BOM position,
        /// renumbers the siblings and gives the root the reordered list.
        /// </summary>
        public void SetBOMOrder(BomSelectionContext bomSelectionContext, int newPosition)
        {
            ItemRevision selection = bomSelectionContext.Selection;
            ItemUIObject root = m_rootUIObjectList[0];
            ItemUIObject current = root.GetChildForID(selection.Id);

            List<ItemUIObject> children = root.GetChildren();
            children = ReSortBOMOrder(children, current, newPosition);

            root.SetChildren(children);

            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.CHANGEBOMORDER, children));
        }

        /// <summary>
        /// Works on 1-based positions. With children A, B, C, D at orders 1 to 4, moving A to
        /// position 3 gives B, C, A, D, renumbered 1 to 4.
        /// </summary>
        private List<ItemUIObject> ReSortBOMOrder(List<ItemUIObject> children, ItemUIObject uiObj, int newPosition)
        {
            // A move to the current position, or a list with one child or none, returns the list
            // unchanged and skips renumbering.
            if (uiObj.BOMOrder == newPosition)
            {
                return children;
            }
            if (children == null || children.Count <= 1)
            {
                return children;
            }

            List<ItemUIObject> sortedChildren = GetSortedChildren(children);
            sortedChildren.Remove(uiObj);
            // Positions below 1 put the row first, and positions past the end put it last.
            if (newPosition < 1)
            {
                sortedChildren.Insert(0, uiObj);
            }
            else if (newPosition > sortedChildren.Count)
            {
                sortedChildren.Add(uiObj);
            }
            else
            {
                sortedChildren.Insert(newPosition - 1, uiObj);
            }
            // Renumbers every sibling from 1 so BOMOrder stays a gapless 1..Count sequence after
            // the move.
            for (int i = 0; i < sortedChildren.Count; i++)
            {
                ItemUIObject child = sortedChildren[i];
                child.BOMOrder = i + 1;
            }

            return sortedChildren;
        }

        /// <summary>
        /// Orders children by BOMOrder by placing each one in an array slot. Orders 2, 1, 3 on rows
        /// X, Y, Z give Y, X, Z.
        /// </summary>
        private List<ItemUIObject> GetSortedChildren(List<ItemUIObject> children)
        {
            Dictionary<int, ItemUIObject> bomOrderToChild = new Dictionary<int, ItemUIObject>();
            ItemUIObject[] reconstructedArray = new ItemUIObject[children.Count];
            List<ItemUIObject> sortedChildren = new List<ItemUIObject>(children.Count);

            foreach (ItemUIObject currentChild in children)
            {
                // If two children share a BOMOrder, the later one overwrites the earlier, and the
                // slot that would have held it stays null.
                bomOrderToChild[currentChild.BOMOrder] = currentChild;
            }
            foreach (int bomOrder in bomOrderToChild.Keys)
            {
                // Requires every BOMOrder to be between 1 and children.Count. An order of 0, or
                // one above Count, throws IndexOutOfRangeException.
                reconstructedArray[bomOrder - 1] = bomOrderToChild[bomOrder];
            }
            for (int i = 0; i < reconstructedArray.Length; i++)
            {
                sortedChildren.Add(reconstructedArray[i]);
            }

            return sortedChildren;
        }


        /// <summary>
        /// Sends a new quantity for the selected direct child of the first root. The row is then
        /// refreshed from the dependency the server returns.
        /// </summary>
        public void SetQuantity(BomSelectionContext bomSelectionContext, double qty)
        {
            ItemRevision selection = bomSelectionContext.Selection;
            ItemUIObject root = m_rootUIObjectList[0];
            ItemUIObject current = root.GetChildForID(selection.Id);

            // Captured before the server call and written back later, so the row keeps its current
            // revision object after the update.
            ItemRevision revision = current.ItemRevision.ItemRevision;

            List<ItemIterationDependency> dependencies = BOMHelper.BOMUpdateQuantitiesOnItems(root, current, qty);
            ItemIterationDependency relevant = null;
            int counter = 0;
            // Matches a dependency only when its child belongs to the selected item's master and
            // its parent belongs to the root's master. A child used under another parent is
            // therefore not picked.
            while (dependencies != null && dependencies.Count > 0 && counter < dependencies.Count)
            {
                ItemIterationDependency temp = dependencies[counter];
                counter++;
                if (m_itemDataMgr.GetItemRevisionByIterationID(temp.ChildItemIterationID).MasterID == selection.MasterID
                    && m_itemDataMgr.GetItemRevisionByIterationID(temp.ParentItemIterationID).MasterID
                        == root.ItemRevision.ItemRevision.MasterID)
                {
                    relevant = temp;
                    break;
                }

            }
            // Without a match the row is left as it was and no CHANGEQTY event is raised.
            if (relevant == null)
            {
                return;
            }

            current.ItemRevision.ItemRevision = revision;
            // Usage, order, static flag and reference designator all come from the server's
            // dependency, so the displayed values show what the server stored rather than the
            // requested qty.
            current.BaseQty = relevant.Usage;
            current.BOMOrder = relevant.BOMOrder;
            current.IsStatic = relevant.IsStatic;
            current.RefDesId = relevant.RefDesIterationID;

            List<ItemUIObject> changedObjs = new List<ItemUIObject>();
            changedObjs.Add(current);

            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.CHANGEQTY, changedObjs));
        }

        /// <summary>
        /// Raises CHANGEQTY for rows the caller has already updated, without any server call.
        /// </summary>
        public void FireQtyChangeEvent(List<ItemUIObject> addedList)
        {
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.CHANGEQTY, addedList));
        }

        public void FireItemNumberChangeEvent()
        {
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.CHANGEITEMNUM));
        }

        /// <summary>
        /// Raises the same CHANGEITEMNUM event as FireItemNumberChangeEvent, with no other work.
        /// </summary>
        public void ChangeItemNumber()
        {
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.CHANGEITEMNUM));
        }

        /// <summary>
        /// Only raises ADDTOCO. The change order work itself is left to the event handler.
        /// </summary>
        public void AddToChangeOrder()
        {
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.ADDTOCO));
        }

        /// <summary>
        /// Extracts the revisions from the child snapshot. That call may first refresh the
        /// snapshot, and it throws if the snapshot has never been created.
        /// </summary>
        public List<ItemRevision> GetChildItemRevisions()
        {
            List<ItemRevisionAndUsage> iraus = GetChildItemRevsAndUsages();
            List<ItemRevision> childRevs = new List<ItemRevision>();
            for (int i = 0; i < iraus.Count; i++)
            {
                ItemRevisionAndUsage irau = iraus[i];
                childRevs.Add(irau.ItemRevision);
            }

            return childRevs;
        }

        /// <summary>
        /// Rebuilds in tree form, discarding any comparison markings and loaded property values.
        /// </summary>
        public void BuildBase()
        {
            BuildBase(true);
        }

        public List<ItemIterationDependency> Links
        {
            get
            {
                return m_internalLinks;
            }
            set
            {
                // Assigning any value, null included, switches this instance to link-based
                // building for good.
                m_usesInternalLinks = true;
                m_internalLinks = value;
            }
        }
        public bool ShowRefDes
        {
            get
            {
                return m_showRefDes;
            }
            set
            {
                m_showRefDes = value;
            }
        }

        public object Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }

        /// <summary>
        /// Falls back to the current time when Parent is not an ItemRevBomControl. The default is
        /// read again on each access, so successive reads can differ.
        /// </summary>
        public DateTime CurrentlySelectedBomDate
        { 
            get
            {
                ItemRevBomControl temp = Parent as ItemRevBomControl;
                if(temp != null)
                {
                    return temp.CurrentlySelectedBOMDate;
                }
                return DateTime.Now;
            }
        }
        /// <summary>
        /// Falls back to the primary BOM type when no ItemRevBomControl parent is set.
        /// </summary>
        public BOMType CurrentlySelectedBomType 
        {
            get
            {
                ItemRevBomControl temp = Parent as ItemRevBomControl;
                if(temp != null)
                {
                    return temp.CurrentlySelectedBOMType;
                }
                return BOMType.PRIMARY;
            }
        }
        /// <summary>
        /// Compare date used when building deleted subtrees and running comparisons; it defaults to
        /// now in the same way.
        /// </summary>
        public DateTime CurrentlySelectedCompareDate
        {
            get
            {
                ItemRevBomControl temp = Parent as ItemRevBomControl;
                if(temp != null)
                {
                    return temp.CurrentlySelectedCompareDate;
                }
                return DateTime.Now;
            }
        }
        public BOMType CurrentlySelectedCompareType
        {
            get
            {
                ItemRevBomControl temp = Parent as ItemRevBomControl;
                if(temp != null)
                {
                    return temp.CurrentlySelectedCompareType;
                }
                return BOMType.PRIMARY;
            }
        }


        public bool ShowSingleLevel
        {
            get
            {
                return m_showSingleLevel;
            }
            set
            {
                m_showSingleLevel = value;
            }
        }

        /// <summary>
        /// Replaces the roots, rebuilds, and then either reapplies the active comparison or, in
        /// edit and new modes, refreshes the child snapshot of the latest root.
        /// </summary>
        public void SetRootItemRevisionList(List<ItemRevision> itemRevList, bool isTree)
        {
            m_rootItemRevisionList = itemRevList;

            // BuildBase runs before the empty check, so an empty list still clears the tables and
            // raises SETITEMREV from the generate step.
            BuildBase(isTree);

            if (m_rootItemRevisionList.Count <= 0)
            {
                return;
            }

            // With a comparison active, the new structure is compared right away. A second
            // SETITEMREV follows, after the one already raised by the generate step.
            if (m_CompareToItemRev != null)
            {
                if (isTree)
                {
                    DoBOMCompareTree();
                }
                else
                {
                    DoBOMCompareList();
                }
                DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.SETITEMREV));
                return;
            }
            // Save runs before Load, so the snapshot that Load restores is the one just taken from
            // the fresh build.
            if (ComponentMode.EDIT_MODE == m_mode || ComponentMode.NEW_MODE == m_mode)
            {
                if (m_itemDataMgr.IsLatestVersion(m_rootItemRevisionList[0]))
                {
                    SaveChildItemRevisionAndUsages();
                }
            }
            if (ComponentMode.EDIT_MODE == m_mode || ComponentMode.NEW_MODE == m_mode)
            {
                if (m_itemDataMgr.IsLatestVersion(m_rootItemRevisionList[0]))
                {
                    LoadChildItemRevisionAndUsages();
                }
            }
        }

        /// <summary>
        /// Switches comparison on, off or to another revision. It always rebuilds from scratch, so
        /// earlier markings and property values are dropped.
        /// </summary>
        public void SetCompareToItemRev(ItemRevision itemRev, DateTime compareDate, BOMType compareType, List<long> propDefsList, bool isTree)
        {
            m_diffPropDefIDsList = propDefsList;
            // Cleared before the rebuild so occurrence lookups during tree comparison only see
            // data from this comparison.
            ItemDataMgr.Instance.ClearOccurrences();
            BuildBase(isTree);

            if (m_rootItemRevisionList.Count <= 0)
            {
                return;
            }

            // Leaving compare mode restores the saved child snapshot, but only in edit mode and
            // only when the first root is the latest version.
            if (itemRev == null)
            {
                m_CompareToItemRev = null;
                if (ComponentMode.EDIT_MODE == m_mode)
                {
                    if (m_itemDataMgr.IsLatestVersion(m_rootItemRevisionList[0]))
                    {
                        LoadChildItemRevisionAndUsages();
                    }
                }
            }
            else
            {
                // The snapshot is saved only on the change from no comparison to a comparison.
                // Switching between compare revisions keeps the snapshot from the first switch.
                if (m_CompareToItemRev == null)
                {
                    if (ComponentMode.EDIT_MODE == m_mode)
                    {
                        if (m_itemDataMgr.IsLatestVersion(m_rootItemRevisionList[0]))
                        {
                            SaveChildItemRevisionAndUsages();
                        }
                    }
                }

                m_CompareToItemRev = itemRev;
                if (isTree)
                {
                    DoBOMCompareTree();
                }
                else
                {
                    DoBOMCompareList();
                }

            }

            // Raised on every path past the empty check, including when the comparison is turned
            // off.
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.SETCOMPARETO));
        }

        public ItemRevision GetCompareToItemRev()
        {
            return m_CompareToItemRev;
        }

        /// <summary>
        /// Returns the tree or flat table. For ALL it is the live table itself; for any other
        /// status it is a filtered copy.
        /// </summary>
        public Dictionary<string, List<IExplorerObject>> GetGridDataSource(ItemRevision.RevisionStatus revStatus,
                                                                                  bool isTree)
        {
            Dictionary<string, List<IExplorerObject>> root = isTree ? m_TreeTable : m_FlatListTable;
            if (root == null)
            {
                return null;
            }
            // Callers receive the live table for ALL, so later rebuilds and comparisons change
            // what they hold.
            if (revStatus == ItemRevision.RevisionStatus.ALL)
            {
                return root;
            }
            var retVal = new Dictionary<string, List<IExplorerObject>>();
            foreach (KeyValuePair<string, List<IExplorerObject>> kvp in root)
            {
                ItemUIObject f = null;
                if (kvp.Value.Count >= 1)
                {
                    f = kvp.Value[0] as ItemUIObject;
                }
                // Status is tested as a bit flag, so revStatus can combine flags, and a row
                // matching any one of them is kept.
                if (f != null && (f.ItemRevision.ItemRevision.Status & revStatus) != 0)
                {
                    var newList = new List<IExplorerObject>();
                    newList.Add(f);
                    // The filtered copy is rekeyed by IterationID text and holds only the first
                    // object of each entry. In tree mode, other occurrences of the same item are
                    // dropped.
                    retVal.Add(f.ItemRevision.ItemRevision.IterationID.ToString(), newList);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Counts entries in the chosen table. All three outputs are zero when the table is
        /// missing.
        /// </summary>
        public void GetItemCounts(bool isTree, out int newItemsCount, out int updatedItemsCount, out int allItemsCount)
        {
            newItemsCount = 0;
            updatedItemsCount = 0;
            allItemsCount = 0;
            Dictionary<string, List<IExplorerObject>> root = isTree ? m_TreeTable : m_FlatListTable;
            if (root == null)
            {
                return;
            }
            // Counts distinct keys, so in tree mode an item used several times counts once.
            allItemsCount = root.Count;
            foreach (KeyValuePair<string, List<IExplorerObject>> kvp in root)
            {
                ItemUIObject f = null;
                if (kvp.Value.Count >= 1)
                {
                    f = kvp.Value[0] as ItemUIObject;
                }
                // Unlike GetGridDataSource, these checks use equality. A status carrying NEW or
                // UPDATED together with another flag is counted in neither.
                if (f != null && f.ItemRevision.ItemRevision.Status == ItemRevision.RevisionStatus.NEW)
                {
                    newItemsCount++;
                }
                if (f != null && f.ItemRevision.ItemRevision.Status == ItemRevision.RevisionStatus.UPDATED)
                {
                    updatedItemsCount++;
                }
            }
        }

        public List<ItemUIObject> GetTreeData()
        {
            return m_rootUIObjectList;
        }

        /// <summary>
        /// Looks only in the flat-list table, and only for a key equal to the plain Id text. A flat
        /// row for Id 42 with RefDesId 7 is keyed "427", so it does not match 42.
        /// </summary>
        public ItemUIObject GetUIObjForID(long ID)
        {
            string sID = ID.ToString();
            if (!m_FlatListTable.ContainsKey(sID))
            {
                return null;
            }

            ItemUIObject ret = null;
            // After ContainsKey has succeeded, this scan returns the first row of that same entry.
            foreach (KeyValuePair<string, List<IExplorerObject>> kvp in m_FlatListTable)
            {
                if (kvp.Key == sID)
                {
                    ret = kvp.Value[0] as ItemUIObject;
                    break;
                }
            }
            return ret;
        }

        public ItemRevision GetItemRevForID(long ID)
        {
            ItemUIObject itemObj = GetUIObjForID(ID);
            if (itemObj == null)
            {
                return null;
            }
            return itemObj.ItemRevision.ItemRevision;
        }

        /// <summary>
        /// Walks a path of item Ids: the first Id picks a root, and each later Id picks a direct
        /// child. Any step that fails returns null, and the path must hold at least one Id.
        /// </summary>
        public ItemUIObject GetUIObjForTreePath(List<long> hierarchyIDs)
        {
            ItemUIObject currObj = null;
            for (int i = 0; i < m_rootUIObjectList.Count; i++)
            {
                ItemUIObject root = m_rootUIObjectList[i];
                // Roots are matched by item Id, not iteration, so any iteration of the same
                // revision Id matches.
                if (root.ItemRevision.ItemRevision.Id == hierarchyIDs[0])
                {
                    currObj = root;
                    break;
                }
            }

            if (currObj == null)
            {
                return null;
            }
            for (int i = 1; i < hierarchyIDs.Count; i++)
            {
                ItemUIObject child = currObj.GetChildForID(hierarchyIDs[i]);
                if (child == null)
                {
                    return null;
                }
                currObj = child;
            }
            return currObj;
        }

        /// <summary>
        /// Adds the definitions for grid columns that have an index and a known definition, then
        /// fetches values for every flat-list row into the value table.
        /// </summary>
        public void LoadRequiredProperties(GridState gridState)
        {
            PropertyDefinitionDictionary dataModelPropDefCache = m_dataModel.PropertyProvider.Definitions;

            foreach (GridState.GridColumnData columnData in (ArrayList)gridState.Columns)
            {
                // Columns with Index -1 are skipped, and so are keys without a definition in the
                // data model. Each definition is added once, by its Id.
                if (columnData.Index != -1 && dataModelPropDefCache[columnData.PropertyKey] != null)
                {
                    if (!m_loadedPropertyList.ContainsKey(dataModelPropDefCache[columnData.PropertyKey].Id))
                    {
                        m_loadedPropertyList.Add(dataModelPropDefCache[columnData.PropertyKey]);
                    }
                }
            }
            // Only flat-list rows are queried. Tree objects, and flat roots kept only in
            // m_TreeTable, receive no values from this call.
            List<IExplorerObject> flatList = new List<IExplorerObject>();
            foreach (List<IExplorerObject> objList in m_FlatListTable.Values)
            {
                flatList.AddRange(objList);
            }
            PropertyRetrievalArguments args = new PropertyRetrievalArguments(flatList, m_loadedPropertyList.Values);
            PropertyRetrievalValues result = m_dataModel.PropertyProvider.ValueProvider.GetPropertyValues(args);
            result.ToHashtable(m_propertyValuesTable);
        }

        /// <summary>
        /// Returns one cell value. Icon, quantity and BOM order come from the UI object itself;
        /// everything else comes from the data model's value table, looked up by the row's item
        /// revision.
        /// </summary>
        public object GetPropertyForUIObj(string propDefKey, ItemUIObject itemObj)
        {
            ItemRevision itemRev = itemObj.ItemRevision.ItemRevision;
            // The field is repointed to the data model's table on every read, so the values
            // fetched into the old table by the load methods are not the ones read here.
            m_propertyValuesTable = m_dataModel.PropertyValuesTable;

            if ("EntityIcon".Equals(propDefKey) ||
                "ItemQty{Internal}".Equals(propDefKey) ||
                "ItemBomOrder{Internal}".Equals(propDefKey))
            {
                return itemObj.GetValueForProperty(propDefKey);
            }

            // An item revision missing from the table gives null instead of an empty value.
            if (m_propertyValuesTable.ContainsKey(itemRev))
            {
                object propVal = null;
                Hashtable propTable = m_propertyValuesTable[itemRev] as Hashtable;
                if (propTable.ContainsKey(propDefKey))
                {
                    propVal = propTable[propDefKey];
                }
                // A thumbnail stored as raw clipboard-format bytes is turned into an image. If
                // conversion yields nothing, the default 32-pixel image is used.
                if ("Thumbnail".Equals(propDefKey))
                {
                    System.Drawing.Image img = propVal as System.Drawing.Image;
                    if (img == null)
                    {
                        propVal = ImageUtils.ClipBoardFormatToImage(propVal as byte[]);
                        if(propVal == null)
                        {
                            propVal = FrameworkImages.GetImage(FrameworkImages.ImageIds32.IMG_DEFAULT32);
                        }
                        // The converted or default image replaces the stored value, so the
                        // conversion runs only on the first read of each row's thumbnail.
                        propTable[propDefKey] = propVal;
                    }
                }
                return propVal;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the value to the UI object and mirrors it into the data model's table, but only
        /// where that revision already has an entry for the key.
        /// </summary>
        public void SetPropertyForUIObj(string propDefKey, ItemUIObject itemObj, object newVal)
        {
            itemObj.SetValueForProperty(propDefKey, newVal);
            ItemRevision itemRev = itemObj.ItemRevision.ItemRevision;
            m_propertyValuesTable = m_dataModel.PropertyValuesTable;
            if (m_propertyValuesTable.ContainsKey(itemRev))
            {
                Hashtable propTable = m_propertyValuesTable[itemRev] as Hashtable;
                // New keys are never added here. A property that was never fetched for this
                // revision is stored only on the UI object.
                if (propTable.ContainsKey(propDefKey))
                {
                    propTable[propDefKey] = newVal;
                }
            }
        }

        /// <summary>
        /// Refreshes the snapshot from the current tree when the first root is the latest version
        /// and no comparison is active; otherwise it returns the last snapshot, which may still be
        /// null.
        /// </summary>
        public List<ItemRevisionAndUsage> GetChildItemRevsAndUsages()
        {
            if (m_rootItemRevisionList.Count > 0)
            {
                if (m_itemDataMgr.IsLatestVersion(m_rootItemRevisionList[0]))
                {
                    if (m_CompareToItemRev == null)
                    {
                        SaveChildItemRevisionAndUsages();
                    }
                }
            }
            return m_childItemRevsAndUsages;
        }

        public List<string> DiffItemNumList
        {
            get
            {
                return m_diffItemNumList;
            }
        }

        public List<ItemUIObject> DiffRowList
        {
            get
            {
                return m_diffRowList;
            }
            set
            {
                m_diffRowList = value;
            }
        }

        /// <summary>
        /// This builds the base tree or list with no comparisons ... with the root item's children hierarchy structure
        /// </summary>
        private void BuildBase(bool isTree)
        {                    
            // All four tables are cleared whichever form is built next, so switching between tree
            // and list never leaves stale rows in the other table.
            m_rootUIObjectList.Clear();
            m_FlatListTable.Clear();
            m_TreeTable.Clear();
            m_propertyValuesTable.Clear();
            if (isTree)
            {
                GenerateTree();
            }
            else
            {
                GenerateFlatlist();
            }
        }
        /// <summary>
        /// Depth-first copy of a usage tree under parent. Each child's occurrence path is the
        /// parent's path plus the child's iteration, and rootIID is the same for every level.
        /// </summary>
        private void RecursivelyBuildTreeHierarchy(ItemUIObject parent, List<ItemRevisionAndUsage> children, long rootIID)
        {
            foreach (ItemRevisionAndUsage child in children)
            {
                // The path is copied so that siblings never share or extend each other's path
                // list.
                List<long> list = new List<long>(parent.OccurrencePath);
                list.Add(child.ItemRevision.IterationID);
                ItemUIObject childObj = new ItemUIObject(
                    new ItemRevisionExplorerObject(child.ItemRevision),
                    child.Usage, child.BOMOrder, child.IsStatic, rootIID, list, child.RefDesId, m_mode);
                parent.AppendChild(childObj);
                AddToLookupTable(childObj);
                RecursivelyBuildTreeHierarchy(childObj, child.Children, rootIID);
            }
        }

        /// <summary>
        /// Builds one tree per root revision. The source is chosen by mode: internal links, server
        /// links fetched for change-order addition, or a BOM for the selected date and type.
        /// </summary>
        public void GenerateTree()
        {
            m_TreeTable.Clear();
            m_rootUIObjectList.Clear();

            ItemRevisionAndUsage rootIrau = null;

            for (int i = 0; i < m_rootItemRevisionList.Count; i++)
            {
                ItemRevision root = m_rootItemRevisionList[i];

                List<long> list = new List<long>(1);
                list.Add(root.IterationID);

                // Only edit mode asks for every entry when the BOM is generated; the other modes
                // pass false.
                bool returnAll = false;        
                if (ComponentMode.EDIT_MODE == m_mode)
                {
                    returnAll = true;
                }
                if (ComponentMode.EDIT_MODE == m_mode || ComponentMode.ITEM_STATE_DEP_MODE == m_mode || ComponentMode.NEW_MODE == m_mode)
                {
                    if (m_usesInternalLinks)
                    {
                        rootIrau = BOMHelper.GetIRAUFromLinks(m_internalLinks, root);
                    }
                    else
                    {
                        rootIrau = BOMHelper.GenerateTreeBOM(root, CurrentlySelectedBomDate, CurrentlySelectedBomType,
                                                         returnAll, BOMLinkAndRevisions.BOMViewEditOptions.SHOW_ITERATIONS);
                    }
                }
                else if(ComponentMode.ADD_FROM_CO_MODE == m_mode)
                {
                    if (m_usesInternalLinks)
                    {
                        rootIrau = BOMHelper.GetIRAUFromLinks(m_internalLinks, root);
                    }
                    else
                    {
                        // In change-order addition mode with no links yet, the links are fetched
                        // as of now and stored through Links, so later builds of this instance use
                        // these links and skip the server.
                        BOMLinkAndRevisions revs = ItemDataMgr.Instance.GetAllBOMLinksAndRevisionsByDate(root, DateTime.Now, 
                            BOMType.PRIMARY, BOMViewEditOptions.LOCKED_AND_LATEST_ITERATIONS, false, true);
                        var deps = revs.GetItemIterationDependencies();

                        Links = deps;
                        rootIrau = BOMHelper.GetIRAUFromLinks(m_internalLinks, root);
                    }                    
                }
                else
                {
                    rootIrau = BOMHelper.GenerateTreeBOM(root, CurrentlySelectedBomDate, CurrentlySelectedBomType,
                                                         returnAll, BOMLinkAndRevisions.BOMViewEditOptions.SHOW_ITERATIONS);
                }

                // The fetched root revision takes its category, title, description and unit from
                // the revision passed in, so the root row shows the caller's values.
                if (!rootIrau.ItemRevision.CategoryId.Equals(root.CategoryId))
                {
                    rootIrau.ItemRevision.CategoryId = root.CategoryId;
                }
                if (!rootIrau.ItemRevision.Title.Equals(root.Title))
                {
                    rootIrau.ItemRevision.Title = root.Title;
                }
                if (!rootIrau.ItemRevision.Description.Equals(root.Description))
                {
                    rootIrau.ItemRevision.Description = root.Description;
                }
                if (!rootIrau.ItemRevision.Unit.Equals(root.Unit))
                {
                    rootIrau.ItemRevision.Unit = root.Unit;
                }

                // A root row has quantity 1.0, BOMOrder 1, is not static and has no reference
                // designator. Its own iteration serves as root IID and as the whole occurrence
                // path.
                ItemUIObject rootObj = new ItemUIObject(new ItemRevisionExplorerObject(rootIrau.ItemRevision), 1.0, 1, false, rootIrau.ItemRevision.IterationID, list, 0, m_mode);
                rootObj.IsRootObject = true;
                m_rootUIObjectList.Add(rootObj);
                AddToLookupTable(rootObj);
                RecursivelyBuildTreeHierarchy(rootObj, rootIrau.Children, rootObj.ItemRevision.ItemRevision.IterationID);
            }
            // Raised once after all roots are built.
            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.SETITEMREV)); 
        }
        
        /// <summary>
        /// Builds a flat list of all usages under each root. Repeats of the same item with the same
        /// reference designator are merged into one row whose quantity is the sum.
        /// </summary>
        public void GenerateFlatlist()
        {
            m_FlatListTable.Clear();
            m_rootUIObjectList.Clear();
            Dictionary<string, ItemRevisionAndUsage> flatBom = null;
            for (int i = 0; i < m_rootItemRevisionList.Count; i++)
            {
                ItemRevision root = m_rootItemRevisionList[i];

                List<long> list = new List<long>();
                list.Add(root.IterationID);

                // Root rows go into m_TreeTable only, so the flat table and the grid built from it
                // hold just the child rows.
                ItemUIObject rootObj = new ItemUIObject(new ItemRevisionExplorerObject(root), 1.0, 1, false, root.IterationID, list, 0, m_mode);
                rootObj.IsTreeObject = false;
                m_rootUIObjectList.Add(rootObj);
                AddToLookupTable(rootObj);

                // Scanning upward is turned on only in item-state dependency mode.
                bool scanUp = false;
                if(m_mode == ComponentMode.ITEM_STATE_DEP_MODE)
                {
                    scanUp = true;
                }

                // Change-order addition mode always queries the server and ignores internal links.
                // Its final argument differs from the other query.
                if (ComponentMode.ADD_FROM_CO_MODE == m_mode)
                {
                    flatBom = BOMHelper.GenerateFlatBOM(rootObj.ItemRevision.ItemRevision, CurrentlySelectedBomDate, 
                                                          CurrentlySelectedBomType, ShowRefDes, ShowSingleLevel, scanUp, false);

                }
                else
                {
                    if (m_usesInternalLinks)
                    {
                        flatBom = BOMHelper.GenerateFlatBOM(m_internalLinks, rootObj.ItemRevision.ItemRevision, scanUp);
                    }
                    else
                    {
                        flatBom = BOMHelper.GenerateFlatBOM(rootObj.ItemRevision.ItemRevision, CurrentlySelectedBomDate,
                                                              CurrentlySelectedBomType, ShowRefDes, ShowSingleLevel, scanUp, true);
                    }
                }

                Dictionary<string, ItemRevisionAndUsage>.Enumerator flatBomEnum = flatBom.GetEnumerator();
                while (flatBomEnum.MoveNext())
                {
                    KeyValuePair<string, ItemRevisionAndUsage> current = flatBomEnum.Current;
                    ItemRevisionAndUsage currIRAUS = current.Value;
                    // A null usage stops the scan, so entries after it for this root are not
                    // added.
                    if (currIRAUS == null)
                    {
                        break;
                    }

                    // The key joins the Id and RefDesId digits with no separator, for example Id
                    // 12 with RefDesId 3 gives "123".
                    string key = (currIRAUS.ItemRevision.Id).ToString() + currIRAUS.RefDesId.ToString();
                    if (!m_FlatListTable.ContainsKey(key))
                    {
                        List<long> occPath = new List<long>(2);
                        occPath.Add(root.IterationID);
                        occPath.Add(currIRAUS.ItemRevision.IterationID);
                        ItemUIObject childObj = new ItemUIObject(
                            new ItemRevisionExplorerObject(currIRAUS.ItemRevision),
                            currIRAUS.Usage, currIRAUS.BOMOrder, currIRAUS.IsStatic, root.IterationID, occPath,
                            currIRAUS.RefDesId, m_mode);
                        childObj.IsTreeObject = false;
                        List<IExplorerObject> rowList = new List<IExplorerObject>();
                        rowList.Add(childObj);
                        m_FlatListTable.Add(key, rowList);
                    }
                    else
                    {
                        // Repeats add to the first row's quantity. Usages 2 and 3 of one key give
                        // a single row with BaseQty 5; its other fields come from the first
                        // occurrence.
                        var temp = (m_FlatListTable[key][0] as ItemUIObject);
                        temp.BaseQty = temp.BaseQty + currIRAUS.Usage;
                    }
                }
            }

            DataChangedListener.Invoke(this, new DataChangedEventArgs(DataChangedEventArgs.DataChangedType.SETITEMREV)); 
        }

        /// <summary>
        /// Replaces the snapshot with the first root's current direct children. With no root it is
        /// left empty but not null.
        /// </summary>
        private void SaveChildItemRevisionAndUsages()
        {
            if (m_childItemRevsAndUsages == null)
            {
                m_childItemRevsAndUsages = new List<ItemRevisionAndUsage>();
            }

            m_childItemRevsAndUsages.Clear();

            if (m_rootUIObjectList.Count <= 0)
            {
                return;
            }

            ItemUIObject root = m_rootUIObjectList[0];
            List<ItemUIObject> rootChildren = root.GetChildren();
            for (int i = 0; i < rootChildren.Count; i++)
            {
                ItemUIObject child = rootChildren[i];
                // Quantity, order and reference designator are kept, but every snapshot entry is
                // marked non-static.
                ItemRevisionAndUsage irau = new ItemRevisionAndUsage(child.ItemRevision.ItemRevision, child.BaseQty, child.BOMOrder, false, child.RefDesId);
                m_childItemRevsAndUsages.Add(irau);
            }
        }

        /// <summary>
        /// Restores the first root's direct children to match the snapshot: missing ones are
        /// recreated with subtrees, and children absent from the snapshot are removed. An empty or
        /// never-saved snapshot leaves the tree unchanged.
        /// </summary>
        private void LoadChildItemRevisionAndUsages()
        {
            if (m_childItemRevsAndUsages == null)
            {
                return;
            }
            if (m_childItemRevsAndUsages.Count == 0)
            {
                return;
            }

            ItemUIObject root = m_rootUIObjectList[0];
            List<ItemUIObject> foundChildren = new List<ItemUIObject>();
            List<ItemUIObject> rootChildrenCheckList = root.GetChildren();
            for (int i = 0; i < m_childItemRevsAndUsages.Count; i++)
            {
                ItemRevisionAndUsage childIrau = m_childItemRevsAndUsages[i];
                ItemUIObject currentRootChild = root.GetChildForID(childIrau.ItemRevision.Id);
                if(currentRootChild == null)
                {
                    List<long> occPath = new List<long>(2);
                    occPath.Add(root.ItemRevision.ItemRevision.IterationID);
                    occPath.Add(childIrau.ItemRevision.IterationID);
                    ItemUIObject childObj = new ItemUIObject(new ItemRevisionExplorerObject(childIrau.ItemRevision), 
                                                             childIrau.Usage, childIrau.BOMOrder, childIrau.IsStatic, root.ItemRevision.ItemRevision.IterationID, occPath, childIrau.RefDesId, m_mode);
                    
                    // A recreated child goes in at its position in the snapshot, so snapshot order
                    // decides where it appears.
                    root.AddChildAt(childObj, i);
                    AddToLookupTable(childObj);
                    ItemRevisionAndUsage currIrau = null;
                    if (m_usesInternalLinks)
                    {
                        currIrau = BOMHelper.GetIRAUFromLinks(m_internalLinks, childIrau.ItemRevision);
                    }
                    else
                    {
                        BOMViewEditOptions options = BOMViewEditOptions.SHOW_ITERATIONS;
                        currIrau = BOMHelper.GenerateTreeBOM(childIrau.ItemRevision, CurrentlySelectedBomDate, CurrentlySelectedBomType, true, options);
                    }
                    // The subtree comes from internal links if set, or else from the BOM for the
                    // selected date and type.
                    RecursivelyBuildTreeHierarchy(childObj, currIrau.Children, root.ItemRevision.ItemRevision.IterationID);
                    currentRootChild = childObj;
                }
                foundChildren.Add(currentRootChild);
            }
            // delete any children not found
            for(int i = 0; i< rootChildrenCheckList.Count; i++)
            {
                // Only children present before restoring are checked, so rows recreated above are
                // never removed here.
                ItemUIObject checkMe = rootChildrenCheckList[i];
                if(!foundChildren.Contains(checkMe))
                {
                    root.RemoveChild(checkMe);
                }
            }
        }

        /// <summary>
        /// Adds the object under its item Id text, creating the list on first use, so every
        /// occurrence of one item shares one entry.
        /// </summary>
        private void AddToLookupTable(ItemUIObject itemObj)
        {
            string id = itemObj.ItemRevision.ItemRevision.Id.ToString();
            if (!m_TreeTable.ContainsKey(id))
            {
                var aList = new List<IExplorerObject>();
                aList.Add(itemObj);
                m_TreeTable.Add(id, aList);
            }
            else
            {
                var aList = m_TreeTable[id];
                aList.Add(itemObj);
            }
        }

        /// <summary>
        /// Marks tree differences, then numbers them depth-first from 0 starting at the first root.
        /// The list-only diff lists are left as they were.
        /// </summary>
        private void DoBOMCompareTree()
        {
            DoBOMTreeCompare();
            ItemUIObject currObj = m_rootUIObjectList[0];
            m_diffIndex = 0;
            RecursivelyDoBOMTreeDiffIndexing(currObj);
        }

        /// <summary>
        /// Starts from fresh diff lists, so the lists held by callers before this call are not
        /// modified.
        /// </summary>
        private void DoBOMCompareList()
        {
            DoBOMListCompare();
            m_diffIndex = 0;
            m_diffItemNumList = new List<string>();
            m_diffRowList = new List<ItemUIObject>();
            DoBOMListDiffIndexing();
        }

        /// <summary>
        /// Applies server-computed tree differences to the built tree. Keys in the compare table
        /// name parent items, and each difference is applied under every occurrence of that parent.
        /// </summary>
        private void DoBOMTreeCompare()
        {
            Dictionary<string, List<BOMDifference>> compareTable;
            ItemRevision rootRev = m_rootItemRevisionList[0];
            BOMViewEditOptions viewType = BOMViewEditOptions.LOCKED_AND_LATEST_ITERATIONS;
            {
                // Compares the first root at the selected BOM date and type against the compare
                // revision at the compare date and type, on locked and latest iterations.
                compareTable = BOMHelper.CompareTreeBOMs(rootRev, m_CompareToItemRev,
                    CurrentlySelectedBomDate, CurrentlySelectedCompareDate, CurrentlySelectedBomType,
                    CurrentlySelectedCompareType, m_diffPropDefIDsList, viewType);
            }

            foreach (KeyValuePair<string, List<BOMDifference>> kvp in compareTable)
            {
                string id = kvp.Key;
                List<BOMDifference> diffList = kvp.Value;

                List<IExplorerObject> uiObjList = null;
                // A key with no tree entry gives an empty list, so its differences change nothing.
                if (m_TreeTable.ContainsKey(id))
                {
                    uiObjList = m_TreeTable[id];
                }
                if (uiObjList == null)
                {
                    uiObjList = new List<IExplorerObject>();
                }

                foreach (BOMDifference bomDiff in diffList)
                {
                    if (bomDiff is BOMStructureDifference)
                    {
                        BOMStructureDifference structDiff = (BOMStructureDifference)bomDiff;
                        BOMStructureDifference.StructureDifferenceType currType = structDiff.Type;
                        if (BOMStructureDifference.StructureDifferenceType.ADDED == currType)
                        {
                            // Added children already exist in the built tree. They are found by Id
                            // under each parent occurrence and marked ADDED along with their whole
                            // subtree.
                            foreach (ItemUIObject uiObj in uiObjList)
                            {
                                ItemUIObject added = uiObj.GetChildForID(structDiff.Item.Id);
                                if (added != null)
                                {
                                    added.DiffState = ItemUIObject.ItemUIDiffStates.ADDED;
                                    RecursivelyUpdateChildState(added);
                                }
                            }
                        }
                        else if (BOMStructureDifference.StructureDifferenceType.DELETED == currType)
                        {
                            // Deleted children do not exist in the current tree. Their subtree is
                            // generated as of the compare date and type, and appended under each
                            // parent occurrence with BOMOrder 0.
                            ItemRevision child = structDiff.Item;
                            ItemRevisionAndUsage currIrau = BOMHelper.GenerateTreeBOM(child, CurrentlySelectedCompareDate,
                                CurrentlySelectedCompareType, true);
                            foreach (ItemUIObject uiObj in uiObjList)
                            {
                                List<long> occPath = new List<long>(uiObj.OccurrencePath);
                                occPath.Add(currIrau.ItemRevision.IterationID);
                                ItemUIObject deleted = new ItemUIObject(new ItemRevisionExplorerObject(currIrau.ItemRevision),
                                    structDiff.Quantity, 0, false, rootRev.IterationID, occPath, currIrau.RefDesId, m_mode);
                                uiObj.AppendChild(deleted);
                                AddToLookupTable(deleted);
                                RecursivelyBuildTreeHierarchy(deleted, currIrau.Children, rootRev.IterationID);
                                // The state is set after the subtree is built, so
                                // RecursivelyUpdateChildState can copy DELETED to every
                                // descendant.
                                deleted.DiffState = ItemUIObject.ItemUIDiffStates.DELETED;
                                RecursivelyUpdateChildState(deleted);
                            }
                        }
                    }
                    else
                    {
                        // Every other difference is treated as a data difference. It marks the
                        // matching child PROPCHANGED and stores the differing values under
                        // property keys.
                        BOMDataDifference dataDiff = bomDiff as BOMDataDifference;
                        foreach (ItemUIObject uiObj in uiObjList)
                        {
                            ItemUIObject propchanged = uiObj.GetChildForID(dataDiff.Item.Id);
                            if (propchanged != null)
                            {
                                propchanged.DiffState = ItemUIObject.ItemUIDiffStates.PROPCHANGED;
                                propchanged.CompareToTable = this.ConvertIdsToKeys(dataDiff.GetDifferences());
                            }
                        }
                    }
                }
            }
            //try to deal with BOMCompareDetailIds
            List<BOMDifference> bomCompareIDList = null;
            // Detail differences arrive under a separate key and point to occurrences, not to
            // parents.
            compareTable.TryGetValue(BOMCompareResults.BOMCompareDetailId.ToString(), out bomCompareIDList);
            if (bomCompareIDList != null)
            {
                foreach (BOMDifference currItem in bomCompareIDList)
                {
                    BOMOccuranceDifference currId = currItem as BOMOccuranceDifference;
                    BOMOccurrence occ = ItemDataMgr.Instance.GetOcurrence(currId.OccId);
                    if (occ != null)
                    {
                        string path = occ.Path;
                        if (path != null)
                        {
                            // The occurrence path is a '/'-separated chain of master IDs walked
                            // from the first root. A segment that is not a number makes
                            // Convert.ToInt64 throw.
                            string[] segs = path.Split(new char[] { '/' });
                            ItemUIObject currObj = m_rootUIObjectList[0];
                            int counter = 0;
                            while (currObj != null && counter < segs.Length)
                            {
                                long currMasterId = Convert.ToInt64(segs[counter]);
                                counter++;
                                currObj = currObj.GetChildForMasterID(currMasterId);
                            }
                            if (currObj != null)
                            {
                                // Rows already marked ADDED or DELETED keep that state, and their
                                // detail difference is not recorded.
                                if (!currObj.DiffState.Equals(ItemUIObject.ItemUIDiffStates.ADDED) &&
                                    !currObj.DiffState.Equals(ItemUIObject.ItemUIDiffStates.DELETED))
                                {
                                    currObj.DiffState = ItemUIObject.ItemUIDiffStates.PROPCHANGED;
                                    Dictionary<string, object> compTable = currObj.CompareToTable;
                                    if (compTable == null)
                                    {
                                        compTable = new Dictionary<string, object>();
                                    }
                                    string key = "";
                                    long id = 0;
                                    object val1 = currId.Val1;
                                    object val2 = currId.Val2;
                                    // DiffType 8 skips this block, so the entry keeps the initial
                                    // key and id. Types 1 and 2 replace the second or the first
                                    // value with the occurrence's DetailId.
                                    if (currId.DiffType != 8)
                                    {
                                        if (currId.DiffType == 1)
                                        {
                                            key = "ItemDetailId{Internal}";
                                            id = -199991L;
                                            val2 = occ.DetailId;
                                        }
                                        else if (currId.DiffType == 2)
                                        {
                                            key = "ItemDetailId{Internal}";
                                            id = -199991L;
                                            val1 = occ.DetailId;
                                        }
                                        else
                                        {
                                            key = "ItemDetailId{Internal}";
                                            id = -199991L;
                                        }
                                    }
                                    // Written by key into the existing compare table, so it adds
                                    // to or replaces one entry without dropping earlier data
                                    // differences.
                                    var dataDiff = new Connectivity.Services.Item.DataDifference(id, val1, val2);
                                    compTable[key] = dataDiff;
                                    
                                    currObj.CompareToTable = compTable;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the parent's diff state to every descendant, depth-first.
        /// </summary>
        private void RecursivelyUpdateChildState(ItemUIObject parent)
        {
            List<ItemUIObject> children = parent.GetChildren();
            for (int i = 0; i < children.Count; i++)
            {
                ItemUIObject child = children[i];
                child.DiffState = parent.DiffState;
                RecursivelyUpdateChildState(child);
            }
        }

        /// <summary>
        /// Numbers differing rows in depth-first order. Changed rows get their own index and their
        /// children are visited; added or deleted rows give their index to their whole subtree. For
        /// example: A changed gets 0, its added child B gets 1 with B's children also 1, then a
        /// deleted sibling gets 2.
        /// </summary>
        private void RecursivelyDoBOMTreeDiffIndexing(ItemUIObject currObj)
        {
            // Unchanged rows get no index but are still searched, since differences can sit
            // deeper.
            if (currObj.DiffState == ItemUIObject.ItemUIDiffStates.NORMAL)
            {
                List<ItemUIObject> children = currObj.GetChildren();
                for (int i = 0; i < children.Count; i++)
                {
                    ItemUIObject child = children[i];
                    RecursivelyDoBOMTreeDiffIndexing(child);
                }
            }
            else
            {
                currObj.DiffIndex = m_diffIndex;
                m_diffIndex++;
                List<ItemUIObject> children = currObj.GetChildren();
                if (currObj.DiffState == ItemUIObject.ItemUIDiffStates.PROPCHANGED)
                {
                    for (int i = 0; i < children.Count; i++)
                    {
                        ItemUIObject child = children[i];
                        RecursivelyDoBOMTreeDiffIndexing(child);
                    }
                }
                else
                {
                    for (int i = 0; i < children.Count; i++)
                    {
                        ItemUIObject child = children[i];
                        RecursivelyApplyBOMTreeDiffIndex(child, currObj.DiffIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the same index on a node and all its descendants, so one navigation step covers an
        /// added or deleted subtree.
        /// </summary>
        private void RecursivelyApplyBOMTreeDiffIndex(ItemUIObject currObj, int index)
        {
            currObj.DiffIndex = index;
            List<ItemUIObject> children = currObj.GetChildren();
            for (int i = 0; i < children.Count; i++)
            {
                ItemUIObject child = children[i];
                RecursivelyApplyBOMTreeDiffIndex(child, index);
            }
        }

        /// <summary>
        /// Applies flat-list differences to the flat table. Only the first difference listed for
        /// each key is examined.
        /// </summary>
        private void DoBOMListCompare()
        {
            // Starts from full numbering with duplicates, or the single-level view, then adds
            // reference designators when shown and always adds latest iterations.
            BOMViewEditOptions viewType = BOMViewEditOptions.SHOW_FULL_NUMBERING_DUPLICATES;
            if (ShowSingleLevel)
            { // can't set this option to 0 even if it is false so don't even try to set it
                viewType = BOMViewEditOptions.SINGLE_LEVEL;
            }
            if (ShowRefDes)
            {
                viewType |= BOMViewEditOptions.SHOW_REFDES;
            }
            viewType |= BOMViewEditOptions.LATEST_ITERATIONS;

            ItemRevision rootRev = m_rootItemRevisionList[0];

            var compareTable = BOMHelper.CompareFlatBOMs(rootRev, m_CompareToItemRev,
                CurrentlySelectedBomDate, CurrentlySelectedCompareDate, CurrentlySelectedBomType,
                CurrentlySelectedCompareType, m_diffPropDefIDsList, viewType);

            foreach (KeyValuePair<string, List<BOMDifference>> kvp in compareTable)
            {
                if (kvp.Value.Count == 0)
                {
                    continue;
                }
                BOMStructureDifference structDiff = kvp.Value[0] as BOMStructureDifference;
                if (structDiff != null)
                {
                    ItemUIObject currObj = null;
                    // A row missing from the flat table, such as one present only in the compare
                    // revision, is created with BOMOrder 0 and stored under its own Id plus
                    // RefDesId key.
                    if (!m_FlatListTable.ContainsKey(kvp.Key))
                    {
                        List<long> occPath = new List<long>(2);
                        occPath.Add(rootRev.IterationID);
                        occPath.Add(structDiff.Item.IterationID);
                        currObj = new ItemUIObject(new ItemRevisionExplorerObject(structDiff.Item),
                            structDiff.Quantity, 0, false, rootRev.IterationID, occPath, structDiff.RefDesID, m_mode);
                        currObj.IsTreeObject = false;
                        string id = (currObj.ItemRevision.ItemRevision.Id).ToString() + currObj.RefDesId.ToString();
                        List<IExplorerObject> rowList = new List<IExplorerObject>();
                        rowList.Add(currObj);
                        m_FlatListTable.Add(id, rowList);
                    }
                    else
                    {
                        currObj = m_FlatListTable[kvp.Key][0] as ItemUIObject;
                    }
                    // Any structure difference other than ADDED is shown as DELETED.
                    BOMStructureDifference.StructureDifferenceType currType = structDiff.Type;
                    if (BOMStructureDifference.StructureDifferenceType.ADDED == currType)
                    {
                        currObj.DiffState = ItemUIObject.ItemUIDiffStates.ADDED;
                    }
                    else
                    {
                        currObj.DiffState = ItemUIObject.ItemUIDiffStates.DELETED;
                    }
                }
                else
                {
                    // A data difference only marks a row that already exists; keys with no row are
                    // skipped.
                    BOMDataDifference dataDiff = kvp.Value[0] as BOMDataDifference;
                    ItemUIObject currObj = null;
                    if (m_FlatListTable.ContainsKey(kvp.Key) && m_FlatListTable[kvp.Key].Count > 0)
                    {
                        currObj = m_FlatListTable[kvp.Key][0] as ItemUIObject;
                    }
                    if (currObj != null)
                    {
                        currObj.DiffState = ItemUIObject.ItemUIDiffStates.PROPCHANGED;
                        currObj.CompareToTable = this.ConvertIdsToKeys(dataDiff.GetDifferences());
                    }
                }
            }
        }

        /// <summary>
        /// Numbers differing flat rows in the table's enumeration order and records each in
        /// m_diffRowList and m_diffItemNumList at the same position.
        /// </summary>
        private void DoBOMListDiffIndexing()
        {
            foreach (KeyValuePair<string, List<IExplorerObject>> kvp in m_FlatListTable)
            {
                ItemUIObject currObj = kvp.Value[0] as ItemUIObject;
                if (currObj.DiffState != ItemUIObject.ItemUIDiffStates.NORMAL)
                {
                    currObj.DiffIndex = m_diffIndex;
                    m_diffIndex++;
                    m_diffRowList.Add(currObj);

                    // Built from the revision's FullName followed by the RefDesId digits, with no
                    // separator.
                    string check = currObj.ItemRevision.ItemRevision.FullName + currObj.RefDesId.ToString();
                    m_diffItemNumList.Add(check);
                }
            }

        }

        /// <summary>
        /// Turns property definition IDs into property keys. IDs with no known key are dropped, so
        /// those differences are never shown.
        /// </summary>
        private Dictionary<string, object> ConvertIdsToKeys(Dictionary<long, DataDifference> diffTable)
        {
            Dictionary<string, object> retTable = new Dictionary<string, object>();
            foreach (KeyValuePair<long, DataDifference> kvp in diffTable)
            {
                string propKey = ItemBomObjectType.GetKeyForID(kvp.Key);
                if (propKey != null)
                {
                    retTable.Add(propKey, kvp.Value);
                }
            }
            return retTable;
        }
    }
}
