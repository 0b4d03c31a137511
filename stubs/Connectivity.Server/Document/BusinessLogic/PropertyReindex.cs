// Stand-in for the server core's property re-index records (Connectivity.Document.BusinessLogic): the status of a
// re-index run and the files it could not read. The web tier's PropertyReindexStatus/PropertyReindexError wrap them.
using System;

namespace Connectivity.Document.BusinessLogic
{
    public enum PropertyReindexPriorityEnum
    {
        BelowNormal = 1,
        Default = BelowNormal,
        Normal = 2,
    }

    public partial class PropertyReindexStatus
    {
        public DateTime OperationStartDate { get; set; }
        public DateTime OperationEndDate { get; set; }
        public bool LatestOnly { get; set; }
        public int TotalFiles { get; set; }
        public int CompletedFiles { get; set; }
        public PropertyReindexPriorityEnum Priority { get; set; }
    }

    public partial class PropertyReindexError
    {
        public ContentSourceProperties.Currency.ResultEnum ErrorCode { get; set; }
        public long FileId { get; set; }
        public string FileName { get; set; }
        public long FolderId { get; set; }
        public string VaultPath { get; set; }
    }
}
