/*
 * Converts server-side security objects into XML-serializable web objects and, for access control
 * entries, back again. EntityAclSets is built from a core entity ACL set. From it, it builds one
 * ACL, a list of SecAttrs, one SecAttrDef for each word of the security URL schema, and one
 * SecEntity for each class entry. ACL builds its restriction info, its FPA entry and its entry
 * list, using ACE.ToClientSideArray for the list. ACE.ToSrvSideArray rebuilds core entries from
 * client data. The collection helpers return null rather than an empty array when the input is
 * null or empty, so the serializer leaves those elements out.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor. The other constructor fills every
    /// member from the core object.
    /// </summary>
    [XmlType("ESAsSets")]
    public class EntityAclSets
    {
        [XmlElement(ElementName = "ACL")]
        public ACL m_acl;
        [XmlElement(ElementName = "SAC")]
        public List<SecAttrs> m_secAttrs;
        [XmlElement(ElementName = "SAD")]
        public SecAttrDef[] m_secAttrDefs;
        [XmlElement(ElementName = "SEN")]
        public SecEntity[] m_secEntities;

        public EntityAclSets()
        {
        }

        /// <summary>
        /// Throws XmlSerializeException on a null argument instead of producing an empty object.
        /// Acl goes straight to the ACL constructor, which throws the same way if it is null.
        /// </summary>
        public EntityAclSets(Core.Objects.EntityAclSets esAs)
        {
            if (esAs == null)
                throw new XmlSerializeException(typeof(Core.Objects.EntityAclSets));

            //=== SetSecurityAttributes
            m_acl = new ACL(esAs.Acl);

            // m_secAttrs stays null when there are no attributes, so no SAC element is written
            // rather than an empty one.
            if (esAs.SecAttrs != null && esAs.SecAttrs.Count > 0)
            {
                m_secAttrs = new List<SecAttrs>();

                foreach (Core.Objects.SecAttr sa in esAs.SecAttrs)
                    m_secAttrs.Add(new SecAttrs(sa));
            }

            //=== SetSecurityAttributeDefs
            if (esAs.SecURLSchema != null      && 
                esAs.SecURLSchema.Words != null &&
                esAs.SecURLSchema.Words.Length != 0)
            {
                // The result has one SecAttrDef for each schema word, in the same order, pairing
                // the word's definition with its id. For example, three words give a three-element
                // array.
                m_secAttrDefs = new SecAttrDef[esAs.SecURLSchema.Words.Length];
                for (int wI = 0; wI < esAs.SecURLSchema.Words.Length; wI++)
                    m_secAttrDefs[wI] = new SecAttrDef(
                        esAs.SecURLSchema.Words[wI].WordDef,
                        esAs.SecURLSchema.Words[wI].WordId);
            }
            else
            {
                // A missing schema, a null word list or an empty word list all leave SAD out of
                // the output.
                m_secAttrDefs = null;
            }

            //=====  SetSecEntities
            if (esAs.SecClEnts != null	&& esAs.SecClEnts.Length != 0)
            {
                m_secEntities = new SecEntity[esAs.SecClEnts.Length];
                for (int cE = 0; cE < esAs.SecClEnts.Length; cE++)
                {
                    // Each SecEntity carries one class name with that class's entity ids and uses
                    // the same index as SecClEnts.
                    m_secEntities[cE] = new SecEntity(esAs.SecClEnts[cE].ClassName, esAs.SecClEnts[cE].EntityIds);
                }
            }
            else
            {
                m_secEntities = null;
            }
        }
    }

    [XmlType("ACL")]
    public class ACL
    {
        [XmlAttribute(AttributeName="ID")]
        public long           m_ID;
        [XmlElement(ElementName = "RI")]
        public SecRestrInfo m_SecRestrInfo;
        [XmlElement(ElementName = "FPA")]
        public ACE m_FPA;
        [XmlElement(ElementName = "List", IsNullable = true)]
        public ACE[] m_Aces;
        public ACL()
        {
        }

        /// <summary>
        /// The constructor throws XmlSerializeException on null. FPAE goes to the ACE constructor,
        /// which also throws on null. An Aces array that is null or empty leaves m_Aces null.
        /// </summary>
        public ACL(Core.Objects.ACL core)
        {
            if (core == null)
                throw new XmlSerializeException(typeof(Core.Objects.ACL));

            m_ID = core.ACLID;
            m_SecRestrInfo = new SecRestrInfo(core.SecurityRestriction);
            m_FPA = new ACE(core.FPAE);
            m_Aces = ACE.ToClientSideArray(core.Aces);
        }

        /// <summary>
        /// Takes an untyped list whose items must be core ACL objects, or the cast throws
        /// InvalidCastException. A null or empty list gives null; otherwise the result has the same
        /// length and order as the list.
        /// </summary>
        public static ACL[] ToClientSideArray(ArrayList acls)
        {
            if (acls == null || acls.Count == 0)
                return null;

            ACL[] clientSideArray = new ACL[acls.Count];

            for (int aI = 0; aI < acls.Count; aI++)
            {
                clientSideArray[aI] = new ACL(
                    (Core.Objects.ACL)acls[aI]);
            }
            return clientSideArray;
        }
    }

    [XmlType("ACE")]
    public class ACE
    {
        [XmlAttribute(AttributeName="PID")]
        public long                 m_principalId;
        /// <summary>
        /// The principal type uses the core enum directly, while the entry type and status are
        /// mapped to web enums below.
        /// </summary>
        [XmlAttribute(AttributeName="Typ")]
        public Core.Objects.PType   m_principalType;
        [XmlAttribute(AttributeName="Type")]
        public AclEntryTyp          m_entryType;
        [XmlAttribute(AttributeName="Status")]
        public AclEntryStatus       m_status;
        [XmlAttribute(AttributeName="Perms")]
        public long                 m_Permissions;
        public ACE()
        {
        }

        public ACE(Core.Objects.ACE ace)
        {
            if (ace == null)
            {
                throw new XmlSerializeException(typeof(Core.Objects.ACE));
            }

            m_principalId = ace.PrincipalId;
            m_principalType = ace.PrincipalType;
            // The casts between core and web enums use numeric values, so the two enum pairs must
            // keep matching underlying values.
            m_entryType = (AclEntryTyp)ace.EntryType;
            m_status = (AclEntryStatus)ace.Status;
            m_Permissions = ace.Permissions;
        }

        /// <summary>
        /// A null or empty input gives null. Each element goes through the ACE constructor, so a
        /// null element throws XmlSerializeException.
        /// </summary>
        public static ACE[] ToClientSideArray(Core.Objects.ACE[] aceArr)
        {
            if (aceArr == null || aceArr.Length == 0)
            {
                return null;
            }

            ACE[] clientSideArray = new ACE[aceArr.Length];

            for (int aI = 0; aI < aceArr.Length; aI++)
            {
                clientSideArray[aI] = new ACE(aceArr[aI]);
            }

            return clientSideArray;
        }

        /// <summary>
        /// The reverse of ToClientSideArray: it builds each core ACE from the five serialized
        /// fields, casting the enums back by numeric value. A null or empty input gives null, which
        /// is what callers then pass on to the core service. Elements must not be null.
        /// </summary>
        public static Core.Objects.ACE[] ToSrvSideArray(ACE[] aceArr)
        {
            if (aceArr == null || aceArr.Length == 0)
            {
                return null;
            }

            Core.Objects.ACE[] srvSideArray = new Core.Objects.ACE[aceArr.Length];

            for (int i = 0; i < aceArr.Length; i++)
            {
                srvSideArray[i] = new Core.Objects.ACE(aceArr[i].m_principalId, aceArr[i].m_principalType,
                    (Core.Objects.AclEntryType)aceArr[i].m_entryType, (Core.Objects.AclEntryStatus)aceArr[i].m_status, aceArr[i].m_Permissions);
            }

            return srvSideArray;
        }
    }
}
