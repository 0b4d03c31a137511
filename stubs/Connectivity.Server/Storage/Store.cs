// Stand-in for the server core's database: the store of the stand-in server. Every kind of entity is a
// Table<T> of in-memory objects with ids, persisted as <kind>.json in the data folder. The data folder is
// named by the host program's config (appSettings "DataFolder"), so that every program that loads the
// server core (the web host, the bulk-copy tool) sees the same knowledge vault. An empty folder is an
// empty knowledge vault with an administrator account (Seed.cs).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace Connectivity.Server.Storage
{
    public static partial class Store
    {
        static readonly object sync = new object();
        static string dataFolder;
        static readonly Dictionary<string, object> tables = new Dictionary<string, object>();

        /// <summary>The data folder: set by the host, else appSettings "DataFolder" (relative to the
        /// program's folder), else "data" beside the program.</summary>
        public static string DataFolder
        {
            get
            {
                lock (sync)
                {
                    if (dataFolder == null)
                    {
                        string configured = ConfigurationManager.AppSettings["DataFolder"];
                        dataFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                            string.IsNullOrEmpty(configured) ? "data" : configured));
                        seeding = true;
                    }
                }
                if (seeding)
                    SeedOnce();
                return dataFolder;
            }
        }

        static bool seeding;

        static void SeedOnce()
        {
            lock (sync)
            {
                if (!seeding) return;
                seeding = false;
            }
            Accounts.Seed();
        }

        /// <summary>Points the store at a data folder (created when missing) and drops what was loaded.</summary>
        public static void Open(string folder)
        {
            lock (sync)
            {
                dataFolder = Path.GetFullPath(folder);
                Directory.CreateDirectory(dataFolder);
                tables.Clear();
                seeding = true;
            }
            SeedOnce();
        }

        /// <summary>The table of one entity kind, named after the type unless a name is given.</summary>
        public static Table<T> Table<T>(string name = null) where T : class
        {
            name = name ?? typeof(T).Name;
            lock (sync)
            {
                object table;
                if (!tables.TryGetValue(name, out table))
                {
                    table = new Table<T>(name);
                    tables[name] = table;
                }
                return (Table<T>)table;
            }
        }

        /// <summary>Forgets every loaded table; each is read again from the data folder on next use.</summary>
        public static void Reload()
        {
            lock (sync)
                tables.Clear();
        }
    }
}
