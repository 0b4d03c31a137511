// Stand-in for the server core's Connectivity.ContentSourceProperties.Currency BOM objects: the bill of
// materials that a content source reads from a file and that is kept with the file version
// (FileService.GetBOMByFileId). Plain data, as the web objects convert them both ways.
namespace Connectivity.ContentSourceProperties.Currency
{
    public partial class BOM
    {
        public BOM() { }

        public BOM(BOMComponent[] components, BOMInstance[] instances, BOMProperty[] properties, BOMComponentAttribute[] componentAttributes,
            BOMScheme[] schemes, BOMSchemeOccurrence[] schemeOccurrences, BOMReferenceDesignator[] referenceDesignators,
            BOMReferenceDesignatorAttribute[] referenceDesignatorAttributes, BOMComponentReferenceDesignator[] componentReferenceDesignators)
        {
            Components = components;
            Instances = instances;
            Properties = properties;
            ComponentAttributes = componentAttributes;
            Schemes = schemes;
            SchemeOccurrences = schemeOccurrences;
            ReferenceDesignators = referenceDesignators;
            ReferenceDesignatorAttributes = referenceDesignatorAttributes;
            ComponentReferenceDesignators = componentReferenceDesignators;
        }

        public BOMComponent[] Components { get; set; }
        public BOMInstance[] Instances { get; set; }
        public BOMProperty[] Properties { get; set; }
        public BOMComponentAttribute[] ComponentAttributes { get; set; }
        public BOMScheme[] Schemes { get; set; }
        public BOMSchemeOccurrence[] SchemeOccurrences { get; set; }
        public BOMReferenceDesignator[] ReferenceDesignators { get; set; }
        public BOMReferenceDesignatorAttribute[] ReferenceDesignatorAttributes { get; set; }
        public BOMComponentReferenceDesignator[] ComponentReferenceDesignators { get; set; }
        public BOMSchemeItemNumber[] SchemeItemNumbers { get; set; }
    }

    public partial class BOMComponent
    {
        public enum XRefTypeEnum { Internal = 0, External = 1 }

        public enum ComponentTypeEnum { Part = 0, Assembly = 1, Virtual = 2, Standard = 3, Purchased = 4 }

        public enum BOMStructureEnum { Normal = 0, Inseperable = 1, Purchased = 2, Phantom = 3, Reference = 4, DynamicPhantom = 5 }

        public BOMComponent() { }

        public BOMComponent(long compId, string uniqueId, XRefTypeEnum xrefType, long xrefId, string name, ComponentTypeEnum componentType,
            string baseUOM, double baseQty, BOMStructureEnum bomStructure)
        {
            CompId = compId;
            UniqueId = uniqueId;
            XRefType = xrefType;
            XRefId = xrefId;
            Name = name;
            ComponentType = componentType;
            BaseUOM = baseUOM;
            BaseQty = baseQty;
            BOMStructure = bomStructure;
        }

        public long CompId { get; set; }
        public string UniqueId { get; set; }
        public XRefTypeEnum XRefType { get; set; }
        public long XRefId { get; set; }
        public string Name { get; set; }
        public ComponentTypeEnum ComponentType { get; set; }
        public string BaseUOM { get; set; }
        public double BaseQty { get; set; }
        public BOMStructureEnum BOMStructure { get; set; }
    }

    public partial class BOMInstance
    {
        public enum BOMStructureOverrideEnum { Default = -1, Normal = 0, Purchased = 1, Inseperable = 2, Phantom = 3, Reference = 4, DynamicPhantom = 5 }

        public BOMInstance() { }

        public BOMInstance(long instanceId, long parentId, long childId, BOMStructureOverrideEnum bomStructureOverride, int quantity, double quantityOverride)
        {
            InstanceId = instanceId;
            ParentId = parentId;
            ChildId = childId;
            BOMStructureOverride = bomStructureOverride;
            Quantity = quantity;
            QuantityOverride = quantityOverride;
        }

        public long InstanceId { get; set; }
        public long ParentId { get; set; }
        public long ChildId { get; set; }
        public BOMStructureOverrideEnum BOMStructureOverride { get; set; }
        public int Quantity { get; set; }
        public double QuantityOverride { get; set; }
    }

    public partial class BOMProperty
    {
        public BOMProperty() { }

        public BOMProperty(long propertyId, string moniker, string name, string displayName)
        {
            PropertyId = propertyId;
            Moniker = moniker;
            Name = name;
            DisplayName = displayName;
        }

        public long PropertyId { get; set; }
        public string Moniker { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    public partial class BOMComponentAttribute
    {
        public BOMComponentAttribute() { }

        public BOMComponentAttribute(long componentAttributeId, long compId, long propertyId, string value)
        {
            ComponentAttributeId = componentAttributeId;
            CompId = compId;
            PropertyId = propertyId;
            Value = value;
        }

        public long ComponentAttributeId { get; set; }
        public long CompId { get; set; }
        public long PropertyId { get; set; }
        public string Value { get; set; }
    }

    public partial class BOMScheme
    {
        public enum SchemeTypeEnum { Structured = 0, PartsOnly = 1 }

        public BOMScheme() { }

        public BOMScheme(long schemeId, SchemeTypeEnum schemeType, long rootCompId, bool inseperableAsPart, bool inseperablePromotesPurchased, bool purchasedAsPart)
        {
            SchemeId = schemeId;
            SchemeType = schemeType;
            RootCompId = rootCompId;
            InseperableAsPart = inseperableAsPart;
            InseperablePromotesPurchased = inseperablePromotesPurchased;
            PurchasedAsPart = purchasedAsPart;
        }

        public long SchemeId { get; set; }
        public SchemeTypeEnum SchemeType { get; set; }
        public long RootCompId { get; set; }
        public bool InseperableAsPart { get; set; }
        public bool InseperablePromotesPurchased { get; set; }
        public bool PurchasedAsPart { get; set; }
    }

    public partial class BOMSchemeOccurrence
    {
        public BOMSchemeOccurrence() { }

        public BOMSchemeOccurrence(long schemeOccurrenceId, int schemeId, long parentOccurrenceId, long compId, int order, string detailId, int depth)
        {
            SchemeOccurrenceId = schemeOccurrenceId;
            SchemeId = schemeId;
            ParentOccurrenceId = parentOccurrenceId;
            CompId = compId;
            Order = order;
            DetailId = detailId;
            Depth = depth;
        }

        public long SchemeOccurrenceId { get; set; }
        public int SchemeId { get; set; }
        public long ParentOccurrenceId { get; set; }
        public long CompId { get; set; }
        public int Order { get; set; }
        public string DetailId { get; set; }
        public int Depth { get; set; }
    }

    public partial class BOMReferenceDesignator
    {
        public BOMReferenceDesignator() { }

        public BOMReferenceDesignator(long referenceDesignatorId, string tag, string location, string installation)
        {
            ReferenceDesignatorId = referenceDesignatorId;
            Tag = tag;
            Location = location;
            Installation = installation;
        }

        public long ReferenceDesignatorId { get; set; }
        public string Tag { get; set; }
        public string Location { get; set; }
        public string Installation { get; set; }
    }

    public partial class BOMReferenceDesignatorAttribute
    {
        public BOMReferenceDesignatorAttribute() { }

        public BOMReferenceDesignatorAttribute(long referenceDesignatorAttributeId, long referenceDesignatorId, long propertyId, string value)
        {
            ReferenceDesignatorAttributeId = referenceDesignatorAttributeId;
            ReferenceDesignatorId = referenceDesignatorId;
            PropertyId = propertyId;
            Value = value;
        }

        public long ReferenceDesignatorAttributeId { get; set; }
        public long ReferenceDesignatorId { get; set; }
        public long PropertyId { get; set; }
        public string Value { get; set; }
    }

    public partial class BOMComponentReferenceDesignator
    {
        public BOMComponentReferenceDesignator() { }

        public BOMComponentReferenceDesignator(long compRefDesignatorId, long compId, long referenceDesignatorId, int count)
        {
            CompRefDesignatorId = compRefDesignatorId;
            CompId = compId;
            ReferenceDesignatorId = referenceDesignatorId;
            Count = count;
        }

        public long CompRefDesignatorId { get; set; }
        public long CompId { get; set; }
        public long ReferenceDesignatorId { get; set; }
        public int Count { get; set; }
    }

    public partial class BOMSchemeItemNumber
    {
        public BOMSchemeItemNumber() { }

        public BOMSchemeItemNumber(long schemeItemNumberId, long parentId, long childId, long schemeId, int itemNumber)
        {
            SchemeItemNumberId = schemeItemNumberId;
            ParentId = parentId;
            ChildId = childId;
            SchemeId = schemeId;
            ItemNumber = itemNumber;
        }

        public long SchemeItemNumberId { get; set; }
        public long ParentId { get; set; }
        public long ChildId { get; set; }
        public long SchemeId { get; set; }
        public int ItemNumber { get; set; }
    }
}
