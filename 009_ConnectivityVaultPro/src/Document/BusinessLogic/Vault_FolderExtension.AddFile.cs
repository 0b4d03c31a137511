using System;
using System.Collections.Generic;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.BusinessLogic;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    public partial class Vault_FolderExtension
    {
        /// <summary>
        /// The part of a file add that follows its behaviors (the other _Post_AddFile overloads end here): the file is
        /// brought to its category's configuration, its system properties are refreshed and its property compliance
        /// checked. The BOM was stored with the version by the add.
        /// </summary>
        internal static void _Post_AddFile(EntityData entity, BOM bom, EntityBehaviorChanges entBehChngs, EntityPropertyData propertyData)
        {
            var entities = new[] { entity };
            var entPropData = new List<EntityPropertyData> { propertyData };
            var entityBehs = new BehaviorBL().GetEntityBehaviors(new[] { entity.EntityID }, null);
            new CategoryBL().UpdateEntityToCategoryCfg(entity.EntityClassName, entities, new List<DateTime> { DateTime.Now }, entityBehs, entPropData);
            new BehaviorBL().UpdateEntitySystemProperties(entity.IterationClassName, new[] { entity.IterationID });
            new PropertyConstraintBL().ExecutePropertyComplianceCheck(entities, false);
        }
    }
}
