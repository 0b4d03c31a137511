// Stands in for the vault application add-in contract (Connectivity.Application.VaultBase): what the
// explorer calls on each add-in it loads.
using System;
using System.Collections;

namespace Connectivity.Application.VaultBase
{
    public interface IVaultApplicationBasePlugin
    {
        /// <summary>Hooks the add-in into the explorer (before the main window exists).</summary>
        void Initialize();
        /// <summary>The explorer object types the explorer registers for the add-in.</summary>
        ArrayList ExplorerObjectTypes { get; }
        /// <summary>The types of the add-in's pages of the administration dialog.</summary>
        ArrayList AdministrationTabs { get; }
        /// <summary>Every add-in is loaded.</summary>
        void LoadComplete();
        /// <summary>Unhooks the add-in (the explorer is closing or drops it).</summary>
        void Uninitialize();
    }
}
