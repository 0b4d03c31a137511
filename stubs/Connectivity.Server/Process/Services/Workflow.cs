// Stand-in for the server core's change order workflow (Connectivity.Process): the one workflow, its
// states, activities and roles, which activities a change order allows now and to whom, and the
// history of activities done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Process.Objects;
using Connectivity.Server.Storage;
using ChangeOrder = Connectivity.Process.Objects.ChangeOrder;

namespace Connectivity.Process.Services
{
    internal static partial class Workflow
    {
        public const long Create = 1, Open = 2, Work = 3, Check = 4, Review = 5, Approved = 6, Closed = 7, Cancelled = 8;
        public const long ChangeAdministrator = 1, ChangeRequestor = 2, ResponsibleEngineer = 3, Checker = 4, Approver = 5, Notify = 6;

        public static readonly WorkflowState[] States =
        {
            new WorkflowState { Id = Create, Name = "Create" }, new WorkflowState { Id = Open, Name = "Open" },
            new WorkflowState { Id = Work, Name = "Work" }, new WorkflowState { Id = Check, Name = "Check" },
            new WorkflowState { Id = Review, Name = "Review" }, new WorkflowState { Id = Approved, Name = "Approved" },
            new WorkflowState { Id = Closed, Name = "Closed" }, new WorkflowState { Id = Cancelled, Name = "Cancelled" }
        };

        public static readonly WorkflowRole[] Roles =
        {
            new WorkflowRole { Id = ChangeAdministrator, Name = "Change Administrator" }, new WorkflowRole { Id = ChangeRequestor, Name = "Change Requestor" },
            new WorkflowRole { Id = ResponsibleEngineer, Name = "Responsible Engineer" }, new WorkflowRole { Id = Checker, Name = "Checker" },
            new WorkflowRole { Id = Approver, Name = "Approver" }, new WorkflowRole { Id = Notify, Name = "Notify" }
        };

        public static readonly WorkflowActivity[] Activities =
        {
            new WorkflowActivity { Id = 1, Name = "Submit", FromStateId = Create, ToStateId = Open, RoleId = ChangeRequestor },
            new WorkflowActivity { Id = 2, Name = "Assign", FromStateId = Open, ToStateId = Work, RoleId = ChangeAdministrator },
            new WorkflowActivity { Id = 3, Name = "Complete Work", FromStateId = Work, ToStateId = Check, RoleId = ResponsibleEngineer },
            new WorkflowActivity { Id = 4, Name = "Check", FromStateId = Check, ToStateId = Review, RoleId = Checker },
            new WorkflowActivity { Id = 5, Name = "Reject Check", FromStateId = Check, ToStateId = Work, RoleId = Checker },
            new WorkflowActivity { Id = 6, Name = "Approve", FromStateId = Review, ToStateId = Approved, RoleId = Approver },
            new WorkflowActivity { Id = 7, Name = "Reject", FromStateId = Review, ToStateId = Work, RoleId = Approver },
            new WorkflowActivity { Id = 8, Name = "Close", FromStateId = Approved, ToStateId = Closed, RoleId = ChangeAdministrator },
            new WorkflowActivity { Id = 9, Name = "Cancel", FromStateId = Open, ToStateId = Cancelled, RoleId = ChangeAdministrator },
            new WorkflowActivity { Id = 10, Name = "Cancel", FromStateId = Work, ToStateId = Cancelled, RoleId = ChangeAdministrator },
            new WorkflowActivity { Id = 11, Name = "Reopen", FromStateId = Cancelled, ToStateId = Open, RoleId = ChangeAdministrator }
        };

        public static IEnumerable<ChangeOrderWorkflow> All()
        {
            long dflt = (Store.Table<ChangeOrderSettings>("ChangeOrderSettings").Find(1) ?? new ChangeOrderSettings()).DefaultWorkflowId;
            yield return new ChangeOrderWorkflow { Id = 1, Name = "ChangeOrderWorkflow", DisplayName = ChangeOrders_.Display("ChangeOrderWorkflow"), Active = true, Default = dflt == 1 };
        }

        public static ChangeOrderWorkflow Get(long workflowId)
        {
            ChangeOrderWorkflow w = All().FirstOrDefault(x => x.Id == workflowId);
            if (w == null)
                throw new EncodableException(ProductErrCodes.WorkflowNotFound, workflowId.ToString());
            return w;
        }

        public static long UserId
        {
            get { SystemPrincipal p = SystemPrincipal.CurrentPrincipal; return p != null && p.Token != null ? p.Token.UserId : 0; }
        }

        public static string UserName
        {
            get { SystemPrincipal p = SystemPrincipal.CurrentPrincipal; return p != null && p.Token != null ? p.Token.UserName : "System"; }
        }

        /// <summary>Sets what is computed of a change order: its state's name and the activities allowed from it.</summary>
        public static ChangeOrder Fill(ChangeOrder co)
        {
            co.CurrentStateName = States.First(s => s.Id == co.CurrentStateId).Name;
            co.Activities = new ArrayList(Activities.Where(a => a.FromStateId == co.CurrentStateId).ToList());
            co.ReadOnly = co.CurrentStateId == Closed || co.CurrentStateId == Cancelled || (co.EditUserId != 0 && co.EditUserId != UserId);
            return co;
        }

        /// <summary>The activities of the change order's state that this user may do (the server itself, user 0, may do all): by a role the user holds in
        /// the change order's routing; the change administrators of the routing and the creator (for Submit)
        /// too.</summary>
        public static IEnumerable<WorkflowActivity> UserActivities(ChangeOrder co, long userId)
        {
            if (userId == 0) return Activities.Where(a => a.FromStateId == co.CurrentStateId);
            HashSet<long> roles = new HashSet<long>(co.Members.Where(m => m[0] == userId).Select(m => m[1]));
            if (co.CreateUserId == userId) roles.Add(ChangeRequestor);
            return Activities.Where(a => a.FromStateId == co.CurrentStateId && (roles.Contains(a.RoleId) || roles.Contains(ChangeAdministrator)));
        }

        /// <summary>The activity, if the change order is still as the caller saw it and the user may do it.</summary>
        public static WorkflowActivity Verify(ChangeOrder co, long activityId, long stateId, DateTime stateEntered, long userId)
        {
            if (co.CurrentStateId != stateId || (stateEntered != DateTime.MinValue && Math.Abs((co.CurrentStateEntered - stateEntered.ToUniversalTime()).TotalSeconds) > 1
                && Math.Abs((co.CurrentStateEntered - stateEntered).TotalSeconds) > 1))
                throw new EncodableException(ProductErrCodes.ChangeOrderStateChanged, co.Number, co.CurrentStateName);
            WorkflowActivity a = UserActivities(co, userId).FirstOrDefault(x => x.Id == activityId);
            if (a == null)
                throw new EncodableException(ProductErrCodes.ActivityNotAllowed, co.Number, activityId.ToString());
            return a;
        }

        public static void Log(long changeOrderId, long activityId, string activityName, long stateId)
        {
            Store.Table<WorkflowCaseActivityHistory>("ChangeOrderActivityHistory").Add(id => new WorkflowCaseActivityHistory
            {
                Id = id, ChangeOrderId = changeOrderId, ActivityId = activityId, ActivityName = activityName, ActivityStateId = stateId,
                ActivityStateName = States.First(s => s.Id == stateId).Name, ExecutionTime = DateTime.UtcNow, UserId = UserId, UserName = UserName
            });
        }

        /// <summary>Adds and removes (user, role) pairs; each user and role must exist.</summary>
        public static void ChangeMembers(List<long[]> members, ArrayList addUsers, ArrayList addRoles, ArrayList delUsers, ArrayList delRoles)
        {
            for (int i = 0; addUsers != null && i < addUsers.Count; i++)
            {
                long user = Convert.ToInt64(addUsers[i]), role = Convert.ToInt64(addRoles[i]);
                if (Store.Table<User>().Find(user) == null)
                    throw new EncodableException(CoreErrCodes.E_INVALIDPARAMS, "user " + user);
                if (!Roles.Any(r => r.Id == role))
                    throw new EncodableException(CoreErrCodes.E_INVALIDPARAMS, "role " + role);
                if (!members.Any(m => m[0] == user && m[1] == role)) members.Add(new[] { user, role });
            }
            for (int i = 0; delUsers != null && i < delUsers.Count; i++)
            {
                long user = Convert.ToInt64(delUsers[i]), role = Convert.ToInt64(delRoles[i]);
                members.RemoveAll(m => m[0] == user && m[1] == role);
            }
        }

        /// <summary>The members of a routing or change order for RoutingMembers: the members (one per user), their
        /// roles, the role definitions, and for each role whether members may be added and removed.</summary>
        public static void Describe(List<long[]> members, bool ofChangeOrder, ref ArrayList memberObjects, ref ArrayList[] memberRoles, ref ArrayList roleDefs, ref ArrayList rolesAdd, ref ArrayList rolesDel)
        {
            List<long> users = members.Select(m => m[0]).Distinct().ToList();
            memberObjects = new ArrayList();
            memberRoles = new ArrayList[users.Count];
            for (int i = 0; i < users.Count; i++)
            {
                long u = users[i];
                User user = Store.Table<User>().Find(u);
                string name = user == null ? u.ToString() : user.Name;
                memberObjects.Add(ofChangeOrder ? (object)new WorkflowCaseRoutingMember { UserId = u, UserName = name } : new WorkflowRoutingMember { UserId = u, UserName = name });
                memberRoles[i] = new ArrayList(members.Where(m => m[0] == u).Select(m => Roles.First(r => r.Id == m[1])).ToList());
            }
            roleDefs = new ArrayList(Roles.ToList());
            rolesAdd = new ArrayList(Roles.Select(r => (object)true).ToList());
            rolesDel = new ArrayList(Roles.Select(r => (object)(r.Id != ChangeAdministrator || members.Count(m => m[1] == ChangeAdministrator) > 1)).ToList());
        }

        /// <summary>Whether a change order matches a search condition: SearchText in its number, title or
        /// description, or in the value of the property the condition names.</summary>
        public static bool Matches(ChangeOrder co, SearchCondition c)
        {
            string text = c.SearchText ?? string.Empty;
            object value;
            if (c.PropertyDefinitionId > 0)
                return co.Properties.TryGetValue(c.PropertyDefinitionId, out value) && value != null && value.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
            return new[] { co.Number, co.Title, co.Description }.Any(s => s != null && s.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }

    internal static class ChangeOrders_
    {
        public static string Display(string name) { return Connectivity.Process.DataAccess.ChangeOrders.GetWorkflowString(name); }
    }
}
