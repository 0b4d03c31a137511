/*
 * Converts core revision sequences into XML-serializable objects, each with an id, name, display
 * name, system flag and a nested label. The constructor builds the nested RevisionLabel itself.
 * ToArray converts a whole list while keeping nulls in place.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlTypeAttribute("RevSeq")]
public class RevisionSequence
{   
    [XmlAttribute(AttributeName="Id")]
    public long m_id;
    [XmlAttribute(AttributeName="Name")]
    public string m_name;
    [XmlAttribute(AttributeName="DispName")]
    public string m_displayName;
    [XmlAttribute(AttributeName="IsSys")]
    public bool m_isSystem;
    [XmlElement(ElementName="Label")]
    public RevisionLabel m_revLabel;

    public RevisionSequence() {}

    public RevisionSequence(Core.Behaviors.Objects.RevisionSequence revSequence)
    {
        if (revSequence == null) { throw new XmlSerializeException(typeof(Core.Behaviors.Objects.RevisionSequence)); }
        m_id = revSequence.ID;
        m_name = revSequence.Name;
        m_displayName = revSequence.DisplayName;
        m_isSystem = revSequence.IsSystem;
        // A sequence whose Labels is null makes the RevisionLabel constructor throw
        // XmlSerializeException.
        m_revLabel = new RevisionLabel( revSequence.Labels );
    }

    public static RevisionSequence [] ToArray(List<Core.Behaviors.Objects.RevisionSequence> revSeqList) 
    {
        // Check for null or empty
        if ( revSeqList == null || revSeqList.Count == 0)
        {
            return null;
        }
        RevisionSequence [] revSeqArray = new RevisionSequence[revSeqList.Count];
        for (int i = 0; i < revSeqList.Count; ++i)
        {
            // Null elements stay null at the same index instead of throwing; for example, [a,
            // null, b] yields a three-element array with a null middle.
            if (revSeqList[i] != null)
            {
                revSeqArray[i] = new RevisionSequence( revSeqList[i] );
            }
            else
            {
                revSeqArray[i] = null;
            }
        }
        return revSeqArray;
    }   
}

}
