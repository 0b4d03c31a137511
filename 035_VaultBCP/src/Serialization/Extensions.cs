/*
 * Extension helpers: a null check over a collection, a LookupKey overload per object type that
 * picks the text used as that object's lookup key, and a search for a lifecycle state by display
 * name that ignores case.
 */
using System.Collections.Generic;
using Connectivity.Core.Objects;
using Connectivity.Core.Behaviors.Objects;
using System.Linq;

namespace VaultBCP.Serialization
{
    public static class Extensions
    {
        /// <summary>
        /// Stops at the first null, so it walks the whole collection only when none is present; an
        /// empty collection gives false.
        /// </summary>
        public static bool Anynull<T>(this System.Collections.Generic.ICollection<T> coll)
        {
            return coll.Any(entry => entry == null);
        }

        /// <summary>
        /// Users, groups and roles are keyed by Name, while every other type here is keyed by
        /// DisplayName.
        /// </summary>
        public static string LookupKey(this User user)
        {
            return user.Name;
        }

        public static string LookupKey(this Group group)
        {
            return group.Name;
        }

        public static string LookupKey(this Role role)
        {
            return role.Name;
        }

        public static string LookupKey(this RevisionDefinition revdef)
        {
            return revdef.DisplayName;
        }

        public static string LookupKey(this RevisionSequence revseq)
        {
            return revseq.DisplayName;
        }

        public static string LookupKey(this LifeCycleDefinition lc)
        {
            return lc.DisplayName;
        }

        public static string LookupKey(this PropertyDefinition udp)
        {
            return udp.DisplayName;
        }

        public static string LookupKey(this CustomEntityDef ced)
        {
            return ced.DisplayName;
        }

        public static string LookupKey(this Category cat)
        {
            return cat.DisplayName;
        }



        public static LifeCycleDefinitionState FindState(this LifeCycleDefinition lcdef, string stateName)
        {
            // Comparison ignores case under the current culture; the first matching state is
            // returned, or the type's default when none matches.
            return lcdef.States.FirstOrDefault(lcs => 0 == string.Compare(lcs.DisplayName, stateName, true));
        }

    }

}
