// Stand-in for the server core's Connectivity.Core.Services.RevisionService: revision schemes (table
// RevisionDefinition: up to three label sequences joined by a delimiter), the label sequences
// (RevisionSequence), and the scheme and revision label of each entity (EntityRevision, by master id).
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    /// <summary>The revision scheme and current revision label of one entity (by master id).</summary>
    public partial class EntityRevision
    {
        public long Id { get; set; }
        public long RevisionDefinitionId { get; set; }
        public string Label { get; set; }
    }

    public partial class RevisionService
    {
        static Table<RevisionDefinition> Definitions { get { return Store.Table<RevisionDefinition>(); } }
        static Table<RevisionSequence> Sequences { get { return Store.Table<RevisionSequence>(); } }
        internal static Table<EntityRevision> EntityRevisions { get { return Store.Table<EntityRevision>(); } }

        static RevisionDefinition FindDefinition(long id)
        {
            RevisionDefinition d = Definitions.Find(id);
            if (d == null)
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, id.ToString());
            return d;
        }

        static RevisionSequence FindSequence(long id)
        {
            RevisionSequence s = Sequences.Find(id);
            if (s == null)
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, id.ToString());
            return s;
        }

        static void CheckName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new EncodableException(AdminErrCodes.InvalidName, name ?? "");
        }

        static RevisionLabel Labels(string[] labels, int startIndex)
        {
            if (labels == null || labels.Length == 0 || labels.Any(string.IsNullOrEmpty) || startIndex < 0 || startIndex >= labels.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "labels");
            return new RevisionLabel { Labels = labels.ToList(), StartIndex = startIndex };
        }

        /// <summary>Secondary and tertiary sequences are optional (id 0); a given one must exist.</summary>
        static void CheckSequences(long primarySeqId, long secondarySeqId, long tertiarySeqId)
        {
            FindSequence(primarySeqId);
            if (secondarySeqId != 0) FindSequence(secondarySeqId);
            if (tertiarySeqId != 0) FindSequence(tertiarySeqId);
        }

        public RevisionSequence AddRevisionSequence(string name, string[] labels, int startIndex)
        {
            CheckName(name);
            RevisionLabel revLabels = Labels(labels, startIndex);
            return Sequences.Add(id => new RevisionSequence { ID = id, Name = name, DisplayName = name, Labels = revLabels });
        }

        public RevisionSequence UpdateRevisionSequence(long revSequenceId, string name, string[] labels, int startIndex)
        {
            FindSequence(revSequenceId);
            CheckName(name);
            RevisionLabel revLabels = Labels(labels, startIndex);
            Sequences.Update(revSequenceId, s => { s.Name = name; s.DisplayName = name; s.Labels = revLabels; });
            return Sequences.Find(revSequenceId);
        }

        /// <summary>Deletes sequences that no revision scheme uses.</summary>
        public void DeleteRevisionSequences(long[] revSeqIds)
        {
            foreach (long id in revSeqIds ?? new long[0])
            {
                FindSequence(id);
                if (Definitions.Where(d => d.PrimarySchemeID == id || d.SecondarySchemeID == id || d.TertiarySchemeID == id).Any())
                    throw new EncodableException(AdminErrCodes.BehaviorInUse, id.ToString());
            }
            foreach (long id in revSeqIds ?? new long[0])
                Sequences.Remove(id);
        }

        public RevisionDefinition AddRevisionDefinition(string name, string description, char delimiter, long primarySeqId, long secondarySeqId,
            long tertiarySeqId, string[] comments)
        {
            CheckName(name);
            CheckSequences(primarySeqId, secondarySeqId, tertiarySeqId);
            return Definitions.Add(id => new RevisionDefinition
            {
                Id = id, SystemName = name, DisplayName = name, Description = description, Delimiter = delimiter,
                PrimarySchemeID = primarySeqId, SecondarySchemeID = secondarySeqId, TertiarySchemeID = tertiarySeqId,
                Comments = comments ?? new string[0],
                EntityClassAssocs = EntityClasses.Supporting(EntityClasses.RevisionScheme)
                    .Select(c => new EntityClassAssocToBehaviorInstance(c, BehaviorAssignmentType.Assignable)).ToList()
            });
        }

        public RevisionDefinition UpdateRevisionDefinition(long revDefId, string name, string description, char delimiter, long primarySeqId,
            long secondarySeqId, long tertiarySeqId, string[] comments)
        {
            FindDefinition(revDefId);
            CheckName(name);
            CheckSequences(primarySeqId, secondarySeqId, tertiarySeqId);
            Definitions.Update(revDefId, d =>
            {
                d.SystemName = name;
                d.DisplayName = name;
                d.Description = description;
                d.Delimiter = delimiter;
                d.PrimarySchemeID = primarySeqId;
                d.SecondarySchemeID = secondarySeqId;
                d.TertiarySchemeID = tertiarySeqId;
                d.Comments = comments ?? new string[0];
            });
            return Definitions.Find(revDefId);
        }

        /// <summary>A scheme and its one sequence, made together.</summary>
        public RevisionConfiguration AddRevisionInfo(string defName, string defDescription, char delimiter, string seqName, string[] labels, int startIndex)
        {
            CheckName(defName);
            RevisionSequence sequence = AddRevisionSequence(seqName, labels, startIndex);
            RevisionDefinition definition = AddRevisionDefinition(defName, defDescription, delimiter, sequence.ID, 0, 0, null);
            return new RevisionConfiguration
            {
                Definitions = new List<RevisionDefinition> { definition },
                Sequences = new List<RevisionSequence> { sequence }
            };
        }

        public RevisionConfiguration GetAllRevisionDefinitionInfo()
        {
            return new RevisionConfiguration { Definitions = Definitions.All(), Sequences = Sequences.All() };
        }

        /// <summary>These schemes and the sequences they use.</summary>
        public RevisionConfiguration GetRevisionDefinitionInfoByIds(long[] revDefIds)
        {
            List<RevisionDefinition> definitions = (revDefIds ?? new long[0]).Select(FindDefinition).ToList();
            HashSet<long> sequenceIds = new HashSet<long>(definitions.SelectMany(d => new[] { d.PrimarySchemeID, d.SecondarySchemeID, d.TertiarySchemeID }).Where(i => i != 0));
            return new RevisionConfiguration { Definitions = definitions, Sequences = Sequences.Where(s => sequenceIds.Contains(s.ID)) };
        }

        /// <summary>The scheme of each entity; 0 where it has none.</summary>
        public long[] GetRevisionDefinitionIdsByMasterIds(long[] masterIds)
        {
            return (masterIds ?? new long[0]).Select(id => EntityRevisions.Find(id)?.RevisionDefinitionId ?? 0).ToArray();
        }

        /// <summary>For each entity, the revision labels it may move to under the given scheme (one per
        /// master, in order): the next primary label, then the next secondary and tertiary ones joined to the
        /// current primary. An entity without a revision starts at the primary sequence's start label.</summary>
        public string[][] GetNextRevisionNumbersByMasterIds(long[] masterIds, long[] revDefIds)
        {
            masterIds = masterIds ?? new long[0];
            if (revDefIds == null || revDefIds.Length != masterIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "revDefIds");
            string[][] result = new string[masterIds.Length][];
            for (int i = 0; i < masterIds.Length; i++)
            {
                RevisionDefinition d = FindDefinition(revDefIds[i]);
                EntityRevision current = EntityRevisions.Find(masterIds[i]);
                result[i] = NextLabels(d, current != null && current.RevisionDefinitionId == d.Id ? current.Label : null);
            }
            return result;
        }

        static string[] NextLabels(RevisionDefinition d, string currentLabel)
        {
            RevisionLabel primary = FindSequence(d.PrimarySchemeID).Labels;
            if (string.IsNullOrEmpty(currentLabel))
                return new[] { primary.Labels[primary.StartIndex] };
            string[] parts = currentLabel.Split(d.Delimiter);
            List<string> next = new List<string>();
            string nextPrimary = Next(primary, parts[0]);
            if (nextPrimary != null)
                next.Add(nextPrimary);
            long[] lower = { d.SecondarySchemeID, d.TertiarySchemeID };
            for (int level = 0; level < lower.Length && lower[level] != 0; level++)
            {
                RevisionLabel labels = FindSequence(lower[level]).Labels;
                string value = parts.Length > level + 1 ? Next(labels, parts[level + 1]) : labels.Labels[labels.StartIndex];
                if (value != null)
                    next.Add(string.Join(d.Delimiter.ToString(), parts.Take(level + 1).Concat(new[] { value })));
            }
            return next.ToArray();
        }

        static string Next(RevisionLabel labels, string current)
        {
            int index = labels.Labels.IndexOf(current);
            return index < 0 ? labels.Labels[labels.StartIndex] : index + 1 < labels.Labels.Count ? labels.Labels[index + 1] : null;
        }

        /// <summary>What stops a scheme from being deleted: entities that use it.</summary>
        public List<BehaviorDeleteRestriction> GetRevisionDefinitionDeleteRestrictionsById(long revDefId)
        {
            FindDefinition(revDefId);
            return EntityRevisions.Where(e => e.RevisionDefinitionId == revDefId).Any()
                ? new List<BehaviorDeleteRestriction> { new BehaviorDeleteRestriction(AdminErrCodes.BehaviorInUse, revDefId) }
                : new List<BehaviorDeleteRestriction>();
        }

        public void DeleteRevisionDefinition(long revDefId)
        {
            if (GetRevisionDefinitionDeleteRestrictionsById(revDefId).Count > 0)
                throw new EncodableException(AdminErrCodes.BehaviorInUse, revDefId.ToString());
            Definitions.Remove(revDefId);
        }
    }
}
