/*
 * Two explicit property management modes, numbered from 1, so the default value 0 matches neither.
 */
namespace Connectivity.Explorer.Item
{
    public enum PropertyManagementControlMode
    {
        DefaultMode = 1,

        TypeMode = 2
    }
}
