/*
 * Carries the content source property mappings of one entity class between the core layer and web
 * clients as parallel arrays: property definitions, mapping types, priorities, mapping directions
 * and create-new flags. The converting constructor flattens a core object's lists into these
 * arrays, and ToArray does that for a whole list. ToSrvObjList goes the other way: it turns the
 * arrays back into lists and asks the business layer to build each core object. Order is kept in
 * both directions, so entries at the same index stay together across a round trip.
 */
using System.Collections.Generic;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Objects;
using System.Xml.Serialization;
using Connectivity.ContentSourceProperties.Currency;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("EntClassCtntSrcPropCfg")]
    public class EntityClassContentSourcePropertyDefinitions
    {

        [XmlAttribute(AttributeName = "EntClassId")]
        public string m_entClassBaseId = string.Empty;

        [XmlArrayItem(ElementName = "CtntSrcPropDef")]
        [XmlArray(ElementName = "CtntSrcPropDefArray")]
        public ContentSourcePropertyDefinition[] m_ctntSrcPropDefs;

        [XmlArray(ElementName ="MapTypArray")]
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

        /// <summary>
        /// Default constructor required by XML Serializer.
        /// </summary>
        public EntityClassContentSourcePropertyDefinitions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the EntityClassContentSourcePropertyDefinitions class.
        /// </summary>
        /// <param name="srvObj"></param>
        public EntityClassContentSourcePropertyDefinitions(Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions srvObj)
        {
            m_entClassBaseId = string.Empty;
            // A null source throws XmlSerializeException naming the core type, before any list is
            // read.
            if (srvObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions));
            }

            m_entClassBaseId = srvObj.EntityClassBaseId;
            // The property definitions go through ContentSourcePropertyDefinition.ToArray. The
            // other four lists are read through Count or ToArray, so each must be non-null.
            m_ctntSrcPropDefs = ContentSourcePropertyDefinition.ToArray(srvObj.MappedContentSourcePropDefs);

            m_mappingTypes = new MappingTypeEnum[srvObj.MappingTypes.Count];
            for (int i = 0; i < srvObj.MappingTypes.Count; i++)
            {
                // The cast keeps the numeric value, not the member name, so the web and core enums
                // need matching underlying values. For example, a core value of 2 becomes
                // whichever web member equals 2.
                m_mappingTypes[i] = (MappingTypeEnum)srvObj.MappingTypes[i];
            }

            m_priorities = srvObj.Priorities.ToArray();

            m_mappingDirs = new MappingDir[srvObj.MappingDirections.Count];
            for (int i = 0; i < srvObj.MappingDirections.Count; i++)
            {
                // Directions are copied by numeric value in the same way as the mapping types.
                m_mappingDirs[i] = (MappingDir)srvObj.MappingDirections[i];
            }

            m_createNews = srvObj.CreateNewSettings.ToArray();
        }

        public static EntityClassContentSourcePropertyDefinitions[] ToArray(List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> srvObjs)
        {
            // Null or empty input returns null, unlike ToSrvObjList, which returns an empty list.
            if (srvObjs == null || srvObjs.Count == 0)
            {
                return null;
            }

            int i = 0;
            EntityClassContentSourcePropertyDefinitions[] webObjs = new EntityClassContentSourcePropertyDefinitions[srvObjs.Count];
            foreach (Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions srvObj in srvObjs)
            {
                webObjs[i++] = new EntityClassContentSourcePropertyDefinitions(srvObj);
            }
            return webObjs;
        }

        public static List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> ToSrvObjList(EntityClassContentSourcePropertyDefinitions[] webObjs)
        {
            List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> srvObjs = new List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions>();
            // An empty list, never null, comes back for null or empty input, so callers can
            // iterate the result directly.
            if (webObjs == null || webObjs.Length == 0)
            {
                return srvObjs;
            }

            for (int i=0; i<webObjs.Length;i++)
            {
                List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition> ctntDefList = ContentSourcePropertyDefinition.ToServerList(webObjs[i].m_ctntSrcPropDefs);
                List<Core.Objects.MappingTypeEnum> mapTypeList = new List<Core.Objects.MappingTypeEnum>();

                // Both this loop and the direction loop run to the length of m_mappingDirs, so the
                // mapping type and direction lists come out the same length. m_mappingTypes must
                // hold at least that many entries, or indexing throws IndexOutOfRangeException.
                for (int j=0; j<webObjs[i].m_mappingDirs.Length;j++)
                {
                    mapTypeList.Add((Core.Objects.MappingTypeEnum)webObjs[i].m_mappingTypes[j]);
                }

                // The List constructors copy the priority and create-new arrays. They throw
                // ArgumentNullException if a client left either array out of the message.
                List<int> priorityList = new List<int>(webObjs[i].m_priorities);
                List<MappingDirectionEnum> mapDirList = new List<MappingDirectionEnum>();
                for (int j = 0; j < webObjs[i].m_mappingDirs.Length; j++)
                {
                    mapDirList.Add((Core.Objects.MappingDirectionEnum)webObjs[i].m_mappingDirs[j]);
                }

                List<bool> createNewsList = new List<bool>(webObjs[i].m_createNews);

                // Each element gets a fresh EntityClassBL, which builds the core object from the
                // base id and the five lists. Results are added in input order.
                srvObjs.Add(new EntityClassBL().CreateEntityClassContentSourcePropertyDefinitions(webObjs[i].m_entClassBaseId, ctntDefList, mapTypeList, priorityList, mapDirList, createNewsList));


            }

            return srvObjs;
        }
    }
}
