using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Schema;

using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Services;
using Connectivity.Core.Util;
using Connectivity.Document.Services;
using Connectivity.Product.Services;

using DocFile = Connectivity.Document.Objects.File;

namespace VaultBCP.Serialization
{
    public delegate void ContextEvent(Context ctx);
    public delegate void ContextNameEvent(Context ctx, string name);
    public delegate void ContextFileEvent(Context ctx, File.FileAttr file);

    /// <summary>
    /// The state of one export, import or validation run: the package folder and options, the
    /// server services it works through, name lookups of the vault's users, groups and behaviors,
    /// the package ids met so far, progress counters and the output (console and log file).
    /// </summary>
    public class Context
    {
        #region Edition

        /// <summary>
        /// True when the server offers the item (product) facility: items, BOMs and custom objects
        /// then travel with the package.
        /// </summary>
        public static bool IsProductStream
        {
            get { return FacilityConfiguration.Instance().Facilities.Cast<Facility>().Any(f => f.Name == "Product" && f.Supported); }
        }

        /// <summary>
        /// True when the server is the base edition: it supports no product beyond the base one.
        /// </summary>
        public static bool IsBaseVault
        {
            get { return FacilityConfiguration.Instance().Products.Cast<Product>().Count(p => p.Supported) <= 1; }
        }

        #endregion

        #region Options

        public readonly DirectoryInfo PackageDir;
        public readonly Inclusions Inclusions = Inclusions.All;
        public readonly bool IgnoreMissingDesignFiles;
        /// <summary>The vault path exported (/P:), null for the whole vault.</summary>
        public readonly string FolderRoot;
        public readonly bool Sanitize;
        public readonly int VerboseLevel;
        /// <summary>The source vault's id: this vault's on export, the package's on import.</summary>
        public string VaultGuid;

        readonly bool validateOnly;
        int failedAsserts;

        /// <summary>
        /// True while nothing may be written to the vault: during a validation run, or inside a
        /// ProcessingAssert scope whose condition failed.
        /// </summary>
        public bool ValidateOnly
        {
            get { return validateOnly || failedAsserts > 0; }
        }

        /// <summary>
        /// Opens a scope in which the vault is written only when the condition holds; when it fails,
        /// the package is still read through, but as a validation.
        /// </summary>
        public ValidationScope ProcessingAssert(bool condition)
        {
            if (condition)
                return new ValidationScope(() => { });
            failedAsserts++;
            return new ValidationScope(() => failedAsserts--);
        }

        #endregion

        #region Services

        public readonly AdminService AdminService = new AdminService();
        public readonly BehaviorService BehaviorService = new BehaviorService();
        public readonly CategoryService CategoryService = new CategoryService();
        public readonly CustomEntityService CustomEntityService = new CustomEntityService();
        public readonly FileService FileService = new FileService();
        public readonly FolderService FolderService = new FolderService();
        public readonly ItemPropertyService ItemPropertyService = new ItemPropertyService();
        public readonly ItemService ItemService = new ItemService();
        public readonly LifeCycleService LifecycleService = new LifeCycleService();
        public readonly LinkService LinkService = new LinkService();
        public readonly Connectivity.Core.Services.PropertyService PropertyService = new Connectivity.Core.Services.PropertyService();
        public readonly RevisionService RevisionService = new RevisionService();
        public readonly SecurityService SecurityService = new SecurityService();

        #endregion

        #region Lookups

        public LookupTable<User> Users;
        public LookupTable<Group> Groups;
        public LookupTable<Role> Roles;
        public LookupTable<PropertyDefinition> PropertyDefs;
        public LookupTable<RevisionSequence> RevisionSeqs;
        public LookupTable<RevisionDefinition> RevisionDefs;
        public LookupTable<LifeCycleDefinition> LifecycleDefs;
        public LookupTable<CustomEntityDef> CustomEntityDefs;
        public LookupTable<Connectivity.Document.Objects.FileClassification?> Classifications;
        public ICollection<KnowledgeVault> Vaults = new KnowledgeVault[0];
        public ICollection<ContentSource> ContentSources = new ContentSource[0];
        /// <summary>The ids of the user-defined properties, whose values travel with the package.</summary>
        public long[] UDPIds = new long[0];

        /// <summary>Stands for "no category": a category id of 0.</summary>
        public readonly Category NullCategory = new Category(0, "", "", "", -1, "", 0, DateTime.MinValue);
        /// <summary>Stands for "no revision scheme": a revision definition id of 0.</summary>
        public readonly RevisionDefinition NullRevision = new RevisionDefinition('.', "", "", "", "", 0, false, 0, 0, 0);

        public readonly PackageReferenceManager PackageReferences = new PackageReferenceManager();

        readonly bool caseInsensitive;
        readonly Dictionary<string, LookupTable<Category>> categories = new Dictionary<string, LookupTable<Category>>();

        /// <summary>The categories of one entity class (base id), by display name.</summary>
        public LookupTable<Category> GetCategories(string ecBaseId)
        {
            if (!categories.ContainsKey(ecBaseId))
                refreshCategory(ecBaseId);
            return categories[ecBaseId];
        }

        /// <summary>Reads the categories of one entity class again from the server.</summary>
        public void refreshCategory(string ecBaseId)
        {
            categories[ecBaseId] = Table(CategoryService.GetCategories(ecBaseId, false).Cast<Category>(), c => c.LookupKey());
        }

        /// <summary>The id of the user or group of this name; users first.</summary>
        public long? LookupUsergroup(string name)
        {
            User user = Users.Lookup(name);
            if (user != null)
                return user.Id;
            Group group = Groups.Lookup(name);
            return group == null ? (long?)null : group.Id;
        }

        /// <summary>The name of the user or group with this id; users first.</summary>
        public string ReverseLookupUsergroup(long id)
        {
            return Users.Values.Where(u => u.Id == id).Select(u => u.Name).FirstOrDefault()
                ?? Groups.Values.Where(g => g.Id == id).Select(g => g.Name).FirstOrDefault();
        }

        LookupTable<T> Table<T>(IEnumerable<T> items, Func<T, string> key)
        {
            return new LookupTable<T>(items.Select(i => new KeyValuePair<string, T>(key(i), i)), caseInsensitive);
        }

        void LoadLookups()
        {
            Users = Table(AdminService.GetAllUsers().Cast<User>(), u => u.LookupKey());
            Groups = Table((AdminService.GetAllGroups() ?? new ArrayList()).Cast<Group>(), g => g.LookupKey());
            Roles = Table(AdminService.GetAllRoles().Cast<Role>(), r => r.LookupKey());
            Vaults = new KnowledgeVaultService().GetAllKnowledgeVaults(null, VaultFilter.Active).Cast<KnowledgeVault>().ToList();
            ContentSources = AdminService.GetServerConfiguration().EntityClassContentSources.ToList();

            List<PropertyDefinition> propDefs = PropertyService.GetAllPropertyDefinitions(null).Cast<PropertyDefinition>().ToList();
            PropertyDefs = Table(propDefs, p => p.LookupKey());
            UDPIds = propDefs.Where(p => !p.IsSystem).Select(p => p.Id).ToArray();

            RevisionConfiguration revisions = RevisionService.GetAllRevisionDefinitionInfo();
            RevisionSeqs = Table(revisions.Sequences.Cast<RevisionSequence>(), s => s.LookupKey());
            RevisionDefs = Table(revisions.Definitions.Cast<RevisionDefinition>(), d => d.LookupKey());
            LifecycleDefs = Table(LifecycleService.GetAllLifeCycleDefinitions().Cast<LifeCycleDefinition>(), l => l.LookupKey());
            CustomEntityDefs = Table(IsProductStream ? CustomEntityService.GetAllCustomEntityDefinitions().Cast<CustomEntityDef>() : new CustomEntityDef[0], d => d.LookupKey());
            Classifications = Table(Enum.GetValues(typeof(Connectivity.Document.Objects.FileClassification)).Cast<Connectivity.Document.Objects.FileClassification?>().Distinct(), c => c.ToString());
        }

        #endregion

        #region Construction

        public Context()
        {
        }

        /// <param name="import">true when the package is read (import, validate), false when it is
        /// written (export). Names read from a package match the vault's whatever their case.</param>
        public Context(string packageDir, Inclusions inclusions, bool import, bool ignoreMissingDesignFiles, string folderRoot, string vaultGuid, string logFile, int verboseLevel, bool sanitize)
        {
            PackageDir = new DirectoryInfo(packageDir);
            Inclusions = inclusions;
            caseInsensitive = import;
            IgnoreMissingDesignFiles = ignoreMissingDesignFiles;
            FolderRoot = folderRoot;
            VaultGuid = vaultGuid;
            VerboseLevel = verboseLevel;
            Sanitize = sanitize;
            if (!string.IsNullOrEmpty(logFile))
                LogSW = new StreamWriter(System.IO.File.Open(logFile, FileMode.Create, FileAccess.Write, FileShare.Read));
            LoadLookups();
        }

        #endregion

        #region Output

        /// <summary>The log file (/L), null when none is kept.</summary>
        public StreamWriter LogSW;
        /// <summary>The indentation, in tabs, of the lines added next.</summary>
        public int TabLevel;

        const int bufferLines = 100;
        readonly List<string> outputBuffer = new List<string>();
        bool closed;
        readonly Dictionary<string, KeyValuePair<string, string>> errors = new Dictionary<string, KeyValuePair<string, string>>();

        public void addToOutputBuffer(string message)
        {
            lock (outputBuffer)
            {
                outputBuffer.Add(new string('\t', TabLevel) + message);
                if (closed || outputBuffer.Count >= bufferLines)
                    flushOutputBuffer();
            }
        }

        public void addVerboseMessageLevel1ToOutputBuffer(string message)
        {
            if (VerboseLevel >= 1)
                addToOutputBuffer(message);
        }

        public void addVerboseMessageLevel2ToOutputBuffer(string message)
        {
            if (VerboseLevel >= 2)
                addToOutputBuffer(message);
        }

        /// <summary>Adds an error of a file of the package and keeps it under the file's package id,
        /// so that what refers to that id later can say why it is missing.</summary>
        public void addErrorToOutputBuffer(string message, File.FileAttr file)
        {
            addToOutputBuffer(message);
            if (!string.IsNullOrEmpty(file.PackageId) && !errors.ContainsKey(file.PackageId))
                errors[file.PackageId] = new KeyValuePair<string, string>(file.FullPath, message);
        }

        /// <summary>The path of the package file whose iteration has this package id and failed, or null.</summary>
        public string getErrorPath(string packageId)
        {
            return packageId != null && errors.ContainsKey(packageId) ? errors[packageId].Key : null;
        }

        public string getErrorText(string packageId)
        {
            return packageId != null && errors.ContainsKey(packageId) ? errors[packageId].Value : null;
        }

        public void flushOutputBuffer()
        {
            lock (outputBuffer)
            {
                foreach (string line in outputBuffer)
                {
                    Console.Out.WriteLine(line);
                    if (LogSW != null)
                        LogSW.WriteLine(line);
                }
                outputBuffer.Clear();
                Console.Out.Flush();
                if (LogSW != null)
                    LogSW.Flush();
            }
        }

        /// <summary>Writes out what is buffered and closes the log; later lines go straight to the console.</summary>
        public void closeOutputBuffer()
        {
            lock (outputBuffer)
            {
                flushOutputBuffer();
                if (LogSW != null)
                    LogSW.Dispose();
                LogSW = null;
                closed = true;
            }
        }

        /// <summary>Reports a schema error or warning of a package file being validated.</summary>
        public void ValidationCallBack(object sender, ValidationEventArgs e)
        {
            addToOutputBuffer(string.Format("{0}: {1} (line {2}, position {3})",
                e.Severity == XmlSeverityType.Error ? "ERROR" : "WARNING", e.Message, e.Exception.LineNumber, e.Exception.LinePosition));
        }

        /// <summary>Sends what the server core traces (its errors among them) to the output.</summary>
        public class Logger : System.Diagnostics.TraceListener
        {
            Context context;
            readonly StringBuilder line = new StringBuilder();

            public Logger Initialize(Context ctx)
            {
                context = ctx;
                return this;
            }

            public override void Write(string message)
            {
                line.Append(message);
            }

            public override void WriteLine(string message)
            {
                line.Append(message);
                context.addToOutputBuffer(line.ToString());
                line.Clear();
            }
        }

        #endregion

        #region Progress

        public event ContextNameEvent FolderProcessed;
        public event ContextFileEvent FileProcessed;
        public event ContextEvent BehaviorsProcessed;
        public event ContextEvent SecurityProcessed;
        public event ContextNameEvent CustomEntityDefProcessed;
        public event ContextNameEvent CustomEntityProcessed;
        public event ContextEvent CustomEntitiesProcessed;

        public long ProcessedFolderCount;
        public long ProcessedFileCount;
        public long ProcessedCustomEntityDefCount;
        public long ProcessedCustomEntityCount;
        public long? TotalFolderCount;
        public long? TotalFileCount;

        public long ProcessedCount
        {
            get { return ProcessedFolderCount + ProcessedFileCount; }
        }

        public long? TotalCount
        {
            get { return TotalFolderCount + TotalFileCount; }
        }

        public void SetStatistics(long totalFolders, long totalFiles)
        {
            TotalFolderCount = totalFolders;
            TotalFileCount = totalFiles;
        }

        public void OnProcessFolder(string folderName)
        {
            ProcessedFolderCount++;
            if (FolderProcessed != null)
                FolderProcessed(this, folderName);
        }

        public void OnProcessFile(File.FileAttr file)
        {
            ProcessedFileCount++;
            if (FileProcessed != null)
                FileProcessed(this, file);
        }

        /// <summary>A file of the vault is exported (or skipped).</summary>
        public void OnProcessFile(DocFile file)
        {
            string folder = FolderService.GetFolderById(file.FolderId).FullName;
            OnProcessFile(new File.FileAttr(file.FileName, file.FileClassification, null, file.Hidden, folder));
        }

        public void OnProcessBehaviors()
        {
            if (BehaviorsProcessed != null)
                BehaviorsProcessed(this);
        }

        public void OnProcessSecurity()
        {
            if (SecurityProcessed != null)
                SecurityProcessed(this);
        }

        public void OnProcessCustomEntityDef(string name)
        {
            ProcessedCustomEntityDefCount++;
            if (CustomEntityDefProcessed != null)
                CustomEntityDefProcessed(this, name);
        }

        public void OnProcessCustomEntity(string name)
        {
            ProcessedCustomEntityCount++;
            if (CustomEntityProcessed != null)
                CustomEntityProcessed(this, name);
        }

        public void OnProcessCustomEntities()
        {
            if (CustomEntitiesProcessed != null)
                CustomEntitiesProcessed(this);
        }

        #endregion

        #region Imported file iterations

        readonly List<Tuple<string, long, bool>> fileIterations = new List<Tuple<string, long, bool>>();

        /// <summary>Notes which vault iteration a package iteration became, and whether it is new.</summary>
        public void recordNewFI(string packageId, long iterationId, bool isNew)
        {
            fileIterations.Add(Tuple.Create(packageId, iterationId, isNew));
        }

        /// <summary>
        /// The file iterations of this import, for the server's post-import step:
        /// &lt;FileIterations&gt;&lt;FI PackageId=".." Id=".." New="true|false"/&gt;...
        /// </summary>
        public string outputFIXML()
        {
            return new XElement("FileIterations",
                from fi in fileIterations
                select new XElement("FI", new XAttribute("PackageId", fi.Item1), new XAttribute("Id", fi.Item2), new XAttribute("New", fi.Item3)))
                .ToString(SaveOptions.DisableFormatting);
        }

        #endregion
    }
}
