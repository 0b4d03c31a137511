/*
 * Maps v18 content source property mappings between core objects and XML-serializable wire types
 * that use v18's enums. ContentSourcePropertyDefinition describes one mapped source property.
 * EntityClassContentSourcePropertyDefinitions groups these definitions for an entity class, with
 * arrays of mapping types, priorities, directions and create-new flags. Enum values cross between
 * wire and core types by numeric cast, so each pair of enums relies on matching numbers. Outbound
 * conversion copies fields directly, while ToSrvObjList rebuilds core definitions and has
 * EntityClassBL assemble each entity class's mapping object.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.ContentSourceProperties.Currency;

namespace Connectivity.Web.Services.Objects.v18
{
    // The v18 content source mappings of property definitions. v17's classes carry v17's DataType,
    // SupportedMappingDirection, Classification, MappingDir and MappingTypeEnum, and a v18 message that also
    // holds a v18 PropertyDefinition (v18's DataType, SupportedMappingDirection) cannot hold two types of one
    // XML name. Written from their callers (the v18 PropertyService and PropertyDefinitionInfo), with v18's enums.

    [XmlType("CtntSrcPropDef")]
    public class ContentSourcePropertyDefinition
    {
        [XmlAttribute(AttributeName = "CtntSrcId")]
        public long m_ctntSrcId;
        /// <summary>
        /// XmlSerializer leaves out string attributes that are null. The empty default makes a
        /// default-constructed object still write DispName and Moniker.
        /// </summary>
        [XmlAttribute(AttributeName = "DispName")]
        public string m_displayName = string.Empty;
        [XmlAttribute(AttributeName = "Moniker")]
        public string m_moniker = string.Empty;
        [XmlAttribute(AttributeName = "MapDirection")]
        public SupportedMappingDirection m_supportedMappingDir;
        [XmlAttribute(AttributeName = "CanCreateNew")]
        public bool m_canCreateNew;
        [XmlAttribute(AttributeName = "Classification")]
        public Classification m_classification;
        [XmlAttribute(AttributeName = "Typ")]
        public DataType m_datatype;
        [XmlAttribute(AttributeName = "CtntSrcDefTyp")]
        public CtntSrcPropDefTypesEnum m_cspdefType;

        public ContentSourcePropertyDefinition() { }

        public ContentSourcePropertyDefinition(Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition srvObj)
        {
            if (srvObj == null)
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition));
            m_ctntSrcId = srvObj.ContentSourceId();
            m_displayName = srvObj.DisplayName;
            m_moniker = srvObj.Moniker;
            // Each enum is cast by number: a core value of 2 becomes the v18 member numbered 2,
            // and the reverse casts in ToSrvObjList work the same way.
            m_supportedMappingDir = (SupportedMappingDirection)srvObj.SupportedMapDir;
            m_canCreateNew = srvObj.CanCreateNew;
            m_classification = (Classification)srvObj.Classification;
            m_datatype = (DataType)srvObj.DataType;
            m_cspdefType = (CtntSrcPropDefTypesEnum)srvObj.Type;
        }
    }

    [XmlType("EntClassCtntSrcPropCfg")]
    public class EntityClassContentSourcePropertyDefinitions
    {
        [XmlAttribute(AttributeName = "EntClassId")]
        public string m_entClassBaseId = string.Empty;
        [XmlArrayItem(ElementName = "CtntSrcPropDef")]
        [XmlArray(ElementName = "CtntSrcPropDefArray")]
        public ContentSourcePropertyDefinition[] m_ctntSrcPropDefs;
        /// <summary>
        /// ToSrvObjList reads m_mappingTypes and m_mappingDirs pairwise by index, so index i of
        /// each describes the same mapping.
        /// </summary>
        [XmlArray(ElementName = "MapTypArray")]
        [XmlArrayItem(ElementName = "MapTyp")]
        public MappingTypeEnum[] m_mappingTypes;
        [XmlArrayItem(ElementName = "Priority")]
        [XmlArray(ElementName = "PriorityArray")]
        public int[] m_priorities;
        [XmlArray(ElementName = "MapDirectionArray")]
        [XmlArrayItem(ElementName = "MapDirection")]
        public MappingDir[] m_mappingDirs;
        [XmlArray(ElementName = "CanCreateNewArray")]
        [XmlArrayItem(ElementName = "CreateNew")]
        public bool[] m_createNews;

        public EntityClassContentSourcePropertyDefinitions() { }

        public EntityClassContentSourcePropertyDefinitions(Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions srvObj)
        {
            if (srvObj == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions));
            m_entClassBaseId = srvObj.EntityClassBaseId;
            // Only MappedContentSourcePropDefs is checked for null. The mapping types, priorities,
            // directions and create-new lists are read without a check, so a null one throws.
            m_ctntSrcPropDefs = srvObj.MappedContentSourcePropDefs == null ? null
                : srvObj.MappedContentSourcePropDefs.ConvertAll(c => new ContentSourcePropertyDefinition(c)).ToArray();
            m_mappingTypes = srvObj.MappingTypes.ConvertAll(t => (MappingTypeEnum)t).ToArray();
            m_priorities = srvObj.Priorities.ToArray();
            m_mappingDirs = srvObj.MappingDirections.ConvertAll(d => (MappingDir)d).ToArray();
            m_createNews = srvObj.CreateNewSettings.ToArray();
        }

        /// <summary>
        /// Null for a null or empty list.
        /// </summary>
        public static EntityClassContentSourcePropertyDefinitions[] ToArray(List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> srvObjs)
        {
            if (srvObjs == null || srvObjs.Count == 0)
                return null;
            return srvObjs.ConvertAll(s => new EntityClassContentSourcePropertyDefinitions(s)).ToArray();
        }

        /// <summary>
        /// Never null: a null or empty array gives an empty list. The parallel arrays are read up to the
        /// number of mapping directions.
        /// </summary>
        public static List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> ToSrvObjList(EntityClassContentSourcePropertyDefinitions[] webObjs)
        {
            // Each wire object is rebuilt in three steps: the property definitions, then the type
            // and direction lists, then EntityClassBL's factory call that combines them with the
            // priorities and create-new flags.
            List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> srvObjs = new List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions>();
            foreach (EntityClassContentSourcePropertyDefinitions w in webObjs ?? new EntityClassContentSourcePropertyDefinitions[0])
            {
                List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition> defs = new List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition>();
                // A null definition array counts as empty. The display name fills both name
                // arguments of the core constructor, and every enum goes through a numeric cast.
                foreach (ContentSourcePropertyDefinition c in w.m_ctntSrcPropDefs ?? new ContentSourcePropertyDefinition[0])
                    defs.Add(new Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition(c.m_displayName, c.m_displayName, c.m_moniker,
                        (PropertyDataTypeEnum)c.m_datatype, (ReadWriteEnum)c.m_supportedMappingDir, c.m_canCreateNew, (ClassificationEnum)c.m_classification,
                        string.Empty, (PropertyDefTypeEnum)c.m_cspdefType, c.m_ctntSrcId));
                List<Connectivity.Core.Objects.MappingTypeEnum> types = new List<Connectivity.Core.Objects.MappingTypeEnum>();
                List<Connectivity.Core.Objects.MappingDirectionEnum> dirs = new List<Connectivity.Core.Objects.MappingDirectionEnum>();
                // m_mappingDirs sets the count and must not be null, and m_mappingTypes needs at
                // least that many entries. With 3 directions and 4 types the 4th type is not read;
                // with 3 directions and 2 types, index 2 throws IndexOutOfRangeException.
                for (int j = 0; j < w.m_mappingDirs.Length; j++)
                {
                    types.Add((Connectivity.Core.Objects.MappingTypeEnum)w.m_mappingTypes[j]);
                    dirs.Add((Connectivity.Core.Objects.MappingDirectionEnum)w.m_mappingDirs[j]);
                }
                // Priorities and create-new flags are copied whole into new lists without being
                // cut to the direction count. A null array for either throws ArgumentNullException
                // from the List constructor.
                srvObjs.Add(new Connectivity.Core.BusinessLogic.EntityClassBL().CreateEntityClassContentSourcePropertyDefinitions(w.m_entClassBaseId, defs, types,
                    new List<int>(w.m_priorities), dirs, new List<bool>(w.m_createNews)));
            }
            return srvObjs;
        }
    }
}
