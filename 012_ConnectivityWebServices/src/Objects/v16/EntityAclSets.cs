using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Sets of ACL ids
    /// </summary>
    [XmlType("EntsAndACLs")]
    public class EntityAclSets
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityAclSets"/> class.
        /// </summary>
        public EntityAclSets()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityAclSets"/> class.
        /// </summary>
        public EntityAclSets(Core.Objects.EntityAclSets srvSideSets)
        {
            // Each collection is copied into an ArrayList so the shared ToClientSideArray helpers
            // can be reused; both calls read srvSideSets, so a null argument throws.
            this.m_acls = ACL.ToClientSideArray(new ArrayList((object)srvSideSets.Acls as ICollection));
            this.m_entAclSets = EntityAclSet.ToClientSideArray(new ArrayList((object)srvSideSets.EntAclSets as ICollection));
        }

        /// <summary>
        /// ACLs
        /// </summary>
        [XmlElement("ACLArray")]
        public ACL[] m_acls;

        /// <summary>
        /// ACL sets
        /// </summary>
        [XmlElement("EntACLArray")]
        public EntityAclSet[] m_entAclSets;
    }

    /// <summary>
    /// Entity ACL Set
    /// </summary>
    [XmlType("EntACL")]
    public class EntityAclSet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityAclSet"/> class.
        /// </summary>
        public EntityAclSet()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityAclSet"/> class.
        /// </summary>
        public EntityAclSet(Core.Objects.EntityAclSet srvSideSet)
        {
            this.m_entityId = srvSideSet.EntityId;
            // A missing ACL id is sent as -1 because the long attribute cannot be omitted; clients
            // must treat -1 as no ACL, e.g. UserAclId null becomes ACLId="-1".
            this.m_userAclId = srvSideSet.UserAclId ?? -1;
            this.m_systemAclId = srvSideSet.SystemAclId ?? -1;
        }

        /// <summary>
        /// Entity ID
        /// </summary>
        [XmlAttribute("EntId")]
        public long m_entityId;

        /// <summary>
        /// User ACL ID
        /// </summary>
        [XmlAttribute("ACLId")]
        public long m_userAclId;

        /// <summary>
        /// System ACL ID
        /// </summary>
        [XmlAttribute("SysACLId")]
        public long m_systemAclId;
        
        /// <summary>
        /// To the client side sets array.
        /// </summary>
        /// <param name="srvSideSets">The SRV side sets.</param>
        public static EntityAclSet[] ToClientSideArray(ArrayList srvSideSets)
        {
            EntityAclSet[] sets = null;

            // A null list returns null, but an empty list returns a zero-length array, unlike
            // Permission.ToArray.
            if (srvSideSets != null)
            {
                sets = new EntityAclSet[srvSideSets.Count];
                for (int i = 0; i < srvSideSets.Count; i++)
                {
                    // Items of another type become null through the as cast, and the EntityAclSet
                    // constructor then throws on the null argument.
                    sets[i] = new EntityAclSet(srvSideSets[i] as Core.Objects.EntityAclSet);
                }
            }

            return sets;
        }
    }
}
