/*
 * Builds Assignments objects that record which entity classes a property or behavior definition is
 * associated with, and which categories of those classes carry the behavior. The constructor loads
 * the category configurations for a single behavior name once, and every lookup filters that
 * cached list. The All variants merge caller-supplied assignments into the looked-up ones. The
 * Supported variants keep only classes for which Support.FromEntityClassBaseId returns non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;

namespace VaultBCP.Serialization
{
    public class AssignmentFactory
    {
        private ICollection<CategoryCfg> categoryConfig;

        public AssignmentFactory(Context ctx, string behaviorName)
        {
            // Fetched once per factory and reused by every later lookup, so one factory serves one
            // behavior name.
            categoryConfig = ctx.CategoryService.GetCategoryConfigurationsByBehaviorNames(null, false, new string[] { behaviorName });
        }

        public Assignments GetAllAssignments(BehaviorDefinition def, long behaviorId, Assignments newAssignments)
        {
            return AppendAssignments(GetAssignments(behaviorId, def.EntityClassAssocs.Select((eca) => eca.EntityClassBaseId)), newAssignments);
        }

        public Assignments GetAllAssignments(PropertyDefinition def, Assignments newAssignments)
        {
            // A property definition passes its own Id as the behavior id that GetBehavior is asked
            // for.
            return AppendAssignments(GetAssignments(def.Id, def.EntityClassAssocs.Select((eca) => eca.EntityClassBaseId)), newAssignments);
        }

        public Assignments GetSupportedAssignments(BehaviorDefinition def, long behaviorId)
        {
            return GetAssignments(behaviorId, def.EntityClassAssocs.Select((eca) => eca.EntityClassBaseId).Where((ecb) => Support.FromEntityClassBaseId(ecb) != null));
        }

        public Assignments GetSupportedAssignments(PropertyDefinition def)
        {
            return GetAssignments(def.Id, def.EntityClassAssocs.Select((eca) => eca.EntityClassBaseId).Where((ecb) => Support.FromEntityClassBaseId(ecb) != null));
        }

        private Assignments GetAssignments(long behaviorId, IEnumerable<string> supportedAssignments)
        {
            Assignments ret = new Assignments(supportedAssignments);

            // With no classes nothing can match, so the category scan is skipped and an empty
            // result comes back.
            if (!ret.AssignmentClasses.Any())
                return ret;

            foreach (CategoryCfg catcfg in categoryConfig)
            {
                // Only the first entity class association of each category is matched, and First
                // requires every category to have at least one.
                string assignClassBaseId = catcfg.Category.EntityClassAssocs.First().EntityClassBaseId;
                if (supportedAssignments.Contains(assignClassBaseId) && catcfg.SupportedBehaviorClasses.Any())
                {
                    // Categories whose first supported behavior class yields no instance for this
                    // id are left out of the result.
                    Behavior instance = catcfg.SupportedBehaviorClasses.First().GetBehavior(behaviorId);
                    if (instance != null)
                        ret.AddAssignmentCategory(assignClassBaseId, catcfg.Category, instance.AssignType);
                }
            }
            return ret;
        }

        private Assignments AppendAssignments(Assignments existing, Assignments newones)
        {
            foreach (string assign in newones.AssignmentClasses)
            {
                if (!existing.AssignmentClasses.Contains(assign))
                    existing.AddAssignment(assign);

                ICollection<Assignments.CategoryAssignment> currentCats = existing.GetAssignmentCategories(assign);
                foreach (Assignments.CategoryAssignment newcats in newones.GetAssignmentCategories(assign))
                {
                    // Categories are matched by Id, so a category already present for the class is
                    // not added twice and keeps its existing assignment type.
                    if (!currentCats.Any(ca => ca.Category.Id == newcats.Category.Id))
                        existing.AddAssignmentCategory(assign, newcats.Category, newcats.AssignmentType);
                }
            }
            // The existing object is changed in place and returned, not copied.
            return existing;
        }
    }
}
