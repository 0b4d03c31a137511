using System;
using System.Collections.Generic;

using Connectivity.Explorer.Document;
using Connectivity.Services.Document;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The property provider of the files an item's View tab shows (its primary file and its
    /// attachments), the view counterpart of ItemFileAttachmentFormTypePropertyProvider.
    /// </summary>
    public class ItemFileAttachmentViewTypePropertyProvider : PinnedFileVersionObjectTypePropertyProvider
    {
        public ItemFileAttachmentViewTypePropertyProvider(Dictionary<File, bool> pinnedFiles, bool supportPinning)
            : base(pinnedFiles, supportPinning)
        {
        }

        public string Name
        {
            get
            {
                if (ReadOnly)
                    return Resource.IDS_ITEM_ATTACHMENTVIEW_READONLY_PROPERTYPROVIDER;
                else
                    return Resource.IDS_ITEM_ATTACHMENTVIEW_PROPERTYPROVIDER;
            }
        }

        public override System.Type GetPersistentGridStateType(string context)
        {
            return typeof(ItemAttachmentFormGridState);
        }
    }
}
