/*
 * Builds XML-serializable folder records from server folders, one at a time through Set or in bulk
 * through SetArray. Set copies the scalar fields and adds the lifecycle and category child
 * elements only when the server folder has valid ids for them. FolderArray.SetArray turns a list
 * of folder lists into an array of FolderArray by calling Folder.SetArray for each inner list.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using NW = Connectivity.Document.Objects;
using Connectivity.Document.Objects;
using Connectivity.Web.Services.Objects;
using EntityLifeCycleInfo = Connectivity.Web.Services.Objects.v17.EntityLifeCycleInfo;

namespace Connectivity.Web.Services.Objects.v18 {

  /// <summary>
  /// Attributes hold the scalar folder data, and the Cat and LfCyc child elements stay null, and so
  /// out of the XML, unless Set finds valid data for them.
  /// </summary>
  [ XmlType("Folder") ]
  public class Folder {
    // attributes
    [ XmlAttribute(AttributeName="Id") ]
    public long m_id = -1;
    [ XmlAttribute(AttributeName="ParId") ]
    public long m_parentId = -1;
    [ XmlAttribute(AttributeName="Name") ]
    public string m_folderName;
    [ XmlAttribute(AttributeName="FullName") ]
    public string m_fullName;
    /// <summary>
    /// Starts at DateTime.MinValue, so a folder never filled by Set serializes that value as its
    /// creation date.
    /// </summary>
    [ XmlAttribute(AttributeName="CreateDate") ]
    public System.DateTime m_createTime = System.DateTime.MinValue;
    [ XmlAttribute(AttributeName="CreateUserId") ]
    public long m_createUserId;
    [ XmlAttribute(AttributeName="IsLib") ]
    public bool m_isLibrary;
    [ XmlAttribute(AttributeName="CreateUserName") ]
    public string m_createUserName;
    [ XmlAttribute(AttributeName="NumClds") ]
    public int m_numChildren;
    [ XmlAttribute(AttributeName="FullUncName") ]
    public string m_fullUncName;
    [ XmlAttribute(AttributeName="Cloaked") ]
    public bool m_cloaked;
    [ XmlAttribute(AttributeName="Locked") ]
    public bool m_locked;

    // elements
    [ XmlElement(ElementName="Cat") ]
    public FolderCategoryInfo m_catInfo = null;
    [ XmlElement(ElementName="LfCyc") ]
    public EntityLifeCycleInfo m_lifeCycleInfo = null;
    
    /// <summary>
    /// Private, so XmlSerializer does not write it. Set stores the server folder's ClassName here.
    /// </summary>
    private string m_classId = string.Empty;

    public Folder() { }
    public Folder(NW.Folder srvSideFolder) {
      Set(srvSideFolder);
    }
    
    /// <summary>
    /// Throws XmlSerializeException on a null folder. Otherwise it overwrites every scalar field
    /// but sets the two child elements only when their conditions hold.
    /// </summary>
    public void Set(NW.Folder srvSideFolder) {
        if ( srvSideFolder == null ) {
          throw new Connectivity.Web.Services.Objects.XmlSerializeException(typeof(NW.Folder));
        }
        m_id = srvSideFolder.FolderId;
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
        // The Locked attribute takes its value from the server folder's ReadOnly flag.
        m_locked = srvSideFolder.ReadOnly;
        // Both the state id and the definition id must be zero or more. For example, a state id of
        // 5 with a definition id of -1 leaves m_lifeCycleInfo as it was.
        if ( srvSideFolder.LifeCycleInfo != null && 
            srvSideFolder.LifeCycleInfo.LifeCycleStateId > -1 &&
            srvSideFolder.LifeCycleInfo.LifeCycleDefId > -1 ) {
            this.m_lifeCycleInfo = new EntityLifeCycleInfo(srvSideFolder.LifeCycleInfo);
        }
        // A category definition id of 0 counts as valid here, and only negative ids skip the Cat
        // element.
        if (srvSideFolder.CategoryDefId >= 0) {
            this.m_catInfo = new FolderCategoryInfo(srvSideFolder.CategoryDefId, srvSideFolder.CategoryDefName );
        }
    }
    
    /// <summary>
    /// A null or empty list leaves the out array null.
    /// </summary>
    public static void SetArray(out Folder[] folderArr, ArrayList folderArrList) {
        folderArr = null;
        if (folderArrList != null && folderArrList.Count > 0) {
            folderArr = new Folder[folderArrList.Count];
            for (int i = 0; i < folderArrList.Count; i++) {
                // A null entry becomes an empty Folder with Id and ParId of -1 rather than a null
                // slot, so every slot is non-null and callers see -1 as the marker.
                if (folderArrList[i] != null) folderArr[i] = new Folder((NW.Folder)folderArrList[i]);
                else                          folderArr[i] = new Folder();
            }   
        }
    }
  }
    
  [ XmlType("FolderArray") ]
  public class FolderArray {      
    public Folder[] Folders;
    
    public FolderArray() { }
    public FolderArray(Folder[] array) {
      Folders = array;
    }

    /// <summary>
    /// Every entry must be an ArrayList, or null. An entry that is null or empty yields a
    /// FolderArray whose Folders is null, because Folder.SetArray returns null for those.
    /// </summary>
    public static void SetArray(out FolderArray[] folderArrayArr, ArrayList folderArrayArrList) {
      folderArrayArr = null;
      if ( folderArrayArrList != null && folderArrayArrList.Count > 0 ) {
        folderArrayArr = new FolderArray[folderArrayArrList.Count];
        for (int i=0;i<folderArrayArrList.Count;i++) {
          Folder[] folders;
          Folder.SetArray(out folders, (ArrayList) folderArrayArrList[i]);
          folderArrayArr[i] = new FolderArray(folders);
        }
      }
    }
  }

  /// <summary>
  /// Category id and name written as the attributes of the folder's Cat element. The name defaults
  /// to an empty string.
  /// </summary>
  [ XmlType("FolderCat") ]
  public class FolderCategoryInfo {
    [ XmlAttribute(AttributeName="CatId") ]
    public long m_categoryId;
    [ XmlAttribute(AttributeName="CatName") ]
    public string m_categoryName = string.Empty;

    public FolderCategoryInfo() { }
    public FolderCategoryInfo( long id, string name ) {
      this.m_categoryId = id;
      this.m_categoryName = name;
    }
  }
}
