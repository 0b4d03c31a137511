// Stand-in for the server core's Connectivity.Document.Services.FileService: the property values of file
// versions (table "FileProperty", by iteration id) and property-condition matching, on which the search
// services and the file index (Core/Operations) run.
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

        /// <summary>A version meets the conditions when every Must condition holds, no MustNot one does, and
        /// (if there are May conditions) one of them holds. A single-property condition looks at that
        /// property's value; an all-properties one at the file name and every value.</summary>
        public static bool MeetsConditions(File file, SearchCondition[] conditions)
        {
            if (conditions == null || conditions.Length == 0) return true;
            Dictionary<long, string> values = PropertiesOf(file.IterationId);
            bool anyMay = false, mayHolds = false;
            foreach (SearchCondition c in conditions.Where(c => c != null))
            {
                bool holds = c.PropertySearchType == PropertySearchType.AllProperties
                    ? new[] { file.FileName }.Concat(values.Values).Any(c.Matches)
                    : c.Matches(values.ContainsKey(c.PropertyDefinitionId) ? values[c.PropertyDefinitionId] : null);
                if (c.SearchRule == SearchRuleType.Must && !holds) return false;
                if (c.SearchRule == SearchRuleType.MustNot && holds) return false;
                if (c.SearchRule == SearchRuleType.May) { anyMay = true; mayHolds |= holds; }
            }
            return !anyMay || mayHolds;
        }
    }
}
