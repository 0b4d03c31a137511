// Stand-in for the server core's Connectivity.Process.Services.ForumService: forums (the comments of a
// change order or an item) and their messages with attached files, kept in the store.
using System;
using System.Collections;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Process.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Process.Services
{
    public partial class ForumService
    {
        static Table<Forum> Forums { get { return Store.Table<Forum>("Forum"); } }
        static Table<ForumMessage> Messages { get { return Store.Table<ForumMessage>("ForumMessage"); } }
        static Table<ForumMessageFileAssociation> FileAssociations { get { return Store.Table<ForumMessageFileAssociation>("ForumMessageFile"); } }

        internal static long NewForum(long entityId, string entityClassId)
        {
            return Forums.Add(id => new Forum { Id = id, EntityId = entityId, EntityClassId = entityClassId }).Id;
        }

        /// <summary>The forum of an entity (a change order or an item master), made on first use.</summary>
        internal static long ForumOf(long entityId, string entityClassId)
        {
            Forum f = Forums.Where(x => x.EntityId == entityId && x.EntityClassId == entityClassId).FirstOrDefault();
            return f != null ? f.Id : NewForum(entityId, entityClassId);
        }

        internal static void DeleteForum(long forumId)
        {
            foreach (ForumMessage m in Messages.Where(x => x.ForumId == forumId))
            {
                foreach (ForumMessageFileAssociation a in FileAssociations.Where(x => x.FromId == m.MessageId)) FileAssociations.Remove(a.Id);
                Messages.Remove(m.MessageId);
            }
            Forums.Remove(forumId);
        }

        /// <summary>Posts messages (with their files: parallel lists of ForumMessageFileAssociation) to a forum;
        /// a reply's parent must be a message of the same forum.</summary>
        internal static void Post(long forumId, ForumMessage[] messages, ArrayList[] files)
        {
            if (messages == null) return;
            if (Forums.Find(forumId) == null)
                throw new EncodableException(ProductErrCodes.ForumNotFound, forumId.ToString());
            for (int i = 0; i < messages.Length; i++)
            {
                ForumMessage m = messages[i];
                if (m == null) continue;
                if (m.ParentMessageId > 0 && (Messages.Find(m.ParentMessageId) == null || Messages.Find(m.ParentMessageId).ForumId != forumId))
                    throw new EncodableException(CoreErrCodes.E_INVALIDPARAMS, "parent " + m.ParentMessageId);
                ForumMessage made = Messages.Add(id => new ForumMessage(id, DateTime.UtcNow, Workflow.UserId, Workflow.UserName, false, forumId,
                    m.ParentMessageId > 0 ? m.ParentMessageId : -1, m.Subject, m.MessageText));
                if (files != null && i < files.Length && files[i] != null)
                    foreach (ForumMessageFileAssociation a in files[i])
                        FileAssociations.Add(id => new ForumMessageFileAssociation { Id = id, FromId = made.MessageId, ToId = a.ToId });
            }
        }

        public ArrayList GetMessagesByForumId(long forumId)
        {
            ForumOrThrow(forumId);
            return new ArrayList(Messages.Where(m => m.ForumId == forumId).OrderBy(m => m.CreateDate).ToList());
        }

        /// <summary>The messages of a forum and, parallel to them, their file associations.</summary>
        public void GetMessageGroupsByForumId(long forumId, ref ArrayList messages, ref ArrayList[] files)
        {
            messages = GetMessagesByForumId(forumId);
            files = new ArrayList[messages.Count];
            for (int i = 0; i < messages.Count; i++)
            {
                long id = ((ForumMessage)messages[i]).MessageId;
                files[i] = new ArrayList(FileAssociations.Where(a => a.FromId == id));
            }
        }

        static void ForumOrThrow(long forumId)
        {
            if (Forums.Find(forumId) == null)
                throw new EncodableException(ProductErrCodes.ForumNotFound, forumId.ToString());
        }
    }
}
