/*
 * Packages a revision configuration, its revision definitions and its sequences, as two XML
 * arrays. Definitions use the v17 RevisionDefinition type through the alias above, while sequences
 * use this namespace's RevisionSequence.
 */
using RevisionDefinition = Connectivity.Web.Services.Objects.v17.RevisionDefinition;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlTypeAttribute("RevDefInfo")]
public class RevisionInfo
{ 
    [XmlArray(ElementName="RevDefArray")]  
    [XmlArrayItem(ElementName="RevDef")]
    public RevisionDefinition [] m_revDefinitions;
    [XmlArray(ElementName="RevSeqArray")]
    [XmlArrayItem(ElementName="RevSeq")]
    public RevisionSequence [] m_revSequences; 

    public RevisionInfo() {}

    public RevisionInfo(Core.Behaviors.Objects.RevisionConfiguration revConfig)
    {
        // A null configuration throws; an empty sequence list leaves m_revSequences null.
        if (revConfig == null) { throw new XmlSerializeException(typeof(Core.Behaviors.Objects.RevisionConfiguration)); }
        m_revDefinitions = RevisionDefinition.ToArray(revConfig.Definitions);
        m_revSequences = RevisionSequence.ToArray(revConfig.Sequences);
    }
}


}
