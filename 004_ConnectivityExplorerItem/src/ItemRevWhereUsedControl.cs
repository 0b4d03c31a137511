using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraTreeList;

using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Common.Utils;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

using BOMType = Connectivity.Services.Item.BOMLinkAndRevisions.BOMType;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The where-used tab of an item: a tree whose root is the item and whose children are the items
    /// that use it in their bills of materials, level by level up, as of the selected BOM type and
    /// date; above it the counts of direct and all parents.
    /// </summary>
    public class ItemRevWhereUsedControl : UserControl, IExplorerControl
    {
        public const string SERVICE_NAME = "Item RevWhereUsed TreeList";

        private WhereUsedInfoControl m_whereUsedInfoControl;
        private TreeList m_whereUsedTreeList;
        private WhereUsedTreeDriver m_treeDriver;
        private ExplorerSelectionContainer m_selectionSet = new ExplorerSelectionContainer();
        private IExplorerDataModel m_explorerDataModel;
        private ItemRevisionExplorerObject m_itemRevision;
        private ItemRevisionExplorerObject m_latestItemRevision;
        private BOMType m_selectedType = BOMType.BOM_TYPE_TIP_REVISION;
        private DateTime m_selectedDate = DateTime.Now;
        private ComponentMode m_mode = ComponentMode.NotSet;
        private bool m_enableContextMenu = true;
        private bool m_active;

        public ItemRevWhereUsedControl()
        {
            m_whereUsedInfoControl = new WhereUsedInfoControl();
            m_whereUsedInfoControl.Dock = DockStyle.Top;
            m_whereUsedInfoControl.Height = 48;
            m_whereUsedTreeList = new TreeList();
            m_whereUsedTreeList.Dock = DockStyle.Fill;
            m_whereUsedTreeList.Name = "m_whereUsedTreeList";
            Controls.Add(m_whereUsedTreeList);
            Controls.Add(m_whereUsedInfoControl);
            m_treeDriver = new WhereUsedTreeDriver(m_whereUsedTreeList, SERVICE_NAME, m_mode);
            m_treeDriver.SelectionSet = m_selectionSet;
            m_treeDriver.EnableExplorerObjectMenus = m_enableContextMenu;
        }

        #region properties

        public ICustomizer Customizer
        {
            get { return m_treeDriver.Customizer; }
        }

        public CommandProviderSet DefaultProviderSet
        {
            get { return m_treeDriver.DefaultProviderSet; }
        }

        [Browsable(false)]
        public IExplorerDataModel ExplorerDataModel
        {
            get { return m_explorerDataModel; }
            set { m_explorerDataModel = value; }
        }

        public BOMType CurrentlySelectedType
        {
            get { return m_selectedType; }
            set { m_selectedType = value; }
        }

        public DateTime CurrentlySelectedDate
        {
            get { return m_selectedDate; }
            set { m_selectedDate = value; }
        }

        public ComponentMode Mode
        {
            get { return m_mode; }
            set
            {
                m_mode = value;
                m_treeDriver.Mode = value;
                m_treeDriver.UpdateDockedPropertiesGrid = (!DesignMode && m_mode == ComponentMode.PREVIEW_MODE);
            }
        }

        public bool EnableContextMenu
        {
            get { return m_enableContextMenu; }
            set
            {
                m_enableContextMenu = value;
                m_treeDriver.EnableExplorerObjectMenus = value;
            }
        }

        /// <summary>The item's latest revision: setting it shows where that revision is used.</summary>
        [Browsable(false)]
        public ItemRevisionExplorerObject LatestItemRevision
        {
            get { return m_latestItemRevision; }
            set
            {
                m_latestItemRevision = value;
                ItemRevision = value;
            }
        }

        /// <summary>The revision whose parents are shown (a revision picked on the slider).</summary>
        [Browsable(false)]
        public ItemRevisionExplorerObject ItemRevision
        {
            get { return m_itemRevision; }
            set
            {
                m_itemRevision = value;
                if (m_active)
                {
                    m_treeDriver.LockSelection();
                    Populate();
                    m_treeDriver.UnlockSelection();
                }
            }
        }

        #endregion

        /// <summary>
        /// Fills the tree: the item at the root, under each item the items whose BOM uses it. A new
        /// item is used nowhere, so only its root is shown.
        /// </summary>
        private void Populate()
        {
            m_treeDriver.ClearObjects();
            if (m_itemRevision == null)
            {
                m_whereUsedInfoControl.DirectParents = 0;
                m_whereUsedInfoControl.TotalParents = 0;
                return;
            }
            PropertyProvider provider = ExplorerApp.PropertyManager.GetProviderCopy(typeof(ItemRevisionExplorerObject));
            m_treeDriver.SetContext(provider, null, true);
            ItemRevision item = m_itemRevision.ItemRevision;
            List<ItemIterationDependency> links = new List<ItemIterationDependency>();
            Dictionary<long, ItemRevision> revisions = new Dictionary<long, ItemRevision>();
            if (m_mode != ComponentMode.NEW_MODE)
            {
                try
                {
                    BOMLinkAndRevisions whereUsed = ItemServices.Instance.GetItemBOMWhereUsed(
                        ConnectionManager.Instance.Connection, item.IterationID, m_selectedDate, m_selectedType);
                    links = whereUsed.GetItemIterationDependencies();
                    foreach (ItemRevision rev in whereUsed.GetItemRevisions())
                    {
                        revisions[rev.IterationID] = rev;
                    }
                }
                catch (Exception ex)
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
                }
            }

            string rootKey = m_treeDriver.AddObject(m_itemRevision, null, m_itemRevision.GetImage());
            HashSet<long> allParents = new HashSet<long>();
            AddParents(rootKey, item.IterationID, links, revisions, allParents, new HashSet<long> { item.IterationID });
            m_whereUsedInfoControl.DirectParents = links.FindAll(l => l.ChildItemIterationID == item.IterationID).Count;
            m_whereUsedInfoControl.TotalParents = allParents.Count;
            m_treeDriver.Apply();
            m_whereUsedTreeList.ExpandAll();
        }

        private void AddParents(string key, long childIterationId, List<ItemIterationDependency> links,
            Dictionary<long, ItemRevision> revisions, HashSet<long> allParents, HashSet<long> path)
        {
            foreach (ItemIterationDependency link in links)
            {
                ItemRevision parent;
                if (link.ChildItemIterationID != childIterationId
                    || !revisions.TryGetValue(link.ParentItemIterationID, out parent)
                    || path.Contains(parent.IterationID))
                {
                    continue;
                }
                allParents.Add(parent.MasterID);
                ItemRevisionExplorerObject parentObject = new ItemRevisionExplorerObject(parent);
                string parentKey = m_treeDriver.AddObject(parentObject, key, parentObject.GetImage());
                path.Add(parent.IterationID);
                AddParents(parentKey, parent.IterationID, links, revisions, allParents, path);
                path.Remove(parent.IterationID);
            }
        }

        #region IExplorerControl

        public Control Control
        {
            get { return this; }
        }

        public ExplorerSelectionSet SelectionSet
        {
            get { return m_selectionSet; }
        }

        public ISelectionProvider SelectionProvider
        {
            get { return m_selectionSet; }
        }

        public CommandProviderSet CommandProviders
        {
            get { return m_treeDriver.DefaultProviderSet; }
        }

        public void SetSelection(IExplorerObject selection, SetSelectionCallback callback)
        {
            m_treeDriver.SetFocus(selection);
            if (callback != null)
            {
                callback(m_treeDriver.GetFocusedObject() != null);
            }
        }

        public void Activate(IExplorerObject activatedObject)
        {
            m_active = true;
            m_itemRevision = activatedObject as ItemRevisionExplorerObject;
        }

        public void Deactivate()
        {
            m_active = false;
            m_treeDriver.ClearObjects();
            m_selectionSet.Clear();
        }

        void IExplorerControl.Refresh()
        {
            using (new ControlCursorChanger(Cursors.WaitCursor, this))
            {
                Populate();
            }
        }

        #endregion
    }
}
