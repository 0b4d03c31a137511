namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// This delegate represents a customized event to raise when changed occurs
    /// </summary>
    /// <param name="sender">event sender</param>
    /// <param name="e">event data</param>
    internal delegate void OnPropertyChangeEventHandler(object sender, PropertyChangeEventArgs e);
}
