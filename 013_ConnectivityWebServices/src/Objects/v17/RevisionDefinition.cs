/*
 * Converts revision configuration from the core behavior objects into XML-serializable shapes:
 * definitions, label lists, sequences, and a container holding both. Each type copies its data in
 * a constructor that throws XmlSerializeException on a null source. Each type serializes through
 * public fields whose attributes give short XML names. RevisionInfo passes a configuration's
 * definition and sequence lists to the ToArray helpers, and each RevisionSequence builds its
 * nested RevisionLabel, so one constructor call converts a whole configuration.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("RevDef")]
    public class RevisionDefinition
    {
        public RevisionDefinition() { }

        /// <summary>
        /// Throws instead of producing an empty definition, so callers must skip null entries, as
        /// ToArray does. Entity class associations are converted through
        /// EntityClassAssocToBehaviorInstance.ToArray, and every other member is copied as it is.
        /// </summary>
        public RevisionDefinition(
            Connectivity.Core.Behaviors.Objects.RevisionDefinition revDef)
        {
            if (revDef == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.RevisionDefinition));
            }

            m_id = revDef.ID;
            m_systemName = revDef.SystemName;
            m_displayName = revDef.DisplayName;
            m_primSchemeID = revDef.PrimarySchemeID;
            m_secSchemeID = revDef.SecondarySchemeID;
            m_tertSchemeID = revDef.TertiarySchemeID;
            m_delimiter = revDef.Delimiter;
            m_description = revDef.Description;
            m_isSystem = revDef.IsSystem;
            m_comments = revDef.Comments;
            m_entClsAssocs = EntityClassAssocToBehaviorInstance.ToArray(revDef.EntityClassAssocs);
        }

        /// <summary>
        /// Null and empty lists both return null. Null entries keep their slot, so three
        /// definitions with a null in the middle give a three-slot array whose slot 1 is null.
        /// </summary>
        public static RevisionDefinition[] ToArray(List<Connectivity.Core.Behaviors.Objects.RevisionDefinition> revDefList)
        {
            if (revDefList == null || revDefList.Count == 0)
            {
                return null;
            }

            RevisionDefinition[] retRevDefs = new RevisionDefinition[revDefList.Count];
            for (int i = 0; i < revDefList.Count; ++i)
            {
                if (revDefList[i] != null)
                {
                    retRevDefs[i] = new RevisionDefinition(revDefList[i]);
                }
                else
                {
                    retRevDefs[i] = null;
                }
            }

            return retRevDefs;
        }

        [XmlArray(ElementName = "CommArray")]
        public string[] m_comments = null;

        /// <summary>
        /// When XmlSerializer builds the object and the Delim attribute is absent, the field keeps
        /// this '\0' initial value.
        /// </summary>
        [XmlAttribute(AttributeName = "Delim")]
        public char m_delimiter = '\0';

        [XmlAttribute(AttributeName = "Descr")]
        public string m_description = null;

        [XmlAttribute(AttributeName = "SysName")]
        public string m_systemName = null;

        [XmlAttribute(AttributeName = "DispName")]
        public string m_displayName = null;

        [XmlAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttribute(AttributeName = "IsSys")]
        public bool m_isSystem = false;

        [XmlAttribute(AttributeName = "PriSchmId")]
        public long m_primSchemeID;

        [XmlAttribute(AttributeName = "SecSchmId")]
        public long m_secSchemeID;

        [XmlAttribute(AttributeName = "TerSchmId")]
        public long m_tertSchemeID;

        /// <summary>
        /// Each association is written as an "EntClassAssoc" element inside "EntClassAssocArray".
        /// </summary>
        [XmlArray(ElementName = "EntClassAssocArray")]
        [XmlArrayItem(ElementName = "EntClassAssoc")]
        public Objects.v17.EntityClassAssocToBehaviorInstance[] m_entClsAssocs = null;
    }

    [XmlType("RevLabel")]
    public class RevisionLabel
    {
        public RevisionLabel() { }

        /// <summary>
        /// Labels are copied into a new array with ToArray, so revLabel.Labels must not be null.
        /// </summary>
        public RevisionLabel(
           Connectivity.Core.Behaviors.Objects.RevisionLabel revLabel)
        {
            if (revLabel == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.RevisionLabel));
            }

            m_labels = revLabel.Labels.ToArray();
            m_startIndex = revLabel.StartIndex;
        }

        [XmlArray(ElementName = "LabelArray")]
        public string[] m_labels = null;

        /// <summary>
        /// Stays 0 after deserialization when the StartIdx attribute is absent.
        /// </summary>
        [XmlAttribute(AttributeName = "StartIdx")]
        public int m_startIndex = 0;
    }

    [XmlType("RevSeq")]
    public class RevisionSequence
    {
        public RevisionSequence() { }

        public RevisionSequence(
            Connectivity.Core.Behaviors.Objects.RevisionSequence revSequence)
        {
            if (revSequence == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.RevisionSequence));
            }

            m_id = revSequence.ID;
            m_name = revSequence.Name;
            m_displayName = revSequence.DisplayName;
            m_isSystem = revSequence.IsSystem;
            // The nested RevisionLabel constructor throws XmlSerializeException when the
            // sequence's Labels is null, so a sequence without labels cannot be converted.
            m_revLabel = new RevisionLabel(revSequence.Labels);
        }

        /// <summary>
        /// Follows the same rules as RevisionDefinition.ToArray: null or empty input gives null,
        /// and null entries keep their slots.
        /// </summary>
        public static RevisionSequence[] ToArray(
            List<Connectivity.Core.Behaviors.Objects.RevisionSequence> revSeqList)
        {
            if (revSeqList == null || revSeqList.Count == 0)
            {
                return null;
            }

            RevisionSequence[] retRevSeqs = new RevisionSequence[revSeqList.Count];
            for (int i = 0; i < revSeqList.Count; ++i)
            {
                if (revSeqList[i] != null)
                {
                    retRevSeqs[i] = new RevisionSequence(revSeqList[i]);
                }
                else
                {
                    retRevSeqs[i] = null;
                }
            }

            return retRevSeqs;
        }

        [XmlAttribute(AttributeName = "DispName")]
        public string m_displayName = null;

        [XmlAttribute(AttributeName = "Name")]
        public string m_name = null;

        [XmlAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttribute(AttributeName = "IsSys")]
        public bool m_isSystem = false;

        [XmlElement(ElementName = "Label")]
        public RevisionLabel m_revLabel = null;
    }

    [XmlType("RevDefInfo")]
    public class RevisionInfo
    {
        public RevisionInfo() { }

        /// <summary>
        /// Both ToArray helpers return null for empty lists, so a configuration with no definitions
        /// or no sequences leaves the matching field null instead of holding an empty array.
        /// </summary>
        public RevisionInfo(
            Connectivity.Core.Behaviors.Objects.RevisionConfiguration revConfig)
        {
            if (revConfig == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.RevisionConfiguration));
            }

            m_revDefinitions = Objects.v17.RevisionDefinition.ToArray(revConfig.Definitions);
            m_revSequences = Objects.v17.RevisionSequence.ToArray(revConfig.Sequences);
        }
        
        [XmlArray(ElementName = "RevDefArray")]
        [XmlArrayItem(ElementName = "RevDef")]
        public Objects.v17.RevisionDefinition[] m_revDefinitions = null;

        [XmlArrayItem(ElementName = "RevSeq")]
        [XmlArray(ElementName = "RevSeqArray")]
        public Objects.v17.RevisionSequence[] m_revSequences = null;
    }
}
