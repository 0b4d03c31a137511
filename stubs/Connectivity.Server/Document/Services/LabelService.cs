// Stand-in for the server core's Connectivity.Document.Services.LabelService: labels, each a named set of
// file versions (the latest version of every file when the label is made), kept in the store.
using System;
using System.Collections;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Document.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Services
{
    public partial class LabelService
    {
        static Table<Label> Labels { get { return Store.Table<Label>(); } }

        internal static Label GetLabel(long labelId)
        {
            Label label = Labels.Find(labelId);
            if (label == null) throw new EncodableException(DocServiceErrCodes.LabelNotFound, labelId.ToString());
            label.CreateUserName = Documents.UserName(label.CreateUserId);
            label.NumFiles = label.FileIterationIds.Count(id => Documents.Files.Find(id) != null);
            return label;
        }

        static Label FindByName(string name)
        {
            Label label = Labels.Where(l => string.Equals(l.LabelName, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            return label == null ? null : GetLabel(label.LabelId);
        }

        /// <summary>Labels the latest version of every file in the folder and below.</summary>
        public Label AddLabel(long folderId, string labelName, string comment)
        {
            Documents.GetFolder(folderId);
            if (string.IsNullOrEmpty(labelName)) throw new EncodableException(DocServiceErrCodes.InvalidName, "");
            if (FindByName(labelName) != null) throw new EncodableException(DocServiceErrCodes.LabelExists, labelName);
            long userId = Documents.CurrentUserId;
            Label label = Labels.Add(id => new Label
            {
                LabelId = id, LabelName = labelName, Comment = comment ?? "", CreateDate = DateTime.UtcNow, CreateUserId = userId,
                FileIterationIds = Documents.Masters.Where(m => Documents.IsDescendantOrSelf(m.FolderId, folderId)).Select(m => m.TipIterationId).ToList()
            });
            return GetLabel(label.LabelId);
        }

        public Label UpdateLabel(long labelId, string labelName, string comment)
        {
            GetLabel(labelId);
            Label other = FindByName(labelName);
            if (other != null && other.LabelId != labelId) throw new EncodableException(DocServiceErrCodes.LabelExists, labelName);
            Labels.Update(labelId, l => { l.LabelName = labelName; l.Comment = comment ?? ""; });
            return GetLabel(labelId);
        }

        public void DeleteLabel(long labelId)
        {
            GetLabel(labelId);
            Labels.Remove(labelId);
        }

        public ArrayList GetAllLabels() { return new ArrayList(Labels.All().Select(l => GetLabel(l.LabelId)).ToList()); }

        public Label FindLabelByName(string labelName) { return FindByName(labelName); }

        public ArrayList FindLabelsByNames(string[] labelNames) { return new ArrayList((labelNames ?? new string[0]).Select(FindByName).ToList()); }
    }
}
