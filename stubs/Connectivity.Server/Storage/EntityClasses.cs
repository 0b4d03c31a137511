// Stand-in for the server core's configuration of entity classes: which classes the server knows, what
// their properties support and which behavior classes (categories, life cycles, revision schemes) they
// take. Fixed here; the server configuration, the behaviors and the property definitions read it.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;

namespace Connectivity.Server.Storage
{
    public static partial class EntityClasses
    {
        public const string Category = "Category";
        public const string LifeCycle = "LifeCycle";
        public const string RevisionScheme = "RevisionScheme";

        /// <summary>Base id, display name, its iteration class (if any), the behavior classes it takes.</summary>
        static readonly Tuple<string, string, string, string[]>[] classes =
        {
            Tuple.Create("FILE", "File", "FILEITER", new[] { Category, LifeCycle, RevisionScheme }),
            Tuple.Create("FLDR", "Folder", (string)null, new[] { Category, LifeCycle }),
            Tuple.Create("CUSTENT", "Custom Object", (string)null, new[] { Category, LifeCycle }),
            Tuple.Create("ITEM", "Item", "ITEMITER", new[] { Category, LifeCycle, RevisionScheme }),
            Tuple.Create("CO", "Change Order", (string)null, new[] { Category }),
        };

        public static IEnumerable<string> BaseIds { get { return classes.Select(c => c.Item1); } }

        /// <summary>The id of a known entity class; an unknown one is refused.</summary>
        public static string Check(string baseId)
        {
            if (baseId == null || !classes.Any(c => string.Equals(c.Item1, baseId, StringComparison.OrdinalIgnoreCase)))
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, baseId ?? "");
            return classes.First(c => string.Equals(c.Item1, baseId, StringComparison.OrdinalIgnoreCase)).Item1;
        }

        public static string DisplayName(string baseId)
        {
            return classes.Where(c => c.Item1 == baseId).Select(c => c.Item2).FirstOrDefault();
        }

        public static string IterationClass(string baseId)
        {
            return classes.Where(c => c.Item1 == baseId).Select(c => c.Item3).FirstOrDefault();
        }

        public static bool Supports(string baseId, string behaviorClass)
        {
            return classes.Any(c => c.Item1 == baseId && c.Item4.Contains(behaviorClass));
        }

        public static IEnumerable<string> Supporting(string behaviorClass)
        {
            return classes.Where(c => c.Item4.Contains(behaviorClass)).Select(c => c.Item1);
        }

        public static ServerConfiguration ServerConfiguration()
        {
            return new ServerConfiguration
            {
                EntityClassCfgs = classes.Select(c => new EntityClassCfg
                {
                    EntityClass = new EntityClass { BaseId = c.Item1, DisplayName = c.Item2 },
                    EntityClassPropertyCfg = new EntityClassPropertyCfg
                    {
                        PolicyComplianceSupport = true, AdminSupport = true, IsSearchable = true,
                        ContentSourceMappingSupport = c.Item1 == "FILE", ContentSourceMappingEquivSupport = c.Item1 == "FILE",
                        ContentSourceMappingTypesSupport = c.Item1 == "FILE" ? CtntSrcPropDefTypesEnum.File : CtntSrcPropDefTypesEnum.None
                    },
                    SupportedBehaviorClasses = c.Item4.ToList(),
                    IsLinkTarget = c.Item1 != "CO"
                }).ToList(),
                EntityClassContentSources = Store.Table<Core.Objects.ContentSource>().All(),
                SystemSupportedBehaviorClasses = new List<string> { Category, LifeCycle, RevisionScheme },
                PropertySystemPolicyEnabled = true,
                PropertySystemEquivalenceEnabled = true,
                PropertySystemInitialValuesEnabled = true,
                PropertySystemListsEnabled = true,
                PropertySystemZeroCtntSrcMappingEnabled = true
            };
        }
    }
}
