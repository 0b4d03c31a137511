// Stand-in for the server core's Connectivity.Process.Services.ChangeOrderService: change orders kept in
// the store, routed through one workflow (Workflow.cs): Create, Open, Work, Check, Review, Approved,
// Closed or Cancelled; each activity leads from one state to another and belongs to a role that routing
// members take. Comments go to the change order's forum (ForumService); e-mails are recorded, not sent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Process.Objects;
using Connectivity.Product.Objects;
using Connectivity.Product.Services;
using Connectivity.Server.Storage;
using ChangeOrder = Connectivity.Process.Objects.ChangeOrder;

namespace Connectivity.Process.Services
{
    public partial class ChangeOrderService
    {
        static Table<ChangeOrder> ChangeOrders { get { return Store.Table<ChangeOrder>("ChangeOrder"); } }
        static Table<WorkflowCaseActivityHistory> History { get { return Store.Table<WorkflowCaseActivityHistory>("ChangeOrderActivityHistory"); } }
        static Table<ChangeOrderSettings> SettingsTable { get { return Store.Table<ChangeOrderSettings>("ChangeOrderSettings"); } }
        static readonly ItemService items = new ItemService();

        static ChangeOrderSettings Settings { get { return SettingsTable.Find(1) ?? new ChangeOrderSettings { Id = 1 }; } }

        static void SaveSettings(Action<ChangeOrderSettings> change)
        {
            ChangeOrderSettings s = Settings;
            change(s);
            SettingsTable.Put(1, s);
        }

        internal static ChangeOrder Find(long changeOrderId)
        {
            ChangeOrder co = ChangeOrders.Find(changeOrderId);
            if (co == null)
                throw new EncodableException(ProcessServiceErrCodes.BadChangeOrderId, changeOrderId.ToString());
            return Workflow.Fill(co);
        }

        static long UserId { get { return Workflow.UserId; } }

        #region Reading

        public ArrayList GetChangeOrders() { return new ArrayList(ChangeOrders.All().Select(Workflow.Fill).ToList()); }

        public ArrayList GetChangeOrdersByIds(long[] changeOrderIds)
        {
            return new ArrayList((changeOrderIds ?? new long[0]).Select(id => ChangeOrders.Find(id)).Where(c => c != null).Select(Workflow.Fill).ToList());
        }

        /// <summary>The open change orders on which the current user may do an activity now.</summary>
        public ArrayList GetChangeOrderWorklist()
        {
            return new ArrayList(ChangeOrders.All().Select(Workflow.Fill).Where(co => co.Activities.Count > 0 && Workflow.UserActivities(co, UserId).Any()).ToList());
        }

        public ArrayList GetChangeOrderLiteWorklist()
        {
            return new ArrayList(GetChangeOrderWorklist().Cast<ChangeOrder>().Select(co => new ChangeOrderLite
            {
                ChangeOrderId = co.ChangeOrderId, Number = co.Number, Title = co.Title, Description = co.Description,
                ApproveDeadline = co.ApproveDeadline, LastTouchedDate = co.LastTouchedDate
            }).ToList());
        }

        public ChangeOrder GetChangeOrderByNumber(string changeOrderNumber)
        {
            ChangeOrder co = ChangeOrders.Where(c => string.Equals(c.Number, changeOrderNumber, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (co == null)
                throw new EncodableException(ProductErrCodes.ChangeOrderNumberNotFound, changeOrderNumber);
            return Workflow.Fill(co);
        }

        /// <summary>A change order with what it holds: its attachments, the tips of its items, its files, which
        /// items it lets be edited, its forum, routing and workflow.</summary>
        public ChangeOrder GetChangeOrderGroupById(long changeOrderId, ref long[] attachmentIds, ref long[] itemIterationIds, ref long[] fileIterationIds,
            ref bool[] itemAllowEdits, ref long forumId, ref Routing routing, ref ChangeOrderWorkflow workflow)
        {
            ChangeOrder co = Find(changeOrderId);
            attachmentIds = co.AttachmentIds.ToArray();
            List<ItemRevision> tips = co.ItemMasterIds.Select(Items.Tip).Where(t => t != null).ToList();
            itemIterationIds = tips.Select(t => t.ItemIterationId).ToArray();
            itemAllowEdits = tips.Select(t => co.EditableItemMasterIds.Contains(t.ItemId)).ToArray();
            fileIterationIds = co.FileMasterIds.ToArray();
            forumId = co.ForumId;
            routing = Routings.Find(co.RoutingId);
            workflow = Workflow.Get(co.WorkflowId);
            return co;
        }

        public ChangeOrderEntitiesAssociation[] GetAssociationsByChangeOrderIDs(long[] changeOrderIds, string entityClassId)
        {
            return (changeOrderIds ?? new long[0]).Select(id =>
            {
                ChangeOrder co = Find(id);
                List<long> ids = entityClassId == "FILE" ? co.FileMasterIds : entityClassId == "ITEM" ? co.ItemMasterIds : co.AttachmentIds;
                return new ChangeOrderEntitiesAssociation { ChangeOrderId = id, EntityIds = ids.ToArray() };
            }).ToArray();
        }

        /// <summary>The change orders that hold an item, and the item's tip for each.</summary>
        public ArrayList GetChangeOrderItemRevisionsByItemMasterId(long itemMasterId, ref ArrayList itemRevisionIds)
        {
            ItemRevision tip = Items.TipOrThrow(itemMasterId);
            List<ChangeOrder> cos = ChangeOrders.Where(c => c.ItemMasterIds.Contains(itemMasterId)).Select(Workflow.Fill).ToList();
            itemRevisionIds = new ArrayList(cos.Select(c => (object)tip.ItemIterationId).ToList());
            return new ArrayList(cos);
        }

        public ChangeOrder[] GetChangeOrderFileItersByFileMasterId(long fileMasterId, ref long[] verNumArray)
        {
            List<ChangeOrder> cos = ChangeOrders.Where(c => c.FileMasterIds.Contains(fileMasterId)).Select(Workflow.Fill).ToList();
            verNumArray = cos.Select(c => (long)Files.Version(fileMasterId)).ToArray();
            return cos.ToArray();
        }

        public ArrayList GetAllChangeOrderParticipants()
        {
            return new ArrayList(Store.Table<User>().Where(u => u.IsActive).Select(u => new ChangeOrderParticipant { Id = u.Id, Name = u.Name }).ToList());
        }

        public ArrayList GetChangeOrderActivityHistory(long changeOrderId)
        {
            Find(changeOrderId);
            return new ArrayList(History.Where(h => h.ChangeOrderId == changeOrderId));
        }

        /// <summary>Change orders whose number, title or description holds each condition's text (property
        /// conditions: the change order's property values); sorted by number.</summary>
        public ArrayList FindChangeOrdersBySearchConditions(SearchCondition[] conditions, SortCondition[] sorts, ref string bookmark, out SearchStatus searchStatus)
        {
            // The sort conditions are ignored here and hits always come back ordered by number,
            // all in one call: the bookmark is set empty and indexing is reported complete. The
            // server's search applies the given sorts and returns results a page at a time, with a
            // bookmark to fetch the next page.
            List<ChangeOrder> found = ChangeOrders.All().Where(co => (conditions ?? new SearchCondition[0]).All(c => Workflow.Matches(co, c))).Select(Workflow.Fill).OrderBy(c => c.Number).ToList();
            searchStatus = new SearchStatus { TotalHits = found.Count, IndexingStatus = IndexingStatus.IndexingComplete };
            bookmark = string.Empty;
            return new ArrayList(found);
        }

        #endregion

        #region Create, edit, delete

        /// <summary>A new change order in state Create, routed by a routing (0: the default one), numbered by the
        /// default scheme when no number is given; comments go to its new forum.</summary>
        public ChangeOrder AddChangeOrder(long routingId, string number, string title, string description, DateTime approveDeadline,
            long[] itemMasterIds, long[] attachmentIds, long[] fileMasterIds, PropertyInstance[] properties, AssociationPropertyItem[] assocProperties,
            ForumMessage[] comments, ArrayList[] commentAttachments, ForumMessageEmail[] notifyEmails)
        {
            Routing routing = routingId > 0 ? Routings.Find(routingId) : Routings.Where(r => r.Default).FirstOrDefault();
            if (routing == null)
                throw new EncodableException(ProductErrCodes.RoutingNotFound, routingId.ToString());
            if (string.IsNullOrEmpty(number))
                number = GetChangeOrderNumber(0);
            else if (ChangeOrders.Where(c => string.Equals(c.Number, number, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(ProductErrCodes.ChangeOrderNumberExists, number);
            foreach (long id in itemMasterIds ?? new long[0]) Items.TipOrThrow(id);
            DateTime now = DateTime.UtcNow;
            ChangeOrder co = ChangeOrders.Add(id => new ChangeOrder
            {
                ChangeOrderId = id, Number = number, Title = title, Description = description, ApproveDeadline = approveDeadline,
                CreateUserId = UserId, CreateUserName = Workflow.UserName, CreateDate = now, LastTouchedDate = now,
                CurrentStateId = Workflow.Create, CurrentStateEntered = now, RoutingId = routing.Id, WorkflowId = routing.WorkflowId,
                ItemMasterIds = (itemMasterIds ?? new long[0]).Distinct().ToList(), AttachmentIds = (attachmentIds ?? new long[0]).ToList(),
                FileMasterIds = (fileMasterIds ?? new long[0]).ToList(), Members = routing.Members.ToList()
            });
            long forum = ForumService.NewForum(co.ChangeOrderId, "CO");
            ChangeOrders.Update(co.ChangeOrderId, c => c.ForumId = forum);
            SetProperties(co.ChangeOrderId, properties, null);
            SetItemProperties(co.ChangeOrderId, assocProperties, null);
            ForumService.Post(forum, comments, commentAttachments);
            Email.Record(notifyEmails);
            Workflow.Log(co.ChangeOrderId, 0, "Create", Workflow.Create);
            Routings.Update(routing.Id, r => r.InUse = true);
            return Find(co.ChangeOrderId);
        }

        /// <summary>Opens a change order for edit by the current user (one editor at a time; closed ones can't).</summary>
        public ChangeOrder EditChangeOrder(long changeOrderId)
        {
            ChangeOrder co = Find(changeOrderId);
            if (co.CurrentStateId == Workflow.Closed || co.CurrentStateId == Workflow.Cancelled)
                throw new EncodableException(ProductErrCodes.ActivityNotAllowed, co.Number, co.CurrentStateName);
            if (co.EditUserId != 0 && co.EditUserId != UserId)
                throw new EncodableException(ProductErrCodes.ActivityNotAllowed, co.Number, "locked");
            ChangeOrders.Update(changeOrderId, c => c.EditUserId = UserId);
            return Find(changeOrderId);
        }

        public ChangeOrder UndoEditChangeOrder(long changeOrderId)
        {
            Find(changeOrderId);
            ChangeOrders.Update(changeOrderId, c => c.EditUserId = 0);
            return Find(changeOrderId);
        }

        /// <summary>Writes an edit and ends it: text, items, attachments, files, properties, comments, routing and members.</summary>
        public ChangeOrder UpdateChangeOrder(long changeOrderId, string number, string title, string description, DateTime approveDeadline,
            long[] addItemMasterIds, long[] delItemMasterIds, long[] addAttmtMasterIds, long[] delAttmtMasterIds, long[] addFileMasterIds, long[] delFileMasterIds,
            PropertyInstance[] properties, long[] delPropDefIds, ForumMessage[] comments, ArrayList[] commentAttachments, ForumMessageEmail[] notifyEmails,
            AssociationPropertyItem[] assocProperties, long[] delAssocPropIds, long routingId, ArrayList addMembers, ArrayList addRoleIds, ArrayList delMembers, ArrayList delRoleIds)
        {
            ChangeOrder co = Find(changeOrderId);
            if (co.EditUserId != UserId)
                throw new EncodableException(ProductErrCodes.ActivityNotAllowed, co.Number, "not open for edit");
            if (!string.IsNullOrEmpty(number) && !string.Equals(number, co.Number, StringComparison.OrdinalIgnoreCase)
                && ChangeOrders.Where(c => string.Equals(c.Number, number, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(ProductErrCodes.ChangeOrderNumberExists, number);
            foreach (long id in addItemMasterIds ?? new long[0]) Items.TipOrThrow(id);
            ChangeOrders.Update(changeOrderId, c =>
            {
                if (!string.IsNullOrEmpty(number)) c.Number = number;
                c.Title = title;
                c.Description = description;
                c.ApproveDeadline = approveDeadline;
                Change(c.ItemMasterIds, addItemMasterIds, delItemMasterIds);
                c.EditableItemMasterIds.RemoveAll(id => !c.ItemMasterIds.Contains(id));
                Change(c.AttachmentIds, addAttmtMasterIds, delAttmtMasterIds);
                Change(c.FileMasterIds, addFileMasterIds, delFileMasterIds);
                if (routingId > 0 && routingId != c.RoutingId)
                {
                    Routing r = Routings.Find(routingId);
                    if (r == null) throw new EncodableException(ProductErrCodes.RoutingNotFound, routingId.ToString());
                    c.RoutingId = routingId;
                    c.Members = r.Members.ToList();
                }
                Workflow.ChangeMembers(c.Members, addMembers, addRoleIds, delMembers, delRoleIds);
                c.EditUserId = 0;
                c.LastTouchedDate = DateTime.UtcNow;
            });
            SetProperties(changeOrderId, properties, delPropDefIds);
            SetItemProperties(changeOrderId, assocProperties, delAssocPropIds);
            ForumService.Post(co.ForumId, comments, commentAttachments);
            Email.Record(notifyEmails);
            return Find(changeOrderId);
        }

        static void Change(List<long> list, long[] add, long[] del)
        {
            foreach (long id in add ?? new long[0]) if (!list.Contains(id)) list.Add(id);
            foreach (long id in del ?? new long[0]) list.Remove(id);
        }

        public void UpdateChangeOrderProperties(long[] changeOrderIds, long[] propDefIds, object[] values)
        {
            if (changeOrderIds == null || propDefIds == null || values == null || propDefIds.Length != values.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS);
            foreach (long id in changeOrderIds)
            {
                Find(id);
                ChangeOrders.Update(id, c => { for (int i = 0; i < propDefIds.Length; i++) c.Properties[propDefIds[i]] = values[i]; });
            }
        }

        static void SetProperties(long changeOrderId, PropertyInstance[] properties, long[] delPropDefIds)
        {
            ChangeOrders.Update(changeOrderId, c =>
            {
                foreach (PropertyInstance p in properties ?? new PropertyInstance[0]) c.Properties[p.PropertyDefinitionId] = p.Value;
                foreach (long id in delPropDefIds ?? new long[0]) c.Properties.Remove(id);
            });
        }

        static void SetItemProperties(long changeOrderId, AssociationPropertyItem[] properties, long[] delIds)
        {
            ChangeOrders.Update(changeOrderId, c =>
            {
                foreach (AssociationPropertyItem p in properties ?? new AssociationPropertyItem[0])
                {
                    c.ItemProperties.RemoveAll(x => Convert.ToInt64(x[1]) == p.ToId && Convert.ToInt64(x[2]) == p.PropertyDefinitionId);
                    c.ItemProperties.Add(new object[] { changeOrderId, p.ToId, p.PropertyDefinitionId, p.Value });
                }
                foreach (long id in delIds ?? new long[0]) c.ItemProperties.RemoveAll(x => Convert.ToInt64(x[2]) == id);
            });
        }

        /// <summary>Deletes change orders still in Create (others hold history that must stay).</summary>
        public void DeleteChangeOrders(long[] changeOrderIds)
        {
            foreach (long id in changeOrderIds ?? new long[0])
            {
                ChangeOrder co = Find(id);
                if (co.CurrentStateId != Workflow.Create)
                    throw new EncodableException(ProductErrCodes.ActivityNotAllowed, co.Number, co.CurrentStateName);
            }
            DeleteChangeOrdersUnconditional(changeOrderIds);
        }

        public void DeleteChangeOrdersUnconditional(long[] changeOrderIds)
        {
            foreach (long id in changeOrderIds ?? new long[0])
            {
                ChangeOrder co = Find(id);
                foreach (WorkflowCaseActivityHistory h in History.Where(x => x.ChangeOrderId == id)) History.Remove(h.Id);
                ForumService.DeleteForum(co.ForumId);
                ChangeOrders.Remove(id);
            }
        }

        public ChangeOrder SetChangeOrderItemEditable(long changeOrderId, long itemMasterId, bool allowEdit, ref long[] attachmentIds, ref long[] itemIterationIds,
            ref long[] fileIterationIds, ref bool[] itemAllowEdits, ref long forumId, ref Routing routing, ref ChangeOrderWorkflow workflow)
        {
            ChangeOrder co = Find(changeOrderId);
            if (!co.ItemMasterIds.Contains(itemMasterId))
                throw new CoreException(ProductErrCodes.ItemNotFound, itemMasterId.ToString());
            ChangeOrders.Update(changeOrderId, c => { c.EditableItemMasterIds.Remove(itemMasterId); if (allowEdit) c.EditableItemMasterIds.Add(itemMasterId); });
            return GetChangeOrderGroupById(changeOrderId, ref attachmentIds, ref itemIterationIds, ref fileIterationIds, ref itemAllowEdits, ref forumId, ref routing, ref workflow);
        }

        #endregion

        #region Workflow activities

        /// <summary>Starts an activity: the change order must still be in the state the caller saw (same state,
        /// entered at the same time), the activity must lead from it, and the user must hold its role.</summary>
        public ChangeOrder BeginChangeOrderActivity(long changeOrderId, long activityId, long stateId, DateTime stateEntered)
        {
            ChangeOrder co = Find(changeOrderId);
            WorkflowActivity activity = Workflow.Verify(co, activityId, stateId, stateEntered, UserId);
            if (co.ActivityInProgress != 0 && co.ActivityUserId != UserId)
                throw new EncodableException(ProductErrCodes.ActivityNotAllowed, co.Number, "busy");
            ChangeOrders.Update(changeOrderId, c => { c.ActivityInProgress = activity.Id; c.ActivityUserId = UserId; });
            return Find(changeOrderId);
        }

        /// <summary>Completes an activity: the change order goes to the activity's state. Submitting needs items or
        /// files; closing releases the change order's items (effective from effStart, or now, to effEnd).</summary>
        public ChangeOrder CompleteChangeOrderActivity(long changeOrderId, long activityId, long stateId, DateTime stateEntered,
            ForumMessage[] comments, ArrayList[] commentAttachments, ForumMessageEmail[] notifyEmails, DateTime effStart, DateTime effEnd)
        {
            ChangeOrder co = Find(changeOrderId);
            WorkflowActivity activity = Workflow.Verify(co, activityId, stateId, stateEntered, UserId);
            if (activity.ToStateId == Workflow.Closed)
            {
                long[] toRelease = co.ItemMasterIds.Where(id => Items.Tip(id) != null && Items.Tip(id).LifeCycleState != Items.Released).ToArray();
                if (toRelease.Length > 0)
                {
                    SetItemLifeCycleStateResults r = items.SetState(toRelease.Select(id => Items.Tip(id).ItemIterationId).ToArray(), Items.Released, true, effStart, effEnd, false, true);
                    if (r.PrimaryRestrictions.Count > 0)
                    {
                        Restrictions restrictions = new Restrictions();
                        foreach (ProductRestriction p in r.PrimaryRestrictions) restrictions.Add(p);
                        throw restrictions;
                    }
                }
            }
            DateTime now = DateTime.UtcNow;
            ChangeOrders.Update(changeOrderId, c =>
            {
                c.CurrentStateId = activity.ToStateId;
                c.CurrentStateEntered = now;
                c.LastTouchedDate = now;
                c.ActivityInProgress = 0;
                c.ActivityUserId = 0;
                if (activity.FromStateId == Workflow.Create) { c.SubmitUserId = UserId; c.SubmitUserName = Workflow.UserName; c.SubmitEntered = now; }
                if (activity.ToStateId == Workflow.Closed || activity.ToStateId == Workflow.Cancelled) c.EditableItemMasterIds.Clear();
            });
            ForumService.Post(co.ForumId, comments, commentAttachments);
            Email.Record(notifyEmails);
            Workflow.Log(changeOrderId, activity.Id, activity.Name, activity.ToStateId);
            return Find(changeOrderId);
        }

        public ChangeOrder CancelChangeOrderActivity(long changeOrderId, long activityId)
        {
            Find(changeOrderId);
            ChangeOrders.Update(changeOrderId, c => { if (c.ActivityInProgress == activityId) { c.ActivityInProgress = 0; c.ActivityUserId = 0; } });
            return Find(changeOrderId);
        }

        public void AddComment(long changeOrderId, ForumMessage[] comments, ArrayList[] commentAttachments, ForumMessageEmail[] notifyEmails)
        {
            ChangeOrder co = Find(changeOrderId);
            ForumService.Post(co.ForumId, comments, commentAttachments);
            Email.Record(notifyEmails);
            ChangeOrders.Update(changeOrderId, c => c.LastTouchedDate = DateTime.UtcNow);
        }

        /// <summary>Adds markup files to a change order (as attachments) with the comments about them.</summary>
        public void AddMarkup(long changeOrderId, long[] addFileIds, ForumMessage[] comments, ArrayList[] commentAttachments, ForumMessageEmail[] notifyEmails)
        {
            Find(changeOrderId);
            ChangeOrders.Update(changeOrderId, c => Change(c.AttachmentIds, addFileIds, null));
            AddComment(changeOrderId, comments, commentAttachments, notifyEmails);
        }

        public bool CheckMessageEmailEnabled() { return Email.Enabled; }

        /// <summary>The text of a notification about a change order: its number, state, title and (unless left out) what it holds.</summary>
        public string GetEmailBodyByChangeOrderId(long changeOrderId, string changeOrderNumber, string stateName, bool excludeRelatedObjects)
        {
            ChangeOrder co = Find(changeOrderId);
            var body = new System.Text.StringBuilder();
            body.AppendLine("Change order " + (changeOrderNumber ?? co.Number) + ": " + co.Title);
            body.AppendLine("State: " + (stateName ?? co.CurrentStateName));
            if (!excludeRelatedObjects)
            {
                foreach (long id in co.ItemMasterIds)
                {
                    ItemRevision tip = Items.Tip(id);
                    if (tip != null) body.AppendLine("Item " + tip.ItemNumber + " " + tip.RevisionNumber + ": " + tip.Title);
                }
                foreach (long id in co.FileMasterIds) body.AppendLine("File " + Files.Name(id));
            }
            return body.ToString();
        }

        public long[] GetUnreleasedChildMasterIDsByItemMasterIDs(long changeOrderId, long[] itemMasterIds, bool recursive)
        {
            Find(changeOrderId);
            HashSet<long> found = new HashSet<long>();
            Queue<long> todo = new Queue<long>(itemMasterIds ?? new long[0]);
            while (todo.Count > 0)
            {
                ItemRevision tip = Items.TipOrThrow(todo.Dequeue());
                foreach (ItemIterationDependency row in Items.Links.Where(l => l.ParentItemVersion == tip.ItemIterationId))
                {
                    ItemRevision child = Items.Tip(row.ChildItemMaster);
                    if (child == null || child.LifeCycleState == Items.Released || !found.Add(child.ItemId)) continue;
                    if (recursive) todo.Enqueue(child.ItemId);
                }
            }
            return found.ToArray();
        }

        #endregion

        #region Items' life cycle through a change order

        public ArrayList GetLifeCycleDefs() { return items.GetLifeCycleDefs(); }

        public ArrayList EditItemLifeCycleStates(long changeOrderId, long[] itemRevisionIds)
        {
            CheckItemsOn(Find(changeOrderId), itemRevisionIds);
            return items.EditItemLifeCycleStates(itemRevisionIds);
        }

        public SetItemLifeCycleStateResults SetItemLifeCycleStates(long changeOrderId, long[] itemIds, long lifeCycleState, bool applyToChildren, bool skipRevBump)
        {
            CheckItemsOn(Find(changeOrderId), itemIds);
            return items.SetState(itemIds, lifeCycleState, applyToChildren, DateTime.MinValue, DateTime.MinValue, skipRevBump, true);
        }

        /// <summary>Commits state changes made through the change order: each revision given becomes the tip of its item.</summary>
        public void CommitItemLifeCycleStates(long changeOrderId, ItemRevision[] itemRevisions)
        {
            ChangeOrder co = Find(changeOrderId);
            foreach (ItemRevision rev in itemRevisions ?? new ItemRevision[0])
            {
                ItemRevision it = Items.Iteration(rev.ItemIterationId);
                if (!co.ItemMasterIds.Contains(it.ItemId))
                    throw Items.Restriction(ProductRestrictionCodes.ItemMustBeOnAnActiveChangeOrder, it.ItemNumber, co.Number);
                if (!it.Committed) Items.Iterations.Update(it.ItemIterationId, i => i.Committed = true);
            }
        }

        /// <summary>Undoes state changes not committed: the items' open iterations go away.</summary>
        public void UndoItemLifeCycleStates(long changeOrderId, long[] itemIds)
        {
            CheckItemsOn(Find(changeOrderId), itemIds);
            foreach (long id in itemIds)
            {
                ItemRevision open = Items.OpenEdit(Items.Iteration(id).ItemId);
                if (open != null) Items.RemoveIteration(open.ItemIterationId);
            }
        }

        static void CheckItemsOn(ChangeOrder co, long[] itemIds)
        {
            foreach (long id in itemIds ?? new long[0])
            {
                ItemRevision it = Items.Iteration(id);
                if (!co.ItemMasterIds.Contains(it.ItemId))
                    throw Items.Restriction(ProductRestrictionCodes.ItemMustBeOnAnActiveChangeOrder, it.ItemNumber, co.Number);
                if (co.CurrentStateId == Workflow.Closed || co.CurrentStateId == Workflow.Cancelled)
                    throw Items.Restriction(ProductRestrictionCodes.ItemCantRollbackItemHistoryOnAClosedChangeOrder, it.ItemNumber, co.Number);
            }
        }

        public Connectivity.Process.Objects.RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            // alsoApplyToItemsInSameFile is ignored here, so only the given item masters are
            // filled in. The server's rollback also takes in the other items that come from the
            // same file when this is true.
            Connectivity.Process.Objects.RollbackItemLifeCycleStatesInfo info = new Connectivity.Process.Objects.RollbackItemLifeCycleStatesInfo();
            ItemService.FillRollback(info, itemMasterIds);
            return info;
        }

        public void CommitRollbackItemLifeCycleStates(long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            items.CommitRollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile);
        }

        public void UndoRollbackItemLifeCycleStates(long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            items.UndoRollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile);
        }

        public bool GetRequireReviewLifeCycleStateBeforeChangeOrderReview() { return Settings.RequireReviewLifeCycleStateBeforeChangeOrderReview; }

        public void SetRequireReviewLifeCycleStateBeforeChangeOrderReview(bool requireReview) { SaveSettings(s => s.RequireReviewLifeCycleStateBeforeChangeOrderReview = requireReview); }

        #endregion

        #region Settings: markup folder, workflow, job types

        public long GetChangeOrderMarkupFolderId() { return Settings.MarkupFolderId; }

        public void SetChangeOrderMarkupFolderId(long folderId) { SaveSettings(s => s.MarkupFolderId = folderId); }

        public ChangeOrderMarkupFolderConfig GetChangeOrderMarkupFolderConfiguration() { return (ChangeOrderMarkupFolderConfig)Settings.MarkupFolderConfig; }

        public void SetChangeOrderMarkupFolderConfiguration(Enum config) { SaveSettings(s => s.MarkupFolderConfig = Convert.ToInt32(config)); }

        public ArrayList GetAllActiveWorkflows() { return new ArrayList(Workflow.All().Where(w => w.Active).ToList()); }

        public ChangeOrderWorkflow GetDefaultWorkflow() { return Workflow.Get(Settings.DefaultWorkflowId); }

        public void SetDefaultWorkflow(long workflowId)
        {
            Workflow.Get(workflowId);
            SaveSettings(s => s.DefaultWorkflowId = workflowId);
        }

        /// <summary>The workflow's states and its activities.</summary>
        public void GetWorkflowInfo(long workflowId, ref ArrayList states, ref ArrayList activities)
        {
            Workflow.Get(workflowId);
            states = new ArrayList(Workflow.States.ToList());
            activities = new ArrayList(Workflow.Activities.ToList());
        }

        public void UpdateChangeOrderStateTransitionJobTypes(long stateId, long activityId, string[] jobTypes)
        {
            SaveSettings(s => s.JobTypes[stateId + "/" + activityId] = (jobTypes ?? new string[0]).ToList());
        }

        public List<List<string>> GetJobTypesByChangeOrderStateTransitionIds(long[] stateIds, long[] activityIds)
        {
            ChangeOrderSettings s = Settings;
            List<List<string>> result = new List<List<string>>();
            for (int i = 0; i < stateIds.Length; i++)
            {
                List<string> types;
                result.Add(s.JobTypes.TryGetValue(stateIds[i] + "/" + activityIds[i], out types) ? types : new List<string>());
            }
            return result;
        }

        #endregion
    }

    /// <summary>The e-mails that would be sent (this machine has no mail server): recorded in the store.</summary>
    internal static partial class Email
    {
        /// <summary>
        /// This always returns true. The server's check reports whether e-mail is actually
        /// configured for notifications.
        /// </summary>
        public static bool Enabled { get { return true; } }

        public static void Record(ForumMessageEmail[] emails)
        {
            foreach (ForumMessageEmail e in emails ?? new ForumMessageEmail[0])
                Send(Workflow.UserName, e.RecipientArr, e.Subject, e.Body, null);
        }

        public static void Send(string from, string[] to, string subject, string body, string[] attachments)
        {
            Store.Table<SentEmail>("SentEmail").Add(id => new SentEmail { Id = id, Date = DateTime.UtcNow, From = from, To = to, Subject = subject, Body = body, Attachments = attachments });
        }
    }
}
