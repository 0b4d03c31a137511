/*
 * Converts a server-side label into an XML-serializable web object holding id, name, comment,
 * creation data and file count. Set copies each value after rejecting null. SetArray turns an
 * ArrayList of server labels into an array and puts a default Label in place of null entries.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Document.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for Label.
	/// </summary>
	[XmlType("Label")]
	public class Label
	{

        /// <summary>
        /// The -1 default marks a label that Set never filled, such as the placeholder SetArray
        /// makes for a null entry.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_labelId = -1;

        [XmlAttribute(AttributeName = "Name")]
        public string m_labelName;

        [XmlAttribute(AttributeName = "Comm")]
        public string m_comment;

        /// <summary>
        /// DateTime.MinValue marks a creation date that was never filled in.
        /// </summary>
        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate = DateTime.MinValue;

        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUserId;

        [XmlAttribute(AttributeName = "CreateUserName")]
        public string m_createUserName;

        [XmlAttribute(AttributeName = "NumFiles")]
        public int m_numFiles;

        public Label()
		{
		}
		
		public Label(Connectivity.Document.Objects.Label srvSideLabel)
		{
			Set(srvSideLabel);
		}

		/// <summary>
		/// A null argument throws XmlSerializeException before any field changes.
		/// </summary>
		public void Set(Connectivity.Document.Objects.Label srvSideLabel)
		{
			if (srvSideLabel == null)
			{
				throw new Connectivity.Web.Services.Objects.XmlSerializeException(
					typeof(Connectivity.Document.Objects.Label));
			}

			this.m_labelId = srvSideLabel.LabelId;
			this.m_labelName = srvSideLabel.LabelName;
			this.m_comment = srvSideLabel.Comment;
			this.m_createDate = srvSideLabel.CreateDate;
			this.m_createUserId = srvSideLabel.CreateUserId;
			this.m_createUserName = srvSideLabel.CreateUserName;
			this.m_numFiles = srvSideLabel.NumFiles;
		}
		

		/// <summary>
		/// A null or empty list gives null rather than an empty array. For example, [l1, null]
		/// gives [Label(l1), new Label()]; entries must be server Label objects or the cast throws.
		/// </summary>
		public static void  SetArray(out Label[] labelArr,
			ArrayList labelArrList)
		{	
			labelArr = null;
			if(labelArrList!=null && labelArrList.Count >0)
			{
				labelArr = new Label[labelArrList.Count];
				for(int index = 0; index<labelArrList.Count; index++)
				{
					if(labelArrList[index]!=null)
						labelArr[index] = new Label((Connectivity.Document.Objects.Label)labelArrList[index]);
					else
						labelArr[index] = new Label();
				}
			}		
		}
	}
}
