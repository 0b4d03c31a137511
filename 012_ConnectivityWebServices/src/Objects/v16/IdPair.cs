/*
 * Mirrors the core entity/value id pair as an XML-serializable "IdPair" with two long attributes.
 * Both ids default to -1. ToArray keeps one output slot per input slot and substitutes a default
 * pair for null entries.
 */
using System.Xml.Serialization;
using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType(TypeName = "IdPair")]
    public class IdPair
    {
        /// <summary>
        /// -1 is the value left in place whenever a pair is built without a core object, including
        /// by the parameterless constructor used during deserialization.
        /// </summary>
        [XmlAttribute(AttributeName = "EntityId")]
        public long m_entityId = -1;

        [XmlAttribute(AttributeName = "ValId")]
        public long m_valId = -1;

        public IdPair()
        {
        }

        public IdPair(Connectivity.Core.Behaviors.Objects.IdPair srvSideObj)
        {
            Set(srvSideObj);
        }

        /// <summary>
        /// Throws XmlSerializeException on null; the ToArray helper avoids this by checking each
        /// entry first.
        /// </summary>
        public void Set(Connectivity.Core.Behaviors.Objects.IdPair srvSideObj)
        {
            if (srvSideObj == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.IdPair));

            this.m_entityId = srvSideObj.EntityId;
            this.m_valId = srvSideObj.ValueId;
        }

        /// <summary>
        /// Output length always equals the list count, and no slot is null. For example, [p, null]
        /// becomes [IdPair(p), IdPair with -1/-1]. An empty list yields an empty array.
        /// </summary>
        public static IdPair[] ToArray(System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.IdPair> pairList)
        {
            IdPair[] webPairs = new IdPair[pairList.Count];

            for (int i = 0; i < pairList.Count; ++i)
            {
                if (pairList[i] != null)
                    webPairs[i] = new IdPair(pairList[i]);
                else
                    webPairs[i] = new IdPair();
            }

            return webPairs;
        }
    }
}
