/*
 * Carries an entity's numeric id and class id string across the web service in XML form,
 * converting from server-side Core entities one at a time or as an array.
 */
using System.Xml.Serialization;
// WARNING: We do not namespace model types: The client-side type may be located in a different namespace from the server-side type.

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlTypeAttribute("Ent")]
    public class Entity
    {
        [XmlAttributeAttribute(AttributeName = "Id")]
        public long m_entityId;

        [XmlAttributeAttribute(AttributeName = "EntClassId")]
        public string m_entClassBaseId;

        public Entity() { }

        /// <summary>
        /// Throws on null, so callers converting collections must check entries first, as ToArray
        /// does.
        /// </summary>
        public Entity(Connectivity.Core.Objects.Entity srvSideObj)
        {
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.Entity));
            }

            this.m_entityId = srvSideObj.EntityId;
            this.m_entClassBaseId = srvSideObj.ClassId;
        }

        /// <summary>
        /// Null or empty input gives null. Otherwise the output keeps the same length and
        /// positions, so [a, null, b] becomes [Entity(a), null, Entity(b)].
        /// </summary>
        public static Entity[] ToArray(Connectivity.Core.Objects.Entity[] inEnts)
        {
            if (inEnts == null || inEnts.Length < 1)
            {
                return null;
            }

            Entity[] outEnts = new Entity[inEnts.Length];
            for (int i = 0; i < inEnts.Length; ++i)
            {
                if (inEnts[i] == null)
                {
                    outEnts[i] = null;
                }
                else
                {
                    outEnts[i] = new Entity(inEnts[i]);
                }
            }

            return outEnts;
        }
    }
}
