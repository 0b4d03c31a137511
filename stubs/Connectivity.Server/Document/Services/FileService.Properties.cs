// Stand-in for the server core's Connectivity.Document.Services.FileService: the property values of file
// versions (table "FileProperty", by iteration id) and property-condition matching, on which the search
// services and the file index (Core/Operations) run.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Services
{
    /// <summary>The property values of one file version, by property definition id.</summary>
    public partial class FileProperties
    {
        public long Id { get; set; }
        public Dictionary<long, string> Values { get; set; } = new Dictionary<long, string>();
    }

    public partial class FileService
    {
        internal static Table<FileProperties> Properties { get { return Store.Table<FileProperties>("FileProperty"); } }

        public static Dictionary<long, string> PropertiesOf(long iterationId)
        {
            FileProperties p = Properties.Find(iterationId);
            return p == null ? new Dictionary<long, string>() : p.Values;
        }

        internal static void SetProperties(long iterationId, IDictionary<long, string> values)
        {
            FileProperties p = Properties.Find(iterationId) ?? new FileProperties { Id = iterationId };
            foreach (KeyValuePair<long, string> v in values) p.Values[v.Key] = v.Value;
            Properties.Put(iterationId, p);
        }

        public static string PropertyName(long propertyDefId) { return "P" + propertyDefId; }

        /// <summary>Every file version that has content, with its master's state.</summary>
        public static IEnumerable<FileIteration> AllIndexable()
        {
            return Documents.Files.All().Where(f => f.ResourceId > 0).Select(Documents.Compose);
        }

        public static long MasterOf(long iterationId) { return Documents.GetFile(iterationId).MasterId; }

        /// <summary>The property values of the masters' latest versions (a checked-out file's as edited since).</summary>
        public ArrayList GetEditedPropertiesByMasterIds(long[] fileMasterIds)
        {
            ArrayList result = new ArrayList();
            foreach (long masterId in fileMasterIds ?? new long[0])
                foreach (KeyValuePair<long, string> v in PropertiesOf(Documents.GetMaster(masterId).TipIterationId).OrderBy(v => v.Key))
                {
                    PropertyDefinition d = Store.Table<PropertyDefinition>().Find(v.Key);
                    if (d != null)
                        result.Add(new PropertyInstance(masterId, v.Key, v.Value, d.DataType));
                }
            return result;
        }

        /// <summary>Whether a version meets the conditions (PropertyService.Meets on its name and property values).</summary>
        public static bool MeetsConditions(File file, SearchCondition[] conditions)
        {
            return PropertyService.Meets(file.FileName, PropertiesOf(file.IterationId), conditions);
        }
    }
}
