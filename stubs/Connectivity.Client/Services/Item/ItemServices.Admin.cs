// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// item settings an administrator changes (enablement, units, revision schemes, lifecycle names,
// transitions and security, DWF watermarks), kept in the in-memory vault.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        static VaultStore AdminStore(Connection connection)
        {
            VaultStore store = Store(connection);
            StoredUser user = store.FindUser(connection.UserID);
            if (user == null || !user.IsAdministrator)
                throw new ServerException(302, "Only an administrator may change the item settings.");
            return store;
        }

        #region enablement

        public ItemAndCOEnable GetEnablementConfiguration(Connection connection)
        {
            VaultStore store = Store(connection);
            return new ItemAndCOEnable
            {
                ItemEnable = store.ItemsEnabled,
                ItemOverride = store.ItemsOverride,
                ChangeOrderEnable = store.ChangeOrdersEnabled,
                ChangeOrderOverride = store.ChangeOrdersOverride
            };
        }

        public void SetEnablementConfiguration(Connection connection, ItemAndCOEnable enablement)
        {
            VaultStore store = AdminStore(connection);
            store.ItemsEnabled = enablement.ItemEnable;
            store.ItemsOverride = enablement.ItemOverride;
            store.ChangeOrdersEnabled = enablement.ChangeOrderEnable;
            store.ChangeOrdersOverride = enablement.ChangeOrderOverride;
        }

        #endregion

        #region units of measure

        /// <summary>Adds a unit (a base unit when it names none); the name must be new.</summary>
        public UnitOfMeasure AddUnitOfMeasure(Connection connection, UnitOfMeasure unit)
        {
            VaultStore store = AdminStore(connection);
            if (store.Units.Any(u => string.Equals(u.UnitName, unit.UnitName, StringComparison.OrdinalIgnoreCase)))
                throw new ServerException(1501, "The unit " + unit.UnitName + " exists.");
            UnitOfMeasure added = unit.Clone();
            added.Id = store.NewId();
            if (unit.BaseUnitOfMeasureId == 0 || store.FindUnit(unit.BaseUnitOfMeasureId) == null)
            {
                added.BaseUnitOfMeasureId = added.Id;
                added.ConversionFactor = 1;
            }
            store.Units.Add(added);
            return added.Clone();
        }

        public void UpdateUnitOfMeasure(Connection connection, UnitOfMeasure unit)
        {
            VaultStore store = AdminStore(connection);
            int i = store.Units.FindIndex(u => u.Id == unit.Id);
            if (i < 0)
                throw new ServerException(1500, "No unit of measure " + unit.Id);
            store.Units[i] = unit.Clone();
        }

        /// <summary>Deletes a unit; one that items use, or that other units convert to, is the error 1502.</summary>
        public void DeleteUnitOfMeasure(Connection connection, long unitId)
        {
            VaultStore store = AdminStore(connection);
            if (store.ItemIterations.Any(i => i.UnitId == unitId) || store.Units.Any(u => u.BaseUnitOfMeasureId == unitId && u.Id != unitId))
                throw new ServerException(1502, "The unit of measure is in use.");
            store.Units.RemoveAll(u => u.Id == unitId);
        }

        /// <summary>The unit's base unit and every unit that converts to that base.</summary>
        public List<UnitOfMeasure> GetUnitOfMeasureFamily(Connection connection, long unitId)
        {
            VaultStore store = Store(connection);
            UnitOfMeasure unit = store.FindUnit(unitId);
            if (unit == null)
                throw new ServerException(1500, "No unit of measure " + unitId);
            return store.Units.Where(u => u.BaseUnitOfMeasureId == unit.BaseUnitOfMeasureId).Select(u => u.Clone()).ToList();
        }

        #endregion

        #region revision schemes

        public List<RevisionScheme> GetRevisionSchemes(Connection connection)
        {
            return Store(connection).RevisionSchemes.Select(f => new RevisionScheme(f.ID, f.Name, f.ID)).ToList();
        }

        /// <summary>Adds a revision sequence (its labels in order); the name must be new.</summary>
        public void AddRevisionSequence(Connection connection, string name, ArrayList values, string delimiter)
        {
            VaultStore store = AdminStore(connection);
            if (string.IsNullOrEmpty(name) || values == null || values.Count == 0)
                throw new ServerException(1601, "A revision sequence needs a name and values.");
            if (store.RevisionSchemes.Any(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new ServerException(1602, "The revision sequence " + name + " exists.");
            store.RevisionSchemes.Add(new SchemeFormat(store.NewId(), name, values.Cast<object>().Select(v => Convert.ToString(v)).ToList()));
        }

        #endregion

        #region lifecycle

        /// <summary>Renames lifecycle states (their display names); the default names stay.</summary>
        public void UpdateLifeCycleDefinitionNames(Connection connection, List<LifeCycleDefinition> definitions)
        {
            VaultStore store = AdminStore(connection);
            foreach (LifeCycleDefinition changed in definitions)
            {
                LifeCycleDefinition state = store.FindState(changed.Id);
                if (state == null)
                    throw new ServerException(1400, "No lifecycle state " + changed.Id);
                state.Name = string.IsNullOrEmpty(changed.Name) ? state.DefaultName : changed.Name;
            }
        }

        public long GetLifeCycleTransitionAction(Connection connection, long fromStateId, long toStateId)
        {
            long action;
            return Store(connection).TransitionActions.TryGetValue(new KeyValuePair<long, long>(fromStateId, toStateId), out action) ? action : 0;
        }

        public void SetLifeCycleTransitionAction(Connection connection, long fromStateId, long toStateId, long action)
        {
            AdminStore(connection).TransitionActions[new KeyValuePair<long, long>(fromStateId, toStateId)] = action;
        }

        public bool GetUseACLForItemLifeCycleStates(Connection connection)
        {
            return Store(connection).UseLifeCycleStateAcl;
        }

        public Acl GetItemLifeCycleStatesACL(Connection connection)
        {
            Acl copy = new Acl();
            copy.Aces.AddRange(Store(connection).LifeCycleStateAcl.Aces);
            return copy;
        }

        public void UpdateItemLifeCycleStatesACLAndSecurity(Connection connection, bool useAcl, Acl acl)
        {
            VaultStore store = AdminStore(connection);
            store.UseLifeCycleStateAcl = useAcl;
            store.LifeCycleStateAcl = new Acl();
            if (acl != null)
                store.LifeCycleStateAcl.Aces.AddRange(acl.Aces);
        }

        #endregion

        #region DWF watermarks

        public bool GetEnableDWFWatermarking(Connection connection)
        {
            return Store(connection).DwfWatermarking;
        }

        public void SetEnableDWFWatermarking(Connection connection, bool enable)
        {
            AdminStore(connection).DwfWatermarking = enable;
        }

        /// <summary>The lifecycle state watermarks.</summary>
        public List<WatermarkingParameter> GetAllDWFWatermarkDefinitions(Connection connection)
        {
            return Store(connection).Watermarks.Where(w => w.Type == 0).Select(w => w.Clone()).ToList();
        }

        public WatermarkingParameter GetDWFCustomWatermarkDefinition(Connection connection)
        {
            return Store(connection).Watermarks.First(w => w.Type == 1).Clone();
        }

        public WatermarkingParameter GetDWFPropertyWatermarkDefinition(Connection connection)
        {
            return Store(connection).Watermarks.First(w => w.Type == 2).Clone();
        }

        /// <summary>Replaces the definitions with these (matched by id).</summary>
        public void UpdateDWFWatermarkDefinitions(Connection connection, List<WatermarkingParameter> definitions)
        {
            VaultStore store = AdminStore(connection);
            if (definitions == null)
                return;
            foreach (WatermarkingParameter changed in definitions)
            {
                int i = store.Watermarks.FindIndex(w => w.ID == changed.ID);
                if (i >= 0)
                    store.Watermarks[i] = changed.Clone();
            }
        }

        /// <summary>
        /// The watermark to stamp on a file of an item: with watermarking on, the active custom or
        /// property watermark, else the watermark of the item's lifecycle state; null with none.
        /// </summary>
        public Wmark GetWatermarkByItemAndFileId(Connection connection, long itemIterationId, long fileVersionId)
        {
            VaultStore store = Store(connection);
            ItemRevision rev = store.FindIteration(itemIterationId);
            if (!store.DwfWatermarking || rev == null)
                return null;
            WatermarkingParameter def = store.Watermarks.FirstOrDefault(w => w.Type != 0 && w.Active);
            if (def == null)
            {
                WaterMarkState state = rev.LifecycleID == 0 ? WaterMarkState.wmWIP
                    : rev.LifecycleID == 1 ? WaterMarkState.wmUR
                    : rev.LifecycleID == 3 ? WaterMarkState.wmObsolete : WaterMarkState.wmRelEffective;
                def = store.Watermarks.FirstOrDefault(w => w.Type == 0 && w.State == state && !string.IsNullOrEmpty(w.Text));
            }
            if (def == null)
                return null;
            return new Wmark
            {
                Typ = def.Type == 0 ? WmarkType.ITEM_WMARK_TYPE_STATE : WmarkType.ITEM_WMARK_TYPE_TEXT,
                State = (int)def.State,
                // A custom watermark's text is its free texts (in their rank order).
                Text = string.IsNullOrEmpty(def.Text) && def.FreeTextArray != null
                    ? string.Join(" ", def.FreeTextArray.Select((t, i) => new { t, rank = def.FreeTextRankArray != null && i < def.FreeTextRankArray.Length ? def.FreeTextRankArray[i] : i })
                        .OrderBy(x => x.rank).Select(x => x.t).ToArray())
                    : def.Text,
                EntClassIdArray = def.EntClassIdArray,
                PropDefIdArray = def.PropertyDefId,
                Red = def.Red, Green = def.Green, Blue = def.Blue, Alpha = def.Alpha,
                FontName = def.FontName,
                Size = def.Size == WaterMarkSize.wmSmall ? WmarkSize.kWmarkSizeSmall : def.Size == WaterMarkSize.wmLarge ? WmarkSize.kWmarkSizeLarge : WmarkSize.kWmarkSizeMedium,
                Loc = def.Position == WaterMarkPosition.wmHorizontal ? WmarkLoc.kWmarkLocHorizontal : def.Position == WaterMarkPosition.wmVertical ? WmarkLoc.kWmarkLocBorder : WmarkLoc.kWmarkLocDiagonal
            };
        }

        #endregion
    }
}
