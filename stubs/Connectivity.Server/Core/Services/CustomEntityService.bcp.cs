// Stand-in for the server core's Connectivity.Core.Services.CustomEntityService (see CustomEntityService.cs),
// the calls of the bulk copy program (035): custom entities of a definition page by page, and custom
// entities added with their history (who, when), category, property values and life cycle state.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Objects;

namespace Connectivity.Core.Services
{
    public partial class CustomEntityService
    {
        /// <summary>The next page (up to pageSize) of the definition's custom entities after the bookmark, in id
        /// order; the bookmark moves to the page's last one (and is made on the first call).</summary>
        public List<CustomEntity> GetCustomEntitiesByDefId(int pageSize, ref CustomEntityBookmark bookmark, long custEntDefId)
        {
            long after = bookmark == null ? 0 : bookmark.LastEntityId;
            List<CustomEntity> page = Entities.Where(e => e.CustomEntityDefId == custEntDefId && e.EntityId > after)
                .OrderBy(e => e.EntityId).Take(Math.Max(1, pageSize)).ToList();
            bookmark = new CustomEntityBookmark { LastEntityId = page.Count > 0 ? page.Last().EntityId : after };
            return page;
        }

        /// <summary>Adds a custom entity as made by this user at this date.</summary>
        public CustomEntity AddHistoricalCustomEntity(long custEntDefId, string name, long createUserId, DateTime createDate)
        {
            CustomEntity entity = AddCustomEntity(custEntDefId, name);
            Entities.Update(entity.EntityId, e =>
            {
                e.CreateUserId = createUserId;
                e.CreateDate = createDate;
                e.CreateUserName = Connectivity.Server.Storage.Store.Table<User>().Find(createUserId)?.Name ?? "";
            });
            return Entities.Find(entity.EntityId);
        }

        public void UpdateHistoricalCustomEntityCategories(long[] customEntityIds, long[] categoryIds)
        {
            UpdateCustomEntityCategories(customEntityIds, categoryIds);
        }

        public void UpdateHistoricalCustomEntityProperties(long[] customEntityIds, long[] propDefIds, object[] values)
        {
            UpdateCustomEntityProperties(customEntityIds, propDefIds, values);
        }

        /// <summary>Puts a custom entity in a life cycle state (of a definition), without a transition.</summary>
        public void UpdateHistoricalCustomEntityLifeCycleSate(CustomEntity customEntity, long lcDefId, long lcStateId)
        {
            UpdateCustomEntityLifeCycleDefinitions(new[] { customEntity.EntityId }, new[] { lcDefId }, new[] { lcStateId }, "");
        }
    }
}
