// Stands in for more of the request layer's data classes (Connectivity.Request.Foundation.Currency):
// access control lists and revision schemes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Connectivity.Request.Foundation.Currency
{
    public enum AccessPermission { Read, ReadWrite, None }

    /// <summary>An access control entry: a user or group and what it may do.</summary>
    public class Ace
    {
        public Ace(long userGroupId, string userGroupName, AccessPermission permission)
        {
            UserGroupId = userGroupId;
            UserGroupName = userGroupName;
            Permission = permission;
        }

        public long UserGroupId { get; private set; }
        public string UserGroupName { get; private set; }
        public AccessPermission Permission { get; set; }

        public static List<Ace> GetDeepCopyFromAceList(List<Ace> aces)
        {
            return aces == null ? null : aces.Select(a => new Ace(a.UserGroupId, a.UserGroupName, a.Permission)).ToList();
        }

        /// <summary>Whether two lists grant the same (in any order).</summary>
        public static bool CompareTwoAceList(List<Ace> a, List<Ace> b)
        {
            if (a == null || b == null)
                return a == b;
            return a.Count == b.Count && a.All(x => b.Any(y => y.UserGroupId == x.UserGroupId && y.Permission == x.Permission));
        }
    }

    public class Acl
    {
        public Acl() { Aces = new List<Ace>(); }
        public List<Ace> Aces { get; private set; }
    }

    /// <summary>A revision scheme with its formats (the primary one first).</summary>
    public class RevisionScheme
    {
        public RevisionScheme(long id, string name, long primarySchemeFormatId)
        {
            Id = id;
            Name = name;
            PrimarySchmFormatID = primarySchemeFormatId;
        }

        public long Id { get; private set; }
        public string Name { get; private set; }
        public long PrimarySchmFormatID { get; private set; }
        public override string ToString() { return Name; }
    }
}

namespace Connectivity.Request.Foundation.Currency
{
    /// <summary>A property constraint an entity fails.</summary>
    public class ConstraintFailure
    {
        public long EntityId { get; set; }
        public long PropConstraintID { get; set; }
        /// <summary>The number of the item that fails.</summary>
        public string ItemNum { get; set; }
    }
}
