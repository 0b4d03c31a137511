/*
 * Wraps existing package associations in records that also carry a parent package id. makeBad
 * copies the fields of each association and tags every copy with the same packageId, so a group of
 * associations can be stored apart, for example in the manager's BadAssociations dictionary.
 */
using System;
using System.Collections.Generic;

namespace VaultBCP.Serialization
{
    public class MissingParentPackageAssociation : PackageAssociation
    {
        public string ParentPackageId;

        /// <summary>
        /// Copies the base fields one by one. A field of PackageAssociation that is not listed here
        /// keeps its default value on the copy.
        /// </summary>
        private MissingParentPackageAssociation(PackageAssociation pa, string parentPackageId)
        {
            this.ChildEntityClass = pa.ChildEntityClass;
            this.ChildEntityId = pa.ChildEntityId;
            this.ChildPackageId = pa.ChildPackageId;
            this.NeedsResolution = pa.NeedsResolution;
            this.RefId = pa.RefId;
            this.Source = pa.Source;
            this.Type = pa.Type;
            this.ParentPackageId = parentPackageId;
        }

        /// <summary>
        /// Returns one wrapper per input association, in the order the collection enumerates them.
        /// An empty collection gives an empty list.
        /// </summary>
        public static List<MissingParentPackageAssociation> makeBad(ICollection<PackageAssociation> pas, String packageId)
        {
            List<MissingParentPackageAssociation> bad = new List<MissingParentPackageAssociation>();
            foreach(PackageAssociation pa in pas)
            {
                bad.Add(new MissingParentPackageAssociation(pa, packageId));
            }
            return bad;
        }
    }
}
