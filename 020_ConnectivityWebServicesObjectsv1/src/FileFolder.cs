/*
 * Pairs each file with its folder for XML output. SetArray walks two parallel ArrayLists by index
 * and wraps the folder and file at each index in one FileFolder. FileFolderArray only carries such
 * an array as a single serializable object.
 */
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using Connectivity.Document.Objects;
using MFile = Connectivity.Document.Objects.File;
using MFolder = Connectivity.Document.Objects.Folder;
using Connectivity.Web.Services.Objects;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    [ XmlType("FileFolder") ]
    public class FileFolder {        
        [ XmlElement(ElementName="Folder") ]
        public Folder m_folder;
        [ XmlElement(ElementName="File") ]
        public File m_file;
        
        public FileFolder() { }
        public FileFolder(MFolder folder, MFile file) {
            this.Set(folder, file);
        }
        /// <summary>
        /// Always builds new wrappers. The Folder constructor throws XmlSerializeException when
        /// folder is null.
        /// </summary>
        public void Set(MFolder folder, MFile file) {
            this.m_folder = new Folder(folder);
            this.m_file = new File(file);
        }
        
        /// <summary>
        /// Item i of the folder list is taken as the folder of item i of the file list, so both
        /// lists must be in the same order.
        /// </summary>
        public static void SetArray(out FileFolder[] webFileFolders, ArrayList svrFolderList, ArrayList svrFileList) {
            webFileFolders = null;
            // Null lists, lists of different lengths or empty lists all leave the result null,
            // with no partial pairing. For example, three folders and two files give null.
            if (svrFolderList != null && svrFileList != null && svrFolderList.Count == svrFileList.Count && svrFileList.Count > 0) {
                webFileFolders = new FileFolder[svrFileList.Count];
                for (int i = 0; i < svrFileList.Count; i++) {
                    webFileFolders[i] = new FileFolder((MFolder)svrFolderList[i], (MFile)svrFileList[i]);
                }
            }
        }
    }
    
    [ XmlType("FileFolderArray") ]
    public class FileFolderArray {        
        /// <summary>
        /// Has no XmlArray attribute, so XmlSerializer uses the field name FileFolders for the
        /// wrapper element.
        /// </summary>
        public FileFolder[] FileFolders;
        
        public FileFolderArray() { }
        public FileFolderArray(FileFolder[] fileFolders) {
            FileFolders = fileFolders;
        }
    }
}
