using System;
using System.Xml.Serialization;
using System.Collections;
using Connectivity.Core.Objects;
using Connectivity.Services;
using Connectivity.Document.Services;
using Connectivity.Document.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Object representing Folder as defined by VaultPro Classes.
	/// </summary>
	[XmlType("Folder")]
	public class Folder
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Folder()
		{
		}

		/// <summary>
		/// Constructor from a passed server side Folder object
		/// </summary>
		public Folder(Connectivity.Document.Objects.Folder srvSideFolder)
		{
			Set(srvSideFolder);				
		}

		/// <summary>
		/// Overloaded method.  Takes a server side Folder object as paratmeter,
		/// and sets the corresponding properties of this object
		/// </summary>
		public void Set(Connectivity.Document.Objects.Folder srvSideFolder)
		{

			// A null server folder throws rather than yielding a folder with only default values.
			if (srvSideFolder == null)
			{
				throw (new XmlSerializeException(typeof(Connectivity.Document.Objects.Folder)));
			}

			m_id = srvSideFolder.FolderId;
			// The class name is copied into a private field, which XmlSerializer does not write,
			// so it never leaves the server.
			m_classId = srvSideFolder.ClassName;
			m_fullName = srvSideFolder.FullName;
			m_folderName = srvSideFolder.FolderName;
			m_parentId = srvSideFolder.ParentId;
			m_createTime = srvSideFolder.CreateDate;
			m_createUserId = srvSideFolder.CreateUserId;
			m_isLibrary = srvSideFolder.Library;
			m_createUserName = srvSideFolder.CreateUserName;
			m_numChildren = srvSideFolder.ChildCount;
			m_fullUncName = srvSideFolder.FullUncPath;
			m_cloaked = srvSideFolder.Cloaked;
			m_locked = srvSideFolder.ReadOnly;

			// Lifecycle info is sent only when both the state and definition ids are zero or
			// above; a negative id on either side omits the LfCyc element entirely.
			if (srvSideFolder.LifeCycleInfo != null && srvSideFolder.LifeCycleInfo.LifeCycleStateId > -1 && srvSideFolder.LifeCycleInfo.LifeCycleDefId > -1)
			{
				m_lifeCycleInfo = new EntityLifeCycleInfo(srvSideFolder.LifeCycleInfo);
			}
	
			// A negative category definition id means no category, and the Cat element is then
			// left out.
			if (srvSideFolder.CategoryDefId >= 0)
			{
				m_catInfo = new FolderCategoryInfo(srvSideFolder.CategoryDefId, srvSideFolder.CategoryDefName);
			}
		}
		/// <summary>
		/// Populates an array of Folder Web Servce objects
		/// </summary>
		public static void SetArray(out Folder[] folderArr, ArrayList folderArrList)
		{
			folderArr = null;
			
			// A null or empty list gives a null array, not an empty one.
			if (folderArrList != null && folderArrList.Count > 0)
			{
				folderArr = new Folder[folderArrList.Count];
				
				for (int i = 0; i < folderArrList.Count; i++)
				{
					if (folderArrList[i] != null)
					{
						folderArr[i] = new Folder((Connectivity.Document.Objects.Folder)folderArrList[i]);
					}
					else
					{
						// A null entry becomes a default Folder with id -1 instead of a null, so
						// clients always receive an element at every index.
						folderArr[i] = new Folder();
					}					
				}
			}			
		}
		
		[XmlAttribute(AttributeName = "Name")]
		public string m_folderName = null;

		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;

		[XmlAttribute(AttributeName = "ParId")]
		public long m_parentId = -1;

		[XmlAttribute(AttributeName = "FullName")]
		public string m_fullName = null;

		/// <summary>
		/// DateTime.MinValue is the value sent when no creation date was copied from the server.
		/// </summary>
		[XmlAttribute(AttributeName = "CreateDate")]
		public DateTime m_createTime = DateTime.MinValue;

		[XmlAttribute(AttributeName = "CreateUserId")]
		public long m_createUserId = 0;

		[XmlAttribute(AttributeName = "IsLib")]
		public bool m_isLibrary = false;

		[XmlAttribute(AttributeName = "CreateUserName")]
		public string m_createUserName = null;

		[XmlAttribute(AttributeName = "NumClds")]
		public int m_numChildren;

		[XmlAttribute(AttributeName = "FullUncName")]
		public string m_fullUncName;

		[XmlAttribute(AttributeName = "Cloaked")]
		public bool m_cloaked;

		[XmlAttribute(AttributeName = "Locked")]
		public bool m_locked;

		[XmlElement(ElementName = "Cat")]
		public FolderCategoryInfo m_catInfo;

		[XmlElement(ElementName = "LfCyc")]
		public EntityLifeCycleInfo m_lifeCycleInfo;

		private string m_classId = string.Empty;
	}


	/// <summary>
	/// Auxiliary class to Folder and Library object
	/// </summary>
	[XmlType("FolderArray")]
	public class FolderArray
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public FolderArray()
		{
		}

		/// <summary>
		/// Second Constructor, takes an array of Folder objects
		/// </summary>
		public FolderArray(Folder[] array)
		{
			Folders = array;
		}

		/// <summary>
		/// Populates an array of Folder Array Web Servce objects
		/// </summary>
		public static void SetArray(out FolderArray[] folderArrayArr, ArrayList folderArrayArrList)
		{
			folderArrayArr = null;
			if (folderArrayArrList != null && folderArrayArrList.Count > 0)
			{
				folderArrayArr = new FolderArray[folderArrayArrList.Count];
				for (int i = 0; i < folderArrayArrList.Count; i++)
				{
					Folder[] folderArr;
					// Each element must itself be an ArrayList of server folders; any other type
					// throws InvalidCastException here.
					Folder.SetArray(out folderArr, (ArrayList)folderArrayArrList[i]);
					folderArrayArr[i] = new FolderArray(folderArr);
				}
			}
		}

		/// <summary>
		/// The field is public with no XML attribute, so XmlSerializer writes it as a Folders
		/// element using its field name.
		/// </summary>
		public Folder[] Folders;
	}

	/// <summary>
	/// Object representing Folder Category as defined by VaultPro Classes.
	/// </summary>
	[XmlType("FolderCat")]
	public class FolderCategoryInfo
	{
		public FolderCategoryInfo()
		{
		}

		public FolderCategoryInfo(long id, string name)
		{
			m_categoryId = id;
			m_categoryName = name;
		}

		/// <summary>
		/// Defaults of 0 and an empty string are what a deserialized category holds when an
		/// attribute is missing.
		/// </summary>
		[XmlAttribute(AttributeName = "CatId")]
		public long m_categoryId = 0;

		[XmlAttribute(AttributeName = "CatName")]
		public string m_categoryName = string.Empty;
	}
}
