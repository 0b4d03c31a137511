/*
 * Reads and writes one vault file as a File element of a backup package, with its ACL and its
 * Revision and Iteration children. Import reads the File attributes and looks up classification
 * and category through the Context. It then reads the ACL and walks each Revision for Iteration or
 * IterationRef children, collecting IIteration objects that it passes to ImportUtil.AddFile and
 * then to SetSystemACL. Export loads every iteration sharing the file's master id and groups
 * consecutive iterations by revision id into Revision elements. It downloads each iteration's
 * content into the package directory and writes a separate BOM blob. Both directions finish with
 * ctx.OnProcessFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml;

using Connectivity.Server.Common.Admin;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Util;
using Connectivity.Document.Objects;

using VaultBCP.Vault;

using DocFile = Connectivity.Document.Objects.File;

namespace VaultBCP.Serialization
{
    /// <summary>
    /// Static import and export entry points, plus the nested types that hold parsed file data
    /// between reading the XML and adding the file to the vault.
    /// </summary>
    public class File
    {
        /// <summary>
        /// Attributes of one File element, shared by every iteration parsed from it; TargetPath is
        /// the parent folder's FullName.
        /// </summary>
        public class FileAttr 
        {
            public readonly string Name;
            public readonly FileClassification Classification;
            public readonly Category Category;
            public readonly bool Hidden;
            public readonly string TargetPath;

            /// <summary>
            /// Joins with a forward slash, e.g. TargetPath "Root/Parts" and Name "a.txt" give
            /// "Root/Parts/a.txt".
            /// </summary>
            public string FullPath { get { return string.Format("{0}/{1}", TargetPath, Name); } }
            /// <summary>
            /// ImportIteration overwrites this with each Iteration's Id, so after parsing it holds
            /// the Id of the last Iteration read, or empty if that one had none; IterationRef
            /// elements leave it untouched.
            /// </summary>
            public string PackageId = string.Empty;

            public FileAttr(string nm, FileClassification cls, Category category, bool hidden, string targetPath)
            {
                Name = nm;
                Classification = cls;
                Category = category;
                Hidden = hidden;
                TargetPath = targetPath;
            }
        }

        private static void ProcessingFile(Context ctx, FileAttr file)
        {
            ctx.addVerboseMessageLevel2ToOutputBuffer( string.Format("Processing File {0}", file.FullPath) );
        }

        /// <summary>
        /// Expects the reader on a File start element; all attributes are read before
        /// ReadStartElement because that call moves the reader into the element's content.
        /// </summary>
        public static void Import(ImportUtil.BCPFolder parent, XmlReader reader, Context ctx)
        {
            string filename = reader.GetAttribute("Name");
            string classStr = reader.GetAttribute("Classification");
            string catStr = reader.GetAttribute("Category");
            // An absent Hidden attribute means false; XmlConvert.ToBoolean accepts "true",
            // "false", "1" and "0" and throws on other text.
            bool hidden = XmlConvert.ToBoolean(reader.GetAttribute("Hidden") ?? "false");

            // A missing Classification becomes None, while a present one goes through Lookup; a
            // result without a value is reported as invalid below.
            var cls = classStr == null ? (FileClassification?)FileClassification.None : ctx.Classifications.Lookup(classStr);
            // A missing Category maps to ctx.NullCategory, and a lookup that returns null is
            // reported as invalid below.
            var category = catStr == null ? ctx.NullCategory : ctx.GetCategories(EntityClass.Base.File).Lookup(catStr);

            // validate verbosity level 1
            if (string.IsNullOrEmpty(filename))
            {
                ctx.addToOutputBuffer("ERROR: Missing folder name");
                ctx.addToOutputBuffer(string.Format("Target Path:{0}/{1}", parent.FullName, filename));
            }
            if (!cls.HasValue)
            {
                ctx.addToOutputBuffer("ERROR: Invalid file classification: " + classStr);
                ctx.addToOutputBuffer(string.Format("Target Path:{0}/{1}", parent.FullName, filename));
            }
            if (category == null)
            {
                ctx.addToOutputBuffer("ERROR: Invalid file category: " + catStr);
                ctx.addToOutputBuffer(string.Format("Target Path:{0}/{1}", parent.FullName, filename));
            }

            reader.ReadStartElement("File");
            // When the classification is invalid, the default value is used so a FileAttr still
            // exists for logging and OnProcessFile.
            FileAttr file = new FileAttr(filename, cls ?? default(FileClassification), category, hidden, parent.FullName);

            ProcessingFile(ctx, file);

            // validate verbosity level 2
            ctx.TabLevel = 1;
            ctx.addVerboseMessageLevel2ToOutputBuffer(Support.LogCOREBCategory(category));

            ctx.TabLevel = 0;
            using ((ctx.ProcessingAssert(filename != null && cls.HasValue && category != null)))
            {
                // The ACL is read before the Revision loop, matching Export, which writes the ACL
                // ahead of the Revision elements.
                var acl = Support.ReadACL(reader, ctx);
                List<IIteration> revisions = new List<IIteration>();

                // ImportRevision is a lazy iterator, and AddRange enumerates it to the end, so
                // each Revision element is fully consumed before IsStartElement checks for the
                // next one.
                while (reader.IsStartElement("Revision"))
                {
                    revisions.AddRange(ImportRevision(reader, ctx, file));
                }

                // validate verbosity level 3
                using ((ctx.ProcessingAssert(revisions.Count > 0 && !revisions.Anynull())))
                {
                    // The result of AddFile is only used for the ACL step below.
                    DocFile fileObj = ImportUtil.AddFile(ctx, parent, revisions);

                    // validate verbosity level 4
                    using ((ctx.ProcessingAssert(fileObj != null && acl != null && !acl.Anynull())))
                    {
                        ImportUtil.SetSystemACL(ctx, fileObj, acl);
                    }
                }
            }
            
            // Consumes the closing File tag; this happens outside the assert scopes, after the
            // revisions have been read.
            reader.ReadEndElement();

            // post import step
            ctx.OnProcessFile(file);

        }

        /// <summary>
        /// Revision definition and label shared by all iterations of one Revision element;
        /// Definition is null when validation failed.
        /// </summary>
        internal class RevisionAttr 
        {
            public readonly RevisionDefinition Definition;
            public readonly string Label;

            internal RevisionAttr(RevisionDefinition def, string lbl)
            {
                Definition = def;
                Label = lbl;
            }
        }

        /// <summary>
        /// Base for a full iteration (Iteration) or a reference to existing content (IterationRef);
        /// Match links either one to an iteration already in the vault.
        /// </summary>
        public abstract class IIteration
        {
            public bool Matched = false;
            public DocFile MatchingIter = null;

            /// <summary>
            /// Stays -1 until a successful Match sets MatchingIter.
            /// </summary>
            public int IterationNumber { get { return MatchingIter == null ? -1 : MatchingIter.IterationNumber; } }

            public abstract FileAttr File { get; }
            public abstract string PackageId { get; }
            public abstract DateTime CreateDate { get; }
            public abstract int ComputeChecksum();
            public abstract ICollection<PackageAssociation> GetAssociations();

            /// <summary>
            /// A match requires an equal checksum and an equal create date; on a mismatch, Matched
            /// and MatchingIter keep their previous values.
            /// </summary>
            public bool Match(DocFile existingIteration)
            {
                bool matched = false;
                int checksum = ComputeChecksum();
                // Create dates are read from XML in UTC mode, so they are converted to local time
                // and then to SqlDateTime. The comparison therefore works at SQL datetime
                // precision rather than full DateTime ticks.
                System.Data.SqlTypes.SqlDateTime createDate = new System.Data.SqlTypes.SqlDateTime(this.CreateDate.ToLocalTime());

                if (existingIteration.Checksum == checksum && existingIteration.CreateDate == createDate)
                {
                    matched = true;
                    this.Matched = true;
                    this.MatchingIter = existingIteration;
                }


                return matched;
            }
            
            public virtual List<string> Log()
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// A full iteration read from an Iteration element, with content at LocalPath and its
        /// metadata children.
        /// </summary>
        internal class Iteration : IIteration
        {
            public readonly FileAttr _file;
            public readonly RevisionAttr Revision;

            public readonly CreateData Created;
            public readonly LCStateUsage State;
            public readonly DateTime Modified;
            public readonly string Comment;
            public readonly string LocalPath;
            public readonly UDPs Udps;
            public readonly ICollection<PackageAssociation> Associations;
            public readonly string _packageId;
            public readonly string ContentSource;
            /// <summary>
            /// Set to !ctx.ValidateOnly by ImportIteration, so it is false in validate-only runs.
            /// </summary>
            public readonly bool SafeToImport;

            public override FileAttr File { get { return _file; } }
            public override string PackageId { get { return _packageId; } }

            /// <summary>
            /// Recomputed by Utilities.CalcCRC32 on every call; no value is cached.
            /// </summary>
            public override int ComputeChecksum()
            {
                return Utilities.CalcCRC32(LocalPath);
            }

            public override DateTime CreateDate
            {
                get { return Created.Date; }
            }

            public override ICollection<PackageAssociation> GetAssociations()
            {
                return Associations;
            }

            /// <summary>
            /// Returns null when the iteration has no UDPs.
            /// </summary>
            public Dictionary<long, object> UdpsResultsView
            {
                get
                {
                    if (Udps == null)
                        return null;
                    else
                        return Udps.GetResultsView();
                }
            }
            internal Iteration(FileAttr file, RevisionAttr revision, CreateData created, 
                                LCStateUsage state, DateTime modified, string comment,
                                string localPath, UDPs udps, ICollection<PackageAssociation> assocs, string pkId,
                                string contentSource, bool safeToImport, int iterationNumber)
            {
                _file = file;
                Revision = revision;
                Created = created;
                State = state;
                Modified = modified;
                Comment = comment;
                LocalPath = localPath;
                Udps = udps;
                Associations = assocs;
                _packageId = pkId;
                ContentSource = contentSource;
                SafeToImport = safeToImport;
            }

            /// <summary>
            /// Returns the state line first, then the UDP lines, skipping whichever part is null.
            /// </summary>
            public override List<string> Log()
            {
                List<string> ret = new List<string>();
                if (State != null)
                {
                    ret.Add(State.Log());
                }
                if (Udps != null)
                {
                    ret.AddRange(Udps.Log());
                }
                return ret;
            }
        }

        /// <summary>
        /// Reference to an iteration identified only by create date and checksum; it carries no
        /// content path or associations.
        /// </summary>
        internal class IterationRef : IIteration
        {
            public readonly FileAttr _file;
            public readonly DateTime _createDate;
            public readonly int Checksum;
            public readonly string _packageId;

            public override FileAttr File { get { return _file; } }
            public override string PackageId { get { return _packageId; } }

            public override int ComputeChecksum()
            {
                return Checksum;
            }

            public override DateTime CreateDate
            {
                get { return _createDate; }
            }

            public override ICollection<PackageAssociation> GetAssociations()
            {
                // Callers must handle a null association collection for references.
                return null;
            }

            internal IterationRef(FileAttr file, DateTime createDate, int checksum, string pkId, int iterationNumber)
            {
                _file = file;
                _createDate = createDate;
                Checksum = checksum;
                _packageId = pkId;
            }
        }

        /// <summary>
        /// Because this is an iterator, none of its body runs, including the attribute reads and
        /// ReadStartElement, until the caller enumerates the result.
        /// </summary>
        private static IEnumerable<IIteration> ImportRevision(XmlReader reader, Context ctx, FileAttr fileattr)
        {
            string label = reader.GetAttribute("Label");
            string definitionStr = reader.GetAttribute("Definition");
            // A missing Definition means ctx.NullRevision; an unknown name yields the lookup
            // result, which is treated as invalid when null.
            RevisionDefinition definition = definitionStr == null ? ctx.NullRevision : ctx.RevisionDefs.Lookup(definitionStr);

            // validate verbosity level 2
            bool error = false;
            if (definition == null)
            {
                ctx.addErrorToOutputBuffer("ERROR: Invalid revision definition: " + definitionStr, fileattr);
                error = true;
            }
            // A null revision may not carry a label; Definition is cleared so the assert below
            // sees the failure.
            if (definition == ctx.NullRevision && !string.IsNullOrEmpty(label))
            {
                ctx.addErrorToOutputBuffer("ERROR: Null revisions cannot have a label: " + label, fileattr);
                definition = null;
                error = true;
            }

            reader.ReadStartElement("Revision");
            RevisionAttr revisionattr = new RevisionAttr(definition, label);

            // validate verbosity level 3
            if (!error)
            {
                ctx.TabLevel = 1;
                ctx.addVerboseMessageLevel2ToOutputBuffer(Support.LogRevisionAttr(revisionattr));
                ctx.TabLevel = 0;
            }
            
            // Incremented on every pass, so three Iteration children receive 1, 2 and 3, and the
            // exit pass raises it to 4 without using it.
            int _versionNum = 0;
            using (ctx.ProcessingAssert(definition != null))
            {
                // Stops at the first child that is neither Iteration nor IterationRef;
                // ReadEndElement below then expects the closing Revision tag and throws
                // XmlException on anything else.
                while (true)
                {
                	_versionNum++;
                	if (reader.IsStartElement("Iteration"))
                	{
                		yield return ImportIteration(reader, ctx, fileattr, revisionattr, _versionNum);
                    }
                    else if (reader.IsStartElement("IterationRef"))
                    {
                        yield return ImportIterationRef(reader, ctx, fileattr, revisionattr, _versionNum);
                    }
                    else
                        break;
                }
            }

            // Runs only if enumeration reaches the end, which Import's AddRange ensures.
            reader.ReadEndElement();
        }

        private static Iteration ImportIteration(XmlReader reader, Context ctx, FileAttr fileattr, RevisionAttr revisionattr, int iternum)
        {
            string comment = reader.GetAttribute("Comment");
            string modifiedStr = reader.GetAttribute("Modified");
            string localPath = reader.GetAttribute("LocalPath");
            string pkId = reader.GetAttribute("Id");
            // Overwrites the shared FileAttr, see PackageId.
            fileattr.PackageId = pkId ?? string.Empty;
            string contentSource = reader.GetAttribute("ContentSource");

            if (comment == null)
            {
                comment = string.Empty;
            }
            if (string.IsNullOrEmpty(modifiedStr))
            {
                ctx.addErrorToOutputBuffer("ERROR: Missing modification date for file: " + fileattr.Name, fileattr);
            }
            if (string.IsNullOrEmpty(localPath))
            {
                ctx.addErrorToOutputBuffer("ERROR: Missing local path for file: " + fileattr.Name, fileattr);
                localPath = null;
            }
            else
            {
                // Make relative path absolute
                if (!System.IO.Path.IsPathRooted(localPath))
                {
                    localPath = System.IO.Path.Combine(ctx.PackageDir.FullName, localPath);
                }
                // Any failure to grant permission is swallowed, and the existence check below
                // still runs.
                try
                {
                    SecurityUtil.GrantPathPermission(
                        localPath,
                        WindowsIdentity.GetCurrent().User,
                        FileSystemRights.FullControl,
                        SystemPrincipal.CurrentPrincipal.WindowsAdminCredentials);
                }
                catch { }

                
                // A missing file is either replaced by an empty placeholder, when
                // IgnoreMissingDesignFiles is set, or logged and nulled, which fails the assert
                // below.
                if (System.IO.File.Exists(localPath) == false)
                {
                    if (ctx.IgnoreMissingDesignFiles)
                        localPath = createDummyFileAndReturnNewPath(localPath);
                    else
                    {
                        ctx.addErrorToOutputBuffer("ERROR: Local path not found for file: " + fileattr.Name, fileattr);
                        localPath = null;
                    }
                }
            }

            // A null attribute stays null; otherwise the text is parsed in UTC mode.
            DateTime? modified = modifiedStr == null ? (DateTime?)null : XmlConvert.ToDateTime(modifiedStr, XmlDateTimeSerializationMode.Utc);

            // The children are read in the order CreateData, State, UDPs, Associations, the same
            // order ExportIteration writes them.
            reader.ReadStartElement("Iteration");
            CreateData created = Support.ReadCreateData(reader, ctx);
            if (created == null)
            {
                ctx.addToOutputBuffer("ERROR: Failed to load create data for file: " + fileattr.Name);
            }
            LCStateUsage state = Support.ReadState(reader, ctx);
            if (state == null)
            {
                ctx.addToOutputBuffer("ERROR: Failed to load lifecycle state data for file: " + fileattr.Name);
            }
            var udps = Support.ReadUDPs(reader, ctx, EntityClass.Base.File);
            var refs = Support.ReadAssociations(reader, ctx);

            reader.ReadEndElement();

            Iteration iter = null;
            using (ctx.ProcessingAssert(modified.HasValue && localPath != null 
                                        && created != null && state != null && udps != null && refs != null))
            {
                // In validate-only mode the associations are recorded in BadAssociations, keyed by
                // the hash code of the package Id.
                if (ctx.ValidateOnly)
                {
                    if (pkId != null)
                    {
                        ctx.PackageReferences.BadAssociations.Add(
                            pkId.GetHashCode(),
                            MissingParentPackageAssociation.makeBad(refs, pkId));
                    }
                }

                iter = new Iteration(fileattr, revisionattr, created, state, modified.GetValueOrDefault(),
                                      comment, localPath, udps, refs, pkId, contentSource,
                                      !ctx.ValidateOnly, 
                                      iternum);
            }

            return iter;
            
        }

        /// <summary>
        /// Creates an empty file in TempFolder\dummies, named with a new GUID plus the original
        /// extension, so "part.txt" becomes "&lt;guid&gt;.txt". Each call creates a new file.
        /// </summary>
        private static string createDummyFileAndReturnNewPath(string localPath)
        {
            if (System.IO.Directory.Exists(System.IO.Path.Combine(VaultRoot.TempFolder, "dummies")) == false)
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(VaultRoot.TempFolder, "dummies"));

            string newFileName = string.Format("{0}{1}", Guid.NewGuid().ToString(), System.IO.Path.GetExtension(localPath));

            string newPath = System.IO.Path.Combine(System.IO.Path.Combine(VaultRoot.TempFolder, "dummies"), newFileName);
            System.IO.FileStream fs = System.IO.File.Create(newPath);
            fs.Close();
            return newPath;
        }

        /// <summary>
        /// File.Create truncates any existing file at the path to an empty one.
        /// </summary>
        private static void createDummyFile(string localPath)
        {
            System.IO.FileStream fs = System.IO.File.Create(localPath);
            fs.Close();

            System.Diagnostics.Debug.WriteLine(string.Format("Created file: {0}", localPath));
        }

        /// <summary>
        /// Attributes are captured before Skip, because Skip moves the reader past the whole
        /// IterationRef element.
        /// </summary>
        private static IterationRef ImportIterationRef(XmlReader reader, Context ctx, FileAttr fileattr, RevisionAttr revisionattr, int iternum)
        {
            string createDateStr = reader.GetAttribute("CreateDate");
            string checksumStr = reader.GetAttribute("Checksum");
            string pkId = reader.GetAttribute("Id");

            reader.Skip();

            if (string.IsNullOrEmpty(createDateStr))
            {
                ctx.addToOutputBuffer("ERROR: Missing create date for file iteration reference: " + fileattr.Name);
            }
            if (string.IsNullOrEmpty(checksumStr))
            {
                ctx.addToOutputBuffer("ERROR: Missing checksum for file iteration reference: " + fileattr.Name);
            }
            DateTime? createDate = createDateStr == null ? (DateTime?)null : XmlConvert.ToDateTime(createDateStr, XmlDateTimeSerializationMode.Utc);
            // XmlConvert.ToInt32 throws on text that is not an integer.
            int? checksum = checksumStr == null ? (int?)null : XmlConvert.ToInt32(checksumStr);

            IterationRef iter = null;
            using (ctx.ProcessingAssert(createDate.HasValue && checksum.HasValue))
            {
                iter = new IterationRef(fileattr, createDate.GetValueOrDefault(), checksum.GetValueOrDefault(), pkId, iternum);
            }
            return iter;
        }

        public static void Export(DocFile current, XmlWriter writer, Context ctx)
        {
            ArrayList allFiles = ctx.FileService.GetFilesByMasterId(current.FileMasterId);

            // The latest checked-in iteration supplies the name, Hidden and Category values; First
            // throws InvalidOperationException if no iteration matches.
            DocFile lastIter = allFiles.Cast<DocFile>().First(iter => iter.MaxCkInIterationNumber == iter.IterationNumber);
            // Iterations up to the max checked-in number, in ascending order. The query is
            // deferred, so it is re-evaluated by ValidateFileResources and again by the foreach.
            var iterationRevisions = from file in allFiles.Cast<DocFile>()
                                     where file.IterationNumber <= file.MaxCkInIterationNumber
                                     orderby file.IterationNumber
                                     select file;

            
            // If no iteration resources are missing carry on
            if (!ValidateFileResources(iterationRevisions, ctx.IgnoreMissingDesignFiles))
            {
                ctx.addToOutputBuffer(string.Format("ERROR: File(s) not avaiable in filestore for '{0}'. Skipping...", lastIter.FileName));
                ctx.addToOutputBuffer(ctx.IgnoreMissingDesignFiles.ToString());
                ctx.OnProcessFile(lastIter);
                return;
            }

            EntityAclSets acls = ctx.SecurityService.GetEntityAclSetsByEntityIds(new long[] { current.MasterId });
            EntityAclSet currentAcl = acls.GetEntityACLSet(current.MasterId);
            long? aclId = currentAcl == null ? (long?)null : currentAcl.SystemAclId;

            writer.WriteStartElement("File");
            writer.WriteAttributeString("Name", lastIter.FileName);
            // This reverse lookup produces the name that Import's Lookup maps back.
            writer.WriteAttributeString("Classification", ctx.Classifications.ReverseLookup(cls => cls == current.FileClassification));

            // Hidden is written only when true, and Category only when its id is positive,
            // matching Import's defaults of false and NullCategory for absent attributes.
            if (lastIter.Hidden == true)
            {
                writer.WriteAttributeString("Hidden", "true");
            }
            if (lastIter.FileCategoryInfo.CategoryId > 0)
            {
                writer.WriteAttributeString("Category", lastIter.FileCategoryInfo.CategoryName);
            }
            if (aclId != null)
            {
                Support.WriteACL(writer, ctx, acls.GetACL(aclId));
            }

            // Consecutive iterations with the same RevisionId form one Revision element. For
            // example, ordered revision ids 7, 7, 9 give Revision(iter1, iter2) and then
            // Revision(iter3); an id that reappears later would start a new element.
            long revId = 0; // 0 is an invalid revision id, so this is okay
            List<DocFile> revisions = new List<DocFile>();
            foreach (DocFile iter in iterationRevisions)
            {
                if (revId != 0 && revId != iter.FileRevisionInfo.RevisionId)
                {
                    ExportRevision(revisions, writer, ctx);
                    revisions.Clear();
                }
                revisions.Add(iter);
                revId = iter.FileRevisionInfo.RevisionId;
            }
            // Flushes the last group; ExportRevision calls First(), so it needs a non-empty list.
            ExportRevision(revisions, writer, ctx);

            writer.WriteEndElement();
            
            // The BOM goes to its own writer after the File element is closed.
            writeOutBOMXML(ctx, lastIter);
            ctx.OnProcessFile(lastIter);
        }

        private static void writeOutBOMXML(Context ctx, DocFile fileIteration)
        {
            // Only the latest iteration's BOM is exported, under a name built from "bomBlob" and
            // the iteration's unique association id.
            var bom = ctx.FileService.GetBOMByFileId(fileIteration.FileIterationId, true);
            if(bom!=null)
            {
                string uniqueId = Support.GetUniqueAssociationId(fileIteration.FileIterationId);
                using (XmlWriter bomWriter = VaultRoot.getXmlWriter(String.Format("{0}.{1}", "bomBlob", uniqueId), ctx))
                {
                    string[] blobText = new string[]
                                            {
                                                bom.CreateXmlStringFromBom()
                                            };
                    XMLUtil.writeRawXML(blobText, bomWriter);
                    VaultRoot.closeAndWriteOutXMLWriter(bomWriter);
                }
            }
        }

        /// <summary>
        /// exports file revision 
        /// </summary>
        /// <param name="revisionIterations">list of all iterations of a given revision</param>
        /// <param name="writer">where to export to</param>
        /// <param name="ctx"></param>
        public static void ExportRevision(List<DocFile> revisionIterations, XmlWriter writer,
                                    Context ctx)
        {
            DocFile firstIter = revisionIterations.First();

            writer.WriteStartElement("Revision");
            // Definition and Label are written only for a nonzero definition id; Import treats an
            // absent Definition as the null revision, which must have no label.
            if (firstIter.FileRevisionInfo.RevisionDefinitionId != 0)
            {
                writer.WriteAttributeString("Definition", ctx.RevisionDefs.ReverseLookup(revdef => revdef.ID == firstIter.FileRevisionInfo.RevisionDefinitionId));
                writer.WriteAttributeString("Label", firstIter.FileRevisionInfo.RevisionLabel);
            }

            foreach (DocFile iter in revisionIterations)
            {
                ExportIteration(iter, writer, ctx);
            }

            writer.WriteEndElement();
        }

        public static void ExportIteration(DocFile iteration, XmlWriter writer, Context ctx)
        {
            if (iteration.MaxCkInIterationNumber == iteration.IterationNumber)
            {
                int linkCount = ctx.LinkService.GetLinksByTargetEntityIds(new long[] { iteration.IterationId }).Count;
            }

            ArrayList fileAssocs = ctx.FileService.GetFileAssociationsByIds(new long[] { iteration.IterationId }, FileAssociationTypeEnum.LATEST_OF_TO, false, FileAssociationTypeEnum.LATEST_OF_TO, false, false, true)[0] as ArrayList;

            writer.WriteStartElement("Iteration");
            writer.WriteAttributeString("Comment", iteration.Comment);
            writer.WriteAttributeString("Modified", XmlConvert.ToString(iteration.ModDate, XmlDateTimeSerializationMode.Utc));
            // ExportFileResource downloads the content as a side effect and returns the relative
            // path; XmlWriter requires all attributes before the child elements written below.
            writer.WriteAttributeString("LocalPath", ExportFileResource(iteration.ToResource(), writer, ctx));
            writer.WriteAttributeString("Id", Support.GetUniqueAssociationId(iteration));
            
            // The ContentSource attribute is omitted when no content source matches the id.
            string cs_system_name = GetContentSourceSystemName(iteration.ContentSourceId, ctx);
            if (cs_system_name != string.Empty)
            {
                writer.WriteAttributeString("ContentSource", GetContentSourceSystemName(iteration.ContentSourceId, ctx));
            } 

            // Child order must match what ImportIteration reads: create data, lifecycle state,
            // UDPs, associations.
            Support.WriteCreateData(writer, iteration.CreateUserName, iteration.CreateDate);
            Support.WriteLCState(writer, ctx, iteration.FileLifeCycleInfo);
            Support.WriteUDPs(writer, ctx, ctx.PropertyService.GetProperties(EntityClass.FileIteration, new long[] { iteration.FileIterationId }, ctx.UDPIds));
            Support.WriteAssociations(writer, ctx, iteration, fileAssocs.Cast<FileAssociation>());

            writer.WriteEndElement();
        }

        /// <summary>
        /// Linear search over ctx.ContentSources; returns an empty string when no id matches.
        /// </summary>
        private static string GetContentSourceSystemName(long csid, Context ctx)
        {
            foreach (var cs in ctx.ContentSources)
            {
                if (cs.Id == csid)
                    return cs.SystemName;
            }

            return "";
        }

        /// <summary>
        /// Returns true when missing files are ignored or the list is empty; otherwise returns
        /// false at the first iteration not on site.
        /// </summary>
        private static bool ValidateFileResources(IEnumerable<DocFile> files, bool ignoreMissingDesignFiles)
        {
            if (ignoreMissingDesignFiles) { return true; }
            foreach (DocFile iter in files)
            {
                if (!iter.IsOnSite)
                {
                    return false;
                }
            }
            return true;
        }

        private static string ExportFileResource(Connectivity.Server.Common.Currency.Resource currentResource, XmlWriter writer, Context ctx)
        {
            // Builds a path such as "pkg-files-1\1234567-3.txt" for PackageDir "pkg",
            // ProcessedFileCount 1234567, Version 3 and Extension ".txt"; each folder covers a
            // million counts. This method does not change ProcessedFileCount, so iterations of one
            // file differ only by Version.
            string fileRelPath = string.Format(@"{0}-files-{1}\{2}-{3}{4}", ctx.PackageDir.Name, ctx.ProcessedFileCount / 1000000, ctx.ProcessedFileCount, currentResource.Version, currentResource.Extension);
            System.IO.FileInfo localCopy = new System.IO.FileInfo(System.IO.Path.Combine(ctx.PackageDir.FullName, fileRelPath));

            try
            {
                ImportUtil.DownloadFile(localCopy, currentResource);
            }
            catch (Exception)
            {
                // Without the ignore flag, an error is logged but the path is still returned; with
                // it, an empty placeholder is created, along with its directory if needed.
                if (!ctx.IgnoreMissingDesignFiles) 
                { 
                    ctx.addToOutputBuffer(String.Format("ERROR: Failed to download file from filestore '{0}'.", currentResource.Filename));
                }
                else
                {
                    if (localCopy.Directory.Exists == false)
                        localCopy.Directory.Create();
                    using (System.IO.File.Create(localCopy.FullName))
                    {
                        //Do nothing
                    }
                }
            }
            // Returns a ".\"-prefixed relative path, which ImportIteration resolves against
            // PackageDir.
            return System.IO.Path.Combine(".", fileRelPath);
        }
    }
}
// vim: set sw=4 ts=4 et:
