// Stand-in for the server's entity ids: in the server every entity (folder, file master, file version, custom
// entity) takes its id from one sequence, so that an id names one entity whatever its kind (035's package ids
// "_<id>", LinkService.GetLinksByTargetEntityIds). The store's entity tables therefore take their ids from one
// counter kept in the data folder (table "EntityId") rather than each counting from 1.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Connectivity.Server.Storage
{
    public static partial class Store
    {
        /// <summary>The tables whose rows are entities.</summary>
        public static readonly HashSet<string> EntityTables = new HashSet<string> { "Folder", "FileMaster", "File", "CustomEntity" };

        static readonly object entitySync = new object();

        /// <summary>The next entity id. A data folder without the counter starts it above every id the entity
        /// tables hold, so that the entities made before it keep their ids.</summary>
        public static long NextEntityId()
        {
            lock (entitySync)
            {
                long next = PeekEntityId();
                Table<string>("EntityId").Put(1, (next + 1).ToString());
                return next;
            }
        }

        /// <summary>Keeps the counter above an id that an entity table was given by Put.</summary>
        public static void SeeEntityId(long id)
        {
            lock (entitySync)
            {
                if (PeekEntityId() <= id)
                    Table<string>("EntityId").Put(1, (id + 1).ToString());
            }
        }

        static long PeekEntityId()
        {
            string stored = Table<string>("EntityId").Find(1);
            return stored != null ? long.Parse(stored) : EntityTables.Max(t => NextIdOf(t));
        }

        static long NextIdOf(string table)
        {
            string path = Path.Combine(DataFolder, table + ".json");
            JToken next = File.Exists(path) ? JObject.Parse(File.ReadAllText(path))["NextId"] : null;
            return next == null ? 1 : (long)next;
        }
    }
}
