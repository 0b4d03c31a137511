// Part of the client stand-in: the item data of the in-memory vault (entity classes, categories,
// property definitions and values, units, lifecycles, revision schemes, item iterations).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;
using ItemRevision = Connectivity.Services.Item.ItemRevision;

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        public readonly List<EntityClass> EntityClasses = new List<EntityClass>();
        public readonly Dictionary<string, List<EntityCategory>> Categories = new Dictionary<string, List<EntityCategory>>();
        public readonly List<PropertyDefinition> PropertyDefinitions = new List<PropertyDefinition>();
        public readonly List<UnitOfMeasure> Units = new List<UnitOfMeasure>();
        public readonly List<LifeCycleDefinition> LifeCycles = new List<LifeCycleDefinition>();
        public readonly List<SchemeFormat> RevisionSchemes = new List<SchemeFormat>();
        /// <summary>Every item iteration ever stored, oldest first.</summary>
        public readonly List<ItemRevision> ItemIterations = new List<ItemRevision>();
        /// <summary>Values of the stored (non-internal) properties: (iteration id, definition id) to value.</summary>
        public readonly Dictionary<Tuple<long, long>, object> PropertyValues = new Dictionary<Tuple<long, long>, object>();
        /// <summary>BOM links between item iterations (a parent iteration uses a child item).</summary>
        public readonly List<ItemIterationDependency> BomLinks = new List<ItemIterationDependency>();
        public bool ItemsEnabled = true;
        public bool ChangeOrdersEnabled = true;

        public const long WorkInProgressStateId = 0;
        public const long ReleasedStateId = 2;

        /// <summary>System properties of items the client computes itself from the item revision.</summary>
        static readonly string[] s_internalItemProperties =
        {
            "Name", "Number", "Title(Item,CO)", "Description(Item,CO)", "Units", "CategoryName", "State", "Revision",
            "ItemEffectivityStart", "ItemEffectivityEnd", "EntityIcon", "EntityType", "EntityPath", "File!VaultStatus"
        };

        /// <summary>System properties of items whose values the server keeps or computes.</summary>
        static readonly string[] s_storedItemProperties =
        {
            "ModDate", "CategoryGlyph", "Compliance", "ControlledByChangeOrder", "Equivalence", "NumManualAttachments",
            "Thumbnail", "VersionNumber", "LastModifiedBy", "ItemEffectivity"
        };

        partial void SeedItemDefaults()
        {
            foreach (string id in new[] { "ITEM", "ITEMRDES", "FILE", "FLDR", "CO" })
                EntityClasses.Add(new EntityClass(id, id));
            Categories["ITEM"] = new List<EntityCategory>();
            foreach (string name in new[] { "General", "Part", "Assembly", "Document", "Electrical", "Electrical Project" })
                Categories["ITEM"].Add(new EntityCategory(NewId(), name, name.Replace(" ", "")) { AssociatedEntityClass = GetEntityClass("ITEM") });
            foreach (string name in s_internalItemProperties)
                AddPropertyDefinition("ITEM", name, name, PropertyDefinition.EDataType.String, true, false);
            foreach (string name in s_storedItemProperties)
                AddPropertyDefinition("ITEM", name, name,
                    name == "ModDate" ? PropertyDefinition.EDataType.Timestamp
                    : name == "Thumbnail" ? PropertyDefinition.EDataType.Image
                    : name == "NumManualAttachments" || name == "VersionNumber" ? PropertyDefinition.EDataType.Numeric
                    : name == "ControlledByChangeOrder" || name == "Equivalence" ? PropertyDefinition.EDataType.Boolean
                    : PropertyDefinition.EDataType.String, false, false);
            UnitOfMeasure each = AddUnit("Each", "ea", null, 1);
            UnitOfMeasure meter = AddUnit("Meter", "m", null, 1);
            AddUnit("Millimeter", "mm", meter, 0.001);
            AddUnit("Inch", "in", meter, 0.0254);
            string[] states = { "Work in Progress", "In Review", "Released", "Obsolete" };
            // Work in Progress -> In Review -> Released -> Obsolete, and back to work from review or release.
            long[][] successors = { new long[] { 1, 2 }, new long[] { 0, 2 }, new long[] { 0, 3 }, new long[] { 0 } };
            for (int i = 0; i < states.Length; i++)
                LifeCycles.Add(new LifeCycleDefinition
                {
                    Id = i, Name = states[i], DefaultName = states[i], SuccessorStateIDs = successors[i],
                    EffectivityApplies = i == ReleasedStateId
                });
            RevisionSchemes.Add(new SchemeFormat(NewId(), "Standard Alphabetic", Enumerable.Range('A', 26).Select(c => ((char)c).ToString()).ToList()));
            RevisionSchemes.Add(new SchemeFormat(NewId(), "Standard Numeric", Enumerable.Range(1, 99).Select(n => n.ToString()).ToList()));
        }

        public EntityClass GetEntityClass(string id)
        {
            EntityClass ec = EntityClasses.FirstOrDefault(e => e.Id == id);
            if (ec == null)
                throw new ServerException(1020, "Unknown entity class " + id);
            return ec;
        }

        public List<EntityCategory> GetCategories(string entityClass)
        {
            List<EntityCategory> list;
            return Categories.TryGetValue(entityClass ?? "", out list) ? new List<EntityCategory>(list) : new List<EntityCategory>();
        }

        public EntityCategory FindCategory(string entityClass, string name)
        {
            return GetCategories(entityClass).FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public PropertyDefinition AddPropertyDefinition(string entityClass, string systemName, string displayName,
            PropertyDefinition.EDataType type, bool isInternal, bool userDefined)
        {
            PropertyDefinition def = new PropertyDefinition(NewId(),
                new List<PropertyDefinitionToEntityClassAssociation> { new PropertyDefinitionToEntityClassAssociation(GetEntityClass(entityClass)) },
                systemName, displayName, type);
            def.IsInternal = isInternal;
            def.IsSystem = !userDefined;
            def.IsUserDefined = userDefined;
            PropertyDefinitions.Add(def);
            return def;
        }

        /// <summary>The definitions that apply to an entity class (all of them for null).</summary>
        public IEnumerable<PropertyDefinition> GetPropertyDefinitions(string entityClass)
        {
            return PropertyDefinitions.Where(d => entityClass == null || d.AssociatedEntityClasses.Any(a => a.EntityClass.Id == entityClass));
        }

        public UnitOfMeasure AddUnit(string name, string symbol, UnitOfMeasure baseUnit, double factor)
        {
            UnitOfMeasure u = new UnitOfMeasure { Id = NewId(), UnitName = name, Abbreviation = symbol, ConversionFactor = factor };
            u.BaseUnitOfMeasureId = baseUnit == null ? u.Id : baseUnit.Id;
            u.BaseUofMSymbol = baseUnit == null ? symbol : baseUnit.Abbreviation;
            Units.Add(u);
            return u;
        }

        public UnitOfMeasure FindUnit(long id) { return Units.FirstOrDefault(u => u.Id == id); }

        public LifeCycleDefinition FindState(long stateId)
        {
            return LifeCycles.FirstOrDefault(s => s.Id == stateId);
        }

        /// <summary>A committed iteration, or one open for edit.</summary>
        public ItemRevision FindIteration(long iterationId)
        {
            ItemRevision pending;
            if (PendingIterations.TryGetValue(iterationId, out pending))
                return pending;
            return ItemIterations.FirstOrDefault(i => i.IterationID == iterationId);
        }

        /// <summary>The latest iteration of every item master (the tips), in the order the items were made.</summary>
        public List<ItemRevision> TipIterations()
        {
            return ItemIterations.Where(i => i.IsTip).ToList();
        }

        public ItemRevision TipOf(long masterId)
        {
            return ItemIterations.FirstOrDefault(i => i.MasterID == masterId && i.IsTip);
        }

        /// <summary>
        /// Makes a new item: a master with its first revision ("A" of the first scheme) in the first
        /// state of the item lifecycle; the number must be new.
        /// </summary>
        public ItemRevision AddItem(string number, string title, string description, string category, string unit, string user)
        {
            if (ItemIterations.Any(i => string.Equals(i.ItemNumber, number, StringComparison.OrdinalIgnoreCase)))
                throw new ServerException(1302, "Item number " + number + " is already used.");
            EntityCategory cat = FindCategory("ITEM", category ?? "General") ?? GetCategories("ITEM")[0];
            UnitOfMeasure uom = Units.FirstOrDefault(u => string.Equals(u.UnitName, unit ?? "Each", StringComparison.OrdinalIgnoreCase)) ?? Units[0];
            StoredUser author = FindUser(user) ?? Users[0];
            ItemRevision rev = new ItemRevision
            {
                IterationID = NewId(),
                MasterID = NewId(),
                RevisionID = NewId(),
                ItemNumber = number,
                Revision = RevisionSchemes[0].Labels[0],
                Title = title,
                Description = description,
                UnitId = uom.Id,
                Unit = uom.UnitName,
                CategoryId = (int)cat.ID,
                LifecycleID = LifeCycles[0].Id,
                Status = ItemRevision.RevisionStatus.Commited,
                CreateDate = DateTime.Now,
                LastModDate = DateTime.Now,
                LastModUserId = author.Id,
                LastModUserName = author.Name,
                VersionNumber = 1,
                IsTip = true
            };
            ItemIterations.Add(rev);
            return rev;
        }

        /// <summary>Adds a child item to the BOM of a parent iteration, after its other rows.</summary>
        public ItemIterationDependency AddBomLink(long parentIterationId, long childIterationId, double usage)
        {
            if (FindIteration(parentIterationId) == null || FindIteration(childIterationId) == null)
                throw new ServerException(1300, "No item iteration " + parentIterationId + "/" + childIterationId);
            ItemIterationDependency link = new ItemIterationDependency
            {
                Id = NewId(),
                ParentItemIterationID = parentIterationId,
                ChildItemIterationID = childIterationId,
                Usage = usage,
                BOMOrder = BomLinks.Count(l => l.ParentItemIterationID == parentIterationId) + 1
            };
            BomLinks.Add(link);
            return link;
        }

        /// <summary>The value of any item property of an iteration: the revision's own fields, else the stored value.</summary>
        public object GetItemValue(ItemRevision rev, PropertyDefinition def)
        {
            if (def == null)
                return null;
            switch (def.SystemName)
            {
                case "Name":
                case "Number": return rev.ItemNumber;
                case "Title(Item,CO)": return rev.Title;
                case "Description(Item,CO)": return rev.Description;
                case "Units": return rev.Unit;
                case "Revision": return rev.Revision;
                case "State":
                    LifeCycleDefinition state = FindState(rev.LifecycleID);
                    return state == null ? null : state.Name;
                case "CategoryName":
                    EntityCategory cat = GetCategories("ITEM").FirstOrDefault(c => c.ID == rev.CategoryId);
                    return cat == null ? null : cat.Name;
                case "ItemEffectivityStart": return rev.EffectStartDate == DateTime.MinValue ? (object)null : rev.EffectStartDate;
                case "ItemEffectivityEnd": return rev.EffectEndDate == DateTime.MinValue ? (object)null : rev.EffectEndDate;
                default: return def.IsInternal ? null : GetPropertyValue(rev, def);
            }
        }

        /// <summary>
        /// The value of a stored property of an iteration: what was set for it, else what the server
        /// computes for the system properties.
        /// </summary>
        public object GetPropertyValue(ItemRevision rev, PropertyDefinition def)
        {
            object v;
            if (PropertyValues.TryGetValue(Tuple.Create(rev.IterationID, def.Id), out v))
                return v;
            switch (def.SystemName)
            {
                case "ModDate": return rev.LastModDate;
                case "CategoryGlyph":
                    EntityCategory cat = GetCategories("ITEM").FirstOrDefault(c => c.ID == rev.CategoryId);
                    return cat == null ? null : cat.Name;
                case "Compliance": return 1;
                case "ControlledByChangeOrder": return rev.ControlledByChangeOrder;
                case "Equivalence": return false;
                case "NumManualAttachments": return 0;
                case "VersionNumber": return rev.VersionNumber;
                case "LastModifiedBy": return rev.LastModUserName;
                default: return null;
            }
        }
    }
}
