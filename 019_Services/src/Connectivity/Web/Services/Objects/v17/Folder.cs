/*
 * Converts a server-side folder into an XML-serializable web object with name, path, id, parent,
 * creator, child count and flag attributes. Set copies the plain values, then adds the life cycle
 * element and the category element only when the server ids show that these are present. SetArray
 * turns an ArrayList of server folders into an array and puts a default Folder in place of null
 * entries.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Document.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for Folder.
	/// </summary>
	[XmlType("Folder")]
	public class Folder
	{

        [XmlAttribute(AttributeName = "Name")]
        public string m_folderName;

        [XmlAttribute(AttributeName = "FullName")]
        public string m_fullName;

        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;

        [XmlAttribute(AttributeName = "ParId")]
        public long m_parentId = -1;

        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createTime = DateTime.MinValue;

        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUserId;

        [XmlAttribute(AttributeName = "IsLib")]
        public bool m_isLibrary;

        [XmlAttribute(AttributeName = "CreateUserName")]
        public string m_createUserName;

        [XmlAttribute(AttributeName = "NumClds")]
        public int m_numChildren;

        [XmlAttribute(AttributeName = "FullUncName")]
        public string m_fullUncName;

        [XmlAttribute(AttributeName = "Cloaked")]
        public bool m_cloaked;

        /// <summary>
        /// Filled from the server ReadOnly flag.
        /// </summary>
        [XmlAttribute(AttributeName = "Locked")]
        public bool m_locked;

        /// <summary>
        /// Stays null unless Set finds a category definition id of 0 or more. XmlSerializer leaves
        /// out a null element by default, and the same holds for the life cycle element below.
        /// </summary>
        [XmlElement(ElementName = "Cat")]
        public FolderCategoryInfo m_catInfo;

        [XmlElement(ElementName = "LfCyc")]
        public EntityLifeCycleInfo m_lifeCycleInfo;

        /// <summary>
        /// Private, so XmlSerializer does not write it. It holds the server ClassName only on this
        /// object.
        /// </summary>
        private string m_classId = string.Empty;

		public Folder()
		{
		}

		public Folder(Connectivity.Document.Objects.Folder srvSideFolder)
		{
			Set(srvSideFolder);
		}

		public void Set(Connectivity.Document.Objects.Folder srvSideFolder)
		{
			if (srvSideFolder == null)
			{
				throw new Connectivity.Web.Services.Objects.XmlSerializeException(
					typeof(Connectivity.Document.Objects.Folder));
			}
			this.m_id = srvSideFolder.FolderId;
			this.m_classId = srvSideFolder.ClassName;
			this.m_fullName = srvSideFolder.FullName;
			this.m_folderName = srvSideFolder.FolderName;
			this.m_parentId = srvSideFolder.ParentId;
			this.m_createTime = srvSideFolder.CreateDate;
			this.m_createUserId  = srvSideFolder.CreateUserId;
			this.m_isLibrary = srvSideFolder.Library;
			this.m_createUserName  = srvSideFolder.CreateUserName;
			this.m_numChildren = srvSideFolder.ChildCount;
			this.m_fullUncName = srvSideFolder.FullUncPath;
			this.m_cloaked = srvSideFolder.Cloaked;
			this.m_locked = srvSideFolder.ReadOnly;

			// Life cycle info is built only when both ids are above -1. For example, state 5 with
			// definition -1 leaves the field null.
			if ((srvSideFolder.LifeCycleInfo != null) &&
				(srvSideFolder.LifeCycleInfo.LifeCycleStateId > -1) &&
				(srvSideFolder.LifeCycleInfo.LifeCycleDefId > -1))
			{
				this.m_lifeCycleInfo = new EntityLifeCycleInfo(srvSideFolder.LifeCycleInfo);
			}
			// An id of 0 counts as a category; only negative ids skip it.
			if (srvSideFolder.CategoryDefId >=0)
			{
				this.m_catInfo = new FolderCategoryInfo(srvSideFolder.CategoryDefId,
					srvSideFolder.CategoryDefName);
			}
		}

		/// <summary>
		/// A null or empty list gives null. A null entry becomes a default Folder with id -1 and no
		/// category or life cycle element.
		/// </summary>
		public static void SetArray(out Folder[] folderArr,ArrayList folderArrList)
		{
			folderArr = null;
			if(folderArrList !=null && folderArrList.Count>0)
			{
				folderArr = new Folder[folderArrList.Count];
				for(int index =0; index<folderArrList.Count; index++)
				{
					if(folderArrList[index]!=null)
						folderArr[index] = new Folder((Connectivity.Document.Objects.Folder)folderArrList[index]);
					else
						folderArr[index] = new Folder();
				}
			}
		}
	}
}
