// Stand-in for the server core's Connectivity.Process.Services.ChangeOrderService, part two: routings (who
// takes which role) of the workflow and of single change orders, and change order numbering schemes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Process.Objects;
using Connectivity.Server.Storage;
using ChangeOrder = Connectivity.Process.Objects.ChangeOrder;

namespace Connectivity.Process.Services
{
    public partial class ChangeOrderService
    {
        /// <summary>The routings; the first use makes the default one, with the administrator in every role.</summary>
        internal static Table<Routing> Routings
        {
            get
            {
                Table<Routing> t = Store.Table<Routing>("ChangeOrderRouting");
                if (!t.Exists)
                {
                    User admin = Store.Table<User>().Where(u => u.SystemName != null || u.Name == "Administrator").FirstOrDefault();
                    long adminId = admin == null ? 1 : admin.Id;
                    t.Add(id => new Routing { Id = id, WorkflowId = 1, Name = "Default", Active = true, Default = true, Members = Workflow.Roles.Select(r => new[] { adminId, r.Id }).ToList() });
                }
                return t;
            }
        }

        static Routing RoutingOrThrow(long routingId)
        {
            Routing r = Routings.Find(routingId);
            if (r == null)
                throw new EncodableException(ProductErrCodes.RoutingNotFound, routingId.ToString());
            return r;
        }

        public ArrayList GetRoutings(long workflowId)
        {
            Workflow.Get(workflowId);
            return new ArrayList(Routings.Where(r => r.WorkflowId == workflowId));
        }

        public Routing AddRouting(long workflowId, string name, bool reqAllApproval, ArrayList userIds, ArrayList roleIds)
        {
            Workflow.Get(workflowId);
            if (string.IsNullOrEmpty(name) || Routings.Where(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, name);
            List<long[]> members = new List<long[]>();
            Workflow.ChangeMembers(members, userIds, roleIds, null, null);
            return Routings.Add(id => new Routing { Id = id, WorkflowId = workflowId, Name = name, ReqAllApproval = reqAllApproval, Active = true, Members = members });
        }

        public void DeleteRouting(long routingId)
        {
            Routing r = RoutingOrThrow(routingId);
            if (r.Default || ChangeOrders.Where(c => c.RoutingId == routingId).Any())
                throw new EncodableException(ProductErrCodes.ActivityNotAllowed, r.Name, "in use");
            Routings.Remove(routingId);
        }

        public void SetDefaultRouting(long routingId)
        {
            RoutingOrThrow(routingId);
            foreach (Routing r in Routings.All()) Routings.Update(r.Id, x => x.Default = x.Id == routingId);
        }

        public Routing UpdateRouting(long routingId, bool reqAllApproval, bool active)
        {
            RoutingOrThrow(routingId);
            Routings.Update(routingId, r => { r.ReqAllApproval = reqAllApproval; r.Active = active || r.Default; });
            return Routings.Find(routingId);
        }

        public void GetRoutingRoleDefs(long workflowId, ref ArrayList roleDefs, ref ArrayList rolesAdd, ref ArrayList rolesDel)
        {
            Workflow.Get(workflowId);
            ArrayList members = null;
            ArrayList[] memberRoles = null;
            Workflow.Describe(new List<long[]>(), false, ref members, ref memberRoles, ref roleDefs, ref rolesAdd, ref rolesDel);
        }

        public void GetRoutingMembersByRoutingId(long routingId, ref ArrayList members, ref ArrayList[] memberRoles, ref ArrayList roleDefs, ref ArrayList rolesAdd, ref ArrayList rolesDel)
        {
            Workflow.Describe(RoutingOrThrow(routingId).Members, false, ref members, ref memberRoles, ref roleDefs, ref rolesAdd, ref rolesDel);
        }

        public void GetRoutingMembersByChangeOrderId(long changeOrderId, ref ArrayList members, ref ArrayList[] memberRoles, ref ArrayList roleDefs, ref ArrayList rolesAdd, ref ArrayList rolesDel)
        {
            Workflow.Describe(Find(changeOrderId).Members, true, ref members, ref memberRoles, ref roleDefs, ref rolesAdd, ref rolesDel);
        }

        public void AlterRoutingMembers(long routingId, ArrayList addUserIds, ArrayList addRoleIds, ArrayList delUserIds, ArrayList delRoleIds,
            ref ArrayList members, ref ArrayList[] memberRoles, ref ArrayList roleDefs, ref ArrayList rolesAdd, ref ArrayList rolesDel)
        {
            Routing r = RoutingOrThrow(routingId);
            Workflow.ChangeMembers(r.Members, addUserIds, addRoleIds, delUserIds, delRoleIds);
            Routings.Put(routingId, r);
            Workflow.Describe(r.Members, false, ref members, ref memberRoles, ref roleDefs, ref rolesAdd, ref rolesDel);
        }

        public void UpdateChangeOrderRouting(long changeOrderId, long routingId, ArrayList addUserIds, ArrayList addRoleIds, ArrayList delUserIds, ArrayList delRoleIds,
            ref ArrayList members, ref ArrayList[] memberRoles, ref ArrayList roleDefs, ref ArrayList rolesAdd, ref ArrayList rolesDel)
        {
            ChangeOrder co = Find(changeOrderId);
            if (routingId > 0 && routingId != co.RoutingId)
            {
                co.Members = RoutingOrThrow(routingId).Members.ToList();
                co.RoutingId = routingId;
            }
            Workflow.ChangeMembers(co.Members, addUserIds, addRoleIds, delUserIds, delRoleIds);
            ChangeOrders.Put(changeOrderId, co);
            Workflow.Describe(co.Members, true, ref members, ref memberRoles, ref roleDefs, ref rolesAdd, ref rolesDel);
        }

        /// <summary>Whether each user holds each of the roles given for it in the routing.</summary>
        public bool IsUserAllowedInRole(long routingId, List<long> userIds, List<List<long>> roleIds)
        {
            Routing r = RoutingOrThrow(routingId);
            for (int i = 0; i < userIds.Count; i++)
                foreach (long role in roleIds[i])
                    if (!r.Members.Any(m => m[0] == userIds[i] && (m[1] == role || m[1] == Workflow.ChangeAdministrator)))
                        return false;
            return true;
        }

        #region Numbering schemes

        internal static Table<NumberingScheme> Schemes
        {
            get
            {
                Table<NumberingScheme> t = Store.Table<NumberingScheme>("ChangeOrderNumberingScheme");
                if (!t.Exists)
                    t.Add(id => new NumberingScheme { Id = id, Name = "Default", Description = "Change orders numbered from 1", IsDefault = true, StartNumber = 1, NumberFieldLength = 6 });
                return t;
            }
        }

        static NumberingScheme SchemeOrThrow(long id)
        {
            NumberingScheme s = Schemes.Find(id);
            if (s == null)
                throw new EncodableException(ProductErrCodes.NumberingSchemeNotFound, id.ToString());
            return s;
        }

        static NumberingScheme WithUse(NumberingScheme s)
        {
            s.IsInUse = s.NextNumber > 0;
            return s;
        }

        public NumberingScheme AddNumberingScheme(string name, string description, bool isDefault, int startNumber, int numberFieldLength, bool workgroupLabelFieldIncluded)
        {
            if (string.IsNullOrEmpty(name) || numberFieldLength <= 0 || startNumber < 0)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, name);
            NumberingScheme s = Schemes.Add(id => new NumberingScheme { Id = id, Name = name, Description = description, StartNumber = startNumber, NumberFieldLength = numberFieldLength, WorkgroupLabelFieldIncluded = workgroupLabelFieldIncluded });
            if (isDefault) SetDefaultNumberingScheme(s.Id);
            return Schemes.Find(s.Id);
        }

        public void UpdateNumberingScheme(NumberingScheme scheme)
        {
            if (scheme == null) throw new CoreException(CoreErrCodes.ArguementNull, "scheme");
            SchemeOrThrow(scheme.Id);
            Schemes.Update(scheme.Id, s => { s.Name = scheme.Name; s.Description = scheme.Description; });
        }

        public void GetChangeOrderNumberSchemeProperties(long id, out int startNumber, out int numberFieldLength, out bool workgroupLabelFieldIncluded)
        {
            NumberingScheme s = SchemeOrThrow(id);
            startNumber = s.StartNumber;
            numberFieldLength = s.NumberFieldLength;
            workgroupLabelFieldIncluded = s.WorkgroupLabelFieldIncluded;
        }

        public void SetChangeOrderNumberSchemeProperties(long id, int startNumber, int numberFieldLength, bool workgroupLabelFieldIncluded)
        {
            SchemeOrThrow(id);
            Schemes.Update(id, s => { s.StartNumber = startNumber; s.NumberFieldLength = numberFieldLength; s.WorkgroupLabelFieldIncluded = workgroupLabelFieldIncluded; });
        }

        public void DeleteNumberingScheme(long numberingSchemeId)
        {
            NumberingScheme s = WithUse(SchemeOrThrow(numberingSchemeId));
            if (s.IsDefault || s.IsInUse)
                throw new EncodableException(ProductErrCodes.ActivityNotAllowed, s.Name, "in use");
            Schemes.Remove(numberingSchemeId);
        }

        public NumberingScheme[] ActivateNumberingScheme(long[] ids) { return SetActive(ids, true); }

        public NumberingScheme[] DeactivateNumberingScheme(long[] ids) { return SetActive(ids, false); }

        NumberingScheme[] SetActive(long[] ids, bool active)
        {
            return (ids ?? new long[0]).Select(id =>
            {
                SchemeOrThrow(id);
                Schemes.Update(id, s => s.IsActive = active || s.IsDefault);
                return WithUse(Schemes.Find(id));
            }).ToArray();
        }

        public void SetDefaultNumberingScheme(long numberingSchemeId)
        {
            SchemeOrThrow(numberingSchemeId);
            foreach (NumberingScheme s in Schemes.All()) Schemes.Update(s.Id, x => { x.IsDefault = x.Id == numberingSchemeId; if (x.IsDefault) x.IsActive = true; });
        }

        public NumberingScheme[] GetNumberingSchemes(NumSchmType category)
        {
            IEnumerable<NumberingScheme> all = Schemes.All();
            if (category == NumSchmType.Activated) all = all.Where(s => s.IsActive);
            else if (category != NumSchmType.All) all = all.Where(s => s.IsDefault);
            return all.Select(WithUse).ToArray();
        }

        /// <summary>The next number of a scheme (0: the default): the counter, zero-padded to the field length,
        /// after the site's workgroup label when the scheme includes it.</summary>
        public string GetChangeOrderNumber(long schemeId)
        {
            NumberingScheme s = schemeId > 0 ? SchemeOrThrow(schemeId) : Schemes.Where(x => x.IsDefault).First();
            if (!s.IsActive)
                throw new EncodableException(ProductErrCodes.NumberingSchemeNotFound, s.Name);
            string number;
            do
            {
                long next = Math.Max(s.NextNumber, s.StartNumber);
                s.NextNumber = (int)next + 1;
                number = (s.WorkgroupLabelFieldIncluded ? Environment.MachineName + "-" : string.Empty) + next.ToString().PadLeft(s.NumberFieldLength, '0');
            }
            while (ChangeOrders.Where(c => string.Equals(c.Number, number, StringComparison.OrdinalIgnoreCase)).Any());
            Schemes.Put(s.Id, s);
            return number;
        }

        #endregion
    }
}
