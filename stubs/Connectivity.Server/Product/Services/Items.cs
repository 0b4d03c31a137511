// Stand-in for the server core's item data access (Connectivity.Product): the store's item tables and
// the rules every item service shares: the current user, finding an item by id or number, the tip
// (latest committed iteration) of an item, new iterations and revisions, and the first-run data of the
// item tables (life cycle states, units of measure, a numbering scheme).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Document.Objects;
using Connectivity.Product.Objects;
using Connectivity.Server.Storage;
using LifeCycleDef = Connectivity.Core.Objects.LifeCycleDef;

namespace Connectivity.Product.Services
{
    internal static partial class Items
    {
        public const long WorkInProgress = 1, Released = 2, Obsolete = 3, InReview = 4;
        /// <summary>The entity classes of items and of their reference designators.</summary>
        public const string ItemClass = "ITEM", RefDesClass = "ITEMRD";

        public static Table<ItemMaster> Masters { get { Seed(); return Store.Table<ItemMaster>("ItemMaster"); } }
        public static Table<ItemRevision> Iterations { get { Seed(); return Store.Table<ItemRevision>("ItemIteration"); } }
        public static Table<ItemIterationDependency> Links { get { return Store.Table<ItemIterationDependency>("ItemBOMLink"); } }
        public static Table<ItemFileLink> FileLinks { get { return Store.Table<ItemFileLink>("ItemFileLink"); } }
        public static Table<ItemIterationAttachment> Attachments { get { return Store.Table<ItemIterationAttachment>("ItemAttachment"); } }
        public static Table<ItemPropertyValue> PropertyValues { get { return Store.Table<ItemPropertyValue>("ItemPropertyValue"); } }
        public static Table<LifeCycleDef> States { get { Seed(); return Store.Table<LifeCycleDef>("ItemLifeCycleState"); } }
        public static Table<LifeCycleTransition> Transitions { get { return Store.Table<LifeCycleTransition>("ItemLifeCycleTransition"); } }
        public static Table<NumberingSchemeDescription> Schemes { get { Seed(); return Store.Table<NumberingSchemeDescription>("ItemNumberingScheme"); } }
        public static Table<UnitOfMeasure> Units { get { Seed(); return Store.Table<UnitOfMeasure>("UnitOfMeasure"); } }
        public static Table<ItemSettings> SettingsTable { get { return Store.Table<ItemSettings>("ItemSettings"); } }

        public static ItemSettings Settings
        {
            get { return SettingsTable.Find(1) ?? new ItemSettings { Id = 1 }; }
        }

        public static void SaveSettings(Action<ItemSettings> change)
        {
            ItemSettings s = Settings;
            change(s);
            SettingsTable.Put(1, s);
        }

        /// <summary>The signed-in user of the current call (id 0 and "System" when none).</summary>
        public static long UserId
        {
            get { SystemPrincipal p = SystemPrincipal.CurrentPrincipal; return p != null && p.Token != null ? p.Token.UserId : 0; }
        }

        public static string UserName
        {
            get { SystemPrincipal p = SystemPrincipal.CurrentPrincipal; return p != null && p.Token != null ? p.Token.UserName : "System"; }
        }

        static bool seeded;

        /// <summary>First use of the item tables in a data folder: the item life cycle states, the base units
        /// of measure and a default numbering scheme.</summary>
        static void Seed()
        {
            if (seeded && Store.Table<LifeCycleDef>("ItemLifeCycleState").Exists) return;
            seeded = true;
            var states = Store.Table<LifeCycleDef>("ItemLifeCycleState");
            if (!states.Exists)
            {
                states.Put(WorkInProgress, State(WorkInProgress, "Work in Progress", "WorkInProgress", "Items being created or changed", false, InReview, Released, Obsolete));
                states.Put(Released, State(Released, "Released", "Released", "Items released for use", true, WorkInProgress, Obsolete));
                states.Put(Obsolete, State(Obsolete, "Obsolete", "Obsolete", "Items no longer used", false, WorkInProgress));
                states.Put(InReview, State(InReview, "In Review", "InReview", "Items being reviewed", false, WorkInProgress, Released));
            }
            var units = Store.Table<UnitOfMeasure>("UnitOfMeasure");
            if (!units.Exists)
            {
                units.Put(1, new UnitOfMeasure(1, "Each", "Each", 1f, 1, true));
                units.Put(2, new UnitOfMeasure(2, "Inch", "in", 1f, 2, true));
                units.Put(3, new UnitOfMeasure(3, "Foot", "ft", 12f, 2, true));
                units.Put(4, new UnitOfMeasure(4, "Millimeter", "mm", 1f, 4, true));
                units.Put(5, new UnitOfMeasure(5, "Meter", "m", 1000f, 4, true));
                units.Put(6, new UnitOfMeasure(6, "Kilogram", "kg", 1f, 6, true));
                units.Put(7, new UnitOfMeasure(7, "Gram", "g", 0.001f, 6, true));
            }
            var schemes = Store.Table<NumberingSchemeDescription>("ItemNumberingScheme");
            if (!schemes.Exists)
                schemes.Put(1, new NumberingSchemeDescription
                {
                    Id = 1, Name = "Sequential", IsDefault = true, IsActive = true,
                    Fields = new List<NumberingSchemeField> { new NumberingSchemeField { Name = "Number", FieldType = NumberingSchemeFieldType.Autogenerated, Length = 6, StartNumber = 100001 } }
                });
        }

        static LifeCycleDef State(long id, string name, string defaultName, string description, bool effectivity, params long[] successors)
        {
            return new LifeCycleDef { Id = id, Name = name, DefaultName = defaultName, Description = description, EffectivityApplies = effectivity, Successors = new ArrayList(successors) };
        }

        public static ItemMaster Master(long masterId)
        {
            ItemMaster m = Masters.Find(masterId);
            if (m == null)
                throw new CoreException(ProductErrCodes.ItemNotFound, masterId.ToString());
            return m;
        }

        /// <summary>The iteration with this id, or (given a revision or master id) the item it belongs to: an
        /// unknown id gives ItemNotFound.</summary>
        public static ItemRevision Iteration(long iterationId)
        {
            ItemRevision it = Iterations.Find(iterationId);
            if (it == null)
                throw new CoreException(ProductErrCodes.ItemNotFound, iterationId.ToString());
            return it;
        }

        public static List<ItemRevision> History(long masterId)
        {
            return Iterations.Where(i => i.ItemId == masterId).OrderBy(i => i.IterationNumber).ToList();
        }

        /// <summary>The latest committed iteration of an item; null when it has none or is deleted.</summary>
        public static ItemRevision Tip(long masterId)
        {
            ItemMaster m = Masters.Find(masterId);
            if (m == null || m.Deleted) return null;
            return Iterations.Where(i => i.ItemId == masterId && i.Committed).OrderByDescending(i => i.IterationNumber).FirstOrDefault();
        }

        public static ItemRevision TipOrThrow(long masterId)
        {
            ItemRevision tip = Tip(masterId);
            if (tip == null)
                throw new CoreException(ProductErrCodes.ItemNotFound, masterId.ToString());
            return tip;
        }

        /// <summary>The open (uncommitted) iteration of an item, if an edit is open.</summary>
        public static ItemRevision OpenEdit(long masterId)
        {
            return Iterations.Where(i => i.ItemId == masterId && !i.Committed).FirstOrDefault();
        }

        public static ItemRevision ByNumber(string number)
        {
            ItemMaster m = Masters.Where(x => !x.Deleted && string.Equals(x.Number, number, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            ItemRevision tip = m == null ? null : Tip(m.Id);
            if (tip == null)
                throw new CoreException(ProductErrCodes.ItemNumberNotFound, number);
            return tip;
        }

        public static LifeCycleDef StateOrThrow(long stateId)
        {
            LifeCycleDef s = States.Find(stateId);
            if (s == null)
                throw new CoreException(ProductErrCodes.LifeCycleStateNotFound, stateId.ToString());
            return s;
        }

        /// <summary>A new iteration made from another: same revision (unless a new revision is asked for), next
        /// iteration number, the same BOM rows, file links, attachments and property values.</summary>
        public static ItemRevision NewIteration(ItemRevision from, bool committed, string newRevision)
        {
            int next = History(from.ItemId).Select(i => i.IterationNumber).DefaultIfEmpty(0).Max() + 1;
            ItemRevision made = Iterations.Add(id =>
            {
                ItemRevision it = from.Copy();
                it.ItemIterationId = id;
                it.IterationNumber = next;
                it.Committed = committed;
                it.LastModifiedDate = DateTime.UtcNow;
                it.LastModifiedUserId = UserId;
                it.LastModifiedUserName = UserName;
                if (newRevision != null)
                {
                    it.Id = id;
                    it.RevisionNumber = newRevision;
                    it.ItemEffectivityStart = DateTime.MinValue;
                    it.ItemEffectivityEnd = DateTime.MinValue;
                }
                return it;
            });
            CopyChildren(from.ItemIterationId, made.ItemIterationId);
            return made;
        }

        /// <summary>Copies the BOM rows (and their properties), file links, attachments and property values of one iteration to another.</summary>
        public static void CopyChildren(long fromIteration, long toIteration)
        {
            foreach (ItemIterationDependency l in Links.Where(l => l.ParentItemVersion == fromIteration))
                Links.Add(id => { ItemIterationDependency c = l.Copy(); c.Id = id; c.ParentItemVersion = toIteration; return c; });
            foreach (ItemFileLink f in FileLinks.Where(f => f.ParentItemIteration == fromIteration))
                FileLinks.Add(id => new ItemFileLink { Id = id, ParentItemIteration = toIteration, ChildFileIteration = f.ChildFileIteration, FileName = f.FileName, IterationNumber = f.IterationNumber, Type = f.Type, Cloaked = f.Cloaked });
            ItemIterationAttachment a = Attachments.Find(fromIteration);
            if (a != null)
                Attachments.Put(toIteration, new ItemIterationAttachment { Id = toIteration, ItemIterationId = toIteration, Attachments = a.Attachments });
            foreach (ItemPropertyValue v in PropertyValues.Where(v => v.ItemIterationId == fromIteration))
                PropertyValues.Add(id => new ItemPropertyValue { Id = id, ItemIterationId = toIteration, PropertyDefId = v.PropertyDefId, Value = v.Value });
            foreach (ItemBOMLinkPropertyValue v in ItemPropertyService.BomLinkValues.Where(v => v.ParentItemIterationId == fromIteration))
                ItemPropertyService.BomLinkValues.Add(id => new ItemBOMLinkPropertyValue { Id = id, ParentItemIterationId = toIteration, ChildMasterId = v.ChildMasterId, PropertyDefId = v.PropertyDefId, Value = v.Value });
        }

        /// <summary>Removes an iteration and what hangs on it.</summary>
        public static void RemoveIteration(long iterationId)
        {
            foreach (ItemIterationDependency l in Links.Where(l => l.ParentItemVersion == iterationId)) Links.Remove(l.Id);
            foreach (ItemFileLink f in FileLinks.Where(f => f.ParentItemIteration == iterationId)) FileLinks.Remove(f.Id);
            Attachments.Remove(iterationId);
            foreach (ItemPropertyValue v in PropertyValues.Where(v => v.ItemIterationId == iterationId)) PropertyValues.Remove(v.Id);
            foreach (ItemBOMLinkPropertyValue v in ItemPropertyService.BomLinkValues.Where(v => v.ParentItemIterationId == iterationId)) ItemPropertyService.BomLinkValues.Remove(v.Id);
            Iterations.Remove(iterationId);
        }

        /// <summary>The revision after this one: A, B, ..., Z, AA, AB, ...; 1, 2, ...; "-" (none yet) gives A.</summary>
        public static string NextRevision(string current)
        {
            if (string.IsNullOrEmpty(current) || current == "-") return "A";
            long n;
            if (long.TryParse(current, out n)) return (n + 1).ToString();
            char[] c = current.ToUpperInvariant().ToCharArray();
            int i = c.Length - 1;
            while (i >= 0)
            {
                if (c[i] < 'Z') { c[i]++; return new string(c); }
                c[i] = 'A';
                i--;
            }
            return "A" + new string(c);
        }

        /// <summary>Makes the next number of a scheme from its fields and the values typed for its free-text fields.</summary>
        public static string MakeNumber(NumberingSchemeDescription scheme, string[] fieldInputs)
        {
            var text = new System.Text.StringBuilder();
            int input = 0;
            foreach (NumberingSchemeField f in scheme.Fields)
            {
                switch (f.FieldType)
                {
                    case NumberingSchemeFieldType.FixedText:
                    case NumberingSchemeFieldType.Delimiter:
                        text.Append(f.Value);
                        break;
                    case NumberingSchemeFieldType.FreeText:
                        string v = fieldInputs != null && input < fieldInputs.Length ? fieldInputs[input] : null;
                        input++;
                        if (string.IsNullOrEmpty(v) || (f.Length > 0 && v.Length > f.Length))
                            throw Restriction(ProductRestrictionCodes.BadNumberingSchemeId, scheme.Name, f.Name, v);
                        text.Append(v);
                        break;
                    case NumberingSchemeFieldType.Autogenerated:
                        long next = Math.Max(f.NextNumber, f.StartNumber);
                        string digits = next.ToString().PadLeft(f.Length, '0');
                        if (f.Length > 0 && digits.Length > f.Length)
                            throw Restriction(ProductRestrictionCodes.AutoFieldNumberUsedUp, scheme.Name);
                        text.Append(digits);
                        f.NextNumber = next + 1;
                        break;
                }
            }
            Schemes.Put(scheme.Id, scheme);
            return scheme.ToUpperCase ? text.ToString().ToUpperInvariant() : text.ToString();
        }

        public static NumberingSchemeDescription SchemeOrDefault(long schemeId)
        {
            NumberingSchemeDescription s = schemeId > 0 ? Schemes.Find(schemeId) : Schemes.Where(x => x.IsDefault).FirstOrDefault();
            if (s == null)
                throw Restriction(ProductRestrictionCodes.BadNumberingSchemeId, schemeId.ToString());
            if (!s.IsActive)
                throw Restriction(ProductRestrictionCodes.NumberingSchemeNotActive, s.Name);
            return s;
        }

        /// <summary>One restriction, thrown as an error.</summary>
        public static Restrictions Restriction(ProductRestrictionCodes code, params object[] parameters)
        {
            Restrictions r = new Restrictions();
            r.Add(new ProductRestriction(code, parameters));
            return r;
        }

        public static bool NumberTaken(string number, long exceptMasterId)
        {
            return Masters.Where(m => m.Id != exceptMasterId && string.Equals(m.Number, number, StringComparison.OrdinalIgnoreCase)).Any();
        }

        public static ArrayList List<T>(IEnumerable<T> rows)
        {
            return new ArrayList(rows.ToList());
        }
    }
}
