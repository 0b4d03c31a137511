/*
 * Converts document-layer labels into serializable Label elements holding the id, name, comment,
 * creation date, creator id and name, and file count. Set copies one label and throws on null.
 * SetArray converts an ArrayList and gives null for a null or empty list.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using CSObj = Connectivity.Document.Objects.Label;
using Ex = Connectivity.Web.Services.Objects.XmlSerializeException;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Class object representing a label.
    /// </summary>
    [XmlType("Label")]
    public class Label
    {
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public Label(){}

        /// <summary>
        /// Constructor used internally to convert from Service-Side Label object.
        /// </summary>
        /// <param name="srvSideLabel">Service-Side object to be converted.</param>
        public Label(CSObj srvSideLabel)
        {
            // Goes through Set, so a null label throws the XmlSerializeException built for the
            // service type.
            Set(srvSideLabel);
        }

        public void Set(CSObj srvSideLabel)
        {
            if (srvSideLabel == null)
            {
                throw new Ex(typeof(CSObj));
            }
            // The null check comes first, so a throw leaves an existing instance unchanged;
            // otherwise all seven fields are overwritten.
            m_labelId = srvSideLabel.LabelId;
            m_labelName = srvSideLabel.LabelName;
            m_comment = srvSideLabel.Comment;
            m_createDate = srvSideLabel.CreateDate;
            m_createUserId = srvSideLabel.CreateUserId;
            m_createUserName = srvSideLabel.CreateUserName;
            m_numFiles = srvSideLabel.NumFiles; 
        }

        public static void SetArray(out Label[] labelArr, ArrayList labelArrList)
        {
            labelArr = null;
            if(labelArrList != null && labelArrList.Count >0)
            {
                labelArr = new Label[labelArrList.Count];
                for(int i =0; i< labelArrList.Count; i++)
                {
                    // A null entry becomes an empty Label instead of throwing, so indexes stay
                    // aligned with the input. Such an entry keeps Id -1 and a creation date of
                    // DateTime.MinValue. A non-null element that is not a service Label fails the
                    // cast with InvalidCastException.
                    if(labelArrList[i]!=null)
                    {
                        labelArr[i] = new Label((CSObj)labelArrList[i]);
                    }
                    else
                    {
                        labelArr[i] = new Label();
                    }
                }
            }
        }

        /// <summary>
        /// Unique database Id of label.
        /// </summary>
        [XmlAttribute(AttributeName="Id")]
        public long m_labelId = -1;
        [XmlAttribute(AttributeName="Name")]
        public string m_labelName;
        [XmlAttribute(AttributeName="Comm")]
        public string m_comment;
        /// <summary>
        /// Starts at DateTime.MinValue on a label that has not been set.
        /// </summary>
        [XmlAttribute(AttributeName="CreateDate")]
        public DateTime m_createDate = DateTime.MinValue;
        [XmlAttribute(AttributeName="CreateUserId")]
        public long m_createUserId;
        [XmlAttribute(AttributeName="CreateUserName")]
        public string m_createUserName;
        [XmlAttribute(AttributeName="NumFiles")]
        public int m_numFiles;
    }
}
