// Part of the stand-in desktop client shell: loads an add-in assembly as the client does — its
// command file (<assembly>.Commands.xml beside it) into the command configuration, then its entry:
// the static Factory.Initialize of the add-in when it has one (it creates the add-in's
// IVaultApplicationBasePlugin, initializes it and registers its object types; Factory.Uninitialize
// undoes it), else the IVaultApplicationBasePlugin itself, initialized here and its object types
// registered. LoadComplete once the shell is up; the administration pages are asked of the plugin type.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;

namespace ExplorerHost
{
    public class AddinLoader
    {
        readonly ArrayList m_registered = new ArrayList();

        public AddinLoader(string assemblyPath)
        {
            AssemblyPath = Path.GetFullPath(assemblyPath);
        }

        public string AssemblyPath { get; private set; }
        public Assembly Assembly { get; private set; }
        /// <summary>The add-in's static entry (Factory with Initialize/Uninitialize), or null.</summary>
        public Type Factory { get; private set; }
        /// <summary>The plugin this loader created (none when the factory keeps its own).</summary>
        public IVaultApplicationBasePlugin Plugin { get; private set; }
        Type m_pluginType;
        bool m_loaded;

        /// <summary>The add-in's administration pages (types of controls).</summary>
        public ArrayList AdministrationTabs
        {
            get
            {
                IVaultApplicationBasePlugin plugin = Plugin ?? (m_pluginType == null ? null : (IVaultApplicationBasePlugin)Activator.CreateInstance(m_pluginType));
                return plugin == null ? new ArrayList() : plugin.AdministrationTabs ?? new ArrayList();
            }
        }

        /// <summary>Reads the add-in's commands and starts it through its entry.</summary>
        public void Load()
        {
            Assembly = Assembly.LoadFrom(AssemblyPath);
            string commands = Path.Combine(Path.GetDirectoryName(AssemblyPath), Assembly.GetName().Name + ".Commands.xml");
            if (File.Exists(commands))
                ExplorerApp.Application.CommandConfiguration.Load(commands, Assembly, typeof(ExplorerCommand).Assembly);
            m_pluginType = Assembly.GetExportedTypes()
                .FirstOrDefault(t => typeof(IVaultApplicationBasePlugin).IsAssignableFrom(t) && !t.IsAbstract);
            Factory = Assembly.GetExportedTypes().FirstOrDefault(t => t.Name == "Factory"
                && t.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null) != null
                && t.GetMethod("Uninitialize", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null) != null);
            if (Factory != null)
                Factory.GetMethod("Initialize", Type.EmptyTypes).Invoke(null, null);
            else if (m_pluginType != null)
            {
                Plugin = (IVaultApplicationBasePlugin)Activator.CreateInstance(m_pluginType);
                Plugin.Initialize();
                foreach (object type in Plugin.ExplorerObjectTypes ?? new ArrayList())
                {
                    IExplorerObjectType objectType = type as IExplorerObjectType;
                    if (objectType == null)
                        continue;
                    ExplorerApp.Application.ExplorerTypeManager.Register(objectType);
                    m_registered.Add(objectType);
                }
            }
            else
                throw new InvalidOperationException(AssemblyPath + " holds no vault application add-in.");
            m_loaded = true;
        }

        /// <summary>Tells the add-in's plugin the shell is up (a factory keeps its plugin to itself, and is told nothing).</summary>
        public void LoadComplete()
        {
            if (Plugin != null)
                Plugin.LoadComplete();
        }

        /// <summary>Stops the add-in through its entry; the explorer forgets the object types registered for it here.</summary>
        public void Unload()
        {
            if (!m_loaded)
                return;
            m_loaded = false;
            if (Factory != null)
            {
                Factory.GetMethod("Uninitialize", Type.EmptyTypes).Invoke(null, null);
                return;
            }
            Plugin.Uninitialize();
            foreach (IExplorerObjectType type in m_registered)
                ExplorerApp.Application.ExplorerTypeManager.Unregister(type);
            m_registered.Clear();
            Plugin = null;
        }
    }
}
