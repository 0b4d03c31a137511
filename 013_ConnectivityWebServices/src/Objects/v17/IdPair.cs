/*
 * Carries an entity id and a value id between the server-side IdPair and an XML-serializable form,
 * and ToArray converts a whole server-side list in one pass.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Services;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("IdPair")]
    public class IdPair
    {
        [XmlAttribute(AttributeName = "EntityId")]
        public Int64 m_entityId = -1;
        [XmlAttribute(AttributeName = "ValId")]
        public Int64 m_valId = -1;

        public IdPair()
        {
        }

        public IdPair(Connectivity.Core.Behaviors.Objects.IdPair srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Connectivity.Core.Behaviors.Objects.IdPair srvSideObj)
        {
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.IdPair));
            }

            m_entityId = srvSideObj.EntityId;
            // The null check runs before any assignment, so a failed Set leaves the earlier ids in
            // place.
            m_valId = srvSideObj.ValueId;
        }

        /// <summary>
        /// Converts array of simple pairs objects into array of client side simple pairs objects.
        /// </summary>
        /// <param name="pairList">array of server side simple pairs objects</param>
        /// <returns>array of client side server simple pairs objects</returns>
        public static IdPair[] ToArray(System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.IdPair> pairList)
        {
            IdPair[] warr = new IdPair[pairList.Count];

            for (int i = 0; i < pairList.Count; i++)
            {
                // A null element becomes a default pair with both ids at -1 instead of throwing,
                // so the output keeps the length and order of the input list.
                if (pairList[i] != null)
                {
                    warr[i] = new Connectivity.Web.Services.Objects.v17.IdPair(pairList[i]);
                }
                else
                {
                    warr[i] = new Connectivity.Web.Services.Objects.v17.IdPair();
                }
            }

            return warr;
        }
    }
}
