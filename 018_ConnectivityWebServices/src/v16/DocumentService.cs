/*
 * Exposes a SOAP service contract whose operations translate between wire-level v16/v17 contract
 * objects and the server's folder, file, label, property and link services, so nearly every
 * operation converts its inputs, calls one static server service and wraps the result back into
 * contract types. Those server services are static fields created once and shared by every
 * request. File content moves through LocalFilestore: downloads serialize a download ticket built
 * from the file record with the current principal's crypto exchange, while uploads either send all
 * bytes as one part (AddFile, CheckinFile) or let a client stream parts under the Guid returned by
 * UploadFilePart and then finish with AddUploadedFile or CheckinUploadedFile carrying that same
 * Guid. Large groups of operations share one shape: paged searches thread a bookmark and a status
 * through, association queries remap two enum values and wrap nested lists, and settings getters
 * and setters pass straight through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;

using Connectivity.Server.Common;
using Connectivity.Server.Proxies;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v16
{
    using v17 = Connectivity.Web.Services.Objects.v17;

    /// <summary>
    /// The behavior and the contract both use UriUID as their XML namespace, and every operation's
    /// SOAP action below is UriUID followed by the operation name. Changing UriUID or either
    /// constant it is built from therefore changes the namespace and every action string that
    /// clients must send.
    /// </summary>
    [ServiceBehavior(Namespace = UriUID)]
    [ServiceContract(Namespace = UriUID, Name = "DocumentService")]
    [System.ServiceModel.XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DocumentService
    {
        protected const string m_ServiceName = "Document";
        /// <summary>
        /// Forms the middle segment of UriUID, so editing it renames the service namespace and
        /// breaks every client compiled against the current actions.
        /// </summary>
        protected const string m_ServiceSignatureChange = "1/20/2011";

        /// <summary>
        /// Concatenated at compile time from the fixed prefix, the signature constant and a
        /// trailing slash; operation names are appended directly after that slash, so the slash
        /// must stay or the action strings run together.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Document/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// These service fields are static, so each one is created once when the type initializes
        /// and the same instance serves every request on every thread. The folder service handles
        /// folder reads and also the adds, deletes and moves of files inside folders.
        /// </summary>
        protected static Document.Services.FolderService m_folderService = new Document.Services.FolderService();
        /// <summary>
        /// The file service backs most file reads, check-in and check-out, version purging,
        /// numbering, naming schemes and the vault settings getters and setters further down.
        /// </summary>
        protected static Document.Services.FileService m_fileService = new Document.Services.FileService();
        /// <summary>
        /// Label service used only by the label operations (GetAllLabels through UpdateLabel).
        /// </summary>
        protected static Document.Services.LabelService m_labelService = new Document.Services.LabelService();
        /// <summary>
        /// Document-level property service: it runs the file, folder, file-folder and link searches
        /// and also answers component-property, filter-configuration and content-source queries.
        /// </summary>
        protected static Document.Services.PropertyService m_propertyService = new Document.Services.PropertyService();
        /// <summary>
        /// Link service used only by the operations in the links section at the end.
        /// </summary>
        protected static Document.Services.LinkService m_linkService = new Document.Services.LinkService();

        /// <summary>
        /// Core property service, distinct from the document one above; it handles property
        /// definitions and values where an entity class is passed in, such as the File class used
        /// by GetAllPropertyDefinitions and GetProperties.
        /// </summary>
        protected static Core.Services.PropertyService m_propertyServiceCore = new Core.Services.PropertyService();

        /// <summary>
        /// A null server file becomes an empty v17.File rather than null, so converted result
        /// arrays never contain null entries from this delegate.
        /// </summary>
        protected static Converter<Document.Objects.File, v17.File> fileConverter = delegate(Document.Objects.File sf)
            {
                return sf == null ? new v17.File() : new v17.File(sf);
            };

        /// <summary>
        /// Returns the vault's root folder wrapped in the v17 contract type. This header attribute
        /// sits above the section comment but still applies to GetFolderRoot, since C# attaches
        /// attributes to the next declaration regardless of comments in between.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]

        // --- DOCUMENT.FOLDER SERVICE --- //

        [OperationContract(Action = UriUID + "GetFolderRoot")]
        public v17.Folder GetFolderRoot()
        {
            Document.Objects.Folder f = m_folderService.GetFolderRoot();
            return new v17.Folder(f);
        }

        /// <summary>
        /// Resolves a single path through the folder service; whatever it returns goes straight
        /// into the v17.Folder constructor with no null check here, so any not-found handling lives
        /// in the folder service or that constructor.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFolderByPath")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder GetFolderByPath(string path)
        {
            Document.Objects.Folder f = m_folderService.GetFolderByPath(path);
            return new v17.Folder(f);
        }

        /// <summary>
        /// Calls the folder service's Get variant for many paths; FindFoldersByPaths below has the
        /// identical shape but calls the Find variant, so any difference between the two for
        /// unknown paths lies inside those service methods.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFoldersByPaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder[] GetFoldersByPaths(string[] paths)
        {
            ArrayList folderList = m_folderService.GetFoldersByPaths(paths);

            v17.Folder[] folder;
            // SetArray fills the out array from the untyped ArrayList, so the server list must
            // hold objects that v17.Folder can convert; the array is declared unassigned because
            // SetArray's out parameter guarantees it is set.
            v17.Folder.SetArray(out folder, folderList);

            return folder;
        }

        /// <summary>
        /// Same flow as GetFoldersByPaths, but through FindFoldersByPaths on the folder service.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFoldersByPaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder[] FindFoldersByPaths(string[] paths)
        {
            ArrayList folderList = m_folderService.FindFoldersByPaths(paths);

            v17.Folder[] folder;
            v17.Folder.SetArray(out folder, folderList);

            return folder;
        }

        /// <summary>
        /// Paged folder search. The conditions and sort conditions are converted to core types, the
        /// bookmark is passed by ref so the property service can hand back where the next page
        /// starts, and the core status it reports is wrapped for the caller.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFoldersBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder[] FindFoldersBySearchConditions(
            v17.SearchCondition[] conditions,
            Objects.v16.SortCondition[] sortConditions,
            long[] folderIds,
            bool recurseFolders,
            ref string bookmark,
            out Objects.v16.SearchStatus searchstatus)
        {
            // Conditions use v17 types while sort conditions and status use v16 types, so each
            // array goes through the FromArray of its own version; the two are not
            // interchangeable.
            Core.Objects.SearchCondition[] condList = v17.SearchCondition.FromArray(conditions);
            Core.Objects.SortCondition[] sortCondList = Objects.v16.SortCondition.FromArray(sortConditions);
            Core.Objects.SearchStatus searchStatus;

            // Searching goes through the document property service, not the folder service, even
            // though folders are returned; folderIds limits where to look and recurseFolders
            // decides whether subfolders are searched too.
            ArrayList folderList = m_propertyService.FindFoldersBySearchConditions(
                condList,
                sortCondList,
                folderIds,
                recurseFolders,
                ref bookmark,
                out searchStatus
                );

            // Assigned after the search so the out status reflects this call; the client typically
            // passes the updated bookmark back in to fetch the next page.
            searchstatus = new Objects.v16.SearchStatus(searchStatus);

            v17.Folder[] folder;
            v17.Folder.SetArray(out folder, folderList);

            return folder;
        }

        [OperationContract(Action = UriUID + "GetFolderById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder GetFolderById(long folderId)
        {
            Document.Objects.Folder f = m_folderService.GetFolderById(folderId);
            return new v17.Folder(f);
        }

        /// <summary>
        /// Batch form of GetFolderById through the folder service's Get variant; FindFoldersByIds
        /// below uses the Find variant with the same conversion.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFoldersByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder[] GetFoldersByIds(long[] folderIds)
        {
            ArrayList folderList = m_folderService.GetFoldersByIds(folderIds);

            v17.Folder[] folders;
            v17.Folder.SetArray(out folders, folderList);

            return folders;
        }

        /// <summary>
        /// Same shape as GetFoldersByIds, backed by FindFoldersByIds on the folder service.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFoldersByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder[] FindFoldersByIds(long[] folderIds)
        {
            ArrayList folderList = m_folderService.FindFoldersByIds(folderIds);

            v17.Folder[] folders;
            v17.Folder.SetArray(out folders, folderList);

            return folders;
        }

        /// <summary>
        /// Returns a flat array of folders under one parent; recurse is forwarded unchanged, so how
        /// deep the listing goes is decided by the folder service.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFoldersByParentId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder[] GetFoldersByParentId(long parentFolderId, bool recurse)
        {
            ArrayList folderList = m_folderService.GetFoldersByParentId(parentFolderId, recurse);

            v17.Folder[] folders;
            v17.Folder.SetArray(out folders, folderList);

            return folders;
        }

        /// <summary>
        /// Plural form returns a FolderArray per entry rather than one flat array:
        /// FolderArray.SetArray turns the nested server result into one array element per group,
        /// keeping the grouping the service produced.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFoldersByParentIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FolderArray[] GetFoldersByParentIds(long[] parentFolderIds, bool recurse)
        {
            ArrayList folderList = m_folderService.GetFoldersByParentIds(parentFolderIds, recurse);

            v17.FolderArray[] folders;
            v17.FolderArray.SetArray(out folders, folderList);

            return folders;
        }

        /// <summary>
        /// Lists the folders that contain a given file master, flattened into one v17.Folder array.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFoldersByFileMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder[] GetFoldersByFileMasterId(long fileMasterId)
        {
            ArrayList folderList = m_folderService.GetFoldersByFileMasterId(fileMasterId);

            v17.Folder[] folders;
            v17.Folder.SetArray(out folders, folderList);

            return folders;
        }

        /// <summary>
        /// Grouped variant of GetFoldersByFileMasterId: each FolderArray entry holds the folders
        /// for one group in the folder service's result.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFoldersByFileMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FolderArray[] GetFoldersByFileMasterIds(long[] fileMasterIds)
        {
            ArrayList list = m_folderService.GetFoldersByFileMasterIds(fileMasterIds);

            v17.FolderArray[] folders;
            v17.FolderArray.SetArray(out folders, list);

            return folders;
        }

        /// <summary>
        /// Creates a folder under parentId through the folder service and returns the created
        /// folder; isLibrary is forwarded unchanged.
        /// </summary>
        [OperationContract(Action = UriUID + "AddFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder AddFolder(string name, long parentId, bool isLibrary)
        {
            Document.Objects.Folder f = m_folderService.AddFolder(name, parentId, isLibrary);
            return new v17.Folder(f);
        }

        /// <summary>
        /// Calls the folder service's DeleteFolder; the Unconditional operation below calls
        /// DeleteFolderUnconditional instead, so which restriction checks apply depends on the
        /// operation the client chooses.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteFolderHierarchy")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteFolderHierarchy(long folderId)
        {
            m_folderService.DeleteFolder(folderId);
        }

        /// <summary>
        /// Same as DeleteFolderHierarchy but backed by DeleteFolderUnconditional.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteFolderHierarchyUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteFolderHierarchyUnconditional(long folderId)
        {
            m_folderService.DeleteFolderUnconditional(folderId);
        }

        /// <summary>
        /// Reports what would stand in the way of deleting one folder;
        /// FolderDeleteRestriction.ToArray converts the list directly instead of the SetArray
        /// pattern.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFolderDeleteRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FolderDeleteRestriction[] GetFolderDeleteRestrictionsById(long folderId)
        {
            ArrayList list = m_folderService.GetFolderDeleteRestrictionsById(folderId);

            return v17.FolderDeleteRestriction.ToArray(list);
        }

        /// <summary>
        /// Batch form: FolderDeleteRestrictionArray.SetArray builds one restriction array per group
        /// in the server result.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFolderDeleteRestrictionsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FolderDeleteRestrictionArray[] GetFolderDeleteRestrictionsByIds(long[] folderIds)
        {
            ArrayList list = m_folderService.GetFolderDeleteRestrictionsByIds(folderIds);

            v17.FolderDeleteRestrictionArray[] restrictions;
            v17.FolderDeleteRestrictionArray.SetArray(out restrictions, list);

            return restrictions;
        }

        /// <summary>
        /// Sets a folder's UNC path through the folder service and returns the updated folder.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateFolderUNCPath")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder UpdateFolderUNCPath(long folderId, string uncPath)
        {
            Document.Objects.Folder folder = m_folderService.UpdateFolderUNCPath(folderId, uncPath);
            return new v17.Folder(folder);
        }

        /// <summary>
        /// Renames a folder through the folder service and returns the updated folder;
        /// GetFolderRenameRestrictions further down can be used to check a name first.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateFolderName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Folder UpdateFolderName(long folderId, string folderName)
        {
            Document.Objects.Folder f = m_folderService.UpdateFolderName(folderId, folderName);
            return new v17.Folder(f);
        }

        // --- DOCUMENT.FILE SERVICE --- //
        [OperationContract(Action = UriUID + "GetFileById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File GetFileById(long fileId)
        {
            // Fetches one file version by id and wraps it with the v17.File constructor directly,
            // so the null-to-empty behavior of fileConverter does not apply here.
            Document.Objects.File file = m_fileService.GetFileById(fileId);
            return new v17.File(file);
        }

        [OperationContract(Action = UriUID + "GetFilesByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] GetFilesByIds(long[] fileIds)
        {
            // Batch lookup by file id; each entry of the server list is converted to v17.File by
            // SetArray.
            ArrayList fileList = m_fileService.GetFilesByIds(fileIds);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "GetEditedPropertiesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.PropertyInstance[] GetEditedPropertiesByMasterIds(long[] fileMasterIds)
        {
            // Returns edited property values for the given masters as v16 PropertyInstance
            // objects, converted by that type's SetArray from the file service's list.
            ArrayList fileList = m_fileService.GetEditedPropertiesByMasterIds(fileMasterIds);

            Objects.v16.PropertyInstance[] list;
            Objects.v16.PropertyInstance.SetArray(out list, fileList);

            return list;
        }

        [OperationContract(Action = UriUID + "FindLatestFilesByPaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindLatestFilesByPaths(string[] filePaths)
        {
            // Looks up the latest version for each vault path through the file service and
            // converts the list to v17.File.
            ArrayList fileList = m_fileService.FindLatestFilesByPaths(filePaths);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        /// <summary>
        /// The wire name and the server method name differ (FindFilesByFilePathsAndChecksums);
        /// filePaths and checksums are forwarded unchanged as two separate arrays.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFilesByPathsAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindFilesByPathsAndChecksums(string[] filePaths, int[] checksums)
        {
            ArrayList fileList = m_fileService.FindFilesByFilePathsAndChecksums(filePaths, checksums);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "FindLatestFilesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindLatestFilesByMasterIds(long[] masterids)
        {
            // Latest version per master id, converted like the other file lists.
            ArrayList fileList = m_fileService.FindLatestFilesByMasterIds(masterids);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "FindFilesByFoldersNamesAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindFilesByFoldersNamesAndChecksums(
            long[] folderIds,
            string[] filenames,
            int[] checksums)
        {
            // Same style of lookup as FindFilesByPathsAndChecksums but keyed by folder id and bare
            // file name instead of a full path.
            ArrayList fileList = m_fileService.FindFilesByFoldersNamesAndChecksums(
                folderIds,
                filenames,
                checksums);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "FindFilePathsByNameAndChecksum")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePath[] FindFilePathsByNameAndChecksum(
            string fileName,
            int checksum)
        {
            // The file service reports its results as two separate lists, one of paths and one of
            // ids, through out parameters.
            ArrayList filePaths;
            ArrayList fileIds;

            m_fileService.FindFilePathsByNameAndChecksum(
                fileName, 
                checksum,
                out filePaths,
                out fileIds);

            v17.FilePath[] fileIdAndPaths;
            // The three-argument FilePath.SetArray combines the path list and the id list into
            // FilePath entries, so the two lists coming back from the service must line up.
            v17.FilePath.SetArray(out fileIdAndPaths, filePaths, fileIds);

            return fileIdAndPaths;
        }

        [OperationContract(Action = UriUID + "FindFilesByDatesPathsAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindFilesByDatesPathsAndChecksums(
            string[] filePaths, int[] checksums, DateTime[] createDates)
        {
            // Adds creation dates to the path-and-checksum lookup; all three arrays are forwarded
            // unchanged.
            ArrayList fileList = m_fileService.FindFilesByDatesFilePathsAndChecksums(
                filePaths, checksums, createDates);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "FindFilesByFoldersDatesNamesAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindFilesByFoldersDatesNamesAndChecksums(
            long[] folderIds,
            string[] filenames,
            int[] checksums,
            DateTime[] createDates)
        {
            // Folder, name, checksum and creation-date lookup, forwarded as four arrays and
            // converted to v17.File.
            ArrayList fileList = m_fileService.FindFilesByFoldersDatesNamesAndChecksums(
                folderIds,
                filenames,
                checksums,
                createDates);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        /// <summary>
        /// Same two-list pattern as FindFilePathsByNameAndChecksum, with the creation date added as
        /// an extra filter argument.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFilePathsByDateNameAndChecksum")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePath[] FindFilePathsByDateNameAndChecksum(
            string fileName, int checksum, DateTime createdate)
        {
            ArrayList filePaths;
            ArrayList fileIds;

            m_fileService.FindFilePathsByDateNameAndChecksum(
                fileName, checksum, createdate, out filePaths, out fileIds);

            v17.FilePath[] fileIdAndPaths;
            v17.FilePath.SetArray(out fileIdAndPaths, filePaths, fileIds);

            return fileIdAndPaths;
        }

        [OperationContract(Action = UriUID + "FindFilesByDatesAndChecksums")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindFilesByDatesAndChecksums(int[] checksums, DateTime[] createDates)
        {
            // Lookup by checksum and creation date only, with no name or path involved.
            ArrayList fileList = m_fileService.FindFilesByDatesAndChecksums(checksums, createDates);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        /// <summary>
        /// Single-checksum, single-date form that returns paths and ids combined by
        /// FilePath.SetArray.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFilePathsByDateAndChecksum")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePath[] FindFilePathsByDateAndChecksum(int checksum, DateTime createdate)
        {
            ArrayList filePaths;
            ArrayList fileIds;

            m_fileService.FindFilePathsByDateAndChecksum(
                checksum, createdate, out filePaths, out fileIds);

            v17.FilePath[] fileIdAndPaths;
            v17.FilePath.SetArray(out fileIdAndPaths, filePaths, fileIds);

            return fileIdAndPaths;
        }

        /// <summary>
        /// Returns, for each requested name, every latest-version path found for it: the service
        /// gives one path list and one id list per name, and each pair becomes one FilePathArray.
        /// </summary>
        [OperationContract(Action = UriUID + "GetLatestFilePathsByNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePathArray[] GetLatestFilePathsByNames(string[] fileNames)
        {
            ArrayList filePathArrays;
            ArrayList fileIdArrays;
            m_fileService.GetLatestFilePathsByNames(fileNames, out filePathArrays, out fileIdArrays);

            // The result length follows filePathArrays.Count; fileIdArrays must have at least as
            // many entries, otherwise the indexer below throws ArgumentOutOfRangeException.
            v17.FilePathArray[] fileIdAndPaths = new v17.FilePathArray[filePathArrays.Count];
            for (int i = 0; i < filePathArrays.Count; i++) {
                v17.FilePath[] vaultPaths;
                // Each element is cast to ArrayList, so an element of another type throws
                // InvalidCastException. Example: names {"a","b"} with path lists [[p1],[p2,p3]]
                // and matching id lists produce two FilePathArrays holding one and two FilePaths
                // respectively.
                v17.FilePath.SetArray(out vaultPaths,
                    (ArrayList)filePathArrays[i],
                    (ArrayList)fileIdArrays[i]);
                fileIdAndPaths[i] = new v17.FilePathArray(vaultPaths);
            }

            return fileIdAndPaths;
        }

        /// <summary>
        /// Takes no input; the file service reports the duplicated latest-version paths and their
        /// ids, combined into FilePath entries.
        /// </summary>
        [OperationContract(Action = UriUID + "GetLatestDuplicateFilePaths")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePath[] GetLatestDuplicateFilePaths()
        {
            ArrayList filePaths;
            ArrayList fileIds;

            m_fileService.GetLatestDuplicateFilePaths(out filePaths, out fileIds);

            v17.FilePath[] fileIdAndPaths;
            v17.FilePath.SetArray(out fileIdAndPaths, filePaths, fileIds);

            return fileIdAndPaths;
        }

        [OperationContract(Action = UriUID + "GetLatestFilesByFolderId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] GetLatestFilesByFolderId(long folderId, bool includeHidden)
        {
            // includeHidden is forwarded unchanged, so whether hidden files appear is decided by
            // the file service.
            ArrayList filelist = m_fileService.GetLatestFilesByFolderId(folderId, includeHidden);

            v17.File[] files;
            v17.File.SetArray(out files, filelist);

            return files;
        }

        [OperationContract(Action = UriUID + "GetLatestFilesByFolderIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileArray[] GetLatestFilesByFolderIds(long[] folderIds, bool includeHidden)
        {
            // Grouped form: FileArray.SetArray yields one FileArray per group in the server
            // result, in the service's order.
            ArrayList list = m_fileService.GetLatestFilesByFolderIds(folderIds, includeHidden);

            v17.FileArray[] files;
            v17.FileArray.SetArray(out files, list);

            return files;
        }

        [OperationContract(Action = UriUID + "GetFilesByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] GetFilesByMasterId(long fileMasterId)
        {
            // Lists the versions of one file master, converted to v17.File.
            ArrayList fileList = m_fileService.GetFilesByMasterId(fileMasterId);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "GetFilesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileArray[] GetFilesByMasterIds(long[] fileMasterIds)
        {
            // Grouped by master: each FileArray entry holds the versions returned for one group.
            ArrayList list = m_fileService.GetFilesByMasterIds(fileMasterIds);

            v17.FileArray[] files;
            v17.FileArray.SetArray(out files, list);

            return files;
        }

        [OperationContract(Action = UriUID + "GetFilesByHistoryType")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileArray[] GetFilesByHistoryType(long[] filesIds, v17.FileHistoryTypeOptions option)
        {
            // The v17 FileHistoryTypeOptions value goes to the file service as is, with no mapping
            // to a server enum in this class.
            ArrayList al = m_fileService.GetFilesByHistoryType(filesIds, option);
            v17.FileArray[] files;
            v17.FileArray.SetArray(out files, al);

            return files;
        }

        [OperationContract(Action = UriUID + "GetFileByVersion")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File GetFileByVersion(long fileMasterId, int versionNumber)
        {
            // Fetches one specific version of a master; versionNumber is forwarded without range
            // checks here.
            Document.Objects.File file = m_fileService.GetFileByVersion(fileMasterId, versionNumber);

            return new v17.File(file);
        }

        [OperationContract(Action = UriUID + "GetFilesByVersions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] GetFilesByVersions(
            long[] fileMasterIds,
            int[] versionNumbers)
        {
            // Paired lookup: fileMasterIds and versionNumbers are forwarded as two arrays, so
            // their lengths and positions are for the file service to reconcile.
            ArrayList fileList = m_fileService.GetFilesByVersions(
                fileMasterIds,
                versionNumbers);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "GetLatestFileByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File GetLatestFileByMasterId(long fileMasterId)
        {
            // Latest version of one master, wrapped directly by the v17.File constructor.
            Document.Objects.File file = m_fileService.GetLatestFileByMasterId(
                fileMasterId);

            return new v17.File(file);
        }

        [OperationContract(Action = UriUID + "GetLatestFilesByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] GetLatestFilesByMasterIds(long[] fileMasterIds)
        {
            // Batch form of GetLatestFileByMasterId, converted with SetArray.
            ArrayList list = m_fileService.GetLatestFilesByMasterIds(
                fileMasterIds);

            v17.File[] files;
            v17.File.SetArray(out files, list);

            return files;
        }

        [OperationContract(Action = UriUID + "GetLatestFilesByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] GetLatestFilesByIds(long[] fileIds)
        {
            // The ids are handed to GetLatestFilesByIterationIds, so the file service treats them
            // as iteration ids and returns the latest version related to each.
            ArrayList list = m_fileService.GetLatestFilesByIterationIds(fileIds);

            v17.File[] files;
            v17.File.SetArray(out files, list);

            return files;
        }

        /// <summary>
        /// Downloads a whole file in one response: it reads the file record, builds a download
        /// ticket for it, asks the local filestore for bytes 0 through FileSize and returns the
        /// file name, with the uncompressed content in the out parameter.
        /// </summary>
        [OperationContract(Action = UriUID + "DownloadFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public string DownloadFile(long fileId, bool allowSync, out byte[] fileContents)
        {
            // The record supplies both the ticket contents and FileSize, so this lookup has to
            // happen before the ticket is serialized and before the download range is known.
            Document.Objects.File file = m_fileService.GetFileById(fileId);
            // The ticket is encoded with the crypto exchange of the current principal, the same
            // source the upload paths use when they decode upload tickets.
            byte[] ticket = Server.Common.Currency.TicketVendor<Server.Common.Currency.DownloadTicket>.SerializeTicket(
                Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                Document.BusinessLogic.TicketExtensions.ToDownloadTicket(file));
            // lastByte is FileSize, so the requested range covers the file from its first byte to
            // its full length; the using block disposes the encoder once the bytes are copied out.
            using (ByteEncoder bytes = LocalFilestore.Instance.DownloadFilePart(
                ticket,
                0,
                file.FileSize,
                allowSync,
                ByteEncoder.CompressionMethod.Default))
            {
                // GetUncompressedBytes hands back plain content even though Default compression
                // was requested for the transfer, so callers never see compressed data.
                fileContents = bytes.GetUncompressedBytes();
            }
            // Only the name is returned directly; the content travels through the out parameter.
            return file.FileName;
        }

        /// <summary>
        /// Same ticket flow as DownloadFile but with a caller-chosen range; firstByte and lastByte
        /// are passed through without checks, so range validation is left to the filestore.
        /// </summary>
        [OperationContract(Action = UriUID + "DownloadFilePart")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public byte[] DownloadFilePart(long fileId, long firstByte, long lastByte, bool allowSync)
        {
            // The file record is looked up on every call, even when only a small slice is
            // requested, because the ticket is built from it.
            Document.Objects.File file = m_fileService.GetFileById(fileId);
            byte[] ticket = Server.Common.Currency.TicketVendor<Server.Common.Currency.DownloadTicket>.SerializeTicket(
                Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                Document.BusinessLogic.TicketExtensions.ToDownloadTicket(file));
            using (ByteEncoder bytes = LocalFilestore.Instance.DownloadFilePart(
                ticket,
                firstByte, 
                lastByte,
                allowSync,
                ByteEncoder.CompressionMethod.Default))
            {
                // Returning from inside the using block still disposes the encoder after the
                // uncompressed bytes have been produced.
                return bytes.GetUncompressedBytes();
            }
        }

        /// <summary>
        /// Sends one chunk of a multi-part upload. The returned Guid identifies the upload session
        /// and must be passed on every later chunk and finally to AddUploadedFile or
        /// CheckinUploadedFile to turn the chunks into a file version.
        /// </summary>
        [OperationContract(Action = UriUID + "UploadFilePart")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Guid UploadFilePart(Guid uploadIdentifier, Byte[] filePart)
        {
            // Guid.Empty means this is the first chunk, so a fresh Guid starts a new session; any
            // other value is used as given without checking here that the session exists.
            if (uploadIdentifier == Guid.Empty) {
                uploadIdentifier = Guid.NewGuid();
            }
            // Raw chunks are sent with an empty extension and the transient flag false, while the
            // finishing calls pass the file's extension and true; the ticket UploadFilePart
            // returns is ignored here. A null filePart throws when its Length is read.
            LocalFilestore.Instance.UploadFilePart(
                new ByteEncoder{ 
                    UncompressedSize = filePart.Length,
                    Contents = new ByteEncoder.ArrayRepresentation(filePart)
                }, 
                Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault,
                uploadIdentifier, 
                String.Empty, 
                false);
            // Returning the identifier, new or reused, lets a client that started with Guid.Empty
            // continue the same session on the next chunk.
            return uploadIdentifier;
        }

        /// <summary>
        /// Single-shot add: uploads all bytes as one part under a brand-new session, decodes the
        /// resulting ticket and asks the folder service to add that content as a file in folderId.
        /// </summary>
        [OperationContract(Action = UriUID + "AddFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File AddFile(
            long folderId,
            string fileName,
            string comment,
            DateTime lastWrite,
            v17.FileAssociationParam[] associations,
            v17.BOM bom,
            v17.FileClassification fileClassification,
            bool hidden,
            byte[] fileContents)
        {
            // Same transient flag value as AddUploadedFile and both check-in paths use when they
            // request a usable ticket.
            bool isTransient = true;
            // Guid.Empty starts a fresh session for this one part, and the extension comes from
            // fileName, e.g. ".txt" for "notes.txt" or an empty string for a name with no dot.
            // fileContents must not be null since its Length is read first.
            byte[] uploadTicket = LocalFilestore.Instance.UploadFilePart(
                new ByteEncoder{ 
                    UncompressedSize = fileContents.Length, 
                    Contents = new ByteEncoder.ArrayRepresentation(fileContents)
                }, 
                Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault,
                Guid.Empty, 
                Path.GetExtension(fileName), 
                isTransient);
            // The raw ticket bytes are decoded with the current principal's crypto exchange,
            // matching how download tickets are encoded elsewhere in this class.
            Server.Common.Currency.UploadTicket ticket = 
                Server.Common.Currency.TicketVendor<Server.Common.Currency.UploadTicket>.DeserializeTicket(
                    Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                    uploadTicket);
            // A null bom stays null; otherwise ToServerBOM converts it to the server BOM type
            // before the add.
            ContentSourceProperties.Currency.BOM serverBOM = (bom == null) ? null : bom.ToServerBOM();
            // The add goes through the folder service rather than the file service; associations
            // are converted with ToServerArray and the classification and hidden flag are
            // forwarded unchanged.
            Document.Objects.File file = m_folderService.AddUploadedFile(
                folderId,
                fileName,
                comment,
                lastWrite,
                v17.FileAssociationParam.ToServerArray(associations),
                serverBOM,
                fileClassification,
                hidden,
                ticket);
            return new v17.File(file);
        }

        /// <summary>
        /// Finishes a chunked upload started with UploadFilePart: it sends an empty part under the
        /// client's uploadIdentifier to obtain an upload ticket for that session, then adds the
        /// file exactly as AddFile does.
        /// </summary>
        [OperationContract(Action = UriUID + "AddUploadedFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File AddUploadedFile(
            long folderId,
            string fileName, string comment,
            DateTime lastWrite,
            v17.FileAssociationParam[] associations,
            v17.BOM bom,
            v17.FileClassification fileClass,
            bool hidden,
            Guid uploadIdentifier)
        {
            bool isTransient = true;
            // The empty part carries no bytes, so no UncompressedSize is set, unlike AddFile; the
            // file's extension and the transient flag true go with this finishing call.
            byte[] uploadTicket = LocalFilestore.Instance.UploadFilePart(
                new ByteEncoder{ Contents = new ByteEncoder.ArrayRepresentation(new Byte[]{})}, 
                Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault,
                uploadIdentifier,
                Path.GetExtension(fileName),
                isTransient);
            // Decoded the same way as in AddFile, so both paths hand the folder service the same
            // kind of UploadTicket.
            Server.Common.Currency.UploadTicket ticket =
                Server.Common.Currency.TicketVendor<Server.Common.Currency.UploadTicket>.DeserializeTicket(
                    Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                    uploadTicket);
            // Null-safe BOM conversion, identical to AddFile.
            ContentSourceProperties.Currency.BOM serverBOM = (bom == null) ? null : bom.ToServerBOM();

            // From here on the flow matches AddFile, so the two operations produce the same kind
            // of file record for the same inputs.
            Document.Objects.File file = m_folderService.AddUploadedFile(
                folderId,
                fileName, 
                comment,
                lastWrite,
                v17.FileAssociationParam.ToServerArray(associations),
                serverBOM,
                fileClass,
                hidden,
                ticket);
            return new v17.File(file);
        }

        /// <summary>
        /// Checks in a new version with inline content. When fileContents is null nothing is
        /// uploaded and the file service receives a null ticket; otherwise all bytes are uploaded
        /// as one part and the decoded ticket is passed along.
        /// </summary>
        [OperationContract(Action = UriUID + "CheckinFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File CheckinFile(
            long fileMasterId,
            string comment,
            bool keepCheckedOut,
            DateTime lastWrite,
            v17.FileAssociationParam[] associations,
            v17.BOM bom,
            bool copyBom,
            string newFileName,
            v17.FileClassification fileClassification,
            bool hidden,
            byte[] fileContents)
        {
            Server.Common.Currency.UploadTicket uploadTicket = null;
            if (fileContents != null) {
                string fileName;
                // The name only matters for its extension: newFileName is used when given,
                // otherwise the latest version's current name is looked up. Example: newFileName
                // "" with a latest file "a.txt" yields ".txt" for the upload.
                if (String.IsNullOrEmpty(newFileName)) {
                    Document.Objects.File currentFile =
                        m_fileService.GetLatestFileByMasterId(fileMasterId);
                    fileName = currentFile.FileName;
                }
                else {
                    fileName = newFileName;
                }
                // One-part upload under a new session, the same as in AddFile, with the transient
                // flag true.
                byte[] rawUploadTicket = LocalFilestore.Instance.UploadFilePart(
                    new ByteEncoder{ 
                        UncompressedSize = fileContents.Length, 
                        Contents = new ByteEncoder.ArrayRepresentation(fileContents)
                    },
                    Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault,
                    Guid.Empty, 
                    Path.GetExtension(fileName), 
                    true);
                // Assigned only inside the content branch, so uploadTicket stays null when no
                // content was supplied.
                uploadTicket = Server.Common.Currency.TicketVendor<Server.Common.Currency.UploadTicket>.DeserializeTicket(
                    Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                    rawUploadTicket);
            }

            // Null-safe BOM conversion, shared with the add paths.
            ContentSourceProperties.Currency.BOM serverBOM = (bom == null) ? null : bom.ToServerBOM();

            // newFileName is forwarded as given, null or empty included, so whether the file is
            // renamed is decided by the file service, not by the name lookup above.
            Document.Objects.File file =
                m_fileService.CheckinUploadedFile(
                    fileMasterId,
                    comment,
                    keepCheckedOut,
                    lastWrite,
                    v17.FileAssociationParam.ToServerArray(associations),
                    serverBOM,
                    copyBom,
                    newFileName,
                    fileClassification,
                    hidden,
                    uploadTicket);
            return new v17.File(file);
        }

        /// <summary>
        /// Chunked counterpart of CheckinFile. Guid.Empty in uploadIdentifier means no new content
        /// and a null ticket; any other value finishes that upload session with an empty part to
        /// get the ticket. Here uploadIdentifier comes before fileClassification and hidden, unlike
        /// CheckinFile's parameter order.
        /// </summary>
        [OperationContract(Action = UriUID + "CheckinUploadedFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File CheckinUploadedFile(
            long fileMasterId, 
            string comment,
            bool keepCheckedOut,
            DateTime lastWrite,
            v17.FileAssociationParam[] associations,
            v17.BOM bom,
            bool copyBom,
            string newFileName, 
            Guid uploadIdentifier,
            v17.FileClassification fileClassification,
            bool hidden)
        {
            Server.Common.Currency.UploadTicket uploadTicket = null;
            // The content test is on the Guid rather than on a byte array, since the bytes were
            // sent earlier through UploadFilePart.
            if (uploadIdentifier != Guid.Empty) {
                string fileName;
                // Same extension choice as CheckinFile: newFileName if non-empty, otherwise the
                // latest version's name.
                if (String.IsNullOrEmpty(newFileName)) {
                    Document.Objects.File currentFile =
                        m_fileService.GetLatestFileByMasterId(fileMasterId);
                    fileName = currentFile.FileName;
                }
                else {
                    fileName = newFileName;
                }
                // Empty finishing part under the client's session, exactly as AddUploadedFile
                // sends it.
                byte[] rawUploadTicket = LocalFilestore.Instance.UploadFilePart(
                    new ByteEncoder{ Contents = new ByteEncoder.ArrayRepresentation(new Byte[]{})},
                    Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault,
                    uploadIdentifier, 
                    Path.GetExtension(fileName), 
                    true);
                uploadTicket = Server.Common.Currency.TicketVendor<Server.Common.Currency.UploadTicket>.DeserializeTicket(
                    Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                    rawUploadTicket);
            }

            ContentSourceProperties.Currency.BOM serverBOM = (bom == null) ? null : bom.ToServerBOM();

            // Both check-in operations end in CheckinUploadedFile on the file service, so they
            // differ only in how the ticket was produced.
            Document.Objects.File file =
                m_fileService.CheckinUploadedFile(
                    fileMasterId,
                    comment,
                    keepCheckedOut,
                    lastWrite,
                    v17.FileAssociationParam.ToServerArray(associations),
                    serverBOM,
                    copyBom,
                    newFileName,
                    fileClassification,
                    hidden,
                    uploadTicket);
            return new v17.File(file);
        }

        /// <summary>
        /// Checks out fileId and optionally returns its content. The size limit is tested before
        /// checkout, so an oversized file with downloadFile true fails with
        /// ER_OBJECT_SIZE_EXCEED_LIMIT and the checkout never starts.
        /// </summary>
        [OperationContract(Action = UriUID + "CheckoutFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File CheckoutFile(
            long folderId,
            long fileId,
            Objects.v16.CheckoutFileOptions option,
            string machine,
            string localPath,
            string comment,
            bool downloadFile,
            bool allowSync,
            out byte[] fileContents)
        {
            // Because of && short-circuiting, the extra GetFileById call and the size test happen
            // only when the caller wants the content.
            if(downloadFile && Core.Util.ResourceParts.PartsizeExceedsServerLimit(
                m_fileService.GetFileById(fileId).FileSize))
            {
                throw new Core.Exceptions.EncodableException(Core.Exceptions.CommonErrCodes.ER_OBJECT_SIZE_EXCEED_LIMIT);
            }
            // serverTime starts as the local clock and is passed by ref, so the file service can
            // replace it; the value is not read again in this method.
            DateTime serverTime = DateTime.Now;
            // The file service fills this ticket, but the download below builds a new ticket from
            // the returned file instead of using it.
            Server.Common.Currency.DownloadTicket ticket; 
            // Only UseWorkingFolder maps to WorkingFolder; every other option value maps to
            // LocalPath.
            Document.Objects.File file = m_fileService.CheckoutFile(
                fileId,
            (option == Objects.v16.CheckoutFileOptions.UseWorkingFolder) ?
                    Document.Services.FileCheckoutOption.WorkingFolder : Document.Services.FileCheckoutOption.LocalPath,
                machine,
                localPath,
                comment,
                ref serverTime,
                out ticket);
            if (downloadFile) {
                byte[] downloadTicket = Server.Common.Currency.TicketVendor<Server.Common.Currency.DownloadTicket>.SerializeTicket(
                    Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                    Document.BusinessLogic.TicketExtensions.ToDownloadTicket(file));
                // Downloads bytes 0 through FileSize of the version returned by the checkout,
                // honoring the caller's allowSync.
                using (ByteEncoder bytes = LocalFilestore.Instance.DownloadFilePart(
                    downloadTicket,
                    0, 
                    file.FileSize,
                    allowSync,
                    ByteEncoder.CompressionMethod.Default))
                {
                    fileContents = bytes.GetUncompressedBytes();
                }
            }
            else {
                // An out parameter must be assigned on every path, so null tells the caller that
                // no content was requested.
                fileContents = null;
            }
            return new v17.File(file);
        }

        /// <summary>
        /// Undoes a checkout on the latest version of a master and can return that version's
        /// content; as in CheckoutFile, the size limit is checked first so an oversized file fails
        /// before the undo happens.
        /// </summary>
        [OperationContract(Action = UriUID + "UndoCheckoutFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File UndoCheckoutFile(long fileMasterId, bool downloadFile, out byte[] fileContents)
        {
            // The size is taken from the latest version by master id, the same version the undo
            // acts on.
            if(downloadFile && Core.Util.ResourceParts.PartsizeExceedsServerLimit(
                m_fileService.GetLatestFileByMasterId(fileMasterId).FileSize))
            {
                throw new Core.Exceptions.EncodableException(Core.Exceptions.CommonErrCodes.ER_OBJECT_SIZE_EXCEED_LIMIT);
            }
            Server.Common.Currency.DownloadTicket ticket;
            // The returned file, not the out ticket, is used to build the download ticket below.
            Document.Objects.File file = m_fileService.UndoCheckoutFile(fileMasterId, out ticket);
            if (downloadFile) {
                byte[] downloadTicket = Server.Common.Currency.TicketVendor<Server.Common.Currency.DownloadTicket>.SerializeTicket(
                    Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                    Document.BusinessLogic.TicketExtensions.ToDownloadTicket(file));
                // allowSync is fixed to true here, whereas CheckoutFile lets the caller choose it.
                using (ByteEncoder bytes = LocalFilestore.Instance.DownloadFilePart(
                    downloadTicket,
                    0,
                    file.FileSize,
                    true,
                    ByteEncoder.CompressionMethod.Default))
                {
                    fileContents = bytes.GetUncompressedBytes();
                }
            }
            else {
                // Null signals that no content was requested, as in CheckoutFile.
                fileContents = null;
            }
            return new v17.File(file);
        }

        [OperationContract(Action = UriUID + "UpdateFileAssociationReferences")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void UpdateFileAssociationReferences(
            long[] fileIds, 
            string[] fileVaultPaths, 
            v17.FileAssociationParamArray[] associations)
        {
            // fileIds and fileVaultPaths are forwarded as arrays while the association groups are
            // converted to a server ArrayList by ToServerArrayList.
            m_fileService.UpdateFileAssociationReferences(
                fileIds, 
                fileVaultPaths, 
                v17.FileAssociationParamArray.ToServerArrayList(associations));
        }

        [OperationContract(Action = UriUID + "DeleteFileFromFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteFileFromFolder(long fileMasterId, long folderId)
        {
            // File removal from a folder goes through the folder service; the plural and
            // Unconditional variants below follow the same pattern.
            m_folderService.DeleteFileFromFolder(fileMasterId, folderId);
        }

        [OperationContract(Action = UriUID + "DeleteFilesFromFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteFilesFromFolder(long[] fileMasterIds, long folderId)
        {
            // Batch form for several masters in one folder.
            m_folderService.DeleteFilesFromFolder(fileMasterIds, folderId);
        }

        [OperationContract(Action = UriUID + "DeleteFileFromFolderUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteFileFromFolderUnconditional(long fileMasterId, long folderId)
        {
            // Backed by DeleteFileFromFolderUnconditional rather than DeleteFileFromFolder.
            m_folderService.DeleteFileFromFolderUnconditional(fileMasterId, folderId);
        }

        [OperationContract(Action = UriUID + "DeleteFilesFromFolderUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteFilesFromFolderUnconditional(long[] fileMasterIds, long folderId)
        {
            // Batch form of the unconditional delete.
            m_folderService.DeleteFilesFromFolderUnconditional(fileMasterIds, folderId);
        }

        [OperationContract(Action = UriUID + "GetFileDeleteRestrictionsByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteRestriction[] GetFileDeleteRestrictionsByMasterId(
            long fileMasterId, long folderId)
        {
            // Lists the restrictions on removing one master from one folder, converted directly
            // with ToArray.
            ArrayList list = m_fileService.GetFileDeleteRestrictionsByMasterId(fileMasterId, folderId);
            return v17.FileDeleteRestriction.ToArray(list);
        }
        
        [OperationContract(Action = UriUID + "GetFileDeleteRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteRestrictionArray[] GetFileDeleteRestrictionsByMasterIds(
            long[] fileMasterIds, long[] folderIds)
        {
            // fileMasterIds and folderIds are forwarded as two arrays; the grouped result becomes
            // one FileDeleteRestrictionArray per group.
            ArrayList list = m_fileService.GetFileDeleteRestrictionsByMasterIds(fileMasterIds, folderIds);

            v17.FileDeleteRestrictionArray[] restrictions;
            v17.FileDeleteRestrictionArray.SetArray(out restrictions, list);

            return restrictions;
        }

        /// <summary>
        /// Kept in the contract but every call throws a plain System.Exception, so clients always
        /// receive a fault; folder links are created with AddLink instead.
        /// </summary>
        [OperationContract(Action = UriUID + "ShareFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void ShareFile(long fileMasterId, long folderId)
        {
            throw new System.Exception("Shares are no longer supported - have been replaced by Links.");
        }

        [OperationContract(Action = UriUID + "MoveFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void MoveFile(long fileMasterId, long srcFolderId, long dstFolderId)
        {
            // Moves a master between folders through the folder service.
            m_folderService.MoveFile(fileMasterId, srcFolderId, dstFolderId);
        }

        [OperationContract(Action = UriUID + "GetFileAssociationRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileAssociationRestriction[] GetFileAssociationRestrictionsById(
            long fileId,
            long[] dependFileIds,
            long[] attachFileIds)
        {
            // Checks whether the listed dependency and attachment ids can be associated with
            // fileId; the two id arrays are forwarded separately.
            ArrayList list = m_fileService.GetFileAssociationRestrictionsById(
                fileId,
                dependFileIds,
                attachFileIds);

            return v17.FileAssociationRestriction.ToArray(list);
        }

        [OperationContract(Action = UriUID + "GetFileRenameRestrictionsByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileRenameRestriction[] GetFileRenameRestrictionsByMasterId(
            long fileMasterId,
            string newFileName)
        {
            // Checks a proposed new name for one master before renaming; ToArray converts the
            // restriction list directly.
            ArrayList list = m_fileService.GetFileRenameRestrictionsByMasterId(
                fileMasterId,
                newFileName);

            return v17.FileRenameRestriction.ToArray(list);
        }

        [OperationContract(Action = UriUID + "GetFileRenameRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileRenameRestrictionArray[] GetFileRenameRestrictionsByMasterIds(
            long[] fileMasterIds,
            string[] newFileNames)
        {
            // Batch form: masters and new names are forwarded as two arrays and each restriction
            // group becomes one FileRenameRestrictionArray.
            ArrayList list = m_fileService.GetFileRenameRestrictionsByMasterIds(
                fileMasterIds,
                newFileNames);

            v17.FileRenameRestrictionArray[] restrictions;
            v17.FileRenameRestrictionArray.SetArray(out restrictions, list);

            return restrictions;
        }

        /// <summary>
        /// Paged file search with the same bookmark and status handling as
        /// FindFoldersBySearchConditions; latestOnly is forwarded to restrict the result to latest
        /// versions as the property service decides.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFilesBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindFilesBySearchConditions(
            v17.SearchCondition[] conditions,
            Objects.v16.SortCondition[] sortConditions,
            long[] folderIds,
            bool recurseFolders,
            bool latestOnly,
            ref string bookmark, out Objects.v16.SearchStatus searchstatus)
        {
            // v17 conditions and v16 sort conditions are converted by their own FromArray methods,
            // as in the folder search.
            Core.Objects.SearchCondition[] condList = v17.SearchCondition.FromArray(conditions);
            Core.Objects.SortCondition[] sortCondList = Objects.v16.SortCondition.FromArray(sortConditions);
            Core.Objects.SearchStatus searchStatus;

            ArrayList fileList = m_propertyService.FindFilesBySearchConditions(
                condList,
                sortCondList,
                folderIds,
                recurseFolders,
                latestOnly,
                ref bookmark,
                out searchStatus
                );

            // Status is wrapped after the search so it reflects this page.
            searchstatus = new Objects.v16.SearchStatus(searchStatus);

            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        /// <summary>
        /// Searches only within the given set of file ids, with the usual bookmark paging. Unlike
        /// the other searches it gets a typed List back and converts it with fileConverter.
        /// </summary>
        [OperationContract(Action = UriUID + "FindInFileSetBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] FindInFileSetBySearchConditions(
            v17.SearchCondition[] conditions,
            Objects.v16.SortCondition[] sortConditions,
            long[] fileIds,
            ref string bookmark,
            out Objects.v16.SearchStatus searchStatus)
        {
            Core.Objects.SearchCondition[] condList = v17.SearchCondition.FromArray(conditions);
            Core.Objects.SortCondition[] sortCondList = Objects.v16.SortCondition.FromArray(sortConditions);
            Core.Objects.SearchStatus status;

            List<Document.Objects.File> fileList = m_propertyService.FindInFileSetBySearchConditions(
                condList,
                sortCondList,
                fileIds,
                ref bookmark,
                out status);

            // Note that the out parameter here is named searchStatus and the core local is named
            // status, the reverse of the other search methods.
            searchStatus = new Objects.v16.SearchStatus(status);

            // ConvertAll keeps count and order: three server files, including a null one, give
            // three v17.File entries at the same positions.
            return fileList.ConvertAll<v17.File> (fileConverter).ToArray();
        }

        [OperationContract(Action = UriUID + "GetBOMByFileId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.BOM GetBOMByFileId(long fileId)
        {
            // Reads the BOM attached to one file version, if any.
            ContentSourceProperties.Currency.BOM bom = m_fileService.GetBOMByFileId(fileId);

            v17.BOM dmBOM = null;
            // A missing BOM is returned as null rather than as an empty v17.BOM, so callers must
            // check for null.
            if (bom != null) {
                dmBOM = new v17.BOM(bom);
            }

            return dmBOM;
        }

        [OperationContract(Action = UriUID + "GetBOMByFileIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.BOM[] GetBOMByFileIds(long[] fileIds)
        {
            // Batch form; BOM.SetArray converts the server list, and how missing BOMs appear is up
            // to that method.
            ArrayList bomList = m_fileService.GetBOMByFileIds(fileIds);

            v17.BOM[] boms;
            v17.BOM.SetArray(out boms, bomList);

            return boms;
        }

        [OperationContract(Action = UriUID + "GetAllPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.PropertyDefinition[] GetAllPropertyDefinitions()
        {
            // Only definitions of the File entity class are requested, through the core property
            // service rather than the document one.
            List<Core.Objects.PropertyDefinition> coreList = m_propertyServiceCore.GetAllPropertyDefinitions(Core.Objects.EntityClass.Base.File);
            return Objects.v16.PropertyDefinition.ToArray(coreList);
        }

        [OperationContract(Action = UriUID + "SetPropertyDefinitionDisplayName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.PropertyDefinition SetPropertyDefinitionDisplayName(
            long propertyDefinitionId,
            string displayName)
        {
            // Renames the display name of one definition and returns the updated definition in v16
            // form.
            Core.Objects.PropertyDefinition def =
                m_propertyServiceCore.SetPropertyDefinitionDisplayName(
                    propertyDefinitionId,
                    displayName);

            return new Objects.v16.PropertyDefinition(def);
        }

        [OperationContract(Action = UriUID + "SetPropertyDefinitionsDisplayNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.PropertyDefinition[] SetPropertyDefinitionsDisplayNames(
            long[] propertyDefinitionIds,
            string[] displayNames)
        {
            // ids and names are forwarded as two arrays; the resulting core list is converted by
            // PropertyDefinition.SetArray.
            List<Core.Objects.PropertyDefinition> coreList =
                m_propertyServiceCore.SetPropertyDefinitionsDisplayNames(
                    propertyDefinitionIds,
                    displayNames);

            Objects.v16.PropertyDefinition[] defs;
            Objects.v16.PropertyDefinition.SetArray(out defs, coreList);

            return defs;
        }

        [OperationContract(Action = UriUID + "GetProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.PropertyInstance[] GetProperties(long[] fileIds, long[] propertyDefinitionIds)
        {
            // Reads values for file entities: the File entity class, the file ids and the
            // definition ids go to the core service, and the resulting list is converted with
            // ToArray.
            List<Core.Objects.PropertyInstance> propValueList =
                m_propertyServiceCore.GetProperties(
                    Core.Objects.EntityClass.Base.File,
                    fileIds,
                    propertyDefinitionIds);

            return Objects.v16.PropertyInstance.ToArray(propValueList);
        }

        /// <summary>
        /// One search that returns files and folders together, with the usual bookmark and status
        /// paging.
        /// </summary>
        [OperationContract(Action = UriUID + "FindFileFoldersBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileFolder[] FindFileFoldersBySearchConditions(
            v17.SearchCondition[] conditions,
            Objects.v16.SortCondition[] sortConditions,
            long[] folderIds,
            bool recurseFolders,
            bool latestOnly,
            ref string bookmark,
            out Objects.v16.SearchStatus searchstatus)
        {
            Core.Objects.SearchCondition[] condList = v17.SearchCondition.FromArray(conditions);
            Core.Objects.SortCondition[] sortCondList = Objects.v16.SortCondition.FromArray(sortConditions);
            ArrayList fileList;
            ArrayList folderList;
            Core.Objects.SearchStatus searchStatus;
            // The search reports status, files and folders through separate out parameters.
            m_propertyService.FindFileFoldersBySearchConditions(
                condList,
                sortCondList,
                folderIds,
                recurseFolders,
                latestOnly,
                ref bookmark,
                out searchStatus, out fileList, out folderList);

            searchstatus = new Objects.v16.SearchStatus(searchStatus);

            v17.FileFolder[] fileFolders;
            // FileFolder.SetArray receives folderList before fileList, the reverse of the order in
            // which the search returned them.
            v17.FileFolder.SetArray(out fileFolders, folderList, fileList);

            return fileFolders;
        }

        [OperationContract(Action = UriUID + "VoidPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void VoidPropertyDefinitions(long[] propertyDefinitions)
        {
            // Voiding is expressed as deactivation: this passes false to
            // ActivatePropertyDefinitions, and UnvoidPropertyDefinitions below passes true.
            m_propertyServiceCore.ActivatePropertyDefinitions(propertyDefinitions, false);
        }

        [OperationContract(Action = UriUID + "UnvoidPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void UnvoidPropertyDefinitions(long[] propertyDefinitions)
        {
            // The same core call as VoidPropertyDefinitions with the flag reversed.
            m_propertyServiceCore.ActivatePropertyDefinitions(propertyDefinitions, true);
        }

        [OperationContract(Action = UriUID + "DisablePropertyDefinitionsForBasicSearch")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DisablePropertyDefinitionsForBasicSearch(long[] propertyDefinitions)
        {
            // Basic-search availability uses one core method with a flag: false here, true in
            // EnablePropertyDefinitionsForBasicSearch.
            m_propertyServiceCore.EnableBasicSearchForPropertyDefinitions(propertyDefinitions, false);
        }

        [OperationContract(Action = UriUID + "EnablePropertyDefinitionsForBasicSearch")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void EnablePropertyDefinitionsForBasicSearch(long[] propertyDefinitions)
        {
            // The same core call as DisablePropertyDefinitionsForBasicSearch with the flag
            // reversed.
            m_propertyServiceCore.EnableBasicSearchForPropertyDefinitions(propertyDefinitions, true);
        }

        [OperationContract(Action = UriUID + "GetAllLabels")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Label[] GetAllLabels()
        {
            // Returns every label known to the label service, converted by Label.SetArray.
            ArrayList labelList = m_labelService.GetAllLabels();

            v17.Label[] labels;
            v17.Label.SetArray(out labels, labelList);

            return labels;
        }

        [OperationContract(Action = UriUID + "FindLabelByName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Label FindLabelByName(string labelName)
        {
            // Looks up one label by name; the result is wrapped with no null check here.
            Document.Objects.Label label = m_labelService.FindLabelByName(labelName);

            return new v17.Label(label);
        }

        [OperationContract(Action = UriUID + "FindLabelsByNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Label[] FindLabelsByNames(string[] labelNames)
        {
            // Batch form of FindLabelByName.
            ArrayList labelList = m_labelService.FindLabelsByNames(labelNames);

            v17.Label[] labels;
            v17.Label.SetArray(out labels, labelList);

            return labels;
        }

        [OperationContract(Action = UriUID + "AddLabel")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Label AddLabel(long folderId, string labelName, string comment)
        {
            // Creates a label for folderId with a name and comment, returning the created label.
            Document.Objects.Label label = m_labelService.AddLabel(folderId, labelName, comment);

            return new v17.Label(label);
        }

        [OperationContract(Action = UriUID + "DeleteLabel")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteLabel(long labelId)
        {
            // Deletes by id with no restriction query exposed here.
            m_labelService.DeleteLabel(labelId);
        }

        [OperationContract(Action = UriUID + "UpdateLabel")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Label UpdateLabel(long labelId, string labelName, string comment)
        {
            // Replaces name and comment of an existing label and returns the updated label.
            Document.Objects.Label label =
                m_labelService.UpdateLabel(labelId, labelName, comment);

            return new v17.Label(label);
        }

        [OperationContract(Action = UriUID + "GetFileFoldersByLabelId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileFolder[] GetFileFoldersByLabelId(long labelId)
        {
            // Both lists are filled by the file service through out parameters.
            ArrayList folderList, fileList;

            m_fileService.GetFileFoldersByLabelId(labelId, out folderList, out fileList);

            v17.FileFolder[] list;
            // Folders and files are passed to FileFolder.SetArray in the same order the file
            // service returned them.
            v17.FileFolder.SetArray(out list, folderList, fileList);

            return list;
        }

        [OperationContract(Action = UriUID + "MoveFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void MoveFolder(long folderId, long newParentFolderId)
        {
            // Moves a folder under a new parent through the folder service;
            // GetFolderMoveRestrictions below can be queried first.
            m_folderService.MoveFolder(folderId, newParentFolderId);
        }

        [OperationContract(Action = UriUID + "GetFolderMoveRestrictions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.DocumentRestriction[] GetFolderMoveRestrictions(
            long folderId,
            long newParentFolderId)
        {
            // The folder service returns a DocumentRestrictions object rather than an ArrayList,
            // so DocumentRestriction.SetArray has an overload for it.
            Document.Util.DocumentRestrictions restrictions =
                m_folderService.GetFolderMoveRestrictions(
                    folderId,
                    newParentFolderId);

            v17.DocumentRestriction[] restrictionsList;
            v17.DocumentRestriction.SetArray(out restrictionsList, restrictions);

            return restrictionsList;
        }

        [OperationContract(Action = UriUID + "GetFolderRenameRestrictions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.DocumentRestriction[] GetFolderRenameRestrictions(
            long folderId,
            string newFolderName)
        {
            // Same conversion as the move restrictions, for a proposed new folder name.
            Document.Util.DocumentRestrictions restrictions =
                m_folderService.GetFolderRenameRestrictions(
                    folderId,
                    newFolderName);

            v17.DocumentRestriction[] restrictionsList;
            v17.DocumentRestriction.SetArray(out restrictionsList, restrictions);

            return restrictionsList;
        }

        [OperationContract(Action = UriUID + "GetUniqueFileNameRequired")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetUniqueFileNameRequired()
        {
            // The vault-wide settings from here through SetBulkFileThreshold pass straight through
            // to the file service with no conversion except for the threshold object.
            return m_fileService.GetUniqueFileNameRequired();
        }

        [OperationContract(Action = UriUID + "SetUniqueFileNameRequired")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetUniqueFileNameRequired(Boolean required)
        {
            // Setter for the same flag read by GetUniqueFileNameRequired.
            m_fileService.SetUniqueFileNameRequired(required);
        }

        [OperationContract(Action = UriUID + "GetEnableDWFAttachment")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetEnableDWFAttachment()
        {
            // Reads the attachment setting flag from the file service.
            return m_fileService.GetEnableDWFAttachment();
        }

        [OperationContract(Action = UriUID + "SetEnableDWFAttachment")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetEnableDWFAttachment(Boolean enabled)
        {
            // Writes the flag read by GetEnableDWFAttachment.
            m_fileService.SetEnableDWFAttachment(enabled);
        }

        [OperationContract(Action = UriUID + "GetDWFPublishFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public String GetDWFPublishFolderLocation()
        {
            // Returns the configured publish folder location string as stored by the file service.
            return m_fileService.GetDWFPublishFolderLocation();
        }

        [OperationContract(Action = UriUID + "SetDWFPublishFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetDWFPublishFolderLocation(String location)
        {
            // The location string is forwarded without validation here.
            m_fileService.SetDWFPublishFolderLocation(location);
        }

        [OperationContract(Action = UriUID + "GetDWFPublishPreserveFolderHierarchy")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetDWFPublishPreserveFolderHierarchy()
        {
            // Reads the flag about preserving folder hierarchy on publish.
            return m_fileService.GetDWFPublishPreserveFolderHierarchy();
        }

        [OperationContract(Action = UriUID + "SetDWFPublishPreserveFolderHierarchy")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetDWFPublishPreserveFolderHierarchy(Boolean preserve)
        {
            // Writes the flag read by GetDWFPublishPreserveFolderHierarchy.
            m_fileService.SetDWFPublishPreserveFolderHierarchy(preserve);
        }

        [OperationContract(Action = UriUID + "GetEnforceWorkingFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetEnforceWorkingFolder()
        {
            // Reads whether a working folder is enforced.
            return m_fileService.GetEnforceWorkingFolder();
        }

        [OperationContract(Action = UriUID + "SetEnforceWorkingFolder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetEnforceWorkingFolder(Boolean enforce)
        {
            // Writes the flag read by GetEnforceWorkingFolder.
            m_fileService.SetEnforceWorkingFolder(enforce);
        }

        [OperationContract(Action = UriUID + "GetRequiredWorkingFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public String GetRequiredWorkingFolderLocation()
        {
            // Returns the required working folder location as stored.
            return m_fileService.GetRequiredWorkingFolderLocation();
        }

        [OperationContract(Action = UriUID + "SetRequiredWorkingFolderLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetRequiredWorkingFolderLocation(String location)
        {
            // The location string is forwarded without validation here.
            m_fileService.SetRequiredWorkingFolderLocation(location);
        }

        [OperationContract(Action = UriUID + "GetEnforceInventorProjectFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetEnforceInventorProjectFile()
        {
            // Reads whether the project file setting is enforced.
            return m_fileService.GetEnforceInventorProjectFile();
        }

        [OperationContract(Action = UriUID + "SetEnforceInventorProjectFile")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetEnforceInventorProjectFile(Boolean enforce)
        {
            // Writes the flag read by GetEnforceInventorProjectFile.
            m_fileService.SetEnforceInventorProjectFile(enforce);
        }

        [OperationContract(Action = UriUID + "GetInventorProjectFileLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public String GetInventorProjectFileLocation()
        {
            // Returns the configured project file location.
            return m_fileService.GetInventorProjectFileLocation();
        }

        [OperationContract(Action = UriUID + "SetInventorProjectFileLocation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetInventorProjectFileLocation(String location)
        {
            // The location string is forwarded without validation here.
            m_fileService.SetInventorProjectFileLocation(location);
        }

        [OperationContract(Action = UriUID + "GetWorkspaceSyncFileLimit")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public UInt32 GetWorkspaceSyncFileLimit()
        {
            // Unsigned 32-bit limit, so negative values cannot be expressed on the wire.
            return m_fileService.GetWorkspaceSyncFileLimit();
        }

        [OperationContract(Action = UriUID + "SetWorkspaceSyncFileLimit")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetWorkspaceSyncFileLimit(UInt32 limit)
        {
            // Stores the limit read by GetWorkspaceSyncFileLimit.
            m_fileService.SetWorkspaceSyncFileLimit(limit);
        }

        [OperationContract(Action = UriUID + "GetBulkFileThreshold")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.BulkFileThreshold GetBulkFileThreshold()
        {
            // The core threshold object is wrapped in v17.BulkFileThreshold for the caller.
            Core.Objects.BulkFileThreshold serverThreshold =
                m_fileService.GetBulkFileThreshold();
            return new v17.BulkFileThreshold(serverThreshold);
        }

        [OperationContract(Action = UriUID + "SetBulkFileThreshold")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetBulkFileThreshold(UInt32 warningThreshold, UInt32 maximumThreshold)
        {
            // The setter takes the warning and maximum values as two plain numbers rather than the
            // threshold object; their relative order is not checked here.
            m_fileService.SetBulkFileThreshold(warningThreshold, maximumThreshold);
        }

        /// <summary>
        /// Packs the server's boolean command properties into the v17 flags enum, one flag per
        /// command.
        /// </summary>
        [OperationContract(Action = UriUID + "GetBreakDesignVisualizationLinkCommandList")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.BreakDesignVisualizationLinkCommandList GetBreakDesignVisualizationLinkCommandList()
        {
            Document.Objects.BreakDesignVisualizationLinkCommandList serverCommandList =
                m_fileService.GetBreakDesignVisualizationLinkCommandList();

            // Starts at 0, the empty set; the literal 0 converts implicitly to any enum type, so
            // no cast is needed.
            v17.BreakDesignVisualizationLinkCommandList dmServiceCommandList = 0;

            // Each true property ORs in its flag. Example: if only Checkin and MoveFile are true,
            // the result is Checkin | MoveFile and every other flag stays clear.
            if (serverCommandList.CategoryChange)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.CategoryChange;
            if (serverCommandList.Checkin)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.Checkin;
            if (serverCommandList.CopyDesign)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.CopyDesign;
            if (serverCommandList.EditProperties)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.EditProperties;
            if (serverCommandList.LifeCycleDefinitionChange)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange;
            if (serverCommandList.LifeCycleStateChange)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange;
            if (serverCommandList.ModifyAttachments)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.ModifyAttachments;
            if (serverCommandList.MoveFile)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.MoveFile;
            if (serverCommandList.MoveFolder)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.MoveFolder;
            if (serverCommandList.RenameFile)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.RenameFile;
            if (serverCommandList.RenameFolder)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.RenameFolder;
            if (serverCommandList.Replace)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.Replace;
            if (serverCommandList.RevisionSchemeChange)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange;
            if (serverCommandList.RevisionChange)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.RevisionChange;
            // The property and flag names keep the spelling SyncronizeProperties on both sides.
            if (serverCommandList.SyncronizeProperties)
                dmServiceCommandList |= v17.BreakDesignVisualizationLinkCommandList.SyncronizeProperties;

            return dmServiceCommandList;
        }

        /// <summary>
        /// Reverses the packing in GetBreakDesignVisualizationLinkCommandList: each of the fifteen
        /// flags is tested and the resulting booleans build a new server command list that is then
        /// stored.
        /// </summary>
        [OperationContract(Action = UriUID + "SetBreakDesignVisualizationLinkCommandList")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetBreakDesignVisualizationLinkCommandList(v17.BreakDesignVisualizationLinkCommandList commandList)
        {
            // A flag is set when (value & flag) == flag. Example: Checkin | Replace sets checkin
            // and replace true and the other thirteen false; bits that match no named flag are
            // ignored.
            bool categoryChange = (commandList & v17.BreakDesignVisualizationLinkCommandList.CategoryChange) ==
                v17.BreakDesignVisualizationLinkCommandList.CategoryChange;
            bool checkin = (commandList & v17.BreakDesignVisualizationLinkCommandList.Checkin) ==
                v17.BreakDesignVisualizationLinkCommandList.Checkin;
            bool copyDesign = (commandList & v17.BreakDesignVisualizationLinkCommandList.CopyDesign) ==
                v17.BreakDesignVisualizationLinkCommandList.CopyDesign;
            bool editProperties = (commandList & v17.BreakDesignVisualizationLinkCommandList.EditProperties) ==
                v17.BreakDesignVisualizationLinkCommandList.EditProperties;
            bool lifeCycleDefinitionChange = (commandList & v17.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange) ==
                v17.BreakDesignVisualizationLinkCommandList.LifeCycleDefinitionChange;
            bool lifeCycleStateChange = (commandList & v17.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange) ==
                v17.BreakDesignVisualizationLinkCommandList.LifeCycleStateChange;
            bool modifyAttachments = (commandList & v17.BreakDesignVisualizationLinkCommandList.ModifyAttachments) ==
                v17.BreakDesignVisualizationLinkCommandList.ModifyAttachments;
            bool moveFile = (commandList & v17.BreakDesignVisualizationLinkCommandList.MoveFile) ==
                v17.BreakDesignVisualizationLinkCommandList.MoveFile;
            bool moveFolder = (commandList & v17.BreakDesignVisualizationLinkCommandList.MoveFolder) ==
                v17.BreakDesignVisualizationLinkCommandList.MoveFolder;
            bool renameFile = (commandList & v17.BreakDesignVisualizationLinkCommandList.RenameFile) ==
                v17.BreakDesignVisualizationLinkCommandList.RenameFile;
            bool renameFolder = (commandList & v17.BreakDesignVisualizationLinkCommandList.RenameFolder) ==
                v17.BreakDesignVisualizationLinkCommandList.RenameFolder;
            bool replace = (commandList & v17.BreakDesignVisualizationLinkCommandList.Replace) ==
                v17.BreakDesignVisualizationLinkCommandList.Replace;
            bool revisionSchemeChange = (commandList & v17.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange) ==
                v17.BreakDesignVisualizationLinkCommandList.RevisionSchemeChange;
            bool revisionChange = (commandList & v17.BreakDesignVisualizationLinkCommandList.RevisionChange) ==
                v17.BreakDesignVisualizationLinkCommandList.RevisionChange;
            bool syncronizeProperties = (commandList & v17.BreakDesignVisualizationLinkCommandList.SyncronizeProperties) ==
                v17.BreakDesignVisualizationLinkCommandList.SyncronizeProperties;

            // Arguments are positional, so their order must match the server constructor;
            // copyDesign is passed second and checkin third, the reverse of the declaration order
            // above, and any reordering here would silently swap flags.
            Document.Objects.BreakDesignVisualizationLinkCommandList innerCommandList =
                new Document.Objects.BreakDesignVisualizationLinkCommandList(
                    categoryChange, copyDesign, checkin, editProperties,
                    lifeCycleDefinitionChange, lifeCycleStateChange, modifyAttachments,
                    moveFile, moveFolder, renameFile, renameFolder, replace,
                    revisionSchemeChange, revisionChange, syncronizeProperties);

            // The whole list is replaced in one call, so clearing a flag requires sending the full
            // desired set.
            m_fileService.SetBreakDesignVisualizationLinkCommandList(innerCommandList);
        }


        [OperationContract(Action = UriUID + "GetBlockExplorerDesignFileCheckin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetBlockExplorerDesignFileCheckin()
        {
            // Reads the flag for blocking design file check-in.
            return m_fileService.GetBlockExplorerDesignFileCheckin();
        }

        [OperationContract(Action = UriUID + "SetBlockExplorerDesignFileCheckin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetBlockExplorerDesignFileCheckin(Boolean blockCheckin)
        {
            // Writes the flag read by GetBlockExplorerDesignFileCheckin.
            m_fileService.SetBlockExplorerDesignFileCheckin(blockCheckin);
        }

        /// <summary>
        /// Maps both v17 association types to server enum values, asks the file service for
        /// associations of each file and wraps every returned inner list as one
        /// FileAssociationArray.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFileAssociationsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileAssociationArray[] GetFileAssociationsByIds(
            long[] fileIds,
            v17.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse,
            v17.FileAssociationTypeEnum childAssociationType,
            bool childRecurse,
            bool includeRelatedDocuments,
            bool includeHidden)
        {
            Document.Objects.FileAssociationTypeEnum internalParentFileAssociationType;
            // Mapping is by name, not by number, so the two enums may differ numerically; any
            // value outside None, Dependency, Attachment and All maps to None.
            switch (parentAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            Document.Objects.FileAssociationTypeEnum internalChildFileAssociationType;
            // The child direction uses the same by-name mapping with the same None default.
            switch (childAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            // The file service returns a list of lists; each inner list holds the associations for
            // one entry of its result.
            ArrayList alfaa = m_fileService.GetFileAssociationsByIds(
                fileIds,
                internalParentFileAssociationType,
                parentRecurse,
                internalChildFileAssociationType,
                childRecurse,
                includeRelatedDocuments,
                includeHidden);
            // One output element per inner list, in the same order.
            v17.FileAssociationArray[] faa = 
                new v17.FileAssociationArray[alfaa.Count];
            for (int i = 0; i < alfaa.Count; i++) {
                // Each element is cast to ArrayList, so any other element type throws
                // InvalidCastException.
                ArrayList al = (ArrayList)alfaa[i];
                v17.FileAssociation[] fa;
                v17.FileAssociation.SetArray(out fa, al);
                faa[i] = new v17.FileAssociationArray(fa);
            }

            return faa;
        }

        /// <summary>
        /// Latest-version form keyed by master ids, with releasedBiased forwarded as an extra flag;
        /// the enum mapping and nested conversion match GetFileAssociationsByIds.
        /// </summary>
        [OperationContract(Action = UriUID + "GetLatestFileAssociationsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileAssociationArray[] GetLatestFileAssociationsByMasterIds(
            long[] fileMasterIds,
            v17.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse,
            v17.FileAssociationTypeEnum childAssociationType,
            bool childRecurse,
            bool includeRelatedDocuments,
            bool includeHidden,
            bool releasedBiased)
        {
            Document.Objects.FileAssociationTypeEnum internalParentFileAssociationType;
            // Same by-name mapping as in GetFileAssociationsByIds; a change to one of these
            // switches must be repeated in every association method.
            switch (parentAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            Document.Objects.FileAssociationTypeEnum internalChildFileAssociationType;
            // Child direction, same mapping and default.
            switch (childAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            // Forwards all flags unchanged, including releasedBiased.
            ArrayList alfaa = m_fileService.GetLatestFileAssociationsByMasterIds(
                fileMasterIds,
                internalParentFileAssociationType,
                parentRecurse,
                internalChildFileAssociationType,
                childRecurse,
                includeRelatedDocuments,
                includeHidden,
                releasedBiased);
            // Nested conversion identical to GetFileAssociationsByIds.
            v17.FileAssociationArray[] faa =
                new v17.FileAssociationArray[alfaa.Count];
            for (int i = 0; i < alfaa.Count; i++) {
                ArrayList al = (ArrayList)alfaa[i];
                v17.FileAssociation[] fa;
                v17.FileAssociation.SetArray(out fa, al);
                faa[i] = new v17.FileAssociationArray(fa);
            }

            return faa;
        }


        /// <summary>
        /// Revision-based lookup by file ids. It shares the file service method with
        /// GetRevisionFileAssociationsByIds2 but always passes false for the extra flag that the
        /// second operation exposes as dateBiased.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRevisionFileAssociationsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileAssociationArray[] GetRevisionFileAssociationsByIds(
            long[] fileIds,
            v17.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse,
            v17.FileAssociationTypeEnum childAssociationType,
            bool childRecurse,
            bool includeRelatedDocuments,
            bool includeHidden,
            bool releasedBiased)
        {
            Document.Objects.FileAssociationTypeEnum internalParentFileAssociationType;
            // Same by-name mapping with None as the default.
            switch (parentAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            Document.Objects.FileAssociationTypeEnum internalChildFileAssociationType;
            // Child direction, same mapping.
            switch (childAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            // The literal false sits in the dateBiased position used by
            // GetRevisionFileAssociationsByIds2, so this operation behaves like that one called
            // with dateBiased false.
            ArrayList alfaa = m_fileService.GetRevisionFileAssociationsByIds(
                fileIds,
                internalParentFileAssociationType,
                parentRecurse,
                internalChildFileAssociationType,
                childRecurse,
                includeRelatedDocuments,
                includeHidden,
                false,
                releasedBiased);
            v17.FileAssociationArray[] faa =
                new v17.FileAssociationArray[alfaa.Count];
            // One FileAssociationArray per inner list, as in the other association methods.
            for (int i = 0; i < alfaa.Count; i++) {
                ArrayList al = (ArrayList)alfaa[i];
                v17.FileAssociation[] fa;
                v17.FileAssociation.SetArray(out fa, al);
                faa[i] = new v17.FileAssociationArray(fa);
            }

            return faa;
        }

        /// <summary>
        /// Same as GetRevisionFileAssociationsByIds except that the client supplies dateBiased
        /// instead of it being fixed to false.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRevisionFileAssociationsByIds2")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileAssociationArray[] GetRevisionFileAssociationsByIds2(
            long[] fileIds,
            v17.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse,
            v17.FileAssociationTypeEnum childAssociationType,
            bool childRecurse,
            bool includeRelatedDocuments,
            bool includeHidden,
            bool dateBiased,
            bool releasedBiased)
        {
            Document.Objects.FileAssociationTypeEnum internalParentFileAssociationType;
            // Same by-name mapping with None as the default.
            switch (parentAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            Document.Objects.FileAssociationTypeEnum internalChildFileAssociationType;
            // Child direction, same mapping.
            switch (childAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            // Both bias flags come from the caller here.
            ArrayList alfaa = m_fileService.GetRevisionFileAssociationsByIds(
                fileIds,
                internalParentFileAssociationType,
                parentRecurse,
                internalChildFileAssociationType,
                childRecurse,
                includeRelatedDocuments,
                includeHidden,
                dateBiased,
                releasedBiased);
            v17.FileAssociationArray[] faa =
                new v17.FileAssociationArray[alfaa.Count];
            // One FileAssociationArray per inner list.
            for (int i = 0; i < alfaa.Count; i++) {
                ArrayList al = (ArrayList)alfaa[i];
                v17.FileAssociation[] fa;
                v17.FileAssociation.SetArray(out fa, al);
                faa[i] = new v17.FileAssociationArray(fa);
            }

            return faa;
        }

        /// <summary>
        /// Like GetFileAssociationsByIds but returns paths: each inner list from the file service
        /// becomes one FilePathArray.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAssociatedFilePathsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePathArray[] GetAssociatedFilePathsByIds(
            long[] fileIds,
            v17.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse,
            v17.FileAssociationTypeEnum childAssociationType,
            bool childRecurse,
            bool includeRelatedDocuments,
            bool includeHidden)
        {
            Document.Objects.FileAssociationTypeEnum internalParentFileAssociationType;
            // Same by-name mapping with None as the default.
            switch (parentAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            Document.Objects.FileAssociationTypeEnum internalChildFileAssociationType;
            // Child direction, same mapping.
            switch (childAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            // The service call for associated paths takes the same filter flags as the association
            // queries.
            ArrayList alfaa = m_fileService.GetAssociatedFilePathsByIds(
                fileIds,
                internalParentFileAssociationType,
                parentRecurse,
                internalChildFileAssociationType,
                childRecurse,
                includeRelatedDocuments,
                includeHidden);
            v17.FilePathArray[] faa =
                new v17.FilePathArray[alfaa.Count];
            for (int i = 0; i < alfaa.Count; i++) {
                v17.FilePath[] fi;
                // Uses the one-argument FilePath.SetArray on each inner list, unlike the name and
                // checksum lookups above that pass separate path and id lists.
                v17.FilePath.SetArray(out fi, (ArrayList)alfaa[i]);
                faa[i] = new v17.FilePathArray(fi);
            }

            return faa;
        }

        /// <summary>
        /// Revision-based path variant with releasedBiased forwarded; mapping and nested conversion
        /// match GetAssociatedFilePathsByIds.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRevisionAssociatedFilePathsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePathArray[] GetRevisionAssociatedFilePathsByIds(
            long[] fileIds,
            v17.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse,
            v17.FileAssociationTypeEnum childAssociationType,
            bool childRecurse,
            bool includeRelatedDocuments,
            bool includeHidden,
            bool releasedBiased)
        {
            Document.Objects.FileAssociationTypeEnum internalParentFileAssociationType;
            // Same by-name mapping with None as the default.
            switch (parentAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            Document.Objects.FileAssociationTypeEnum internalChildFileAssociationType;
            // Child direction, same mapping.
            switch (childAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            // releasedBiased is forwarded; there is no dateBiased argument on this path.
            ArrayList alfaa = m_fileService.GetRevisionAssociatedFilePathsByIds(
                fileIds,
                internalParentFileAssociationType,
                parentRecurse,
                internalChildFileAssociationType,
                childRecurse,
                includeRelatedDocuments,
                includeHidden,
                releasedBiased);
            v17.FilePathArray[] faa =
                new v17.FilePathArray[alfaa.Count];
            // One FilePathArray per inner list, cast to ArrayList as in the other path methods.
            for (int i = 0; i < alfaa.Count; i++) {
                v17.FilePath[] fi;
                v17.FilePath.SetArray(out fi, (ArrayList)alfaa[i]);
                faa[i] = new v17.FilePathArray(fi);
            }

            return faa;
        }

        /// <summary>
        /// Latest-version path variant keyed by master ids; mapping and nested conversion match
        /// GetAssociatedFilePathsByIds.
        /// </summary>
        [OperationContract(Action = UriUID + "GetLatestAssociatedFilePathsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FilePathArray[] GetLatestAssociatedFilePathsByMasterIds(
            long[] fileMasterIds,
            v17.FileAssociationTypeEnum parentAssociationType,
            bool parentRecurse,
            v17.FileAssociationTypeEnum childAssociationType,
            bool childRecurse,
            bool includeRelatedDocuments,
            bool includeHidden,
            bool releasedBiased)
        {
            Document.Objects.FileAssociationTypeEnum internalParentFileAssociationType;
            // Same by-name mapping with None as the default.
            switch (parentAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalParentFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            Document.Objects.FileAssociationTypeEnum internalChildFileAssociationType;
            // Child direction, same mapping.
            switch (childAssociationType) {
                case v17.FileAssociationTypeEnum.None:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
                case v17.FileAssociationTypeEnum.Dependency:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Dependency;
                    break;
                case v17.FileAssociationTypeEnum.Attachment:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.Attachment;
                    break;
                case v17.FileAssociationTypeEnum.All:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.All;
                    break;
                default:
                    internalChildFileAssociationType =
                        Document.Objects.FileAssociationTypeEnum.None;
                    break;
            }
            // The flags, including releasedBiased, are forwarded unchanged.
            ArrayList alfaa = m_fileService.GetLatestAssociatedFilePathsByMasterIds(
                fileMasterIds,
                internalParentFileAssociationType,
                parentRecurse,
                internalChildFileAssociationType,
                childRecurse,
                includeRelatedDocuments,
                includeHidden,
                releasedBiased);
            v17.FilePathArray[] faa =
                new v17.FilePathArray[alfaa.Count];
            // One FilePathArray per inner list.
            for (int i = 0; i < alfaa.Count; i++) {
                v17.FilePath[] fi;
                v17.FilePath.SetArray(out fi, (ArrayList)alfaa[i]);
                faa[i] = new v17.FilePathArray(fi);
            }

            return faa;
        }

        [OperationContract(Action = UriUID + "ValidateBOMByFileId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean ValidateBOMByFileId(long fileId)
        {
            // Returns the file service's verdict on the BOM of one file version unchanged.
            return m_fileService.ValidateBOMByFileId(fileId);
        }

        [OperationContract(Action = UriUID + "GetComponentProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.ComponentWritebackProperty[] GetComponentProperties(long fileId, string uniqueId)
        {
            // Component properties are looked up by file id together with a component unique id
            // through the document property service.
            ArrayList productProps = m_propertyService.GetComponentProperties(fileId, uniqueId);
            v17.ComponentWritebackProperty[] writebackProps;
            v17.ComponentWritebackProperty.SetArray(out writebackProps, productProps);

            return writebackProps;
        }

        [OperationContract(Action = UriUID + "AddComponentCustomPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.PropertyDefinition AddComponentCustomPropertyDefinition(string name, Objects.v16.DataType dataType)
        {
            // Definitions for component custom properties are created through the document
            // property service, taking a v16 data type.
            Core.Objects.PropertyDefinition cpd = m_propertyService.AddComponentCustomPropertyDefinition(name, dataType);
            Objects.v16.PropertyDefinition p = null;
            // A null result from the service is returned as null rather than wrapped.
            if (null != cpd) {
                p = new Objects.v16.PropertyDefinition(cpd);
            }

            return p;
        }

        [OperationContract(Action = UriUID + "DeleteComponentCustomPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteComponentCustomPropertyDefinition(long propertyDefId)
        {
            // Deletes by definition id through the document property service.
            m_propertyService.DeleteComponentCustomPropertyDefinition(propertyDefId);
        }

        /// <summary>
        /// Builds a purge-restriction report for the given masters. After the file service's own
        /// restrictions, one extra entry is appended for each distinct master that appears among
        /// them.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFileVersionDeleteRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteRestrictionEx[] GetFileVersionDeleteRestrictionsByMasterIds(
            long[] fileMasterIds, 
            Boolean deleteUncontrolledVersions,
            Int32 keepCount,
            Int32 minAge,
            String comment)
        {
            // The file service's purge-restriction check supplies the list, using the same
            // keep-count, age and comment arguments as the purge operations.
            ArrayList list = m_fileService.GetFilePurgeRestrictionsByMasterIds(
                fileMasterIds, deleteUncontrolledVersions, keepCount, minAge, comment);
            // Collects each distinct MasterId found among the returned restrictions; every item is
            // cast to PurgeRestriction, so any other element type throws InvalidCastException.
            HashSet<long> idList = new HashSet<long>();
            foreach (var item in list) {
                if (!idList.Contains(((Document.Util.PurgeRestriction)item).MasterId)) {
                    idList.Add(((Document.Util.PurgeRestriction)item).MasterId);
                }
            }
            // Appends one more PurgeRestriction per distinct master, built with the constant 7 as
            // its first argument and zero, false and null for the rest. Example: restrictions for
            // masters 10, 10 and 20 give two distinct ids, so two entries are added and five are
            // converted; masters with no restriction get no extra entry.
            foreach (var fileMasterId in idList) {
                list.Add(new Document.Util.PurgeRestriction(7, fileMasterId, 0, 0, false, null, null));
            }

            // Conversion happens after the additions, so the appended entries reach the caller as
            // FileDeleteRestrictionEx objects too.
            return v17.FileDeleteRestrictionEx.ToArray(list);
        }

        [OperationContract(Action = UriUID + "DeleteFileVersionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteStatus[] DeleteFileVersionsByMasterIds(long[] fileMasterIds, 
            Boolean deleteUncontrolledVersions, Int32 keepCount, Int32 minAge, String comment)
        {
            // Deleting versions by master maps to PurgeFilesByMasterIds on the file service, with
            // the same arguments as the restriction query above.
            ArrayList list = m_fileService.PurgeFilesByMasterIds(fileMasterIds, 
                deleteUncontrolledVersions, keepCount, minAge, comment);
            return v17.FileDeleteStatus.ToArray(list);
        }

        [OperationContract(Action = UriUID + "DeleteFileVersionsByMasterIdsUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteStatus[] DeleteFileVersionsByMasterIdsUnconditional(long[] fileMasterIds, 
            Boolean deleteUncontrolledVersions, Int32 keepCount, Int32 minAge, String comment)
        {
            // Same as DeleteFileVersionsByMasterIds but backed by the unconditional purge.
            ArrayList list = m_fileService.PurgeFilesByMasterIdsUnconditional(fileMasterIds, 
                deleteUncontrolledVersions, keepCount, minAge, comment);
            return v17.FileDeleteStatus.ToArray(list);
        }

        [OperationContract(Action = UriUID + "GetTrackFileStatus")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetTrackFileStatus()
        {
            // Reads the file status tracking flag.
            return m_fileService.GetTrackFileStatus();
        }

        [OperationContract(Action = UriUID + "SetTrackFileStatus")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetTrackFileStatus(Boolean trackStatus)
        {
            // Writes the flag read by GetTrackFileStatus.
            m_fileService.SetTrackFileStatus(trackStatus);
        }
        [OperationContract(Action = UriUID + "GetFilterConfigXml")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public String GetFilterConfigXml()
        {
            // Returns the filter configuration as an XML string from the document property
            // service, unparsed.
            return m_propertyService.GetFilterConfigXml();
        }

        [OperationContract(Action = UriUID + "DeleteFileVersions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteStatus[] DeleteFileVersions(long[] fileIds)
        {
            // Duplicate ids are dropped before purging, e.g. {7, 7, 9} becomes the two ids 7 and
            // 9, so each iteration is sent to the file service once.
            ArrayList list = m_fileService.PurgeFilesByIterationIds(RemoveDuplicates(fileIds));
            return v17.FileDeleteStatus.ToArray(list);
        }

        [OperationContract(Action = UriUID + "DeleteFileVersionsUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteStatus[] DeleteFileVersionsUnconditional(long[] fileIds)
        {
            // Same duplicate removal before the unconditional purge by iteration id.
            ArrayList list = m_fileService.PurgeFilesByIterationIdsUnconditional(RemoveDuplicates(fileIds));
            return v17.FileDeleteStatus.ToArray(list);
        }

        [OperationContract(Action = UriUID + "SetFileStatusByMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File SetFileStatusByMasterId(long fileMasterId, v17.FileStatus fileStatus)
        {
            // The v17 FileStatus value is passed straight to the file service and the updated file
            // is returned.
            Document.Objects.File file = m_fileService.SetFileStatusByMasterId(fileMasterId, fileStatus);
            return new v17.File(file);
        }

        [OperationContract(Action = UriUID + "SetFileStatusByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] SetFileStatusByMasterIds(long[] fileMasterIds, v17.FileStatus fileStatus)
        {
            // Batch form; the same status is applied to every master given.
            ArrayList list = m_fileService.SetFileStatusByMasterIds(fileMasterIds, fileStatus);

            v17.File[] files;
            v17.File.SetArray(out files, list);

            return files;
        }

        [OperationContract(Action = UriUID + "GetFileStatusSetRestrictionsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.DocumentRestrictionArray[] GetFileStatusSetRestrictionsByMasterIds(long[] fileMasterIds, v17.FileStatus fileStatus)
        {
            // The wire name and server method name differ
            // (GetSetFileStatusByMasterIdsRestrictions); the result is grouped into one
            // DocumentRestrictionArray per group.
            ArrayList list = m_fileService.GetSetFileStatusByMasterIdsRestrictions(fileMasterIds, fileStatus);

            v17.DocumentRestrictionArray[] restrictions;
            v17.DocumentRestrictionArray.SetArray(out restrictions, list);

            return restrictions;
        }

        [OperationContract(Action = UriUID + "GetFileVersionDeleteRestrictionsByFileIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileDeleteRestrictionEx[] GetFileVersionDeleteRestrictionsByFileIds(long[] fileIds)
        {
            // Duplicate iteration ids are removed before the restriction query, matching the purge
            // operations that use the same ids.
            ArrayList list = m_fileService.GetFilePurgeRestrictionsByIterationIds(RemoveDuplicates(fileIds));
            return v17.FileDeleteRestrictionEx.ToArray(list);
        }

        /// <summary>
        /// Returns the distinct ids of the input using a HashSet. A null input throws
        /// NullReferenceException in the foreach, and an empty array gives an empty array; HashSet
        /// enumeration order is not guaranteed by its contract, so callers must not rely on input
        /// order.
        /// </summary>
        private long[] RemoveDuplicates(long[] ids)
        {
            HashSet<long> idList = new HashSet<long>();
            foreach (var id in ids) {
                if (!idList.Contains(id)) {
                    idList.Add(id);
                }
            }
            return idList.ToArray();
        }

        /// <summary>
        /// Rejects a null scheme with ER_INVALID_PARAM, otherwise copies its fields one by one into
        /// a server FileNamingScheme, Id and IsDefault included as the client sent them, and
        /// returns the stored scheme.
        /// </summary>
        [OperationContract(Action = UriUID + "AddFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileNamingScheme AddFileNamingScheme(v17.FileNamingScheme scheme)
        {
            if (scheme == null) {
                throw new Document.Util.DocumentException(Core.Exceptions.DocServiceErrCodes.ER_INVALID_PARAM);
            }

            Document.Objects.FileNamingScheme fns = m_fileService.AddFileNamingScheme(new Document.Objects.FileNamingScheme(
                scheme.Id,
                scheme.Name,
                scheme.Description,
                scheme.Prefix,
                scheme.Suffix,
                scheme.StartNumber,
                scheme.FieldLength,
                scheme.IsDefault));
            return new v17.FileNamingScheme(fns);
        }

        [OperationContract(Action = UriUID + "UpdateFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void UpdateFileNamingScheme(v17.FileNamingScheme scheme)
        {
            if (scheme == null) {
                throw new Document.Util.DocumentException(Core.Exceptions.DocServiceErrCodes.ER_INVALID_PARAM);
            }
            // Same field-by-field copy as AddFileNamingScheme; nothing is returned, so the caller
            // does not see the stored result.
            m_fileService.UpdateFileNamingScheme(new Document.Objects.FileNamingScheme(scheme.Id,
                scheme.Name, scheme.Description, scheme.Prefix, scheme.Suffix,
                scheme.StartNumber, scheme.FieldLength, scheme.IsDefault));
        }

        [OperationContract(Action = UriUID + "DeleteFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteFileNamingScheme(long schemeId)
        {
            // Deletes by scheme id through the file service.
            m_fileService.DeleteFileNamingScheme(schemeId);
        }

        [OperationContract(Action = UriUID + "SetDefaultFileNamingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetDefaultFileNamingScheme(long schemeId)
        {
            // Marks one scheme as the default through the file service.
            m_fileService.SetDefaultFileNamingScheme(schemeId);
        }

        [OperationContract(Action = UriUID + "GetAllFileNamingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileNamingScheme[] GetAllFileNamingSchemes()
        {
            // The server method is GetFileNamingSchemes; ToArray converts its list.
            ArrayList list = m_fileService.GetFileNamingSchemes();
            return v17.FileNamingScheme.ToArray(list);
        }

        [OperationContract(Action = UriUID + "ReserveFileNamingDescriptions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileNamingDescription[] ReserveFileNamingDescriptions(
            long fileNamingSchemeId, int size)
        {
            // size is forwarded unchecked, so zero or negative counts are left to the file
            // service.
            return v17.FileNamingDescription.ToArray(m_fileService.ReserveFileNamingDescriptions(fileNamingSchemeId, size));
        }

        [OperationContract(Action = UriUID + "RollbackFileNamingDescriptions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void RollbackFileNamingDescriptions(v17.FileNamingDescription[] descriptions)
        {
            // Rejects a null or empty array, and any null element, before anything is sent, so a
            // partly invalid array rolls back nothing at all.
            if (descriptions == null || descriptions.Length == 0) {
                throw new Document.Util.DocumentException(Core.Exceptions.DocServiceErrCodes.ER_INVALID_PARAM);
            }
            foreach (v17.FileNamingDescription desc in descriptions) {
                if (desc == null) {
                    throw new Document.Util.DocumentException(Core.Exceptions.DocServiceErrCodes.ER_INVALID_PARAM);
                }
            }
            // FromArray converts the whole validated array in one step.
            m_fileService.RollbackFileNamingDescriptions(v17.FileNamingDescription.FromArray(descriptions));
        }

        [OperationContract(Action = UriUID + "GetAllBasicSearchPropertyDefinitionIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public long[] GetAllBasicSearchPropertyDefinitionIds()
        {
            // Returns the ids from the core property service as a plain long array with no
            // conversion.
            return m_propertyServiceCore.GetAllBasicSearchPropertyDefinitions();
        }

        [OperationContract(Action = UriUID + "AddDesignVisualizationFileAttachment")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void AddDesignVisualizationFileAttachment(long fileId,
            v17.FileAssociationParam attachment)
        {
            // Builds the server parameter from the attachment's public fields rather than through
            // ToServerArray, with String.Empty as the last constructor argument; a null attachment
            // throws NullReferenceException on the first field read.
            Document.Objects.FileAssociationParam serverAttachment = 
                new Document.Objects.FileAssociationParam(
                    attachment.m_childFileId, attachment.m_type, attachment.m_source,
                    attachment.m_refId, attachment.m_expectedVaultPath, String.Empty);
            m_fileService.AddDesignVisualizationFileAttachment(
                fileId, serverAttachment);
        }

        [OperationContract(Action = UriUID + "SetDesignVisualizationAttachmentStatusById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetDesignVisualizationAttachmentStatusById(long fileId, 
            v17.DesignVisualizationAttachmentStatus status)
        {
            // The v17 status converts to the server status by number.
            Document.Objects.DesignVisualizationAttachmentStatus serverStatus = (Document.Objects.DesignVisualizationAttachmentStatus)status;
            // A C# enum cast does not validate, so a v17 value with no server counterpart reaches
            // the file service as a raw number.
            m_fileService.SetDesignVisualizationAttachmentStatusById(fileId, serverStatus);
        }

        [OperationContract(Action = UriUID + "GetDesignVisualizationAttachmentsByFileMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.FileAssociationArray[] GetDesignVisualizationAttachmentsByFileMasterIds(long[] fileMasterIds)
        {
            // One FileAssociationArray per inner list of the file service's result, each element
            // cast to ArrayList.
            ArrayList alfaa = m_fileService.GetDesignVisualizationAttachmentsByFileMasterIds(fileMasterIds);
            v17.FileAssociationArray[] faa = 
                new v17.FileAssociationArray[alfaa.Count];
            for (int i = 0; i < alfaa.Count; i++) {
                ArrayList al = (ArrayList)alfaa[i];
                v17.FileAssociation[] fa;
                v17.FileAssociation.SetArray(out fa, al);
                faa[i] = new v17.FileAssociationArray(fa);
            }

            return faa;
        }

        /// <summary>
        /// A null fieldInputs is accepted and forwarded; only an empty array is rejected with
        /// ER_INVALID_PARAM. Example: null passes, new string[0] throws, {"A"} passes.
        /// </summary>
        [OperationContract(Action = UriUID + "GenerateFileNumber")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public String GenerateFileNumber(long numberingSchemeId, string[] fieldInputs)
        {
            if (fieldInputs != null && fieldInputs.Length == 0) {
                throw new Core.Exceptions.CoreException(Core.Exceptions.CoreErrCodes.ER_INVALID_PARAM);
            }
            return m_fileService.GenerateADMSNumber(numberingSchemeId, fieldInputs);
        }

        /// <summary>
        /// Flattens the v16 StringArray wrappers into a jagged string array for the file service;
        /// numberingSchemeIds is forwarded without its length being compared to fieldInputs.
        /// </summary>
        [OperationContract(Action = UriUID + "GenerateFileNumbers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public String[] GenerateFileNumbers(long[] numberingSchemeIds, Objects.v16.StringArray[] fieldInputs)
        {
            // Null means no field inputs at all and is forwarded as null, skipping the checks
            // below.
            if (fieldInputs == null) {
                return m_fileService.GenerateADMSNumbers(numberingSchemeIds, null);
            }
            // An empty array, unlike null, is treated as invalid.
            if (fieldInputs.Length == 0) {
                throw new Core.Exceptions.CoreException(Core.Exceptions.CoreErrCodes.ER_INVALID_PARAM);
            }
            string[][] serverInputs = new string[fieldInputs.Length][];
            for (int i = 0; i < fieldInputs.Length; i++) {
                Objects.v16.StringArray item = fieldInputs[i];
                // A null wrapper stops the whole call with ER_NULL_VAR; a wrapper whose Items is
                // null passes through as a null row.
                if (item == null) {
                    throw new Core.Exceptions.CoreException(Core.Exceptions.CoreErrCodes.ER_NULL_VAR);
                }
                // Example: wrappers [{"A","B"}, {"C"}] become [["A","B"], ["C"]], one row per
                // scheme position.
                serverInputs[i] = item.Items;
            }

            return m_fileService.GenerateADMSNumbers(numberingSchemeIds, serverInputs);
        }

        [OperationContract(Action = UriUID + "AddNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.NumberingSchemeDescription AddNumberingScheme(string name,
            Objects.v16.NumberingSchemeField[] fields, Boolean toUpperCase)
        {
            // Null or empty name and null or empty fields are all rejected with the same
            // ER_INVALID_PARAM code.
            if (name == null || name.Length == 0 || fields == null || fields.Length == 0) {
                throw new Core.Exceptions.CoreException(Core.Exceptions.CoreErrCodes.ER_INVALID_PARAM);
            }
            Core.Objects.NumberingSchemeField[] serverFields =
                new Core.Objects.NumberingSchemeField[fields.Length];
            for (int i = 0; i < fields.Length; i++) {
                // Each field converts itself through Convert; a null element throws
                // NullReferenceException.
                serverFields[i] = fields[i].Convert();
            }

            // The file service's result is wrapped in a v16 NumberingSchemeDescription.
            return new Objects.v16.NumberingSchemeDescription(m_fileService.AddNumberingScheme(name, serverFields, toUpperCase));
        }

        [OperationContract(Action = UriUID + "UpdateNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.NumberingSchemeDescription UpdateNumberingScheme(long schemeId, string name,
            Objects.v16.NumberingSchemeField[] fields, Boolean toUpperCase)
        {
            // Same validation as AddNumberingScheme; schemeId itself is not checked here.
            if (name == null || name.Length == 0 || fields == null || fields.Length == 0) {
                throw new Core.Exceptions.CoreException(Core.Exceptions.CoreErrCodes.ER_INVALID_PARAM);
            }
            Core.Objects.NumberingSchemeField[] serverFields =
                new Core.Objects.NumberingSchemeField[fields.Length];
            for (int i = 0; i < fields.Length; i++) {
                // Same per-field conversion as AddNumberingScheme.
                serverFields[i] = fields[i].Convert();
            }

            return new Objects.v16.NumberingSchemeDescription(m_fileService.UpdateNumberingScheme(schemeId, name, serverFields, toUpperCase));
        }

        [OperationContract(Action = UriUID + "DeleteNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteNumberingScheme(long numberingSchemeId)
        {
            // Deletes by id through the file service; the Unconditional variant below calls its
            // own service method.
            m_fileService.DeleteNumberingScheme(numberingSchemeId);
        }

        [OperationContract(Action = UriUID + "DeleteNumberingSchemeUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteNumberingSchemeUnconditional(long numberingSchemeId)
        {
            // Backed by DeleteNumberingSchemeUnconditional.
            m_fileService.DeleteNumberingSchemeUnconditional(numberingSchemeId);
        }

        [OperationContract(Action = UriUID + "ActivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.NumberingSchemeDescription[] ActivateNumberingSchemes(long[] numberingSchemeIds)
        {
            // A null or empty id list is rejected before the service call.
            if (numberingSchemeIds == null || numberingSchemeIds.Length == 0) {
                throw new Core.Exceptions.CoreException(Core.Exceptions.CoreErrCodes.ER_INVALID_PARAM);
            }
            Core.Objects.NumberingSchemeDescription[] serverDescriptions =
                m_fileService.ActivateNumberingSchemes(numberingSchemeIds);
            // The server descriptions are converted with ToArray.
            return Objects.v16.NumberingSchemeDescription.ToArray(serverDescriptions);
        }

        [OperationContract(Action = UriUID + "DeactivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.NumberingSchemeDescription[] DeactivateNumberingSchemes(long[] numberingSchemeIds)
        {
            // Same validation as ActivateNumberingSchemes.
            if (numberingSchemeIds == null || numberingSchemeIds.Length == 0) {
                throw new Core.Exceptions.CoreException(Core.Exceptions.CoreErrCodes.ER_INVALID_PARAM);
            }
            Core.Objects.NumberingSchemeDescription[] serverDescriptions =
                m_fileService.DeactivateNumberingSchemes(numberingSchemeIds);
            return Objects.v16.NumberingSchemeDescription.ToArray(serverDescriptions);
        }

        [OperationContract(Action = UriUID + "SetDefaultNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetDefaultNumberingScheme(long numberingSchemeId)
        {
            // Marks one numbering scheme as the default through the file service.
            m_fileService.SetDefaultNumberingScheme(numberingSchemeId);
        }

        [OperationContract(Action = UriUID + "GetNumberingSchemesByType")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.NumberingSchemeDescription[] GetNumberingSchemesByType(Core.Objects.NumSchmType nst)
        {
            // The parameter is the core NumSchmType itself, with no contract-side enum in between.
            Core.Objects.NumberingSchemeDescription[] serverDescriptions =
                m_fileService.GetNumberingSchemesByType(nst);
            return Objects.v16.NumberingSchemeDescription.ToArray(serverDescriptions);
        }

        [OperationContract(Action = UriUID + "GetContentSourceIdsByFileIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public long[] GetContentSourceIdsByFileIds(long[] fileIds)
        {
            // A null input returns null without calling the service.
            if (fileIds == null) {
                return null;
            }
            ArrayList csIdList = m_propertyService.GetContentSourceIdByFileId(fileIds);
            // A null list from the service is also returned as null rather than as an empty array.
            if (csIdList == null) {
                return null;
            }
            long[] csIds = new long[csIdList.Count];
            for (int i = 0; i < csIdList.Count; i++) {
                // Each element is unboxed as long, which requires a boxed long exactly; a boxed
                // int would throw InvalidCastException. Example: a list holding 4L and 9L yields
                // {4, 9}.
                csIds[i] = (long)csIdList[i];
            }
            return csIds;
        }

        /// <summary>
        /// Content-source definitions come from the filestore: the method reads the latest version
        /// of the master, builds a download ticket for it and calls the filestore proxy through
        /// LocalFilestore.Instance.Execute.
        /// </summary>
        [OperationContract(Action = UriUID + "GetContentSourcePropertyDefinitionsByFileMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.v16.ContentSourcePropertyDefinition[] GetContentSourcePropertyDefinitionsByFileMasterId(
            long fileMasterId, Boolean allowSync)
        {
            Server.Proxies.FilestoreService.CtntSrcPropDef[] serverDefs = null;

            // Always the latest version of the master; no version number can be chosen here.
            Document.Objects.File file = m_fileService.GetLatestFileByMasterId(fileMasterId);
            byte[] downloadTicket = Server.Common.Currency.TicketVendor<Server.Common.Currency.DownloadTicket>.SerializeTicket(
                Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Core.Security.SystemPrincipal.CurrentPrincipal),
                Document.BusinessLogic.TicketExtensions.ToDownloadTicket(file));

            // serverDefs is captured by the delegate and assigned inside it, so it stays null
            // unless Execute runs the delegate; ToArray then receives whatever value it holds.
            LocalFilestore.Instance.Execute(delegate(Server.Proxies.FilestoreService.FilestoreServiceClient proxy)
            {
                serverDefs = proxy.GetContentSourcePropertyDefinitions(
                    downloadTicket,
                    allowSync);
            });

            return Objects.v16.ContentSourcePropertyDefinition.ToArray(serverDefs);
        }

        [OperationContract(Action = UriUID + "UpdateFileProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void UpdateFileProperties(
            long[] masterIds,
            long[] propDefIds,
            Object[] values)
        {
            // masterIds, propDefIds and untyped values are forwarded as given to
            // UpdateFilePropertiesOnCheckedOutVersions; matching lengths and value types are for
            // the property service to check.
            m_propertyService.UpdateFilePropertiesOnCheckedOutVersions(
                masterIds,
                propDefIds,
                values);
        }

        [OperationContract(Action = UriUID + "UpdateFilePropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.File[] UpdateFilePropertyDefinitions(
            long[] masterIds,
            long[] addedPropDefIds,
            long[] removedPropDefIds,
            string comment)
        {
            // Adds and removes property definitions on the given masters with a comment, and
            // returns the affected files converted to v17.File.
            ArrayList fileList = m_propertyService.UpdateFilePropertyDefinitions(
                masterIds,
                addedPropDefIds,
                removedPropDefIds,
                comment);
            v17.File[] files;
            v17.File.SetArray(out files, fileList);

            return files;
        }

        [OperationContract(Action = UriUID + "GetTurnOffWarningForUserGeneratedDesignVisualization")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Boolean GetTurnOffWarningForUserGeneratedDesignVisualization()
        {
            // Reads the warning setting flag from the file service.
            return m_fileService.GetTurnOffWarningForUserGeneratedDesignVisualization();
        }

        [OperationContract(Action = UriUID + "SetTurnOffWarningForUserGeneratedDesignVisualization")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void SetTurnOffWarningForUserGeneratedDesignVisualization(Boolean enabled)
        {
            // Writes the flag read by GetTurnOffWarningForUserGeneratedDesignVisualization.
            m_fileService.SetTurnOffWarningForUserGeneratedDesignVisualization(enabled);
        }

        // Links

        [OperationContract(Action = UriUID + "AddLink")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Link AddLink(
            long folderId,
            string toEntityClassId,
            long toEntityId)
        {
            // folderId is the parent in which the link is created, matching GetLinksByFolderIds
            // below, which passes folder ids as parent ids; the fourth argument is always null
            // here.
            return new v17.Link(m_linkService.AddLink(folderId, toEntityClassId, toEntityId, null));
        }

        [OperationContract(Action = UriUID + "DeleteLinks")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteLinks(long[] linkIds)
        {
            // Deletes the links by id through the link service.
            m_linkService.DeleteLinks(linkIds);
        }

        [OperationContract(Action = UriUID + "MoveLink")] 
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Link MoveLink(
            long linkId,
            long srcFolderId,
            long dstFolderId)
        {
            // Moves a link between folders and returns the moved link wrapped in v17.Link.
            return new v17.Link(m_linkService.MoveLink(linkId, srcFolderId, dstFolderId));
        }

        [OperationContract(Action = UriUID + "GetLinksByFolderIds")] 
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Link[] GetLinksByFolderIds(
            long[] folderIds,
            String[] targetEntityClasses)
        {
            // Folder ids go to the link service as parent ids, and targetEntityClasses is
            // forwarded as the class filter.
            return v17.Link.FromServiceArray(m_linkService.GetLinksByParentIds(folderIds, targetEntityClasses));
        }

        [OperationContract(Action = UriUID + "GetLinksByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Link[] GetLinksByIds(long[] linkIds)
        {
            // FromServiceArray converts the link service's result directly.
            return v17.Link.FromServiceArray(m_linkService.GetLinksByIds(linkIds));
        }

        [OperationContract(Action = UriUID + "GetLinksByTargetEntityIds")] 
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Link[] GetLinksByTargetEntityIds(long[] targetEntityIds)
        {
            // Looks up links by what they point to, rather than by where they live.
            return v17.Link.FromServiceArray(m_linkService.GetLinksByTargetEntityIds(targetEntityIds));
        }

        [OperationContract(Action = UriUID + "FindLinksBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public v17.Link[] FindLinksBySearchConditions(
            v17.SearchCondition[] conditions,
            Objects.v16.SortCondition[] sortConditions,
            long[] folderIds,
            bool recurseFolders,
            string[] targetEntityClassIds,
            ref string bookmark, 
            out Objects.v16.SearchStatus searchstatus)
        {
            // Same condition and sort conversion as the other searches, with the bookmark and
            // status handled the same way.
            Core.Objects.SearchCondition[] condList = v17.SearchCondition.FromArray(conditions);
            Core.Objects.SortCondition[] sortCondList = Objects.v16.SortCondition.FromArray(sortConditions);
            Core.Objects.SearchStatus searchStatus;

            // A fixed list of two class ids is always passed ahead of folderIds, so callers cannot
            // change it; targetEntityClassIds is forwarded from the caller.
            var objectList = m_propertyService.FindLinksBySearchConditions(
                condList,
                sortCondList,
                new String[] { "FLDR", "ROOT" },
                folderIds,
                recurseFolders,
                targetEntityClassIds,
                ref bookmark,
                out searchStatus
            );

            // Status wrapped after the search, as in the file and folder searches.
            searchstatus = new Objects.v16.SearchStatus(searchStatus);

            // The result is converted with FromServiceArray like the other link lookups.
            return v17.Link.FromServiceArray(objectList);
        }
    }
}
