// Stands in for the client service layer's item data classes (Connectivity.Services.Item):
// units of measure, item lifecycles, search conditions.
using System;
using System.Collections.Generic;

namespace Connectivity.Services.Item
{
    public class UnitOfMeasure
    {
        public long Id { get; set; }
        public string UnitName { get; set; }
        public string Abbreviation { get; set; }
        /// <summary>The unit this one converts to (its own id for a base unit).</summary>
        public long BaseUnitOfMeasureId { get; set; }
        public string BaseUofMSymbol { get; set; }
        /// <summary>How many base units one of this unit is.</summary>
        public double ConversionFactor { get; set; }
        /// <summary>The factor the administration dialogs edit (the same as ConversionFactor).</summary>
        public double Conversion { get { return ConversionFactor; } set { ConversionFactor = value; } }
        public bool IsBaseUnit { get { return BaseUnitOfMeasureId == Id; } }

        public UnitOfMeasure Clone() { return (UnitOfMeasure)MemberwiseClone(); }
        public override string ToString() { return UnitName; }
    }

    /// <summary>
    /// A state of the item lifecycle (the item service calls the states lifecycle definitions):
    /// Work in Progress (0), In Review (1), Released (2), Obsolete (3).
    /// </summary>
    public class LifeCycleDefinition : Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleDef,
        Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleState
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DefaultName { get; set; }
        public long[] SuccessorStateIDs { get; set; }
        public bool EffectivityApplies { get; set; }
        public string DisplayName { get { return Name; } }
        public override string ToString() { return Name; }
    }

    /// <summary>A search criterion as the item service reads it.</summary>
    public class SearchCondition
    {
        public enum PropertySearchType { SingleProperty, SINGLE = SingleProperty, AllProperties }

        public long PropertyDefinitionID { get; set; }
        /// <summary>The comparison, numbered as Connectivity.Request.Foundation.Currency.SearchType.</summary>
        public long SearchOperator { get; set; }
        public string SearchText { get; set; }
        public PropertySearchType PropSearchType { get; set; }
    }
}
