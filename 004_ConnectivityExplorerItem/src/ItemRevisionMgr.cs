/*
 * Caches item revisions on the client in three dictionaries: every known iteration by IterationID,
 * the newest iteration per item by MasterID, and fetched revision histories by MasterID. Tip and
 * history lookups are served from these caches and fall back to ItemServices over the current
 * ConnectionManager connection. Iterations returned by the server pass through
 * AcquireItemRevisions into the iteration cache. UpdateTipItemRevisions and SyncTipItemRevisions
 * raise each tip to higher IterationIDs. Clear empties every cache, so later reads go back to the
 * server.
 */
using System.Collections.Generic;
using Connectivity.Services.Item;
using Connectivity.Application.VaultBase;

namespace Connectivity.Explorer.Item
{
    public class ItemRevisionMgr
    {
        private Dictionary<long, ItemRevision> m_itemRevisionList = new Dictionary<long, ItemRevision>();
        private Dictionary<long, ItemRevision> m_tipItemRevisionList = new Dictionary<long, ItemRevision>();
        private Dictionary<long, List<ItemRevision>> m_itemRevisionHistoryList = new Dictionary<long, List<ItemRevision>>();
        /// <summary>
        /// Set only by GetTipItemRevisionList after a full server fetch. The tip dictionary can
        /// already hold entries added through Add, so its count cannot stand in for this flag.
        /// </summary>
        private bool m_tipItemRevisionListLoaded = false;

        public ItemRevisionMgr() { }

        /// <summary>
        /// Resetting the flag makes the next GetTipItemRevisionList call fetch all tips again.
        /// </summary>
        internal void Clear()
        {
            m_itemRevisionList.Clear();
            m_tipItemRevisionList.Clear();
            m_itemRevisionHistoryList.Clear();
            m_tipItemRevisionListLoaded = false;
        }

        internal bool Exists(long itemIterationId)
        {
            return m_itemRevisionList.ContainsKey(itemIterationId);
        }

        /// <summary>
        /// With replace set, the old iteration and its master's tip and history are dropped first,
        /// so this revision becomes the tip even over a higher IterationID. For example, a cached
        /// tip 12 followed by Add of iteration 10 with replace leaves 10 as the tip. Without
        /// replace, an IterationID that is already cached is left untouched and the tip is not
        /// updated.
        /// </summary>
        internal void Add(ItemRevision itemRevision, bool replace)
        {
            if (replace)
            {
                Remove(itemRevision);
            }
            if (!m_itemRevisionList.ContainsKey(itemRevision.IterationID))
            {
                m_itemRevisionList.Add(itemRevision.IterationID, itemRevision);
                UpdateTipItemRevisions(itemRevision);
            }
        }

        internal void Add(List<ItemRevision> itemRevisionList, bool replace)
        {
            foreach (ItemRevision itemRevision in itemRevisionList)
            {
                Add(itemRevision, replace);
            }
        }

        internal void Remove(List<ItemRevision> itemRevisionList)
        {
            foreach (ItemRevision itemRevision in itemRevisionList)
            {
                Remove(itemRevision);
            }            
        }

        /// <summary>
        /// Removes one iteration but the whole history and tip of its master, so the next
        /// GetItemRevisionHistory or GetTipItemRevision call for that master goes to the server.
        /// </summary>
        internal void Remove(ItemRevision itemRevision)
        {
            m_itemRevisionList.Remove(itemRevision.IterationID);
            m_itemRevisionHistoryList.Remove(itemRevision.MasterID);
            m_tipItemRevisionList.Remove(itemRevision.MasterID);
        }

        internal ItemRevision Get(long itemIterationId)
        {
            ItemRevision itemRevision = null;
            m_itemRevisionList.TryGetValue(itemIterationId, out itemRevision);
            return itemRevision;
        }

        internal List<ItemRevision> GetTipItemRevisionList()
        {
            // Until the full tip list has been fetched, a request triggers one server fetch of all
            // tips, which also enter the iteration cache.
            if (!m_tipItemRevisionListLoaded)
            {   
                // List is empty, so go out and fetch the items
                List<ItemRevision> tipIterations
                    = AcquireItemRevisions(ItemServices.Instance.GetTipItemRevisions(ConnectionManager.Instance.Connection));              
                    
                // Then add them to our dictionary
                foreach (ItemRevision iteration in tipIterations)
                {
                    // Add the iteration to the dictionary
                    m_tipItemRevisionList[iteration.MasterID] = iteration;
                }
                // Set only after the loop, so a failed fetch leaves the flag clear and the next
                // call retries. The assignments above overwrite any cached tip for the master
                // without comparing IterationIDs.
                m_tipItemRevisionListLoaded = true;
            }

            // Return values from dictionary
            return new List<ItemRevision>(m_tipItemRevisionList.Values);
        }

        internal List<ItemRevision> GetAllItemRevisionList()
        {
            if (m_itemRevisionList != null)
            {
                return new List<ItemRevision>(m_itemRevisionList.Values);
            }
            else
            {
                return null;
            }  
        }

        /// <summary>
        /// Goes through Add without replace, so each revision also enters the iteration cache and
        /// becomes the tip only when it is newer; the loaded flag is left as it was.
        /// </summary>
        internal void SetTipItemRevisionList(List<ItemRevision> tipItemRevisionList)
        {
            Add (tipItemRevisionList, false);
        }

        internal ItemRevision GetTipItemRevision(long masterId)
        {
            ItemRevision itemRevision = null;
            if (m_tipItemRevisionList.ContainsKey(masterId))
            {
                itemRevision = m_tipItemRevisionList[masterId];
            }
            else
            {
                // A cache miss costs one server call. A null answer is not cached, so the server
                // is asked about that master again next time.
                itemRevision = ItemServices.Instance.GetTipItemRevision(ConnectionManager.Instance.Connection, masterId);
                if (itemRevision != null)
                {
                    Add(itemRevision, false);
                }
            }
            return itemRevision;                
        }

        internal void SyncTipItemRevisions()
        {
            // With no tips cached there is nothing to compare against, so the dictionary is left
            // empty.
            if (m_tipItemRevisionList.Count == 0)
            {
                return;
            }
            
            ItemRevision oldTipRev = null;
            // Each cached iteration with a higher IterationID than its master's tip takes that
            // tip's place, and masters with no tip get one. For example, a tip of 7 with cached
            // iterations 5 and 9 ends as 9.
            foreach (ItemRevision newTipRev in m_itemRevisionList.Values)
            {
                if (m_tipItemRevisionList.ContainsKey(newTipRev.MasterID))
                {                    
                    oldTipRev = m_tipItemRevisionList[newTipRev.MasterID];
                    if (oldTipRev.IterationID >= newTipRev.IterationID)
                    {
                        continue;
                    }
                    else
                    {
                        m_tipItemRevisionList.Remove(newTipRev.MasterID);
                    }
                }
                m_tipItemRevisionList.Add(newTipRev.MasterID, newTipRev);
            }            
        }

        internal List<ItemRevision> GetItemRevisionHistory(ItemRevision itemRevision)
        {
            return GetItemRevisionHistory(itemRevision, false);
        }

        internal List<ItemRevision> GetItemRevisionHistory(ItemRevision itemRevision, bool forceQueryServer)
        {
            List<ItemRevision> history = null;

            // Cached histories are reused unless forceQueryServer asks for a fresh server copy; a
            // fresh copy also enters the iteration cache.
            if (!m_itemRevisionHistoryList.ContainsKey(itemRevision.MasterID) || forceQueryServer)
            {
                // Query Server
                history = AcquireItemRevisions(ItemServices.Instance.GetItemRevisionHistory(ConnectionManager.Instance.Connection, itemRevision));

                if (m_itemRevisionHistoryList.ContainsKey(itemRevision.MasterID))
                {
                    m_itemRevisionHistoryList.Remove(itemRevision.MasterID);
                }

                // The caller's LinkInfo is copied onto the entry in the fetched history that has
                // the same IterationID.
                if (itemRevision.LinkInfo != null)
                {
                    foreach (Connectivity.Services.Item.ItemRevision rev in history)
                    {
                        if (rev.IterationID == itemRevision.IterationID)
                        {
                            //mimic the link on the given item rev
                            rev.LinkInfo = itemRevision.LinkInfo;
                        }
                    }
                }  

                m_itemRevisionHistoryList.Add(itemRevision.MasterID, history);  
            }
            // Returns a new list over the cached entries, so adding or removing items does not
            // alter the cache; the revision objects themselves are shared.
            return new List<ItemRevision>(m_itemRevisionHistoryList[itemRevision.MasterID]);
        }    

        internal List<ItemRevision> GetItemIterationHistory(ItemRevision itemRevision)
        {
            List<ItemRevision> history = new List<ItemRevision>();
            // Built only from cached iterations with the same MasterID, without a server call, in
            // dictionary enumeration order.
            foreach (ItemRevision currItem in m_itemRevisionList.Values)
            {
                if (itemRevision.MasterID == currItem.MasterID)
                {
                    history.Add(currItem);
                }
            }
            return history;
        }

        internal void SetItemRevisionHistory(ItemRevision itemRevision, List<ItemRevision> history)
        {
            Add(history, false);
            m_itemRevisionHistoryList.Remove(itemRevision.MasterID);
            // Stores the caller's list itself, so later changes to that list show up in the cache.
            m_itemRevisionHistoryList.Add(itemRevision.MasterID, history);
        }

        internal void UpdateTipItemRevisions(ItemRevision itemRevision)
        {
            if (m_tipItemRevisionList.ContainsKey(itemRevision.MasterID))
            {
                ItemRevision oldItemRev = m_tipItemRevisionList[itemRevision.MasterID];
                // Only a strictly greater IterationID replaces the tip: a tip with IterationID 5
                // gives way to 8, but not to 5 or 3.
                if (itemRevision.IterationID > oldItemRev.IterationID)
                {
                    m_tipItemRevisionList.Remove(itemRevision.MasterID);
                }
                else
                {
                    return;
                }
            }
            m_tipItemRevisionList.Add(itemRevision.MasterID, itemRevision);
        }

        internal void UpdateItemRevisionHistory(ItemRevision newItem)
        {
            if (m_itemRevisionHistoryList.ContainsKey(newItem.MasterID))
            {
                List<ItemRevision> iterationHistory = m_itemRevisionHistoryList[newItem.MasterID];
                if (iterationHistory.Count > 0)
                {
                    ItemRevision lastEntry = iterationHistory[iterationHistory.Count - 1];
                    // When the last entry has the same RevisionID, the new iteration replaces it;
                    // otherwise the new iteration is appended. Histories that are not cached are
                    // left alone.
                    if (newItem.RevisionID == lastEntry.RevisionID)
                    {
                        iterationHistory.Remove(lastEntry);
                    }
                }
                iterationHistory.Add(newItem);
            }
        }

        internal List<ItemRevision> AcquireItemRevisions(List<ItemRevision> itemRevisions)
        {
            foreach (ItemRevision item in itemRevisions)
            {
                // Overwrites entries with the same IterationID and leaves tips unchanged; the
                // input list is returned as it is.
                m_itemRevisionList[item.IterationID] = item;
            }
            return itemRevisions;
        }

        internal ItemRevision AcquireItemRevision(ItemRevision itemRevision)
        {
            // An already cached instance wins and is returned, so callers share one object per
            // IterationID.
            if (m_itemRevisionList.ContainsKey(itemRevision.IterationID))
            {
                return m_itemRevisionList[itemRevision.IterationID];
            }
            else
            {
                m_itemRevisionList.Add(itemRevision.IterationID, itemRevision);
                return itemRevision;
            }
        }

    }
}
