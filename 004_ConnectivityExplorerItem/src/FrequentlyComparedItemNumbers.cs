/*
 * Keeps a most-recent-first list of item numbers used for comparison, capped at
 * MaxNumberOfItemNumbers (10 unless the persisted attribute sets another value). The list is
 * exposed through the RecentlyUsedNameList interface. A single cached instance is loaded by
 * XmlPersister from FrequentlyComparedItemNumbers.xml in the Objects subfolder of the user-data
 * preference folder. ItemNumbers and the cap attribute are the serialized state. Signing out drops
 * the cached instance, so the next Instance call loads it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Connectivity.Common;
using Connectivity.Application.VaultBase;

namespace Connectivity.Explorer.Item
{
    public class FrequentlyComparedItemNumbers : Explorer.Framework.RecentlyUsedNameList
    {
        #region Member Variables

        /// <summary>
        /// Cached singleton; set back to null on sign-out.
        /// </summary>
        private static FrequentlyComparedItemNumbers m_instance;
        private List<string> m_itemNumbers = new List<string>();
        private int m_maxEntries = 10;

        #endregion

        #region Constructors

        public FrequentlyComparedItemNumbers()
        {
            // Each constructed instance subscribes to sign-out, and the handler unsubscribes, so
            // it runs once per instance.
            VaultExplorerAppBase.Instance.AppSignout += new EventHandler(Application_VaultSignout);
        }

        #endregion

        public static FrequentlyComparedItemNumbers Instance()
        {
            if (m_instance == null)
            {
                string dir = Explorer.Framework.ExplorerApp.Application.GetPreferenceLocation(Explorer.Framework.EPreferenceLocationType.USERDATA);
                dir += "\\Objects";
                // The Objects folder is created when it is missing, so the file path built below
                // has an existing parent directory.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                string filePath = dir + "\\FrequentlyComparedItemNumbers.xml";
                m_instance = XmlPersister.Acquire(typeof(FrequentlyComparedItemNumbers), filePath) as FrequentlyComparedItemNumbers;
            }
            return m_instance;
        }

        public void AddItemNumber(string itemNumber)
        {
            if (itemNumber == null || itemNumber.Equals(string.Empty))
                return;
            
            if (m_itemNumbers != null)
            {
                int index = m_itemNumbers.IndexOf(itemNumber);
                // A number that is already present is left where it is rather than moved to the
                // front. Example: with 10 entries and a cap of 10, a new number goes to index 0,
                // the count reaches 11, and the last (oldest) entry is dropped.
                if (index == -1)
                {
                    m_itemNumbers.Insert(0, itemNumber);
                    if (m_itemNumbers.Count > m_maxEntries)
                    {
                        m_itemNumbers.RemoveAt(m_itemNumbers.Count - 1);
                    }
                }
            }
        }

        #region Public Properties

        [XmlArrayItem("ItemNumber", typeof(string))]
        [XmlArray]
        public List<string> ItemNumbers
        {
            get { return m_itemNumbers; }
            set 
            { 
                m_itemNumbers = value;
                // Trims an assigned list to the current cap. Example: 13 entries with a cap of 10
                // call RemoveRange(10, 3), keeping the first 10 (newest) entries. A null list is
                // stored as is, and AddItemNumber then ignores additions.
                if (m_itemNumbers != null && m_itemNumbers.Count > m_maxEntries)
                {
                    m_itemNumbers.RemoveRange(m_maxEntries, m_itemNumbers.Count - m_maxEntries);
                }
            }
        }

        [XmlAttribute]
        public int MaxNumberOfItemNumbers
        {
            get { return m_maxEntries; }
            set { m_maxEntries = value; }
        }

        #endregion

        #region Private Functions

        private void Application_VaultSignout(object sender, EventArgs e)
        {
            m_instance = null;
            VaultExplorerAppBase.Instance.AppSignout -= new EventHandler(Application_VaultSignout);
        }

        #endregion

        #region RecentlyUsedNameList Members

        void Explorer.Framework.RecentlyUsedNameList.AddName(string recentlycomparedName)
        {
            AddItemNumber(recentlycomparedName);
        }

        string[] Explorer.Framework.RecentlyUsedNameList.GetNames()
        {
            // Returns the entries as an array, newest first.
            return ItemNumbers.ToArray();
        }

        #endregion
    }
}
