/*
 * Holds the working state of a wizard that assigns or updates items from promoted files, and
 * carries out the final commit. ItemsAndFiles supplies BOM links, root node IDs and file links,
 * and the ItemDataMgr set through DataMgr turns iteration IDs into ItemRevision objects. Callers
 * fill AllItemList and SelectedDuplicates, then call CompleteAssignItems. That call moves
 * components from the chosen duplicates to their targets, saves added or updated revisions,
 * deletes the replaced iterations and notifies the explorer change list. Setting
 * ChangedItemNumbers or ChangedItemTitles raises OnItemPropertyValueChanged, and DataMgr must be
 * assigned before any method that resolves revisions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Services.Document;
using Connectivity.Request.Foundation;
using Connectivity.Explorer.Document;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Shared;
using Connectivity.Application.VaultBase;
using Connectivity.Common;

namespace Connectivity.Explorer.Item
{
    public class AssignUpdateItemsDataModel:IDisposable 
    {
        /// <summary>
        /// Source of BOM links (parent/child iteration pairs), root node iteration IDs and
        /// item-to-file links; read fresh on every call.
        /// </summary>
        private Services.Item.ItemsAndFiles m_itemsAndFiles = null;
        private ExplorerSelectionSet m_promotedFileSet = null;
        private PromoteStage m_promoteStage;
        private ItemDataMgr m_itemdataMgr = null;
        private ExplorerCommandContext m_context = null;
        /// <summary>
        /// Chooses what CompleteAssignItems refreshes: promoted files in PROMOTE_MODE, otherwise
        /// the item revisions themselves. It also picks the operation code reported on failure.
        /// </summary>
        private PromoteWizarMode m_promoteWizardMode = PromoteWizarMode.PROMOTE_MODE;

        public delegate void PromoteWizardDataChangedHandler(Dictionary<string, string> changedData, ChangedDataType changedDataType);
        public event PromoteWizardDataChangedHandler OnItemPropertyValueChanged = null;

        private List<DuplicateSet> m_availableDuplicates = new List<DuplicateSet>();
        /// <summary>
        /// Maps each duplicate revision to the revision that takes over its components.
        /// CompleteAssignItems walks the keys once, so the i-th from ID and the i-th target ID stay
        /// paired.
        /// </summary>
        private Dictionary<ItemRevision, ItemRevision> m_selectedDuplicates = new Dictionary<ItemRevision, ItemRevision>();
        private List<ItemRevision> m_allItemList = new List<ItemRevision>();
        /// <summary>
        /// Root revisions after duplicate replacement; filled lazily by CompleteAssignItems and
        /// edited there in place.
        /// </summary>
        private List<ItemRevision> m_rootItemList = new List<ItemRevision>();
        private Dictionary<string, string> m_changedItemNumbers = new Dictionary<string, string>();
        private Dictionary<string, string> m_changedItemTitles = new Dictionary<string, string>();
        /// <summary>
        /// Once true, GetRootItemRevisions hands back m_rootItemList itself instead of rebuilding
        /// the roots from ItemsAndFiles.
        /// </summary>
        bool m_isRootItemReplaced = false;
        /// <summary>
        /// Lazy cache of equivalence values keyed by ObjectID; null until the first
        /// GetItemEquivalenceValues call and never reset afterwards.
        /// </summary>
        Dictionary<long, string> m_itemEquivVals = null;

        public AssignUpdateItemsDataModel(ExplorerCommandContext context, ExplorerSelectionSet promotedFileSet, ItemsAndFiles itemsAndFiles, 
            PromoteWizarMode promoteWizardMode)
        {
            m_context = context;
            m_promotedFileSet = promotedFileSet;
            m_itemsAndFiles = itemsAndFiles;
            m_promoteWizardMode = promoteWizardMode;
            CancelFailed = false;
        }

        public PromoteStage PromoteStagePage
        {
            get { return m_promoteStage; }
            set { m_promoteStage = value; }
        }

        public Dictionary<ItemRevision, ItemRevision> SelectedDuplicates
        {
            set { m_selectedDuplicates = value; }
            get { return m_selectedDuplicates; }
        }

        public List<DuplicateSet> AvailableDuplicates
        {
            set { m_availableDuplicates = value; }
            get { return m_availableDuplicates; }
        }
        

        public ItemDataMgr DataMgr
        {
            set { m_itemdataMgr = value; }
            get { return m_itemdataMgr; }
        }

        public ExplorerSelectionSet PromotedFileSet
        {
            get { return m_promotedFileSet; }
        }

        public ExplorerCommandContext DataModelContext
        {
            get { return m_context; }
        }

        public ItemsAndFiles ItemsAndFiles
        {
            get { return m_itemsAndFiles; }
        }

        public List<ItemIterationDependency> BomLinks
        {
            get
            {
                // Calls GetBOMLinks on every access; nothing is cached here.
                return m_itemsAndFiles.GetBOMLinks();
            }
        }

        public List<ItemRevision> AllItemList
        {
            get { return m_allItemList; }
            set { m_allItemList = value; }
        }

        public PromoteWizarMode PromoteMode
        {
            get { return m_promoteWizardMode; }
        }

        /// <summary>
        /// Only assigning a whole dictionary raises the event, with ChangedDataType.ItemNumber;
        /// editing the returned dictionary in place notifies no one.
        /// </summary>
        public Dictionary<string, string> ChangedItemNumbers
        {
            set
            {
                m_changedItemNumbers = value;
                if (null != OnItemPropertyValueChanged)
                {
                    OnItemPropertyValueChanged(m_changedItemNumbers, ChangedDataType.ItemNumber);
                }
            }
            get { return m_changedItemNumbers; }
        }

        /// <summary>
        /// Same pattern as ChangedItemNumbers: the setter stores the new dictionary first, then
        /// raises the event tagged ItemTitle.
        /// </summary>
        public Dictionary<string, string> ChangedItemTitles
        {
            set
            {
                m_changedItemTitles = value;
                if (null != OnItemPropertyValueChanged)
                {
                    OnItemPropertyValueChanged(m_changedItemTitles, ChangedDataType.ItemTitle);
                }
            }
            get { return m_changedItemTitles; }
        }

        public bool CancelFailed
        {
            get;
            set;
        }

        public List<ItemRevision> GetNewItemRevisions()
        {
            List<ItemRevision> newItemRevs = new List<ItemRevision>();
            ItemRevision.RevisionStatus status = ItemRevision.RevisionStatus.Added;

            // Status is tested with a bitwise AND, so a revision whose Status carries the Added
            // bit plus other bits still counts as new.
            foreach (ItemRevision itemRev in m_allItemList)
            {
                if ((status & itemRev.Status) != 0)
                {
                    newItemRevs.Add(itemRev);
                }
            }
            
            return newItemRevs;
        }

        public List<ItemRevision> GetUpdatedItemRevisions()
        {
            List<ItemRevision> updatedItemRevs = new List<ItemRevision>();
            ItemRevision.RevisionStatus status = ItemRevision.RevisionStatus.Updated;

            // Same bitwise test for the Updated bit; a revision with both Added and Updated bits
            // appears in both this list and GetNewItemRevisions.
            foreach (ItemRevision itemRev in m_allItemList)
            {
                if ((status & itemRev.Status) != 0)
                {
                    updatedItemRevs.Add(itemRev);
                }
            }

            return updatedItemRevs;
        }

        public List<ItemRevision> GetRootItemRevisions()
        {
            // After a duplicate has replaced a root, the cached list instance is returned, so
            // callers share and can change m_rootItemList.
            if (m_isRootItemReplaced)
            {
                return m_rootItemList;
            }

            List<ItemRevision> rootItems = new List<ItemRevision>();
            // Returns an empty list when ItemsAndFiles or DataMgr is null or there are no root
            // nodes. Each resolved revision is added as returned, with no filtering.
            if ((null != m_itemsAndFiles) && (null != m_itemdataMgr))
            {
                List<long> rootIterIDs = m_itemsAndFiles.GetRootNodes();
                if (null != rootIterIDs)
                {
                    ItemRevision revision = null;
                    foreach (long iterID in rootIterIDs)
                    {
                        revision = m_itemdataMgr.GetItemRevisionByIterationID(iterID);
                        rootItems.Add(revision);
                    }
                }
            }
            return rootItems;
        }
        
        public List<ItemRevision> GetDirectParentItemRevisions(ItemRevision itemRevision)
        {
            List<ItemRevision> retParentItems = new List<ItemRevision>();

            // Looks one level up only: every BOM link whose child is this iteration contributes
            // its parent, so a parent linked twice is listed twice.
            List<ItemIterationDependency> itemLinks = m_itemsAndFiles.GetBOMLinks();
            List<ItemIterationDependency> links = new List<ItemIterationDependency>();
            foreach (ItemIterationDependency itemLink in itemLinks)
            {
                if (itemRevision.IterationID == itemLink.ChildItemIterationID)
                {
                    links.Add(itemLink);
                }
            }

            foreach (ItemIterationDependency dep in links)
            {
                
                retParentItems.Add(m_itemdataMgr.GetItemRevisionByIterationID(dep.ParentItemIterationID));
            }

            return retParentItems;
            
        }

        /// <summary>
        /// Get all children.
        /// </summary>
        private void GetChildren(long itemIteId, List<ItemIterationDependency> children)
        {
            // Depth-first walk where children serves as both the result and the visited set. A
            // link already present is skipped, which ends cycles: A->B->A adds both links, then
            // stops when A->B is met again. Links to a child ID of zero or less are kept but not
            // followed.
            List<ItemIterationDependency> itemLinks = m_itemsAndFiles.GetBOMLinks();
            foreach (ItemIterationDependency itemLink in itemLinks)
            {
                if (itemIteId == itemLink.ParentItemIterationID)
                {
                    if (!children.Contains(itemLink))
                    {
                        children.Add(itemLink);

                        if (itemLink.ChildItemIterationID > 0)
                        {
                            GetChildren(itemLink.ChildItemIterationID, children);
                        }
                    }
                }
            }                              
        }

        /// <summary>
        /// Gets all children item revision from the given item.
        /// </summary>
        public List<ItemRevision> GetChildrenItemRevisions(ItemRevision itemRev)
        {
            List<ItemRevision> revisions = new List<ItemRevision>();

            List<ItemIterationDependency> children = new List<ItemIterationDependency>();
            // The result is in depth-first discovery order. Deduplication is by link rather than
            // by child, so a child reached through two different parents is returned twice.
            GetChildren(itemRev.IterationID, children);

            foreach (ItemIterationDependency itemLinkRev in children)
            {
                revisions.Add(m_itemdataMgr.GetItemRevisionByIterationID(itemLinkRev.ChildItemIterationID));
            }
            return revisions;
        }

        public bool CompleteAssignItems()
        {
            bool isSucceed = true;

            List<ItemRevision> assignedItems = null;
            // A working copy, so replaced revisions can be dropped while m_allItemList stays
            // intact until the commit succeeds.
            List<ItemRevision> tempItemList = new List<ItemRevision>(m_allItemList);
            List<ItemRevision> replacedItems = new List<ItemRevision>();

            if (m_selectedDuplicates.Count > 0)
            {
                List<long> fromIds = new List<long>();
                List<long> targetIds = new List<long>();
                foreach (ItemRevision fromRev in m_selectedDuplicates.Keys)
                {
                    fromIds.Add(fromRev.IterationID);
                    targetIds.Add(m_selectedDuplicates[fromRev].IterationID);
                }

                // Returns the revisions that now own the reassigned components. If it returns
                // null, the replacement bookkeeping below is skipped, and assignedItems stays null
                // for the rest of the method.
                assignedItems = m_itemdataMgr.ReassignComponentToItem(fromIds, targetIds);
                if (null != assignedItems)
                {
                    List<ItemRevision> dupItems = new List<ItemRevision>();
                    // dupItems collects the keys that are not themselves a target of another pair.
                    // For example, with A->B and B->C, B is removed as soon as it is added because
                    // B is a value, leaving only A to be replaced.
                    foreach (ItemRevision itemRev in m_selectedDuplicates.Keys)
                    {
                        dupItems.Add(itemRev);

                        List<ItemRevision> tempItemItems = new List<ItemRevision>(dupItems.Count);
                        tempItemItems.AddRange(dupItems);
                        
                        foreach (ItemRevision itemRev2 in m_selectedDuplicates.Values)
                        {
                            if (tempItemItems.Contains(itemRev2))
                            {
                                dupItems.Remove(itemRev2);
                            }
                        }

                        // Roots are loaded on the first pass only. Later passes reuse and edit the
                        // same list.
                        if (0 == m_rootItemList.Count)
                        {
                            m_rootItemList = GetRootItemRevisions();
                        }

                        // Iterates over a snapshot because m_rootItemList is changed inside the
                        // loop.
                        List<ItemRevision> rootItems = new List<ItemRevision>(m_rootItemList.Count);
                        rootItems.AddRange(m_rootItemList);

                        foreach (ItemRevision item in rootItems)
                        {
                            // The first root sharing the duplicate's MasterID is swapped for its
                            // target, and the target goes to the end. For example, roots [R1,R2]
                            // with R1's master mapped to T become [R2,T].
                            if (itemRev.MasterID == item.MasterID)
                            {
                                m_rootItemList.Remove(item);
                                m_rootItemList.Add(m_selectedDuplicates[itemRev]);
                                m_isRootItemReplaced = true;
                                break;
                            }
                        }
                    }

                    // For each remaining duplicate, the first revision in m_allItemList with the
                    // same MasterID is marked for deletion and dropped from the working list.
                    foreach (ItemRevision rItemRevision in dupItems)
                    {
                        foreach (ItemRevision itemRevision in m_allItemList)
                        {
                            if (itemRevision.MasterID == rItemRevision.MasterID)
                            {
                                replacedItems.Add(itemRevision);
                                tempItemList.Remove(itemRevision);
                                break;
                            }
                        }
                    }
                }
            }

            // only need to update item records which were added or updated.
            List<ItemRevision> needUpdateItems = new List<ItemRevision>();
            foreach (ItemRevision itemRevision in tempItemList)
            {
                // Unlike the bitwise checks in GetNewItemRevisions, Equals needs Status to be
                // exactly Added or exactly Updated.
                if (itemRevision.Status.Equals(ItemRevision.RevisionStatus.Added) || itemRevision.Status.Equals(ItemRevision.RevisionStatus.Updated))
                {
                    needUpdateItems.Add(itemRevision);
                }
            }
            tempItemList = needUpdateItems;

            // Assigned revisions are saved even if their status is unchanged; Contains prevents
            // listing one twice.
            if (null != assignedItems)
            {
                foreach (ItemRevision itemRevision in assignedItems)
                {
                    if (!tempItemList.Contains(itemRevision))
                    {
                        tempItemList.Add(itemRevision);
                    }
                }
            }

            try
            {
                if (tempItemList.Count > 0)
                {
                    m_itemdataMgr.UpdateItems(tempItemList);
                }

                List<long> itemIterationIds = new List<long>();
                if (null != assignedItems)
                {
                    // Runs after UpdateItems inside the same try, so a failure in either step is
                    // reported through HandleException and the method returns false.
                    m_itemdataMgr.DeleteItemIterations(replacedItems);

                    // The same list instance as tempItemList, so assigned items already added
                    // above are not added again.
                    List<ItemRevision> tempAllItems = tempItemList;
                    foreach (ItemRevision itemRevision in assignedItems)
                    {
                        if (!tempAllItems.Contains(itemRevision))
                        {
                            tempAllItems.Add(itemRevision);
                        }
                        // The Equivalence property is then cleared for every assigned revision.
                        // ClearEquivalenceItemsProperties swallows its own errors, so this step
                        // cannot fail the commit.
                        itemIterationIds.Add(itemRevision.IterationID);
                    }
                    // From here AllItemList holds only the saved and assigned revisions; unchanged
                    // ones are no longer in it.
                    m_allItemList = tempAllItems;
                    ClearEquivalenceItemsProperties(itemIterationIds);
                }
                else
                {
                    m_allItemList = tempItemList;
                }

                // Update Explorer tree.
                if (m_promoteWizardMode == PromoteWizarMode.PROMOTE_MODE)
                {
                    List<File> uploadedFiles = new List<File>();
                    ExplorerSelectionSet promotedFileSet = m_promotedFileSet;
                    if (null == promotedFileSet)
                    {
                        // With no promoted file set the method returns true right away: the items
                        // are already saved, but no file is refreshed.
                        return isSucceed;
                    }

                    foreach (var part in promotedFileSet.Objects)
                    {
                        // Only FileExplorerObject entries contribute files; other selected objects
                        // are ignored.
                        FileExplorerObject file = part as FileExplorerObject;
                        if (null != file)
                        {
                            uploadedFiles.Add(file.File);
                        }
                    }

                    List<ItemFileLink> linkRevs = ItemsAndFiles.GetFileLinks();
                    if ((null != linkRevs) && (0 < linkRevs.Count))
                    {
                        List<long> fileIterIDs = new List<long>();
                        foreach (ItemFileLink linkRev in linkRevs)
                        {
                            fileIterIDs.Add(linkRev.FileIterationID);
                        }
                        List<FileVersion> fileVersions = null;
                        if ((null != fileIterIDs) && (0 < fileIterIDs.Count))
                        {
                            fileVersions = DocServices.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, fileIterIDs.ToArray());
                        }
                        else
                        {
                            fileVersions = new List<FileVersion>();
                        }

                        // Files linked to items are merged in. A file already listed is removed
                        // and re-added, which moves it to the end, so each file appears once as
                        // List.Contains judges equality.
                        foreach (FileVersion fileRevision in fileVersions)
                        {
                            if (!uploadedFiles.Contains(fileRevision.File))
                            {
                                uploadedFiles.Add(fileRevision.File);
                            }
                            else
                            {
                                uploadedFiles.Remove(fileRevision.File);
                                uploadedFiles.Add(fileRevision.File);
                            }
                        }
                    }

                    foreach (File file in uploadedFiles)
                    {
                        // Each file version's cached properties are cleared before the change list
                        // is told to update the file's explorer node.
                        ClearPropertyCache clearCacheRequest = new ClearPropertyCache(ConnectionManager.Instance.Connection, new List<IEntity> { file.FileVersion }, Connectivity.Request.Foundation.Shared.PropertyUtils.EClearType.All);
                        RequestRuntimeManager.Instance.RequestExecutor.Execute(clearCacheRequest);
                        m_context.ChangeList.OnUpdate(new FileExplorerObject(file), true);
                    }
                }
                else
                {
                    // Reports each revision in the new AllItemList by status bit: Added raises
                    // OnAddition, Updated raises OnUpdate, and a revision with both bits raises
                    // both.
                    foreach (ItemRevision itemRevision in m_allItemList)
                    {
                        ItemRevision.RevisionStatus status = ItemRevision.RevisionStatus.Added;
                        if ((status & itemRevision.Status) != 0)
                        {
                            m_context.ChangeList.OnAddition(new ItemRevisionExplorerObject(itemRevision), null);
                        }

                        status = ItemRevision.RevisionStatus.Updated;
                        if ((status & itemRevision.Status) != 0)
                        {
                            m_context.ChangeList.OnUpdate(new ItemRevisionExplorerObject(itemRevision), true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is reported under the operation code that matches the wizard mode, and
                // the method then returns false.
                if (m_promoteWizardMode == PromoteWizarMode.PROMOTE_MODE)
                {
                    ItemRestrictionUtility.HandleException(e, (long)ProductOperations.PromoteItem);
                }
                else
                {
                    ItemRestrictionUtility.HandleException(e, (long)ProductOperations.UpdateItem);
                }
                isSucceed = false;
            }

            return isSucceed;
        }


        public void GetChildrenIIDs(long itemParentIID, List<long> childrenIIDs)
        {
            // Fills childrenIIDs with all descendant iteration IDs. Unlike GetChildren, it
            // deduplicates by child ID, so each ID appears once and cycles end. IDs already in the
            // caller's list are neither added nor expanded, and IDs of zero or less are added but
            // not followed.
            List<ItemIterationDependency> links = m_itemsAndFiles.GetBOMLinks();
            foreach (ItemIterationDependency link in links)
            {
                if ((itemParentIID == link.ParentItemIterationID) && (!childrenIIDs.Contains(link.ChildItemIterationID)))
                {
                    childrenIIDs.Add(link.ChildItemIterationID);
                    if (link.ChildItemIterationID > 0)
                    {
                        GetChildrenIIDs(link.ChildItemIterationID, childrenIIDs);
                    }
                }
            }
        }

        public Dictionary<long, string> GetItemEquivalenceValues()
        {
            // Built only on the first call, from the distinct iteration IDs then in AllItemList.
            // Later changes to AllItemList, such as those made by CompleteAssignItems, are not
            // reflected.
            if (null == m_itemEquivVals)
            {
                m_itemEquivVals = new Dictionary<long, string>();
                List<long> itemIterIDs = new List<long>();
                if (null != m_allItemList)
                {
                    foreach (ItemRevision revision in m_allItemList)
                    {
                        if (!itemIterIDs.Contains(revision.IterationID))
                        {
                            itemIterIDs.Add(revision.IterationID);
                        }
                    }
                }

                List<string> properties = new List<string>();
                properties.Add("EquivalenceValue");

                List<PropertyItem> propertyItems = m_itemdataMgr.PropertyManager.GetPropertyItems(itemIterIDs, properties);
                if (null != propertyItems)
                {
                    foreach (PropertyItem propertyItem in propertyItems)
                    {
                        // Property items with a null value get no entry, so a missing key means no
                        // equivalence value was returned.
                        if (null != propertyItem.Value)
                        {
                            m_itemEquivVals.Add(propertyItem.ObjectID, propertyItem.Value.ToString());
                        }
                    }
                }
            }
            return m_itemEquivVals;
        }

        private void ClearEquivalenceItemsProperties(List<long> itemIterationIds)
        {
            // Uses the shared ItemDataMgr.Instance rather than m_itemdataMgr. Any exception is
            // discarded so that clearing never affects the outcome of CompleteAssignItems.
            try
            {
                List<string> propertyNames = new List<string>();
                propertyNames.Add("Equivalence");
                ItemDataMgr.Instance.PropertyManager.ClearItemsProeprties(itemIterationIds, propertyNames);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing; implementing IDisposable lets callers wrap the model in a using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
