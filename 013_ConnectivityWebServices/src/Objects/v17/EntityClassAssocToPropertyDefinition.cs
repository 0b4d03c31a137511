/*
 * Converts entity-class association records between the server-side Core object and this
 * XML-serialized web form. The constructor and ToArray copy data out of Core objects. ToSrvObj and
 * ToSrvObjList go the other way by asking EntityClassBL to create each Core object, not by
 * constructing it directly. The mapping direction crosses between the two
 * SupportedMappingDirection enums by numeric value in both directions.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("EntClassAssoc")]
    public class EntityClassAssocToPropertyDefinition
    {
        [XmlAttribute(AttributeName = "EntClassId")]
        public string m_entClassBaseId = string.Empty;

        [XmlAttribute(AttributeName = "MapDirection")]
        public SupportedMappingDirection m_supportedMappingDir = SupportedMappingDirection.None;

        public EntityClassAssocToPropertyDefinition() { }

        public EntityClassAssocToPropertyDefinition(Core.Objects.EntityClassAssocToPropertyDefinition srvObj)
        {
            if (srvObj == null)
                throw new XmlSerializeException(typeof(Core.Objects.EntityClassAssocToPropertyDefinition));

            this.m_entClassBaseId = srvObj.EntityClassBaseId;
            // The cast keeps the numeric value, so the web and Core SupportedMappingDirection
            // enums must keep matching member values.
            this.m_supportedMappingDir = (SupportedMappingDirection)srvObj.SupportedMapDir;
        }

        public static EntityClassAssocToPropertyDefinition[] ToArray(List<Core.Objects.EntityClassAssocToPropertyDefinition> srvEClassPropDefs)
        {
            // Null and empty input both give null rather than an empty array, so
            // PropertyDefinition.m_entClsAssocs stays null when a property has no associations.
            if (srvEClassPropDefs == null || srvEClassPropDefs.Count == 0)
                return null;

            int count = 0;
            var tmp = new EntityClassAssocToPropertyDefinition[srvEClassPropDefs.Count];
            // A null entry in the list reaches the constructor and throws XmlSerializeException.
            foreach (Core.Objects.EntityClassAssocToPropertyDefinition srvEClassPropDef in srvEClassPropDefs)
                tmp[count++] = new EntityClassAssocToPropertyDefinition(srvEClassPropDef);
            return tmp;
        }

        public static Core.Objects.EntityClassAssocToPropertyDefinition ToSrvObj(EntityClassAssocToPropertyDefinition webObj)
        {
            if (webObj == null)
            {
                return null;
            }

            return new Core.BusinessLogic.EntityClassBL().CreateEntityClassAssocToPropertyDefinition(webObj.m_entClassBaseId, (Core.Objects.SupportedMappingDirection)webObj.m_supportedMappingDir);
        }

        public static List<Core.Objects.EntityClassAssocToPropertyDefinition> ToSrvObjList(EntityClassAssocToPropertyDefinition[] webObjs)
        {
            // Unlike ToArray, null input gives an empty list, so PropertyDefinition.ToSrvObj hands
            // the Core constructor a list even when the client sent no associations.
            if (webObjs == null)
            {
                return new List<Core.Objects.EntityClassAssocToPropertyDefinition>();
            }

            List<Core.Objects.EntityClassAssocToPropertyDefinition> srvObjs = new List<Core.Objects.EntityClassAssocToPropertyDefinition>();
            // One EntityClassBL instance is reused for every element.
            Core.BusinessLogic.EntityClassBL entityClassBL = new Core.BusinessLogic.EntityClassBL();
            for (int i = 0; i < webObjs.Length; i++)
            {
                Core.Objects.EntityClassAssocToPropertyDefinition entAssoc = null;
                entAssoc = entityClassBL.CreateEntityClassAssocToPropertyDefinition(webObjs[i].m_entClassBaseId, (Core.Objects.SupportedMappingDirection)webObjs[i].m_supportedMappingDir);
                // Output order matches webObjs, one Core object per element.
                srvObjs.Add(entAssoc);
            }

            return srvObjs;
        }
    }
}
