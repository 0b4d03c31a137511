// Stand-in for the server core's Connectivity.Core.Exceptions: the codes the item, change order and
// package services use (see Exceptions.cs).
namespace Connectivity.Core.Exceptions
{
    public static partial class CoreErrCodes
    {
        public const int ArguementNull = 110;
        public const int E_INVALIDPARAMS = 111;
        public const int EC_NO_DATA = 112;
        public const int E_BOMALLOWSNULL = 113;
        public const int DataNeededForExport = 114;
        public const int ITERATION_PURGE_SELECT_ITERATIONS_SEARCHPURGE_ERROR = 115;
    }

    /// <summary>Errors of the item and change order services: an id or number that names nothing.</summary>
    public static partial class ProductErrCodes
    {
        public const int ItemNotFound = 2100;
        public const int ItemNumberNotFound = 2101;
        public const int ItemRevisionNotFound = 2102;
        public const int LifeCycleStateNotFound = 2103;
        public const int UnitOfMeasureNotFound = 2104;
        public const int NumberingSchemeNotFound = 2105;
        public const int ItemNotEditable = 2106;
        public const int WatermarkNotFound = 2107;
        public const int ChangeOrderNumberNotFound = 2201;
        public const int RoutingNotFound = 2202;
        public const int WorkflowNotFound = 2203;
        public const int ActivityNotAllowed = 2204;
        public const int ChangeOrderStateChanged = 2205;
        public const int ChangeOrderNumberExists = 2206;
        public const int ForumNotFound = 2207;
    }

    public static partial class ProcessServiceErrCodes
    {
        public const int BadChangeOrderId = 2200;
    }
}
