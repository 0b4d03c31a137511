// Stands in for the client service layer lifecycle contracts (Connectivity.Services.LifeCyclesAndRevisions).
using System;
using System.Collections.Generic;

namespace Connectivity.Services.LifeCyclesAndRevisions
{
    /// <summary>An object whose lifecycle state and effectivity can be changed (an item revision...).</summary>
    public interface ILifeCycleControlled
    {
        long Id { get; }
        string Name { get; }
        long LifecycleID { get; }
        bool ControlledByChangeOrder { get; }
        DateTime EffectStartDate { get; set; }
        DateTime EffectEndDate { get; set; }
    }

    /// <summary>A state of a lifecycle and the states it may move to.</summary>
    public interface ILifeCycleState
    {
        long Id { get; }
        string Name { get; }
        string DefaultName { get; }
        long[] SuccessorStateIDs { get; }
        bool EffectivityApplies { get; }
    }

    /// <summary>An action a lifecycle transition runs (its id is a flag bit).</summary>
    public interface ILifeCycleAction
    {
        long Id { get; }
        string Name { get; }
    }

    public class LifeCycleAction : ILifeCycleAction
    {
        public LifeCycleAction(long id, string name)
        {
            Id = id;
            Name = name;
        }

        public long Id { get; private set; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    /// <summary>A transition of a lifecycle (from a state to a successor) as the administration grid shows it.</summary>
    public class LifeCycleDefEx
    {
        string m_hintLabel;

        public string FromState { get; set; }
        public long FromStateId { get; set; }
        public string ToState { get; set; }
        public long ToStateId { get; set; }
        public string Description { get; set; }
        public string LifecycleType { get; set; }

        public void SetHintLabel(string hint) { m_hintLabel = hint; }
        public string GetHintLabel() { return m_hintLabel; }
    }

    /// <summary>The administration side of a lifecycle: its transitions and their actions.</summary>
    public interface ILifeCycleController
    {
        List<string> GetLifeCycleDefNames();
        List<LifeCycleDefEx> GetLifeCycleExtDefs(string defName);
        List<ILifeCycleAction> GetLifeCycleActions();
        string GetActionDescription(long actionID);
        void SetLifeCycleTransitionAction(LifeCycleDefEx transitionDef, long oldAction, long action);
        long GetLifeCycleTransitionAction(LifeCycleDefEx transitionDef);
    }

    /// <summary>What the effectivity page of a lifecycle change works through.</summary>
    public interface ISetEffectivityController
    {
        bool SetEffectivityExplicitly { get; set; }
        int GetSelectionsCount();
        string GetTitle();
        void InitializeEffectivity();
        System.Collections.ICollection GetEffectivityGridData();
        void SetAllSelectionsEffectivityStartDate(DateTime start);
        void SetAllSelectionsEffectivityEndDate(DateTime end);
        bool ValidateEffectivity(out string caption, out string text, out long[] ids, out DateTime[] effectiveStarts, out DateTime[] effectiveEnds);
        void ResetEffectivity();
    }

    /// <summary>What the change-state dialog works through: the selections, the states and the choice.</summary>
    public interface IEditLifeCycleController
    {
        int GetSelectionsCount();
        string GetTitle();
        string LifeCycleName { get; }
        Dictionary<string, List<ILifeCycleState>> GetLifeCycleSchemeNameStatesPairs();
        bool IsValidLifeCycleId(long id);
        bool DoesEffectivityApplyToLifeCycleId(long id);
        bool IsAnySelectionControlledByChangeOrder();
        ILifeCycleState SelectedLifeCycleState { get; set; }
        bool ApplyToChildren { get; set; }
        bool SkipRevisionBump { get; set; }
        bool HasBumpAction(long targetStateId);
    }

    /// <summary>Where a released revision stands in time against its effectivity dates.</summary>
    public enum LifeCycleControlledEffectivity
    {
        LC_CONTROLLED_EFFECTIVITY_INACTIVE, LC_CONTROLLED_EFFECTIVITY_PENDING, LC_CONTROLLED_EFFECTIVITY_CURRENT,
        LC_CONTROLLED_EFFECTIVITY_SUPERSEDED, LC_CONTROLLED_EFFECTIVITY_EXPIRED,
        NotEffective = LC_CONTROLLED_EFFECTIVITY_INACTIVE, Pending = LC_CONTROLLED_EFFECTIVITY_PENDING,
        Effective = LC_CONTROLLED_EFFECTIVITY_CURRENT, Superseded = LC_CONTROLLED_EFFECTIVITY_SUPERSEDED,
        Expired = LC_CONTROLLED_EFFECTIVITY_EXPIRED
    }
}
