// Part of the stand-in desktop client shell: loads an add-in assembly as the client does — its
// command file (<assembly>.Commands.xml beside it) into the command configuration, then its
// IVaultApplicationBasePlugin: Initialize, the object types it hands out registered with the
// explorer, LoadComplete once the shell is up, Uninitialize when it is dropped.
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
        public IVaultApplicationBasePlugin Plugin { get; private set; }

        /// <summary>The add-in's administration pages (types of controls).</summary>
        public ArrayList AdministrationTabs { get { return Plugin == null ? new ArrayList() : Plugin.AdministrationTabs ?? new ArrayList(); } }

        /// <summary>Reads the add-in's commands, creates its plugin, initializes it and registers its object types.</summary>
        public void Load()
        {
            Assembly = Assembly.LoadFrom(AssemblyPath);
            string commands = Path.Combine(Path.GetDirectoryName(AssemblyPath), Assembly.GetName().Name + ".Commands.xml");
            if (File.Exists(commands))
                ExplorerApp.Application.CommandConfiguration.Load(commands, Assembly, typeof(ExplorerCommand).Assembly);
            Type pluginType = Assembly.GetExportedTypes()
                .FirstOrDefault(t => typeof(IVaultApplicationBasePlugin).IsAssignableFrom(t) && !t.IsAbstract);
            if (pluginType == null)
                throw new InvalidOperationException(AssemblyPath + " holds no vault application add-in.");
            Plugin = (IVaultApplicationBasePlugin)Activator.CreateInstance(pluginType);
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

        public void LoadComplete()
        {
            if (Plugin != null)
                Plugin.LoadComplete();
        }

        /// <summary>Uninitializes the add-in; the explorer forgets the object types it registered for it.</summary>
        public void Unload()
        {
            if (Plugin == null)
                return;
            Plugin.Uninitialize();
            foreach (IExplorerObjectType type in m_registered)
                ExplorerApp.Application.ExplorerTypeManager.Unregister(type);
            m_registered.Clear();
            Plugin = null;
        }
    }
}
