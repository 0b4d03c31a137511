/*
 * Data-exchange file formats, with level and parent variants for CSV and TDL.
 */
namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public enum DataFileFormat
    {
        DWF = 0,
        CSV_LEVEL = 1,
        CSV_PARENT = 2,
        TDL_LEVEL = 3,
        TDL_PARENT = 4,
        XML = 5,
        OTHER = 6,
        CSV_PROP = 7,
        NORMAL = 8
    };
}
