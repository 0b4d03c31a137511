using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Util;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Document.Util;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Proxies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using VS = Connectivity.Web.Services.Objects.v17;

#pragma warning disable 1591

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// Exposes vault folder, file, label, setting and link operations as SOAP operations. Each
    /// operation converts wire objects from the VS namespace into server objects, delegates to a
    /// shared service, and converts the result back. Every operation reads the security header, and
    /// the download operations also read the compression header.
    /// </summary>
    [ServiceContract(Namespace = DocumentService.UriUID, Name = "DocumentService")]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = DocumentService.UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DocumentService
    {
        #region WSDL URL

        protected const string m_ServiceName = "Document";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        public const string UriUID = "http://AutodeskDM/Services/Document/11/15/2011/";
        #endregion

        #region Service Instances

        /// <summary>
        /// These service objects are static and shared by every request on every instance of this
        /// class, so they must be usable from concurrent calls.
        /// </summary>
        protected static FolderService m_folderService = new FolderService();   // the underlying folder service object
        protected static FileService m_fileService = new FileService();         // the underlying file service object
        protected static LabelService m_labelService = new LabelService();       // the underlying label service object
        protected static Connectivity.Document.Services.PropertyService m_propertyService = new Connectivity.Document.Services.PropertyService(); // the underlying property service object
        protected static LinkService m_linkService = new LinkService();         // the underlying link service object

        //share the service instance over all services
        protected static Connectivity.Core.Services.PropertyService m_propertyServiceCore = new Connectivity.Core.Services.PropertyService();

        #endregion

        #region Compression

        public VS.Compression UseCompression
        {
            get
            {
                // If the client sends no compression header, the property reports Uninitialized.
                var header = Extension.GetHeader<CompressionHeader>(CompressionHeaderName);
                return header != null ? header.Supported : VS.Compression.Uninitialized;
            }
        }

        /// <summary>
        /// Soap Header for compression support
        /// </summary>
        public const string CompressionHeaderName = "CompressionHeader";

        /// <summary>
        /// Soap Header for compression support
        /// </summary>
        [DataContract(Namespace = UriUID)]
        public class CompressionHeader
        {
            /// <summary>
            /// Supported Compression
            /// </summary>
            [DataMember(Order = 0)]
            public VS.Compression Supported { get; set; }
        }

        #endregion CompressionHeader

        #region File Services

        #region Folders

        /// <summary>
        /// Get the root folder of the vault.
        /// </summary>
        /// <remarks>
        /// The root folder will be the first folder found after $ which is the root file system.
        /// </remarks>
        /// <returns>The Vault root (i.e. "$/") </returns>

        [OperationContract(Action = UriUID + "GetFolderRoot")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder GetFolderRoot()
        {
            Folder val = m_folderService.GetFolderRoot();
            // The server folder is wrapped in its wire form. The documentation above says that a
            // path that is not found gives an id of -1 rather than null.
            return new VS.Folder(val);
        }

        /// <summary>
        /// Get a Vault folder by fully qualifying its path. If the folder is not found the folder id --1 is returned.
        /// </summary>
        /// <param name="path">Vault path to folder to retrieve.</param>
        /// <example>
        /// Set folder = docSvc.GetFolderByPath("$/Folder1/Folder2")
        /// </example>
        [OperationContract(Action = UriUID + "GetFolderByPath")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder GetFolderByPath(string path)
        {
            Folder val = m_folderService.GetFolderByPath(path);
            return new VS.Folder(val);
        }

        /// <summary>
        /// Get Vault folders by fully qualifying each path. If a folder is not found, its folder id is --1.
        /// </summary>
        /// <param name="paths">Vault path to folder to retrieve.</param>
        /// <example>
        /// arrFolder = docSvc.GetFoldersByPaths(Array("$/Folder1/Folder2", "$/Designs/2011"))
        /// </example>
        [OperationContract(Action = UriUID + "GetFoldersByPaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder[] GetFoldersByPaths(string[] paths)
        {
            ArrayList val = m_folderService.GetFoldersByPaths(paths);
            VS.Folder[] retVal;
            // SetArray fills the out array from the ArrayList. Entries for ids or paths that are
            // not found follow each operation's own convention, as documented above.
            VS.Folder.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Get Vault folders by fully qualifying each path. If no match is found, array item will be null.
        /// </summary>
        /// <param name="paths">Vault paths to folder to retrieve.</param>
        /// <example>
        /// arrFolder = docSvc.FindFoldersByPaths(Array("$/Folder1/Folder2", "$/Designs/2011"))
        /// </example>
        [OperationContract(Action = UriUID + "FindFoldersByPaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder[] FindFoldersByPaths(string[] paths)
        {
            ArrayList val = m_folderService.FindFoldersByPaths(paths);
            VS.Folder[] retVal;
            VS.Folder.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Search for folders by providing one or more SearchCondition objects.
        /// </summary>
        /// <param name="conditions">Contains a list of SearchCondition objects.</param>
        /// <param name="sortConditions">Contains a list of SortCondition objects.</param>
        /// <param name="folderIds">array of Folder ids to define the search scope; if Nothing, search scope is entire vault</param>
        /// <param name="recurseFolders">Recursive the tree</param>
        /// <param name="bookmark">(IO) Set to Nothing to start a new search. If more search results are available, then this parameter is set with a new value. </param>
        /// <param name="searchstatus">(Out) Contains the number of content source matches and the LIMIT.</param>
        /// <returns>Array of folders matching search or empty.</returns>
        /// <example>
        /// Dim arrFolders = docSvc.FindFoldersBySearchConditions(scs, Nothing, True, istrBookmark, istatAllDocs)
        /// </example>
        [OperationContract(Action = UriUID + "FindFoldersBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder[] FindFoldersBySearchConditions(VS.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions,
            long[] folderIds, bool recurseFolders, ref string bookmark, out VS.SearchStatus searchstatus)
        {
            SearchCondition[] cnds = VS.SearchCondition.FromArray(conditions);
            SortCondition[] sCnds = global::Connectivity.Web.Services.Objects.v16.SortCondition.FromArray(sortConditions);
            SearchStatus sStatus;
            // The bookmark is passed by reference, so the service advances it for the next page of
            // results. The caller sends it back unchanged to continue the search.
            ArrayList folders = m_propertyService.FindFoldersBySearchConditions(cnds, sCnds, folderIds, recurseFolders, ref bookmark, out sStatus);
            searchstatus = new VS.SearchStatus(sStatus);

            VS.Folder[] retVal;
            VS.Folder.SetArray(out retVal, folders);
            return retVal;
        }

        /// <summary>
        /// Get a folder by its internal id.
        /// </summary>
        /// <param name="folderId">id of folder to retrieve</param>
        /// <returns> Folder with the id provided</returns>
        [OperationContract(Action = UriUID + "GetFolderById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder GetFolderById(long folderId)
        {
            Folder val = m_folderService.GetFolderById(folderId);
            return new VS.Folder(val);
        }

        /// <summary>
        /// Get Vault folders by their Ids.
        /// </summary>
        /// <param name="folderIds">Folder IDs to retrieve.</param>
        [OperationContract(Action = UriUID + "GetFoldersByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder[] GetFoldersByIds(long[] folderIds)
        {
            ArrayList val = m_folderService.GetFoldersByIds(folderIds);
            VS.Folder[] retVal;
            VS.Folder.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Get Vault folders by their Ids.  If a Folder Id does not exist, a Nothing value will be returned for it within the array.
        /// </summary>
        /// <param name="folderIds">Folder IDs to retrieve.</param>
        [OperationContract(Action = UriUID + "FindFoldersByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder[] FindFoldersByIds(long[] folderIds)
        {
            ArrayList val = m_folderService.FindFoldersByIds(folderIds);
            VS.Folder[] retVal;
            VS.Folder.SetArray(out retVal, val);
            return retVal;
        }


        /// <summary>
        /// Get all the sub folders within the parent id provided.
        /// </summary>
        /// <param name="parentFolderId">id of the parent folder</param>
        /// <param name="recurse">do you want to recursive to get subfolders</param>
        /// <returns> returns all the folders within the parent and sub folder if recursive flag is true</returns>
        [OperationContract(Action = UriUID + "GetFoldersByParentId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder[] GetFoldersByParentId(long parentFolderId, bool recurse)
        {
            ArrayList val = m_folderService.GetFoldersByParentId(parentFolderId, recurse);
            VS.Folder[] retVal;
            VS.Folder.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Get all the sub folders within the parent ids provided.
        /// </summary>
        /// <param name="parentFolderIds">ids of the parent folders</param>
        /// <param name="recurse">do you want to recursive to get subfolders</param>
        /// <returns> returns a FolderArray arrays that contain all the folders within the parent and sub folder if recursive flag is true</returns>
        [OperationContract(Action = UriUID + "GetFoldersByParentIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FolderArray[] GetFoldersByParentIds(long[] parentFolderIds, bool recurse)
        {
            ArrayList val = m_folderService.GetFoldersByParentIds(parentFolderIds, recurse);
            VS.FolderArray[] retVal;
            VS.FolderArray.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Get the folders given a File's master id.  A file normally resides in a single folder,
        /// but can also live in mutliple library folders.  This method retrieves all folders in
        /// which a file lives.
        /// </summary>
        /// <param name="fileMasterId">id for the file's master id to find the folders</param>
        /// <returns> returns the folders a file resides in; includes library folders</returns>
        [OperationContract(Action = UriUID + "GetFoldersByFileMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder[] GetFoldersByFileMasterId(long fileMasterId)
        {
            ArrayList folders = m_folderService.GetFoldersByFileMasterId(fileMasterId);
            VS.Folder[] retVal;
            VS.Folder.SetArray(out retVal, folders);
            return retVal;
        }

        /// <summary>
        /// Get the folders given the master ids for File objects.  A file normally resides in a single folder,
        /// but can also live in mutliple library folders.  This method retrieves all folders in
        /// which the various files reside.
        /// </summary>
        /// <param name="fileMasterIds">ids for the file's master ids to find the folders</param>
        /// <returns> returns the folders that contain the files; includes library folders</returns>
        [OperationContract(Action = UriUID + "GetFoldersByFileMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FolderArray[] GetFoldersByFileMasterIds(long[] fileMasterIds)
        {
            ArrayList val = m_folderService.GetFoldersByFileMasterIds(fileMasterIds);
            VS.FolderArray[] retVal;
            VS.FolderArray.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Add a new folder under the specified parent folder.
        /// </summary>
        /// <param name="name">Name of the new folder.</param>
        /// <param name="parentId">Parent folder id.</param>
        /// <param name="isLibrary">True to make the new folder a library; otherwise, False.</param>
        /// <returns>A new Autodesk.Connectivity.WebServices.Folder object.</returns>
        ///<example>
        ///    Set folder1 = docSvc.AddFolder("Folder1", 12, False)
        ///</example>
        ///
        [OperationContract(Action = UriUID + "AddFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder AddFolder(string name, long parentId, bool isLibrary)
        {
            Folder val = m_folderService.AddFolder(name, parentId, isLibrary);
            return new VS.Folder(val);
        }

        /// <summary>
        /// Delete a folder and its contents.  Folder's contents are deleted recursively up to
        /// the root folder.  The folder will only be deleted if it meets the following criteria:
        ///
        ///  1) The folder cannot contain any checked out files (including sub-folders).
        ///  2) The citizens and parents of all content in the folder must be in a
        ///     releasable state.
        ///
        /// An exception will be thrown if the above criteria are not met.
        /// </summary>
        /// <param name="folderId">Folder id to delete.</param>
        /// <example>
        /// Set docSvc = GetWebServiceManager()
        /// '
        /// Set folder = docSvc.GetFolderByPath("$/Designs/T1000")
        /// docSvc.DeleteFolderHierarchy(folder.Id)
        ///</example>
        ///
        [OperationContract(Action = UriUID + "DeleteFolderHierarchy")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteFolderHierarchy(long folderId)
        {
            // The restricted delete. DeleteFolderHierarchyUnconditional calls the unconditional
            // variant.
            m_folderService.DeleteFolder(folderId);
        }

        /// <summary>
        /// Delete a folder and its contents.  Folder's contents are deleted recursively up to
        /// the root folder.  The folder will only be deleted if it meets the following criteria:
        ///
        ///  1) The folder cannot contain any checked out files (including sub-folders).
        ///  2) The citizens and parents of all content in the folder must be in a
        ///     releasable state.
        ///
        ///  An exception will be thrown if the above criteria are not met.
        /// </summary>
        /// <param name="folderId">Folder id to delete.</param>
        [OperationContract(Action = UriUID + "DeleteFolderHierarchyUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteFolderHierarchyUnconditional(long folderId)
        {
            m_folderService.DeleteFolderUnconditional(folderId);
        }

        /// <summary>
        /// Determine if a folder can be deleted.  See DeleteFolderHierarchy comments for
        /// details on deletion criteria.  This method returns an array of objects that will
        /// show what objects cannot be deleted and why.
        /// </summary>
        /// <param name="folderId">Parent folder id.</param>
        /// <returns>An array of FolderDeleteRestriction objects which detail why the
        /// folder cannot be deleted.</returns>
        [OperationContract(Action = UriUID + "GetFolderDeleteRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FolderDeleteRestriction[] GetFolderDeleteRestrictionsById(long folderId)
        {
            ArrayList resArr = m_folderService.GetFolderDeleteRestrictionsById(folderId);
            return VS.FolderDeleteRestriction.ToArray(resArr);
        }

        /// <summary>
        /// Determine if a list of folders can be deleted.  See DeleteFolderHierarchy comments for
        /// details on deletion criteria.  This method returns an array of objects that will
        /// show what objects cannot be deleted and why.  If a problem occurs determining
        /// delete restrictions for a folder, the restriction entry for that folder will
        /// have a reason text that will state it could not be determined.
        /// </summary>
        /// <param name="folderIds">Parent folder ids.</param>
        /// <returns>An array of returns an array of FolderDeleteRestrictionArray objects.</returns>
        [OperationContract(Action = UriUID + "GetFolderDeleteRestrictionsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FolderDeleteRestrictionArray[] GetFolderDeleteRestrictionsByIds(long[] folderIds)
        {
            ArrayList resArr = m_folderService.GetFolderDeleteRestrictionsByIds(folderIds);
            VS.FolderDeleteRestrictionArray[] retVal;
            VS.FolderDeleteRestrictionArray.SetArray(out retVal, resArr);
            return retVal;
        }

        /// <summary>
        /// Set the UNC path of a folder.
        /// </summary>
        /// <param name="folderId">Folder Id.</param>
        /// <param name="uncPath">UNC path for folder.</param>
        [OperationContract(Action = UriUID + "UpdateFolderUNCPath")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder UpdateFolderUNCPath(long folderId, string uncPath)
        {
            Folder val = m_folderService.UpdateFolderUNCPath(folderId, uncPath);
            return new VS.Folder(val);
        }

        /// <summary>
        /// Rename a folder.
        /// </summary>
        /// <param name="folderId">Folder Id.</param>
        /// <param name="folderName">New name for folder.</param>'
        [OperationContract(Action = UriUID + "UpdateFolderName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Folder UpdateFolderName(long folderId, string folderName)
        {
            Folder val = m_folderService.UpdateFolderName(folderId, folderName);
            return new VS.Folder(val);
        }

        #endregion Folders

        #region Files

        /// <summary>
        /// Get a file by from its internal id.
        /// </summary>
        /// <param name="fileId">id of file to retrieve</param>
        /// <returns> Connectivity.Web.Services.Objects.v17.File to the copy of the file in the vault or Nothing if the file is not found in the vault.</returns>
        [OperationContract(Action = UriUID + "GetFileById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File GetFileById(long fileId)
        {
            Connectivity.Document.Objects.File val = m_fileService.GetFileById(fileId);
            return new VS.File(val);
        }

        /// <summary>
        /// Get files from their internal ids.
        /// </summary>
        /// <param name="fileIds">Ids of files to retrieve</param>
        /// <returns> Autodesk.Connectivity.WebServices.Objects.File to the copy of the file in the vault</returns>
        [OperationContract(Action = UriUID + "GetFilesByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] GetFilesByIds(long[] fileIds)
        {
            ArrayList val = m_fileService.GetFilesByIds(fileIds);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Return the value of a property of a checked out version of the file. If the file is not
        /// checked out or the file has not changed the property since it was checked out, then the property
        /// for the file and not the value will be returned.
        /// </summary>
        /// <param name="fileMasterIds">Master IDs of the files to get modified properties for.</param>
        /// <returns>Array of modified properties</returns>
        [OperationContract(Action = UriUID + "GetEditedPropertiesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.PropertyInstance[] GetEditedPropertiesByMasterIds(long[] fileMasterIds)
        {
            var properties = m_fileService.GetEditedPropertiesByMasterIds(fileMasterIds);
            VS.PropertyInstance[] retVal;
            VS.PropertyInstance.SetArray(out retVal, properties);
            return retVal;
        }

        /// <summary>
        /// Find the latest iteration of file(s) given its absolute vault path(s).
        /// </summary>
        /// <param name="filePaths">Absolue file path(s)</param>
        /// <returns>The iteration file(s)</returns>
        [OperationContract(Action = UriUID + "FindLatestFilesByPaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.File[] FindLatestFilesByPaths(string[] filePaths)
        {
            ArrayList val = m_fileService.FindLatestFilesByPaths(filePaths);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file iteration(s) by vault file path(s) and checksum(s)
        /// </summary>
        /// <param name="filePaths">Vault file paths</param>
        /// <param name="checksums">File checksums that correspond to the vault file paths</param>
        /// <returns>File iteration object(s) that match the path-checksum combinations.</returns>
        /// <remarks>
        /// The filename parts of the paths are compared with case sensitivity when determining possible matches.
        /// The directory parts of the paths are compared using equality (which accounts for case-insensitive
        /// file systems and other conditions).
        /// If multiple files in the given paths have the parent paths and file names and checksums, then
        /// multiple file objects are returned.
        /// If multiple files in vault path location share the same file name, then all matching files are returned.
        /// </remarks>
        [OperationContract(Action = UriUID + "FindFilesByPathsAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindFilesByPathsAndChecksums(string[] filePaths, int[] checksums)
        {
            ArrayList val = m_fileService.FindFilesByFilePathsAndChecksums(filePaths, checksums);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file iteration by file master id
        /// </summary>
        /// <param name="masterids">File master ids</param>
        /// <returns>File iteration objects that match the masterid</returns>
        [OperationContract(Action = UriUID + "FindLatestFilesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindLatestFilesByMasterIds(long[] masterids)
        {
            ArrayList val = m_fileService.FindLatestFilesByMasterIds(masterids);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file iteration(s) by folder(s) and filename(s) and checksum(s)
        /// </summary>
        /// <param name="folderIds">Folder id(s)</param>
        /// <param name="filenames">File name(s)</param>
        /// <param name="checksums">File checksums that correspond to the vault file paths</param>
        /// <returns>File iteration object(s) that match the folder-filename-checksum combinations.</returns>
        /// <remarks>
        /// If multiple files in the given folder have the file names and checksums, then
        /// multiple file objects are returned.
        /// </remarks>
        [OperationContract(Action = UriUID + "FindFilesByFoldersNamesAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindFilesByFoldersNamesAndChecksums(long[] folderIds, string[] filenames, int[] checksums)
        {
            ArrayList val = m_fileService.FindFilesByFoldersNamesAndChecksums(folderIds, filenames, checksums);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file iteration(s) by vault file paths, checksums, and dates
        /// </summary>
        /// <param name="filePaths">Vault file paths</param>
        /// <param name="checksums">File checksums that correspond to the vault file paths</param>
        /// <param name="createDates">File creation dates that correspond to the vault file paths</param>
        /// <returns>File iteration object(s) that match the date-path-checksum combinations. If none are found, an empty array is returned.</returns>
        /// <remarks>
        /// The filename parts of the paths are compared with case sensitivity when determining possible matches.
        /// The directory parts of the paths are compared using equality (which accounts for case-insensitive
        /// file systems and other conditions).
        /// If multiple files in the given paths have the parent paths and file names and checksums and dates, then
        /// multiple file objects are returned.
        /// If multiple files in vault path location share the same file name, then all matching files are returned.
        /// </remarks>
        [OperationContract(Action = UriUID + "FindFilesByDatesPathsAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindFilesByDatesPathsAndChecksums(string[] filePaths, int[] checksums, DateTime[] createDates)
        {
            ArrayList val = m_fileService.FindFilesByDatesFilePathsAndChecksums(filePaths, checksums, createDates);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file iteration(s) by folder(s), filename(s), checksum(s), and dates
        /// </summary>
        /// <param name="folderIds">Folder id(s)</param>
        /// <param name="filenames">File name(s)</param>
        /// <param name="checksums">File checksums that correspond to the vault file paths</param>
        /// <param name="createDates">File creation dates that correspond to the vault file paths</param>
        /// <returns>File iteration object(s) that match the folder-filename-checksum-date combinations. May be empty array.</returns>
        /// <remarks>
        /// If multiple files in the given folder have the file names and checksums and dates, then
        /// multiple file objects are returned.
        /// </remarks>
        [OperationContract(Action = UriUID + "FindFilesByFoldersDatesNamesAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindFilesByFoldersDatesNamesAndChecksums(long[] folderIds, string[] filenames, int[] checksums, DateTime[] createDates)
        {
            ArrayList val = m_fileService.FindFilesByFoldersDatesNamesAndChecksums(folderIds, filenames, checksums, createDates);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file path(s) by file name and checksum
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="checksum">File checksum</param>
        /// <returns>File path strings that match with the file name and checksum filters</returns>
        [OperationContract(Action = UriUID + "FindFilePathsByNameAndChecksum")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePath[] FindFilePathsByNameAndChecksum(string fileName, int checksum)
        {
            ArrayList filePaths;
            ArrayList filePathsVisible;
            m_fileService.FindFilePathsByNameAndChecksum(fileName, checksum, out filePaths, out filePathsVisible);
            VS.FilePath[] retVal;
            // Paths and visibility flags are paired by position when the FilePath objects are
            // built.
            VS.FilePath.SetArray(out retVal, filePaths, filePathsVisible);
            return retVal;
        }

        /// <summary>
        /// This function finds the list of files in vault that match the date, checksum, and file name.  A file path array is
        /// returned, which contains 0 to many file paths, depending on how many matching files are found.  If user does not have
        /// permission to view any of the matching files, a partial or empty list is returned.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="checksum">File checksum</param>
        /// <param name="createdate">File creation date</param>
        /// <returns>File path strings that match with the file name and checksum filters</returns>
        [OperationContract(Action = UriUID + "FindFilePathsByDateNameAndChecksum")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePath[] FindFilePathsByDateNameAndChecksum(string fileName, int checksum, DateTime createdate)
        {
            ArrayList filePaths;
            ArrayList filePathsVisible;
            m_fileService.FindFilePathsByDateNameAndChecksum(fileName, checksum, createdate, out filePaths, out filePathsVisible);
            VS.FilePath[] retVal;
            VS.FilePath.SetArray(out retVal, filePaths, filePathsVisible);
            return retVal;
        }

        /// <summary>
        /// Find the file iteration(s) by its checksum(s) and create date(s) pairs.
        /// </summary>
        /// <param name="checksums">File checksums</param>
        /// <param name="createDates">File creation dates that correspond to the vault file paths</param>
        /// <returns>File iteration object(s) that match the checksum-date combinations. The array item is Nothing (has no Id) if the path-checksum-date combination is not found</returns>
        [OperationContract(Action = UriUID + "FindFilesByDatesAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindFilesByDatesAndChecksums(int[] checksums, DateTime[] createDates)
        {
            ArrayList val = m_fileService.FindFilesByDatesAndChecksums(checksums, createDates);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file path(s) by its checksum(s) and dates.
        /// </summary>
        /// <param name="checksum">File checksum</param>
        /// <param name="createdate">File creation date</param>
        /// <returns>The file paths that match the checksum and date combination. The array item is Nothing if the checksum-date combination is not found.</returns>
        [OperationContract(Action = UriUID + "FindFilePathsByDateAndChecksum")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePath[] FindFilePathsByDateAndChecksum(int checksum, DateTime createdate)
        {
            ArrayList filePaths;
            ArrayList filePathsVisible;
            m_fileService.FindFilePathsByDateAndChecksum(checksum, createdate, out filePaths, out filePathsVisible);
            VS.FilePath[] retVal;
            VS.FilePath.SetArray(out retVal, filePaths, filePathsVisible);
            return retVal;
        }

        /// <summary>
        /// This method takes an array of filenames and returns an array of filepaths of the files that have each of these
        /// filenames.  If two files have the same filename, and are in the same folder, the folder path is
        ///  returned twice.
        /// </summary>
        /// <param name="fileNames">File names</param>
        /// <returns>File path strings array reference.  If a name does not have a match, the array list entry is
        /// a FilePath array of length 0.  Each item in the nested arrays is a full vault path that names one
        /// latest file that resides in vault with the name.</returns>
        [OperationContract(Action = UriUID + "GetLatestFilePathsByNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePathArray[] GetLatestFilePathsByNames(string[] fileNames)
        {
            ArrayList filePaths;
            ArrayList filePathsVisible;
            m_fileService.GetLatestFilePathsByNames(fileNames, out filePaths, out filePathsVisible);
            // The service returns two lists with the same layout: paths and their visibility
            // flags. Entry i of each belongs to fileNames[i], so both lists are indexed together.
            VS.FilePathArray[] retVal = new VS.FilePathArray[filePaths.Count];
            for (int i = 0; i < filePaths.Count; i++)
            {
                VS.FilePath[] arrayFilePath;
                // The casts assume every entry is itself an ArrayList. A name with no match
                // produces an empty inner list, which becomes a FilePath array of length zero.
                VS.FilePath.SetArray(out arrayFilePath, (ArrayList)filePaths[i], (ArrayList)filePathsVisible[i]);
                retVal[i] = new VS.FilePathArray(arrayFilePath);
            }
            return retVal;
        }

        /// <summary>
        /// This method takes no parameters and returns an array of file paths of file objects/iterations that have the same filename
        /// and in the same folder.  A file path can be given multiple times if there are multiple files with the same name that share
        /// the same folder.
        /// </summary>
        [OperationContract(Action = UriUID + "GetLatestDuplicateFilePaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePath[] GetLatestDuplicateFilePaths()
        {
            ArrayList filePaths;
            ArrayList filePathsVisible;
            m_fileService.GetLatestDuplicateFilePaths(out filePaths, out filePathsVisible);
            VS.FilePath[] retVal;
            VS.FilePath.SetArray(out retVal, filePaths, filePathsVisible);
            return retVal;
        }

        /// <summary>
        /// This method gets the latest file iteration by folder id.
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <param name="includeHidden">Get the hidden files within the folder, too. If false, only the visible files are fetched.</param>
        /// <returns>File iteration</returns>
        [OperationContract(Action = UriUID + "GetLatestFilesByFolderId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] GetLatestFilesByFolderId(long folderId, bool includeHidden)
        {
            ArrayList files = m_fileService.GetLatestFilesByFolderId(folderId, includeHidden);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, files);
            return retVal;
        }

        /// <summary>
        /// This method gets the latest file iteration by folder id.
        /// </summary>
        /// <param name="folderIds">Folder id array </param>
        /// <param name="includeHidden">Get the hidden files within the folder, too. If false, only the visible files are fetched.</param>
        /// <returns> returns latest file iteration for each folder requested</returns>
        [OperationContract(Action = UriUID + "GetLatestFilesByFolderIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileArray[] GetLatestFilesByFolderIds(long[] folderIds, bool includeHidden)
        {
            ArrayList files = m_fileService.GetLatestFilesByFolderIds(folderIds, includeHidden);
            VS.FileArray[] retVal;
            VS.FileArray.SetArray(out retVal, files);
            return retVal;
        }

        /// <summary>
        /// This method gets all the file iteration associated with the fileMasterid .
        /// </summary>
        /// <param name="fileMasterId">Id to get the file iterations associated with this master id</param>
        /// <returns>File iterations</returns>
        [OperationContract(Action = UriUID + "GetFilesByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] GetFilesByMasterId(long fileMasterId)
        {
            ArrayList val = m_fileService.GetFilesByMasterId(fileMasterId);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Get all file iterations for each file master id associated with the array of file master ids.
        /// </summary>
        /// <param name="fileMasterIds">Ids to get the file iterations associated with</param>
        /// <returns>FileArray objects of all the files that are associated with each file master id</returns>
        [OperationContract(Action = UriUID + "GetFilesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileArray[] GetFilesByMasterIds(long[] fileMasterIds)
        {
            ArrayList val = m_fileService.GetFilesByMasterIds(fileMasterIds);
            VS.FileArray[] retVal;
            VS.FileArray.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// This method returns all the latest file(s) of the filter type against the file id(s).
        /// </summary>
        /// <param name="filesIds">File id(s).</param>
        /// <param name="option">This parameter defines the filter type of the file to be filtered out of the list of the files.</param>
        /// <returns>Array of file objects</returns>
        [OperationContract(Action = UriUID + "GetFilesByHistoryType")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileArray[] GetFilesByHistoryType(long[] filesIds, VS.FileHistoryTypeOptions option)
        {
            ArrayList files = m_fileService.GetFilesByHistoryType(filesIds, option);
            VS.FileArray[] retVal;
            VS.FileArray.SetArray(out retVal, files);
            return retVal;
        }

        /// <summary>
        /// This method gets the specifide version of a file based on its master id and version number.
        /// </summary>
        /// <param name="fileMasterId">Specifies the master id.</param>
        /// <param name="versionNumber">Specifies the version number.</param>
        /// <returns>File object (file iteration) specified by the file master id and the version number.</returns>
        [OperationContract(Action = UriUID + "GetFileByVersion")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File GetFileByVersion(long fileMasterId, int versionNumber)
        {
            Connectivity.Document.Objects.File val = m_fileService.GetFileByVersion(fileMasterId, versionNumber);
            return new VS.File(val);
        }

        /// <summary>
        /// This method gets the file objects specified by the file master ids and version numbers.
        /// </summary>
        /// <param name="fileMasterIds">The specified file master ids.</param>
        /// <param name="versionNumbers">The specified version numbers.</param>
        /// <returns>File objects (file iterations) specified by the file master ids and the version numbers.</returns>
        [OperationContract(Action = UriUID + "GetFilesByVersions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] GetFilesByVersions(long[] fileMasterIds, int[] versionNumbers)
        {
            ArrayList files = m_fileService.GetFilesByVersions(fileMasterIds, versionNumbers);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, files);
            return retVal;
        }

        /// <summary>
        /// This method gets the latest iteration of the associated file master id.
        /// </summary>
        /// <param name="fileMasterId">Specifies the file master id.</param>
        /// <returns>File object (file iteration) specified by the file master id.</returns>
        [OperationContract(Action = UriUID + "GetLatestFileByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File GetLatestFileByMasterId(long fileMasterId)
        {
            Connectivity.Document.Objects.File val = m_fileService.GetLatestFileByMasterId(fileMasterId);
            return new VS.File(val);
        }

        /// <summary>
        /// Gets the latest file objects specified by the file master ids.
        /// </summary>
        /// <param name="fileMasterIds">The specified file master ids.</param>
        /// <returns>File Objects (file iterations) specified by the file master ids.</returns>
        [OperationContract(Action = UriUID + "GetLatestFilesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] GetLatestFilesByMasterIds(long[] fileMasterIds)
        {
            ArrayList val = m_fileService.GetLatestFilesByMasterIds(fileMasterIds);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Gets the latest iterations of the file object ids provided
        /// </summary>
        /// <param name="fileIds">File ids to get the latest iterations for</param>
        /// <returns>File objects (file iterations) specified by the file iteration ids.</returns>
        [OperationContract(Action = UriUID + "GetLatestFilesByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] GetLatestFilesByIds(long[] fileIds)
        {
            ArrayList val = m_fileService.GetLatestFilesByIterationIds(fileIds);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Download a file
        /// </summary>
        /// <param name="fileId">File id to download</param>
        /// <param name="fileContents">byte array to be passed back to the client side with the file contents</param>
        /// <param name="allowSync">True if the server should be allowed to sync to nearline/online based on policy.</param>
        /// <returns>the original filename</returns>
        [OperationContract(Action = UriUID + "DownloadFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [SoapHeader(DocumentService.CompressionHeaderName, typeof(CompressionHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string DownloadFile(long fileId, bool allowSync, out VS.ByteArray fileContents)
        {
            var file = m_fileService.GetFileById(fileId);
            // The ticket is built from the file object and serialized with the current principal's
            // crypto exchange. The filestore then reads the content through this ticket rather
            // than by file id.
            var downloadTicket = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), file.ToDownloadTicket());

            // The byte range is inclusive, so FileSize - 1 is the index of the last byte. For
            // example, a 1000-byte file is requested as bytes 0 through 999. The whole file goes
            // out in one part, with the compression the client announced in its header.
            using (var resource = LocalFilestore.Instance.DownloadFilePart(downloadTicket, 0, ((FileIteration)file).FileSize - 1, allowSync, UseCompression))
                fileContents = new VS.ByteArray(resource);

            // The cast assumes the service returns a FileIteration. The original file name is
            // returned while the content goes out through the out parameter.
            return ((FileIteration)file).FileName;
        }

        /// <summary>
        /// Download a file part
        /// </summary>
        /// <param name="fileId">File id to download</param>
        /// <param name="firstByte">First byte of file</param>
        /// <param name="lastByte">Last byte of file</param>
        /// <param name="allowSync">True if the server should be allowed to sync to nearline/online based on policy.</param>
        /// <returns>Object containing the file part</returns>
        [OperationContract(Action = UriUID + "DownloadFilePart")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [SoapHeader(DocumentService.CompressionHeaderName, typeof(CompressionHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.ByteArray DownloadFilePart(long fileId, long firstByte, long lastByte, bool allowSync)
        {
            var file = m_fileService.GetFileById(fileId);
            var downloadTicket = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), file.ToDownloadTicket());

            // The resource is disposed once the ByteArray has been built from it.
            using (var resource = LocalFilestore.Instance.DownloadFilePart(downloadTicket, firstByte, lastByte, allowSync, UseCompression))
                return new VS.ByteArray(resource);
        }

        /// <summary>
        /// Upload a file part to the server.
        /// </summary>
        /// <param name="uploadIdentifier">
        /// Identifies the upload session. If empty, new upload is assumed and new identifier returned, otherwise upload part is appended to existing upload file.
        /// </param>
        /// <param name="filePart">File part to be uploaded.</param>
        /// <returns>Identifies the uploaded file. It must be passed back on all upload calls until upload is finalized.</returns>
        [OperationContract(Action = UriUID + "UploadFilePart")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Guid UploadFilePart(Guid uploadIdentifier, VS.ByteArray filePart)
        {
            // An empty identifier starts a new upload session with a fresh Guid. The caller must
            // send the returned Guid on every later part of the same upload.
            if (uploadIdentifier == Guid.Empty)
                uploadIdentifier = Guid.NewGuid();

            // The final argument is false, so this part is appended and the upload stays open. It
            // is closed only by AddUploadedFile or CheckinUploadedFile, which send an empty part
            // with the flag set to true.
            LocalFilestore.Instance.UploadFilePart(filePart.ByteEncoder, SystemPrincipal.CurrentPrincipal.KnowledgeVault, uploadIdentifier, String.Empty, false);
            return uploadIdentifier;
        }

        /// <summary>
        /// Create a file object on the server.
        /// </summary>
        /// <param name="folderId">Folder id where the file is added</param>
        /// <param name="fileName">File original file name</param>
        /// <param name="comment">Comment describing the file</param>
        /// <param name="lastWrite">Last modification time</param>
        /// <param name="associations">Array of file associations</param>
        /// <param name="bom">BOM for the file, may be nothing</param>
        /// <param name="fileClassification">User classification for this file</param>
        /// <param name="hidden">Indicates whether the file will be hidden on upload or not</param>
        /// <param name="fileContents">binary data of the file to be added</param>
        /// <returns>The file object representing the added file</returns>
        [OperationContract(Action = UriUID + "AddFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File AddFile(long folderId, string fileName, string comment,
            DateTime lastWrite, VS.FileAssociationParam[] associations, VS.BOM bom, VS.FileClassification fileClassification, bool hidden, VS.ByteArray fileContents)
        {
            LocalFilestore filestore = LocalFilestore.Instance;
            // Guid.Empty together with true uploads the whole content as one part and closes it in
            // the same call. The file extension taken from fileName is passed along with it.
            var referenceTicket = filestore.UploadFilePart(fileContents.ByteEncoder, SystemPrincipal.CurrentPrincipal.KnowledgeVault, Guid.Empty, Path.GetExtension(fileName), true);
            // The returned reference ticket is decrypted with the caller's crypto exchange. So the
            // same principal must perform the upload and the add.
            UploadTicket uploadTicket = TicketVendor<UploadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), referenceTicket);
            // A missing BOM is passed on as null rather than as an empty BOM.
            Connectivity.ContentSourceProperties.Currency.BOM srvBom = bom != null ? bom.ToServerBOM() : null;

            var file = m_folderService.AddUploadedFile(folderId, fileName, comment, lastWrite,
                VS.FileAssociationParam.ToServerArray(associations), srvBom, fileClassification, hidden, uploadTicket);

            return new VS.File(file);
        }

        [OperationContract(Action = UriUID + "AddUploadedFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File AddUploadedFile(long folderId, string fileName, string comment,
            DateTime lastWrite, VS.FileAssociationParam[] associations, VS.BOM bom, VS.FileClassification fileClass, bool hidden, System.Guid uploadIdentifier)
        {
            LocalFilestore filestore = LocalFilestore.Instance;
            // A zero-length part with the final flag true closes the session named by
            // uploadIdentifier and returns its reference ticket. No new bytes are added.
            var referenceTicket = filestore.UploadFilePart(new ByteEncoder { Contents = new ByteEncoder.ArrayRepresentation(new byte[] { }) }, SystemPrincipal.CurrentPrincipal.KnowledgeVault, uploadIdentifier, Path.GetExtension(fileName), true);
            UploadTicket uploadTicket = TicketVendor<UploadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), referenceTicket);
            Connectivity.ContentSourceProperties.Currency.BOM srvBom = bom != null ? bom.ToServerBOM() : null;

            var file = m_folderService.AddUploadedFile(folderId, fileName, comment, lastWrite,
                VS.FileAssociationParam.ToServerArray(associations), srvBom, fileClass, hidden, uploadTicket);

            return new VS.File(file);
        }

        /// <summary>
        /// This method checks in the latest version of the file object.
        /// </summary>
        /// <param name="fileMasterId">File master id</param>
        /// <param name="comment">Comment to describe this file iteration</param>
        /// <param name="keepCheckedOut">Keep the file checked out after the checkin</param>
        /// <param name="lastWrite">The last write time of the file</param>
        /// <param name="associations">File dependencies and attachments</param>
        /// <param name="bom">Bill of material information to save with the file</param>
        /// <param name="copyBom">indicates whether or not to clone the bom associated with the new iteration</param>
        /// <param name="newFileName">new name for the file upon checkin (do not include file extension);
        /// must be unique; file type does not change; if empty string or Nothing, no effect</param>
        /// <param name="fileClassification">User classification for this file</param>
        /// <param name="hidden">The new file iteration's hidden flag</param>
        /// <param name="fileContents">binary data of the file to be checked in; if Nothing, no content is uploaded</param>
        /// <returns>File object representing the updated file</returns>
        [OperationContract(Action = UriUID + "CheckinFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File CheckinFile(
            long fileMasterId, string comment, bool keepCheckedOut, DateTime lastWrite,
            VS.FileAssociationParam[] associations, VS.BOM bom, bool copyBom, string newFileName, VS.FileClassification fileClassification, bool hidden, VS.ByteArray fileContents)
        {
            UploadTicket uploadTicket = null;
            // When fileContents is null, uploadTicket stays null and the checkin proceeds without
            // new content.
            if (fileContents != null)
            {
                // The extension comes from newFileName when one is given, otherwise from the name
                // of the latest iteration. The extra lookup happens only when content is uploaded.
                string ext = Path.GetExtension(!string.IsNullOrEmpty(newFileName) ? newFileName : ((FileIteration)m_fileService.GetLatestFileByMasterId(fileMasterId)).FileName);
                LocalFilestore filestore = LocalFilestore.Instance;
                var referenceTicket = filestore.UploadFilePart(fileContents.ByteEncoder, SystemPrincipal.CurrentPrincipal.KnowledgeVault, Guid.Empty, ext, true);
                uploadTicket = TicketVendor<UploadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), referenceTicket);
            }

            Connectivity.ContentSourceProperties.Currency.BOM srvBom = bom != null ? bom.ToServerBOM() : null;
            var file = m_fileService.CheckinUploadedFile(fileMasterId, comment, keepCheckedOut, lastWrite,
                VS.FileAssociationParam.ToServerArray(associations), srvBom, copyBom, newFileName, fileClassification, hidden, uploadTicket);

            return new VS.File(file);
        }

        /// <summary>
        /// Check in a previously uploaded file object.
        /// </summary>
        [OperationContract(Action = UriUID + "CheckinUploadedFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File CheckinUploadedFile(
            long fileMasterId, string comment, bool keepCheckedOut, DateTime lastWrite,
            VS.FileAssociationParam[] associations, VS.BOM bom, bool copyBom, string newFileName, Guid uploadIdentifier, VS.FileClassification fileClassification, bool hidden)
        {
            UploadTicket uploadTicket = null;
            // An empty identifier means no upload took place, and the checkin is made without new
            // content, as in CheckinFile.
            if (uploadIdentifier != Guid.Empty)
            {
                string ext = Path.GetExtension(!string.IsNullOrEmpty(newFileName) ? newFileName : ((FileIteration)m_fileService.GetLatestFileByMasterId(fileMasterId)).FileName);
                LocalFilestore filestore = LocalFilestore.Instance;
                // This closes the earlier upload session, as in AddUploadedFile, using the
                // extension chosen above.
                var referenceTicket = filestore.UploadFilePart(new ByteEncoder { Contents = new ByteEncoder.ArrayRepresentation(new byte[] { }) }, SystemPrincipal.CurrentPrincipal.KnowledgeVault, uploadIdentifier, ext, true);
                uploadTicket = TicketVendor<UploadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), referenceTicket);
            }

            Connectivity.ContentSourceProperties.Currency.BOM srvBom = bom != null ? bom.ToServerBOM() : null;
            var file = m_fileService.CheckinUploadedFile(fileMasterId, comment, keepCheckedOut, lastWrite,
                VS.FileAssociationParam.ToServerArray(associations), srvBom, copyBom, newFileName, fileClassification, hidden, uploadTicket);

            return new VS.File(file);
        }

        /// <summary>
        /// This method checks put the file (latest version) indicated by the fileId. See CheckoutStatus for
        /// possible options.
        /// </summary>
        /// <param name="folderId"> folder id containing the file</param>
        /// <param name="fileId">File id to get the latest file iteration</param>
        /// <param name="option">CheckoutStatus see for possible options.</param>
        /// <param name="machine">Machine name where this file is being checked out; used for user manageability
        /// purposes like determining who has the file checked out</param>
        /// <param name="localPath">The path on a clients machine where the file will be copied
        /// when checkout is complete; used for user manageability purposes like determining who has the file
        /// checked out and where</param>
        /// <param name="comment">comment describing the reason the file is being checked out</param>
        /// <param name="downloadFile">Whether to download the file contents or not</param>
        /// <param name="fileContents">byte array referrence that is used to fill in file contents during a download</param>
        /// <param name="allowSync">True if the server should be allowed to sync to nearline/online based on policy to obtain the file contents.</param>
        /// <returns>File object representing the file checked out</returns>
        [OperationContract(Action = UriUID + "CheckoutFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [SoapHeader(DocumentService.CompressionHeaderName, typeof(CompressionHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File CheckoutFile(long folderId, long fileId,
            VS.CheckoutFileOptions option, string machine, string localPath, string comment,
            VS.DownloadOptions downloadFile, bool allowSync, out VS.ByteArray fileContents)
        {
            if (downloadFile == VS.DownloadOptions.Download)
            {
                // The size check runs before the checkout call, so an oversized file is rejected
                // without changing its checkout state. Only the Download option is checked here.
                // Any other option except NoDownload skips the check, and the download below is
                // capped at MaxPartsize instead.
                if (ResourceParts.PartsizeExceedsServerLimit(((FileIteration)m_fileService.GetFileById(fileId)).FileSize))
                {
                    throw new EncodableException(CommonErrCodes.PART_SIZE_TOO_LARGE);
                }
            }
            // modDate is passed by reference, so the file service may replace this starting value.
            DateTime modDate = DateTime.Now;

            DownloadTicket outDownloadTicket;
            // The download ticket produced by the checkout is not used. The content below is
            // fetched with a ticket built from the returned file.
            var file = m_fileService.CheckoutFile(fileId, option, machine, localPath, comment, ref modDate, out outDownloadTicket);

            if (downloadFile != VS.DownloadOptions.NoDownload)
            {
                //Download the rev file if there is one, but at most MaxPartsize bytes.
                long lastByte = Math.Min(((FileIteration)file).FileSize, ResourceParts.MaxPartsize) - 1;
                byte[] downloadTicket = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), file.ToDownloadTicket());

                // lastByte is min(FileSize, MaxPartsize) - 1, so at most one part is returned. For
                // example, if MaxPartsize were 4 and the file held 10 bytes, bytes 0 through 3
                // would be sent. The content is always sent uncompressed here, whatever the
                // compression header says.
                using (var resource = LocalFilestore.Instance.DownloadFilePart(downloadTicket, 0, lastByte, allowSync, ByteEncoder.CompressionMethod.Uncompressed))
                    fileContents = new VS.ByteArray(resource);
            }
            else
                fileContents = null;

            return new VS.File(file);
        }

        /// <summary>
        /// This method undo the checkout state of the file
        /// </summary>
        /// <param name="fileMasterId">Id of the file to undo checkout state</param>
        /// <param name="downloadFile">Whether to download the file contents or not</param>
        /// <param name="fileContents">byte array referrence that is used to fill in file contents during a download</param>
        /// <returns>The file object represents the file having undone the file checkout.</returns>
        [OperationContract(Action = UriUID + "UndoCheckoutFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        [SoapHeader(DocumentService.CompressionHeaderName, typeof(CompressionHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File UndoCheckoutFile(long fileMasterId, VS.DownloadOptions downloadFile, out VS.ByteArray fileContents)
        {
            if (downloadFile == VS.DownloadOptions.Download)
            {
                // This mirrors the check in CheckoutFile, but it measures the latest iteration of
                // the master. The check runs before the checkout is undone.
                if (ResourceParts.PartsizeExceedsServerLimit(((FileIteration)m_fileService.GetLatestFileByMasterId(fileMasterId)).FileSize))
                {
                    throw new EncodableException(CommonErrCodes.PART_SIZE_TOO_LARGE);
                }
            }

            DownloadTicket outDownloadTicket;
            var file = m_fileService.UndoCheckoutFile(fileMasterId, out outDownloadTicket);

            if (downloadFile != VS.DownloadOptions.NoDownload)
            {
                //Download the rev file if there is one, but at most MaxPartsize bytes.
                long lastByte = Math.Min(((FileIteration)file).FileSize, ResourceParts.MaxPartsize) - 1;
                byte[] downloadTicket = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), file.ToDownloadTicket());

                // Unlike CheckoutFile, there is no allowSync parameter here, and syncing is always
                // permitted.
                using (var resource = LocalFilestore.Instance.DownloadFilePart(downloadTicket, 0, lastByte, true, ByteEncoder.CompressionMethod.Uncompressed))
                    fileContents = new VS.ByteArray(resource);
            }
            else
                fileContents = null;

            return new VS.File(file);
        }

        /// <summary>
        /// This method reestablishes the associations of the children files. All files to be associated must be valid, non-released files.
        /// This method will not work for files that possess a custom link type or revision associations.
        /// </summary>
        /// <param name="fileIds">File iterations the file associations</param>
        /// <param name="fileVaultPaths">a file path of a file that was automatically determined to be an association</param>
        /// <param name="associations">New files to which the file iterations are associated</param>
        [OperationContract(Action = UriUID + "UpdateFileAssociationReferences")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void UpdateFileAssociationReferences(long[] fileIds, string[] fileVaultPaths, VS.FileAssociationParamArray[] associations)
        {
            // The association arrays are converted into the server form before the references are
            // updated.
            m_fileService.UpdateFileAssociationReferences(fileIds, fileVaultPaths, VS.FileAssociationParamArray.ToServerArrayList(associations));
        }

        /// <summary>
        /// Delete the file from the specified folder.  If the file being deleted is a master file
        /// shortcut from a library folder, then allPlaces can either be set to true or false.  True
        /// will also automatically delete the file from its original location.  False will
        /// only delete the file from the library folder. If the file being deleted is a
        /// non-master file or a non-library folder, allPlaces should always be set to false.
        /// </summary>
        /// <param name="fileMasterId">The file master id you want to delete.</param>
        /// <param name="folderId">Folder Id</param>
        /// <remarks>
        /// The file must be in released state or must not be not checked out in order to be deleted.
        /// </remarks>
        [OperationContract(Action = UriUID + "DeleteFileFromFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteFileFromFolder(long fileMasterId, long folderId)
        {
            // The service enforces the delete rules for a single master in a single folder.
            m_folderService.DeleteFileFromFolder(fileMasterId, folderId);
        }

        /// <summary>
        /// Delete files from the specified folder.  If any of the files being deleted is a master file
        /// shortcut from a library folder, the file will only be deleted from the library folder.
        /// If the file being deleted is a non-master file or a non-library folder, the file will also be
        /// deleted from its original location.
        /// </summary>
        /// <param name="fileMasterIds">The list of file master ids that you want to delete.</param>
        /// <param name="folderId">Folder id</param>
        /// <remarks>
        /// Files must be in released state or must not be not checked out in order to be deleted.
        /// </remarks>
        [OperationContract(Action = UriUID + "DeleteFilesFromFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteFilesFromFolder(long[] fileMasterIds, long folderId)
        {
            m_folderService.DeleteFilesFromFolder(fileMasterIds, folderId);
        }

        /// <summary>
        /// Delete the file from the specified folder regardless whether it is controlled or not.
        /// If the file being deleted is a master file shortcut from a library folder, then allPlaces
        /// can either be set to true or false.  True will also automatically delete the file from
        /// its original location.  False will only delete the file from the library folder. If the
        /// file being deleted is a non-master file or a non-library folder, allPlaces should always
        /// be set to false.
        /// </summary>
        /// <param name="fileMasterId">The file master id you want to delete.</param>
        /// <param name="folderId">Folder id</param>
        /// <remarks>
        /// The file must be in released state or must not be not checked out in order to be deleted.
        /// </remarks>
        [OperationContract(Action = UriUID + "DeleteFileFromFolderUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteFileFromFolderUnconditional(long fileMasterId, long folderId)
        {
            m_folderService.DeleteFileFromFolderUnconditional(fileMasterId, folderId);
        }

        /// <summary>
        /// Delete files from the specified folder regardless whether they are controlled or not.
        /// If any of the files being deleted is a master file shortcut from a library folder,
        /// the file will only be deleted from the library folder.  If the file being deleted is a
        /// non-master file or a non-library folder, the file will also be deleted from its original location.
        /// </summary>
        /// <param name="fileMasterIds">Array of file ids</param>
        /// <param name="folderId">Folder id</param>
        /// <remarks>
        /// Files must be in 'Work in Progress' state or not checked out in order to be deleted.
        /// </remarks>
        [OperationContract(Action = UriUID + "DeleteFilesFromFolderUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteFilesFromFolderUnconditional(long[] fileMasterIds, long folderId)
        {
            m_folderService.DeleteFilesFromFolderUnconditional(fileMasterIds, folderId);
        }

        /// <summary>
        /// Determine if a file can be deleted from a folder by file master id.  Each file not
        /// immediately deletable must meet the following criteria in order to be deleted:
        ///
        /// 1) The file cannot be checked out (i.e. the citizen).
        /// 2) The file be the only citizen of the citizen list.  Other citizens must be deleted first.
        /// 3) The file is not visible to other files and is not part of the file topology
        /// (e.g. the citizen must be unparented).
        ///
        /// The above conditions do not apply if the file master exists in a library folder.
        ///
        /// An exception will be thrown if the above criteria
        /// are not met.
        /// </summary>
        /// <param name="fileMasterId">The file master id you want to delete.</param>
        /// <param name="folderId">Folder Id</param>
        /// <returns>An array of FileDeleteRestriction objects which detail why the file cannot be deleted.</returns>
        [OperationContract(Action = UriUID + "GetFileDeleteRestrictionsByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteRestriction[] GetFileDeleteRestrictionsByMasterId(long fileMasterId, long folderId)
        {
            ArrayList resArr = m_fileService.GetFileDeleteRestrictionsByMasterId(fileMasterId, folderId);
            // A null or empty restriction list is passed to ToArray unchanged.
            return VS.FileDeleteRestriction.ToArray(resArr);
        }

        /// <summary>
        /// Determine if a file(s) can be deleted from a folder(s) by file master id(s).  See
        /// MasterFileDeleteCheckin for details on deletion criteria.  This method returns an
        /// array of objects that will show what objects cannot be deleted and why.
        /// </summary>
        /// <param name="fileMasterIds">The file master ids you want to delete.</param>
        /// <param name="folderIds">Folder ids</param>
        /// <returns>An array of FileDeleteRestriction objects which detail why the file cannot be deleted.</returns>
        [OperationContract(Action = UriUID + "GetFileDeleteRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteRestrictionArray[] GetFileDeleteRestrictionsByMasterIds(long[] fileMasterIds, long[] folderIds)
        {
            ArrayList resArrArr = m_fileService.GetFileDeleteRestrictionsByMasterIds(fileMasterIds, folderIds);
            VS.FileDeleteRestrictionArray[] retVal;
            VS.FileDeleteRestrictionArray.SetArray(out retVal, resArrArr);
            return retVal;
        }

        /// <summary>
        /// There are to folder move types.  One is Non-library to non-library move, the
        /// other being non-library to library and library to library.  With the second
        /// case, only a pointer is moved, not the actual source file.
        /// </summary>
        /// <param name="fileMasterId"></param>
        /// <param name="srcFolderId"></param>
        /// <param name="dstFolderId"></param>
        [OperationContract(Action = UriUID + "MoveFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void MoveFile(long fileMasterId, long srcFolderId, long dstFolderId)
        {
            // Whether only the library pointer moves or the source file moves is decided inside
            // the service.
            m_folderService.MoveFile(fileMasterId, srcFolderId, dstFolderId);
        }

        /// <summary>
        /// Determine if file associations can be set without raising conflicts and without violating
        /// document topology validation rules.
        /// </summary>
        /// <param name="fileId">File iteration for which restrictions are checked</param>
        /// <param name="dependFileIds">Child files to which the file iteration is dependant, or null</param>
        /// <param name="attachFileIds">Child files to which the file iteration is attached, or null</param>
        /// <returns>An array of FileAssociationRestriction objects that contain a text reason why
        /// the file association cannot be established, or an empty array if client can associate</returns>
        /// <remarks>
        /// Client applications should check the return status of this method when establishing
        /// associations interactively with the user.  If the method returns any entries, applications
        /// should consider removing the corresponding associations.  If the user makes interactive
        /// decisions, applications could present the text of the restrictions to the user.
        /// </remarks>
        [OperationContract(Action = UriUID + "GetFileAssociationRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileAssociationRestriction[] GetFileAssociationRestrictionsById(long fileId, long[] dependFileIds,
            long[] attachFileIds)
        {
            ArrayList resArr = m_fileService.GetFileAssociationRestrictionsById(fileId, dependFileIds, attachFileIds);
            // An empty result means the associations can be set without restriction.
            return VS.FileAssociationRestriction.ToArray(resArr);
        }

        /// <summary>
        /// Determine if a file can be renamed.
        /// </summary>
        /// <param name="fileMasterId">File iteration for which rename restrictions are checked</param>
        /// <param name="newFileName">If the file iteration will be renamed on checkin, this is the new name, otherwise Nothing</param>
        /// <returns>An array of FileRenameRestriction objects that contain a text reason why the file cannot be renamed,
        /// or an empty array if the client can rename</returns>
        [OperationContract(Action = UriUID + "GetFileRenameRestrictionsByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileRenameRestriction[] GetFileRenameRestrictionsByMasterId(long fileMasterId, string newFileName)
        {
            var restrictions = m_fileService.GetFileRenameRestrictionsByMasterId(fileMasterId, newFileName);
            // An empty result means the rename is allowed.
            return VS.FileRenameRestriction.ToArray(restrictions);
        }

        /// <summary>
        /// The restrictions come back grouped, one array per master id, and are converted into
        /// FileRenameRestrictionArray entries.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFileRenameRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileRenameRestrictionArray[] GetFileRenameRestrictionsByMasterIds(long[] fileMasterIds, string[] newFileNames)
        {
            ArrayList restrictions = m_fileService.GetFileRenameRestrictionsByMasterIds(fileMasterIds, newFileNames);
            VS.FileRenameRestrictionArray[] retVal;
            VS.FileRenameRestrictionArray.SetArray(out retVal, restrictions);
            return retVal;
        }

        /// <summary>
        /// Search for file iterations by providing one or more SearchCondition objects.
        /// </summary>
        /// <param name="conditions">Contains a list of SearchCondition objects.</param>
        /// <param name="sortConditions">Contains a list of SortCondition objects.</param>
        /// <param name="folderIds">array of Folder ids to define the search scope; if Nothing, search scope is entire vault</param>
        /// <param name="recurseFolders">Recursive the tree</param>
        /// <param name="latestOnly">Search only latest iteration of the file</param>
        /// <param name="bookmark">(IO) Set to Nothing to start a new search. If more search results are available, then this parameter is set with a new value. </param>
        /// <param name="searchstatus">(Out) Contains the number of content source matches and the LIMIT.</param>
        /// <returns>Array of file objects matching search or empty.</returns>
        [OperationContract(Action = UriUID + "FindFilesBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindFilesBySearchConditions(VS.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions,
            long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out VS.SearchStatus searchstatus)
        {
            SearchCondition[] cnds = VS.SearchCondition.FromArray(conditions);
            SortCondition[] sCnds = global::Connectivity.Web.Services.Objects.v16.SortCondition.FromArray(sortConditions);
            SearchStatus sStatus;
            // As with folders, the bookmark is updated in place for paging, and the search status
            // reports the match count.
            ArrayList files = m_propertyService.FindFilesBySearchConditions(cnds, sCnds, folderIds, recurseFolders, latestOnly, ref bookmark, out sStatus);
            searchstatus = new VS.SearchStatus(sStatus);

            VS.File[] retVal;
            VS.File.SetArray(out retVal, files);
            return retVal;
        }

        /// <summary>
        /// Search for file iterations by providing one or more SearchCondition objects.
        /// </summary>
        /// <param name="conditions">Contains a list of SearchCondition objects.</param>
        /// <param name="sortConditions">Contains a list of SortCondition objects.</param>
        /// <param name="fileIds">Specifies the fileId where the file iteration is searched for.</param>
        /// <param name="bookmark">(IO) Set to Nothing to start a new search. If more search results are available, then this parameter is set with a new value. </param>
        /// <param name="searchStatus">(Out) Contains the number of content source matches and the LIMIT.</param>
        /// <returns>Array of file objects matching search or empty.</returns>
        [OperationContract(Action = UriUID + "FindInFileSetBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] FindInFileSetBySearchConditions(
            VS.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions, long[] fileIds, ref string bookmark, out VS.SearchStatus searchStatus)
        {
            SearchCondition[] cnds = VS.SearchCondition.FromArray(conditions);
            SortCondition[] sCnds = global::Connectivity.Web.Services.Objects.v16.SortCondition.FromArray(sortConditions);
            SearchStatus sStatus;
            List<Document.Objects.File> files = m_propertyService.FindInFileSetBySearchConditions(cnds, sCnds, fileIds, ref bookmark, out sStatus);
            searchStatus = new VS.SearchStatus(sStatus);

            // A null entry becomes an empty VS.File instead of being dropped, so the result keeps
            // the same positions as the service list.
            return files.ConvertAll(sf => sf == null ? new VS.File() : new VS.File(sf)).ToArray();
        }

        /// <summary>
        /// Get the BOM of a file.
        /// </summary>
        /// <param name="fileId">File Id.</param>
        /// <returns>BOM object for the given FileId.</returns>
        [OperationContract(Action = UriUID + "GetBOMByFileId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.BOM GetBOMByFileId(long fileId)
        {
            Connectivity.ContentSourceProperties.Currency.BOM val = m_fileService.GetBOMByFileId(fileId);
            VS.BOM retVal = null;
            // A file without a BOM returns null rather than an empty BOM object.
            if (val != null)
            {
                retVal = new VS.BOM(val);
            }
            return retVal;
        }

        /// <summary>
        /// Gets BOMs for the file Ids provided
        /// </summary>
        /// <param name="fileIds">File Ids.</param>
        /// <returns>BOM object for the given FileIds.</returns>
        [OperationContract(Action = UriUID + "GetBOMByFileIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.BOM[] GetBOMByFileIds(long[] fileIds)
        {
            ArrayList val = m_fileService.GetBOMByFileIds(fileIds);
            VS.BOM[] retVal;
            VS.BOM.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Find the file iteration(s) by file name(s) and folder id(s).
        /// </summary>
        /// <param name="conditions">Contains a list of SearchCondition objects.</param>
        /// <param name="sortConditions">Contains a list of SortCondition objects.</param>
        /// <param name="folderIds">array of Folder ids to define the search scope; if Nothing, search scope is entire vault</param>
        /// <param name="recurseFolders">Recursive the tree</param>
        /// <param name="latestOnly">Search only latest iteration of the file</param>
        /// <param name="bookmark">(IO) Set to Nothing to start a new search. If more search results are available, then this parameter is set with a new value. </param>
        /// <param name="searchstatus">(Out) Contains the number of content source matches and the LIMIT.</param>
        /// <returns>Array of File and Folder objects matching search or empty.</returns>
        /// <remarks>
        /// For each file there should be a folder and the number of files should match the number of folders
        /// (To be more precise, the vault path is the stored relationship, but it implies the folder).
        /// </remarks>
        [OperationContract(Action = UriUID + "FindFileFoldersBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileFolder[] FindFileFoldersBySearchConditions(VS.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions,
            long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out VS.SearchStatus searchstatus)
        {
            SearchCondition[] cnds = VS.SearchCondition.FromArray(conditions);
            SortCondition[] sCnds = global::Connectivity.Web.Services.Objects.v16.SortCondition.FromArray(sortConditions);
            ArrayList files; ArrayList folders; SearchStatus sStatus;
            // The file and folder lists are built to match by position, with one folder for each
            // file, and SetArray pairs them that way.
            m_propertyService.FindFileFoldersBySearchConditions(cnds, sCnds, folderIds, recurseFolders, latestOnly, ref bookmark, out sStatus, out files, out folders);
            searchstatus = new VS.SearchStatus(sStatus);

            VS.FileFolder[] retVal;
            VS.FileFolder.SetArray(out retVal, folders, files);
            return retVal;
        }

        /// <summary>
        /// Void the property definitions of the associated properties only.
        /// This would keep the definitions from being used in new settings.
        /// Has no affect on assigned definitions to file/folders.
        /// </summary>
        /// <param name="propertyDefinitions">Array of property definition Ids.</param>
        [OperationContract(Action = UriUID + "VoidPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void VoidPropertyDefinitions(long[] propertyDefinitions)
        {
            // Voiding is the same call as activating, with false. UnvoidPropertyDefinitions passes
            // true.
            m_propertyServiceCore.ActivateAssociationPropertyDefinitions(propertyDefinitions, false);
        }

        /// <summary>
        /// Activate the property definitions of the associated properties only.
        /// Has no affect on assigned definitions to files/folders.
        /// </summary>
        /// <param name="propertyDefinitions">Array of property definition Ids.</param>
        [OperationContract(Action = UriUID + "UnvoidPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void UnvoidPropertyDefinitions(long[] propertyDefinitions)
        {
            m_propertyServiceCore.ActivateAssociationPropertyDefinitions(propertyDefinitions, true);
        }

        #region Label

        /// <summary>
        /// This method gets the labels in the vault.
        /// </summary>
        /// <returns>array of Label objects.</returns>
        [OperationContract(Action = UriUID + "GetAllLabels")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Label[] GetAllLabels()
        {
            ArrayList val = m_labelService.GetAllLabels();
            VS.Label[] retVal;
            VS.Label.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// This method returns a label based on the given name.
        /// If the label is not found a Label object with Id set to -1 is returned.
        /// </summary>
        /// <param name="labelName">Label name.</param>
        /// <returns>A label object.</returns>
        [OperationContract(Action = UriUID + "FindLabelByName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Label FindLabelByName(string labelName)
        {
            Label val = m_labelService.FindLabelByName(labelName);
            return new VS.Label(val);
        }

        /// <summary>
        /// This method returns label objects based on an array list of names
        /// if the label is not found a Label object with Id set to -1 is returned.
        /// </summary>
        /// <param name="labelNames">Label name.</param>
        /// <returns>An array of label objects.</returns>
        [OperationContract(Action = UriUID + "FindLabelsByNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Label[] FindLabelsByNames(string[] labelNames)
        {
            ArrayList val = m_labelService.FindLabelsByNames(labelNames);
            VS.Label[] retVal;
            VS.Label.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// This method add a label to the database.
        /// </summary>
        /// <param name="folderId">Folder id</param>
        /// <param name="labelName">Label name</param>
        /// <param name="comment">Comment about the label</param>
        /// <returns>A created label.</returns>
        [OperationContract(Action = UriUID + "AddLabel")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Label AddLabel(long folderId, string labelName, string comment)
        {
            var val = m_labelService.AddLabel(folderId, labelName, comment);
            return new VS.Label(val);
        }

        /// <summary>
        /// Delete a label.
        /// </summary>
        /// <param name="labelId">Label id</param>
        [OperationContract(Action = UriUID + "DeleteLabel")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteLabel(long labelId)
        {
            m_labelService.DeleteLabel(labelId);
        }

        /// <summary>
        /// This method updates the Label given the label id, label name and the comment. The updated
        /// name and comment are then applied to the label.
        /// </summary>
        /// <param name="labelId">Label ID.</param>
        /// <param name="labelName">Label name.</param>>
        /// <param name="comment">Comment for this label.</param>
        [OperationContract(Action = UriUID + "UpdateLabel")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Label UpdateLabel(long labelId, string labelName, string comment)
        {
            var val = m_labelService.UpdateLabel(labelId, labelName, comment);
            return new VS.Label(val);
        }

        /// <summary>
        /// This method gets an array of FileFolder objects that have the specified label.
        /// </summary>
        /// <param name="labelId">The label id.</param>
        /// <returns>An array of FileFolder objects.</returns>
        [OperationContract(Action = UriUID + "GetFileFoldersByLabelId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileFolder[] GetFileFoldersByLabelId(long labelId)
        {
            ArrayList files; ArrayList folders;
            // The out parameters are in the order folders, then files.
            // FindFileFoldersBySearchConditions uses files, then folders; SetArray takes
            // folders, then files in both.
            m_fileService.GetFileFoldersByLabelId(labelId, out folders, out files);

            VS.FileFolder[] retVal;
            VS.FileFolder.SetArray(out retVal, folders, files);
            return retVal;
        }

        #endregion Label
        #region Move Rename


        /// <summary>
        /// Move a folder.
        /// </summary>
        /// <param name="folderId">id of folder to move.</param>
        /// <param name="newParentFolderId">Id of new parent folder.</param>
        [OperationContract(Action = UriUID + "MoveFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void MoveFolder(long folderId, long newParentFolderId)
        {
            // The new parent is given by id. The restrictions can be checked first with
            // GetFolderMoveRestrictions.
            m_folderService.MoveFolder(folderId, newParentFolderId);
        }

        /// <summary>
        /// Determine if a folder can be moved and why not.
        /// </summary>
        /// <param name="folderId">Folder to move.</param>
        /// <param name="newParentFolderId">The destination folder.</param>
        /// <returns>List of restrictions.</returns>
        [OperationContract(Action = UriUID + "GetFolderMoveRestrictions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.DocumentRestriction[] GetFolderMoveRestrictions(long folderId, long newParentFolderId)
        {
            Connectivity.Document.Util.DocumentRestrictions retVal = m_folderService.GetFolderMoveRestrictions(folderId, newParentFolderId);
            VS.DocumentRestriction[] wsArray;
            // The server restriction collection is converted into a flat wire array.
            VS.DocumentRestriction.SetArray(out wsArray, retVal);
            return wsArray;
        }

        /// <summary>
        /// Determine if a folder can be renamed and why not.
        /// </summary>
        /// <param name="folderId">Folder to rename.</param>
        /// <param name="newFolderName">If folder will be renamed,  this is the new name.</param>
        /// <returns>List of restrictions.</returns>
        [OperationContract(Action = UriUID + "GetFolderRenameRestrictions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.DocumentRestriction[] GetFolderRenameRestrictions(long folderId, string newFolderName)
        {
            Connectivity.Document.Util.DocumentRestrictions retVal = m_folderService.GetFolderRenameRestrictions(folderId, newFolderName);
            VS.DocumentRestriction[] wsArray;
            VS.DocumentRestriction.SetArray(out wsArray, retVal);
            return wsArray;
        }

        /// <summary>
        /// Determine whether the system requires a unique file name, i.e. whether two Vault files
        /// may have the same name, regardless of their location and file type.
        /// </summary>
        /// <returns>True if Vault file names must be unique, otherwise False.</returns>
        [OperationContract(Action = UriUID + "GetUniqueFileNameRequired")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetUniqueFileNameRequired()
        {
            // The setting is read live from the service on every call.
            return m_fileService.GetUniqueFileNameRequired();
        }

        /// <summary>
        /// Set if the system requires a unique file name, i.e. whether two Vault files may have
        /// the same name, regardless of their location and file type.
        /// Note that not all client applications might comply with the setting.
        /// </summary>
        /// <param name="required">True to establish that Vault file names must be unique, otherwise False.</param>
        [OperationContract(Action = UriUID + "SetUniqueFileNameRequired")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetUniqueFileNameRequired(bool required)
        {
            // The new setting applies vault-wide.
            m_fileService.SetUniqueFileNameRequired(required);
        }

        #endregion
        #region File Attachments


        /// <summary>
        /// This method returns the flag for enable dwf publish as attachment.
        /// </summary>
        /// <returns>bool to indicate if dwf publish as attachment can be enabled</returns>
        [OperationContract(Action = UriUID + "GetEnableDWFAttachment")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetEnableDWFAttachment()
        {
            return m_fileService.GetEnableDWFAttachment();
        }

        /// <summary>
        /// This method sets flag for enable dwf publish as attachment.
        /// </summary>
        /// <param name="enabled">bool to indicate if dwf publish is enabled as an attachement</param>
        [OperationContract(Action = UriUID + "SetEnableDWFAttachment")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetEnableDWFAttachment(bool enabled)
        {
            m_fileService.SetEnableDWFAttachment(enabled);
        }

        #endregion
        #region site settings

        /// <summary>
        /// This method returns the preference location for published DWF files.
        /// </summary>
        /// <returns>dwf location</returns>
        [OperationContract(Action = UriUID + "GetDWFPublishFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string GetDWFPublishFolderLocation()
        {
            return m_fileService.GetDWFPublishFolderLocation();
        }

        /// <summary>
        /// This method sets the preference location for published DWF files.
        /// </summary>
        /// <param name="location">dwf location</param>
        [OperationContract(Action = UriUID + "SetDWFPublishFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetDWFPublishFolderLocation(string location)
        {
            m_fileService.SetDWFPublishFolderLocation(location);
        }

        /// <summary>
        /// This method returns the preference for publishing the DWF's folder hierarchy.
        /// </summary>
        /// <returns>preserveHierarchy</returns>
        [OperationContract(Action = UriUID + "GetDWFPublishPreserveFolderHierarchy")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetDWFPublishPreserveFolderHierarchy()
        {
            return m_fileService.GetDWFPublishPreserveFolderHierarchy();
        }

        /// <summary>
        /// This method sets the preference for publishing the folder hierarchy. By default, it is set to false.
        /// </summary>
        /// <param name="preserve">preserveHierarchy</param>
        [OperationContract(Action = UriUID + "SetDWFPublishPreserveFolderHierarchy")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetDWFPublishPreserveFolderHierarchy(bool preserve)
        {
            m_fileService.SetDWFPublishPreserveFolderHierarchy(preserve);
        }

        /// <summary>
        /// This method returns the preference for enforcing users into the working folder.
        /// </summary>
        /// <returns>bool </returns>
        [OperationContract(Action = UriUID + "GetEnforceWorkingFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetEnforceWorkingFolder()
        {
            return m_fileService.GetEnforceWorkingFolder();
        }

        /// <summary>
        /// This method sets the preference for enforcing users into the working folder.
        /// </summary>
        /// <param name="enforce"> bool </param>
        [OperationContract(Action = UriUID + "SetEnforceWorkingFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetEnforceWorkingFolder(bool enforce)
        {
            m_fileService.SetEnforceWorkingFolder(enforce);
        }

        /// <summary>
        /// This method returns the preference for the required working folder.
        /// </summary>
        /// <returns>required working folder</returns>
        [OperationContract(Action = UriUID + "GetRequiredWorkingFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string GetRequiredWorkingFolderLocation()
        {
            return m_fileService.GetRequiredWorkingFolderLocation();
        }

        /// <summary>
        /// This method sets the preference for the required working folder. By default, it is set to empty string.
        /// </summary>
        /// <param name="location">Specifies the required working folder location.</param>
        [OperationContract(Action = UriUID + "SetRequiredWorkingFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetRequiredWorkingFolderLocation(string location)
        {
            m_fileService.SetRequiredWorkingFolderLocation(location);
        }

        /// <summary>
        /// This method returns the preference for enforcing the master project file.
        /// </summary>
        /// <returns>The value indicating whether the project file is to be enforced.</returns>
        [OperationContract(Action = UriUID + "GetEnforceInventorProjectFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetEnforceInventorProjectFile()
        {
            return m_fileService.GetEnforceInventorProjectFile();
        }

        /// <summary>
        /// This method sets the preference for enforcing the master project file.
        /// </summary>
        /// <param name="enforce">Specifies whether the project file is to be enforced.</param>
        [OperationContract(Action = UriUID + "SetEnforceInventorProjectFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetEnforceInventorProjectFile(bool enforce)
        {
            m_fileService.SetEnforceInventorProjectFile(enforce);
        }

        /// <summary>
        /// This method returns the preference for the location of the master project file.
        /// </summary>
        /// <returns> The memoized location to the master project file.</returns>
        [OperationContract(Action = UriUID + "GetInventorProjectFileLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string GetInventorProjectFileLocation()
        {
            return m_fileService.GetInventorProjectFileLocation();
        }

        /// <summary>
        /// This method sets the preference for the location of the master project file.
        /// </summary>
        /// <param name="location">Path to the project file location.</param>
        [OperationContract(Action = UriUID + "SetInventorProjectFileLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetInventorProjectFileLocation(string location)
        {
            m_fileService.SetInventorProjectFileLocation(location);
        }

        /// <summary>
        /// This method returns the preference for the workspace synchronization file limit.
        /// </summary>
        /// <returns>The preference for the workspace synchronization file limit.</returns>
        [OperationContract(Action = UriUID + "GetWorkspaceSyncFileLimit")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public uint GetWorkspaceSyncFileLimit()
        {
            return m_fileService.GetWorkspaceSyncFileLimit();
        }

        /// <summary>
        /// This method sets the preference for the workspace synchronization file limit.
        /// </summary>
        /// <param name="limit">The workspace synchronization file limit.</param>
        [OperationContract(Action = UriUID + "SetWorkspaceSyncFileLimit")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetWorkspaceSyncFileLimit(uint limit)
        {
            m_fileService.SetWorkspaceSyncFileLimit(limit);
        }

        /// <summary>
        /// Returns the current bulk file threshold object used by the system.
        /// </summary>
        /// <returns>The bulk file threshold object.</returns>
        [OperationContract(Action = UriUID + "GetBulkFileThreshold")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.BulkFileThreshold GetBulkFileThreshold()
        {
            Connectivity.Core.Objects.BulkFileThreshold val = m_fileService.GetBulkFileThreshold();
            // The server threshold object is wrapped for the wire.
            return new VS.BulkFileThreshold(val);
        }

        /// <summary>
        /// Updates the bulk file threshold object used by the system with the provided values.
        /// </summary>
        /// <param name="warningThreshold">The warning threshold value.</param>
        /// <param name="maximumThreshold">The maximum threshold value.</param>
        [OperationContract(Action = UriUID + "SetBulkFileThreshold")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetBulkFileThreshold(uint warningThreshold, uint maximumThreshold)
        {
            // Both thresholds are passed unchecked. Any ordering rule between the warning and
            // maximum values is left to the service.
            m_fileService.SetBulkFileThreshold(warningThreshold, maximumThreshold);
        }

        /// <summary>
        /// This method returns a bitmask indicating which functions will have forced design visualization link breaks.
        /// </summary>
        /// <returns>BreakDesignVisualizationLinkCommandList indicating which commands will break the Link</returns>
        [OperationContract(Action = UriUID + "GetBreakDesignVisualizationLinkCommandList")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.BreakDesignVisualizationLinkCommandList GetBreakDesignVisualizationLinkCommandList()
        {
            BreakDesignVisualizationLinkCommandList val = m_fileService.GetBreakDesignVisualizationLinkCommandList();

            // The mask starts at zero, meaning no command breaks the link. Each true flag on the
            // server object then sets its matching bit.
            VS.BreakDesignVisualizationLinkCommandList commandList = 0;
            if (val.CategoryChange) { commandList |= VS.BreakDesignVisualizationLinkCommandList.CategoryChange; }
            if (val.Checkin) { commandList |= VS.BreakDesignVisualizationLinkCommandList.Checkin; }
            if (val.CopyDesign) { commandList |= VS.BreakDesignVisualizationLinkCommandList.CopyDesign; }
            if (val.EditProperties) { commandList |= VS.BreakDesignVisualizationLinkCommandList.EditProperties; }
            if (val.LifeCycleDefinitionChange) { commandList |= VS.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange; }
            if (val.LifeCycleStateChange) { commandList |= VS.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange; }
            if (val.ModifyAttachments) { commandList |= VS.BreakDesignVisualizationLinkCommandList.ModifyAttachments; }
            if (val.MoveFile) { commandList |= VS.BreakDesignVisualizationLinkCommandList.MoveFile; }
            if (val.MoveFolder) { commandList |= VS.BreakDesignVisualizationLinkCommandList.MoveFolder; }
            if (val.RenameFile) { commandList |= VS.BreakDesignVisualizationLinkCommandList.RenameFile; }
            if (val.RenameFolder) { commandList |= VS.BreakDesignVisualizationLinkCommandList.RenameFolder; }
            if (val.Replace) { commandList |= VS.BreakDesignVisualizationLinkCommandList.Replace; }
            if (val.RevisionSchemeChange) { commandList |= VS.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange; }
            if (val.RevisionChange) { commandList |= VS.BreakDesignVisualizationLinkCommandList.RevisionChange; }
            if (val.SyncronizeProperties) { commandList |= VS.BreakDesignVisualizationLinkCommandList.SyncronizeProperties; }
            return commandList;

        }

        /// <summary>
        /// This method sets a bitmask to indicate which commands will break the Design Visualization Link.
        /// </summary>
        /// <param name="commandList">A bitmask indicating which commands will also sever the relationship defined by the Design Visualization Link</param>
        [OperationContract(Action = UriUID + "SetBreakDesignVisualizationLinkCommandList")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetBreakDesignVisualizationLinkCommandList(VS.BreakDesignVisualizationLinkCommandList commandList)
        {
            // Each flag counts as set only when all of its bits are present in the mask. For
            // example, a mask of CategoryChange | Checkin makes both of those true and all the
            // others false.
            bool categoryChange = (commandList & VS.BreakDesignVisualizationLinkCommandList.CategoryChange) == VS.BreakDesignVisualizationLinkCommandList.CategoryChange;
            bool checkin = (commandList & VS.BreakDesignVisualizationLinkCommandList.Checkin) == VS.BreakDesignVisualizationLinkCommandList.Checkin;
            bool copyDesign = (commandList & VS.BreakDesignVisualizationLinkCommandList.CopyDesign) == VS.BreakDesignVisualizationLinkCommandList.CopyDesign;
            bool editProperties = (commandList & VS.BreakDesignVisualizationLinkCommandList.EditProperties) == VS.BreakDesignVisualizationLinkCommandList.EditProperties;
            bool lifeCycleDefinitionChange = (commandList & VS.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange) == VS.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange;
            bool lifeCycleStateChange = (commandList & VS.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange) == VS.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange;
            bool modifyAttachments = (commandList & VS.BreakDesignVisualizationLinkCommandList.ModifyAttachments) == VS.BreakDesignVisualizationLinkCommandList.ModifyAttachments;
            bool moveFile = (commandList & VS.BreakDesignVisualizationLinkCommandList.MoveFile) == VS.BreakDesignVisualizationLinkCommandList.MoveFile;
            bool moveFolder = (commandList & VS.BreakDesignVisualizationLinkCommandList.MoveFolder) == VS.BreakDesignVisualizationLinkCommandList.MoveFolder;
            bool renameFile = (commandList & VS.BreakDesignVisualizationLinkCommandList.RenameFile) == VS.BreakDesignVisualizationLinkCommandList.RenameFile;
            bool renameFolder = (commandList & VS.BreakDesignVisualizationLinkCommandList.RenameFolder) == VS.BreakDesignVisualizationLinkCommandList.RenameFolder;
            bool replace = (commandList & VS.BreakDesignVisualizationLinkCommandList.Replace) == VS.BreakDesignVisualizationLinkCommandList.Replace;
            bool revisionSchemeChange = (commandList & VS.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange) == VS.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange;
            bool revisionChange = (commandList & VS.BreakDesignVisualizationLinkCommandList.RevisionChange) == VS.BreakDesignVisualizationLinkCommandList.RevisionChange;
            bool syncronizeProperties = (commandList & VS.BreakDesignVisualizationLinkCommandList.SyncronizeProperties) == VS.BreakDesignVisualizationLinkCommandList.SyncronizeProperties;

            // The constructor takes its arguments by position, so this list must follow the
            // constructor's parameter order rather than the order of the flag tests above.
            // Swapping two neighbours would compile cleanly and still store each flag under the
            // wrong command.
            BreakDesignVisualizationLinkCommandList val = new BreakDesignVisualizationLinkCommandList(categoryChange, copyDesign, checkin, editProperties, lifeCycleDefinitionChange,
                                                                                                      lifeCycleStateChange, modifyAttachments, moveFile, moveFolder, renameFile,
                                                                                                      renameFolder, replace, revisionSchemeChange, revisionChange, syncronizeProperties);
            m_fileService.SetBreakDesignVisualizationLinkCommandList(val);
        }

        /// <summary>
        /// This method returns the new UI preference for blocking check in of design files during Design Visualization Link break out.
        /// </summary>
        /// <returns>bool </returns>
        [OperationContract(Action = UriUID + "GetBlockExplorerDesignFileCheckin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetBlockExplorerDesignFileCheckin()
        {
            // The value is returned without change.
            return m_fileService.GetBlockExplorerDesignFileCheckin();
        }

        /// <summary>
        /// This method sets the new UI preference for blocking check in of design files during Design Visualization Link break out.
        /// </summary>
        /// <param name="blockCheckin">Specifies the new UI preference for blocking check in of design files during Design Visualization Link break out.</param>
        [OperationContract(Action = UriUID + "SetBlockExplorerDesignFileCheckin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetBlockExplorerDesignFileCheckin(bool blockCheckin)
        {
            // The value is stored without change.
            m_fileService.SetBlockExplorerDesignFileCheckin(blockCheckin);
        }

        #endregion site settings
        #region File associations

        /// <summary>
        /// Get all child files [and their children recursively if child file's associations
        /// are also recursively retrieved] that have either dependency, attachment or none type
        /// associations between the parent [and its decsendants] to multiple parent files.
        /// All the results are returned in a list where the index of the list has
        /// a correspondence with the index of the passed in array of parent file ids.
        /// </summary>
        /// <param name="fileIds">Parent files to which you want the latest files to be associated</param>
        /// <param name="parentAssociationType">Association type (dependency, attachment or both) from parent to its children</param>
        /// <param name="parentRecurse">True if you want to recurse through children (i.e. get children of children as well [and so on])</param>
        /// <param name="childAssociationType">Association type (dependency, attachment or both) from a child to its parent</param>
        /// <param name="childRecurse">True if you want to recurse through parents (i.e. get parents of parents as well [and so on])</param>
        /// <param name="includeRelatedDocuments">Whether you want to include related documents in the expansion [where related documents are documents whose paths are the same to those of the given files specfied through fileIds]</param>
        /// <param name="includeHidden">Include also the hidden file (last iteration of a file) into the expansion.</param>
        /// <returns>File artifact associations in the order of search.</returns>
        [OperationContract(Action = UriUID + "GetFileAssociationsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileAssociationArray[] GetFileAssociationsByIds(long[] fileIds, VS.FileAssociationTypeEnum parentAssociationType, bool parentRecurse, VS.FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden)
        {
            FileAssociationTypeEnum parAssocType, childAssocType;

            // Any value not listed, including an undefined number cast to the enum, is treated as
            // None.
            switch (parentAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: parAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: parAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: parAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: parAssocType = FileAssociationTypeEnum.All; break;
                default: parAssocType = FileAssociationTypeEnum.None; break;
            }

            switch (childAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: childAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: childAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: childAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: childAssocType = FileAssociationTypeEnum.All; break;
                default: childAssocType = FileAssociationTypeEnum.None; break;
            }

            ArrayList assoSrv = m_fileService.GetFileAssociationsByIds(fileIds, parAssocType, parentRecurse, childAssocType, childRecurse, includeRelatedDocuments, includeHidden);
            // Entry i of the result holds the associations for parent i of the request, so the
            // service must return one list per input id, in the same order.
            VS.FileAssociationArray[] retVal = new VS.FileAssociationArray[assoSrv.Count];
            for (int i = 0; i < assoSrv.Count; i++)
            {
                ArrayList arrayList = (ArrayList)assoSrv[i];
                VS.FileAssociation[] arrayFileLinksAsso;
                VS.FileAssociation.SetArray(out arrayFileLinksAsso, arrayList);
                retVal[i] = new VS.FileAssociationArray(arrayFileLinksAsso);
            }
            return retVal;
        }

        /// <summary>
        /// Gets all child Files [and their children recursively if desired] that have either dependency,
        /// attachment or none type associations between the parent [and its descendants] to multiple
        /// parent Files [i.e. layout down the structure to the set depth and then answer all links found].
        /// Previous functions that followed only shared links [link pointing to vault paths that have Files
        /// in different releasability states] to the latest link does not have this functionality anymore.
        /// All the results are returned in a list where the index of the list has a correspondence with
        /// the index of the passed in array of parent file master ids.
        /// </summary>
        /// <param name="fileMasterIds">Array of master ids of the files for which you want the children</param>
        /// <param name="parentAssociationType">Association type (dependency, attachment or both) to its children</param>
        /// <param name="parentRecurse">True if you want to recurse through children (i.e. get children of children as well [and so on])</param>
        /// <param name="childAssociationType">Association type (dependency, attachment or both) to its parent</param>
        /// <param name="childRecurse">True if you want to recurse through parents (i.e. get parents of parents as well [and so on])</param>
        /// <param name="includeRelatedDocuments">Whether you want to include related documents in the expansion [where related documents are documents whose paths are
        /// the same to those of the given files specfied through fileIds]</param>
        /// <param name="includeHidden">Include also the hidden file (last iteration of a file) into the expansion.</param>
        /// <param name="releasedBiased">(Recommended = False) Whether released or work in progress should be fetched when conflicts exist due to migrations or legacy data.
        /// <remarks>For each root file there is a list which contains the depended and attached File arrays.
        /// The releasable states among files of attachment could be different.</remarks></param>
        [OperationContract(Action = UriUID + "GetLatestFileAssociationsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileAssociationArray[] GetLatestFileAssociationsByMasterIds(long[] fileMasterIds, VS.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse, VS.FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            FileAssociationTypeEnum parAssocType, childAssocType;

            switch (parentAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: parAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: parAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: parAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: parAssocType = FileAssociationTypeEnum.All; break;
                default: parAssocType = FileAssociationTypeEnum.None; break;
            }

            switch (childAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: childAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: childAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: childAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: childAssocType = FileAssociationTypeEnum.All; break;
                default: childAssocType = FileAssociationTypeEnum.None; break;
            }

            ArrayList assoSrv = m_fileService.GetLatestFileAssociationsByMasterIds(fileMasterIds, parAssocType, parentRecurse, childAssocType, childRecurse, includeRelatedDocuments, includeHidden, releasedBiased);
            VS.FileAssociationArray[] retVal = new VS.FileAssociationArray[assoSrv.Count];
            for (int i = 0; i < assoSrv.Count; i++)
            {
                ArrayList arrayList = (ArrayList)assoSrv[i];
                VS.FileAssociation[] arrayFileLinksAsso;
                VS.FileAssociation.SetArray(out arrayFileLinksAsso, arrayList);
                retVal[i] = new VS.FileAssociationArray(arrayFileLinksAsso);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the precise view of associations/parent children structure with overload having parent recurse flag inside.
        /// </summary>
        /// <param name="fileIds">Parent files to which you want the latest files to be associated</param>
        /// <param name="parentAssociationType">Association type (dependency, attachment or both) from parent to its children</param>
        /// <param name="parentRecurse">True if you want to recurse through parents (i.e. get parents of parents as well [and so on])</param>
        /// <param name="childAssociationType">Association type (dependency, attachment or both) from child to its parent</param>
        /// <param name="childRecurse">True if you want to recurse through children (i.e. get parents of parents as well [and so on])</param>
        /// <param name="includeRelatedDocuments">Whether you want to include related documents in the expansion [where related documents are documents whose paths
        /// are the same as those of the given files specfied through fileIds]</param>
        /// <param name="includeHidden">True if include hidden files, otherwise false.</param>
        /// <param name="releasedBiased">(Recommended = False) Whether released or work in progress should be fetched when conflicts exist due to
        /// migrations or legacy data.</param>
        /// <returns>File artifact associations in the order of search.<remarks>For each root file there is a list which contains the parented File arrays.
        /// The releasable states among files of attachment could be different.</remarks></returns>
        [OperationContract(Action = UriUID + "GetRevisionFileAssociationsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileAssociationArray[] GetRevisionFileAssociationsByIds(long[] fileIds, VS.FileAssociationTypeEnum parentAssociationType,
             bool parentRecurse, VS.FileAssociationTypeEnum childAssociationType, bool childRecurse,
             bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            FileAssociationTypeEnum parAssocType, childAssocType;

            switch (parentAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: parAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: parAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: parAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: parAssocType = FileAssociationTypeEnum.All; break;
                default: parAssocType = FileAssociationTypeEnum.None; break;
            }

            switch (childAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: childAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: childAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: childAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: childAssocType = FileAssociationTypeEnum.All; break;
                default: childAssocType = FileAssociationTypeEnum.None; break;
            }


            // This overload always passes false for date biasing.
            // GetRevisionFileAssociationsByIds2 passes the caller's value instead.
            ArrayList assoSrv = m_fileService.GetRevisionFileAssociationsByIds(fileIds, parAssocType, parentRecurse, childAssocType, childRecurse, includeRelatedDocuments, includeHidden, false, releasedBiased);
            VS.FileAssociationArray[] retVal = new VS.FileAssociationArray[assoSrv.Count];
            for (int i = 0; i < assoSrv.Count; i++)
            {
                ArrayList arrayList = (ArrayList)assoSrv[i];
                VS.FileAssociation[] arrayFileLinksAsso;
                VS.FileAssociation.SetArray(out arrayFileLinksAsso, arrayList);
                retVal[i] = new VS.FileAssociationArray(arrayFileLinksAsso);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the precise view of associations/parent children structure with overload having [replace
        /// createDateBiased:=True] parent recurse flag, and date biasing used inside.
        /// </summary>
        /// <param name="fileIds">Parent files to which you want the latest files to be associated</param>
        /// <param name="parentAssociationType">Association type (dependency, attachment or both) from parent to its children</param>
        /// <param name="parentRecurse">True if you want to recurse through parents (i.e. get parents of parents
        /// as well [and so on])</param>
        /// <param name="childAssociationType">Association type (dependency, attachment or both) from child to its
        /// parent</param>
        /// <param name="childRecurse">True if you want to recurse through children (i.e. get parents of parents
        /// as well [and so on])</param>
        /// <param name="includeRelatedDocuments">Whether you want to include related documents in the expansion
        /// [where related documents are documents whose paths are the same as those of the given files
        /// specfied through fileIds]</param>
        /// <param name="includeHidden">Set to True to include hidden files, otherwise False.</param>
        /// <param name="dateBiased">Set to True to bias solutions based on file's create dates, otherwise False.</param>
        /// <param name="releasedBiased">(Recommended = False) Whether released or work in progress should be fetched
        /// when conflicts exist due to migrations or legacy data.
        /// </param>
        /// <returns>File artifact associations in the order of search.
        /// <remarks>For each root file there is a list which contains the parented File arrays.
        /// The releasable states among files of attachment could be different.</remarks></returns>
        [OperationContract(Action = UriUID + "GetRevisionFileAssociationsByIds2")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileAssociationArray[] GetRevisionFileAssociationsByIds2(long[] fileIds, VS.FileAssociationTypeEnum parentAssociationType,
             bool parentRecurse, VS.FileAssociationTypeEnum childAssociationType, bool childRecurse,
             bool includeRelatedDocuments, bool includeHidden, bool dateBiased, bool releasedBiased)
        {
            FileAssociationTypeEnum parAssocType, childAssocType;

            switch (parentAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: parAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: parAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: parAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: parAssocType = FileAssociationTypeEnum.All; break;
                default: parAssocType = FileAssociationTypeEnum.None; break;
            }

            switch (childAssociationType)
            {

                case VS.FileAssociationTypeEnum.None: childAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: childAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: childAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: childAssocType = FileAssociationTypeEnum.All; break;
                default: childAssocType = FileAssociationTypeEnum.None; break;
            }


            // This is the same service call as in GetRevisionFileAssociationsByIds, but the
            // caller's dateBiased is passed through.
            ArrayList assoSrv = m_fileService.GetRevisionFileAssociationsByIds(fileIds, parAssocType, parentRecurse, childAssocType, childRecurse, includeRelatedDocuments, includeHidden, dateBiased, releasedBiased);
            VS.FileAssociationArray[] retVal = new VS.FileAssociationArray[assoSrv.Count];
            for (int i = 0; i < assoSrv.Count; i++)
            {
                ArrayList arrayList = (ArrayList)assoSrv[i];
                VS.FileAssociation[] arrayFileLinksAsso;
                VS.FileAssociation.SetArray(out arrayFileLinksAsso, arrayList);
                retVal[i] = new VS.FileAssociationArray(arrayFileLinksAsso);
            }
            return retVal;
        }


        /// <summary>
        /// Gets all file paths that have either dependency, attachment or none type associations between
        /// the parent and children files using the parent file iterations to these associations. Therefore
        /// any results could include earlier versions of associated files. Please use latest version
        /// to download a file and this function only to get its associated vault paths available []
        /// </summary>
        /// <param name="fileIds">Parent file to which you want the latest files to be associated</param>
        /// <param name="parentAssociationType">Association type (dependency, attachment or both) from parent to its children</param>
        /// <param name="parentRecurse">True if you want to recurse through parents (i.e. get parents of parents as well [and so on])</param>
        /// <param name="childAssociationType">Association type (dependency, attachment or both) from a child to its parent</param>
        /// <param name="childRecurse">True if you want to recurse through children (i.e. get parents of parents as well [and so on])</param>
        /// <param name="includeRelatedDocuments">Whether you want to include related documents in the expansion [where related documents are documents whose paths
        /// are the same to those of the given files specfied through fileIds]</param>
        /// <param name="includeHidden">True if include hidden files, otherwise false.</param>
        /// <returns>List of AssociateFilePath arrays; with each array containing the associations of a parent result file.</returns>
        [OperationContract(Action = UriUID + "GetAssociatedFilePathsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePathArray[] GetAssociatedFilePathsByIds(long[] fileIds, VS.FileAssociationTypeEnum parentAssociationType, bool parentRecurse, VS.FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden)
        {
            FileAssociationTypeEnum parAssocType, childAssocType;

            switch (parentAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: parAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: parAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: parAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: parAssocType = FileAssociationTypeEnum.All; break;
                default: parAssocType = FileAssociationTypeEnum.None; break;
            }

            switch (childAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: childAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: childAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: childAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: childAssocType = FileAssociationTypeEnum.All; break;
                default: childAssocType = FileAssociationTypeEnum.None; break;
            }


            ArrayList assoSrv = m_fileService.GetAssociatedFilePathsByIds(fileIds, parAssocType, parentRecurse, childAssocType, childRecurse, includeRelatedDocuments, includeHidden);
            VS.FilePathArray[] retVal = new VS.FilePathArray[assoSrv.Count];
            // Each inner list becomes one FilePathArray, keeping the order of the input ids.
            for (int i = 0; i < assoSrv.Count; i++)
            {
                VS.FilePath[] arrayFileLinksAsso;
                VS.FilePath.SetArray(out arrayFileLinksAsso, (ArrayList)assoSrv[i]);
                retVal[i] = new VS.FilePathArray(arrayFileLinksAsso);
            }
            return retVal;
        }

        /// <summary>
        /// Gets all file paths that have either dependency, attachment or none type associations between the parent and children files.
        /// Previous functions that followed only shared links [link pointing to vault paths that have Files in different releasability states]
        /// to the latest link does not have this functionality anymore.
        /// All the results are returned in a list where the index of the list has a correspondence with the index of the passed in
        /// array of parent file ids.
        /// The function provides a Precise view of what the parented links look like when
        /// releasedBiased is in either setting [see GetFileChildren function for the future fortified link browsing
        /// design]
        /// </summary>
        /// <param name="fileIds">Array of file ids for which you want the children</param>
        /// <param name="parentAssociationType">Association type (dependency, attachment or both) from parent to its children</param>
        /// <param name="parentRecurse">True if you want to recurse through parents (i.e. get parents of parents as well [and so on])</param>
        /// <param name="childAssociationType">Association type (dependency, attachment or both) from child to its parent</param>
        /// <param name="childRecurse">True if you want to recurse through children (i.e. get parents of parents as well [and so on])</param>
        /// <param name="includeRelatedDocuments">Whether you want to include related documents in the expansion [where related documents are documents whose paths
        /// are the same to those of the given files specfied through fileIds]</param>
        /// <param name="includeHidden">Set to true to include hidden files, otherwise False.</param>
        /// <param name="releasedBiased">(Recommended = False) Whether released or work in progress should be fetched when conflicts exist due to migrations or legacy data.</param>
        /// <returns>List of AssociateFilePath arrays; with each array containing the associations of a parent result file.</returns>
        [OperationContract(Action = UriUID + "GetRevisionAssociatedFilePathsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePathArray[] GetRevisionAssociatedFilePathsByIds(long[] fileIds, VS.FileAssociationTypeEnum parentAssociationType, bool parentRecurse, VS.FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            FileAssociationTypeEnum parAssocType, childAssocType;

            switch (parentAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: parAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: parAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: parAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: parAssocType = FileAssociationTypeEnum.All; break;
                default: parAssocType = FileAssociationTypeEnum.None; break;
            }

            switch (childAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: childAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: childAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: childAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: childAssocType = FileAssociationTypeEnum.All; break;
                default: childAssocType = FileAssociationTypeEnum.None; break;
            }


            ArrayList assoSrv = m_fileService.GetRevisionAssociatedFilePathsByIds(fileIds, parAssocType, parentRecurse, childAssocType, childRecurse, includeRelatedDocuments, includeHidden, releasedBiased);
            VS.FilePathArray[] retVal = new VS.FilePathArray[assoSrv.Count];
            for (int i = 0; i < assoSrv.Count; i++)
            {
                VS.FilePath[] arrayFileLinksAsso;
                VS.FilePath.SetArray(out arrayFileLinksAsso, (ArrayList)assoSrv[i]);
                retVal[i] = new VS.FilePathArray(arrayFileLinksAsso);
            }
            return retVal;
        }

        /// <summary>
        /// Gets all file paths that have either dependency, attachment or none type associations between the parent and children files using the latest iteration of these.
        /// </summary>
        /// <param name="fileMasterIds">Parent masterIds to which you want the latest files to be associated</param>
        /// <param name="parentAssociationType">Association type (dependency, attachment or both) from parent to its children</param>
        /// <param name="parentRecurse">True if you want to recurse through parents (i.e. get parents of parents as well [and so on])</param>
        /// <param name="childAssociationType">Association type (dependency, attachment or both) from a child to its parent</param>
        /// <param name="childRecurse">True if you want to recurse through children (i.e. get parents of parents as well [and so on])</param>
        /// <param name="includeRelatedDocuments">Whether you want to include related documents in the expansion [where related documents are documents whose paths are the same to those of the given files specfied through fileIds]</param>
        /// <param name="includeHidden">True if to include hidden files, false if only visible.</param>
        /// <param name="releasedBiased">(Recommended = False) Whether released or work in progress should be fetched when conflicts exist due to migrations or legacy data.</param>
        /// <returns>List of AssociateFilePath arrays; with each array containing the associations of a parent result file.</returns>
        /// <remarks>For each root file there is a list which contains the depended File arrays. The releasable states among attached files could be different.</remarks>
        [OperationContract(Action = UriUID + "GetLatestAssociatedFilePathsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FilePathArray[] GetLatestAssociatedFilePathsByMasterIds(long[] fileMasterIds, VS.FileAssociationTypeEnum parentAssociationType, bool parentRecurse, VS.FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            FileAssociationTypeEnum parAssocType, childAssocType;

            switch (parentAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: parAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: parAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: parAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: parAssocType = FileAssociationTypeEnum.All; break;
                default: parAssocType = FileAssociationTypeEnum.None; break;
            }

            switch (childAssociationType)
            {
                case VS.FileAssociationTypeEnum.None: childAssocType = FileAssociationTypeEnum.None; break;
                case VS.FileAssociationTypeEnum.Dependency: childAssocType = FileAssociationTypeEnum.Dependency; break;
                case VS.FileAssociationTypeEnum.Attachment: childAssocType = FileAssociationTypeEnum.Attachment; break;
                case VS.FileAssociationTypeEnum.All: childAssocType = FileAssociationTypeEnum.All; break;
                default: childAssocType = FileAssociationTypeEnum.None; break;
            }


            ArrayList assoSrv = m_fileService.GetLatestAssociatedFilePathsByMasterIds(fileMasterIds, parAssocType, parentRecurse, childAssocType, childRecurse, includeRelatedDocuments, includeHidden, releasedBiased);
            VS.FilePathArray[] retVal = new VS.FilePathArray[assoSrv.Count];
            for (int i = 0; i < assoSrv.Count; i++)
            {
                VS.FilePath[] arrayFileLinksAsso;
                VS.FilePath.SetArray(out arrayFileLinksAsso, (ArrayList)assoSrv[i]);
                retVal[i] = new VS.FilePathArray(arrayFileLinksAsso);
            }
            return retVal;
        }

        /// <summary>
        /// Validate the Bill of Material for the requested file. This will check the current state of the Files
        /// identified in the BOM and will assure that the document topology records are correctly recorded for the
        /// known closure of the request file. The closure of the BOM represents the set of dependency and containment
        /// references that define the minimum content set necessary to replicate the assembled state of the requested
        /// document. The BOM validation will also evaluate any instance locations that participate in the closure. If
        /// the instance location is a reference, the condition of the reference will be checked to assure
        /// that the file is accessible and that the reference has resolved to the latest version.
        /// </summary>
        /// <param name="fileId">File Iteration for a file that has a BOM defined.</param>
        [OperationContract(Action = UriUID + "ValidateBOMByFileId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool ValidateBOMByFileId(long fileId)
        {
            // Validation runs on the server, and only its true or false result is returned.
            return m_fileService.ValidateBOMByFileId(fileId);
        }

        #endregion
        #region Print Service

        /// <summary>
        /// Return all properties that are applicable to metadata writeback of DesignTracking properties.
        /// This returns both Vault property information as well as Active Design system information for the
        /// named file.
        /// </summary>
        /// <param name="fileId">Get metadata for the file identified by fileId.</param>
        /// <param name="uniqueId">Get metadata for a specific component, identified by uniqueId, of the file identified by fileId.</param>
        /// <returns>Array of properties that can be writeback against the current values.</returns>
        [OperationContract(Action = UriUID + "GetComponentProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.ComponentWritebackProperty[] GetComponentProperties(long fileId, string uniqueId)
        {
            ArrayList val = m_propertyService.GetComponentProperties(fileId, uniqueId);
            VS.ComponentWritebackProperty[] retVal;
            VS.ComponentWritebackProperty.SetArray(out retVal, val);
            return retVal;
        }


        /// <summary>
        /// This method adds a new property definition for a component.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="dataType">The data type for the property.</param>
        /// <returns>Object representing the newly created property.</returns>
        [OperationContract(Action = UriUID + "AddComponentCustomPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.PropertyDefinition AddComponentCustomPropertyDefinition(string name, VS.DataType dataType)
        {
            PropertyDefinition val = m_propertyService.AddComponentCustomPropertyDefinition(name, dataType);
            VS.PropertyDefinition retVal = null;
            // A null result from the service is returned as null instead of being wrapped.
            if (val != null)
            {
                retVal = new VS.PropertyDefinition(val);
            }
            return retVal;
        }

        /// <summary>
        /// This method deletes a user defined property from the vault passed
        /// in the property def is and will only delete custom attributes
        /// if the associated properties/attributes are attached to one
        /// or more files, the delete will fail
        /// </summary>
        /// <param name="propertyDefId">Specifies the property ID that is to be deleted.</param>
        [OperationContract(Action = UriUID + "DeleteComponentCustomPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteComponentCustomPropertyDefinition(long propertyDefId)
        {
            m_propertyService.DeleteComponentCustomPropertyDefinition(propertyDefId);
        }

        #endregion Print Service
        #region File Versions

        /// <summary>
        /// This method is used to determine if a file iteration can be purged. It returns an array of objects that show what
        /// file versions can and cannot be purged.
        /// </summary>
        /// <param name="fileMasterIds">An array of file master id's.</param>
        /// <param name="deleteUncontrolledVersions">Set this to true to delete all uncontrolled versions.</param>
        /// <param name="keepCount">Retain at least this many version.</param>
        /// <param name="minAge">Set this to a relative time to delete all version older than this time. -1 indicates not to check.</param>
        /// <param name="comment">A comment that appears in the History tab when the version is deleted.</param>
        /// <returns>An array of FileDeleteRestrictionEx objects which detail why the files cannot be deleted.</returns>
        [OperationContract(Action = UriUID + "GetFileVersionDeleteRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteRestrictionEx[] GetFileVersionDeleteRestrictionsByMasterIds(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            // minAge is passed through as given. The documentation above says that -1 disables the
            // age check.
            ArrayList resArrArr = m_fileService.GetFilePurgeRestrictionsByMasterIds(fileMasterIds,
                                                                                    deleteUncontrolledVersions,
                                                                                    keepCount,
                                                                                    minAge,
                                                                                    comment);
            // Purge restrictions are returned without any purge being carried out.
            return VS.FileDeleteRestrictionEx.ToArray(resArrArr);
        }

        /// <summary>
        /// This method deletes the file iteration older than the minAge (which may be ticks, weeks, or years) for
        /// each file master Id's specified.
        /// </summary>
        /// <param name="fileMasterIds">An array of file master id's.</param>
        /// <param name="deleteUncontrolledVersions">Set this to true to delete all uncontrolled versions.</param>
        /// <param name="keepCount">Retain at least this many version.</param>
        /// <param name="minAge">Set this to a relative time to delete all version older than this time. -1 indicates not to check.</param>
        /// <param name="comment">A comment that appears in the History tab when the version is deleted.</param>
        /// <returns>Returns an array of purged files.</returns>
        [OperationContract(Action = UriUID + "DeleteFileVersionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteStatus[] DeleteFileVersionsByMasterIds(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            // This is the restricted purge. DeleteFileVersionsByMasterIdsUnconditional calls the
            // unconditional variant with the same arguments.
            ArrayList resArrArr = m_fileService.PurgeFilesByMasterIds(fileMasterIds,
                                                                      deleteUncontrolledVersions,
                                                                      keepCount,
                                                                      minAge,
                                                                      comment);
            return VS.FileDeleteStatus.ToArray(resArrArr);
        }

        /// <summary>
        /// This method deletes the file iteration older than the minAge (which may be ticks, weeks, or years) for each file master Id's specified.
        /// </summary>
        /// <param name="fileMasterIds">An array of file master id's.</param>
        /// <param name="deleteUncontrolledVersions">Set this to true to delete all uncontrolled versions.</param>
        /// <param name="keepCount">Retain at least this many version.</param>
        /// <param name="minAge">Set this to a relative time to delete all version older than this time. -1 indicates not to check.</param>
        /// <param name="comment">A comment that appears in the History tab when the version is deleted.</param>
        /// <returns>Returns an array of purged files.</returns>
        /// <remarks>Restrictions are ignored</remarks>
        [OperationContract(Action = UriUID + "DeleteFileVersionsByMasterIdsUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteStatus[] DeleteFileVersionsByMasterIdsUnconditional(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            ArrayList resArrArr = m_fileService.PurgeFilesByMasterIdsUnconditional(fileMasterIds,
                                                                                   deleteUncontrolledVersions,
                                                                                   keepCount,
                                                                                   minAge,
                                                                                   comment);
            return VS.FileDeleteStatus.ToArray(resArrArr);
        }


        /// <summary>
        /// This method gets the TrackFileStatus setting value.
        /// </summary>
        /// <returns>Boolean</returns>
        [OperationContract(Action = UriUID + "GetTrackFileStatus")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetTrackFileStatus()
        {
            return m_fileService.GetTrackFileStatus();
        }

        /// <summary>
        /// Set the track file status preference.
        /// </summary>
        /// <param name="trackStatus">Indicates the TrackFileStatus setting.</param>
        [OperationContract(Action = UriUID + "SetTrackFileStatus")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetTrackFileStatus(bool trackStatus)
        {
            m_fileService.SetTrackFileStatus(trackStatus);
        }

        /// <summary>
        /// This method returns the version filter configuration XML string with all the properties that are being tracked.
        /// </summary>
        /// <returns>The XML confguration of properties that are being tracked.</returns>
        [OperationContract(Action = UriUID + "GetFilterConfigXml")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string GetFilterConfigXml()
        {
            return m_propertyService.GetFilterConfigXml();
        }

        /// <summary>
        /// This web method removes the file iteration based on the array of file iteration id's provided.
        /// </summary>
        /// <param name="fileIds">File iteration ids</param>
        /// <returns>The deleted file delete status object.</returns>
        [OperationContract(Action = UriUID + "DeleteFileVersions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteStatus[] DeleteFileVersions(long[] fileIds)
        {
            // Purge by iteration ids. The status array reports the outcome for each id.
            ArrayList resArr = m_fileService.PurgeFilesByIterationIds(fileIds);
            return VS.FileDeleteStatus.ToArray(resArr);
        }

        /// <summary>
        /// This web method removes the file iteration based on the array of file iteration id's provided.
        /// </summary>
        /// <param name="fileIds">File iteration ids</param>
        /// <returns>(Unconditionally) The deleted file delete status object.</returns>
        [OperationContract(Action = UriUID + "DeleteFileVersionsUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteStatus[] DeleteFileVersionsUnconditional(long[] fileIds)
        {
            ArrayList resArr = m_fileService.PurgeFilesByIterationIdsUnconditional(fileIds);
            return VS.FileDeleteStatus.ToArray(resArr);
        }

        /// <summary>
        /// The method will update the file to the specified lifecycle state. If the update is successful, a file with a new file iteration is returned.
        /// </summary>
        /// <param name="fileMasterId">The master ID of the file.</param>
        /// <param name="fileStatus">Specifies the fileStatus for the update.</param>
        /// <example>Utilize GetFileLifeCycleStates method to get the state of file</example>
        [OperationContract(Action = UriUID + "SetFileStatusByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File SetFileStatusByMasterId(long fileMasterId, VS.FileStatus fileStatus)
        {
            // A successful status change creates a new iteration, and that new iteration is
            // returned.
            var val = m_fileService.SetFileStatusByMasterId(fileMasterId, fileStatus);
            return new VS.File(val);
        }

        /// <summary>
        /// The method will update the files to the specified lifecycle state. If the update is successful, a file with a new file iteration is returned.
        /// </summary>
        /// <param name="fileMasterIds">The master ID's of the files.</param>
        /// <param name="fileStatus">Specifies the fileStatus for the update.</param>
        /// <example>Utilize GetFileLifeCycleStates method to get the state of file</example>
        [OperationContract(Action = UriUID + "SetFileStatusByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] SetFileStatusByMasterIds(long[] fileMasterIds, VS.FileStatus fileStatus)
        {
            ArrayList val = m_fileService.SetFileStatusByMasterIds(fileMasterIds, fileStatus);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// Tests if files can be set to specified file status by the current user. If action is not permmited an exception will be thrown otherwise null is returned.
        /// </summary>
        /// <param name="fileMasterIds">Array of master ids of files to test</param>
        /// <param name="fileStatus">Desired status of the files</param>
        [OperationContract(Action = UriUID + "GetFileStatusSetRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.DocumentRestrictionArray[] GetFileStatusSetRestrictionsByMasterIds(long[] fileMasterIds, VS.FileStatus fileStatus)
        {
            ArrayList retVal = m_fileService.GetSetFileStatusByMasterIdsRestrictions(fileMasterIds, fileStatus);
            VS.DocumentRestrictionArray[] wsArray;
            // The restrictions are grouped into one array per master id.
            VS.DocumentRestrictionArray.SetArray(out wsArray, retVal);
            return wsArray;
        }

        /// <summary>
        /// This web method finds all the iterations that can be removed (Purged)
        /// for the specified file iteration id's.
        /// </summary>
        /// <param name="fileIds">File iteration ids</param>
        /// <returns>An array of FileDeleteRestrictionEx objects that contain a text reason
        /// why the file(s) cannot be deleted, if the the array length is zero all iterations
        /// can be deleted.</returns>
        [OperationContract(Action = UriUID + "GetFileVersionDeleteRestrictionsByFileIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileDeleteRestrictionEx[] GetFileVersionDeleteRestrictionsByFileIds(long[] fileIds)
        {
            ArrayList resArr = m_fileService.GetFilePurgeRestrictionsByIterationIds(fileIds);
            // An empty array means every requested iteration can be purged.
            return VS.FileDeleteRestrictionEx.ToArray(resArr);
        }

        #endregion
        #region FileNamingScheme

        /// <summary>
        /// Add a new scheme to the system.
        /// </summary>
        /// <param name="scheme">Contains the scheme data.</param>
        /// <returns>The scheme with its ID filled in.</returns>
        [OperationContract(Action = UriUID + "AddFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileNamingScheme AddFileNamingScheme(VS.FileNamingScheme scheme)
        {
            // A null scheme is rejected before any conversion, which would otherwise fail on the
            // first member access.
            if (scheme == null)
            {
                throw new DocumentException(DocServiceErrCodes.PASSED_IN_NULL);
            }

            // The wire scheme is copied field by field into the server type. The Id is passed
            // through, and the service returns the stored scheme.
            var val = m_fileService.AddFileNamingScheme(new Document.Objects.FileNamingScheme(scheme.Id, scheme.Name, scheme.Description,
                scheme.Prefix, scheme.Suffix, scheme.StartNumber, scheme.FieldLength, scheme.IsDefault));
            return new VS.FileNamingScheme(val);
        }

        /// <summary>
        /// Update an existing scheme to the system.
        /// </summary>
        /// <param name="scheme">Contains the scheme data.</param>
        [OperationContract(Action = UriUID + "UpdateFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void UpdateFileNamingScheme(VS.FileNamingScheme scheme)
        {
            if (scheme == null)
            {
                throw new DocumentException(DocServiceErrCodes.PASSED_IN_NULL);
            }

            m_fileService.UpdateFileNamingScheme(new Document.Objects.FileNamingScheme(scheme.Id, scheme.Name, scheme.Description,
                scheme.Prefix, scheme.Suffix, scheme.StartNumber, scheme.FieldLength, scheme.IsDefault));
        }

        /// <summary>
        /// Remove a naming scheme from the system.
        /// </summary>
        /// <param name="schemeId">Contains the scheme id.</param>
        [OperationContract(Action = UriUID + "DeleteFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteFileNamingScheme(long schemeId)
        {
            m_fileService.DeleteFileNamingScheme(schemeId);
        }

        /// <summary>
        /// Assign the specified scheme as the default.
        /// </summary>
        /// <param name="schemeId">Contains the scheme id.</param>
        [OperationContract(Action = UriUID + "SetDefaultFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetDefaultFileNamingScheme(long schemeId)
        {
            m_fileService.SetDefaultFileNamingScheme(schemeId);
        }

        /// <summary>
        /// Retrieve a list of available schemes.
        /// </summary>
        /// <returns>An array list of Scheme objects.</returns>
        [OperationContract(Action = UriUID + "GetAllFileNamingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileNamingScheme[] GetAllFileNamingSchemes()
        {
            ArrayList val = m_fileService.GetFileNamingSchemes();
            // The schemes are returned as the service lists them.
            return VS.FileNamingScheme.ToArray(val);
        }

        /// <summary>
        /// Reserve a number(s) from the given scheme.
        /// </summary>
        /// <param name="fileNamingSchemeId">Id of the file naming scheme.</param>
        /// <param name="size">Number of reservations desired.</param>
        /// <returns>An array of reservations.</returns>
        [OperationContract(Action = UriUID + "ReserveFileNamingDescriptions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileNamingDescription[] ReserveFileNamingDescriptions(long fileNamingSchemeId, int size)
        {
            // The number of reservations is taken from size and passed straight to the service.
            return VS.FileNamingDescription.ToArray(m_fileService.ReserveFileNamingDescriptions(fileNamingSchemeId, size));
        }

        /// <summary>
        /// This method allows a client to rollback a number. The client has to provide an array of Reservations.
        /// </summary>
        /// <param name="descriptions">The map of naming schemes to counter value/s.</param>
        [OperationContract(Action = UriUID + "RollbackFileNamingDescriptions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void RollbackFileNamingDescriptions(VS.FileNamingDescription[] descriptions)
        {
            // Null, empty, and any null element are all rejected before the service is called. So
            // the rollback is never attempted on only part of the input.
            if (descriptions == null || descriptions.Length == 0)
            {
                throw new DocumentException(DocServiceErrCodes.PASSED_IN_NULL);
            }
            foreach (var desc in descriptions)
            {
                if (desc == null)
                {
                    throw new DocumentException(DocServiceErrCodes.PASSED_IN_NULL);
                }
            }

            m_fileService.RollbackFileNamingDescriptions(VS.FileNamingDescription.FromArray(descriptions));
        }

        #endregion
        #region Design Visualization

        /// <summary>
        /// This method takes a file and adds a Design Visualization File attachment if the attachment is not already present.
        /// </summary>
        /// <param name="fileId">The Id of the file, ie CAD model, to which the attachment will be associated.</param>
        /// <param name="attachment">The Design Visualization File attachment object.</param>
        /// <returns>No return value.</returns>
        [OperationContract(Action = UriUID + "AddDesignVisualizationFileAttachment")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void AddDesignVisualizationFileAttachment(long fileId, VS.FileAssociationParam attachment)
        {
            // The wire association's fields are copied one by one, and the last constructor
            // argument is always an empty string.
            FileAssociationParam fileAtt = new FileAssociationParam(attachment.m_childFileId, attachment.m_type, attachment.m_source, attachment.m_refId, attachment.m_expectedVaultPath, string.Empty);
            m_fileService.AddDesignVisualizationFileAttachment(fileId, fileAtt);
        }

        /// <summary>
        /// This method sets the Design Visualization File attachment identified by fileId to the passed in Status.
        /// </summary>
        /// <param name="fileId">fileId of the Design Visualization File Attachment.</param>
        /// <param name="status">The DesignVisualizationAttachmentStatus of the file.</param>
        /// <returns>No return value.</returns>
        [OperationContract(Action = UriUID + "SetDesignVisualizationAttachmentStatusById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetDesignVisualizationAttachmentStatusById(long fileId, VS.DesignVisualizationAttachmentStatus status)
        {
            // The wire status converts to the server status type by number.
            DesignVisualizationAttachmentStatus val = (DesignVisualizationAttachmentStatus)status;
            m_fileService.SetDesignVisualizationAttachmentStatusById(fileId, val);
        }

        /// <summary>
        /// This method returns all existing local and global Design Visualization File attachments for fileMasterIds.
        /// Also returns the following information
        /// - file id of the CAD model that this is an attachment of
        /// - file path of the CAD model that this is an attachment of
        /// - latest version of the CAD model
        /// - the design visualization status of this Design Visualization File attachment (usually Stale if multiple attachments exist)
        /// - the role status if any
        /// If fileMasterId passed in does not exist then the status is set to dvsNotCreated and the fileId parameter is set to -1.
        /// </summary>
        /// <param name="fileMasterIds">File mater Ids to get the Design Visualization File attachments.</param>
        /// <returns>Design Visualization File attachments of these fileMasterIds</returns>
        [OperationContract(Action = UriUID + "GetDesignVisualizationAttachmentsByFileMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.FileAssociationArray[] GetDesignVisualizationAttachmentsByFileMasterIds(long[] fileMasterIds)
        {
            ArrayList retVal = m_fileService.GetDesignVisualizationAttachmentsByFileMasterIds(fileMasterIds);
            // Entry i holds the attachments for fileMasterIds[i].
            VS.FileAssociationArray[] retValWs = new VS.FileAssociationArray[retVal.Count];
            for (int i = 0; i < retVal.Count; i++)
            {
                ArrayList arrayList = (ArrayList)retVal[i];
                VS.FileAssociation[] arrayFileLinksAsso;
                VS.FileAssociation.SetArray(out arrayFileLinksAsso, arrayList);
                retValWs[i] = new VS.FileAssociationArray(arrayFileLinksAsso);
            }
            return retValWs;
        }

        #endregion
        #region Life Cycle Management

        /// <summary>
        /// This method generates a file number through a numbering scheme. If field inputs are included, then
        /// they will be applied to the text input fields of the numbering scheme.
        /// </summary>
        /// <param name="numberingSchemeId">Setting this parameter will force the web method to generate a file number based on this numbering scheme.</param>
        /// <param name="fieldInputs">Input values in the fields input array can represent one of the following: 1) Incremental integer field, where the input string is the integer string that should be used for the field. In this situation, the incremental integer string's length must be equal to the length of the field's input length.2) Container name field. In this situation, the input string would be the container's name string.3) Serial number field or state entry field. In this situation, the input string would be null or empty string.</param>
        /// <returns>The generated file number.</returns>
        [OperationContract(Action = UriUID + "GenerateFileNumber")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string GenerateFileNumber(long numberingSchemeId, string[] fieldInputs)
        {
            // A null fieldInputs is allowed and passed through, but an empty array is rejected as
            // inconsistent.
            if (fieldInputs != null && fieldInputs.Length == 0)
            {
                throw new CoreException(CoreErrCodes.PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES);
            }
            return m_fileService.GenerateADMSNumber(numberingSchemeId, fieldInputs);
        }

        /// <summary>
        /// Generate file numbers based on the numbering schemeIds and the field inputs.
        /// Given the non-empty arrays numberingSchemeIds and fieldInputs, they must have the same array size.
        /// In other words, numberingSchemeIds[0] and fieldInputs[0] form a pair of numbering scheme/field inputs for which a file number will be generated.
        /// numberingSchemeIds[1] and fieldInputs[1] form a pair of numbering scheme/field inputs for which another file number will be generated and so on.
        /// The same rule applies for all the other matching array pairs.
        /// In addition, if fieldInputs is null, then numberingSchemeIds is the array input that will be considered.
        /// </summary>
        /// <param name="numberingSchemeIds">An array of numbering scheme ids used to generate file numbers.</param>
        /// <param name="fieldInputs">An array of string arrays containing the field input values.</param>
        /// <returns>An array of generated file numbers.</returns>
        [OperationContract(Action = UriUID + "GenerateFileNumbers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string[] GenerateFileNumbers(long[] numberingSchemeIds, VS.StringArray[] fieldInputs)
        {
            // A null fieldInputs means the schemes need no field input, and only the ids are
            // forwarded.
            if (fieldInputs == null)
            {
                return m_fileService.GenerateADMSNumbers(numberingSchemeIds, null);
            }
            
            // An empty array, as opposed to a null one, is rejected.
            if (fieldInputs.Length == 0)
            {
                throw new CoreException(CoreErrCodes.PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES);
            }
            
            string[][] inputArray = new string[fieldInputs.Length][];
            for (int i = 0; i < fieldInputs.Length; ++i)
            {
                VS.StringArray input = fieldInputs[i];
                // A null entry is rejected, but an entry whose Items is null is passed on
                // unchanged.
                if (input == null)
                {
                    throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS);
                }

                // The jagged array keeps index i paired with numberingSchemeIds[i].
                inputArray[i] = input.Items;
            }
            return m_fileService.GenerateADMSNumbers(numberingSchemeIds, inputArray);
        }

        /// <summary>
        /// This method adds a numbered by descriptor to the Vault. Once added, the scheme can be used to generate Vault Ids for file names.
        /// </summary>
        /// <param name="name">The name of the new numbering scheme.</param>
        /// <param name="fields">The contents of the numbering scheme, specifically how the name of the ADMS is generated.</param>
        /// <param name="toUpperCase">Indicates whether the string should be converted to upper case.</param>
        /// <returns>Returns information about the numbering scheme.</returns>
        [OperationContract(Action = UriUID + "AddNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription AddNumberingScheme(string name, global::Connectivity.Web.Services.Objects.v16.NumberingSchemeField[] fields, bool toUpperCase)
        {
            // The name must be non-empty and at least one field is required. The same rule applies
            // in UpdateNumberingScheme.
            if (name == null || name.Length == 0 || fields == null || fields.Length == 0)
            {
                throw new CoreException(CoreErrCodes.PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES);
            }

            Connectivity.Core.Objects.NumberingSchemeField[] fls = new Connectivity.Core.Objects.NumberingSchemeField[fields.Length];

            for (int i = 0; i < fields.Length; i++)
            {
                // The fields keep their order, which defines the order of the parts in the
                // generated number.
                fls[i] = fields[i].Convert();
            }
            return new global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription(m_fileService.AddNumberingScheme(name, fls, toUpperCase));
        }

        /// <summary>
        /// This method modifies an existing numbering scheme.
        /// </summary>
        /// <param name="schemeId">The identifier of the numbering scheme to change.</param>
        /// <param name="name">The renamed name of the numbering scheme.</param>
        /// <param name="fields">The ordered list of numbering scheme fields.</param>
        /// <param name="toUpperCase">True if the input should be converted to uppercase.</param>
        /// <returns>The data about the numbering scheme that was changed.</returns>
        [OperationContract(Action = UriUID + "UpdateNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription UpdateNumberingScheme(long schemeId, string name, global::Connectivity.Web.Services.Objects.v16.NumberingSchemeField[] fields, bool toUpperCase)
        {
            if (name == null || name.Length == 0 || fields == null || fields.Length == 0)
            {
                throw new CoreException(CoreErrCodes.PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES);
            }

            Connectivity.Core.Objects.NumberingSchemeField[] fls = new Connectivity.Core.Objects.NumberingSchemeField[fields.Length];

            for (int i = 0; i < fields.Length; i++)
            {
                fls[i] = fields[i].Convert();
            }
            return new global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription(m_fileService.UpdateNumberingScheme(schemeId, name, fls, toUpperCase));
        }

        /// <summary>
        /// Delete a numbering scheme.
        /// </summary>
        /// <param name="numberingSchemeId">The numbering scheme to delete.</param>
        [OperationContract(Action = UriUID + "DeleteNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteNumberingScheme(long numberingSchemeId)
        {
            m_fileService.DeleteNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Delete a numbering scheme unconditionally, This will delete the schema even
        /// if it is associated with a life cycle definition.
        /// </summary>
        /// <param name="numberingSchemeId">The numbering scheme id</param>
        [OperationContract(Action = UriUID + "DeleteNumberingSchemeUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteNumberingSchemeUnconditional(long numberingSchemeId)
        {
            m_fileService.DeleteNumberingSchemeUnconditional(numberingSchemeId);
        }

        /// <summary>
        /// Activate the specified numbering schemes.
        /// </summary>
        /// <param name="numberingSchemeIds">An array of numbering scheme ids for the numbering schemes to activate.</param>
        /// <returns>The newly activated numbering scheme descriptions.</returns>
        [OperationContract(Action = UriUID + "ActivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] ActivateNumberingSchemes(long[] numberingSchemeIds)
        {
            // Null and empty id lists are rejected before reaching the service.
            // DeactivateNumberingSchemes applies the same rule.
            if (numberingSchemeIds == null || numberingSchemeIds.Length == 0)
            {
                throw new CoreException(CoreErrCodes.PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES);
            }

            Connectivity.Core.Objects.NumberingSchemeDescription[] retVal = m_fileService.ActivateNumberingSchemes(numberingSchemeIds);
            // The service returns the descriptions of the newly activated schemes, which are
            // wrapped for the wire.
            return global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(retVal);
        }

        /// <summary>
        /// Deactivate the specified numbering schemes.
        /// </summary>
        /// <param name="numberingSchemeIds">An array of numbering scheme ids for the numbering schemes to deactivate.</param>
        /// <returns>The deactivated numbering scheme descriptions.</returns>
        [OperationContract(Action = UriUID + "DeactivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] DeactivateNumberingSchemes(long[] numberingSchemeIds)
        {
            if (numberingSchemeIds == null || numberingSchemeIds.Length == 0)
            {
                throw new CoreException(CoreErrCodes.PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES);
            }

            Connectivity.Core.Objects.NumberingSchemeDescription[] retVal = m_fileService.DeactivateNumberingSchemes(numberingSchemeIds);
            return global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(retVal);
        }

        /// <summary>
        /// Assign the specified numbering scheme as the default.
        /// </summary>
        /// <param name="numberingSchemeId">Id of the numbering scheme to select for use.</param>
        [OperationContract(Action = UriUID + "SetDefaultNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetDefaultNumberingScheme(long numberingSchemeId)
        {
            m_fileService.SetDefaultNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Retrieve a list of schemes of the given type.
        /// </summary>
        /// <param name="nst">numbering scheme type - general or file</param>
        /// <returns>An array of scheme objects.</returns>
        [OperationContract(Action = UriUID + "GetNumberingSchemesByType")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] GetNumberingSchemesByType(Connectivity.Core.Objects.NumSchmType nst)
        {
            Connectivity.Core.Objects.NumberingSchemeDescription[] retVal = m_fileService.GetNumberingSchemesByType(nst);
            // The scheme type is passed straight through to the service.
            return global::Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(retVal);
        }

        #endregion LifeCycle Management

        /// <summary>
        /// This method returns a list of content source IDs associated with a list of file iteration IDs.
        /// </summary>
        /// <param name="fileIds">List of file iteration IDs.</param>
        /// <returns>List of content source IDs.</returns>
        [OperationContract(Action = UriUID + "GetContentSourceIdsByFileIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public long[] GetContentSourceIdsByFileIds(long[] fileIds)
        {
            // A null input gives a null result, not an empty array.
            if (fileIds == null)
            {
                return null;
            }

            // get content source IDs
            ArrayList retVal = m_propertyService.GetContentSourceIdByFileId(fileIds);
            // A null from the service is also passed through as null.
            if (retVal == null)
            {
                return null;
            }

            // convert array to array of longs
            long[] retValLongs = new long[retVal.Count];
            for (int i = 0; i < retVal.Count; i++)
            {
                // This is an unboxing cast, so every element must be a boxed long. A boxed int
                // would throw InvalidCastException.
                retValLongs[i] = (long)retVal[i];
            }

            return retValLongs;
        }

        #region Content Source

        /// <summary>
        /// This method returns CtntScrDef for a Content Source file, not working on Vault file object.
        /// </summary>
        /// <param name="fileMasterId">File master id of a content source file, not working on the Vault file.</param>
        /// <param name="allowSync">True if the server should be allowed to sync to nearline/online based on policy to obtain the file contents.</param>
        /// <returns>Array of Content Source Property Definitions.</returns>
        [OperationContract(Action = UriUID + "GetContentSourcePropertyDefinitionsByFileMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.ContentSourcePropertyDefinition[] GetContentSourcePropertyDefinitionsByFileMasterId(long fileMasterId, bool allowSync)
        {
            Connectivity.Server.Proxies.FilestoreService.CtntSrcPropDef[] serverDefs = null;
            Document.Objects.File file = m_fileService.GetLatestFileByMasterId(fileMasterId);
            
            // The content source definitions are read from the latest iteration of the master
            // through a download ticket.
            var downloadTicket = TicketVendor<DownloadTicket>.SerializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), file.ToDownloadTicket());

            // serverDefs is assigned inside the delegate. If Execute never invokes the delegate,
            // serverDefs stays null when it is converted.
            LocalFilestore.Instance.Execute(proxy => serverDefs = proxy.GetContentSourcePropertyDefinitions(downloadTicket, allowSync));

            return VS.ContentSourcePropertyDefinition.ToArray(serverDefs);
        }

        #endregion
        #region Aggregation

        /// <summary>
        /// Update the values of properties on checked out iterations of files. This method is also known as real-time property updates and it pushes the property values
        /// in the user interface without the need to download the client or check out the file. The method also does not have version control [version control through read/write of compiled files is buggy].
        /// This is a specific methodology for clients that do not modify autodesk republish files using side routines - i.e. assemblies [.iam] or presentations [.ipn].
        /// </summary>
        /// <param name="masterIds">An array of master ids</param>
        /// <param name="propDefIds">An array of property definitions to update.</param>
        /// <param name="values">An array of values, each corresponng to the array of master id.</param>
        /// <example>docSvc.UpdateFileProperties(Array(9997L, 9998L, 9999L), Array(1L, 2L), Array(newValue1, newValue2))
        /// Updates property 1 for 3 files and property 2 for 3 files.
        /// </example>
        [OperationContract(Action = UriUID + "UpdateFileProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void UpdateFileProperties(long[] masterIds, long[] propDefIds, object[] values)
        {
            // The values are applied to checked-out iterations without creating a new version.
            m_propertyService.UpdateFilePropertiesOnCheckedOutVersions(masterIds, propDefIds, values);
        }

        /// <summary>
        /// Update the property definitions for the files given. This method does version control on the files and is a part of the aggregation front.
        /// </summary>
        /// <param name="masterIds">File mater ids</param>
        /// <param name="addedPropDefIds">added property Ids to the list of property definitions already available</param>
        /// <param name="removedPropDefIds">remove property Ids to the list of property definitions already available</param>
        /// <param name="comment">comment for the user about this update</param>
        /// <returns>All the xref files that could not be given a new version. A null is returned when there are no errors.</returns>
        [OperationContract(Action = UriUID + "UpdateFilePropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.File[] UpdateFilePropertyDefinitions(long[] masterIds, long[] addedPropDefIds, long[] removedPropDefIds, string comment)
        {
            // The documentation above says that a null result from the service means no errors.
            ArrayList val = m_propertyService.UpdateFilePropertyDefinitions(masterIds, addedPropDefIds, removedPropDefIds, comment);
            VS.File[] retVal;
            VS.File.SetArray(out retVal, val);
            return retVal;
        }

        /// <summary>
        /// This method is used to let clients adjust the popup message that appears when foreground paint is enabled.
        /// </summary>
        /// <returns>Returns a boolean value.</returns>
        [OperationContract(Action = UriUID + "GetTurnOffWarningForUserGeneratedDesignVisualization")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetTurnOffWarningForUserGeneratedDesignVisualization()
        {
            return m_fileService.GetTurnOffWarningForUserGeneratedDesignVisualization();
        }

        /// <summary>
        /// This method is used to let clients turn off the popup message that appears when foreground paint is enabled.
        /// </summary>
        /// <param name="enabled">Specifies whether to disable the popup windows.</param>
        /// <returns>No return value.</returns>
        [OperationContract(Action = UriUID + "SetTurnOffWarningForUserGeneratedDesignVisualization")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetTurnOffWarningForUserGeneratedDesignVisualization(bool enabled)
        {
            // The setting is stored as given.
            m_fileService.SetTurnOffWarningForUserGeneratedDesignVisualization(enabled);
        }

        #endregion                                        
        #endregion
        #endregion  File Services

        #region Link Services

        #region AddDeleteMove

        /// <summary>
        /// Add a new link between a citizen [Folder or File] and either a File or Folder [another anchor point on the tree].
        /// </summary>
        /// <param name="parentId">Vault identifier of the citizen [Folder or file on Vault tree to which a link is created] that points to entity.</param>
        /// <param name="toEntityClassId">One of either Autodesk.Connectivity.WebServices.Folder.ClassId or Autodesk.Connectivity.WebServices.File.ClassId defines the target of the link.</param>
        /// <param name="toEntityId">The database identifier of the Folder or file.</param>
        /// <param name="data">A piece of data stored with the link to help resolve it [i.e. a file association].</param>
        /// <returns>Link object returned contains the new link's database id.</returns>
        [OperationContract(Action = UriUID + "AddLink")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Link AddLink(long parentId, string toEntityClassId, long toEntityId, string data)
        {
            // The link returned by the service carries the new database id, and it is wrapped for
            // the wire.
            return new VS.Link(m_linkService.AddLink(parentId, toEntityClassId, toEntityId, data));
        }

        /// <summary>
        /// Delete links.
        /// </summary>
        /// <param name="linkIds">The unique identifier for link to be deleted.</param>
        [OperationContract(Action = UriUID + "DeleteLinks")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteLinks(long[] linkIds)
        {
            m_linkService.DeleteLinks(linkIds);
        }

        /// <summary>
        /// Move a link from one parent to another.
        /// </summary>
        /// <param name="linkId">The id of the link to move.</param>
        /// <param name="srcParentId">Source parent id of link</param>
        /// <param name="dstParentId">Destination parent id of link.</param>
        [OperationContract(Action = UriUID + "MoveLink")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Link MoveLink(long linkId, long srcParentId, long dstParentId)
        {
            return new VS.Link(m_linkService.MoveLink(linkId, srcParentId, dstParentId));
        }

        #endregion
        #region Filter functions

        /// <summary>
        /// Get links between the given parents and targets of the given entity classes.
        /// </summary>
        /// <param name="parentIds">List of parent Entity IDs to which results are constrained.</param>
        /// <param name="targetEntityClassIds">List of target entity class IDs.</param>
        /// <returns>links between target entities and parent entities</returns>
        [OperationContract(Action = UriUID + "GetLinksByParentIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Link[] GetLinksByParentIds(long[] parentIds, string[] targetEntityClassIds)
        {
            // Server links are converted to their wire form in bulk.
            return VS.Link.FromServiceArray(m_linkService.GetLinksByParentIds(parentIds, targetEntityClassIds));
        }

        /// <summary>
        /// Get links given link ids.
        /// </summary>
        /// <param name="linkIds">An array of link ids.</param>
        /// <returns>Links</returns>
        [OperationContract(Action = UriUID + "GetLinksByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Link[] GetLinksByIds(long[] linkIds)
        {
            return VS.Link.FromServiceArray(m_linkService.GetLinksByIds(linkIds));
        }

        /// <summary>
        /// Get links to target entities of any type.
        /// </summary>
        /// <param name="targetEntityIds">An array of target entity ids.</param>
        /// <returns>Links</returns>
        [OperationContract(Action = UriUID + "GetLinksByTargetEntityIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Link[] GetLinksByTargetEntityIds(long[] targetEntityIds)
        {
            return VS.Link.FromServiceArray(m_linkService.GetLinksByTargetEntityIds(targetEntityIds));
        }

        /// <summary>
        /// Get links between the parents and targets defined in the search conditions.
        /// </summary>
        /// <param name="conditions">List of filtering properties; see FindEntitiesBySearchConditions for semantics.</param>
        /// <param name="sortConditions">List of sorting properties, if only one then 2nd set to Nothing; see FindEntitiesBySearchConditions for semantics.</param>
        /// <param name="parentEntityClassIds">List of parent Entity Class IDs which are the binding property class; may be Nothing.</param>
        /// <param name="parentIds">List of parent Entity IDs to which results are constrained; may be Nothing or empty.</param>
        /// <param name="recurseFolders">Evaluate parents' child entities [true] instead of the immediate parent [false].</param>
        /// <param name="targetEntityClassIds">List of target entity class IDs.</param>
        /// <param name="bookmark">Beginning location returned from previous search.</param>
        /// <param name="searchstatus">OUT Contains the number of matched items and a possible limit exceeded status.</param>
        [OperationContract(Action = UriUID + "FindLinksBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public VS.Link[] FindLinksBySearchConditions(VS.SearchCondition[] conditions, global::Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions, string[] parentEntityClassIds, long[] parentIds, bool recurseFolders, string[] targetEntityClassIds, ref string bookmark, out VS.SearchStatus searchstatus)
        {
            SearchCondition[] cnds = VS.SearchCondition.FromArray(conditions);

            SortCondition[] sCnds = global::Connectivity.Web.Services.Objects.v16.SortCondition.FromArray(sortConditions);

            SearchStatus sStatus;

            // Link search follows the same bookmark paging as file and folder search.
            ArrayList links = m_propertyService.FindLinksBySearchConditions(cnds, sCnds, parentEntityClassIds, parentIds, recurseFolders, targetEntityClassIds, ref bookmark, out sStatus);
            searchstatus = new VS.SearchStatus(sStatus);

            return VS.Link.FromServiceArray(links);
        }

        #endregion Filter functions

        #region Link Data

        /// <summary>
        /// Get the link data for links.
        /// </summary>
        /// <param name="linkIds">ids of links</param>
        [OperationContract(Action = UriUID + "GetDataOnLinks")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public string[] GetDataOnLinks(long[] linkIds)
        {
            // The link data strings are returned as the service produces them.
            return m_linkService.GetDataOnLinks(linkIds);
        }
        #endregion

        #endregion Link Services Services
    }
}
