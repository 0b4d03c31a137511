// Stand-in for the server core's database: one table of the store (see Store.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Connectivity.Server.Storage
{
    /// <summary>
    /// Rows of one kind by id. Ids count up from 1 per table. Every change is written at once to
    /// &lt;data folder&gt;/&lt;name&gt;.json; a file changed by another program is read again on next use.
    /// </summary>
    public partial class Table<T> where T : class
    {
        class Content
        {
            public long NextId = 1;
            public SortedDictionary<long, T> Rows = new SortedDictionary<long, T>();
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ContractResolver = new WritablePropertiesResolver()
        };

        readonly string name;
        Content content;
        DateTime loadedStamp;

        public Table(string name) { this.name = name; }

        string FilePath { get { return Path.Combine(Store.DataFolder, name + ".json"); } }

        Content Data
        {
            get
            {
                string path = FilePath;
                DateTime stamp = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                if (content == null || stamp != loadedStamp)
                {
                    content = stamp == DateTime.MinValue ? new Content()
                        : JsonConvert.DeserializeObject<Content>(File.ReadAllText(path), settings);
                    loadedStamp = stamp;
                }
                return content;
            }
        }

        void Save()
        {
            Directory.CreateDirectory(Store.DataFolder);
            string path = FilePath, temp = path + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(content, settings));
            if (File.Exists(path)) File.Delete(path);
            File.Move(temp, path);
            loadedStamp = File.GetLastWriteTimeUtc(path);
        }

        /// <summary>True once anything was ever stored in this table (its file exists).</summary>
        public bool Exists { get { lock (this) return File.Exists(FilePath); } }

        /// <summary>Adds the row made for the next id and returns it.</summary>
        public T Add(Func<long, T> create)
        {
            lock (this)
            {
                Content c = Data;
                long id = Store.EntityTables.Contains(name) ? Store.NextEntityId() : c.NextId++;
                T row = create(id);
                c.Rows[id] = row;
                Save();
                return row;
            }
        }

        /// <summary>The row with this id, or null.</summary>
        public T Find(long id)
        {
            lock (this)
            {
                T row;
                return Data.Rows.TryGetValue(id, out row) ? row : null;
            }
        }

        /// <summary>Every row, in id order.</summary>
        public List<T> All()
        {
            lock (this) return Data.Rows.Values.ToList();
        }

        public List<T> Where(Func<T, bool> match)
        {
            lock (this) return Data.Rows.Values.Where(match).ToList();
        }

        /// <summary>Applies a change to the row with this id and stores it; false when there is none.</summary>
        public bool Update(long id, Action<T> change)
        {
            lock (this)
            {
                T row;
                if (!Data.Rows.TryGetValue(id, out row)) return false;
                change(row);
                Save();
                return true;
            }
        }

        /// <summary>Replaces the row with this id (or adds it under that id).</summary>
        public void Put(long id, T row)
        {
            lock (this)
            {
                Content c = Data;
                c.Rows[id] = row;
                if (c.NextId <= id) c.NextId = id + 1;
                if (Store.EntityTables.Contains(name)) Store.SeeEntityId(id);
                Save();
            }
        }

        public bool Remove(long id)
        {
            lock (this)
            {
                if (!Data.Rows.Remove(id)) return false;
                Save();
                return true;
            }
        }
    }
}
