/*
 * Groups references by owning entity id, with each key holding a collection of references of type
 * T. Resolution asks the shared PackageReferenceManager to fill in ChildEntityClass and
 * ChildEntityId. Callers add collections, then resolve them with ResolveAllReferences or
 * DequeueResolved. Afterwards they can list the package ids still unresolved, or drop unresolved
 * references with RemoveUnresolvedFileReferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VaultBCP.Serialization
{
    public class ReferenceDictionary<T> where T: PackageReference
    {
        private PackageReferenceManager _manager;
        /// <summary>
        /// The int is widened to the long entity-id key; it is not a position. An absent key throws
        /// KeyNotFoundException.
        /// </summary>
        public ICollection<T> this[int i] { get { return _references[i]; } }
        private Dictionary<long, ICollection<T>> _references = new Dictionary<long, ICollection<T>>();

        public ReferenceDictionary(PackageReferenceManager mgr)
        {
            _manager = mgr;
        }

        public int Count
        {
            get
            {
                return _references.Count;
            }
        }

        /// <summary>
        /// Replaces any collection already stored for the same entity id instead of merging with
        /// it.
        /// </summary>
        public void Add(long entityId, ICollection<T> refs)
        {
            _references[entityId] = refs;
        }

        public IEnumerable<KeyValuePair<long, ICollection<T>>> All()
        {
            return _references;
        }

        /// <summary>
        /// Swaps in a new dictionary. Given entity 1 with refs whose ids are {5, null} and entity 2
        /// with {null}, entity 1 keeps one ref and entity 2 is dropped entirely.
        /// </summary>
        public void RemoveUnresolvedFileReferences()
        {
            var newRefs = new Dictionary<long, ICollection<T>>();
            foreach(var pair in _references)
            {
                var cleaned = RemoveUnresolvedFileReferences(pair.Value);
                if (cleaned.Count > 0)
                {
                    newRefs.Add(pair.Key, cleaned);
                }
            }
            _references = newRefs;
        }

        /// <summary>
        /// Attempts resolution on every reference without removing anything, so resolved and
        /// unresolved entries both remain.
        /// </summary>
        public void ResolveAllReferences()
        {
            foreach (var pair in _references)
            {
                ResolveAllReferences(pair.Value);
            }
        }

        /// <summary>
        /// This is an iterator: nothing is resolved or removed until the caller enumerates it. Keys
        /// are removed only after the loop finishes, since removing during enumeration would throw.
        /// A caller that stops enumerating early leaves the yielded entries in place.
        /// </summary>
        public IEnumerable<KeyValuePair<long, ICollection<T>>> DequeueResolved()
        {
            var resolved = new List<long>();
            foreach(var pair in _references)
            {
                if (ResolveAllReferences(pair.Value))
                {
                    resolved.Add(pair.Key);
                    yield return pair;
                }
            }
            foreach(var key in resolved)
            {
                _references.Remove(key);
            }
        }

        /// <summary>
        /// Yields (ChildPackageId, owning entity id) pairs for references without an entity id.
        /// Distinct compares tuples by value, so the same id under two entities gives two pairs.
        /// </summary>
        public IEnumerable<Tuple<string, long>> GetUnresolvedIdentitiesWithParentIDs()
        {
            return (from e in _references.SelectMany(coll => coll.Value, (coll, assoc) => new { coll, assoc })
                   where !e.assoc.ChildEntityId.HasValue
                   select Tuple.Create(e.assoc.ChildPackageId, e.coll.Key)).Distinct();
        }
        /// <summary>
        /// Flattens every collection into one sequence, applying no check on ChildEntityId.
        /// </summary>
        public IEnumerable<T> GetUnresolvedPackageRefs()
        {

            return (from coll  in _references.SelectMany(coll => coll.Value, (coll, assoc) =>  assoc )
                    select coll );

        }
        /// <summary>
        /// Unlike the method above, the owner is dropped, so an id unresolved under several
        /// entities appears once.
        /// </summary>
        public IEnumerable<string> GetUnresolvedIdentities()
        {
            return (from e in _references.SelectMany(coll => coll.Value, (coll, assoc) => new { coll, assoc })
                    where !e.assoc.ChildEntityId.HasValue
                    select (e.assoc.ChildPackageId)).Distinct();
        }

        /// <summary>
        /// Builds a new list and leaves the input collection untouched.
        /// </summary>
        public static ICollection<T> RemoveUnresolvedFileReferences(ICollection<T> refs)
        {
            var refsToReturn = new List<T>();
            foreach(var refer in refs)
            {
                if (refer.ChildEntityId.HasValue)
                {
                    refsToReturn.Add(refer);
                }
            }
            return refsToReturn;
        }

        /// <summary>
        /// References that already have an id skip the manager call. The loop continues after a
        /// failure so every reference gets a try. For example, refs {resolved, unknown, known}
        /// return false, yet the third ref is still filled in.
        /// </summary>
        private bool ResolveAllReferences(ICollection<T> refs)
        {
            bool allResolved = true;
            foreach(var refer in refs)
            {
                if (!refer.ChildEntityId.HasValue &&
                    !_manager.ResolveReference(refer))
                {
                    allResolved = false;
                }
            }
            return allResolved;
        }
    }
}
