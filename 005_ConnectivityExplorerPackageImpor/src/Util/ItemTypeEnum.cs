/*
 * Lists item types from 1; zero, the default value, names no member.
 */
namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public enum ItemTypeEnum : int
    {
        Part = 1,
        Assembly = 2,
        Document = 3,
        Purchased = 4,
        General = 5,
    }
}
