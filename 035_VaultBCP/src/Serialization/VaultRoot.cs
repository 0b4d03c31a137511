/*
 * Drives the top-level package import and export, and supplies the shared XML plumbing: namespace
 * and root-name tables, reader and writer factories, optional schema validation, and a sanitizer
 * for control-character references. Import reads the main Vault document in a fixed order:
 * statistics, security, behaviors, then the folder tree. It then runs server-side preparation, and
 * in product streams the item and custom entity imports from their own wrapper files, followed by
 * unresolved-link reporting and cleanup. Export writes the same sections in the same order. Side
 * files are named after a schema's root element under ctx.PackageDir. Chunked imports pass each
 * element's outer XML to an ImportXML delegate and echo any comma-separated log it returns.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using VaultBCP.Vault.XMLSchemaClasses.Vault;
using static VaultBCP.Vault.ImportUtil;
using System.Linq;
using VaultBCP.Utility;

namespace VaultBCP.Serialization
{
    public static class VaultRoot
    {
        /// <summary>
        /// Chunk size passed to import_fixBOMBlobIds when the caller gives none.
        /// </summary>
        private const int defaultChunkSize = 50;
        /// <summary>
        /// Wrapper names are the root name followed by "wrapper", so BOM gives BOMwrapper for both
        /// the file name and its root element.
        /// </summary>
        private const string wrapperFormatString = "{0}wrapper";

        /// <summary>
        /// BOMBLOB maps to null. getXmlWriter passes that through, so the root is written without a
        /// namespace.
        /// </summary>
        static Dictionary<XMLSchema, string> namespaceMap = new Dictionary<XMLSchema, string>
        {
        { XMLSchema.VAULT, "http://schemas.autodesk.com/pseb/dm/DataImport/2013-09-09" },
        { XMLSchema.BOM, "http://schemas.autodesk.com/pseb/dm/DataImport/bom/2013-09-09" },
        { XMLSchema.ITEM, "http://schemas.autodesk.com/pseb/dm/DataImport/item/2012-01-12" },
        { XMLSchema.UOM, "http://schemas.autodesk.com/pseb/dm/DataImport/uom/2012-01-12" },
        { XMLSchema.PROPDEF, "http://schemas.autodesk.com/pseb/dm/DataImport/propDef/2013-09-09" },
        { XMLSchema.BCRD, "http://schemas.autodesk.com/pseb/dm/DataImport/bcrd/2012-01-12" },
        { XMLSchema.BOMBLOB, null },
        { XMLSchema.CUSTENT, "http://schemas.autodesk.com/pseb/dm/DataImport/custent/2012-01-12" }
        };

        /// <summary>
        /// Every enum value needs an entry here and in namespaceMap, because both lookups use the
        /// dictionary indexer, which throws KeyNotFoundException for a missing key.
        /// </summary>
        static Dictionary<XMLSchema, string> rootElementMap = new Dictionary<XMLSchema, string>
        {
        { XMLSchema.VAULT, "Vault" },
        { XMLSchema.BOM, "BOM" },
        { XMLSchema.ITEM, "Items" },
        { XMLSchema.BOMBLOB, "bomBlob" },
        { XMLSchema.UOM, "UOM" },
        { XMLSchema.BCRD, "BCRD" },
        { XMLSchema.PROPDEF, "PropDefs" },
        { XMLSchema.CUSTENT, "CustomObject" }

        };

        public enum XMLSchema { VAULT, BOM, ITEM, BOMBLOB, UOM, PROPDEF, BCRD, CUSTENT };


        internal static string getXMLNamespace(XMLSchema schema)
        {
            return namespaceMap[schema];
        }

        /// <summary>
        /// Reverse lookup by root element name. It returns an empty string for unknown names, and
        /// getXmlReader treats an empty string as "skip the namespace check".
        /// </summary>
        private static string getXMLNamespace(string root)
        {
            foreach (var elem in rootElementMap)
                if (elem.Value == root)
                    return namespaceMap[elem.Key];
            return "";
        }

        public static string getRootElement(XMLSchema schema)
        {
            return rootElementMap[schema];
        }

        /// <summary>
        /// OmitDuplicates drops namespace declarations already in scope from child elements.
        /// </summary>
        static readonly XmlWriterSettings writerSettings = new XmlWriterSettings()
        {
            Indent = true,            
            NamespaceHandling = NamespaceHandling.OmitDuplicates,
        };

        /// <summary>
        /// Used whenever no override settings are given, so those reads are not validated.
        /// </summary>
        private static readonly XmlReaderSettings readerSettings = new XmlReaderSettings
        {
            IgnoreComments = true,
            IgnoreProcessingInstructions = true,
            IgnoreWhitespace = true
        };

        /// <summary>
        /// A new set is built on every access, loading each .xsd from the application base
        /// directory again. BCRD and BOMBLOB have no schema in it.
        /// </summary>
        private static XmlSchemaSet dataSchemas
        {
            get {
                var set = new XmlSchemaSet();
                set.Add(getXMLNamespace(XMLSchema.VAULT), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vault.xsd"));
                set.Add(getXMLNamespace(XMLSchema.BOM), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bom.xsd"));
                set.Add(getXMLNamespace(XMLSchema.ITEM), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "item.xsd"));
                set.Add(getXMLNamespace(XMLSchema.UOM), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "uom.xsd"));
                set.Add(getXMLNamespace(XMLSchema.PROPDEF), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "propdefs.xsd"));
                set.Add(getXMLNamespace(XMLSchema.CUSTENT), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "custobj.xsd"));
                return set;
            }
        }

        /// <summary>
        /// VerifyReaderSettings returns a new object on each call, so handlers added here do not
        /// pile up across readers.
        /// </summary>
        public static XmlReaderSettings AddValidationCallback(Context ctx)
        {
            var xml_readerSettings = VerifyReaderSettings;
            xml_readerSettings.ValidationEventHandler += ctx.ValidationCallBack;
            return xml_readerSettings;
        }

        /// <summary>
        /// ReportValidationWarnings sends warnings as well as errors to the callback, and
        /// ProcessIdentityConstraints enforces key and unique constraints declared in the schemas.
        /// </summary>
        public static XmlReaderSettings VerifyReaderSettings
        {
            get
            {
                return new XmlReaderSettings
                {
                    IgnoreComments = true,
                    IgnoreProcessingInstructions = true,
                    IgnoreWhitespace = true,
                    Schemas = dataSchemas,
                    ValidationType = ValidationType.Schema,
                    ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints
                };
            }
        }

        public static void Import(System.Xml.XmlReader reader, Context ctx)
        {
            Import(reader, ctx, false);
        }

        /// <summary>
        /// The Vault sections are optional, but they must appear in this order, because each is
        /// tested with IsStartElement only once. A root that is empty or not Vault is skipped
        /// without running prepare or cleanup.
        /// </summary>
        internal static void Import(System.Xml.XmlReader reader, Context ctx, bool verify)
        {
            reader.MoveToContent();

            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            if (reader.IsStartElement("Vault"))
            {
                // sourceId becomes ctx.VaultGuid, which is passed to the server-side prepare, BOM
                // blob fix and post-import calls below.
                ctx.VaultGuid = reader.GetAttribute("sourceId");
            }
            else
            {
                reader.Skip();
                return;
            }
            reader.ReadStartElement("Vault");

            if (reader.IsStartElement("Statistics"))
                ImportStats(reader, ctx);

            if (reader.IsStartElement("Security"))
                Security.Import(reader, ctx);

            if (reader.IsStartElement("Behaviors"))
                Behaviors.Import(reader, ctx);

            if (reader.IsStartElement("Root"))
                ImportRoot(reader, ctx, verify);

            // Runs after the Root section is processed and before the item and custom entity
            // imports, which only run in product streams.
            prepareImport(ctx);

            if (Context.IsProductStream)
            {
                ImportItems(ctx, verify);
                ImportCustomEntities(ctx, verify);
            }

            // ensure that all package identities have been translated to entity ids
            foreach (var unresolvedIdentity in ctx.PackageReferences.Links.GetUnresolvedIdentities())
            {
                ctx.addToOutputBuffer("ERROR: unable to create link(s) because of unresolved package Id: " + unresolvedIdentity);
            }

            cleanupImport(ctx);

            // Consumes the closing Vault tag unless the reader has already reached end of input.
            if (reader.NodeType != XmlNodeType.None)
                reader.ReadEndElement();
        }

        /// <summary>
        /// Sends the text from ctx.outputFIXML() to the file service, keyed by the vault guid. In
        /// product streams it also asks the item service to prepare its import data for the same
        /// guid.
        /// </summary>
        public static void prepareImport(Context ctx)
        {
            string importInput;
            importInput = ctx.outputFIXML();
            ctx.FileService.PopulateImportFileData(importInput, ctx.VaultGuid);
            if (Context.IsProductStream)
            {
                prepareImportInternal(ctx);
            }

        }

        private static void prepareImportInternal(Context ctx)
        {
            ctx.ItemService.PrepareImportItemDataFromXML(ctx.VaultGuid);
        }

        /// <summary>
        /// BOM blob ids are fixed first, item cleanup follows in product streams, and
        /// PostImportDataFromXML runs last.
        /// </summary>
        public static void cleanupImport(Context ctx)
        {
            fixBomBlobIds(ctx);
            if (Context.IsProductStream)
            {
                Item.cleanupItemImport(ctx);
            }
            ctx.FileService.PostImportDataFromXML(ctx.VaultGuid);
        }

        /// <summary>
        /// When Root is empty or data is excluded from ctx.Inclusions, the whole element is
        /// skipped, including the link and reference resolution below.
        /// </summary>
        private static void ImportRoot(System.Xml.XmlReader reader, Context ctx, bool verify)
        {
            if (reader.IsEmptyElement || ((ctx.Inclusions & Inclusions.Data) == 0))
            {
                reader.Skip();
                return;
            }

            // Content is imported under the destination vault's root folder, not under a path
            // taken from the package.
            var currentDestFolder = new VaultBCP.Vault.ImportUtil.BCPFolder(ctx.FolderService.GetFolderRoot());
            reader.ReadStartElement("Root");
            // The root ACL comes first inside Root, but it is applied only after all folders,
            // files and links have been imported.
            ICollection<Connectivity.Core.Objects.ACE> folderACE = Support.ReadACL(reader, ctx);

            // Each loop runs once, so at this level all Folder elements must come before any File
            // element, and links follow the files.
            while (reader.IsStartElement("Folder"))
            {
                Folder.Import(currentDestFolder, reader, ctx);
            }

            while (reader.IsStartElement("File"))
            {
                File.Import(currentDestFolder, reader, ctx);
            }

            ctx.flushOutputBuffer();

            // add (Vault to Vault) links we were not able import earlier
            var links = Support.ReadLinks(reader, ctx, currentDestFolder?.FullName);
            if (links.Count > 0)
                AddLinks(ctx, currentDestFolder.EntityId, links);

            reader.ReadEndElement(); // </Root>

            using (ctx.ProcessingAssert(folderACE != null && !folderACE.Anynull())) // null means inherit, i.e. don't do anything
                SetUserACL(ctx, currentDestFolder, folderACE);

            // process all package references
            ctx.PackageReferences.Associations.ResolveAllReferences();
            // Unresolved associations are reported before they are discarded, so the paths of
            // their owning files can still be looked up.
            PrintOutUnresolvedReferences(ctx);
            ctx.PackageReferences.Associations.RemoveUnresolvedFileReferences(); // throw away the references we couldn't resolve

            // Queued references are created only after unresolved file references have been
            // removed.
            CreateQueuedReferences(ctx);

            // For each unresolved parent, the child's path is printed when the child is known,
            // followed by any error recorded against the parent package.
            ctx.PackageReferences.BadAssociations.ResolveAllReferences();
            foreach (var parentPackageRef in ctx.PackageReferences.BadAssociations.GetUnresolvedPackageRefs())
            {
                var childEntityId = parentPackageRef.ChildEntityId;
                var parentIdentity = parentPackageRef.ParentPackageId;
                // The BOM code uses the child null value as a sentinel for the whole BOM being missing, so we'll use nulls here too
                if (childEntityId != null)
                {
                    var csfile = ctx.FileService.GetFileById((long)childEntityId);
                    var cfFolder = ctx.FolderService.GetFolderById(csfile.FolderId);
                    ctx.addToOutputBuffer("ERROR: unable to create association(s) because of unresolved parent Id: " + parentIdentity);
                    ctx.addToOutputBuffer(string.Format("Child Path: {0}/{1}", cfFolder.FullName, csfile.FileName));
                }
                var packageErrorPath = ctx.getErrorPath(parentIdentity);
                if (packageErrorPath != null)
                {
                    var packageErrorText = ctx.getErrorText(parentIdentity);
                    ctx.addToOutputBuffer(string.Format("Parent Error: {0}", packageErrorText));
                    ctx.addToOutputBuffer(string.Format("Parent Path: {0}", packageErrorPath)); 
                }
            }
        }

        /// <summary>
        /// Item2 is the id of the file that holds the association. Its folder and file name form
        /// the Target Path, and any error recorded for the missing package is printed beneath it.
        /// </summary>
        private static void PrintOutUnresolvedReferences(Context ctx)
        {
            foreach (var unresolvedIdentityWithParentId in ctx.PackageReferences.Associations.GetUnresolvedIdentitiesWithParentIDs())
            {
                var unresolvedIdentity = unresolvedIdentityWithParentId.Item1;
                var parentId = unresolvedIdentityWithParentId.Item2;
                var file = ctx.FileService.GetFileById(parentId);
                var folder = ctx.FolderService.GetFolderById(file.FolderId);
                ctx.addToOutputBuffer("ERROR: unable to create association(s) because of unresolved package Id: " + unresolvedIdentity);
                ctx.addToOutputBuffer(string.Format("Target Path: {0}/{1}", folder.FullName, file.FileName));
                var packageErrorPath = ctx.getErrorPath(unresolvedIdentity);
                if (packageErrorPath != null)
                {
                    var packageErrorText = ctx.getErrorText(unresolvedIdentity);
                    ctx.addToOutputBuffer(string.Format("Child Error: {0}", packageErrorText));
                    ctx.addToOutputBuffer(string.Format("Child Path: {0}", packageErrorPath));
                }
            }
        }

        private static void ImportItems(Context ctx, bool verify)
        {
            Item.ItemImportRoot(ctx, verify);

            // BOMs with create new only setting could create new items; we need to refresh our cache of all items in the Vault to avoid a potentially large amount of round trips to the sproc
            Item.AddImportedItemIterIdentities(ctx);
        }

        private static void ImportCustomEntities(Context ctx, bool verify)
        {
            CustomEntityDefinition.CustomEntityImportRoot(ctx, verify);
        }

        /// <summary>
        /// Reads both count attributes, then skips the element. If either attribute is absent, an
        /// error is logged and the statistics stay unset. XmlConvert.ToInt64 throws on text that is
        /// not an integer.
        /// </summary>
        public static void ImportStats(System.Xml.XmlReader reader, Context ctx)
        {
            if ((ctx.Inclusions & Inclusions.Data) == 0)
            {
                reader.Skip();
                return;
            }

            string totalFolderAttr = reader.GetAttribute("TotalFolders");
            string totalFilesAttr = reader.GetAttribute("TotalFiles");
            reader.Skip();
            long? totalFolder = totalFilesAttr == null ? (long?) null : XmlConvert.ToInt64(totalFilesAttr);
            long? totalFiles = totalFolderAttr == null ? (long?) null : XmlConvert.ToInt64(totalFolderAttr);
            if (!totalFolder.HasValue || !totalFiles.HasValue) {
                ctx.addToOutputBuffer("ERROR: Invalid statistics");
                return;
            }
            ctx.SetStatistics(totalFiles.Value, totalFolder.Value);
        }

        /// <summary>
        /// Sections are written in the order Import reads them. The caller must already have opened
        /// the root element on writer, because closeAndWriteOutXMLWriter ends it along with the
        /// document.
        /// </summary>
        internal static void Export(System.Xml.XmlWriter writer, Context ctx)
        {
            ExportStats(writer, ctx);

            Security.Export(writer, ctx);

            Behaviors.Export(writer, ctx);

            ExportRoot(writer, ctx);

            closeAndWriteOutXMLWriter(writer);
        }

        /// <summary>
        /// When ctx.FolderRoot is set, export starts from that folder instead of the vault root.
        /// </summary>
        private static void ExportRoot(System.Xml.XmlWriter writer, Context ctx)
        {
            if ((ctx.Inclusions & Inclusions.Data) == 0)
                return;
            writer.WriteStartElement("Root");

            var currentRootFolder = ctx.FolderService.GetFolderRoot();
            if (ctx.FolderRoot != null)
            {
                try
                {
                    currentRootFolder = ctx.FolderService.GetFolderByPath(ctx.FolderRoot);
                }
                catch (Exception ex)
                {
                    // Only an exception whose parsed message contains "[1024]" is reported as a
                    // missing path. Every other exception is rethrown.
                    var spe = new Autodesk.DataManagement.Client.Framework.Vault.Internal.SoapExceptionParser();
                    if (spe.GetMessage(ex).Contains("[1024]"))
                    {
                        ctx.addToOutputBuffer($"ERROR: path {ctx.FolderRoot} not found");
                        return;
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // A single folder id is passed, so the one ACL is taken from index 0.
            var acl = ctx.SecurityService.GetAccessControlListsByEntityIds(new[] { currentRootFolder.FolderId })[0] as Connectivity.Core.Objects.ACL;

            Support.WriteACL(writer, ctx, acl);

            // need to export subfolders and files separately because files may require our entire subfolder structure to be processed first
            Folder.ExportSubfolders(currentRootFolder, writer, ctx);
            Folder.ExportFiles(currentRootFolder, writer, ctx);

            ctx.flushOutputBuffer();

            // Items go into this writer. Custom entity definitions go to their own wrapper file.
            if (Context.IsProductStream)
            {
                Item.Export(writer, ctx);
                CustomEntityDefinition.Export(ctx);
            }

            // Links are written after folders, files and items, just as ImportRoot reads links
            // after folders and files.
            Folder.ExportLinks(currentRootFolder, writer, ctx);

            writer.WriteEndElement();
        }

        public static void ExportStats(System.Xml.XmlWriter writer, Context ctx)
        {
            if ((ctx.Inclusions & Inclusions.Data) == 0)
                return;
            var totalFolder = ctx.FolderService.GetTotalNumberOfFolders(ctx.FolderRoot) - 1;   // subtract the root since we don't copy that anyway
            var totalFiles = ctx.FileService.GetTotalNumberOfFileMasters(true, ctx.FolderRoot);
            writer.WriteStartElement("Statistics");
            writer.WriteAttributeString("TotalFiles", XmlConvert.ToString(totalFiles));
            writer.WriteAttributeString("TotalFolders", XmlConvert.ToString(totalFolder));
            writer.WriteEndElement();
            ctx.SetStatistics(totalFolder, totalFiles);
        }


        /** /// reader functions */
        public static XmlReader getXmlReader(string root, Context ctx)
        {
            // The namespace comes from the root name, so an unknown root gives "" and the
            // namespace check is skipped.
            return getXmlReader(root, ctx, null, getXMLNamespace(root));
        }

        /// <summary>
        /// Unlike the string overload, this one neither checks that the file exists nor verifies
        /// the namespace. XmlReader.Create throws if the file is missing.
        /// </summary>
        public static XmlReader getXmlReader(XMLSchema schema, Context ctx, XmlReaderSettings overrideSettings)
        {
            var path = string.Format(@"{0}\{1}.xml", ctx.PackageDir.FullName, getRootElement(schema));
            if (ctx.Sanitize)
                Sanitize(path, ctx);
            return getXmlReader(path, overrideSettings);
        }

        /// <summary>
        /// The folder of the program's temporary copies: C:\temp on Windows, the system's temp folder
        /// elsewhere (a drive letter means nothing there).
        /// </summary>
        internal static readonly string TempFolder = Environment.OSVersion.Platform == PlatformID.Win32NT ? @"C:\temp" : Path.GetTempPath();

        /// <summary>
        /// Copies the file line by line into a new folder under TempFolder, escaping control-character
        /// references. The original is replaced only if something changed, and the old content is
        /// kept as path.old.
        /// </summary>
        public static void Sanitize(string path, Context ctx)
        {
            // Each call uses its own GUID-named subfolder and file name under TempFolder.
            var newFileName = Guid.NewGuid().ToString();
            System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(Path.Combine(TempFolder, newFileName));
            string newPath = $@"{di.FullName}\{newFileName}";
            bool inputChanged = false;
            // Lines are copied with ReadLine and WriteLine, so line endings in the copy are the
            // writer's default newline.
            using (var sr = new StreamReader(System.IO.File.Open(path, FileMode.Open, FileAccess.Read)))
            {
                using (var sw = new StreamWriter(System.IO.File.Open(newPath, FileMode.Create, FileAccess.Write)))
                { 
                    
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (removeControlCharacters(line, ctx, sw))
                        {
                            inputChanged = true;
                        }
                    }
                }
            }
            // The backup is overwritten on every change, so path.old holds the content from just
            // before the latest sanitize.
            if (inputChanged)
            {
                System.IO.File.Copy(path, path + ".old", true);
                System.IO.File.Copy(newPath, path, true);
            }
        }

        /// <summary>
        /// Writes the line to sw, with any changes, and returns whether any reference was altered.
        /// Null or empty input writes nothing and returns false.
        /// </summary>
        public static bool removeControlCharacters(string input, Context ctx, StreamWriter sw)
        {
            bool inputChanged = false;

            if (input == null || input == "")
                return inputChanged;

            // Matches hex character references such as "&#x1F;". Non-greedy matching stops each
            // match at the first ';'.
            string web = @"&#x(.+?);";

            var regex = new System.Text.RegularExpressions.Regex(web);
             input = regex.Replace(input, m => {
                // Group 1 is the text between "&#x" and ";". For "&#x1F;" it is "1F", which is 31,
                // so the result is "#x1F;". "&#x41;" is 65 and stays as is, and text that is not
                // hex, such as "&#xZZ;", is never changed.
                var number = m.Groups[1].Value;
                int b;
                // Only values below 0x20, other than tab, line feed and carriage return, are changed. Removing the "&" turns the reference into
                // plain text, so "&#x0B;" becomes "#x0B;" and parses as ordinary characters.
                if (int.TryParse(number, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out b) && b < 32 && b != 0x9 && b != 0xA && b != 0xD)
                {
                    string retval = $"#x{number};";
                    LogSanitationMessage(ctx, m.Value, retval);
                    inputChanged = true;
                    return retval;
                }
                return m.Value;
            });
            sw.WriteLine(input);

            return inputChanged;
        }

        static void LogSanitationMessage(Context ctx, string oldval, string newval)
        {
            ctx.addToOutputBuffer($"Invalid value {oldval} found. Replacing with {newval}.");
        }

        /// <summary>
        /// A null override falls back to the unvalidated default settings.
        /// </summary>
        public static XmlReader getXmlReader(string path, XmlReaderSettings overrideSettings)
        {
            return XmlReader.Create(path, overrideSettings ?? readerSettings);
        }

        /// <summary>
        /// Returns null when the file is absent, and callers log that as "File not found". On
        /// success the reader sits on the root element. A non-empty ns must equal the root's xmlns
        /// attribute exactly, or an exception is thrown.
        /// </summary>
        internal static XmlReader getXmlReader(string root, Context ctx, XmlReaderSettings overrideSettings, string ns)
        {
            var path = string.Format(@"{0}\{1}.xml", ctx.PackageDir.FullName, root);

            if (System.IO.File.Exists(path))
            {
                if (ctx.Sanitize)
                    Sanitize(path, ctx);
                XmlReader reader = XmlReader.Create(path, overrideSettings ?? readerSettings);
                reader.MoveToContent();
                if (ns != "" && (reader.GetAttribute("xmlns") != ns))
                    throw (new System.Exception("Invalid Namespace: " + reader.GetAttribute("xmlns")));
                return reader;
            }

            return null;
        }

        /** /// writer functions */
        public static XmlWriter getXmlWriter(XMLSchema schema, Context ctx)
        {
            return getXmlWriter(getRootElement(schema), ctx, schema);
        }

        public static XmlWriter getXmlWriter(string root, Context ctx, XMLSchema schema)
        {
            return getXmlWriter(root, ctx, getXMLNamespace(schema));
        }

        public static XmlWriter getXmlWriter(string root, Context ctx)
        {
            return getXmlWriter(root, ctx, null);
        }

        /// <summary>
        /// Creates or overwrites {PackageDir}\{root}.xml and opens its root element. Callers finish
        /// it with closeAndWriteOutXMLWriter.
        /// </summary>
        public static XmlWriter getXmlWriter(string root, Context ctx, string xmlns)
        {
            var writer = XmlWriter.Create(string.Format(@"{0}\{1}.xml", ctx.PackageDir.FullName, root), writerSettings);
            writer.WriteStartDocument();
            writer.WriteStartElement(root, xmlns);
            return writer;
        }

        /** helpers for reader functions */

        public delegate void ImportXML(string outerXML, ref string instanceNumber, bool verify, string vaultGuid);


        private static void genericImport(string name, ImportXML importXML, System.Xml.XmlReader reader, Context ctx, bool verify)
        {
            genericImport(importXML, reader, ctx, false, false);
        }

        /// <summary>
        /// ReadOuterXml returns the whole current element and advances the reader past it. Any
        /// exception is reported and then swallowed, so one bad element does not stop a chunked
        /// import. The delegate may set instanceNumber to a comma-separated log, which is printed
        /// unless supressLog is true.
        /// </summary>
        public static void genericImport(ImportXML importXML, System.Xml.XmlReader reader, Context ctx, bool verify, bool supressLog)
        {
            var instanceNumber = string.Empty;
            var xml = "";
            try
            {
                xml = reader.ReadOuterXml();
                var vaultGuid = ctx.VaultGuid;
                CallImportXMLServiceAndLog(importXML, verify, xml, ref instanceNumber, vaultGuid);
            }
            catch (Exception ex)
            {
                VaultBCP.Vault.ImportUtil.ReportError("Cannot add xml to vault ('" + xml + "'): ", ex);
                return;
            }
            if ((instanceNumber != null && instanceNumber != "") && !supressLog) {
                outputSprocLog(ctx, instanceNumber);
            }

        }
        public static void CallImportXMLServiceAndLog(ImportXML importXML, bool verify, string xml, ref string Log, string ctxguid)
        {
            importXML(xml, ref Log, verify, ctxguid);
        }

        /// <summary>
        /// Splits on commas and prints each non-empty piece. For example, "a,,b" prints "a" and
        /// then "b".
        /// </summary>
        private static void outputSprocLog(Context ctx, string Log)
        {
            foreach (string line in Log.Split(new char[] { ',' }))
            {
                if (line != "")
                {
                    ctx.addToOutputBuffer(line);
                }
            }
        }

        private static void importChunkedXML(string name, ImportXML importXML, System.Xml.XmlReader reader, Context ctx, bool verify)
        {
            importChunkedXML(name, importXML, reader, ctx, verify, false);
        }


        /// <summary>
        /// Expects the reader on {name}wrapper: it consumes that start tag, each {name} child, then
        /// the end tag. The "Update Log" header is printed once, just before the first child, and
        /// only if there is one.
        /// </summary>
        public static void importChunkedXML(string name, ImportXML importXML, System.Xml.XmlReader reader, Context ctx, bool verify, bool suppressLog)
        {
            var qualifiedName = string.Format(wrapperFormatString, name);
            reader.ReadStartElement(qualifiedName);
            // End of input right after the wrapper's start tag returns without reading an end tag.
            if (reader.NodeType == XmlNodeType.None)
            {
                return;
            }
            var firstloop = true;
            while (reader.IsStartElement(name))
            {
                if (firstloop && !suppressLog)
                    ctx.addToOutputBuffer(name + " Update Log");
                genericImport(importXML, reader, ctx, verify, suppressLog);
                firstloop = false;
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Closes the root element opened by getXmlWriter and then the document. It neither flushes
        /// nor disposes the writer.
        /// </summary>
        public static void closeAndWriteOutXMLWriter(XmlWriter writer)
        {
            writer.WriteEndElement(); // </root>
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Writes pre-serialized XML fragments into {root}wrapper.xml under the schema's namespace.
        /// </summary>
        public static void writeOutSubWriter(string[] toWriteOut, XMLSchema schema, Context ctx)
        {
            string qualifiedName = string.Format(wrapperFormatString, getRootElement(schema));

            using (var subWriter = getXmlWriter(qualifiedName, ctx, schema))
            {
                XMLUtil.writeRawXML(toWriteOut, subWriter);
                closeAndWriteOutXMLWriter(subWriter);
            }
        }



        public static void fixBomBlobIds(Context ctx)
        {
            fixBomBlobIds(ctx, defaultChunkSize);
        }

        /// <summary>
        /// Calls the server until it returns "-1", echoing every other reply except "1" as a
        /// comma-separated log. For example, replies "x", "1", "-1" print x once and stop after the
        /// third call.
        /// </summary>
        public static void fixBomBlobIds(Context ctx, int chunkSize)
        {
            string instanceCount = ctx.FileService.import_fixBOMBlobIds(ctx.VaultGuid, chunkSize);
            while (instanceCount != "-1")
            {
                if (instanceCount != "1")
                    outputSprocLog(ctx, instanceCount);
                instanceCount = ctx.FileService.import_fixBOMBlobIds(ctx.VaultGuid, chunkSize);
            }
        }

        public static void importSubReader(Context ctx, bool verify, XMLSchema schema, ImportXML xmlImporter, bool suppressLog)
        {
            // Validation is used only when verify is set and the schema's namespace is in
            // dataSchemas, so a schema without an entry there, such as BCRD, is read unvalidated.
            importSubReader(ctx, verify && dataSchemas.Contains(getXMLNamespace(schema)), getRootElement(schema), xmlImporter, suppressLog, getXMLNamespace(schema));
        }

        /// <summary>
        /// A missing file is logged only when logging is not suppressed.
        /// </summary>
        public static void importSubReader(Context ctx, bool verify, string root, ImportXML xmlImporter, bool suppressLog, string ns)
        {
            var wrapperElement = string.Format(wrapperFormatString, root);
            using (var reader = getXmlReader(wrapperElement, ctx, verify ? AddValidationCallback(ctx) : null, ns))
            {
                if (reader != null)
                    importChunkedXML(root, xmlImporter, reader, ctx, verify, suppressLog);
                else if (!suppressLog)
                    ctx.addToOutputBuffer(wrapperElement + " File not found");
            }
        }
    }
}
