// Stand-in for the server core's vault options (Connectivity.Vault.BusinessLogic): the document settings 009 reads
// (which commands break design-visualization links; the bulk file threshold, which limits how many files one
// operation may touch), and the restrictions of VaultPro's file edits (a file that must be checked out by the user),
// sent to the client as coded errors.
using Connectivity.Core.Exceptions;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Core.Objects;

namespace Connectivity.Vault.BusinessLogic
{
    public partial class KnowledgeOptionBL
    {
        public BreakDesignVisualizationLinkCommandList GetBreakDesignVisualizationLinkCommandList()
        {
            return new FileService().GetBreakDesignVisualizationLinkCommandList();
        }

        /// <summary>Refuses an operation on more files than the bulk file maximum (0: no maximum).</summary>
        public void CheckBulkFileOperationWithThreshold(int entityTotal)
        {
            BulkFileThreshold threshold = new FileService().GetBulkFileThreshold();
            if (threshold.MaximumThreshold > 0 && entityTotal > threshold.MaximumThreshold)
                throw new EncodableException(DocServiceErrCodes.BulkFileThresholdExceeded, entityTotal.ToString(), threshold.MaximumThreshold.ToString());
        }
    }

    public static partial class VaultProRestrictionCodes
    {
        public const int NOT_CHECKED_OUT = 3300;
        public const int CHECKED_OUT_BY_OTHERS = 3301;
    }

    public partial class VaultProRestriction : EntityRestriction
    {
        public VaultProRestriction(int code, long entityId, object[] parameters) : base(code, entityId, parameters) { }
    }

    public partial class EncodableVaultProRestrictionsException : EncodableException
    {
        public EncodableVaultProRestrictionsException(VaultProRestriction restriction) : base(restriction.Code, restriction.Encoded()) { }
    }
}
