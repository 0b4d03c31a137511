/*
 * Direction of a data-exchange job: import or export.
 */
namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public enum JobType
    {
        IMPORT,
        EXPORT
    };
}
