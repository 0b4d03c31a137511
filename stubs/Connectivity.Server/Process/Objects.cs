// Stand-in for the server core's Connectivity.Process.Objects: change orders, their workflow (states,
// activities, routings and their members), numbering schemes and the forum (comments) of change orders
// and items, as the change-order and forum web services (015-017) read and write them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Connectivity.Process.Objects
{
    /// <summary>A change order (store row): its text, workflow state, routing and what it changes.</summary>
    public partial class ChangeOrder
    {
        public long ChangeOrderId { get; set; }
        public string Number { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ApproveDeadline { get; set; }
        public DateTime LastTouchedDate { get; set; }
        public long SubmitUserId { get; set; }
        public string SubmitUserName { get; set; }
        public DateTime SubmitEntered { get; set; }
        public long CurrentStateId { get; set; }
        public string CurrentStateName { get; set; }
        public DateTime CurrentStateEntered { get; set; }
        /// <summary>The activities (WorkflowActivity) that may be done from the current state.</summary>
        public ArrayList Activities { get; set; } = new ArrayList();

        public long RoutingId { get; set; }
        public long WorkflowId { get; set; }
        public long ForumId { get; set; }
        public List<long> ItemMasterIds { get; set; } = new List<long>();
        /// <summary>Item masters whose edit the change order allows (parallel to nothing: a set).</summary>
        public List<long> EditableItemMasterIds { get; set; } = new List<long>();
        public List<long> AttachmentIds { get; set; } = new List<long>();
        public List<long> FileMasterIds { get; set; } = new List<long>();
        /// <summary>Routing members of this change order: user id and role id pairs.</summary>
        public List<long[]> Members { get; set; } = new List<long[]>();
        public Dictionary<long, object> Properties { get; set; } = new Dictionary<long, object>();
        /// <summary>Association properties (change order, item, property definition, value).</summary>
        public List<object[]> ItemProperties { get; set; } = new List<object[]>();
        /// <summary>The activity begun and not yet completed or cancelled (0: none), and by whom.</summary>
        public long ActivityInProgress { get; set; }
        public long ActivityUserId { get; set; }
        /// <summary>The user editing the change order (0: none).</summary>
        public long EditUserId { get; set; }
        /// <summary>Whether the current user can't change it now (closed, cancelled, or in another user's edit).</summary>
        public bool ReadOnly { get; set; }

        public ChangeOrder Copy() { return (ChangeOrder)MemberwiseClone(); }
    }

    public partial class ChangeOrderLite
    {
        public long ChangeOrderId { get; set; }
        public string Number { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime ApproveDeadline { get; set; }
        public DateTime LastTouchedDate { get; set; }
    }

    public partial class ChangeOrderEntitiesAssociation
    {
        public long ChangeOrderId { get; set; }
        public long[] EntityIds { get; set; }
    }

    public partial class ChangeOrderParticipant
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A change order workflow: its states and the activities between them.</summary>
    public partial class ChangeOrderWorkflow
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool Active { get; set; }
        public bool Default { get; set; }
    }

    public partial class WorkflowState
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A routing (store row): who takes which role of a workflow for the change orders that use it.</summary>
    public partial class Routing
    {
        public long Id { get; set; }
        public long WorkflowId { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public bool InUse { get; set; }
        public bool Default { get; set; }
        public bool ReqAllApproval { get; set; }
        /// <summary>User id and role id pairs.</summary>
        public List<long[]> Members { get; set; } = new List<long[]>();
    }

    /// <summary>A change order numbering scheme (store row): prefix-less counter of a field length.</summary>
    public partial class NumberingScheme
    {
        public NumberingScheme() { }

        public NumberingScheme(long id, string name, string description, bool isDefault, bool isInUse, string workgroupLabel)
        {
            Id = id;
            Name = name;
            Description = description;
            IsDefault = isDefault;
            IsInUse = isInUse;
            WorkgroupLabel = workgroupLabel;
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
        public bool IsInUse { get; set; }
        public bool IsActive { get; set; } = true;
        public string WorkgroupLabel { get; set; }
        public int StartNumber { get; set; } = 1;
        public int NumberFieldLength { get; set; } = 6;
        public bool WorkgroupLabelFieldIncluded { get; set; }
        public int NextNumber { get; set; }
    }

    /// <summary>A message of a forum (the comments of a change order or an item), store row.</summary>
    public partial class ForumMessage
    {
        public ForumMessage() { }

        public ForumMessage(long messageId, DateTime createDate, long createUserId, string createUserName, bool isNew,
            long forumId, long parentMessageId, string subject, string messageText)
        {
            MessageId = messageId;
            CreateDate = createDate;
            CreateUserId = createUserId;
            CreateUserName = createUserName;
            ForumId = forumId;
            ParentMessageId = parentMessageId;
            Subject = subject;
            MessageText = messageText;
        }

        public long MessageId { get; set; }
        public long ForumId { get; set; }
        public long ParentMessageId { get; set; }
        public string Subject { get; set; }
        public string MessageText { get; set; }
        public DateTime CreateDate { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
    }

    /// <summary>A file attached to a forum message (store row).</summary>
    public partial class ForumMessageFileAssociation
    {
        public ForumMessageFileAssociation() { }

        public ForumMessageFileAssociation(long id, DateTime createDate, long createUserId, string createUserName, long fromId, long toId, bool isNew)
        {
            Id = id;
            FromId = fromId;
            ToId = toId;
        }

        public long Id { get; set; }
        /// <summary>The message.</summary>
        public long FromId { get; set; }
        /// <summary>The file.</summary>
        public long ToId { get; set; }
    }

    public partial class ForumMessageEmail
    {
        public ForumMessageEmail() { }

        public ForumMessageEmail(string[] recipientArr, string subject, string body)
        {
            RecipientArr = recipientArr;
            Subject = subject;
            Body = body;
        }

        public string[] RecipientArr { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    /// <summary>A forum (store row): the comments of one change order or item.</summary>
    public partial class Forum
    {
        public long Id { get; set; }
        public long EntityId { get; set; }
        public string EntityClassId { get; set; }
    }

    /// <summary>An e-mail that would be sent (store row): this machine has no mail server.</summary>
    public partial class SentEmail
    {
        public long Id { get; set; }
        public DateTime Date { get; set; }
        public string From { get; set; }
        public string[] To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string[] Attachments { get; set; }
    }

    /// <summary>Change order settings of the knowledge vault (store row, one).</summary>
    public partial class ChangeOrderSettings
    {
        public long Id { get; set; }
        public long MarkupFolderId { get; set; }
        public int MarkupFolderConfig { get; set; } = 1;
        public bool RequireReviewLifeCycleStateBeforeChangeOrderReview { get; set; }
        public long DefaultWorkflowId { get; set; } = 1;
        /// <summary>Job types per state and activity ("state/activity").</summary>
        public Dictionary<string, List<string>> JobTypes { get; set; } = new Dictionary<string, List<string>>();
    }
}

namespace Connectivity.Process.Objects
{
    /// <summary>What rolling back item life cycle states would do, as the change order service hands it out.</summary>
    public partial class RollbackItemLifeCycleStatesInfo : Connectivity.Product.Objects.RollbackItemLifeCycleStatesInfo
    {
    }
}

namespace Connectivity.Process.Objects
{
    public enum ChangeOrderMarkupFolderConfig
    {
        UserSelectedFolder = 1,
        CommonMarkupFolder = 2,
        SameAsMarkupFile = 3
    }
}
