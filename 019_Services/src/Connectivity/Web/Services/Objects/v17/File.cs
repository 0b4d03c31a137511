/*
 * Converts a server-side document file record into an XML-serializable web object whose public
 * fields become short-named attributes, plus three child elements for revision, life cycle and
 * category data. Set copies each value from the server object and builds the nested objects
 * through their own constructors, which copy from the server file's matching sub-objects. The
 * parameterless constructor, needed by XmlSerializer, creates empty nested objects instead.
 * SetArray turns an untyped ArrayList of server files into a File array and puts a default File
 * wherever an entry is null, so no slot in the array is null.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Document.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for File.
	/// </summary>
	[XmlType("File")]
	public class File
	{
        #region fields

        /// <summary>
        /// Filled from the server FileIterationId; the -1 default stays only on objects that never
        /// went through Set.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;

        [XmlAttribute(AttributeName = "Name")]
        public string m_name;

        [XmlAttribute(AttributeName = "VerName")]
        public string m_versionName;

        [XmlAttribute(AttributeName = "MasterId")]
        public long m_masterId = -1;

        /// <summary>
        /// Filled from the server IterationNumber.
        /// </summary>
        [XmlAttribute(AttributeName = "VerNum")]
        public int m_versionNum;

        [XmlAttribute(AttributeName = "MaxCkInVerNum")]
        public int m_maxCkInVersionNum;

        /// <summary>
        /// DateTime.MinValue marks a date that was never filled in; the same applies to the create
        /// and modification dates below.
        /// </summary>
        [XmlAttribute(AttributeName = "CkInDate")]
        public DateTime m_checkInDate = DateTime.MinValue;

        [XmlAttribute(AttributeName = "Comm")]
        public string m_comment = "";

        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate = DateTime.MinValue;

        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUserId;

        [XmlAttribute(AttributeName = "ModDate")]
        public DateTime m_modDate = DateTime.MinValue;

        [XmlAttribute(AttributeName = "Cksum")]
        public int m_checkSum;

        [XmlAttribute(AttributeName = "FileSize")]
        public long m_fileSize;

        [XmlAttribute(AttributeName = "CreateUserName")]
        public string m_createUserName;

        [XmlAttribute(AttributeName = "CheckedOut")]
        public bool m_checkedOut;

        /// <summary>
        /// Holds -1 unless the file is checked out; Set chooses between the two values.
        /// </summary>
        [XmlAttribute(AttributeName = "CkOutFolderId")]
        public long m_checkedOutFolderId = -1;

        [XmlAttribute(AttributeName = "CkOutSpec")]
        public string m_checkedOutSpec = "";

        [XmlAttribute(AttributeName = "CkOutMach")]
        public string m_checkedOutMachine = "";

        [XmlAttribute(AttributeName = "CkOutUserId")]
        public long m_checkedOutUserId = -1;

        /// <summary>
        /// Set fills this and the other enum fields by casting the server value. The cast keeps the
        /// underlying number, so a server value with no matching member still passes through as
        /// that number.
        /// </summary>
        [XmlAttribute(AttributeName = "FileClass")]
        public FileClassification m_fileClassification;

        /// <summary>
        /// Filled from the server ReadOnly flag, not from a value named Locked.
        /// </summary>
        [XmlAttribute(AttributeName = "Locked")]
        public bool m_locked;

        [XmlAttribute(AttributeName = "Hidden")]
        public bool m_hidden;

        [XmlAttribute(AttributeName = "Cloaked")]
        public bool m_cloaked;

        [XmlAttribute(AttributeName = "FileStatus")]
        public FileStatus m_fileStatus;

        [XmlAttribute(AttributeName = "IsOnSite")]
        public bool m_isOnSite;

        [XmlAttribute(AttributeName = "DesignVisAttmtStatus")]
        public DesignVisualizationAttachmentStatus m_designVisualizationAttachmentStatus;

        /// <summary>
        /// Serialized as a child element rather than an attribute, like the life cycle and category
        /// members below.
        /// </summary>
        [XmlElement(ElementName = "FileRev")]
        public FileRevisionInfo m_fileRevInfo;

        [XmlElement(ElementName = "FileLfCyc")]
        public FileLifeCycleInfo m_fileLifeCycleInfo;

        [XmlElement(ElementName = "Cat")]
        public FileCategoryInfo m_fileCatInfo;

        [XmlAttribute(AttributeName = "ControlledByChangeOrder")]
        public bool m_controlledByChangeOrder;

        #endregion

		/// <summary>
		/// Creates the nested info objects so a File built this way never has null nested members.
		/// SetArray also uses this constructor for null entries.
		/// </summary>
		public File()
		{
			m_fileRevInfo = new FileRevisionInfo();
			m_fileLifeCycleInfo = new FileLifeCycleInfo();
			m_fileCatInfo = new FileCategoryInfo();
		}
		
		/// <summary>
		/// Set throws XmlSerializeException when srvSideFile is null.
		/// </summary>
		public File(Connectivity.Document.Objects.File srvSideFile)
		{
			Set(srvSideFile);
		}

		public void Set(Connectivity.Document.Objects.File srvSideFile)
		{
			// The check runs before any assignment, so a null argument leaves every field
			// untouched.
			if (srvSideFile == null)
			{
				throw new Connectivity.Web.Services.Objects.XmlSerializeException(
					typeof(Connectivity.Document.Objects.File));
			}

			this.m_id = srvSideFile.FileIterationId;
			this.m_name = srvSideFile.FileName;
			this.m_versionName = srvSideFile.VersionFileName;
			this.m_masterId = srvSideFile.FileMasterId;
			this.m_versionNum = srvSideFile.IterationNumber;
			this.m_checkInDate = srvSideFile.CheckinDate;
			this.m_comment = srvSideFile.Comment;
			this.m_createDate = srvSideFile.CreateDate;
			this.m_createUserId = srvSideFile.CreateUserId;
			this.m_checkSum = srvSideFile.Checksum;
			this.m_fileSize = srvSideFile.FileSize;
			this.m_modDate = srvSideFile.ModDate;
			this.m_createUserName = srvSideFile.CreateUserName;
			this.m_checkedOut = srvSideFile.CheckedOut;
			// The folder id is copied only for a checked-out file. For example, CheckedOut false
			// with FolderId 42 gives -1.
			this.m_checkedOutFolderId = (this.m_checkedOut == true) ?  srvSideFile.FolderId:  -1;
			this.m_checkedOutSpec = srvSideFile.CheckoutLocalSpec;
			this.m_checkedOutMachine = srvSideFile.CheckoutMachine;
			this.m_checkedOutUserId = srvSideFile.CheckoutUserId;
			this.m_maxCkInVersionNum = srvSideFile.MaxCkInIterationNumber;
			this.m_fileClassification = (FileClassification)srvSideFile.FileClassification;
			this.m_locked = srvSideFile.ReadOnly;
			this.m_hidden = srvSideFile.Hidden;
			this.m_cloaked = srvSideFile.Cloaked;
			this.m_fileStatus = (FileStatus)srvSideFile.FileStatus;
			this.m_isOnSite = srvSideFile.IsOnSite;
			this.m_designVisualizationAttachmentStatus = (DesignVisualizationAttachmentStatus)srvSideFile.DesignVisualizationAttachmentStatus;
			// Each nested constructor calls its own Set, which throws XmlSerializeException on a
			// null server sub-object. By then the fields above have already been overwritten, so
			// the File is left half-filled.
			this.m_fileRevInfo = new FileRevisionInfo(srvSideFile.FileRevisionInfo);
			this.m_fileLifeCycleInfo = new  FileLifeCycleInfo(srvSideFile.FileLifeCycleInfo);
			this.m_fileCatInfo = new FileCategoryInfo(srvSideFile.FileCategoryInfo);
			this.m_controlledByChangeOrder = srvSideFile.ControlledByChangeOrder;
		}

		/// <summary>
		/// The result goes to an out parameter that is set to null before any work.
		/// </summary>
		public static void SetArray(out File[] fileArr,ArrayList fileArrList)
		{
			fileArr = null;
			// A null or empty list yields a null array, not an empty one.
			if(fileArrList!=null && fileArrList.Count >0)
			{
				fileArr = new File[fileArrList.Count];
				for(int index =0 ; index<fileArrList.Count; index++)
				{
					// Non-null entries must be server File objects, or the cast throws
					// InvalidCastException. For example, [f1, null] gives [File(f1), new File()].
					if(fileArrList[index]!=null)
						fileArr[index] = new File((Connectivity.Document.Objects.File)fileArrList[index]);
					else
						fileArr[index] = new File();
				}
			}
		}
	}
}
