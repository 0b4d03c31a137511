/*
 * Holds named slider values and a collection that keeps every item in insertion order alongside a
 * second list of the items flagged as track items. Add, Remove and Insert read each item's
 * IsTrackItem flag at the moment of the call to decide whether the track list changes too, while
 * enumeration and the indexer work on the full list only. TrackItems does not read the stored
 * track list; it filters the full list by the flags as they stand when it is read. Clear empties
 * both lists.
 */
using System;
using System.Collections.Generic;

namespace Connectivity.Explorer.Item
{
    public class GeneralSliderItem
    {
        private object m_value;
        private string m_displayName = string.Empty;
        /// <summary>
        /// Defaults to true, so the one-argument constructor creates a track item.
        /// </summary>
        private bool m_addtoTrack = true;

        public GeneralSliderItem(string displayName)
        {
            m_displayName = displayName;
        }

        public GeneralSliderItem(string displayName, bool addtoTrack)
        {
            m_displayName = displayName;
            m_addtoTrack = addtoTrack;
        }

        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public bool IsTrackItem
        {
            get { return m_addtoTrack; }
            set { m_addtoTrack = value; }
        }

        public string DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        /// <summary>
        /// Anything that formats the item as text shows its display name rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return m_displayName;
        }
    }

    public class GeneralSliderItemCollection : IEnumerable<GeneralSliderItem>
    {
        /// <summary>
        /// Holds every item; its order defines the indexes used by the indexer, RemoveAt and
        /// Insert.
        /// </summary>
        List<GeneralSliderItem> m_allItems = new List<GeneralSliderItem>();
        /// <summary>
        /// Holds only the items whose flag was set when they were added or inserted.
        /// </summary>
        List<GeneralSliderItem> m_trackItems = new List<GeneralSliderItem>();

        #region IEnumerable<T> Members

        public IEnumerator<GeneralSliderItem> GetEnumerator()
        {
            return m_allItems.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_allItems.GetEnumerator();
        }

        #endregion

        #region IList<T> Members

        /// <summary>
        /// Example: adding A (track) then B (not track) gives all items [A, B] and track items [A].
        /// </summary>
        public void Add(GeneralSliderItem item)
        {
            if (item.IsTrackItem)
            {
                m_trackItems.Add(item);
            }

            m_allItems.Add(item);
        }

        public void AddRange(GeneralSliderItem[] items)
        {
            foreach (GeneralSliderItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// The flag is read now, not at add time; List.Remove drops the first reference-equal match
        /// and does nothing if the item is absent.
        /// </summary>
        public void Remove(GeneralSliderItem item)
        {
            if (item.IsTrackItem)
            {
                m_trackItems.Remove(item);
            }

            m_allItems.Remove(item);
        }

        /// <summary>
        /// The index refers to the full list; the work is handed to Remove so the track list is
        /// updated by the same flag rule.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= m_allItems.Count)
            {
                throw new IndexOutOfRangeException();
            }

            GeneralSliderItem item = m_allItems[index];
            this.Remove(item);
        }

        /// <summary>
        /// Both indexes must name existing positions, from 0 to Count - 1, so with three items an
        /// index of 3 throws; trackIndex is checked before the flag, so it must be in range even
        /// when the item is not a track item.
        /// </summary>
        public void Insert(int index, int trackIndex, GeneralSliderItem item)
        {
            if (index < 0 || index >= m_allItems.Count)
            {
                throw new IndexOutOfRangeException();
            }

            if (trackIndex < 0 || trackIndex >= m_trackItems.Count)
            {
                throw new IndexOutOfRangeException();
            }

            if (item.IsTrackItem)
            {
                m_trackItems.Insert(trackIndex, item);
            }
            m_allItems.Insert(index, item);
        }

        /// <summary>
        /// Get and set work on the full list only; setting a slot does not touch the track list.
        /// </summary>
        public GeneralSliderItem this[int index]
        {
            get
            {
                if (index < 0 || index >= m_allItems.Count)
                {
                    throw new IndexOutOfRangeException();
                }

                return m_allItems[index];
            }

            set
            {
                if (index < 0 || index  >= m_allItems.Count)
                {
                    throw new IndexOutOfRangeException();
                }

                m_allItems[index] = value;
            }
        }

        #endregion

        #region ICollection<T> Members

        public void Clear()
        {
            m_allItems.Clear();
            m_trackItems.Clear();
        }

        #endregion

        /// <summary>
        /// Each read builds a new list in full-list order, so changing the returned list does not
        /// change the collection.
        /// </summary>
        public List<GeneralSliderItem> TrackItems
        {
            get
            {
                List<GeneralSliderItem> trackItems = new List<GeneralSliderItem>();
                foreach (GeneralSliderItem item in m_allItems)
                {
                    if (item.IsTrackItem)
                    {
                        trackItems.Add(item);
                    }
                }
                return trackItems;
            }
        }
    }
}
