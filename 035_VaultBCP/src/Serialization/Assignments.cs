/*
 * Groups category assignments under string ids, where each id maps to its own list of category and
 * assignment-type pairs. An id must be registered, through the constructor or AddAssignment,
 * before categories are added to it or read from it, because both go through the dictionary
 * indexer and throw KeyNotFoundException for unknown ids. AllCategoryAssignments flattens every
 * list into one sequence.
 */
using System.Collections.Generic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;

namespace VaultBCP.Serialization
{
    public class Assignments
    {
        /// <summary>
        /// Keys are compared case-sensitively, and AssignmentClasses and AllCategoryAssignments
        /// follow the dictionary's enumeration order.
        /// </summary>
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<CategoryAssignment>> m_assignments =
            new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<CategoryAssignment>>();
     
        public Assignments()
        {
        }

        public Assignments(IEnumerable<string> ecBaseIds) : this()
        {
            foreach (string ecBaseId in ecBaseIds)
            {
                AddAssignment(ecBaseId);
            }
        }

        public ICollection<string> AssignmentClasses
        {
            get { return m_assignments.Keys; }
        }

        public ICollection<CategoryAssignment> GetAssignmentCategories(string ecBaseId)
        {
            // Returns the stored list itself, so anything a caller adds through the result shows
            // up in this object.
            return m_assignments[ecBaseId];
        }

        public void AddAssignment(string ecBaseId)
        {
            // Registering an id twice is ignored, which keeps categories already added under it.
            if (false == m_assignments.ContainsKey(ecBaseId))
            {
                m_assignments.Add(ecBaseId, new System.Collections.Generic.List<CategoryAssignment>());
            }
        }

        public void AddAssignmentCategory(string ecBaseId, Category category, BehaviorAssignmentType assn)
        {
            // Duplicates are not checked, so adding the same category twice stores two entries.
            m_assignments[ecBaseId].Add(new CategoryAssignment(category, assn));
        }

        public IEnumerable<CategoryAssignment> AllCategoryAssignments
        {
            get
            {
                foreach (List<CategoryAssignment> entries in m_assignments.Values)
                    foreach (CategoryAssignment entry in entries)
                        yield return entry;
            }
        }
        /// <summary>
        /// Read-only pair that is set once in the constructor.
        /// </summary>
        public class CategoryAssignment
        {
            public readonly Category Category;
            public readonly BehaviorAssignmentType AssignmentType;
            public CategoryAssignment(Category cat, BehaviorAssignmentType assign)
            {
                Category = cat;
                AssignmentType = assign;
            }
        }

    }
}
