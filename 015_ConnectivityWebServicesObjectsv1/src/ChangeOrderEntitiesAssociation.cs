using System;
using System.Linq;
using Connectivity.Process.Objects;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    //This class represents an association between a Change Order and a given Entities.
    /// </summary>
    [XmlType("ChangeOrderEntAssoc")]
    public class ChangeOrderEntitiesAssociation
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ChangeOrderEntitiesAssociation() { }

        /// <summary>
        /// Unique identifier to the ChnageOrderEntitiesAssociation.
        /// </summary>
        [XmlAttribute("ChangeOrderId")]
        public long m_changeOrderId;
        /// <summary>
        /// Entity Ids
        /// </summary>
        [XmlArray("EntIdArray"), XmlArrayItem("EntityId")]
        public long[] m_entityIds;

        /// <summary>
        /// Constructor which takes a server version of ChangeOrderEntitiesAssociation.
        /// </summary>
        /// <param name="srvCOEntAssoc"></param>
        public ChangeOrderEntitiesAssociation(Connectivity.Process.Objects.ChangeOrderEntitiesAssociation srvCOEntAssoc)
        {
            // Throws NullReferenceException when srvCOEntAssoc is null, so ToArray only passes the
            // elements it finds.
            m_changeOrderId = srvCOEntAssoc.ChangeOrderId;
            // The server array is assigned, not copied, so later changes to either side show in
            // both.
            m_entityIds = srvCOEntAssoc.EntityIds;
        }

        /// <summary>
        /// Converts from an array of server change order and entity associations to an array of Service versions of change order and entity associations
        /// </summary>
        /// <param name="svrCOEntAssocs">Array of server ChangeOrderEntitiesAssociation</param>
        /// <returns>Array of ChangeOrderEntitiesAssociation</returns>
        public static ChangeOrderEntitiesAssociation[] ToArray(Connectivity.Process.Objects.ChangeOrderEntitiesAssociation[] svrCOEntAssocs)
        {
            // Both a null and an empty input give null, never an empty array, so callers must
            // check for null before reading Length.
            if (svrCOEntAssocs == null || svrCOEntAssocs.Length == 0)
                return null;

            // The output keeps the input's length and order, so index i here matches index i of
            // the server array.
            ChangeOrderEntitiesAssociation[] coEntAssocs = new ChangeOrderEntitiesAssociation[svrCOEntAssocs.Length];
            for (int i = 0; i < svrCOEntAssocs.Length; i++)
            {
                // A null element in the server array makes the constructor throw.
                coEntAssocs[i] = new ChangeOrderEntitiesAssociation(svrCOEntAssocs[i]);
            }
            return coEntAssocs;
        }
    }
}
