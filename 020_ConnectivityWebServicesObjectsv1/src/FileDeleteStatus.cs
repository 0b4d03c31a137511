/*
 * Converts document-layer purge statuses into serializable FileDelStatus entries, each holding a
 * status code and the purged file nested as a child File element. ToArray maps an ArrayList and
 * returns null when it is empty.
 */
using System.Collections;
using System.Xml.Serialization;

using Conn = Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("FileDelStatus")]
    public class FileDeleteStatus
    {
        public FileDeleteStatus(){}

        public FileDeleteStatus(Conn.PurgeStatus ps)
        {
            m_code = ps.Code;
            // Wraps the file in the web-side File type, so it serializes as a nested element
            // rather than an attribute.
            m_file = new File(ps.File);
        }
        
        public static FileDeleteStatus[] ToArray(ArrayList statuses)
        {
            if(statuses.Count == 0)
            {
                return null;
            }
            
            FileDeleteStatus[] objArr = new FileDeleteStatus[statuses.Count];
            for(int i = 0; i < statuses.Count; i++)
            {
                objArr[i] = new FileDeleteStatus((Conn.PurgeStatus)statuses[i]);
            }
                
            return objArr;
        }

        [XmlAttribute(AttributeName="Code")]
        public int m_code;
        [XmlElement(ElementName="File")]
        public File m_file;
    }
}
