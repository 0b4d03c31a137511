namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The file side's counterpart of <see cref="ItemGateway"/>'s property ids: the ids of the file
    /// property definitions that the framework looks up by id (the grid's default sort column, the
    /// compliance properties a watermark may show). The file pages set them when they load the file
    /// property definitions; until then they are 0.
    /// </summary>
    public class FileGateway
    {
        public static long FileName;
        public static long PropertyComplianceId;
        public static long PropertyComplianceVerId;
    }
}
