namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The file side's counterpart of <see cref="ItemGateway"/>'s property ids: the ids of the file
    /// property definitions that the framework looks up by id (the grid's default sort column, the
    /// compliance properties a watermark may show). Nothing in this tree loads the file property
    /// definitions, so they stay 0 until a file page sets them.
    /// </summary>
    public class FileGateway
    {
        public static long FileName;
        public static long PropertyComplianceId;
        public static long PropertyComplianceVerId;
    }
}
