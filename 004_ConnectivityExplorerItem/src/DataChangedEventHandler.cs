namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// This delegate represents the event handler definition for DataChangedEventHandler
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">event data</param>
    public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
}
