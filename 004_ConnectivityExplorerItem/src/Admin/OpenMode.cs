/*
 * Two explicit modes for opening, add or modify, numbered from 1, so the default value 0 matches
 * neither.
 */
namespace Connectivity.Explorer.Item.Admin
{
    public enum OpenMode
    {
        ADD_MODE = 1,

        MODIFY_MODE = 2
    }
}
