/*
 * Converts a core revision label, a start index plus a list of label strings, into XML form with
 * the strings inside a LabelArray element.
 */
using System.Xml.Serialization;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlTypeAttribute("RevLabel")]
public class RevisionLabel 
{   
    [XmlAttribute(AttributeName="StartIdx")]
    public int m_startIndex;
    [XmlArray(ElementName="LabelArray")]
    public string [] m_labels;

    public RevisionLabel() {}
    public RevisionLabel(Core.Behaviors.Objects.RevisionLabel revLabel)
    {
        if (revLabel == null) { throw new XmlSerializeException(typeof(Core.Behaviors.Objects.RevisionLabel)); }
        // Labels is copied into a new array and must not be null.
        m_labels = revLabel.Labels.ToArray();
        m_startIndex = revLabel.StartIndex;
    }
}
}
