/*
 * Puts a single leaf node for the item master into the explorer tree. It reports no children, no
 * contained object and no drop handler, cannot be dragged, and shows the 16-pixel closed-project
 * image. Its parent is the vault that is active at the moment of the call. Shortcuts can point to
 * it, and all instances compare equal, so any two of them stand for the same node.
 */
using System.Collections;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Currency = Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Item
{
    public class ItemMaster : IExplorerTreenode, IDragDropExplorerObject, IExplorerObject, IExplorerShortcut
    {
        public ItemMaster() {}
        #region IExplorerObject Members

        // name to store
        public string Name
        {
            get { return "ItemMaster"; }
        }

        // display name in the tree
        public string DisplayName
        {
            get { return Resource.IDS_ITEM_MASTER; }
        }

        // get contained objects
        public bool HasChildren
        {
            get { return false; }
        }

        public bool SortChildren
        {
            get { return true; }
        }

        // F1 Help context
        public string HelpContext
        {
            get { return "Item Master"; }
        }

        public void RefreshState()
        {
        }

        public object ContainedObject
        {
            get { return null; }
        }

        public IExplorerTreenode GetParent()
        {
            // The parent is looked up on every call rather than stored, so the node follows
            // whichever vault is active when asked.
            return VaultExplorerAppBase.Instance.ActiveVault;
        }

        /// <summary>
        /// Delegates to GetChildren, so the hierarchy is null just as the child list is, which
        /// matches HasChildren returning false.
        /// </summary>
        public ArrayList GetChildHierarchy()
        {
            return GetChildren();
        }

        public ArrayList GetChildren()
        {
            return null;
        }

        public ArrayList GetContainedObjects()
        {
            return null;
        }

        #endregion

        #region IDragDropExplorerObject Members

        // drag-and-drop operation
        public bool DragSource
        {
            get { return false; }
        }

        public IExplorerDropHandler DropHandler
        {
            get { return null; }
        }

        #endregion

        #region IImage Members

        // get image
        public Currency.ImageInfo GetImage()
        {
            return FrameworkImages.GetImageInfo(FrameworkImages.ImageIds16.ProjectClosed);
        }

        #endregion

        #region IExplorerShortcut Members

        public bool CanCreateShortcut(IExplorerTreenode source, IExplorerObject explorerObject)
        {
            // Accepts only ItemMaster targets; the as-cast in CreateShortcut depends on this,
            // since it gives the node back only for that type.
            return (explorerObject is ItemMaster) ? true : false;
        }

        public Framework.ShortcutMgr.Shortcut CreateShortcut(
            IExplorerTreenode source, IExplorerObject explorerObject)
        {
            return new Framework.ShortcutMgr.Shortcut(explorerObject as ItemMaster, null);
        }

        #endregion        
        #region Misc Object methods
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType() != GetType()) return false;
            // Every ItemMaster is equal to every other: the type check passes, and GetHashCode
            // returns the type's hash for all instances, so the two hashes always match.
            return obj.GetHashCode() == GetHashCode();
        }

        public override int GetHashCode()
        {
            return (GetType()).GetHashCode();
        }

        #endregion
        #region Accessors

        public override string ToString()
        {
            // Gives the stored name, not the localized display name.
            return Name;
        }
        #endregion //Accessors
    
    }
}
