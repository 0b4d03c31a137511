// Stands in for the client service layer's BOM classes (Connectivity.Services.Item): the links
// between item iterations (parent, child, quantity, order) and the revisions a BOM reaches.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Connectivity.Services.Item
{
    /// <summary>A BOM link: a child item iteration used by a parent iteration.</summary>
    public class ItemIterationDependency
    {
        public ItemIterationDependency() { }

        public ItemIterationDependency(long parentIterationId, long childIterationId, string detailId, double usage, int bomOrder, bool isStatic)
        {
            ParentItemIterationID = parentIterationId;
            ChildItemIterationID = childIterationId;
            DetailId = detailId;
            Usage = usage;
            BOMOrder = bomOrder;
            IsStatic = isStatic;
        }

        public long Id { get; set; }
        public long ParentItemIterationID { get; set; }
        public long ChildItemIterationID { get; set; }
        public double Usage { get; set; }
        public int BOMOrder { get; set; }
        public bool IsStatic { get; set; }
        public long RefDesIterationID { get; set; }
        public string DetailId { get; set; }

        public ItemIterationDependency Clone() { return (ItemIterationDependency)MemberwiseClone(); }
    }

    /// <summary>The links of a BOM and the item revisions they reach.</summary>
    public class BOMLinkAndRevisions
    {
        public enum BOMType
        {
            None = 0, Default = 1, PRIMARY = 1, BOMTypePrimary = 1, Latest = 2, BOM_TYPE_TIP_REVISION = 2,
            Released = 3, BOM_TYPE_EFFECTIVE_REVISION = 3, EBOM = Released, PBOM = Latest, History = 4, All = 5, AllBoms = 5, ENGINEERING = 6
        }

        [Flags]
        public enum BOMViewEditOptions
        {
            NONE = 0, Default = 0, IterationsOnly = 1, SHOW_ITERATIONS = 1, BOMViewEditOption_Released = 2,
            BOMViewEditOption_ConfigSpec = 4, CONFIGURED = 4, BOMViewEditOption_Latest = 8, IncludeAllItemRevisions = 16,
            ReturnBOMFragmentsOnEdits = 32, BypassEdits = 64, SingleLevel = 128, SINGLE_LEVEL = SingleLevel, RefDesComplete = 256,
            SHOW_REFDES = 512, SHOW_FULL_NUMBERING_DUPLICATES = 1024, LATEST_ITERATIONS = BOMViewEditOption_Latest,
            LOCKED_AND_LATEST_ITERATIONS = 2048 | BOMViewEditOption_Latest
        }

        readonly List<ItemIterationDependency> m_links = new List<ItemIterationDependency>();
        readonly List<ItemRevision> m_revisions = new List<ItemRevision>();

        public BOMLinkAndRevisions() { }

        public BOMLinkAndRevisions(IEnumerable<ItemIterationDependency> links, IEnumerable<ItemRevision> revisions)
        {
            m_links.AddRange(links);
            m_revisions.AddRange(revisions);
        }

        public int Count { get { return m_links.Count; } }

        public void Add(ItemIterationDependency link) { m_links.Add(link); }
        public void Add(ItemRevision revision) { m_revisions.Add(revision); }

        public List<ItemIterationDependency> GetItemIterationDependencies() { return new List<ItemIterationDependency>(m_links); }
        public List<ItemRevision> GetItemRevisions() { return new List<ItemRevision>(m_revisions); }

        /// <summary>Adds the links under a parent iteration to the list, every level down (each parent's in BOM order).</summary>
        public void GetAllChildLinks(long parentIterationId, List<ItemIterationDependency> links)
        {
            foreach (ItemIterationDependency link in GetAllChildLinks(parentIterationId))
                if (!links.Contains(link))
                {
                    links.Add(link);
                    GetAllChildLinks(link.ChildItemIterationID, links);
                }
        }

        /// <summary>Adds the links that use a child iteration to the list, every level up.</summary>
        public void GetAllParentLinks(long childIterationId, List<ItemIterationDependency> links)
        {
            foreach (ItemIterationDependency link in GetAllParentLinks(childIterationId))
                if (!links.Contains(link))
                {
                    links.Add(link);
                    GetAllParentLinks(link.ParentItemIterationID, links);
                }
        }

        /// <summary>
        /// The rows of the BOM as occurrences: each link with the path of master ids from the root
        /// down to its child ("root/child/...").
        /// </summary>
        public List<BOMOccurrence> GetOccurrences()
        {
            List<BOMOccurrence> occurrences = new List<BOMOccurrence>();
            if (m_revisions.Count == 0)
                return occurrences;
            Dictionary<long, ItemRevision> byIteration = m_revisions.GroupBy(r => r.IterationID).ToDictionary(g => g.Key, g => g.First());
            AddOccurrences(m_revisions[0].IterationID, string.Empty, byIteration, occurrences, new HashSet<long>());
            return occurrences;
        }

        void AddOccurrences(long parentIterationId, string path, Dictionary<long, ItemRevision> byIteration, List<BOMOccurrence> occurrences, HashSet<long> onPath)
        {
            if (!onPath.Add(parentIterationId))
                return;
            foreach (ItemIterationDependency link in GetAllChildLinks(parentIterationId))
            {
                ItemRevision child;
                if (!byIteration.TryGetValue(link.ChildItemIterationID, out child))
                    continue;
                string childPath = path.Length == 0 ? child.MasterID.ToString() : path + "/" + child.MasterID;
                occurrences.Add(new BOMOccurrence { Id = link.Id, MasterId = child.MasterID, Path = childPath, DetailId = link.DetailId });
                AddOccurrences(child.IterationID, childPath, byIteration, occurrences, onPath);
            }
            onPath.Remove(parentIterationId);
        }

        /// <summary>The links under a parent iteration, in BOM order.</summary>
        public List<ItemIterationDependency> GetAllChildLinks(long parentIterationId)
        {
            return m_links.Where(l => l.ParentItemIterationID == parentIterationId).OrderBy(l => l.BOMOrder).ToList();
        }

        /// <summary>The links that use a child iteration.</summary>
        public List<ItemIterationDependency> GetAllParentLinks(long childIterationId)
        {
            return m_links.Where(l => l.ChildItemIterationID == childIterationId).ToList();
        }
    }
}
