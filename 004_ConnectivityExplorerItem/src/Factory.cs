/*
 * Static entry point that lazily creates one VaultApplicationPlugin, initializes it, and registers
 * each IExplorerObjectType it reports with the explorer application's type manager. Uninitialize
 * passes shutdown to that same plugin.
 */
using System.Collections;

namespace Connectivity.Explorer.Item
{
    public class Factory
    {
        #region Members

        static VaultApplicationPlugin m_itemVaultPlugin;

        #endregion

        #region Public Functions

        public static void Initialize()
        {
            if (m_itemVaultPlugin == null)
            {
                m_itemVaultPlugin = new VaultApplicationPlugin();
            }

            // Runs on every call, so calling Initialize twice initializes the same plugin again
            // and hands its types to Register again.
            m_itemVaultPlugin.Initialize();

            ArrayList ExplorerObjectTypes = m_itemVaultPlugin.ExplorerObjectTypes;

            if (ExplorerObjectTypes != null)
            {
                for (int index = 0; index < ExplorerObjectTypes.Count; index++)
                {
                    // Entries that are not IExplorerObjectType become null here and are skipped.
                    Framework.IExplorerObjectType type = ExplorerObjectTypes[index] as Framework.IExplorerObjectType;
                    
                    if (type != null)
                    {
                        Framework.ExplorerApp.Application.ExplorerTypeManager.Register(type);
                    }
                }
            }
        }

        public static void Uninitialize()
        {
            // Does nothing if Initialize never ran. The instance is kept afterwards, so a later
            // Initialize reuses it.
            if (m_itemVaultPlugin == null)
            {
                return;
            }
            m_itemVaultPlugin.Uninitialize();
        }
        #endregion
    }
}
