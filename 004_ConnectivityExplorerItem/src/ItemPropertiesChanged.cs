namespace Connectivity.Explorer.Item
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents the handler raised when item properties changed.
    /// </summary>
    /// <param name="changedData">the changed values</param>
    /// <param name="changedDataType">which item property changed</param>
    public delegate void ItemPropetiesChangedHandler(Dictionary<string, string> changedData, ChangedDataType changedDataType);
}
