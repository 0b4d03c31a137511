// Stands in for the explorer framework's shortcuts (Connectivity.Explorer.Framework.ShortcutMgr):
// a saved place in the explorer (a tree node plus a selected object) that can be gone back to.
using System;
using System.Collections.Generic;

namespace Connectivity.Explorer.Framework.ShortcutMgr
{
    public class Shortcut
    {
        public Shortcut() { }

        public Shortcut(IExplorerTreenode navigation, IExplorerObject view)
        {
            NavigationContext = navigation == null ? null : new LocationContext(navigation);
            ViewContext = view == null ? null : new LocationContext(view);
        }

        public LocationContext NavigationContext { get; set; }
        public LocationContext ViewContext { get; set; }

        /// <summary>Goes to the shortcut's place in the explorer window; false when it cannot be reached.</summary>
        public bool Select(object owner)
        {
            ExplorerForm form = ExplorerApp.Application.ExplorerForm;
            if (form == null || NavigationContext == null)
                return false;
            IExplorerObject location = NavigationContext.GetExplorerObject(true);
            IExplorerObject selection = ViewContext == null ? null : ViewContext.GetExplorerObject(true);
            if (location == null || (ViewContext != null && selection == null))
                return false;
            return form.Navigate(location, selection);
        }
    }

    /// <summary>The user's saved shortcuts.</summary>
    public class ShortcutManager
    {
        public readonly List<Shortcut> Shortcuts = new List<Shortcut>();

        public void AddShortcutNode(Shortcut shortcut)
        {
            Shortcuts.Add(shortcut);
        }
    }
}

namespace Connectivity.Explorer.Framework
{
    /// <summary>An object that can be kept as a shortcut.</summary>
    public interface IExplorerShortcut
    {
        bool CanCreateShortcut(IExplorerTreenode source, IExplorerObject explorerObject);
        ShortcutMgr.Shortcut CreateShortcut(IExplorerTreenode source, IExplorerObject explorerObject);
    }

    /// <summary>Makes some cells of a grid clickable (a link to another object).</summary>
    public interface IHotCellHandler
    {
        string GetHotCellToolTip(IExplorerObject explorerObject, Connectivity.Request.Foundation.Currency.PropertyDefinition propDef, object currentValue, string currentToolTip);
        bool IsHotCell(IExplorerObject row, Connectivity.Request.Foundation.Currency.PropertyDefinition propDef, object currentValue);
        void OnHotCellClicked(IExplorerObject row, Connectivity.Request.Foundation.Currency.PropertyDefinition propDef, object currentValue);
    }
}
