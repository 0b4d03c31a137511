using System.Collections.Generic;

using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Provides the revisions and file iterations of an object that holds file attachments.
    /// </summary>
    public interface IFileAttachmentsContainer
    {
        /// <summary>
        /// Revisions are addressed by number, both here and in GetFileIterationIds and
        /// SetCurrentRevision.
        /// </summary>
        int NumberOfRevisions();
        string VersionString();
        List<string> VersionLabels();
        /// <summary>
        /// The two output lists are parallel: pinned[i] belongs to fileIterationIds[i].
        /// </summary>
        void GetFileIterationIds(int revNumber, out List<long> fileIterationIds, out List<bool> pinned);
        bool SupportsPinning();
        void SetCurrentRevision(int revNum);
        ItemRevision GetCurrRevision();
        bool IsLatestRev(ItemRevision itemRevision);
        List<ItemRevision> RevisionList();
    }
}
