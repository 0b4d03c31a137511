/*
 * Maps package ids to entity ids, with one map per entity class key (ecBaseId). It also owns three
 * ReferenceDictionary instances that call back into it to resolve references. AddIdentity must
 * register an id before ResolveReference can fill it in. A reference whose id is not yet known
 * stays unresolved and can be retried later. Because AddIdentity rejects an id that any class map
 * already holds, a package id lives in at most one class map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VaultBCP.Serialization
{
    public class PackageReferenceManager
    {
        public ReferenceDictionary<PackageReference> Links;
        public ReferenceDictionary<PackageAssociation> Associations;
        /// <summary>
        /// These are associations regrouped under a parent package id, as built by
        /// MissingParentPackageAssociation.makeBad.
        /// </summary>
        public ReferenceDictionary<MissingParentPackageAssociation> BadAssociations; 

        /// <summary>
        /// Keyed by ecBaseId. Entries are created lazily by _identities and never removed.
        /// </summary>
        Dictionary<string, IdentityDictionary> _ecIdentityDictionaries = new Dictionary<string, IdentityDictionary>();

        public PackageReferenceManager()
        {
            Links = new ReferenceDictionary<PackageReference>(this);
            Associations = new ReferenceDictionary<PackageAssociation>(this);
            BadAssociations = new ReferenceDictionary<MissingParentPackageAssociation>(this);
        }

        /// <summary>
        /// The duplicate check spans all class maps, not just the one for ecBaseId. A repeated id
        /// therefore only logs a warning, and the first mapping is kept.
        /// </summary>
        public void AddIdentity(string packageId, long entityId, string ecBaseId, Context ctx)
        {
            if (Exists(packageId))
            {
                ctx.addToOutputBuffer(String.Format("WARNING: package id '{0}' has been incorrectly defined multiple times. Only the first definition will be used...", packageId));
            }
            else
            {
                _identities(ecBaseId).Add(packageId, entityId);
            }
        }

        /// <summary>
        /// Makes a linear scan over every class map, so the cost grows with the number of entity
        /// classes.
        /// </summary>
        internal bool Exists(string packageId)
        {
            foreach (var pair in _ecIdentityDictionaries)
            {
                if (pair.Value.Resolve(packageId).HasValue)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// For an ecBaseId that has never been seen, this creates an empty map as a side effect and
        /// returns a Root element with no pairs.
        /// </summary>
        public string XMLRepresentation(string ecBaseId)
        {
            return _identities(ecBaseId).XMLRepresentation();
        }

        /// <summary>
        /// On success, it records both the class key where the id was found and the entity id. On
        /// failure, it returns false and leaves the reference unchanged.
        /// </summary>
        internal bool ResolveReference(PackageReference reference)
        {
            foreach (var pair in _ecIdentityDictionaries)
            {
                var result = pair.Value.Resolve(reference.ChildPackageId);
                if (result.HasValue)
                {
                    // The class comes from the map key, so the reference learns which entity class
                    // the child belongs to.
                    reference.ChildEntityClass = pair.Key;
                    reference.ChildEntityId = result;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get-or-create, so callers never see a missing class map.
        /// </summary>
        IdentityDictionary _identities(string ecBaseId)
        {
            if (!_ecIdentityDictionaries.ContainsKey(ecBaseId))
            {
                _ecIdentityDictionaries.Add(ecBaseId, new IdentityDictionary());
            }
            return _ecIdentityDictionaries[ecBaseId];
        }

        class IdentityDictionary
        {
            Dictionary<string, long> _dictionary = new Dictionary<string, long>();

            public long? Resolve(string packageId)
            {
                if (!_dictionary.ContainsKey(packageId))
                {
                    return null;
                }
                else
                {
                    return _dictionary[packageId];
                }
            }

            public void Add(string packageId, long entityId)
            {
                // The indexer would overwrite an existing entry, but AddIdentity blocks duplicates
                // before this is reached.
                _dictionary[packageId] = entityId;
            }

            public string XMLRepresentation()
            {
                // For a map {"p1": 5}, this yields <Root><pair key="p1" value="5" /></Root> on a
                // single line, because DisableFormatting suppresses indentation.
                var root = new XElement("Root",
                    from kvp in _dictionary
                    select new XElement("pair",
                        new XAttribute("key", kvp.Key), new XAttribute("value", kvp.Value)));
                return root.ToString(SaveOptions.DisableFormatting);
            }
        }
    }
}
