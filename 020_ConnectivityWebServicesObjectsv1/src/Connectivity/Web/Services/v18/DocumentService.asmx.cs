using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Document.JobProcessorBase;
using Connectivity.Document.Objects;
using Connectivity.Document.Util;
using Connectivity.Server.Common.Extensions;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Util;
using Connectivity.Core.Security;
using Connectivity.Document.Services;
using Connectivity.Document.BusinessLogic;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Console;
using Connectivity.Core.Services;
using Connectivity.Web.Framework.Web.Util;
using Connectivity.Web.Framework.Web.Services.v18;
using Connectivity.Web.Services.Objects.v18;

namespace Connectivity.Web.Services.v18
{
    /// <summary>
    /// WCF contract for the document service. Each operation converts v18 wire objects into server
    /// objects, forwards the call to one of the static services below, and converts the result
    /// back. The class itself adds only argument checks and shape changes: nulls, nested lists,
    /// flags and unboxing.
    /// </summary>
    [ServiceContract(Name = "DocumentService", Namespace = "http://AutodeskDM/Services/Document/1/28/2013/")]
    [XmlSerializerFormat()]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/Document/1/28/2013/")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DocumentService
    {
        /// <summary>
        /// The date in m_ServiceSignatureChange is part of the contract namespace. UriUID joins it
        /// with the service name and must equal the literal namespace in the ServiceContract and
        /// ServiceBehavior attributes. Attribute arguments must be constants, so the literal is
        /// repeated there, and both must change together or clients bound to one namespace will not
        /// match the other.
        /// </summary>
        protected const string m_ServiceName = "Document";
        protected const string m_ServiceSignatureChange = "1/28/2013";

        /// <summary>
        /// This combines the fixed prefix, the signature segment and a trailing slash. It is the
        /// same string as the contract namespace above.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Document/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// These static services are created once per AppDomain, on first use of the class. Every
        /// service instance and every concurrent call shares them, so they must hold no per-request
        /// state.
        /// </summary>
        protected static FolderService m_folderService = new FolderService();
        protected static FileService m_fileService = new FileService();
        protected static LabelService m_labelService = new LabelService();
        /// <summary>
        /// There are two PropertyService types from different namespaces. This document-level one
        /// handles searches, component properties and file property updates.
        /// </summary>
        protected static Connectivity.Document.Services.PropertyService m_propertyService = new Connectivity.Document.Services.PropertyService();
        protected static LinkService m_linkService = new LinkService();
        /// <summary>
        /// The core PropertyService is used here only to activate or deactivate property
        /// definitions.
        /// </summary>
        protected static Connectivity.Core.Services.PropertyService m_propertyServiceCore = new Connectivity.Core.Services.PropertyService();
        /// <summary>
        /// Maps a null server file to an empty web File instead of null. ConvertAll therefore gives
        /// exactly one non-null element per list entry, in the same order. A client cannot use a
        /// null element to detect a missing file from this path. The delegate holds no state and is
        /// shared by every call.
        /// </summary>
        private static System.Converter<global::Connectivity.Document.Objects.File, global::Connectivity.Web.Services.Objects.v18.File> File_Convert_Singleton = f => f == null ? new global::Connectivity.Web.Services.Objects.v18.File() : new global::Connectivity.Web.Services.Objects.v18.File(f);

        #region  Folder Services

        /// <summary>
        /// Return the Vault Root folder which is Vault "$"
        /// <returns>Folder</returns>
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder GetFolderRoot()
        {
            global::Connectivity.Document.Objects.Folder folder = m_folderService.GetFolderRoot();
            return new global::Connectivity.Web.Services.Objects.v18.Folder(folder);
        }

        /// <summary>
        /// Get a folder item from the vault by vault path
        /// </summary>
        /// <param name="path">vault path to folder</param>
        /// <returns>Folder at this vault path</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder GetFolderByPath(string path)
        {
            global::Connectivity.Document.Objects.Folder folder = m_folderService.GetFolderByPath(path);
            return new global::Connectivity.Web.Services.Objects.v18.Folder(folder);
        }


        /// <summary>
        /// Given vault paths return array of Folders
        /// </summary>
        /// <param name="paths">array of vault paths</param>
        /// <returns>array of folders that are located at those each path</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Folder[] GetFoldersByPaths(string[] paths)
        {
            ArrayList folders = m_folderService.GetFoldersByPaths(paths);
            global::Connectivity.Web.Services.Objects.v18.Folder[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.Folder.SetArray(out wsfolders, folders);
            return wsfolders;
        }

        /// <summary>
        /// Given vault paths return same size array of Folders.  An element may be null when a path can't be found.
        /// </summary>
        /// <param name="paths">array of vault paths</param>
        /// <returns>array of folders that are located at those each path</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Folder[] FindFoldersByPaths(string[] paths)
        {
            ArrayList folders = m_folderService.FindFoldersByPaths(paths);
            global::Connectivity.Web.Services.Objects.v18.Folder[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.Folder.SetArray(out wsfolders, folders);
            return wsfolders;
        }

        /// <summary>
        /// Get an array of folders that match search conditions
        /// </summary>
        /// <param name="conditions">search conditions (filters)</param>
        /// <param name="sortConditions">sort conditions (ignored)</param>
        /// <param name="folderIds">list of folder ids to search </param>
        /// <param name="recurseFolders">indicate if the folder property should be recursed</param>
        /// <param name="bookmark">bookmark to allow continuation of this query if there are more results then status max rows</param>
        /// <param name="searchstatus">search status which indicates how many rows where searched and also the total number of matches to the query</param>
        /// <returns>array of folders that match the conditions</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Folder[] FindFoldersBySearchConditions(global::Connectivity.Web.Services.Objects.v17.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v18.SortCondition[] sortConditions, long[] folderIds, bool recurseFolders, ref string bookmark, out global::Connectivity.Web.Services.Objects.v17.SearchStatus searchstatus)
        {
            Connectivity.Core.Objects.SearchCondition[] scs = global::Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray(conditions);
            Connectivity.Core.Objects.SortCondition[] sts = global::Connectivity.Web.Services.Objects.v18.SortCondition.FromArray(sortConditions);

            Connectivity.Core.Objects.SearchStatus ss;
            // bookmark is passed by ref, and the property service updates it. A client sends the
            // returned value back to continue the same query. The sort conditions are converted
            // and passed on even though the summary calls them ignored.
            ArrayList data = m_propertyService.FindFoldersBySearchConditions(scs, sts, folderIds, recurseFolders, ref bookmark, out ss);

            // The web status is rebuilt from the server status. Totals and row counts reach the
            // client only through this out parameter.
            searchstatus = new global::Connectivity.Web.Services.Objects.v17.SearchStatus(ss);

            global::Connectivity.Web.Services.Objects.v18.Folder[] folders;
            global::Connectivity.Web.Services.Objects.v18.Folder.SetArray(out folders, data);
            return folders;
        }

        /// <summary>
        /// Get folder by folder id
        /// </summary>
        /// <param name="folderId">folder Id</param>
        /// <returns>Folder</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Folder GetFolderById(long folderId)
        {
            global::Connectivity.Document.Objects.Folder folder = m_folderService.GetFolderById(folderId);
            return new global::Connectivity.Web.Services.Objects.v18.Folder(folder);
        }

        /// <summary>
        /// Given folder ids return array of Folders
        /// </summary>
        /// <param name="folderIds">array of folder ids</param>
        /// <returns>array of folders with those ids</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder[] GetFoldersByIds(long[] folderIds)
        {
            ArrayList folders = m_folderService.GetFoldersByIds(folderIds);
            global::Connectivity.Web.Services.Objects.v18.Folder[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.Folder.SetArray(out wsfolders, folders);
            return wsfolders;
        }


        /// <summary>
        /// Given folder ids return same size array of Folders. Any Folder may be null if id not matched.
        /// </summary>
        /// <param name="folderIds">array of folder ids</param>
        /// <returns>array of folders with those ids</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder[] FindFoldersByIds(long[] folderIds)
        {
            ArrayList folders = m_folderService.FindFoldersByIds(folderIds);
            global::Connectivity.Web.Services.Objects.v18.Folder[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.Folder.SetArray(out wsfolders, folders);
            return wsfolders;
        }


        /// <summary>
        /// Given a parent folder id get child folders
        /// </summary>
        /// <param name="parentFolderId">parent folder id</param>
        /// <returns>array of folders with child of the parent folder id</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Folder[] GetFoldersByParentId(long parentFolderId, bool recurse)
        {
            ArrayList folders = m_folderService.GetFoldersByParentId(parentFolderId, recurse);
            global::Connectivity.Web.Services.Objects.v18.Folder[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.Folder.SetArray(out wsfolders, folders);
            return wsfolders;
        }

        /// <summary>
        /// Given an array of parent folder ids get child folders
        /// </summary>
        /// <param name="parentFolderIds">parent folder id</param>
        /// <returns>array of folders with child of the parent folder ids</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FolderArray[] GetFoldersByParentIds(long[] parentFolderIds, bool recurse)
        {
            ArrayList folders = m_folderService.GetFoldersByParentIds(parentFolderIds, recurse);
            global::Connectivity.Web.Services.Objects.v18.FolderArray[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.FolderArray.SetArray(out wsfolders, folders);
            return wsfolders;
        }

        /// <summary>
        /// Given an array of parent folder ids get child folder ids
        /// </summary>
        /// <param name="parentFolderIds">parent folder id</param>
        /// <returns>array of child folder ids under parent folders</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public long[] GetFolderIdsByParentIds(long[] parentFolderIds, bool recurse)
        {
            ArrayList folderIds = m_folderService.GetFolderIdsByParentIds(parentFolderIds, recurse);

            // A null list is passed through as null. Only a non-null list is copied into a long
            // array.
            if (folderIds == null) return null;

            long[] folderIdArray = new long[folderIds.Count];
            for (int i = 0; i < folderIds.Count; i++)
            {
                // This is an unboxing cast: each element must be a boxed long, and a boxed int
                // throws InvalidCastException.
                folderIdArray[i] = (long)folderIds[i];
            }

            return folderIdArray;
        }


        /// <summary>
        /// Given a fileMasterId get folder that this file master is in
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <returns>array of folders that hold the file master</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder[] GetFoldersByFileMasterId(long fileMasterId)
        {
            ArrayList folders = m_folderService.GetFoldersByFileMasterId(fileMasterId);
            global::Connectivity.Web.Services.Objects.v18.Folder[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.Folder.SetArray(out wsfolders, folders);
            return wsfolders;
        }

        /// <summary>
        /// Given an array of file master Ids, get folders that have these files in them
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <returns>array of folder arrays that hold the file masters</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FolderArray[] GetFoldersByFileMasterIds(long[] fileMasterIds)
        {
            ArrayList folders = m_folderService.GetFoldersByFileMasterIds(fileMasterIds);
            global::Connectivity.Web.Services.Objects.v18.FolderArray[] wsfolders;
            global::Connectivity.Web.Services.Objects.v18.FolderArray.SetArray(out wsfolders, folders);
            return wsfolders;
        }

        /// <summary>
        /// Given a name and the parent id create a new folder
        /// </summary>
        /// <param name="name">folder name</param>
        /// <param name="parentId">parent folder id</param>
        /// <param name="isLibrary">Is this a library folder</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder AddFolder(string name, long parentId, bool isLibrary)
        {
            Connectivity.Document.Objects.Folder f = m_folderService.AddFolder(name, parentId, isLibrary);
            return new global::Connectivity.Web.Services.Objects.v18.Folder(f);
        }


        /// <summary>
        /// Delete the specified folder hierarchy. Creates job's when folder has sub-folders and files.
        /// </summary>
        /// <param name="folderId">folder id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteFolderHierarchy(long folderId)
        {
            // The folder service applies delete restrictions. The unconditional variant below
            // skips them.
            m_folderService.DeleteFolder(folderId);
        }

        /// <summary>
        /// Delete the specified folder hierarchy unconditionally. Creates job's when folder has sub-folders and files.
        /// </summary>
        /// <param name="folderId">folder id</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void DeleteFolderHierarchyUnconditional(long folderId)
        {
            // This deletes without the restriction checks done by DeleteFolderHierarchy.
            m_folderService.DeleteFolderUnconditional(folderId);
        }

        /// <summary>
        /// Retrieve restrictions on folder (and all sub folders) deletion
        /// </summary>
        /// <param name="folderId">folder id</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v17.FolderDeleteRestriction[] GetFolderDeleteRestrictionsById(long folderId)
        {
            ArrayList resList = m_folderService.GetFolderDeleteRestrictionsById(folderId);
            return Connectivity.Web.Services.Objects.v17.FolderDeleteRestriction.ToArray(resList);
        }

        /// <summary>
        /// Retrieve restrictions on folder deletion
        /// </summary>
        /// <param name="folderIds">folder ids</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v17.FolderDeleteRestrictionArray[] GetFolderDeleteRestrictionsByIds(long[] folderIds)
        {
            ArrayList foldersList = m_folderService.GetFolderDeleteRestrictionsByIds(folderIds);
            global::Connectivity.Web.Services.Objects.v17.FolderDeleteRestrictionArray[] restrictionsArrayArray;
            global::Connectivity.Web.Services.Objects.v17.FolderDeleteRestrictionArray.SetArray(out restrictionsArrayArray, foldersList);
            return restrictionsArrayArray;
        }

        /// <summary>
        /// Update a folder UNC Path
        /// </summary>
        /// <param name="folderId">folder id</param>
        /// <param name="uncPath">unc path to the working directory</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder UpdateFolderUNCPath(long folderId, string uncPath)
        {
            Connectivity.Document.Objects.Folder folder = m_folderService.UpdateFolderUNCPath(folderId, uncPath);
            return new global::Connectivity.Web.Services.Objects.v18.Folder(folder);
        }

        /// <summary>
        /// Update a folder name
        /// </summary>
        /// <param name="folderId">folder id</param>
        /// <param name="folderName">new desired folder name</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Folder UpdateFolderName(long folderId, string folderName)
        {
            Connectivity.Document.Objects.Folder folder = m_folderService.UpdateFolderName(folderId, folderName);
            return new global::Connectivity.Web.Services.Objects.v18.Folder(folder);
        }

        #endregion

        #region  File Access Services

        /// <summary>
        /// Get a file from the file id.
        /// </summary>
        /// <param name="fileId">file iteration id</param>
        /// <returns>a file</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File GetFileById(long fileId)
        {
            Connectivity.Document.Objects.File file = m_fileService.GetFileById(fileId);
            return new global::Connectivity.Web.Services.Objects.v18.File(file);
        }


        /// <summary>
        /// Get a files from the file ids.
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        /// <returns>a array of file</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] GetFilesByIds(long[] fileIds)
        {
            ArrayList files = m_fileService.GetFilesByIds(fileIds);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Get edited properties in file master ids
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <returns>a array of property instance</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v17.PropertyInstance[] GetEditedPropertiesByMasterIds(long[] fileMasterIds)
        {
            ArrayList properties = m_fileService.GetEditedPropertiesByMasterIds(fileMasterIds);
            global::Connectivity.Web.Services.Objects.v17.PropertyInstance[] wsproperties;
            global::Connectivity.Web.Services.Objects.v17.PropertyInstance.SetArray(out wsproperties, properties);
            return wsproperties;
        }

        /// <summary>
        /// Given a vault file path find the latest version of the file
        /// </summary>
        /// <param name="filePaths">full vault file paths</param>
        /// <returns>the latest version of the file</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindLatestFilesByPaths(string[] filePaths)
        {   
            ArrayList files = m_fileService.FindLatestFilesByPaths(filePaths);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Given vault file paths and checksums find the files that match both
        /// </summary>
        /// <param name="filePaths">full vault file paths</param>
        /// <param name="checksums">checksums to match against</param>
        /// <returns>file matches sorted by file path and checksum</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindFilesByPathsAndChecksums(string[] filePaths, int[] checksums)
        {
            ArrayList files = m_fileService.FindFilesByFilePathsAndChecksums(filePaths, checksums);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Given file master ids find the latest files
        /// </summary>
        /// <param name="masterids">file master ids</param>
        /// <returns>the latest files</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindLatestFilesByMasterIds(long[] masterids)
        {
            ArrayList files = m_fileService.FindLatestFilesByMasterIds(masterids);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Given folder ids file names and checksums find the files that match both
        /// </summary>
        /// <param name="folderIds">folder ids</param>
        /// <param name="filenames">file names</param>
        /// <param name="checksums">checksums to match against</param>
        /// <returns>file matches sorted by file path and checksum</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindFilesByFoldersNamesAndChecksums(long[] folderIds, string[] filenames, int[] checksums)
        {
            ArrayList files = m_fileService.FindFilesByFoldersNamesAndChecksums(folderIds, filenames, checksums);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Find file paths for a given file name and checksum
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="checksum">the checksum</param>
        /// <returns>an array of file paths</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FilePath[] FindFilePathsByNameAndChecksum(string fileName, int checksum)
        {
            ArrayList paths;
            ArrayList pathids;

            // Paths and their ids come back as two parallel lists, and SetArray pairs them by
            // index.
            m_fileService.FindFilePathsByNameAndChecksum(fileName, checksum, out paths, out pathids);
            global::Connectivity.Web.Services.Objects.v18.FilePath[] wspath;
            global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wspath, paths, pathids);
            return wspath;
        }

        /// <summary>
        /// Given vault file paths and checksums and createdates find the files that match both
        /// </summary>
        /// <param name="filePaths">full vault file paths</param>
        /// <param name="checksums">checksums to match against</param>
        /// <param name="createDates">create date to match against</param>
        /// <returns>file matches sorted by file path and checksum and createdate</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindFilesByDatesPathsAndChecksums(string[] filePaths, int[] checksums, DateTime[] createDates)
        {
            ArrayList files = m_fileService.FindFilesByDatesFilePathsAndChecksums(filePaths, checksums, createDates);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Given a folders names and checksums and createdates find the files that match both
        /// </summary>
        /// <param name="folderIds">folderids</param>
        /// <param name="filenames">file names</param>
        /// <param name="checksums">checksums to match against</param>
        /// <param name="createDates">create date to match against</param>
        /// <returns>file matches sorted by file path and checksum and createdate</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindFilesByFoldersDatesNamesAndChecksums(long[] folderIds, string[] filenames, int[] checksums, DateTime[] createDates)
        {
            ArrayList files = m_fileService.FindFilesByFoldersDatesNamesAndChecksums(folderIds, filenames, checksums, createDates);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Find file paths for a given file name, checksum and createdate
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="checksum">the checksum</param>
        /// <returns>an array of file paths</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FilePath[] FindFilePathsByDateNameAndChecksum(string fileName, int checksum, DateTime createdate)
        {
            ArrayList paths;
            ArrayList pathids;

            // The same parallel path and id lists are used as in FindFilePathsByNameAndChecksum.
            m_fileService.FindFilePathsByDateNameAndChecksum(fileName, checksum, createdate, out paths, out pathids);
            global::Connectivity.Web.Services.Objects.v18.FilePath[] wspath;
            global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wspath, paths, pathids);
            return wspath;
        }

        /// <summary>
        /// Given checksums and createdates find the files that match both
        /// </summary>
        /// <param name="checksums">checksums to match against</param>
        /// <param name="createDates">create date to match against</param>
        /// <returns>file matches sorted by checksum and createdate</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindFilesByDatesAndChecksums(int[] checksums, DateTime[] createDates)
        {
            ArrayList files = m_fileService.FindFilesByDatesAndChecksums(checksums, createDates);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Find file paths for a given checksum and createdate
        /// </summary>
        /// <param name="checksum">the checksum</param>
        /// <returns>an array of file paths</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FilePath[] FindFilePathsByDateAndChecksum(int checksum, DateTime createdate)
        {
            ArrayList paths;
            ArrayList pathids;
            
            // The same parallel path and id lists are used as in FindFilePathsByNameAndChecksum.
            m_fileService.FindFilePathsByDateAndChecksum(checksum, createdate, out paths, out pathids);
            global::Connectivity.Web.Services.Objects.v18.FilePath[] wspath;
            global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wspath, paths, pathids);
            return wspath;
        }

        /// <summary>
        /// Given a vault file path find the path(s) of the latest versions of the files
        /// The paths will match the filters in the arrays returned
        /// </summary>
        /// <param name="fileNames">array of vault full vault file names</param>
        /// <returns>the array of paths and path Id's</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FilePathArray[] GetLatestFilePathsByNames(string[] fileNames)
        {
            ArrayList paths;
            ArrayList pathids;

            m_fileService.GetLatestFilePathsByNames(fileNames, out paths, out pathids);

            // paths and pathids are parallel. Entry i of each is itself an ArrayList holding the
            // matches for the i-th name, and pathids needs at least paths.Count entries. For
            // example, 2 names give 2 inner lists in each, and 2 FilePathArray elements.
            global::Connectivity.Web.Services.Objects.v18.FilePathArray[] filepatharray = new global::Connectivity.Web.Services.Objects.v18.FilePathArray[paths.Count];
            for (int i = 0; i < paths.Count; i++)
            {
                global::Connectivity.Web.Services.Objects.v18.FilePath[] wspath;
                // Both entries must be ArrayLists or the cast throws. Each pair is matched by
                // index inside SetArray.
                global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wspath, (ArrayList)paths[i], (ArrayList)pathids[i]);
                filepatharray[i] = new global::Connectivity.Web.Services.Objects.v18.FilePathArray(wspath);
            }


            return filepatharray;
        }

        /// <summary>
        /// Gets all the file paths for latest files where there is more than one path
        /// </summary>
        /// <returns>the paths and correstpoding ids</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FilePath[] GetLatestDuplicateFilePaths()
        {
            ArrayList paths;
            ArrayList pathids;

            // The same parallel path and id lists are used here. No input narrows the result.
            m_fileService.GetLatestDuplicateFilePaths(out paths, out pathids);

            global::Connectivity.Web.Services.Objects.v18.FilePath[] wspath;
            global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wspath, paths, pathids);
            return wspath;
        }

        /// <summary>
        /// Given a folder get all the latest file versions
        /// </summary>
        /// <param name="folderId">folder id</param>
        /// <param name="includeHidden">include hidden file is true</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] GetLatestFilesByFolderId(long folderId, bool includeHidden)
        {
            ArrayList files = m_fileService.GetLatestFilesByFolderId(folderId, includeHidden);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Given folders get all the latest file versions
        /// </summary>
        /// <param name="folderIds">array of folder ids</param>
        /// <param name="includeHidden">include hidden in return set if is true</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileArray[] GetLatestFilesByFolderIds(long[] folderIds, bool includeHidden)
        {
            ArrayList files = m_fileService.GetLatestFilesByFolderIds(folderIds, includeHidden);
            global::Connectivity.Web.Services.Objects.v18.FileArray[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.FileArray.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Given folders get the ids of all the latest file versions
        /// </summary>
        /// <param name="folderIds">array of folder ids</param>
        /// <param name="includeHidden">include hidden in return set if is true</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        private long[] GetLatestFileIdsByFoldersIds(long[] folderIds, bool includeHidden)
        {
            ArrayList fileIds = m_fileService.GetLatestFileIdsByFolderIds(folderIds, includeHidden);

            // A null list from the file service is returned as null, not as an empty array.
            // Callers must handle both.
            if (fileIds == null) return null;

            long[] fileIdArray = new long[fileIds.Count];
            for (int i = 0; i < fileIds.Count; i++)
            {
                // This is an unboxing cast, so each element must be a boxed long exactly. A boxed
                // int would throw InvalidCastException, even though int widens to long in ordinary
                // code.
                fileIdArray[i] = (long)fileIds[i];
            }

            return fileIdArray;
        }

        /// <summary>
        /// Get all the files of a master Id by specifing the file master id.
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <returns>an array of files</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] GetFilesByMasterId(long fileMasterId)
        {
            ArrayList files = m_fileService.GetFilesByMasterId(fileMasterId);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Get all the files of a master Id by specifing the file master ids.
        /// </summary>
        /// <param name="fileMasterIds">file master id</param>
        /// <returns>an array of files array</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileArray[] GetFilesByMasterIds(long[] fileMasterIds)
        {
            ArrayList files = m_fileService.GetFilesByMasterIds(fileMasterIds);
            global::Connectivity.Web.Services.Objects.v18.FileArray[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.FileArray.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Return files that by their state.  The files are the last iteration of an edit.
        /// </summary>
        /// <param name="filesIds">file iteration ids</param>
        /// <param name="option">options the specify which state has changed</param>
        /// <returns>an array of files array</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileArray[] GetFilesByHistoryType(long[] filesIds, global::Connectivity.Web.Services.Objects.v18.FileHistoryTypeOptions option)
        {
            ArrayList files = m_fileService.GetFilesByHistoryType(filesIds, option);
            global::Connectivity.Web.Services.Objects.v18.FileArray[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.FileArray.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Get a file by version number specifing the file master id and the version number.
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <param name="versionNumber">version number that the file master is in</param>
        /// <returns>the file</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File GetFileByVersion(long fileMasterId, int versionNumber)
        {
            Connectivity.Document.Objects.File file = m_fileService.GetFileByVersion(fileMasterId, versionNumber);
            return new global::Connectivity.Web.Services.Objects.v18.File(file);
        }

        /// <summary>
        /// Get an array of files by version number specifing the array of file master id's and the array of version numbers that where specified.
        /// </summary>
        /// <param name="fileMasterIds">file master id</param>
        /// <param name="versionNumbers">version number that the file master is in</param>
        /// <returns>an array of files</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] GetFilesByVersions(long[] fileMasterIds, int[] versionNumbers)
        {
            ArrayList files = m_fileService.GetFilesByVersions(fileMasterIds, versionNumbers);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Gets the latest file based on the file master id
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File GetLatestFileByMasterId(long fileMasterId)
        {
            Connectivity.Document.Objects.File file = m_fileService.GetLatestFileByMasterId(fileMasterId);
            return new global::Connectivity.Web.Services.Objects.v18.File(file);
        }


        /// <summary>
        /// Gets the latest file based on the file master id
        /// </summary>
        /// <param name="fileMasterIds">array of file master id</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] GetLatestFilesByMasterIds(long[] fileMasterIds)
        {
            ArrayList files = m_fileService.GetLatestFilesByMasterIds(fileMasterIds);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }


        /// <summary>
        /// Gets the latest files based on the file iteration ids
        /// </summary>
        /// <param name="fileIds">array of file iteration id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File[] GetLatestFilesByIds(long[] fileIds)
        {
            ArrayList files = m_fileService.GetLatestFilesByIterationIds(fileIds);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }


        /// <summary>
        /// Gets the latest file ids based on the file iteration ids
        /// </summary>
        /// <param name="fileIds">array of file iteration id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public long[] GetLatestFileIdsByIds(long[] fileIds)
        {
            return m_fileService.GetLatestFileIdsByIterationIds(fileIds).ToArray();
        }

        /// <summary>
        /// Given an array of file ids get the download ticket as byte arrays
        /// </summary>
        /// <param name="fileIds">file ids</param>
        /// <returns>array of byte arrays</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v17.ByteArray[] GetDownloadTicketsByFileIds(long[] fileIds)
        {
            // fileIds is read for the list capacity before the file service is called, so a null
            // array throws here. The capacity is only a sizing hint and does not limit the result.
            List<global::Connectivity.Web.Services.Objects.v17.ByteArray> resultTickets = new List<global::Connectivity.Web.Services.Objects.v17.ByteArray>(fileIds.Length);
            global::Connectivity.Web.Services.Objects.v17.ByteArray wsDownloadTicketAsByteArray;

            foreach (DownloadTicket downloadTicket in m_fileService.GetDownloadTicketsByFileIds(fileIds))
            {
                wsDownloadTicketAsByteArray = new global::Connectivity.Web.Services.Objects.v17.ByteArray();
                // A null ticket leaves Bytes unset but still adds the element. The result
                // therefore keeps one entry per ticket returned by the file service, in the same
                // order, and positions stay aligned.
                if (downloadTicket != null)
                    wsDownloadTicketAsByteArray.Bytes = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), downloadTicket);
                resultTickets.Add(wsDownloadTicketAsByteArray);
            }

            return resultTickets.ToArray();
        }

        /// <summary>
        /// Given an array of file master ids get the download ticket as byte arrays
        /// </summary>
        /// <param name="masterIds">file master ids</param>
        /// <returns>array of byte arrays</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v17.ByteArray[] GetDownloadTicketsByMasterIds(long[] masterIds)
        {
            // The same rules apply as in GetDownloadTicketsByFileIds. A null masterIds throws
            // here, and a null ticket becomes an entry with no bytes.
            List<global::Connectivity.Web.Services.Objects.v17.ByteArray> resultTickets = new List<global::Connectivity.Web.Services.Objects.v17.ByteArray>(masterIds.Length);
            global::Connectivity.Web.Services.Objects.v17.ByteArray wsDownloadTicketAsByteArray;

            foreach (DownloadTicket downloadTicket in m_fileService.GetDownloadTicketsByMasterIds(masterIds))
            {
                wsDownloadTicketAsByteArray = new global::Connectivity.Web.Services.Objects.v17.ByteArray();
                if (downloadTicket != null)
                    wsDownloadTicketAsByteArray.Bytes = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), downloadTicket);
                resultTickets.Add(wsDownloadTicketAsByteArray);
            }

            return resultTickets.ToArray();
        }

        #endregion

        #region  File Service Services

        /// <summary>
        /// Call this function after you uploaded a file.
        /// </summary>
        /// <param name="folderId">folder id of where the file is placed</param>
        /// <param name="fileName">file name to be uploaded</param>
        /// <param name="comment">comment for checkin</param>
        /// <param name="lastWrite">last timestamp of file</param>
        /// <param name="associations">associations with the file</param>
        /// <param name="bom">bom of the file</param>
        /// <param name="fileClass">file classification</param>
        /// <param name="hidden">if file is hidden in default UI</param>
        /// <param name="uploadTicket">the ticket from the initial upload request on</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File AddUploadedFile(long folderId, string fileName, string comment, DateTime lastWrite,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationParam[] associations, global::Connectivity.Web.Services.Objects.v18.BOM bom, global::Connectivity.Web.Services.Objects.v18.FileClassification fileClass, bool hidden, global::Connectivity.Web.Services.Objects.v17.ByteArray uploadTicket)
        {
            // The ticket bytes are decoded with the crypto exchange of the current principal, the
            // same source the download operations use to encode tickets. Unlike
            // CheckinUploadedFile, a null uploadTicket is not accepted here: its Bytes are read
            // directly, and this happens before the folder service is reached.
            UploadTicket uploadTicketDeserialized = TicketVendor<UploadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), uploadTicket.Bytes);

            // A null bom stays null rather than becoming an empty server BOM.
            Connectivity.ContentSourceProperties.Currency.BOM serverBOM = bom != null ? bom.ToServerBOM() : null;
            // The web classification becomes the server one by member name, through ToString and
            // Enum.Parse, not by numeric value. Both enums must keep identical member names. A web
            // value whose name is missing on the server side throws ArgumentException before
            // anything is stored. For example, if web member X is 2 and server member X is 5, the
            // result is server X with value 5.
            Connectivity.Document.Objects.FileClassification serverFileClass = (Connectivity.Document.Objects.FileClassification)Enum.Parse(typeof(Connectivity.Document.Objects.FileClassification), fileClass.ToString());
            // Adding a new file goes through the folder service, while checkin of an existing
            // master goes through the file service. Associations are converted with ToServerArray
            // before the call.
            Connectivity.Document.Objects.File ff = m_folderService.AddUploadedFile(folderId, fileName, comment , lastWrite, global::Connectivity.Web.Services.Objects.v18.FileAssociationParam.ToServerArray(associations), serverBOM, serverFileClass, hidden, uploadTicketDeserialized);
            return new global::Connectivity.Web.Services.Objects.v18.File(ff);
        }

        /// <summary>
        /// Call this function after you uploaded a file.
        /// </summary>
        /// <param name="fileMasterId">file master id of the file to checkin</param>
        /// <param name="comment">comment for checkin</param>
        /// <param name="keepCheckedOut">keep the checkout bit set if is true</param>
        /// <param name="lastWrite">last timestamp of file</param>
        /// <param name="bom">bom of the file</param>
        /// <param name="newFileName">new file name of the file (can be empty or the same)</param>
        /// <param name="copyBom">copy the old bom children to the newly created file vault bom</param>
        /// <param name="associations">array of file associations</param>
        /// <param name="fileClassification">file classification</param>
        /// <param name="hidden">if file is hidden in default UI</param>
        /// <param name="uploadTicket">the ticket from the initial upload request on</param>
        /// <returns>file object</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File CheckinUploadedFile(long fileMasterId,
            string comment, bool keepCheckedOut, DateTime lastWrite,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationParam[] associations, global::Connectivity.Web.Services.Objects.v18.BOM bom, bool copyBom, string newFileName, global::Connectivity.Web.Services.Objects.v18.FileClassification fileClassification, bool hidden, global::Connectivity.Web.Services.Objects.v17.ByteArray uploadTicket)
        {
            // A null ticket is passed on as null instead of being decoded. What a checkin without
            // a new upload means is decided by the file service.
            UploadTicket uploadTicketDeserialized = (uploadTicket == null) ? null : TicketVendor<UploadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), uploadTicket.Bytes);

            // A null bom is passed on as null. copyBom is forwarded separately, so the file
            // service decides how the two combine.
            Connectivity.ContentSourceProperties.Currency.BOM serverBOM = bom != null ? bom.ToServerBOM() : null;
            // This uses the same name-based mapping as AddUploadedFile, so renaming a member in
            // either classification enum breaks checkin for that value with ArgumentException.
            Connectivity.Document.Objects.FileClassification serverFileClass = (Connectivity.Document.Objects.FileClassification)Enum.Parse(typeof(Connectivity.Document.Objects.FileClassification), fileClassification.ToString());
            Connectivity.Document.Objects.File cins = m_fileService.CheckinUploadedFile(fileMasterId, comment, keepCheckedOut, lastWrite, global::Connectivity.Web.Services.Objects.v18.FileAssociationParam.ToServerArray(associations), serverBOM, copyBom, newFileName, serverFileClass, hidden, uploadTicketDeserialized);
            return new global::Connectivity.Web.Services.Objects.v18.File(cins);
        }

        /// <summary>
        /// To Checkout a file for editing. The returned file object has a downloadTicket that can be used to retrieve file.
        /// </summary>
        /// <param name="fileId">file iteration id of the file to checkout</param>
        /// <param name="option">checkout now or queue until later</param>
        /// <param name="machine">the workstation machine of the request</param>
        /// <param name="localPath">the local path of where to place file</param>
        /// <param name="comment">comment for checkout action</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File CheckoutFile(long fileId, global::Connectivity.Web.Services.Objects.v18.CheckoutFileOptions option, string machine, string localPath, string comment,
            out global::Connectivity.Web.Services.Objects.v17.ByteArray downloadTicket)
        {
            DateTime lastWriteUtc = DateTime.Now;
            DownloadTicket downloadTicketNative;

            Connectivity.Document.Objects.File file = m_fileService.CheckoutFile(fileId, option, machine, localPath, comment, ref lastWriteUtc, out downloadTicketNative);

            global::Connectivity.Web.Services.Objects.v18.File wsFile = new global::Connectivity.Web.Services.Objects.v18.File(file);
            // The native ticket comes back through the out parameter. It is encoded for the
            // current principal and returned beside the file, so a client gets the file record and
            // its download ticket in one reply.
            downloadTicket = new global::Connectivity.Web.Services.Objects.v17.ByteArray(TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), downloadTicketNative));

            return wsFile;
        }

        /// <summary>
        /// Call this function to undo the checkout of a file.
        /// </summary>
        /// <param name="fileMasterId">file master id of file to undo checkout</param>
        /// <param name="downloadTicket">a download ticket to get the file</param>
        /// <returns>file object</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File UndoCheckoutFile(long fileMasterId, out global::Connectivity.Web.Services.Objects.v17.ByteArray downloadTicket)
        {
            DownloadTicket downloadTicketNative;
            Connectivity.Document.Objects.File ff = m_fileService.UndoCheckoutFile(fileMasterId, out downloadTicketNative);
            // As in CheckoutFile, the ticket is encoded with the current principal's crypto
            // exchange before it leaves the service.
            downloadTicket = new global::Connectivity.Web.Services.Objects.v17.ByteArray(TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), downloadTicketNative));
            return new global::Connectivity.Web.Services.Objects.v18.File(ff);
        }

        /// <summary>
        /// Since file references in vault can be moved/renamed update the file references when required.
        /// </summary>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void UpdateFileAssociationReferences(long[] fileIds, string[] fileVaultPaths, global::Connectivity.Web.Services.Objects.v18.FileAssociationParamArray[] associations)
        {
            // The association arrays are converted into an ArrayList of server arrays, one per web
            // FileAssociationParamArray.
            m_fileService.UpdateFileAssociationReferences(fileIds, fileVaultPaths, global::Connectivity.Web.Services.Objects.v18.FileAssociationParamArray.ToServerArrayList(associations));
        }

        /// <summary>
        /// Given a file master id and folder id verify delete restrictions and delete file
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <param name="folderId">folder id</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void DeleteFileFromFolder(long fileMasterId, long folderId)
        {
            m_folderService.DeleteFileFromFolder(fileMasterId, folderId);
        }

        /// <summary>
        /// Given file master ids and a folder id verify delete restrictions and delete files
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <param name="folderId">folder id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteFilesFromFolder(long[] fileMasterIds, long folderId)
        {
            m_folderService.DeleteFilesFromFolder(fileMasterIds, folderId);
        }

        /// <summary>
        /// Given a file master id and folder id ignore delete restrictions and delete unconditionally
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <param name="folderId">folder id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteFileFromFolderUnconditional(long fileMasterId, long folderId)
        {
            m_folderService.DeleteFileFromFolderUnconditional(fileMasterId, folderId);
        }

        /// <summary>
        /// Given file master ids and a folder id ignore delete restrictions and delete unconditionally
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <param name="folderId">folder id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteFilesFromFolderUnconditional(long[] fileMasterIds, long folderId)
        {
            m_folderService.DeleteFilesFromFolderUnconditional(fileMasterIds, folderId);
        }

        /// <summary>
        /// Given a file master id and folder id return an array of restrictions that will apply if we try to remove this file from this folder.
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <param name="folderId">folder id</param>
        /// <returns>the array of file delete restrictions</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteRestriction[] GetFileDeleteRestrictionsByMasterId(long fileMasterId, long folderId)
        {
            ArrayList resList = m_fileService.GetFileDeleteRestrictionsByMasterId(fileMasterId,folderId);
            return Connectivity.Web.Services.Objects.v18.FileDeleteRestriction.ToArray(resList);
        }

        /// <summary>
        /// Given an array of file master id's and folder id's return an array of restrictions that will apply if we try to remove the files from the folders.
        /// The Same size arrays are returned. The first Item in the arrays will correspond to the first item in the input arrays.  Any element can be null.
        /// </summary>
        /// <param name="fileMasterIds">array of file master ids</param>
        /// <param name="folderIds">array of folder ids</param>
        /// <returns>array of file's restrictions</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteRestrictionArray[] GetFileDeleteRestrictionsByMasterIds(long[] fileMasterIds, long[] folderIds)
        {
            ArrayList resList = m_fileService.GetFileDeleteRestrictionsByMasterIds(fileMasterIds, folderIds);
            global::Connectivity.Web.Services.Objects.v18.FileDeleteRestrictionArray[] restrictionsArrayArray;
            global::Connectivity.Web.Services.Objects.v18.FileDeleteRestrictionArray.SetArray(out restrictionsArrayArray, resList);
            return restrictionsArrayArray;
        }

        /// <summary>
        /// Moved a file to another folder. This will move all version of this file.
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <param name="srcFolderId">source folder id</param>
        /// <param name="dstFolderId">destination folder id</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void MoveFile(long fileMasterId, long srcFolderId, long dstFolderId)
        {
            m_folderService.MoveFile(fileMasterId, srcFolderId, dstFolderId);
        }

        /// <summary>
        /// Given a file id return the restrictions that prevent this file to become released
        /// </summary>
        /// <param name="fileId">file iteration id</param>
        /// <param name="dependFileIds">list of files that are linked in a dependent relationship with this file.</param>
        /// <param name="attachFileIds">list of files that are linked in an attached relationship with this file.</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileAssociationRestriction[] GetFileAssociationRestrictionsById(long fileId, long[] dependFileIds, long[] attachFileIds)
        {
            ArrayList resList = m_fileService.GetFileAssociationRestrictionsById(fileId, dependFileIds, attachFileIds);
            return Connectivity.Web.Services.Objects.v18.FileAssociationRestriction.ToArray(resList);
        }

        /// <summary>
        /// Given a file master id and a new file file name examine restrictions to file name change
        /// </summary>
        /// <param name="fileMasterId">file master id</param>
        /// <param name="newFileName">new file name</param>
        /// <returns>the array of file rename restrictions</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v17.FileRenameRestriction[] GetFileRenameRestrictionsByMasterId(long fileMasterId, string newFileName)
        {
            ArrayList resList = m_fileService.GetFileRenameRestrictionsByMasterId(fileMasterId, newFileName);
            return Connectivity.Web.Services.Objects.v17.FileRenameRestriction.ToArray(resList);
        }

        /// <summary>
        /// Given array of file master id's and new file file names examine restrictions to rename the files
        /// </summary>
        /// <param name="fileMasterIds">array of file master ids</param>
        /// <param name="newFileNames">new file names</param>
        /// <returns>the array of arrays of file rename restrictions</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v17.FileRenameRestrictionArray[] GetFileRenameRestrictionsByMasterIds(long[] fileMasterIds, string[] newFileNames)
        {
            ArrayList resList = m_fileService.GetFileRenameRestrictionsByMasterIds(fileMasterIds, newFileNames);
            global::Connectivity.Web.Services.Objects.v17.FileRenameRestrictionArray[] restrictionsArrayArray;
            global::Connectivity.Web.Services.Objects.v17.FileRenameRestrictionArray.SetArray(out restrictionsArrayArray, resList);
            return restrictionsArrayArray;
        }

        #endregion


        #region Propert Service Services
        /// <summary>
        /// Find files in the vault database matching the conditions
        /// </summary>
        /// <param name="conditions">search conditions</param>
        /// <param name="sortConditions">condition for sorting the result</param>
        /// <param name="folderIds">list of folder to search</param>
        /// <param name="recurseFolders">search any child folders if is true</param>
        /// <param name="latestOnly">return only the latest version if is true</param>
        /// <param name="bookmark">a bookmark to return more results after the inital set returned is exhausted</param>
        /// <param name="searchstatus">status about the query</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindFilesBySearchConditions(global::Connectivity.Web.Services.Objects.v17.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v18.SortCondition[] sortConditions, long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out global::Connectivity.Web.Services.Objects.v17.SearchStatus searchstatus)
        {
            Connectivity.Core.Objects.SearchCondition[] scs = global::Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray(conditions);
            Connectivity.Core.Objects.SortCondition[] sts = global::Connectivity.Web.Services.Objects.v18.SortCondition.FromArray(sortConditions);

            Connectivity.Core.Objects.SearchStatus ss;
            // latestOnly and the bookmark are forwarded unchanged, and the updated bookmark flows
            // back through the ref parameter.
            ArrayList data = m_propertyService.FindFilesBySearchConditions(scs, sts, folderIds, recurseFolders, latestOnly, ref bookmark, out ss);

            searchstatus = new global::Connectivity.Web.Services.Objects.v17.SearchStatus(ss);
            global::Connectivity.Web.Services.Objects.v18.File[] files;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out files, data);

            return files;
        }
                


        /// <summary>
        /// Find files in the vault database matching the conditions from a set of files
        /// </summary>
        /// <param name="conditions">search conditions</param>
        /// <param name="sortConditions">condition for sorting the result</param>
        /// <param name="fileIds">list of files to search</param>
        /// <param name="bookmark">a bookmark to return more results after the inital set returned is exhausted</param>
        /// <param name="searchStatus">status about the query</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File[] FindInFileSetBySearchConditions(global::Connectivity.Web.Services.Objects.v17.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v18.SortCondition[] sortConditions, long[] fileIds, ref string bookmark, out global::Connectivity.Web.Services.Objects.v17.SearchStatus searchStatus)
        {

            Connectivity.Core.Objects.SearchCondition[] scs = global::Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray(conditions);
            Connectivity.Core.Objects.SortCondition[] sts = global::Connectivity.Web.Services.Objects.v18.SortCondition.FromArray(sortConditions);

            Connectivity.Core.Objects.SearchStatus ss;
            // This search returns a typed List rather than an ArrayList. It is converted with
            // File_Convert_Singleton, so a null entry becomes an empty File, not a null.
            List<Connectivity.Document.Objects.File> fsort_results = m_propertyService.FindInFileSetBySearchConditions(scs, sts, fileIds, ref bookmark, out ss);

            searchStatus = new global::Connectivity.Web.Services.Objects.v17.SearchStatus(ss);
            // ConvertAll keeps count and order, so the web array lines up with the search results.
            return fsort_results.ConvertAll(File_Convert_Singleton).ToArray();
        }

        /// <summary>
        /// Given a file id return a BOM
        /// </summary>
        /// <param name="fileId">file iteration id</param>
        /// <returns>a file bom</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.BOM GetBOMByFileId(long fileId)
        {
            Connectivity.ContentSourceProperties.Currency.BOM lbom = m_fileService.GetBOMByFileId(fileId);
            // A null BOM stays null rather than becoming an empty web BOM. Clients must test for
            // null.
            global::Connectivity.Web.Services.Objects.v18.BOM wsbom = null;
            if (lbom != null) { wsbom = new global::Connectivity.Web.Services.Objects.v18.BOM(lbom); }
            return wsbom;
        }

        /// <summary>
        /// Given file ids return BOM array
        /// </summary>
        /// <param name="fileIds">file iteration id's</param>
        /// <returns>a file bom array</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.BOM[] GetBOMByFileIds(long[] fileIds)
        {
            ArrayList files = m_fileService.GetBOMByFileIds(fileIds);
            global::Connectivity.Web.Services.Objects.v18.BOM[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.BOM.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Returns array of file folders that match the criteria.
        /// </summary>
        /// <param name="conditions">conditions that need to be applied for property search</param>
        /// <param name="sortConditions">condition array indicating which properties to sort</param>
        /// <param name="folderIds">array of folder ids to search</param>
        /// <param name="recurseFolders">A bool indicating to recurse child property folders</param>
        /// <param name="bookmark">a string to retrive more values in addition to the limit rows set (if mroe row exist then limit rows)</param>
        /// <param name="latestOnly">A bool indicating to include history rows</param>
        /// <param name="searchstatus">a status object with information with query terms examined and times spent</param>
        /// <returns>array of file folders</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileFolder[] FindFileFoldersBySearchConditions(global::Connectivity.Web.Services.Objects.v17.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v18.SortCondition[] sortConditions, long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out global::Connectivity.Web.Services.Objects.v17.SearchStatus searchstatus)
        {
            Connectivity.Core.Objects.SearchCondition[] scs = global::Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray(conditions);
            Connectivity.Core.Objects.SortCondition[] sts = global::Connectivity.Web.Services.Objects.v18.SortCondition.FromArray(sortConditions);

            ArrayList files;
            ArrayList folders;
            Connectivity.Core.Objects.SearchStatus ss;

            // Files and folders come back as two lists filled in step. SetArray pairs them by
            // index into FileFolder entries.
            m_propertyService.FindFileFoldersBySearchConditions(scs, sts, folderIds, recurseFolders, latestOnly, ref bookmark, out ss, out files, out folders);

            searchstatus = new global::Connectivity.Web.Services.Objects.v17.SearchStatus(ss);
            global::Connectivity.Web.Services.Objects.v18.FileFolder[] filesFolder;
            // Entry i pairs files[i] with folders[i]. The two lists must therefore stay the same
            // length.
            global::Connectivity.Web.Services.Objects.v18.FileFolder.SetArray(out filesFolder, folders, files);

            return filesFolder;
        }

        /// <summary>
        /// Void property definitions, which will set the definitions to inactive
        /// </summary>
        /// <param name="propertyDefinitions">propertydefinition to void</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void VoidPropertyDefinitions(long[] propertyDefinitions)
        {
            // Voiding is the same core call as unvoiding, with the activation flag false. No
            // separate delete happens.
            m_propertyServiceCore.ActivateAssociationPropertyDefinitions(propertyDefinitions, false);
        }

        /// <summary>
        /// Unvoid property definitions, which will set the definitions to active
        /// </summary>
        /// <param name="propertyDefinitions">propertydefinition to unvoid</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void UnvoidPropertyDefinitions(long[] propertyDefinitions)
        {
            // Unvoiding passes true to the same core call that voiding uses.
            m_propertyServiceCore.ActivateAssociationPropertyDefinitions(propertyDefinitions, true);
        }

        #endregion


        #region Labels Services

        /// <summary>
        /// Get all labels from the vault
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Label[] GetAllLabels()
        {
            ArrayList labels = m_labelService.GetAllLabels();
            global::Connectivity.Web.Services.Objects.v18.Label[] wslabels;
            global::Connectivity.Web.Services.Objects.v18.Label.SetArray(out wslabels, labels);
            return wslabels;
        }

        /// <summary>
        /// Find a label based on its name
        /// </summary>
        /// <param name="labelName">name of label</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Label FindLabelByName(string labelName)
        {
            Connectivity.Document.Objects.Label label = m_labelService.FindLabelByName(labelName);
            return new global::Connectivity.Web.Services.Objects.v18.Label(label);
        }

        /// <summary>
        /// Find a labels based on their names
        /// </summary>
        /// <param name="labelNames">name of labels</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Label[] FindLabelsByNames(string[] labelNames)
        {
            ArrayList labels = m_labelService.FindLabelsByNames(labelNames);
            global::Connectivity.Web.Services.Objects.v18.Label[] wslabels;
            global::Connectivity.Web.Services.Objects.v18.Label.SetArray(out wslabels, labels);
            return wslabels;
        }

        /// <summary>
        /// Given a label name and comment tag the latest file of his folder with this label.
        /// 
        /// NOTE:
        /// 
        /// User should only do this when is sure that no other active version are tagged. Behavior is undefined otherwise.
        /// </summary>
        /// <param name="folderId">folder id</param>
        /// <param name="labelName">label name</param>
        /// <param name="comment">comment</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Label AddLabel(long folderId,string labelName, string comment)
        {
            Connectivity.Document.Objects.Label newLabel = m_labelService.AddLabel(folderId, labelName, comment);
            return new global::Connectivity.Web.Services.Objects.v18.Label(newLabel);
        }


        /// <summary>
        /// Delete a label by id, this request will dissascoiate all file labeled with this.
        /// </summary>
        /// <param name="labelId">label id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteLabel(long labelId)
        {
            m_labelService.DeleteLabel(labelId);
        }

        /// <summary>
        /// Update a label Name and Comment
        /// </summary>
        /// <param name="labelId">label id to modify</param>
        /// <param name="labelName">label name</param>
        /// <param name="comment">label comment</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Label UpdateLabel(long labelId, string labelName, string comment)
        {
            Connectivity.Document.Objects.Label label = m_labelService.UpdateLabel(labelId, labelName, comment);
            return new global::Connectivity.Web.Services.Objects.v18.Label(label);
        }

        /// <summary>
        /// Given a label id get a list of file,folder pairs name the file had this label and the folder had the file at the moment this label was applied
        /// </summary>
        /// <param name="labelId">label id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileFolder[] GetFileFoldersByLabelId(long labelId)
        {
            ArrayList files;
            ArrayList folders;

            m_fileService.GetFileFoldersByLabelId(labelId, out folders, out files);

            global::Connectivity.Web.Services.Objects.v18.FileFolder[] filesFolder;
            global::Connectivity.Web.Services.Objects.v18.FileFolder.SetArray(out filesFolder, folders, files);

            return filesFolder;
        }
    
        #endregion

        /// <summary>
        /// Given a folder ID and a new parent folder id, move the folder and children.
        /// </summary>
        /// <param name="folderId">folder id of folder to move</param>
        /// <param name="newParentFolderId">the desired parent folder where the folder will be moved into</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void MoveFolder(long folderId, long newParentFolderId)
        {
            m_folderService.MoveFolder(folderId, newParentFolderId);
        }

        /// <summary>
        /// Given a folder ID and a new parent folder get restrictions of moving a folder into a new parent
        /// </summary>
        /// <param name="folderId">folder id of folder to move</param>
        /// <param name="newParentFolderId">the desired parent folder where the folder will be moved into</param>
        /// <returns>an array of restrictions</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.DocumentRestriction[] GetFolderMoveRestrictions(long folderId, long newParentFolderId)
        {
            // The service returns a DocumentRestrictions object rather than an ArrayList, and this
            // SetArray overload flattens it into an array.
            DocumentRestrictions restrictions = m_folderService.GetFolderMoveRestrictions(folderId, newParentFolderId);
            global::Connectivity.Web.Services.Objects.v18.DocumentRestriction[] wsrestrictions;
            global::Connectivity.Web.Services.Objects.v18.DocumentRestriction.SetArray(out wsrestrictions, restrictions);

            return wsrestrictions;
        }

        /// <summary>
        /// Given a folder ID and a new folder name get restrictions of renaming a folder into a new name
        /// </summary>
        /// <param name="folderId">folder id of folder to rename</param>
        /// <param name="newFolderName">the desired new folder name</param>
        /// <returns>an array of restrictions</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.DocumentRestriction[] GetFolderRenameRestrictions(long folderId, string newFolderName)
        {
            // The result has the same shape as the move restrictions.
            DocumentRestrictions restrictions = m_folderService.GetFolderRenameRestrictions(folderId, newFolderName);
            global::Connectivity.Web.Services.Objects.v18.DocumentRestriction[] wsrestrictions;
            global::Connectivity.Web.Services.Objects.v18.DocumentRestriction.SetArray(out wsrestrictions, restrictions);

            return wsrestrictions;
        }

        /// <summary>
        /// Get flag indicating if unique filename is required
        /// </summary>
        /// <returns>true if is required</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetUniqueFileNameRequired()
        {
            return m_fileService.GetUniqueFileNameRequired();
        }

        /// <summary>
        /// Set the flag that ADMS requires file name to be unique when creating a file or renaming
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetUniqueFileNameRequired(bool required)
        {
            // The setting setters below forward the value straight to the file service. This class
            // does no validation of its own.
            m_fileService.SetUniqueFileNameRequired(required);
        }

        /// <summary>
        /// Get flag indicating if dwf attachments are on/off
        /// </summary>
        /// <returns>true if on</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetEnableDWFAttachment()
        {
            return m_fileService.GetEnableDWFAttachment();
        }

        /// <summary>
        /// Set the flag that turns dwf attachments on/off
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetEnableDWFAttachment(bool enabled)
        {
            m_fileService.SetEnableDWFAttachment(enabled);
        }

        /// <summary>
        /// Get the location of the dwf files
        /// </summary>
        /// <returns>the location</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public string GetDWFPublishFolderLocation()
        {
            return m_fileService.GetDWFPublishFolderLocation();
        }

        /// <summary>
        /// Set the location to publish dwf files to
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetDWFPublishFolderLocation(string location)
        {
            // The location string is passed on unchanged, including null or empty.
            m_fileService.SetDWFPublishFolderLocation(location);
        }

        /// <summary>
        /// Get flag indicating if dwfs should be found in folder structure
        /// </summary>
        /// <returns>true if enabled</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetDWFPublishPreserveFolderHierarchy()
        {
            return m_fileService.GetDWFPublishPreserveFolderHierarchy();
        }

        /// <summary>
        /// Set the flag to preserve the folder structure for published dwf files
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetDWFPublishPreserveFolderHierarchy(bool preserve)
        {
            m_fileService.SetDWFPublishPreserveFolderHierarchy(preserve);
        }

        /// <summary>
        /// Get flag indicating if working folder are needed
        /// </summary>
        /// <returns>true if needed</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetEnforceWorkingFolder()
        {
            return m_fileService.GetEnforceWorkingFolder();
        }

        /// <summary>
        /// Set the flag that ADMS requires working to be set
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetEnforceWorkingFolder(bool enforce)
        {
            m_fileService.SetEnforceWorkingFolder(enforce);
        }

        /// <summary>
        /// Get the required folder location
        /// </summary>
        /// <returns>the location</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public string GetRequiredWorkingFolderLocation()
        {
            return m_fileService.GetRequiredWorkingFolderLocation();
        }

        /// <summary>
        /// Set the required folder location
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetRequiredWorkingFolderLocation(string location)
        {
            // The location string is passed on unchanged, including null or empty.
            m_fileService.SetRequiredWorkingFolderLocation(location);
        }

        /// <summary>
        /// Get flag indicating if Inventor Projects are required on Design Files
        /// </summary>
        /// <returns>true if needed</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetEnforceInventorProjectFile()
        {
            return m_fileService.GetEnforceInventorProjectFile();
        }

        /// <summary>
        /// Set the flag that requires Inventor Projects on Design Files
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetEnforceInventorProjectFile(bool enforce)
        {
            m_fileService.SetEnforceInventorProjectFile(enforce);
        }

        /// <summary>
        /// Get the required Inventor Project location
        /// </summary>
        /// <returns>the location</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public string GetInventorProjectFileLocation()
        {
            return m_fileService.GetInventorProjectFileLocation();
        }

        /// <summary>
        /// Set the required Inventor Project location
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetInventorProjectFileLocation(string location)
        {
            // The location string is passed on unchanged, including null or empty.
            m_fileService.SetInventorProjectFileLocation(location);
        }

        /// <summary>
        /// Get the file limit of files allow in a folder sync request to workspace
        /// </summary>
        /// <returns>unsigned int value</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public uint GetWorkspaceSyncFileLimit()
        {
            return m_fileService.GetWorkspaceSyncFileLimit();
        }

        /// <summary>
        /// Set the file limit of files allow in a folder sync request to workspace
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetWorkspaceSyncFileLimit(uint limit)
        {
            // A uint limit rules out negative values. Zero is passed on like any other value.
            m_fileService.SetWorkspaceSyncFileLimit(limit);
        }

        /// <summary>
        /// Get the results threshold file limits on query properties
        /// </summary>
        /// <returns>an object containging the thresholds</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.BulkFileThreshold GetBulkFileThreshold()
        {
            Connectivity.Core.Objects.BulkFileThreshold threshold = m_fileService.GetBulkFileThreshold();
            return new global::Connectivity.Web.Services.Objects.v18.BulkFileThreshold(threshold);
        }

        /// <summary>
        /// Set the results threshold file limits on query properties
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetBulkFileThreshold(uint warningThreshold, uint maximumThreshold)
        {
            // The uint parameters rule out negative values at the wire level. This method does not
            // compare the warning threshold with the maximum.
            m_fileService.SetBulkFileThreshold(warningThreshold, maximumThreshold);
        }

        /// <summary>
        /// Get command that will turn off design visualization
        /// </summary>
        /// <returns>a command list </returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList GetBreakDesignVisualizationLinkCommandList()
        {
            Connectivity.Document.Objects.BreakDesignVisualizationLinkCommandList list = m_fileService.GetBreakDesignVisualizationLinkCommandList();
            // The result starts as the empty flag set (0). One flag is ORed in for each true
            // property, so a property that is false contributes nothing. For example, only
            // CategoryChange and Replace true gives CategoryChange | Replace.
            global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList wsList = (global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList)0;

            if (list.CategoryChange)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.CategoryChange;
            }
            if (list.Checkin)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.Checkin;
            }
            if (list.CopyDesign)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.CopyDesign;
            }
            if (list.EditProperties)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.EditProperties;
            }
            if (list.LifeCycleDefinitionChange)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange;
            }
            if (list.LifeCycleStateChange)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange;
            }
            if (list.ModifyAttachments)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.ModifyAttachments;
            }
            if (list.MoveFile)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.MoveFile;
            }
            if (list.MoveFolder)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.MoveFolder;
            }
            if (list.RenameFile)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RenameFile;
            }
            if (list.RenameFolder)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RenameFolder;
            }
            if (list.Replace)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.Replace;
            }
            if (list.RevisionSchemeChange)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange;
            }
            if (list.RevisionChange)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RevisionChange;
            }
            if (list.SyncronizeProperties)
            {
                wsList |= global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.SyncronizeProperties;
            }

            return wsList;
        }

        /// <summary>
        /// Set command that will turn off design visualization
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetBreakDesignVisualizationLinkCommandList(global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList commandList)
        {
            // Each bool is true only when all bits of its flag are present in commandList. Bits
            // that match none of the fifteen flags below are dropped without error. For example,
            // Checkin | MoveFile sets only checkin and moveFile.
            bool categoryChange = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.CategoryChange & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.CategoryChange);
            bool checkin = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.Checkin & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.Checkin);
            bool copyDesign = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.CopyDesign & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.CopyDesign);
            bool editProperties = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.EditProperties & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.EditProperties);
            bool lifeCycleDefinitionChange = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange);
            bool lifeCycleStateChange = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange);
            bool modifyAttachments = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.ModifyAttachments & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.ModifyAttachments);
            bool moveFile = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.MoveFile & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.MoveFile);
            bool moveFolder = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.MoveFolder & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.MoveFolder);
            bool renameFile = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RenameFile & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RenameFile);
            bool renameFolder = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RenameFolder & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RenameFolder);
            bool replace = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.Replace & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.Replace);
            bool revisionSchemeChange = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange);
            bool revisionChange = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RevisionChange & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.RevisionChange);
            bool syncronizeProperties = ((global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.SyncronizeProperties & commandList) == global::Connectivity.Web.Services.Objects.v17.BreakDesignVisualizationLinkCommandList.SyncronizeProperties);

            // The server list is built from plain bools. The web flag enum exists only on the wire
            // side of this service.
            Connectivity.Document.Objects.BreakDesignVisualizationLinkCommandList list = new Connectivity.Document.Objects.BreakDesignVisualizationLinkCommandList(categoryChange, copyDesign, checkin, editProperties, lifeCycleDefinitionChange, lifeCycleStateChange, modifyAttachments, moveFile, moveFolder, renameFile, renameFolder, replace, revisionSchemeChange, revisionChange, syncronizeProperties);

            m_fileService.SetBreakDesignVisualizationLinkCommandList(list);
        }

        /// <summary>
        /// Get the flag that blocks checkin of design files from explorer
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetBlockExplorerDesignFileCheckin()
        {
            return m_fileService.GetBlockExplorerDesignFileCheckin();
        }

        /// <summary>
        /// Set the flag that blocks checkin of design files from explorer
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetBlockExplorerDesignFileCheckin(bool blockCheckin)
        {
            m_fileService.SetBlockExplorerDesignFileCheckin(blockCheckin);
        }

        /// <summary>
        /// Get the associations(dependencies/attachments) directly associated with the file.
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <returns>an a array of arrays of file objects one for parents and another for the children</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] GetFileAssociationsByIds(long[] fileIds,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeRelatedDocuments, bool includeHidden)
        {
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            ArrayList fileAssociationArrayArray = m_fileService.GetFileAssociationsByIds(fileIds, localParentAssociationType, parentRecurse, localChildAssociationType, childRecurse, includeRelatedDocuments, includeHidden);
            
            // There is one FileAssociationArray per entry the file service returns. Each entry
            // must be an ArrayList of server associations, or the cast in the loop throws.
            global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] fileAssociationArray = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[fileAssociationArrayArray.Count];
            for (int i = 0; i < fileAssociationArrayArray.Count; i++)
            {
                ArrayList fileAssociationArrayList = (ArrayList)fileAssociationArrayArray[i];
                global::Connectivity.Web.Services.Objects.v18.FileAssociation[] wsFileAssociation;
                // Each inner list is converted separately, so an empty inner list becomes an empty
                // association array rather than a null.
                global::Connectivity.Web.Services.Objects.v18.FileAssociation.SetArray(out wsFileAssociation, fileAssociationArrayList);
                fileAssociationArray[i] = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray(wsFileAssociation);
            }

            return fileAssociationArray;
        }

        /// <summary>
        /// Get the associations(dependencies/attachments) directly associated with the file.
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <param name="releasedBiased">If true return the released version if one exists.</param> 
        /// <returns>an a array of arrays of file objects one for parents and another for the children</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] GetLatestFileAssociationsByMasterIds(long[] fileMasterIds,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            ArrayList fileAssociationArrayArray = m_fileService.GetLatestFileAssociationsByMasterIds(fileMasterIds, localParentAssociationType, parentRecurse, localChildAssociationType, childRecurse, includeRelatedDocuments, includeHidden, releasedBiased);

            // The same nesting is used as in GetFileAssociationsByIds. The outer count comes from
            // the file service result, not from fileMasterIds.
            global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] fileAssociationArray = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[fileAssociationArrayArray.Count];
            for (int i = 0; i < fileAssociationArrayArray.Count; i++)
            {
                ArrayList fileAssociationArrayList = (ArrayList)fileAssociationArrayArray[i];
                global::Connectivity.Web.Services.Objects.v18.FileAssociation[] wsFileAssociation;
                global::Connectivity.Web.Services.Objects.v18.FileAssociation.SetArray(out wsFileAssociation, fileAssociationArrayList);
                fileAssociationArray[i] = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray(wsFileAssociation);
            }

            return fileAssociationArray;
        }

        /// <summary>
        /// Get the associations(dependencies/attachments) directly associated with the file.
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <returns>an a array of arrays of file objects one for parents and another for the children</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileAssociationLite[] GetFileAssociationLitesByIds(long[] fileIds, global::Connectivity.Web.Services.Objects.v18.FileAssocAlg associationAlgorithm,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeLibraryFiles, bool includeRelatedDocuments, bool includeHidden)
        {
            // The algorithm enum uses a different Convert overload from the association types, but
            // both live on FileAssociation.
            Connectivity.Document.Objects.FileAssocationAlgorithmEnum localassociationAlgorithm = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(associationAlgorithm);
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            // The lite associations are converted in one step with ToArray, without the nested
            // per-file arrays the other association calls build.
            return  global::Connectivity.Web.Services.Objects.v18.FileAssociationLite.ToArray(m_fileService.GetFileAssociationsByFileIterationIds(fileIds, localassociationAlgorithm,
                                                                        localParentAssociationType, parentRecurse,
                                                                        localChildAssociationType, childRecurse,
                                                                        includeLibraryFiles, 
                                                                        includeRelatedDocuments, includeHidden));
        }

        /// <summary>
        /// Given file revisions get the revision bom 
        /// </summary>
        /// <param name="fileIds">File iteration Id's</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <param name="releasedBiased">if true, find the release file before the latest</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] GetRevisionFileAssociationsByIds(long[] fileIds,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            // dateBiased is fixed to false here. GetRevisionFileAssociationsByIds2 exposes it.
            // Both methods share one file service call, so they differ only in this argument.
            ArrayList fileAssociationArrayArray = m_fileService.GetRevisionFileAssociationsByIds(fileIds, localParentAssociationType, parentRecurse, localChildAssociationType, childRecurse, includeRelatedDocuments, includeHidden, false, releasedBiased);

            // There is one FileAssociationArray per returned entry, and each entry must be an
            // ArrayList.
            global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] fileAssociationArray = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[fileAssociationArrayArray.Count];
            for (int i = 0; i < fileAssociationArrayArray.Count; i++)
            {
                ArrayList fileAssociationArrayList = (ArrayList)fileAssociationArrayArray[i];
                global::Connectivity.Web.Services.Objects.v18.FileAssociation[] wsFileAssociation;
                global::Connectivity.Web.Services.Objects.v18.FileAssociation.SetArray(out wsFileAssociation, fileAssociationArrayList);
                fileAssociationArray[i] = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray(wsFileAssociation);
            }

            return fileAssociationArray;
        }

        /// <summary>
        /// Given file revisions get the revision bom 
        /// </summary>
        /// <param name="fileIds">File iteration Id's</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <param name="releasedBiased">if true, find the release file before the latest</param>
        /// <param name="dateBiased">If true create the revision bom using dates, else create the bom using file iterations.</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] GetRevisionFileAssociationsByIds2(long[] fileIds,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeRelatedDocuments, bool includeHidden, bool dateBiased, bool releasedBiased)
        {
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            // The argument order follows the file service: dateBiased comes before releasedBiased.
            // The web signature uses the same order.
            ArrayList fileAssociationArrayArray = m_fileService.GetRevisionFileAssociationsByIds(fileIds, localParentAssociationType, parentRecurse, localChildAssociationType, childRecurse, includeRelatedDocuments, includeHidden, dateBiased, releasedBiased);

            global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] fileAssociationArray = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[fileAssociationArrayArray.Count];
            for (int i = 0; i < fileAssociationArrayArray.Count; i++)
            {
                ArrayList fileAssociationArrayList = (ArrayList)fileAssociationArrayArray[i];
                global::Connectivity.Web.Services.Objects.v18.FileAssociation[] wsFileAssociation;
                global::Connectivity.Web.Services.Objects.v18.FileAssociation.SetArray(out wsFileAssociation, fileAssociationArrayList);
                fileAssociationArray[i] = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray(wsFileAssociation);
            }

            return fileAssociationArray;
        }

        /// <summary>
        /// Get the associations(dependencies/attachments) directly associated with the file.
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <returns>an a array of arrays of paths for the associations</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FilePathArray[] GetAssociatedFilePathsByIds(long[] fileIds,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeRelatedDocuments, bool includeHidden)
        {
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            ArrayList resultsArrayLists = m_fileService.GetAssociatedFilePathsByIds(fileIds, localParentAssociationType, parentRecurse,localChildAssociationType, childRecurse, includeRelatedDocuments, includeHidden);
            // There is one FilePathArray per returned entry. Each entry must be an ArrayList of
            // paths, and this SetArray overload takes no separate id list.
            global::Connectivity.Web.Services.Objects.v18.FilePathArray[] wsPathArray = new global::Connectivity.Web.Services.Objects.v18.FilePathArray[resultsArrayLists.Count];
            for (int i=0; i < resultsArrayLists.Count; i++)
            {
                global::Connectivity.Web.Services.Objects.v18.FilePath[] wsPath;
                global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wsPath, (ArrayList)resultsArrayLists[i]);
                wsPathArray[i] = new global::Connectivity.Web.Services.Objects.v18.FilePathArray(wsPath);
            }
            return wsPathArray;
        }


        /// <summary>
        /// Given a revision file iteration Id list of associations get the revision list of file paths
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <param name="releasedBiased">if true, find the revision released if is available, otherwise find via latest</param>
        /// <returns>an a array of arrays of paths for the associations</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FilePathArray[] GetRevisionAssociatedFilePathsByIds(long[] fileIds,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            ArrayList resultsArrayLists = m_fileService.GetRevisionAssociatedFilePathsByIds(fileIds, localParentAssociationType, parentRecurse, localChildAssociationType, childRecurse, includeRelatedDocuments, includeHidden, releasedBiased);
            // This uses the same nesting as GetAssociatedFilePathsByIds, with released-biased
            // resolution passed through.
            global::Connectivity.Web.Services.Objects.v18.FilePathArray[] wsPathArray = new global::Connectivity.Web.Services.Objects.v18.FilePathArray[resultsArrayLists.Count];
            for (int i = 0; i < resultsArrayLists.Count; i++)
            {
                global::Connectivity.Web.Services.Objects.v18.FilePath[] wsPath;
                global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wsPath, (ArrayList)resultsArrayLists[i]);
                wsPathArray[i] = new global::Connectivity.Web.Services.Objects.v18.FilePathArray(wsPath);
            }
            return wsPathArray;
        }

        /// <summary>
        /// Get the paths of the files associated(dependencies/attachments) with the latest files.
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <param name="parentAssociationType">indicates the type of parent associations (None, All, Dependents, Attachments)</param>
        /// <param name="parentRecurse">get any child parents (parents-of-parents ...)</param>
        /// <param name="childAssociationType">indicates the type of child associations (None, All, Dependents, Attachments)</param>
        /// <param name="childRecurse">get any parent children  (children-of-children ...)</param>
        /// <param name="includeRelatedDocuments">if true, include Related Document links</param>
        /// <param name="includeHidden">if true, include hidden links</param>
        /// <param name="releasedBiased">If true return the released version if one exists.</param> 
        /// <returns>an a array of arrays of paths for the associations</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FilePathArray[] GetLatestAssociatedFilePathsByMasterIds(long[] fileMasterIds,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            global::Connectivity.Web.Services.Objects.v18.FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            Connectivity.Document.Objects.FileAssociationTypeEnum localParentAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(parentAssociationType);
            Connectivity.Document.Objects.FileAssociationTypeEnum localChildAssociationType = global::Connectivity.Web.Services.Objects.v18.FileAssociation.Convert(childAssociationType);
            ArrayList fileAssociationArrayArray = m_fileService.GetLatestAssociatedFilePathsByMasterIds(fileMasterIds, localParentAssociationType, parentRecurse, localChildAssociationType, childRecurse, includeRelatedDocuments, includeHidden, releasedBiased);

            // There is one FilePathArray per returned entry. Each entry must be an ArrayList, or
            // the cast throws.
            global::Connectivity.Web.Services.Objects.v18.FilePathArray[] fileAssociationArray = new global::Connectivity.Web.Services.Objects.v18.FilePathArray[fileAssociationArrayArray.Count];
            for (int i = 0; i < fileAssociationArrayArray.Count; i++)
            {
                global::Connectivity.Web.Services.Objects.v18.FilePath[] wsFileAssociation;
                global::Connectivity.Web.Services.Objects.v18.FilePath.SetArray(out wsFileAssociation, (ArrayList)fileAssociationArrayArray[i]);
                fileAssociationArray[i] = new global::Connectivity.Web.Services.Objects.v18.FilePathArray(wsFileAssociation);
            }

            return fileAssociationArray;
        }

        /// <summary>
        /// Verify is a file is a valid assembly by analysing its bom
        /// </summary>
        /// <param name="fileId">file iteration id</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public bool ValidateBOMByFileId(long fileId)
        {
            return m_fileService.ValidateBOMByFileId(fileId);
        }
        
        /// <summary>
        /// Get a list of component properties from the Vault. 
        /// The component property set is defined via Configuration service
        /// </summary>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.ComponentWritebackProperty[] GetComponentProperties(long fileId, string uniqueId)
        {
            ArrayList properties = m_propertyService.GetComponentProperties(fileId, uniqueId);
            global::Connectivity.Web.Services.Objects.v18.ComponentWritebackProperty[] wsproperties;
            global::Connectivity.Web.Services.Objects.v18.ComponentWritebackProperty.SetArray(out wsproperties, properties);

            return wsproperties;
        }

        /// <summary>
        /// Given a property definition name and data type add this definition
        /// </summary>
        /// <param name="name">name of the property definition</param>
        /// <param name="dataType">one of the supported metatype</param>
        /// <returns>a propert definition</returns>  
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.PropertyDefinition AddComponentCustomPropertyDefinition(string name, global::Connectivity.Web.Services.Objects.v18.DataType dataType)
        {
            Connectivity.Core.Objects.PropertyDefinition propDef = m_propertyService.AddComponentCustomPropertyDefinition(name, dataType);
            // A null definition from the property service is returned as null. No empty definition
            // is built.
            global::Connectivity.Web.Services.Objects.v18.PropertyDefinition wspropdef = null;
            if (propDef != null) { wspropdef = new global::Connectivity.Web.Services.Objects.v18.PropertyDefinition(propDef); }
            return wspropdef;
        }

        /// <summary>
        /// Given a property definition id delete it
        /// </summary>
        /// <param name="propertyDefId">property definition id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteComponentCustomPropertyDefinition(long propertyDefId)
        {
            m_propertyService.DeleteComponentCustomPropertyDefinition(propertyDefId);
        }

        /// <summary>
        /// Given file master ids get the restrictions on deleting old file versions.
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <param name="deleteUncontrolledVersions">delete uncontrolled file versions</param>
        /// <param name="keepCount">keep the last keepCount versions</param>
        /// <param name="minAge">keepFilesMinAge in days</param>
        /// <param name="comment">comment</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteRestrictionEx[] GetFileVersionDeleteRestrictionsByMasterIds(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            // The file service calls version deletion purging. This only collects restrictions,
            // but it takes the same keepCount, minAge and comment as the delete call, so both
            // calls see the same selection.
            ArrayList resList = m_fileService.GetFilePurgeRestrictionsByMasterIds(fileMasterIds, deleteUncontrolledVersions, keepCount, minAge, comment);
            return global::Connectivity.Web.Services.Objects.v18.FileDeleteRestrictionEx.ToArray(resList);
        }

        /// <summary>
        /// Given file master ids delete old file versions.
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <param name="deleteUncontrolledVersions">delete uncontrolled file versions</param>
        /// <param name="keepCount">keep the last keepCount versions</param>
        /// <param name="minAge">keepFilesMinAge in days</param>
        /// <param name="comment">comment</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus[] DeleteFileVersionsByMasterIds(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            // This is the purge with restrictions applied. Each FileDeleteStatus reports the
            // outcome for the versions selected by keepCount and minAge.
            ArrayList resList = m_fileService.PurgeFilesByMasterIds(fileMasterIds, deleteUncontrolledVersions, keepCount, minAge, comment);
            return global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus.ToArray(resList);
        }

        /// <summary>
        /// Given file master ids delete old file versions unconditionally.
        /// </summary>
        /// <param name="fileMasterIds">file master ids</param>
        /// <param name="deleteUncontrolledVersions">delete uncontrolled file versions</param>
        /// <param name="keepCount">keep the last keepCount versions</param>
        /// <param name="minAge">keepFilesMinAge in days</param>
        /// <param name="comment">comment</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus[] DeleteFileVersionsByMasterIdsUnconditional(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            // This is the unconditional purge. It takes the same selection arguments as
            // DeleteFileVersionsByMasterIds, but restrictions are not applied.
            ArrayList resList = m_fileService.PurgeFilesByMasterIdsUnconditional(fileMasterIds, deleteUncontrolledVersions, keepCount, minAge, comment);
            return global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus.ToArray(resList);
        }

        /// <summary>
        /// Get flag indicating if we track file status
        /// </summary>
        /// <returns>true if tracking</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetTrackFileStatus()
        {
            return m_fileService.GetTrackFileStatus();
        }

        /// <summary>
        /// Set the flag that ADMS should track file status
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetTrackFileStatus(bool trackStatus)
        {
            m_fileService.SetTrackFileStatus(trackStatus);
        }

        /// <summary>
        /// Get the file filter XML
        /// </summary>
        /// <returns>the filter xml as string</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public string GetFilterConfigXml()
        {
            return m_propertyService.GetFilterConfigXml();
        }

        /// <summary>
        /// Given file iteration ids delete those file versions.
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus[] DeleteFileVersions(long[] fileIds)
        {
            // This purges by iteration ids, so exact versions are named instead of being selected
            // by count and age.
            ArrayList resList = m_fileService.PurgeFilesByIterationIds(fileIds);
            return global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus.ToArray(resList);
        }

        /// <summary>
        /// Given file iteration ids delete those file versions unconditonally
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus[] DeleteFileVersionsUnconditional(long[] fileIds)
        {
            // This is the unconditional purge by iteration ids.
            ArrayList resList = m_fileService.PurgeFilesByIterationIdsUnconditional(fileIds);
            return global::Connectivity.Web.Services.Objects.v18.FileDeleteStatus.ToArray(resList);
        }

        /// <summary>
        /// Set the file status of the queried file
        /// </summary>
        /// <param name="fileMasterId">file master id of the queried file</param>
        /// <param name="fileStatus">file status to revert the queried file</param>
        /// <returns>the file updated</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.File SetFileStatusByMasterId(long fileMasterId, global::Connectivity.Web.Services.Objects.v18.FileStatus fileStatus)
        {
            Connectivity.Document.Objects.File file = m_fileService.SetFileStatusByMasterId(fileMasterId, fileStatus);
            return new global::Connectivity.Web.Services.Objects.v18.File(file);
        }

        /// <summary>
        /// Set the file status of queried files
        /// </summary>
        /// <param name="fileMasterIds">file master ids of the queried files</param>
        /// <param name="fileStatus">file status to revert the queried files</param>
        /// <returns>the files updated</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File[] SetFileStatusByMasterIds(long[] fileMasterIds, global::Connectivity.Web.Services.Objects.v18.FileStatus fileStatus)
        {
            ArrayList files = m_fileService.SetFileStatusByMasterIds(fileMasterIds, fileStatus);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }

        /// <summary>
        /// Get the restrictions on file status
        /// </summary>
        /// <param name="fileMasterIds">file master ids of the queried files</param>
        /// <param name="fileStatus">file status to revert the queried files</param>
        /// <returns>the restrictions</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.DocumentRestrictionArray[] GetFileStatusSetRestrictionsByMasterIds(long[] fileMasterIds, global::Connectivity.Web.Services.Objects.v18.FileStatus fileStatus)
        {
            ArrayList resList = m_fileService.GetSetFileStatusByMasterIdsRestrictions(fileMasterIds, fileStatus);
            global::Connectivity.Web.Services.Objects.v18.DocumentRestrictionArray[] restrictions;
            global::Connectivity.Web.Services.Objects.v18.DocumentRestrictionArray.SetArray(out restrictions, resList);
            return restrictions;
        }

        /// <summary>
        /// Given file iteration ids get the restrictions on deleting those file versions.
        /// </summary>
        /// <param name="fileIds">file iteration ids</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileDeleteRestrictionEx[] GetFileVersionDeleteRestrictionsByFileIds(long[] fileIds)
        {
            // These are restrictions for purging specific iterations. The call pairs with
            // DeleteFileVersions.
            ArrayList resList = m_fileService.GetFilePurgeRestrictionsByIterationIds(fileIds);
            return global::Connectivity.Web.Services.Objects.v18.FileDeleteRestrictionEx.ToArray(resList);
        }

        /// <summary>
        /// Add a new file naming scheme for a given file naming schemes
        /// </summary>
        /// <param name="scheme">the scheme to add</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileNamingScheme AddFileNamingScheme(global::Connectivity.Web.Services.Objects.v18.FileNamingScheme scheme)
        {
            // A null scheme is rejected with InvalidScheme before any field is read.
            if (scheme == null) { throw new DocumentException(DocServiceErrCodes.InvalidScheme); }

            // Every field, including the caller's Id and IsDefault, is copied into a new server
            // scheme. What is returned is the scheme the file service hands back, not the input.
            Connectivity.Document.Objects.FileNamingScheme namingScheme = m_fileService.AddFileNamingScheme(new Connectivity.Document.Objects.FileNamingScheme(scheme.Id, scheme.Name, scheme.Description, scheme.Prefix,scheme.Suffix, scheme.StartNumber, scheme.FieldLength, scheme.IsDefault));
            return new global::Connectivity.Web.Services.Objects.v18.FileNamingScheme(namingScheme);
        }

        /// <summary>
        /// Update a scheme
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void UpdateFileNamingScheme(global::Connectivity.Web.Services.Objects.v18.FileNamingScheme scheme)
        {
            // A null scheme is rejected with InvalidScheme. The fields are copied in the same
            // order as in AddFileNamingScheme.
            if (scheme == null) { throw new DocumentException(DocServiceErrCodes.InvalidScheme); }
            m_fileService.UpdateFileNamingScheme(new Connectivity.Document.Objects.FileNamingScheme(scheme.Id, scheme.Name, scheme.Description, scheme.Prefix, scheme.Suffix, scheme.StartNumber, scheme.FieldLength, scheme.IsDefault));
        }

        /// <summary>
        /// Delete scheme
        /// </summary>
        /// <param name="schemeId">scheme id to delete</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteFileNamingScheme(long schemeId)
        {
            m_fileService.DeleteFileNamingScheme(schemeId);
        }

        /// <summary>
        /// Set default scheme
        /// </summary>
        /// <param name="schemeId">scheme id to make default</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetDefaultFileNamingScheme(long schemeId)
        {
            m_fileService.SetDefaultFileNamingScheme(schemeId);
        }

        /// <summary>
        /// Get all schemes
        /// </summary>
        /// <returns>Array of file naming schemes</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileNamingScheme[] GetAllFileNamingSchemes()
        {
            ArrayList allSchemes = m_fileService.GetFileNamingSchemes();
            return global::Connectivity.Web.Services.Objects.v18.FileNamingScheme.ToArray(allSchemes);
        }

        /// <summary>
        /// Reserves unique descriptions from specified file naming scheme
        /// </summary>
        /// <param name="fileNamingSchemeId">scheme id</param>
        /// <param name="size">numbers of descrition to be reserved</param>
        /// <returns>Array of file naming descriptions</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.FileNamingDescription[] ReserveFileNamingDescriptions(long fileNamingSchemeId, int size)
        {
            return global::Connectivity.Web.Services.Objects.v18.FileNamingDescription.ToArray(m_fileService.ReserveFileNamingDescriptions(fileNamingSchemeId, size));
        }


        /// <summary>
        /// Roll back file naming description
        /// Usage pattern is : reserve descriptions from scheme and create files with such naming description. 
        /// If any file creation fails, use this API to roll back file naming descriptions.
        /// IMPORTTANT : don't roll back files that are already created with reserved naming descriptions
        /// </summary>
        /// <param name="descriptions">file naming descriptions</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void RollbackFileNamingDescriptions(global::Connectivity.Web.Services.Objects.v18.FileNamingDescription[] descriptions)
        {
            // A null or empty array is rejected with the InvalidScheme code, the same code used
            // for bad naming schemes. Clients cannot tell these cases apart by code.
            if (descriptions == null || descriptions.Length == 0)
            {
                throw new DocumentException(DocServiceErrCodes.InvalidScheme);
            }
            // Every element is checked before the file service is called. One null element rejects
            // the whole batch, and none of the descriptions are rolled back.
            foreach (global::Connectivity.Web.Services.Objects.v18.FileNamingDescription description in descriptions)
            {
                if (description == null)
                {
                    throw new DocumentException(DocServiceErrCodes.InvalidScheme);
                }
            }
            // The descriptions are converted to server objects only after the whole array has
            // passed the null checks above.
            m_fileService.RollbackFileNamingDescriptions(global::Connectivity.Web.Services.Objects.v18.FileNamingDescription.FromArray(descriptions));
        }

        /// <summary>
        /// Add a design visualization attachment to a file master
        /// </summary>
        /// <param name="fileId">fileId</param>
        /// <param name="attachment">design visualization attachment</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void AddDesignVisualizationFileAttachment(long fileId, global::Connectivity.Web.Services.Objects.v18.FileAssociationParam attachment)
        {
            // attachment must be non-null, because its fields are read directly. The last
            // constructor argument is always an empty string from this operation.
            Connectivity.Document.Objects.FileAssociationParam a = new Connectivity.Document.Objects.FileAssociationParam(attachment.m_childFileId, attachment.m_type, attachment.m_source, attachment.m_refId, attachment.m_expectedVaultPath, string.Empty);
            m_fileService.AddDesignVisualizationFileAttachment(fileId, a);
        }

        /// <summary>
        /// Set the design visualization status of the file iteration
        /// </summary>
        /// <param name="fileId">fileId</param>
        /// <param name="status">design visualization attachment status</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetDesignVisualizationAttachmentStatusById(long fileId, global::Connectivity.Web.Services.Objects.v18.DesignVisualizationAttachmentStatus status)
        {
            // The v18 status converts to the server status type by number.
            Connectivity.Document.Objects.DesignVisualizationAttachmentStatus svcStatus = (Connectivity.Document.Objects.DesignVisualizationAttachmentStatus)status;
            m_fileService.SetDesignVisualizationAttachmentStatusById(fileId, svcStatus);
        }

        /// <summary>
        /// Gets an array of design visualization attachments by a given fileMasterId
        /// </summary>
        /// <param name="fileMasterIds">File master id</param>
        /// <returns>Array of file associations</returns>

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] GetDesignVisualizationAttachmentsByFileMasterIds(long[] fileMasterIds)
        {
            ArrayList fileAssociationArrayArray = m_fileService.GetDesignVisualizationAttachmentsByFileMasterIds(fileMasterIds);

            // There is one FileAssociationArray per entry the file service returns. Each entry
            // must be an ArrayList.
            global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[] fileAssociationArray = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray[fileAssociationArrayArray.Count];
            for (int i = 0; i < fileAssociationArrayArray.Count; i++)
            {
                ArrayList fileAssociationArrayList = (ArrayList)fileAssociationArrayArray[i];
                global::Connectivity.Web.Services.Objects.v18.FileAssociation[] wsFileAssociation;
                global::Connectivity.Web.Services.Objects.v18.FileAssociation.SetArray(out wsFileAssociation, fileAssociationArrayList);
                fileAssociationArray[i] = new global::Connectivity.Web.Services.Objects.v18.FileAssociationArray(wsFileAssociation);
            }

            return fileAssociationArray;

        }

        /// <summary>
        /// Generate a new file number based on pattern defined in the numbering scheme.
        /// The scheme creation will have a initial series of patterns that will eventually compose the name.
        /// Each potential pattern will uniquely contribute to the final name of the file.
        /// When we examine we are starting at the given scheme and traversing its schchme architecture(patterns) and calling a generator pattern that will 
        /// construct the schchme.
        /// Pattern #1 through #n = scheme.pattern[i].contribField(userinput...)
        /// Scheme will be defined with an array of field numbering scheme.
        /// Each field numbernig scheme will define what the field is composed.  This can include a text string and a scheme section
        /// </summary>
        /// <param name="numberingSchemeId">numbering scheme id</param>
        /// <param name="fieldInputs">An array of input string that will specified required inputs to the pattern</param>
        /// <returns>an adms unique number for this scheme</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public string GenerateFileNumber(long numberingSchemeId, string[] fieldInputs)
        {
            // A null fieldInputs is allowed and passed on unchanged. Only a non-null empty array
            // is rejected. For example, null goes to the generator, and new string[0] throws
            // InvalidInput.
            if (fieldInputs != null && fieldInputs.Length == 0)
            {
                throw new CoreException(CoreErrCodes.InvalidInput);
            }
            return m_fileService.GenerateADMSNumber(numberingSchemeId, fieldInputs);
        }

        /// <summary>
        /// Generate new file numbers based on pattern defined in the numbering scheme.
        /// </summary>
        /// <param name="numberingSchemeIds">array of numbering scheme ids</param>
        /// <param name="fieldInputs">An 2D array of input strings</param>
        /// <returns>an adms unique numbers for this scheme</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public string[] GenerateFileNumbers(long[] numberingSchemeIds, global::Connectivity.Web.Services.Objects.v17.StringArray[] fieldInputs)
        {
            // A null fieldInputs is checked first and goes straight to the file service, so it
            // never reaches the length check below.
            if (fieldInputs == null)
            {
                return m_fileService.GenerateADMSNumbers(numberingSchemeIds, null);
            }

            // An empty outer array is rejected, even though a null one is accepted above.
            if (fieldInputs.Length == 0)
            {
                throw new CoreException(CoreErrCodes.InvalidInput);
            }

            // This is a jagged array with one row per input. For example, 3 StringArray inputs
            // give 3 rows, each taking that input's Items.
            string[][] i = new string[fieldInputs.Length][];

            // A null row throws ArrayContainsNull, and no numbers are generated for any scheme. A
            // row whose Items is null is passed on as a null inner array. The row count is not
            // compared with numberingSchemeIds here.
            for( int x = 0 ; x < fieldInputs.Length ; ++x )
            {
                global::Connectivity.Web.Services.Objects.v17.StringArray s = fieldInputs[x];
                if (s == null)
                    throw new CoreException(CoreErrCodes.ArrayContainsNull);
                i[x] = s.Items;
            }

            return m_fileService.GenerateADMSNumbers(numberingSchemeIds, i);
        }

        /// <summary>
        /// Creates a new file numbering scheme defined by the given fields and a unique naming convention.
        /// </summary>
        /// <param name="name">unique name for given naming scheme.  Names must be unique within a vault scope</param>
        /// <param name="fields">list of numbering schemes fields</param>
        /// <param name="toUpperCase">convert the text fields produced to uppere case</param>
        /// <returns>the scheme</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription AddNumberingScheme(string name, global::Connectivity.Web.Services.Objects.v16.NumberingSchemeField[] fields, bool toUpperCase)
        {
            // The name must be non-null and non-empty, but only its length is tested. A name of
            // one blank space (length 1) passes this check. fields must hold at least one element.
            if (name == null || name.Length == 0 || fields == null || fields.Length == 0)
            {
                throw new CoreException(CoreErrCodes.InvalidInput);
            }
            Connectivity.Core.Objects.NumberingSchemeField[] sFields = new Connectivity.Core.Objects.NumberingSchemeField[fields.Length];
            for (int x = 0; x < fields.Length; ++x)
            {
                // Each field element must be non-null, because Convert is called on it directly.
                // Field order is kept: sFields[x] comes from fields[x].
                sFields[x] = fields[x].Convert();
            }
            return new global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription(m_fileService.AddNumberingScheme(name, sFields, toUpperCase));
        }

        /// <summary>
        /// Updates existing file numbering scheme defined by the given schemeId and fields and a unique naming convention.
        /// </summary>
        /// <param name="schemeId">scheme id</param>
        /// <param name="name">unique name for given naming scheme.  Names must be unique within a vault scope</param>
        /// <param name="fields">list of numbering schemes fields</param>
        /// <param name="toUpperCase">convert the text fields produced to uppere case</param>
        /// <returns>the scheme</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription UpdateNumberingScheme(long schemeId, string name, global::Connectivity.Web.Services.Objects.v16.NumberingSchemeField[] fields, bool toUpperCase)
        {
            // These are the same input rules as AddNumberingScheme. schemeId itself is not checked
            // here.
            if (name == null || name.Length == 0 || fields == null || fields.Length == 0)
            {
                throw new CoreException(CoreErrCodes.InvalidInput);
            }
            Connectivity.Core.Objects.NumberingSchemeField[] sFields = new Connectivity.Core.Objects.NumberingSchemeField[fields.Length];
            for (int x = 0; x < fields.Length; ++x)
            {
                // Field order is kept, so the updated scheme's fields are in the order the caller
                // sent them.
                sFields[x] = fields[x].Convert();
            }
            return new global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription(m_fileService.UpdateNumberingScheme(schemeId, name, sFields, toUpperCase));
        }

        /// <summary>
        /// Deletes a file numbering scheme defined by the given id
        /// The deletion process will examine each file in the vault that may reference the schemme and mark it if it is allowed to be deleted.
        /// A file may not be removed from the schment while it is the latest version of a file.  All older versions can be ignored.
        /// If there are children schemes they will be tested in the same manner.  If at any point during the traversal a file does not pass the delete test
        /// the scheme and its decendents will not be deleted.  This is equivalent to a referential integrity constraint in a sql database.
        /// </summary>
        /// <param name="numberingSchemeId">numbering scheme id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteNumberingScheme(long numberingSchemeId)
        {
            m_fileService.DeleteNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Deletes a file numbering scheme defined by the given id unconditionally.
        /// </summary>
        /// <param name="numberingSchemeId">numbering scheme id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteNumberingSchemeUnconditional(long numberingSchemeId)
        {
            m_fileService.DeleteNumberingSchemeUnconditional(numberingSchemeId);
        }

        /// <summary>
        /// Activate file numbering schemes defined by the given ids
        /// </summary>
        /// <param name="numberingSchemeIds">numbering scheme ids</param>
        /// <returns>the data for the schemes in description objects</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] ActivateNumberingSchemes(long[] numberingSchemeIds)
        {
            // A null or empty id array is rejected before the file service is called.
            if (numberingSchemeIds == null || numberingSchemeIds.Length == 0)
            {
                throw new CoreException(CoreErrCodes.InvalidInput);
            }
            Connectivity.Core.Objects.NumberingSchemeDescription[] descrp = m_fileService.ActivateNumberingSchemes(numberingSchemeIds);

            return global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(descrp);
        }

        /// <summary>
        /// Deactivates a file numbering scheme defined by a given id. A deactiviated naming scheme will not able to 
        /// generate numbers but can still be used to octivate again
        /// </summary>
        /// <param name="numberingSchemeIds">numberging scheme ids</param>
        /// <returns>the data for the scheme in a description object</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] DeactivateNumberingSchemes(long[] numberingSchemeIds)
        {
            // A null or empty id array is rejected before the file service is called, the same as
            // for activation.
            if (numberingSchemeIds == null || numberingSchemeIds.Length == 0)
            {
                throw new CoreException(CoreErrCodes.InvalidInput);
            }
            Connectivity.Core.Objects.NumberingSchemeDescription[] descrp = m_fileService.DeactivateNumberingSchemes(numberingSchemeIds);
            return global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(descrp);
        }

        /// <summary>
        /// Given a file numbering scheme id make it the default
        /// </summary>
        /// <param name="numberingSchemeId">numbering scheme id</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetDefaultNumberingScheme(long numberingSchemeId)
        {
            m_fileService.SetDefaultNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Gets an array of numbering schemes that are active and for the given numbering scheme type.  
        /// If the numbering scheme type is unknown all current active namingscheems are returned.
        /// </summary>
        /// <param name="nst">the numbering scheme type of the queried naming schemes</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] GetNumberingSchemesByType(Connectivity.Core.Objects.NumSchmType nst)
        {
             // The parameter is the core NumSchmType itself, so the wire shape of this argument is
             // the core enum, not a v18 type.
             Connectivity.Core.Objects.NumberingSchemeDescription[] numSchemes = m_fileService.GetNumberingSchemesByType(nst);
             return global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(numSchemes);
        }

        /// <summary>
        /// Given file ids return the content source id associated with each file.
        /// </summary>
        /// <param name="fileIds">file ids to resolve</param>
        /// <returns>ADMS id's or -1 if not resolved, empty is an error.</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public long[] GetContentSourceIdsByFileIds(long[] fileIds)
        {
            // A null input returns null without calling the property service.
            if (fileIds == null)
            {
                return null;
            }

            ArrayList resultIds = m_propertyService.GetContentSourceIdByFileId(fileIds);
            // A null result is passed through as null rather than as an empty array.
            if (resultIds == null) { return null; }
            long[] resultIdArray = new long[resultIds.Count];
            for (int resultIndex = 0; resultIndex < resultIds.Count; resultIndex++)
            {
                // This is an unboxing cast, so each id must be a boxed long. Unresolved entries
                // keep whatever value the property service put there.
                resultIdArray[resultIndex] = (long)resultIds[resultIndex];
            }

            return resultIdArray;
        }

        /// <summary>
        /// Updates the file properties of the given files(by master ids). If the file is checked out the property will be
        /// updated. Otherwise, the file will be checked out, property updated and checked in with a comment as "system operation". Sending unsorted masterids when operating on multiple files will result in failure to get a lock on the folders for the files in the latest folder resolution stage.
        /// </summary>
        /// <param name="masterIds">file master ids</param>
        /// <param name="propDefIds">property definition ids to be updated</param>
        /// <param name="values">property values that corresponds to the propdefids. the value should match the type of the matching property definition</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void UpdateFileProperties(long[] masterIds, long[] propDefIds, object[] values)
        {
            // The property values travel as object[]. Each value must match its definition's type
            // by position: values[i] belongs to propDefIds[i].
            m_propertyService.UpdateFilePropertiesOnCheckedOutVersions(masterIds, propDefIds, values);
        }

        /// <summary>
        /// Updates the file property definitions of the given files(by master ids). If the file is checked out the property will be
        /// updated. Otherwise, the file will be checked out, property definition updated and checked in with a comment.
        /// </summary>
        /// <param name="masterIds">file master ids</param>
        /// <param name="addedPropDefIds">property definition ids to be added to the property set of each file of the masterIds</param>
        /// <param name="removedPropDefIds">property definition ids to be removed from the property set of each file of the masterIds</param>
        /// <param name="comment">comment for the checkin</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.File[] UpdateFilePropertyDefinitions(long[] masterIds, long[] addedPropDefIds, long[] removedPropDefIds, string comment)
        {
            // The files returned are the versions produced by the property definition update.
            // Files are converted with SetArray like the other file results.
            ArrayList files = m_propertyService.UpdateFilePropertyDefinitions(masterIds, addedPropDefIds, removedPropDefIds, comment);
            global::Connectivity.Web.Services.Objects.v18.File[] wsfiles;
            global::Connectivity.Web.Services.Objects.v18.File.SetArray(out wsfiles, files);
            return wsfiles;
        }


        /// <summary>
        /// Gets the flag indicating whether warning for user generated design visualization is to be turned off.
        /// </summary>
        /// <returns>flag indicating whether warning for user generated design visualization is to be turned off.</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public bool GetTurnOffWarningForUserGeneratedDesignVisualization()
        {
            return m_fileService.GetTurnOffWarningForUserGeneratedDesignVisualization();
        }

        /// <summary>
        /// Sets the flag indicating whether warning for user generated design visualization is to be turned off.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void SetTurnOffWarningForUserGeneratedDesignVisualization(bool enabled)
        {
            m_fileService.SetTurnOffWarningForUserGeneratedDesignVisualization(enabled);
        }

        /// <summary>
        /// Given two entities and some meta data, maintain a new link.
        /// </summary>
        /// <param name="parentId">parent of the link</param>
        /// <param name="toEntityClassId">entity class id of the target</param>
        /// <param name="toEntityId">id of the target entity</param>
        /// <param name="meta">meta data of the link</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Link AddLink(long parentId, string toEntityClassId, long toEntityId, string meta)
        {
            // The new link returned by the link service is wrapped in a web Link.
            return new global::Connectivity.Web.Services.Objects.v18.Link(m_linkService.AddLink(parentId, toEntityClassId, toEntityId, meta));
        }

        /// <summary>
        /// Delete links by their ids
        /// </summary>
        /// <param name="linkIds">ids of the links to delete</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteLinks(long[]linkIds)
        {
            m_linkService.DeleteLinks(linkIds);
        }

        /// <summary>
        /// Move a link from one parent to a new parent
        /// </summary>
        /// <param name="linkId">id of link to move</param>
        /// <param name="srcParentId">id of the current parent</param>
        /// <param name="dstParentId">id of the new parent</param>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Link MoveLink(long linkId, long srcParentId, long dstParentId)
        {
            // The moved link returned by the link service is wrapped in a web Link.
            return new global::Connectivity.Web.Services.Objects.v18.Link(m_linkService.MoveLink(linkId, srcParentId, dstParentId));
        }

        /// <summary>
        /// Given parent ids return all the links under those parents.
        /// </summary>
        /// <param name="parentIds">an array of parent ids to search</param>
        /// <param name="targetEntityClassIds">entity class ids of the targets</param>
        /// <returns>a array of links</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Link[] GetLinksByParentIds(long[] parentIds, string[]targetEntityClassIds)
        {
            return global::Connectivity.Web.Services.Objects.v18.Link.FromServiceArray(m_linkService.GetLinksByParentIds(parentIds, targetEntityClassIds));
        }

        /// <summary>
        /// Given link ids return the links.
        /// </summary>
        /// <param name="linkIds">an array of link ids</param>
        /// <returns>a array of links</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Link[] GetLinksByIds(long[] linkIds)
        {
            return global::Connectivity.Web.Services.Objects.v18.Link.FromServiceArray(m_linkService.GetLinksByIds(linkIds));
        }

        /// <summary>
        /// Given a target entity Id such as a file iteration, return the list of links that have this file iteration in the "to" entity
        /// </summary>
        /// <param name="targetEntityIds">target entity ids</param>
        /// <returns>a array of links with this file id in the "to" entity</returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public global::Connectivity.Web.Services.Objects.v18.Link[] GetLinksByTargetEntityIds(long[] targetEntityIds)
        {
            return global::Connectivity.Web.Services.Objects.v18.Link.FromServiceArray(m_linkService.GetLinksByTargetEntityIds(targetEntityIds));
        }

        /// <summary>
        /// Find links in the vault database matching the conditions
        /// </summary>
        /// <param name="conditions">search conditions</param>
        /// <param name="sortConditions">condition for sorting the result</param>
        /// <param name="parentEntityClassIds">Entity class Ids for the parents objects we are searching, this can be an empty list</param>
        /// <param name="parentIds">A list of objects to search</param>
        /// <param name="recurseFolders">Recurse nested objects if is true</param>
        /// <param name="targetEntityClassIds">Entity class Ids for the target objects we are searching, this can be an empty list</param>
        /// <param name="bookmark">a bookmark to return more results after the inital set returned is exhausted</param>
        /// <param name="searchstatus">status about the query</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public global::Connectivity.Web.Services.Objects.v18.Link[] FindLinksBySearchConditions(global::Connectivity.Web.Services.Objects.v17.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v18.SortCondition[] sortConditions, string[] parentEntityClassIds, long[] parentIds, bool recurseFolders,string[] targetEntityClassIds, ref string bookmark, out global::Connectivity.Web.Services.Objects.v17.SearchStatus searchstatus)
        {
            Connectivity.Core.Objects.SearchCondition[] scs = global::Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray(conditions);
            Connectivity.Core.Objects.SortCondition[] sts = global::Connectivity.Web.Services.Objects.v18.SortCondition.FromArray(sortConditions);

            Connectivity.Core.Objects.SearchStatus ss;
            // The entity class id lists may be empty, according to the parameter docs. The
            // bookmark is updated through ref in the same way as the file and folder searches.
            ArrayList data = m_propertyService.FindLinksBySearchConditions(scs, sts, parentEntityClassIds, parentIds, recurseFolders, targetEntityClassIds, ref bookmark, out ss);

            searchstatus = new global::Connectivity.Web.Services.Objects.v17.SearchStatus(ss);
            // Links go through FromServiceArray, not SetArray, unlike the file and folder
            // searches.
            return  global::Connectivity.Web.Services.Objects.v18.Link.FromServiceArray(data);
        }

        /// <summary>
        /// Given link ids get the additional meta data used to maintain the link
        /// </summary>
        /// <param name="linkIds">An array linkIds</param>
        /// <returns>the meta data</returns>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public string[] GetMetaOnLinks(long[] linkIds)
        {
            // The web name GetMetaOnLinks maps to GetDataOnLinks on the link service. The strings
            // are returned as the link service gives them.
            return m_linkService.GetDataOnLinks(linkIds);
        }    
    }
}
