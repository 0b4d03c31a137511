/*
 * Keeps a most-recently-used list of item numbers, newest first, capped at a maximum count, and
 * serialized through XmlSerializer attributes. Instance lazily acquires one shared object from an
 * XML file in the user's preference folder through XmlPersister and caches it. A sign-out handler
 * clears the cached reference, so the next Instance call acquires it again. AddItemNumber puts new
 * or repeated numbers at the front, and the RecentlyUsedNameList members pass straight through to
 * AddItemNumber and the list.
 */
using System;
using System.Collections.Generic;
using Connectivity.Explorer.Framework;
using System.IO;
using System.Xml.Serialization;
using Connectivity.Common;
using Connectivity.Application.VaultBase;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Connectivity.Explorer.Item
{
    public class FrequentlyUsedItemNumbers : RecentlyUsedNameList
    {
        #region Singleton
        private static FrequentlyUsedItemNumbers m_instance;
        #endregion
        private List<string> m_itemNumbers = new List<string>();
        private int m_maxEntries = 10;

        /// <summary>
        /// Each constructed object subscribes to sign-out, and the handler removes itself when it
        /// runs.
        /// </summary>
        public FrequentlyUsedItemNumbers()
        {
            VaultExplorerAppBase.Instance.AppSignout += new EventHandler(Application_VaultSignout);
        }

        public static FrequentlyUsedItemNumbers Instance()
        {
            // Only the first call, or the first one after sign-out, builds the path and acquires
            // the object; later calls return the cached one.
            if (m_instance == null)
            {
                String strPrefloc = ExplorerApp.Application.GetPreferenceLocation(EPreferenceLocationType.ePR_ShellUser);

                strPrefloc = strPrefloc + "\\Objects";
                // The Objects subfolder is created if absent, so the file path built next is under
                // an existing directory.
                if (!Directory.Exists(strPrefloc))
                    Directory.CreateDirectory(strPrefloc);

                String strPrefFilePath = strPrefloc + "\\FrequentlyUsedItemNumbers.xml";

                // If Acquire returns anything that is not this type, the 'as' cast yields null and
                // m_instance stays null, so the next call tries again.
                m_instance = XmlPersister.Acquire(typeof(FrequentlyUsedItemNumbers), strPrefFilePath) as FrequentlyUsedItemNumbers;
            }

            return m_instance;
        }

        [XmlArray,
        XmlArrayItem("ItemNumber", typeof(string))]        
        public List<string> ItemNumbers
        {
            get
            {
                return m_itemNumbers;
            }

            // The list is trimmed against the current m_maxEntries; with a maximum of 10 and 14
            // loaded entries, RemoveRange(10, 4) drops the last four and keeps the first ten.
            set
            {
                m_itemNumbers = value;
                //In case there where more the the maximum nuber of entries
                //then clip at max;
                if (m_itemNumbers != null && m_itemNumbers.Count > m_maxEntries)
                {
                    m_itemNumbers.RemoveRange(m_maxEntries, m_itemNumbers.Count - m_maxEntries);
                }
            }
        }

        /// <summary>
        /// Changing the maximum does not trim the current list; trimming happens only in the
        /// ItemNumbers setter and when a number is added.
        /// </summary>
        [XmlAttribute]
        public int MaxNumberOfItemNumbers
        {
            get
            {
                return m_maxEntries;
            }
            set
            {
                m_maxEntries = value;
            }
        }

       
        
        public void AddItemNumber(string itemNumber)
        {
            // Null or empty numbers are ignored and leave the list unchanged.
            if (itemNumber == null || itemNumber.Equals(String.Empty))
                return;
            
            if (m_itemNumbers != null)
            {
                //Check to see if the item number already exists
                int index = m_itemNumbers.IndexOf(itemNumber);

                //if the item number does not exist then add it to the list.
                if (index == -1)
                {
                    // A new number goes to position 0; if that pushes the count past the maximum,
                    // the last entry is dropped, so 10 entries with a maximum of 10 become 11 and
                    // RemoveAt(10) restores 10.
                    m_itemNumbers.Insert(0, itemNumber);
                    if (m_itemNumbers.Count > m_maxEntries)
                        m_itemNumbers.RemoveAt(m_itemNumbers.Count - 1);
                }
                else
                {
                    //move to top
                    m_itemNumbers.Insert(0, itemNumber);
                    // For a number already at index 3, inserting at 0 shifts the old copy to index
                    // 4, hence index + 1; the count stays the same.
                    m_itemNumbers.RemoveAt(index + 1);
                }
            }
        }

        private void Application_VaultSignout(object sender, EventArgs e)
        {
            // With the cache cleared, the next Instance() call reads the file again.
            m_instance = null;
            VaultExplorerAppBase.Instance.AppSignout -= new EventHandler(Application_VaultSignout);
        }

        #region Interface RecentlyUsedNameList.

        void RecentlyUsedNameList.AddName(string recentlyusedName)
        {
            AddItemNumber(recentlyusedName);
        }

        /// <summary>
        /// ToArray returns a new array, so callers cannot change the list through it.
        /// </summary>
        string[] RecentlyUsedNameList.GetNames()
        {
            return ItemNumbers.ToArray();
        }
        #endregion
        
    }
}
