/*
 * Delegate signatures for BOM selection changes, navigation setup, navigation messages and
 * selection events, each with its own argument type.
 */
namespace Connectivity.Explorer.Item
{
    public delegate void BomSelectionChangedEventHandler(object sender, BomSelectionChangedEventArgs e);
    public delegate void BomNavigationSetupHandler(object sender, BomNavigationSetupArgs e);
    public delegate void BomNavigationMessageHandler(object sender, BomNavigationMessageArgs e);
    public delegate void BomSelectionEventHandler(object sender, BomSelectionEventArgs e);
}
