/*
 * Imports the contents of a serialized package into the document store through the services on
 * Context: folders, files with their iteration history, links and associations, ACLs, categories,
 * revision schemes, lifecycles, property definitions, users, groups and custom objects. Most
 * methods follow one pattern: when ctx.ValidateOnly is set they skip the server and build local
 * objects with id -1 so later entries can still be checked, otherwise they call a service and, on
 * an exception, report it through ReportError and return null instead of throwing. Objects that
 * are found or created are written back into the Context lookup caches so later package entries
 * can refer to them by name. File import first matches package iterations against those already
 * stored (Files, matchAll), then records references for matched iterations and uploads the
 * unmatched trailing ones. Links and associations are only queued during import, and
 * CreateQueuedReferences writes those that the queues report as resolved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace VaultBCP.Vault
{
    using Connectivity.Core.Objects;
    using Connectivity.Core.Services;
    using Connectivity.Core.Security;
    using Connectivity.Core.BusinessLogic;
    using Connectivity.Core.Util;
    using Connectivity.Core.Exceptions;

    using Connectivity.ContentSourceProperties.Currency;

    using Connectivity.Server.Common.Currency;
    using Connectivity.Server.Proxies;
    using Connectivity.Product.Services;
    using VaultBCP.Exceptions;
    using VaultBCP.Serialization;
    using static VaultBCP.Serialization.File;
    using Autodesk.DataManagement.Client.Framework.Vault.Internal;
    using Connectivity.Core.Behaviors.Objects;
    using Connectivity.Core.Behaviors.BusinessLogic;
    using Connectivity.Document.Objects;
    using Connectivity.Document.Services;
    using Connectivity.Core.BusinessLogic.EntityLib;
    using System.Linq;
    using Connectivity.Core.BusinessLogic.Interfaces;
    using Iteration = VaultBCP.Serialization.File.Iteration;
    using File = Connectivity.Document.Objects.File;
    using CustomEntity = Connectivity.Core.Objects.CustomEntity;

    public partial class ImportUtil
    {
        /// <summary>
        /// A random path under "$/" that is built once per process; CreateAssociationParams passes
        /// it as both the child path and the root path for associations whose child still needs
        /// resolution.
        /// </summary>
        private static string dummyPath = string.Concat("$/",Guid.NewGuid().ToString());

        // Internal Models to make the Code slightly easier to read.
        public class BCPFolder : Connectivity.Document.Objects.Folder
        {
            /// <summary>
            /// Declared with new and marked virtual so ValidateFolder can override it; code that
            /// holds a BCPFolder reference gets the override, while code that holds the base Folder
            /// type reads the base property.
            /// </summary>
            public virtual new string FullName { get { return base.FullName; } }

            /// <summary>
            /// Zero ids and no server data; only ValidateFolder uses this, since it has no server
            /// folder behind it.
            /// </summary>
            public BCPFolder() : base(0,0) { }
            /// <summary>
            /// Copies every field of a server folder so AddFolder can hand it back as a BCPFolder.
            /// </summary>
            public BCPFolder(Connectivity.Document.Objects.Folder f) :
              base(f.FolderId,f.ClassName,f.ClassId,f.CreateDate,f.CreateUserId,f.CreateUserName,f.Active,f.FolderName,f.Library,f.FullUncPath,f.FullName,f.ParentId,f.ChildCount,f.CategoryDefId,f.CategoryDefName,f.LifeCycleInfo)
            { }
        }

        /// <summary>
        /// Returned by AddFolder in validate-only mode or after a failed add; it carries only a
        /// path, so child folders and files can still compute where they would go.
        /// </summary>
        private class ValidateFolder : BCPFolder
        {
            /// <summary>
            /// Returns the path given at construction rather than the base property, which lets
            /// AddFolder build nested paths from a parent that has no server folder.
            /// </summary>
            public override string FullName { get { return m_overloadFullName; } }

            private string m_overloadFullName = "";

            /// <summary>
            /// fullName is the complete path, already joined from the parent path and the folder
            /// name.
            /// </summary>
            public ValidateFolder(string fullName)
            {
                m_overloadFullName = fullName;
            }
        }

        /// <summary>
        /// Returns the server folder wrapped as a BCPFolder, or a ValidateFolder when validating or
        /// when the add throws. In both fallback cases the path is the parent path, a slash, and
        /// the name: parent "$/A" with name "B" gives "$/A/B". A failure is reported but not
        /// rethrown, so the import goes on under the computed path.
        /// </summary>
        public static BCPFolder AddFolder(Context ctx, Connectivity.Document.Objects.Folder parent, string folderName, Boolean isLibrary, CreateData createData, Category category, IDictionary<long, object> udps, string packageId, LCStateUsage state)
        {
            try
            {
                // In validate-only mode nothing is sent to the server and control falls through to
                // the ValidateFolder return below.
                if (!ctx.ValidateOnly)
                {
                    Connectivity.Document.Objects.Folder folder = GetOrInsertFolder(ctx, parent, folderName, isLibrary, createData, category, udps, packageId, state);

                    return new BCPFolder(folder);
                }
            }
            catch(Exception e)
            {
                ReportError(string.Format("Cannot add folder to vault ('{0}'): ", folderName), e);
            }

            // The as-cast matters: when the parent is itself a ValidateFolder held as a Folder,
            // reading parent.FullName directly would use the hidden base property instead of the
            // overridden path.
            return new ValidateFolder(((parent as BCPFolder)?.FullName ?? parent.FullName) + "/" + folderName);
        }

        /// <summary>
        /// Looks up "parent/folderName" first and adds a historical folder only when none exists,
        /// so rerunning an import reuses folders already present. createData, category, udps and
        /// state are applied only to a newly added folder; an existing one is returned unchanged.
        /// </summary>
        public static Connectivity.Document.Objects.Folder GetOrInsertFolder(Context ctx, Connectivity.Document.Objects.Folder parent, string folderName, Boolean isLibrary, CreateData createData, Category category, IDictionary<long, object> udps, string packageId, LCStateUsage state)
        {
            // The lookup takes an array of paths and element 0 is the single result; the as-cast
            // gives null when no folder comes back, which selects the add branch.
            var found = ctx.FolderService.FindFoldersByPaths(new[] { parent.FullName + "/" + folderName })[0] as Connectivity.Document.Objects.Folder;

            if (found == null)
            {
                found = ctx.FolderService.AddHistoricalFolder(folderName, parent.FolderId, isLibrary, createData.UserId, createData.Date, category.Id, udps, state.DefinitionId, state.StateId);
            }

            if (packageId != null)
            {
                // The package id is mapped for found and new folders alike, so other package
                // entries can refer to this folder by its package id.
                ctx.PackageReferences.AddIdentity(packageId, found.FolderId, EntityClass.Base.Folder, ctx);
            }

            return found;
        }

        /// <summary>
        /// Only queues the links under the parent entity id; CreateQueuedReferences writes them
        /// later, once the queue reports them resolved.
        /// </summary>
        public static void AddLinks(Context ctx, long parentId, ICollection<PackageReference> links)
        {
            if (ctx.ValidateOnly) return;

            ctx.PackageReferences.Links.Add(parentId, links);
        }

        /// <summary>
        /// Indents to level 2 for this one message and then resets to 0; every logging helper here
        /// restores level 0, so each message starts from the same indent.
        /// </summary>
        private static void LogFileAddErrorMessage(Context ctx, int versionNum, File ExistingIteration, string fn)
        {
            ctx.TabLevel = 2;
            ctx.addToOutputBuffer(GetFileAddErrorMessage(ExistingIteration, fn, versionNum));
            ctx.TabLevel = 0;
        }

        /// <summary>
        /// isNew chooses between the plain version-number message for an iteration about to be
        /// added and the already-imported message for a matched one.
        /// </summary>
        private static void LogAlreadyImportedMessage(Context ctx, int versionNum, Boolean isNew)
        {
            ctx.TabLevel = 2;
            if (isNew)
                ctx.addVerboseMessageLevel2ToOutputBuffer(Support.LogVersionNum(versionNum));
            else
                ctx.addVerboseMessageLevel2ToOutputBuffer(Support.LogVersionNumAlreadyImported(versionNum));
            ctx.TabLevel = 0;
        }

        /// <summary>
        /// Entry point for one file. Any exception from matching, uploading or committing is
        /// reported with the file name and null is returned, so one bad file does not stop the
        /// import. iterations must not be empty, since First() is used both here and in NewLoop.
        /// </summary>
        public static File AddFile(Context ctx, BCPFolder parent, ICollection<IIteration> iterations)
        {
            try
            {
                return NewLoop(ctx, parent, iterations);
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot add file to vault ('{0}'): ", iterations.First().File.Name), e);
                return null;
            }
        }

        /// <summary>
        /// The stored path is the parent path plus the file name of the first package iteration;
        /// Files then loads every stored iteration that shares that file's master id.
        /// </summary>
        private static File NewLoop(Context ctx, BCPFolder parent, ICollection<IIteration> iterations)
        {
            Files files = new Files(ctx, parent.FullName + "/" + iterations.First().File.Name);

            return matchAndProcessIterations(iterations, files, ctx, parent);
        }

        /// <summary>
        /// Calls Match on each package iteration in order and stops at the first hit, so true means
        /// at least one package iteration corresponds to this stored iteration.
        /// </summary>
        private static bool match(ICollection<IIteration> iterations, File file)
        {
            foreach (var iterationInfo in iterations)
            {
                if (iterationInfo.Match(file))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Nothing is added unless every stored iteration is accounted for in the package; when
        /// matchAll fails the file is skipped and null is returned.
        /// </summary>
        public static File matchAndProcessIterations(ICollection<IIteration> iterations, Files files, Context ctx, BCPFolder parent)
        {
            if (matchAll(iterations, files, ctx))
            {
                return processIterations(iterations, ctx, parent);
            }
            return null;
        }

        /// <summary>
        /// Checks every stored iteration instead of stopping at the first miss, so each missing one
        /// gets its own warning. When the path does not exist yet, Files is empty and the result is
        /// true, so a brand new file is processed. Example: stored iterations 1 to 3, package
        /// matches only 1 and 3: iteration 2 is logged and the result is false.
        /// </summary>
        public static Boolean matchAll(ICollection<IIteration> iterations, Files files, Context ctx)
        {
            bool result = true;
            foreach (var iter in files)
            {
                // Stored entries that come back null are passed over and do not count as a
                // mismatch.
                if (iter != null)
                {
                    if (!match(iterations, iter))
                    {
                        LogCannotFindHistoricIterationMessage(iter, iterations.First().File.Name, iter.IterationNumber, ctx);
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Splits at the first matched iteration: newIters gets the leading unmatched ones and the
        /// return value holds everything from the first match on. Example: [U, U, M, U] gives
        /// newIters [U, U] and returns [M, U]; with no match at all, newIters holds everything and
        /// the result is empty.
        /// </summary>
        public static List<IIteration> split(ICollection<IIteration> iterations, out List<IIteration> newIters)
        {
            newIters = iterations.TakeWhile(i => !i.Matched).ToList();
            return iterations.SkipWhile(i => !i.Matched).ToList();
        }

        /// <summary>
        /// Identifies the skipped iteration by its package id, or by checksum and create date in
        /// sortable "s" format when it has none.
        /// </summary>
        private static string HistoricalIterationMessage(IIteration iter)
        {
            var pkgid = iter.PackageId;
            if (pkgid == null)
                pkgid = string.Format("Checksum {0} Create Date {1}", iter.ComputeChecksum(), iter.CreateDate.ToString("s"));
            return string.Format("WARNING: Version {0} will not be imported. New iterations must come after all historical iterations.", pkgid);
        }

        /// <summary>
        /// Walks the package iterations in order. Unmatched ones are collected, and when a matched
        /// one follows they are warned about and dropped, because new iterations may only follow
        /// all historical ones. A matched iteration records its package reference and associations
        /// against the stored iteration it matched. The unmatched ones left at the end are uploaded
        /// as new iterations. Example: [M(1), U, M(2), U, U] warns about the second entry and adds
        /// the last two as versions 3 and 4.
        /// </summary>
        public static File processIterations(ICollection<IIteration> iterations, Context ctx, BCPFolder parent)
        {
            var outOfOrderIters = new List<IIteration>();
            var currVer = 0;
            // Holds the iteration most recently added by this call; AddFileIteration creates the
            // file when it is null and appends to it otherwise.
            File current = null;
            foreach (var iterationInfo in iterations)
            {
                if (!iterationInfo.Matched)
                {
                    outOfOrderIters.Add(iterationInfo);
                    continue;
                }
                // Before we process the new iter, log the previous ones that didn't come in order.
                if (outOfOrderIters.Count > 0)
                {
                    foreach (var outOfOrderIter in outOfOrderIters)
                    {
                        LogHistoricalIterationMessage(ctx, outOfOrderIter);
                    }
                }

                // Any prev set of iteratations that don't match are done at this point.
                outOfOrderIters = new List<IIteration>();
                currVer = iterationInfo.IterationNumber; // Keep in case the last one matches nothing
                // MatchingIter is the stored iteration this package iteration was matched to, so
                // the package id maps to an iteration that already exists.
                if (iterationInfo.PackageId != null)
                    recordPackageReference(ctx, iterationInfo.MatchingIter, iterationInfo);

                if (iterationInfo.GetAssociations() != null && iterationInfo.GetAssociations().Count > 0)
                    recordAssociations(ctx, iterationInfo.MatchingIter, iterationInfo);
                LogAlreadyImportedMessage(ctx, currVer, false);
                LogIterVerbose(ctx, iterationInfo);
            }
            // Any remaining iterations at this point were not matched
            foreach (var newIter in outOfOrderIters)
            {
                // Version numbers go on from the last matched iteration number; with no matched
                // iteration they start at 1.
                currVer++;
                LogAlreadyImportedMessage(ctx, currVer, true);
                LogIterVerbose(ctx, newIter);
                // Add new iteration.
                ContentSourcePropertyProvider cspp = null;

                // Only a full Iteration carries local content and a content source; other
                // IIteration types give null here.
                Iteration iter = newIter as Iteration;

                // The content source provider is only looked up in a product stream; without it no
                // BOM is built for the new iteration.
                if (iter != null && iter.ContentSource != null && Context.IsProductStream)
                {
                    cspp = ResolveContentSourcePropertyProvider(ctx, iter);

                    if (cspp == null)
                        ctx.addToOutputBuffer(string.Format("Content Source {0} not found. A BOMBLOB will not be imported for this file.", iter.ContentSource));
                }
                // Iterations not marked SafeToImport are logged above but neither uploaded nor
                // referenced.
                if (iter.SafeToImport)
                {
                    if (ctx.ValidateOnly != true)
                    {
                        // current is passed by ref so the next unmatched iteration is appended to
                        // the one just created.
                        AddFileIteration(ctx, parent, newIter, ref current, cspp);

                        // The reference uses the newly created iteration, and
                        // recordPackageReference marks it as new because Matched is false.
                        if (newIter.PackageId != null)
                            recordPackageReference(ctx, current, newIter);

                        if (newIter.GetAssociations() != null && newIter.GetAssociations().Count > 0)
                            recordAssociations(ctx, current, newIter);
                    }
                }
            }

            // We have added the last iteration, return it
            return  ctx.ValidateOnly? null : current;
        }

        /// <summary>
        /// Indents to level 2 for the warning about an iteration that comes before a historical one
        /// and is dropped.
        /// </summary>
        private static void LogHistoricalIterationMessage(Context ctx, IIteration outOfOrderIter)
        {
            ctx.TabLevel = 2;
            ctx.addToOutputBuffer(HistoricalIterationMessage(outOfOrderIter));
            ctx.TabLevel = 0;
        }

        /// <summary>
        /// Writes each line from the iteration's own Log() one level deeper than the version line,
        /// then resets the indent.
        /// </summary>
        private static void LogIterVerbose(Context ctx, IIteration iter)
        {
            ctx.TabLevel = 3;
            foreach (string s in iter.Log())
            {
                ctx.addVerboseMessageLevel1ToOutputBuffer(s);
            }
            ctx.TabLevel = 0;
        }

        /// <summary>
        /// Queues the associations under the iteration id; they are written by
        /// CreateQueuedReferences, not here.
        /// </summary>
        private static void recordAssociations(Context ctx, File current, IIteration iter)
        {
            ctx.PackageReferences.Associations.Add(current.IterationId, iter.GetAssociations());
        }

        /// <summary>
        /// Maps the package id to the iteration id for later reference resolution, and tells
        /// recordNewFI whether the iteration was newly added (not Matched) or already stored.
        /// </summary>
        private static void recordPackageReference(Context ctx, File current, IIteration iter)
        {
            ctx.PackageReferences.AddIdentity(iter.PackageId, current.IterationId, EntityClass.Base.File, ctx);
            ctx.recordNewFI(iter.PackageId, current.IterationId, !iter.Matched);
        }

        public static bool processIterationsOld(ICollection<IIteration> iterations)
        {
            var outOfOrderIters = new List<IIteration>();
            var res = split(iterations, out outOfOrderIters);
            while (res.Count > 0)
            {
                res = split(res, out outOfOrderIters);
            }

            if (outOfOrderIters.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// A non-null stored iteration gives the checksum and date warning; null means the
        /// historical version could not be found, which the message puts down to purging.
        /// </summary>
        public static string GetFileAddErrorMessage(File ExistingIteration, string fn, int versionNum)
        {
            if (ExistingIteration != null)
                return CannotFindHistoricIterationMessage(ExistingIteration, fn, versionNum);
            else
                return string.Format("WARNING: Version Num {0}: Cannot locate a historical version of file '{1}' due to them being purged. Skipping...", versionNum, fn);

        }

        /// <summary>
        /// Same indent handling as the other loggers: level 2 for the message, then back to 0.
        /// </summary>
        public static void LogCannotFindHistoricIterationMessage(File ExistingIteration, string fn, int versionNum, Context ctx)
        {
            ctx.TabLevel = 2;
            ctx.addToOutputBuffer(CannotFindHistoricIterationMessage(ExistingIteration, fn, versionNum));
            ctx.TabLevel = 0;
        }

        /// <summary>
        /// The create date is converted to UTC and printed in sortable "s" format, so the same
        /// iteration gives the same text on any machine.
        /// </summary>
        private static string CannotFindHistoricIterationMessage(File ExistingIteration, string fn, int versionNum)
        {
            return string.Format("WARNING: Version Num {0}: Cannot locate a historical version of file '{1}' checksum {2} and create date {3}. Skipping...", versionNum, fn, ExistingIteration.Checksum, ExistingIteration.CreateDate.ToUniversalTime().ToString("s"));
        }

        /// <summary>
        /// Uploads one new iteration from its local file. The content is uploaded first to get an
        /// upload ticket, a BOM is built when a BOM blob file and a provider are both present, and
        /// then either the file is created (currentIteration null) or a new iteration is reserved
        /// and committed on the existing master. currentIteration is replaced with the result, so
        /// repeated calls append in order.
        /// </summary>
        public static void AddFileIteration(Context ctx, Connectivity.Document.Objects.Folder parent, IIteration iiteration, ref File currentIteration, ContentSourcePropertyProvider cspp)
        {
            Iteration fileiteration = iiteration as Iteration;

            // An iteration that only refers to another iteration has no local content to upload,
            // so it cannot start a new iteration.
            if (fileiteration == null)
                throw new ApplicationException("IterationRef cannot be used to create a new file iteration");

            // The stream stays open across the upload and the server calls and is closed when the
            // using block ends.
            using (FileStream file = new FileStream(fileiteration.LocalPath, FileMode.Open, FileAccess.Read))
            {
                UploadTicket ut = UploadFile(fileiteration, file);

                BOM bomObject = null;

                // The reader is null when the package has no BOM blob file for this package id;
                // the using block closes it once the BOM has been built.
                using (XmlReader BOMBlobReader = GetBOMBlobXMLReader(ctx, fileiteration.PackageId))
                {
                    // A BOM blob without a content source is reported and skipped, since the
                    // provider is only resolved from a content source.
                    if (fileiteration.ContentSource == null && BOMBlobReader != null)
                        ctx.addToOutputBuffer("Content Source was not specified. A BOMBLOB will not be imported for this file.");

                    // Both the reader and the provider are needed; a missing provider was already
                    // reported by processIterations.
                    if (BOMBlobReader != null && cspp != null)
                        bomObject = generateBOMObject(BOMBlobReader, fileiteration.ContentSource, cspp);

                }

                // The first new iteration of a file creates the file with all its metadata in the
                // parent folder.
                if (currentIteration == null)
                {
                    currentIteration = ctx.FolderService.AddHistoricalFile(parent.FolderId, fileiteration.File.Name, fileiteration.Comment, fileiteration.Created.UserId, fileiteration.Created.Date, fileiteration.Modified,
                        fileiteration.File.Classification, fileiteration.File.Category.Id, fileiteration.File.Hidden, fileiteration.UdpsResultsView,
                        fileiteration.Revision.Definition.ID, fileiteration.Revision.Label, fileiteration.State.DefinitionId, fileiteration.State.StateId, bomObject, ut);
                }
                else
                {
                    // Reserve must come before commit: the commit uses the master id of the
                    // reserved iteration and yields the new iteration, which becomes
                    // currentIteration.
                    currentIteration = ctx.FileService.ReserveHistoricalFile(currentIteration.IterationId, fileiteration.Created.UserId);
                    currentIteration = ctx.FileService.CommitHistoricalFile(currentIteration.MasterId, fileiteration.Comment, fileiteration.Created.UserId, fileiteration.Created.Date, fileiteration.Modified,
                            fileiteration.File.Classification, fileiteration.File.Category.Id, fileiteration.File.Hidden, fileiteration.UdpsResultsView,
                            fileiteration.Revision.Definition.ID, fileiteration.Revision.Label, fileiteration.State.DefinitionId, fileiteration.State.StateId, bomObject, ut);
                }
            }
        }

        /// <summary>
        /// The extension of the package file name is passed along with the stream to the local
        /// filestore upload.
        /// </summary>
        internal static UploadTicket UploadFile(Iteration fileiteration, FileStream file)
        {
            return LocalFilestore.Instance.UploadFile(Vault, file, Path.GetExtension(fileiteration.File.Name), CryptoExchange);
        }

        /// <summary>
        /// Downloads the resource to the full path of location through the same filestore, vault
        /// and crypto exchange that uploads use.
        /// </summary>
        internal static void DownloadFile(FileInfo location, Resource fileResource)
        {
            LocalFilestore.Instance.DownloadFile(Vault, fileResource, location.FullName, CryptoExchange);
        }

        /// <summary>
        /// Read fresh on each access from the current principal, so uploads and downloads use that
        /// principal's vault.
        /// </summary>
        private static KnowledgeVault Vault
        {
            get { return SystemPrincipal.CurrentPrincipal.KnowledgeVault; }
        }

        /// <summary>
        /// Read on each access from the local site in the site cache.
        /// </summary>
        private static CryptoExchange CryptoExchange
        {
            get { return SiteCache.GetCacheObject().GetLocalSite().CryptoExchange; }
        }

        /// <summary>
        /// Looks for "&lt;PackageDir&gt;\bomBlob.&lt;id&gt;.xml"; when it exists the reader is
        /// opened by the name without the ".xml" extension, otherwise null.
        /// </summary>
        private static XmlReader GetBOMBlobXMLReader(Context ctx, String fileIterId)
        {
            if (System.IO.File.Exists(String.Format("{0}\\{1}.{2}.xml", ctx.PackageDir.FullName, "bomBlob", fileIterId)))
                return VaultRoot.getXmlReader(String.Format("{0}.{1}", "bomBlob", fileIterId), ctx);

            return null;
        }

        /// <summary>
        /// MoveToContent skips to the root element and ReadInnerXml takes its contents as a string,
        /// which is parsed with the provider's property definitions. With no content source the
        /// result is null.
        /// </summary>
        private static BOM generateBOMObject(XmlReader BOMBlobReader, string contentSource, ContentSourcePropertyProvider cspp)
        {
            BOMBlobReader.MoveToContent();

            var bomString = BOMBlobReader.ReadInnerXml();

            BOM bomObject = null;

            if (contentSource != null)
            {
                bomObject = BOM.CreateBomFromXmlString(cspp.ContentSourcePropProvider, bomString);
            }

            return bomObject;
        }

        /// <summary>
        /// Picks the first content source whose SystemName equals the iteration's content source
        /// exactly and returns its read provider; null when none matches.
        /// </summary>
        private static ContentSourcePropertyProvider ResolveContentSourcePropertyProvider(Context ctx, Iteration iteration)
        {
            foreach (var cs in ctx.ContentSources)
            {
                if (cs.SystemName == iteration.ContentSource)
                {
                    return ctx.ItemPropertyService.GetContentSourcePropertyReadProvider(cs.Id);
                }
            }

            return null;
        }

        /// <summary>
        /// files and fileFolders are parallel lists: index n holds a file and the list of folders
        /// for that file's master, and the first folder in that list gives the path.
        /// </summary>
        private static string ComputeFilePath(int current, ArrayList files, ArrayList fileFolders)
        {
            File file = files[current] as File;
            Connectivity.Document.Objects.Folder parentFolder = ((ArrayList)fileFolders[current])[0] as Connectivity.Document.Objects.Folder;

            return parentFolder.FullName + '/' + file.FileName;
        }

        /// <summary>
        /// Builds association parameters for one parent iteration. Every child must be a file, or
        /// the whole set is rejected with an exception that CreateQueuedReferences reports. Ids are
        /// requested as parent first, then children, and paths are read by position: index 0 for
        /// the parent and i + 1 for the i-th association. Example: parent 10 with children 20 and
        /// 30 requests [10, 20, 30]; the first association takes its path from index 1.
        /// </summary>
        private static FileAssociationParam[] CreateAssociationParams(Context ctx, long parentid, ICollection<PackageAssociation> associations)
        {
            var badAssoc = associations.FirstOrDefault(assoc => assoc.ChildEntityClass != EntityClass.Base.File);
            if (badAssoc != null)
            {
                throw new ApplicationException(string.Format("Bad association to package id '{0}' - file associations must be to files. Skipping...", badAssoc.ChildPackageId));
            }
            var fileids = new List<long>();
            fileids.Add(parentid);
            fileids.AddRange(associations.Select(assoc => assoc.ChildEntityId.Value));
            var files = ctx.FileService.GetFilesByIds(fileids.ToArray());
            var fileFolders = ctx.FolderService.GetFoldersByFileMasterIds(files.Cast<File>().Select(file => file.MasterId).ToArray());
            // The parent path is the root path passed with every resolved association.
            string rootPath = ComputeFilePath(0, files, fileFolders);
            int i = 0;
            var cpaArr = new FileAssociationParam[associations.Count];
            foreach (PackageAssociation pa in associations)
            {
                if (!pa.NeedsResolution)
                {
                    cpaArr[i] = new FileAssociationParam(pa.ChildEntityId.Value, pa.Type, pa.Source, pa.RefId, ComputeFilePath(i + 1, files, fileFolders), rootPath);

                }
                else
                {
                    // An association that still needs resolution gets the random path for both the
                    // child path and the root path.
                    cpaArr[i] = new FileAssociationParam(pa.ChildEntityId.Value, pa.Type, pa.Source, pa.RefId, dummyPath, dummyPath);
                }
                // i advances for every association, resolved or not, so it stays in step with both
                // cpaArr and the file index.
                i++;
            }
            return cpaArr;
        }

        /// <summary>
        /// Writes the queued associations, then the queued links, taking only the entries the
        /// queues report as resolved. Each parent is handled in its own try, so one failure is
        /// reported and the rest still go through.
        /// </summary>
        public static void CreateQueuedReferences(Context ctx)
        {
            foreach (KeyValuePair<long, ICollection<PackageAssociation>> kvp in ctx.PackageReferences.Associations.DequeueResolved())
            {
                try
                {
                    ctx.FileService.AddHistoricalAssociations(kvp.Key, CreateAssociationParams(ctx, kvp.Key, kvp.Value));
                }
                catch (Exception e)
                {
                    ReportError("Cannot create association: ", e);
                }
            }

            foreach (KeyValuePair<long, ICollection<PackageReference>> kvp in ctx.PackageReferences.Links.DequeueResolved())
            {
                try
                {
                    var links = ctx.LinkService.GetLinksByParentIds(new long[] { kvp.Key }, Support.supportedLinkClasses).Cast<Connectivity.Core.Objects.Link>();
                    // Child entity ids already linked from this parent; children in this set are
                    // skipped, so running this again does not add the same link twice.
                    var linkedEntities = new HashSet<long>(links.Select(lnk => lnk.ToEntityId));
                    foreach (var refcur in kvp.Value.Where(refcur => !linkedEntities.Contains(refcur.ChildEntityId.Value)))
                    {
                        ctx.LinkService.AddHistoricalLink(kvp.Key, refcur.ChildEntityClass, refcur.ChildEntityId.Value, null);
                    }
                }
                catch (Exception e)
                {
                    ReportError("Cannot create link: ", e);
                }
            }
        }

        /// <summary>
        /// Sets the working-folder ACL on this folder only, with no propagation to child folders.
        /// </summary>
        public static void SetUserACL(Context ctx, Connectivity.Document.Objects.Folder current, ICollection<ACE> acl)
        {
            if (ctx.ValidateOnly == true) return;

            try
            {
                ctx.SecurityService.UpdateAccessControlList(current.FolderId, acl.ToArray(), PropagationType.None, AclType.WorkingFolder);
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot apply ACL to folder ('{0}'): ", current.FolderName), e);
            }
        }

        /// <summary>
        /// A custom entity's system ACL is created from the entries and then assigned by its
        /// EntityId.
        /// </summary>
        public static void SetSystemACL(Context ctx, CustomEntity current, ICollection<ACE> acl)
        {
            if (ctx.ValidateOnly == true) return;
            try
            {
                var aclObj = ctx.SecurityService.CreateSystemAccessControlList(acl.ToArray(), true);

                ctx.SecurityService.SetSystemAccessControlLists(new long[] { current.EntityId }, aclObj.Id);
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot apply ACL to custom entity ('{0}'): ", current.Name), e);
            }
        }

        /// <summary>
        /// For files the ACL is assigned to the MasterId, so it covers the file as a whole rather
        /// than one iteration.
        /// </summary>
        public static void SetSystemACL(Context ctx, File current, ICollection<ACE> acl)
        {
            if (ctx.ValidateOnly == true) return;
            try
            {
                var aclObj = ctx.SecurityService.CreateSystemAccessControlList(acl.ToArray(), true);

                ctx.SecurityService.SetSystemAccessControlLists(new long[] { current.MasterId }, aclObj.Id);
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot apply ACL to file ('{0}'): ", current.FileName), e);
            }
        }

        /// <summary>
        /// Finds the category by name in the Context cache. When validating it builds a local
        /// Category after checking the name. Otherwise it adds a category with a new GUID system
        /// name and assignment None, or updates the existing one keeping its assignment type, then
        /// applies the requested assignment through SetBehaviorAssignment, which resets an earlier
        /// default. The cache is refreshed and updated with the result; on an exception null is
        /// returned.
        /// </summary>
        public static Category CreateCategory(Context ctx, string ecBaseId, string name, string description, int color, BehaviorAssignmentType assignment)
        {
            Category cat = ctx.GetCategories(ecBaseId).Lookup(name);

            try
            {
                if (ctx.ValidateOnly == true)
                {
                    // Dummy things up by not doing anything but returning a made-up Category object.  This will allow the other things to be validated.
                    cat = CreateValidateCategory(name, description, color);
                }
                else
                {
                    if (cat == null)
                    {
                        String guid = Guid.NewGuid().ToString();
                        cat = ctx.CategoryService.AddCategory(ecBaseId, guid, name, color, description, BehaviorAssignmentType.None);
                    }
                    else
                    {
                        cat = ctx.CategoryService.UpdateCategory(cat.Id, name, color, description, cat.AssignmentType);
                    }
                    // The current default is read before any change, so SetBehaviorAssignment can
                    // reset it when this category becomes the new default.
                    var currentDefaultCat = ctx.GetCategories(ecBaseId).Values.FirstOrDefault(cat2 => cat2.AssignmentType == BehaviorAssignmentType.Default);

                    SetBehaviorAssignment(cat.Id, assignment, currentDefaultCat?.Id, (behIds, atypes) => ctx.BehaviorService.SetEntityClassBehaviorAssignmentTypes(ecBaseId, CategoryBehaviorClass.SystemName, behIds, atypes, false));

                    // refresh the cat to see changed default
                    ctx.refreshCategory(ecBaseId);
                }
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot create or update category ('{0}'): ", name), e);
                return null;
            }
            // Runs in validate-only mode too, so later entries can find the category by name.
            ctx.GetCategories(ecBaseId).Update(cat.LookupKey(), cat);
            return cat;
        }

        /// <summary>
        /// ValidateCategoryDisplayName throws for a name it rejects; CreateCategory catches that,
        /// reports it and returns null, so name problems show up while validating.
        /// </summary>
        private static Category CreateValidateCategory(String name, String description, int color)
        {
            var catBL = new Connectivity.Core.Behaviors.BusinessLogic.CategoryBL();
            catBL.ValidateCategoryDisplayName(name);

            // Id -1 and the name used as display and system name; nothing is sent to the server.
            return new Category(-1, name, name, name, color, description, -1, DateTime.Now);
        }

        /// <summary>
        /// Adds a sequence only when none with that name is cached; an existing sequence is reused
        /// as is and the given labels are not applied to it.
        /// </summary>
        public static RevisionSequence CreateRevisionSeq(Context ctx, String name, ICollection<String> labels)
        {
            RevisionSequence rev = ctx.RevisionSeqs.Lookup(name);

            if (ctx.ValidateOnly == true)
            {
                rev = new RevisionSequence(-1, false, name, name);
            }
            else
                try
                {
                    if (rev == null)
                    {
                        rev = ctx.RevisionService.AddRevisionSequence(name, labels.ToArray(),0);
                    }
                }
                catch (Exception e)
                {
                    ReportError(string.Format("Cannot create revision sequence ('{0}'): ", name), e);
                    return null;
                }
            ctx.RevisionSeqs.Update(rev.LookupKey(), rev);
            return rev;
        }

        /// <summary>
        /// Adds or updates a revision definition by name. The three sequences are read for their
        /// IDs in both modes, so each must be non-null when this is called.
        /// </summary>
        public static RevisionDefinition CreateRevisionDef(Context ctx, String name, String desc, char delimiter, RevisionSequence primary, RevisionSequence secondary, RevisionSequence tertiary)
        {
            RevisionDefinition rev = ctx.RevisionDefs.Lookup(name);

            if (ctx.ValidateOnly == true)
            {
                rev = new RevisionDefinition(delimiter, desc, name, name, name, -1, false, primary.ID, secondary.ID, tertiary.ID);
            }
            else
                try
                {
                    if (rev == null)
                    {
                        // A new definition starts with an empty comment list; an update keeps the
                        // existing comments.
                        rev = ctx.RevisionService.AddRevisionDefinition(name, desc, delimiter, primary.ID, secondary.ID, tertiary.ID, new string[] { });
                    }
                    else
                    {
                        rev = ctx.RevisionService.UpdateRevisionDefinition(rev.ID, name, desc, delimiter, primary.ID, secondary.ID, tertiary.ID, rev.Comments);
                    }
                }
                catch (Exception e)
                {
                    ReportError(string.Format("Cannot create revision definition ('{0}'): ", name), e);
                    return null;
                }
            ctx.RevisionDefs.Update(rev.LookupKey(), rev);
            return rev;
        }

        /// <summary>
        /// Adds a lifecycle definition with a GUID system name, or updates the name and description
        /// of the one found by name; the cache is updated in both modes.
        /// </summary>
        public static LifeCycleDefinition CreateLifecycleDef(Context ctx, String name, String desc)
        {
            LifeCycleDefinition state = ctx.LifecycleDefs.Lookup(name);

            if (ctx.ValidateOnly == true)
            {
                state = new LifeCycleDefinition(-1, name, name, name, desc);
            }
            else
                try
                {
                    if (state == null)
                    {
                        String guid = Guid.NewGuid().ToString();
                        state = ctx.LifecycleService.AddLifeCycleDefinition(guid, name, desc);
                    }
                    else
                    {
                        state = ctx.LifecycleService.UpdateLifeCycleDefinition(state.Id, name, desc);
                    }
                }
                catch (Exception e)
                {
                    ReportError(string.Format("Cannot create lifecycle definition ('{0}'): ", name), e);
                    return null;
                }
            ctx.LifecycleDefs.Update(state.LookupKey(), state);
            return state;
        }

        /// <summary>
        /// Adds or updates one state of a lifecycle definition and returns the definition, not the
        /// state. A new state gets a transition in each direction with every state already on the
        /// definition, and is added to the definition only after that loop, so it gets no
        /// transition to itself. Example: existing states A and B, new state C gives A to C, C to
        /// A, B to C and C to B.
        /// </summary>
        public static LifeCycleDefinition CreateLifecycleState(Context ctx, LifeCycleDefinition lcdef, LCState state)
        {
            LifeCycleDefinitionState foundState = lcdef.FindState(state.Name);

            if (ctx.ValidateOnly == true)
            {
                lcdef.AddState(new LifeCycleDefinitionState(-1, state.Name, state.Name, state.Description, lcdef.Id, state.IsDefault, false, state.IsReleased, state.PurgeOptions));
            }
            else
                try
                {
                    if (foundState == null)
                    {
                        String guid = Guid.NewGuid().ToString();
                        foundState = ctx.LifecycleService.AddLifeCycleState(lcdef.Id, guid, state.Name, state.Description, state.IsDefault, state.IsSecured, state.Acl, new string[] { }, state.IsReleased, state.PurgeOptions);
                        foreach (LifeCycleDefinitionState lcstate in lcdef.States)
                        {
                            ctx.LifecycleService.AddLifeCycleStateTransition(lcstate.Id, foundState.Id, EnforceChildStateEnum.None, EnforceContentStateEnum.Any, BumpRevisionEnum.None, JobSyncPropEnum.WriteBack, false,
                                null, null, null);
                            ctx.LifecycleService.AddLifeCycleStateTransition(foundState.Id, lcstate.Id, EnforceChildStateEnum.None, EnforceContentStateEnum.Any, BumpRevisionEnum.None, JobSyncPropEnum.WriteBack, false,
                                null, null, null);
                        }
                        lcdef.AddState(foundState);
                    }
                    else
                    {
                        // An existing state is updated in place and keeps its current comments.
                        ctx.LifecycleService.UpdateLifeCycleState(foundState.Id, state.Name, state.Description, state.IsDefault, state.IsSecured, foundState.Comments.ToArray(), state.Acl, state.IsReleased, state.PurgeOptions);
                    }
                }
                catch (Exception e)
                {
                    ReportError(string.Format("Cannot create revision definition state ('{0}'): ", state.Name), e);
                    return null;
                }
            ctx.LifecycleDefs.Update(lcdef.LookupKey(), lcdef);
            return lcdef;
        }

        /// <summary>
        /// Adds a property definition with a GUID system name in "D" format, or updates the one
        /// found by display name. An update requires the same data type and a non-system
        /// definition, and otherwise throws, which is reported and returns null. The new info keeps
        /// the id, names, content-source mappings and constraints, replaces active, basic search,
        /// default and list values, and merges the entity-class assignments.
        /// </summary>
        public static PropertyDefinition CreatePropertyDefinition(Context ctx, string displayName, PropertyDataTypeEnum type, bool active, bool basicSearch, object defaultVal, List<object> listVals, Assignments assignments)
        {
            PropertyDefinition def = ctx.PropertyDefs.Lookup(displayName);

            if (ctx.ValidateOnly == true)
            {
                def = new PropertyDefinition(-1, false, displayName, displayName, (Connectivity.Core.Enums.DataType)type, active, basicSearch, defaultVal, new List<EntityClassAssocToPropertyDefinition>());
            }
            else
                try
                {
                    if (def == null)
                    {
                        string newId = Guid.NewGuid().ToString("D");

                        def = ctx.PropertyService.AddPropertyDefinition(newId, displayName, type, basicSearch, active, defaultVal, assignments.AssignmentClasses.ToArray(),
                            new List<EntityClassContentSourcePropertyDefinitions>(), new List<PropertyConstraint>(), listVals).PropertyDefinition;
                    }
                    else
                    {
                        // The enum cast compares the stored data type with the requested one, so a
                        // definition cannot change type through import.
                        if ((PropertyDataTypeEnum)def.DataType != type) throw new ApplicationException("Existing property definition has a different datatype");
                        if (def.IsSystem == true) throw new ApplicationException("Cannot update system properties");

                        // The full info is read again because the cached definition does not carry
                        // the content-source mappings and constraints that the update must resend.
                        PropertyDefinitionInfo oldInfo = ctx.PropertyService.GetPropertyDefinitionInfosByIds(null, new [] {def.Id}).First();

                        var info = new PropertyDefinitionInfo(oldInfo.Id,
                            new PropertyDefinition(oldInfo.PropertyDefinition.Id, oldInfo.PropertyDefinition.IsSystem, oldInfo.PropertyDefinition.DisplayName, oldInfo.PropertyDefinition.SystemName,
                                oldInfo.PropertyDefinition.DataType, active, basicSearch, defaultVal, Union(oldInfo.PropertyDefinition.EntityClassAssocs, assignments.AssignmentClasses)),
                            oldInfo.EntityClassContentSourcePropertyDefs, oldInfo.Constraints, listVals);
                        def = ctx.PropertyService.UpdatePropertyDefinitionInfo(info).PropertyDefinition;
                    }
                }
                catch (Exception e)
                {
                    ReportError(string.Format("Cannot create or update property definition ('{0}'): ", displayName), e);
                    return null;
                }
            ctx.PropertyDefs.Update(def.LookupKey(), def);
            return def;
        }

        /// <summary>
        /// Keeps every existing association and adds a read-mapped one for each class id not
        /// already present; existing ones are never removed. Example: existing {X} with ids {X, Y}
        /// gives {X, Y}.
        /// </summary>
        private static List<EntityClassAssocToPropertyDefinition> Union(List<EntityClassAssocToPropertyDefinition> existing, ICollection<string> ecbaseIds)
        {
            var result = new List<EntityClassAssocToPropertyDefinition>(existing);
            foreach (var ecBaseid in ecbaseIds)
            {
                if (!existing.Any(assoc => assoc.EntityClassBaseId == ecBaseid))
                {
                    result.Add(ecBL.CreateEntityClassAssocToPropertyDefinition(ecBaseid, SupportedMappingDirection.Read));
                }
            }
            return result;
        }

        /// <summary>
        /// One shared instance, created once and used by Union to build the associations.
        /// </summary>
        private static Connectivity.Core.BusinessLogic.EntityClassBL ecBL { get; } = new Connectivity.Core.BusinessLogic.EntityClassBL();

        /// <summary>
        /// Adds a group with the given roles and vaults, with no lookup for an existing group of
        /// that name; the result is cached by its lookup key in both modes.
        /// </summary>
        public static Group AddGroup(Context ctx, string name, string email, bool active, AuthType auth, ICollection<Role> roles, ICollection<KnowledgeVault> vaults)
        {
            var userId = SystemIdentity.CurrentIdentity.User.Id;

            Group group;

            if (ctx.ValidateOnly == true)
            {
                group = new Group(-1, name, name, auth, email, DateTime.Now, SystemIdentity.CurrentIdentity.User.Id, active);
            }
            else
                try
                {
                    group = ctx.AdminService.AddGroup(name, auth, active, email,
                        roles.Select(r => r.Id).ToArray<long>(), vaults.Select(v => v.Id).ToArray<long>());
                }
                catch (Exception e)
                {
                    ReportError(string.Format("Cannot create group ('{0}'): ", name), e);
                    return null;
                }
            ctx.Groups.Update(group.LookupKey(), group);
            return group;
        }

        /// <summary>
        /// Adds a user with the given password, roles and vaults, with no lookup for an existing
        /// user of that name; in validate-only mode a local user with id -1 is cached instead.
        /// </summary>
        public static User AddUser(Context ctx, string name, string password, string firstname, string lastname, string email, bool active, AuthType auth, ICollection<Role> roles, ICollection<KnowledgeVault> vaults)
        {
            var userId = SystemIdentity.CurrentIdentity.User.Id;

            User user;

            if (ctx.ValidateOnly == true)
            {
                user = new User(-1, name, name, auth, false, firstname, lastname, email, DateTime.Now, SystemIdentity.CurrentIdentity.User.Id, active);
            }
            else
                try
                {
                    user = ctx.AdminService.AddUser(name, password, auth, firstname, lastname, email, active,
                        roles.Select(r => r.Id).ToArray<long>(), vaults.Select(v => v.Id).ToArray<long>());
                }
                catch (Exception e)
                {
                    ReportError(string.Format("Cannot create user ('{0}'): ", name), e);
                    return null;
                }
            ctx.Users.Update(user.LookupKey(), user);
            return user;
        }

        /// <summary>
        /// Adds the given user ids to the group in one call; a failure is reported and not
        /// rethrown.
        /// </summary>
        public static void AddUsersToGroup(Context ctx, Group currentGroup, ICollection<long> users)
        {
            if (ctx.ValidateOnly == true) return;

            try
            {
                ctx.AdminService.AddUsersToGroup(users.ToArray(), currentGroup.Id);
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot add users to group ('{0}'): ", currentGroup.Name), e);
            }
        }

        /// <summary>
        /// Adds the given group ids as members of the group in one call; a failure is reported and
        /// not rethrown.
        /// </summary>
        public static void AddGroupsToGroup(Context ctx, Group currentGroup, ICollection<long> groups)
        {
            if (ctx.ValidateOnly == true) return;

            try
            {
                ctx.AdminService.AddGroupsToGroup(groups.ToArray(), currentGroup.Id);
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot add groups to group ('{0}'): ", currentGroup.Name), e);
            }
        }

        /// <summary>
        /// Applies one behavior's category assignments. Property behaviors go in one batch call for
        /// all categories. Other behaviors are set category by category: categories that do not
        /// support the behavior get a warning and are skipped, and an earlier default is reset
        /// through SetBehaviorAssignment. An exception stops the remaining categories and is
        /// reported.
        /// </summary>
        public static void UpdateBehaviorAssignments(Context ctx, string behaviorName, long behaviorId, Assignments assignments)
        {
            if (ctx.ValidateOnly == true) return;

            try
            {
                // With no category assignments there is nothing to send.
                if (!assignments.AllCategoryAssignments.Any())
                    return;

                if (behaviorName == VaultBCP.Serialization.Behaviors.PropertyBehaviorName)
                {
                    ctx.CategoryService.UpdateCategoriesPropertyDefinitionAssignmentTypes(behaviorId, assignments.AllCategoryAssignments.Select(ca => ca.Category.Id).ToArray(),
                        new List<PropertyConstraint>(), assignments.AllCategoryAssignments.Select(ca => ca.AssignmentType).ToArray() );
                }
                else
                {
                    foreach (var assign in assignments.AllCategoryAssignments)
                    {
                        // Asks for the category configuration for this behavior class only; no
                        // supported class means the behavior cannot be assigned to this category.
                        var sbcs = ctx.CategoryService.GetCategoryConfigurationById(assign.Category.Id, new string[] { behaviorName })
                            .SupportedBehaviorClasses.FirstOrDefault();
                        if (sbcs == null)
                        {
                            ctx.addToOutputBuffer(string.Format("WARNING: {0} behaviors are not supported for category '{1}'",
                                behaviorName, assign.Category.DisplayName));
                            continue;
                        }
                        var currentDefaultBehavior = sbcs.Behaviors.FirstOrDefault(beh => beh.AssignType == BehaviorAssignmentType.Default);

                        SetBehaviorAssignment(behaviorId, assign.AssignmentType, currentDefaultBehavior?.Id, (behIds, atypes) => ctx.CategoryService.UpdateCategoryBehaviorAssignmentTypes(assign.Category.Id, behaviorName, behIds, atypes, false));
                    }
                }
            }
            catch (Exception e)
            {
                ReportError("Cannot update behavior assignments: ", e);
            }
        }

        /// <summary>
        /// Sends one update that sets the behavior's assignment type and, when it becomes the
        /// default, resets the earlier default to None in the same call. If the behavior is already
        /// the default nothing is sent, whatever type was requested. Example: current default 5,
        /// behavior 7 set to Default sends ids [7, 5] with types [Default, None]; behavior 7 set to
        /// None sends ids [7] with types [None].
        /// </summary>
        static void SetBehaviorAssignment(long behaviorId, BehaviorAssignmentType assigntype, long? currentDefaultId, Action<long[], BehaviorAssignmentType[]> impl)
        {
            if (currentDefaultId == behaviorId)
            {
                return;
            }
            var ids = new List<long>();
            var types = new List<BehaviorAssignmentType>();

            ids.Add(behaviorId);
            types.Add(assigntype);

            // existing default must be reset to none
            if (currentDefaultId != null && assigntype == BehaviorAssignmentType.Default)
            {
                ids.Add(currentDefaultId.Value);
                types.Add(BehaviorAssignmentType.None);
            }
            impl(ids.ToArray(), types.ToArray());
        }

        /// <summary>
        /// Logs the prefix plus the readable message with the exception attached and returns;
        /// callers decide what to return after a failure.
        /// </summary>
        public static void ReportError(string messagePrefix, Exception ex)
        {
            string logmsg = GetErrorMessage(ex);
            EncodableException.WriteLogError(messagePrefix + logmsg, ex);

        }

        /// <summary>
        /// For an EncodableException the message is taken from the SOAP exception parser and then
        /// formatted with the exception's parameters; if formatting throws, the unformatted message
        /// is kept. Other exceptions give their Message unchanged.
        /// </summary>
        public static string GetErrorMessage(Exception ex)
        {
            var msg = ex.Message;

            if (ex is EncodableException e)
            {
                var parser = new SoapExceptionParser();
                msg = parser.GetMessage(ex);
                try
                {
                    msg = string.Format(msg, e.Params);
                }
                catch (Exception) { }
            }
            return msg;
        }

        /// <summary>
        /// Result of LookupDefinition: EXISTS when found with a matching plural name, NEW when not
        /// found, ERROR when a name clashes.
        /// </summary>
        private enum CustomEntityDefStatus { EXISTS, NEW, ERROR }

        /// <summary>
        /// Returns the custom object definition for a display name. Without a name error it is
        /// looked up first; when validating, a definition not found and not in error is built
        /// locally with id -1 and cached. Outside validation a definition is added whenever none
        /// was obtained, with the ACL passed only when it has no null entries. Failures are
        /// reported and null returned.
        /// </summary>
        internal static CustomEntityDef AddCustEntDef(Context ctx, string defName, string defDisplayName, string defPluralDisplayName, byte[] icon, ICollection<ACE> acl, bool nameError)
        {
            CustomEntityDef definition = null;
            CustomEntityDefStatus status = CustomEntityDefStatus.NEW;

            if (!nameError)
            {
                var lookup = LookupDefinition(ctx, defDisplayName, defPluralDisplayName);
                definition = lookup.Item1;
                status = lookup.Item2;

                if (ctx.ValidateOnly == true && definition == null && status != CustomEntityDefStatus.ERROR)
                {
                    definition = new CustomEntityDef(-1, defName, defPluralDisplayName, defPluralDisplayName, -1);
                    ctx.CustomEntityDefs.Update(defDisplayName, definition);
                }
            }

            // Validate-only mode stops here and returns whatever the lookup found or built.
            if (ctx.ValidateOnly == true) return definition;

            ACE[] aceAcl = null;

            if (acl != null && !acl.Anynull())

                aceAcl = acl.ToArray();

            try
            {
                if (definition == null)
                {
                    definition = ctx.CustomEntityService.AddCustomEntityDefinition(defName, defDisplayName, defPluralDisplayName, icon, aceAcl);
                    // Cached under the display name, the key used by LookupDefinition.
                    ctx.CustomEntityDefs.Update(defDisplayName, definition);
                }

                return definition;
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot add custom object definition to vault ('{0}'): ", defDisplayName), e);

                return null;
            }
        }

        /// <summary>
        /// Looks the definition up by display name. A match counts as existing only when its plural
        /// name also matches, ignoring case; otherwise the definition is dropped and a
        /// duplicate-name error is logged. The plural name is also checked against all cached
        /// plural names, with an exact comparison. Example: cached "Part"/"Parts" with request
        /// "Part"/"parts" gives EXISTS; request "Part"/"Pieces" gives ERROR and a null definition.
        /// </summary>
        private static Tuple<CustomEntityDef, CustomEntityDefStatus> LookupDefinition(Context ctx, string defDisplayName, string defPluralDisplayName)
        {
            CustomEntityDefStatus status = CustomEntityDefStatus.NEW;

            CustomEntityDef definition = ctx.CustomEntityDefs.Lookup(defDisplayName);

            if (definition != null)
            {
                if (definition.DisplayNamePlural.Equals(defPluralDisplayName, StringComparison.InvariantCultureIgnoreCase))
                {
                    status = CustomEntityDefStatus.EXISTS;
                }
                else
                {
                    status = CustomEntityDefStatus.ERROR;

                    definition = null;

                    ctx.addToOutputBuffer(string.Format("ERROR: Duplicate custom object definition name '{0}'", defDisplayName));

                    if (ctx.CustomEntityDefs.ReverseLookup(kv => kv.DisplayNamePlural == defPluralDisplayName) != null)
                    {
                        ctx.addToOutputBuffer(string.Format("ERROR: Duplicate custom object definition name '{0}'", defPluralDisplayName));
                    }
                }
            }
            else
            {
                if (ctx.CustomEntityDefs.ReverseLookup(kv => kv.DisplayNamePlural == defPluralDisplayName) != null)
                {
                    ctx.addToOutputBuffer(string.Format("ERROR: Duplicate custom object definition name '{0}'", defPluralDisplayName));
                    status = CustomEntityDefStatus.ERROR;
                }
            }

            return new Tuple<CustomEntityDef, CustomEntityDefStatus>(definition, status);
        }

        /// <summary>
        /// Adds one custom object and then sets its category, properties and lifecycle state, each
        /// in its own try so a failure there is logged and the remaining steps still run. The
        /// package id is mapped to the new entity. Only a failure of the add itself, or of the
        /// package mapping, returns null; in validate-only mode nothing is done and null is
        /// returned.
        /// </summary>
        internal static CustomEntity AddCustomEntity(Context ctx, CustomEntityDef definition, string name, CreateData createData, Category category, IDictionary<long, object> udps, LCStateUsage state, string packageId)
        {
            if (ctx.ValidateOnly == true) return null;

            try
            {
                var userId = createData.UserId;
                var date = createData.Date;

                var result = ctx.CustomEntityService.AddHistoricalCustomEntity(definition.CustomEntityDefId, name, userId, date);

                // A null category or one with id 0 leaves the entity's category as the add left
                // it.
                if (category != null && category.Id != 0)
                {
                    try
                    {
                        ctx.CustomEntityService.UpdateHistoricalCustomEntityCategories(new long[] { result.EntityId }, new long[] { category.Id });
                    }
                    catch (Exception e)
                    {
                        ctx.addToOutputBuffer("ERROR: Could not update category for Custom Object: " + result.Name + "\n" + e.ToString());
                    }
                }

                // Property ids and values come from the same dictionary, so their order matches.
                if (udps != null && udps.Keys.Count > 0)
                {
                    try
                    {
                        ctx.CustomEntityService.UpdateHistoricalCustomEntityProperties(new long[] { result.EntityId },
                            udps.Keys.ToArray(),
                            udps.Values.ToArray());
                    }
                    catch (Exception e)
                    {
                        ctx.addToOutputBuffer("ERROR: Could not update properties for Custom Object: " + result.Name + "\n" + e.ToString());
                    }
                }

                if (state != null)
                {
                    try
                    {
                        if (result.LifeCycleInfo.LifeCycleDefId != state.DefinitionId || result.LifeCycleInfo.LifeCycleDefId != state.StateId)
                        {
                            ctx.CustomEntityService.UpdateHistoricalCustomEntityLifeCycleSate(result, state.DefinitionId, state.StateId);
                        }
                    }
                    catch (Exception e)
                    {
                        ctx.addToOutputBuffer("ERROR: Could not update life cycle for Custom Object: " + result.Name + "\n" + e.ToString());
                    }
                }

                // Recorded only after the add succeeded, so other package entries can refer to
                // this object by its package id.
                if (result != null && packageId != null)
                {
                    ctx.PackageReferences.AddIdentity(packageId, result.EntityId, EntityClass.Base.CustomEntity, ctx);
                }

                return result;
            }
            catch (Exception e)
            {
                ReportError(string.Format("Cannot add custom entity  to vault ('{0}'): ", name), e);

                return null;
            }
        }
    }
}
