// Stand-in for the server core's Connectivity.ContentSourceProperties.Currency: the properties that content
// sources (file type providers) offer, and the mapping of entity classes' properties to them.
using System;
using System.Collections.Generic;

namespace Connectivity.ContentSourceProperties.Currency
{
    public enum PropertyDataTypeEnum { String = 0, Numeric = 1, Bool = 2, Boolean = 2, DateTime = 3, Image = 4, Blob = 5 }

    public enum PropertyDefTypeEnum { None = 0, File = 1, Component = 2, RefDes = 4, All = 7 }

    public enum ReadWriteEnum { Read = 0, ReadAndWrite = 1, Write = 2, None = 3 }

    public enum ClassificationEnum { None = 0, Standard = 1, Custom = 2 }

    public partial class ContentSourcePropertyDefinition
    {
        readonly long contentSourceId;

        public ContentSourcePropertyDefinition(string name, string displayName, string moniker, PropertyDataTypeEnum dataType, ReadWriteEnum supportedMapDir,
            bool canCreateNew, ClassificationEnum classification, string description, PropertyDefTypeEnum type, long contentSourceId)
        {
            Name = name;
            DisplayName = displayName;
            Moniker = moniker;
            DataType = dataType;
            SupportedMapDir = supportedMapDir;
            CanCreateNew = canCreateNew;
            Classification = classification;
            Description = description;
            Type = type;
            this.contentSourceId = contentSourceId;
        }

        public long ContentSourceId() { return contentSourceId; }

        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public string Moniker { get; private set; }
        public PropertyDataTypeEnum DataType { get; private set; }
        public ReadWriteEnum SupportedMapDir { get; private set; }
        public bool CanCreateNew { get; private set; }
        public ClassificationEnum Classification { get; private set; }
        public string Description { get; private set; }
        public PropertyDefTypeEnum Type { get; private set; }
    }
}

namespace Connectivity.Core.Objects
{
    public enum MappingTypeEnum { Default = 0, Constant = 1 }

    public enum MappingDirectionEnum { Read = 0, Write = 1 }

    /// <summary>Which content source properties an entity class's properties map to, and how.</summary>
    public partial class EntityClassContentSourcePropertyDefinitions
    {
        public string EntityClassBaseId { get; set; }
        public List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition> MappedContentSourcePropDefs { get; set; }
        public List<MappingTypeEnum> MappingTypes { get; set; }
        public List<int> Priorities { get; set; }
        public List<MappingDirectionEnum> MappingDirections { get; set; }
        public List<bool> CreateNewSettings { get; set; }
    }

    public enum IndexingStatus { IndexingComplete = 0, IndexingProperties = 1, IndexingContent = 2 }

    public partial class SearchStatus
    {
        public int TotalHits { get; set; }
        public IndexingStatus IndexingStatus { get; set; }
    }
}

namespace Connectivity.Core.BusinessLogic
{
    using Connectivity.ContentSourceProperties.Currency;
    using Connectivity.Core.Objects;

    public partial class EntityClassBL
    {
        public EntityClassContentSourcePropertyDefinitions CreateEntityClassContentSourcePropertyDefinitions(string entityClassBaseId,
            List<ContentSourcePropertyDefinition> contentSourcePropDefs, List<MappingTypeEnum> mappingTypes, List<int> priorities,
            List<MappingDirectionEnum> mappingDirections, List<bool> createNewSettings)
        {
            return new EntityClassContentSourcePropertyDefinitions
            {
                EntityClassBaseId = entityClassBaseId,
                MappedContentSourcePropDefs = contentSourcePropDefs ?? new List<ContentSourcePropertyDefinition>(),
                MappingTypes = mappingTypes,
                Priorities = priorities,
                MappingDirections = mappingDirections,
                CreateNewSettings = createNewSettings
            };
        }
    }
}
