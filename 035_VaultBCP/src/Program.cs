/*
 * Runs a command-line tool that exports a vault to a package directory, imports a package into a
 * vault, or validates a package. Main reads five positional arguments and optional switches,
 * checks the log path, sets server paths through LoadAppSettings, prepares the package directory,
 * and then hands everything to a Processor. Processor.begin signs in, builds a
 * Serialization.Context, installs SQL helper scripts, runs the chosen operation, and in its
 * finally block removes the scripts and closes output. During serialization the Context raises
 * progress events, and Processor's handlers turn them into lines in the Context's output buffer.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Configuration;
using Microsoft.Win32;
using Connectivity.BCP.Platform;
using Connectivity.Core.Services;
using Connectivity.Core.Security;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Objects;
using Connectivity.Core.Database;
using Connectivity.Core.FileStore.Microsoft;
using Connectivity.Core.Common;
using Connectivity.Core.Util;
using Connectivity.Core.Versioning;
using Connectivity.Server.Common;
using Connectivity.Server.Common.Admin;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Common.Windows;
using Connectivity;
using Connectivity.Core.Security.Objects;
using Connectivity.Core.Security.Utilities;
using Connectivity.Core.Scripting;
using Connectivity.Server.Common.Communications;
using Connectivity.Core.Vaulting.Objects;
using Connectivity.Common;
using Connectivity.Request.Common;
using Connectivity.Request.Common.Interfaces;
using System.Linq;
using System.Reflection;
using VaultBCP.Vault;

[assembly: AssemblyTitleAttribute("VaultBCP")]
[assembly: AssemblyDescriptionAttribute("")]
[assembly: AssemblyVersionAttribute("18.101.3.0")]
[assembly: AssemblyFileVersionAttribute("18.101.3.0")]

namespace VaultBCP
{
  internal class Program
  {
    /// <summary>
    /// Maps the first argument to an Operation without regard to case, so "export" and "Export"
    /// both work. Any other word yields null, which Main reports as an invalid operation.
    /// </summary>
    static Operation? GetOperation(string op)
    {
      switch(op.ToUpper())
      {
        case "EXPORT":
          return Operation.Export;
        case "IMPORT":
          return Operation.Import;
        case "VALIDATE":
          return Operation.Validate;
        default:
          return null;
      }
    }

    static void Main(string[] args)
    {
      // Five positional arguments are required: operation, package directory, user name, password
      // and vault. Anything after them is an optional switch; /P:, /G, /D and /U are parsed below
      // but not listed in this text.
      if (args.Length < 5)
      {
        Console.WriteLine("USAGE: vaultbcp.exe <EXPORT|IMPORT|VALIDATE> <packageDirectory> <username> <password> <vault> [/Llogfile] [/ISBD] /V0 /S");
        Console.WriteLine("     /I options: [S]=security [B]=behaviors [D]=data . e.g /ISD means include security and data [no behaviors]");
        Console.WriteLine("     /V Verbose Level: 0, 1, or 2. 0 is the default.");
        Console.WriteLine("     /S Attempt to sanitize xml before importing. WARNING: Setting this option could lead to a degredation in performance.");
        return;
      }

      // i walks the positional arguments and ends at 5, where switch parsing starts.
      int i = default(int);
      Operation? op = GetOperation(args[i++]);
      string packageDir = args[i++];
      string username = args[i++];
      string password = args[i++];
      string vault = args[i++];
      string folderroot = null;
      bool ignoreMissingDesignFiles = false;
      bool doNotCleanUp = false;
      bool onlyUpdate = false;
      int verboseLevel = 0;
      bool sanitize = false;
      Serialization.Inclusions inclusions = Serialization.Inclusions.All;
      string logFile = null;

      if(!op.HasValue)
      {
        System.Console.WriteLine("Invalid operation");
        return;
      }

      // Switches are matched by prefix in this order, and unrecognized ones are ignored. When a
      // switch is repeated the later one wins; a second /I starts over from None.
      for (int idx = i; idx < args.Length; idx++)
      {
        if (args[idx].StartsWith("/L"))
        {
          // Everything after "/L" is the path, so "/Lrun.log" gives "run.log".
          logFile = args[idx].Remove(0, 2);

          string dir = null;
          try
          {
            // GetDirectoryName returns null for a root path and throws for illegal characters or
            // overlong paths. All three cases end the program before any work is done.
            dir = Path.GetDirectoryName(logFile);
            if (dir == null)
            {
              Console.WriteLine("Invalid log file '" + logFile + "'.");
              return;
            }
          }
          catch (ArgumentException)
          {
            Console.WriteLine("Could not find a part of the path '" + logFile + "'.");
            return;
          }
          catch (PathTooLongException)
          {
            Console.WriteLine("Log file path too long: '" + logFile + "'.");
            return;
          }

          // An empty directory means a bare file name, which is written relative to the working
          // directory, so it is accepted.
          if (dir == "")
          {
            continue;
          }

          // On export the package directory is created later, so a log placed directly in it is
          // accepted even though that directory may not exist yet.
          if (dir.Equals(packageDir, StringComparison.CurrentCultureIgnoreCase) && op == Operation.Export)
          {
            continue;
          }

          // Any other directory must already exist; the log file itself is not checked or created
          // here.
          if (Directory.Exists(dir))
          {
            continue;
          }

          Console.WriteLine("Could not find a part of the path '" + logFile + "'.");
          return;

        }
        else if (args[idx].StartsWith("/I"))
        {
          // Giving /I replaces the default of All with only the listed parts: "/ISD" yields
          // Security | Data without Behaviors, and a bare "/I" yields None. 'C' is accepted but
          // sets nothing, and other letters are ignored.
          inclusions = Serialization.Inclusions.None;
          string includeArg = args[idx].Remove(0, 2);
          foreach (char cVal in includeArg)
          {
            switch (Char.ToUpper(cVal))
            {
              case 'S':
                inclusions |= Serialization.Inclusions.Security;
                break;
              case 'B':
                inclusions |= Serialization.Inclusions.Behaviors;
                break;
              case 'D':
                inclusions |= Serialization.Inclusions.Data;
                break;
              case 'C':
                break;
            }
          }
        }
        else if (args[idx].StartsWith("/P:"))
        {
          string temp = args[idx];
          // Everything after "/P:" becomes the folder root passed on to the Context.
          folderroot = temp.Substring(3, temp.Length - 3);
        }
        else if (args[idx].StartsWith("/G"))
        {
          ignoreMissingDesignFiles = true;
        }
        else if (args[idx].StartsWith("/D"))
        {
          doNotCleanUp = true;
        }
        else if (args[idx].StartsWith("/U"))
        {
          onlyUpdate = true;
        }
        else if (args[idx].StartsWith("/V"))
        {
          string temp = args[idx];
          // The level is the text after "/V". A bare "/V" or a non-number makes int.Parse throw,
          // and nothing in Main catches that.
          verboseLevel = int.Parse(temp.Substring(2, temp.Length - 2));
        }
        else if (args[idx].StartsWith("/S"))
        {
          sanitize = true;
        }
      }

      // Server paths must be configured before the server runtime and services below are used. On
      // failure the reason has already been printed.
      if(!LoadAppSettings())
        return;

      Console.Out.WriteLine(String.Format("{0}", new string('*', 60)));
      Console.Out.WriteLine(String.Format("Processing package: {0}", packageDir));
      Console.Out.WriteLine(String.Format("{0}", new string('*', 60)));

      // Import and Validate read an existing package; only Export may start without the directory.
      if(op != Operation.Export && !Directory.Exists(packageDir))
      {
        Console.Out.WriteLine(String.Format("Package file does not exist"));
        return;
      }

      if (op == Operation.Export)
      {
        // Export never writes into an existing directory; it finds a free name by appending _0, _1
        // and so on. With "pkg" and "pkg_0" present, the loop tries pkg_0, then pkg_1, and uses
        // pkg_1.
        if (Directory.Exists(packageDir))
        {
          int dirIndex = 0;
          string newPackageDir = packageDir;
          while (Directory.Exists(newPackageDir))
          {
            newPackageDir = String.Format("{0}_{1}", packageDir, dirIndex);
            Console.Out.WriteLine("Package directory already exists! renaming to " + newPackageDir);
            dirIndex++;
          }

          // If the log is in the package directory, put it in the renamed directory.
          if (logFile != null && Path.GetDirectoryName(logFile).Equals(packageDir, StringComparison.CurrentCultureIgnoreCase))
          {
            // Keeps the log's file name but moves it into the renamed directory, matching the /L
            // check that let it point into the package directory.
            logFile = Path.Combine(newPackageDir, Path.GetFileName(logFile));
          }

          packageDir = newPackageDir;
        }
        // CreateDirectory also creates any missing parent directories.
        Directory.CreateDirectory(packageDir);
      }

      Connectivity.Common.RequestRuntimeManager.Initialize(args, null, null);

      VaultBCP.Operation op2 = op.Value;

      // verboseLevel and sanitize are passed through to the Context that begin builds in
      // Initialize.
      Processor p = new Processor(op2, packageDir, username, password, vault, inclusions, ignoreMissingDesignFiles, folderroot, logFile, doNotCleanUp, onlyUpdate, verboseLevel, sanitize);
      // begin catches its own exceptions and, unless Headerless is set, waits for a key press
      // before returning.
      p.begin();
      p.Context.addToOutputBuffer("The file has completed processing.");

      // The exit code is 0 whether or not begin reported a fatal error, because begin handles
      // exceptions itself.
      Environment.Exit(0);
    }

    /// <summary>
    /// Locates the installed server and points this process's configuration at its components. The
    /// AdmsRegistry setting names a key under HKEY_LOCAL_MACHINE. When that key exists, its
    /// InstallLocation and ProductVersion values are used; otherwise the configured webservicePath
    /// must already exist. Returns false, after printing why, when neither source works.
    /// </summary>
    private static bool LoadAppSettings()
    {
      var _admsRegistry = ConfigurationManager.AppSettings["AdmsRegistry"];
      var _admsVersion = ConfigurationManager.AppSettings["AdmsVersion"];

      using (var admsSubKey = Registry.LocalMachine.OpenSubKey(_admsRegistry))
      {
        if (admsSubKey == null)
        {
          // Without a registry entry, the configured webservicePath is resolved, must name an
          // existing directory, and is written back in resolved form.
          string ConfigurationPath = PermissionsUtil.GetResolvedPath(ConfigurationManager.AppSettings["webservicePath"]);
          if (!Directory.Exists(ConfigurationPath))
          {
            System.Console.Out.WriteLine("ADMS Server is not registered: " + _admsRegistry);
            return false;
          }
          else
          {
            SetAppSetting("webservicePath", ConfigurationPath);
          }
        }
        else
        {
          var installLocation = admsSubKey.GetValue("InstallLocation") as string;
          var productVersion = admsSubKey.GetValue("ProductVersion") as string;
          // Both values are read as strings. A missing value, or one stored with another type,
          // gives null and stops the run.
          if (installLocation == null || productVersion == null)
          {
            System.Console.Out.WriteLine("ADMS Server registration is missing InstallLocation or ProductVersion: " + _admsRegistry);
            return false;
          }

          // The installed version must equal one entry of the AdmsVersion list exactly.
          if (!CheckAdmsVersionAgainstProductVersion(_admsVersion, productVersion))
          {
            System.Console.Out.WriteLine("Unsupported ADMS product version: " + productVersion);
            return false;
          }

          // All component paths derive from the install location: the web services folder, plus
          // Server\Components for both the plain and the _64 keys.
          SetAppSetting("webservicePath", (Path.Combine(installLocation, @"Server\Web\Services")));
          SetAppSetting("ContentSourcePropertyProvidersLocation_64", Path.Combine(installLocation, @"Server\Components"));
          SetAppSetting("FilterConfigDir_64", Path.Combine(installLocation, @"Server\Components"));
          SetAppSetting("ContentSourcePropertyProvidersLocation", Path.Combine(installLocation, @"Server\Components"));
          SetAppSetting("FilterConfigDir", Path.Combine(installLocation, @"Server\Components"));
        }

        // This is set on both branches, and the service extensions file is expected next to this
        // executable.
        SetAppSetting("serviceExtensionsPath", (Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "vaultbcp.serviceextensions.xml")));
        return true;
      }
    }
    /// <summary>
    /// Hands a setting to the server components loaded in this process. .NET Framework lets a program
    /// set its appSettings in memory; Mono hands out a read-only copy on each read, so there the
    /// components keep the configured value.
    /// </summary>
    static void SetAppSetting(string key, string value)
    {
      try
      {
        ConfigurationManager.AppSettings[key] = value;
      }
      catch (NotSupportedException)
      {
      }
    }

    /// <summary>
    /// Splits the semicolon-separated supported list and compares each entry ordinally with the
    /// product version, without trimming. For "1.0;2.0", "2.0" matches, while "2" does not, and
    /// neither does a list entry written as " 2.0".
    /// </summary>
    public static bool CheckAdmsVersionAgainstProductVersion(string AdmsVersion, string productVersion)
    {
      return AdmsVersion.Split(';').Any(vers => vers == productVersion);
    }
  }

  // Note: This is not threadsafe.
  public class Processor : IDisposable
  {
    /// <summary>
    /// These defaults survive only through the parameterless constructor; the full constructor
    /// assigns every readonly field.
    /// </summary>
    private readonly Operation Operation = Operation.Validate;
    private readonly Serialization.Inclusions Inclusions = Serialization.Inclusions.All;
    private readonly string PackageDir = "";
    private readonly string VaultUser = "";
    private readonly string VaultPassword = "";
    private readonly string Vault = "";
    /// <summary>
    /// Initialize replaces this with a Context built from the constructor's values. Before that,
    /// including when SignIn throws in begin, the catch and finally blocks write through this
    /// default instance.
    /// </summary>
    public Serialization.Context Context = new Serialization.Context();

    private readonly string FolderRoot = "";
    private readonly string LogFile = "";
    private readonly bool IgnoreMissingDesignFiles = false;
    private readonly bool DoNotCleanUp = false;
    private readonly bool OnlyUpdate = false;

    /// <summary>
    /// Set by AddTraceListener and removed from the global trace listeners in Dispose.
    /// </summary>
    private Serialization.Context.Logger logger;


    /// <summary>
    /// Leaves every field at the defaults above: Validate, all inclusions and empty strings.
    /// </summary>
    public Processor()
    {
    }

    /// <summary>
    /// Wraps the current Context in a logger and registers it with System.Diagnostics.Trace, so any
    /// Trace output in the process reaches that Context. It must run after Initialize; otherwise
    /// the logger would wrap the default Context that Initialize discards.
    /// </summary>
    public void AddTraceListener()
    {
      logger = new Serialization.Context.Logger().Initialize(Context);

      System.Diagnostics.Trace.Listeners.Add(logger);
    }

    /// <summary>
    /// Called from Initialize once the new Context exists, because handlers attached to the old
    /// Context would not fire.
    /// </summary>
    public void setUpOutput()
    {
      setupBaseOutputHandlers();
      AddTraceListener();
    }

    public Processor(Operation op, string packageDir, string vaultUser, string vaultPassword, string vault, Serialization.Inclusions inclusions, bool ignoreMissingDesignFiles, string folderRoot, string logFile, bool doNotCleanUp, bool onlyUpdate, int verboseLevel, bool sanitize)
    {
      Operation = op;
      PackageDir = packageDir;
      VaultUser = vaultUser;
      VaultPassword = vaultPassword;
      Vault = vault;
      Inclusions = inclusions;
      IgnoreMissingDesignFiles = ignoreMissingDesignFiles;
      FolderRoot = folderRoot;
      LogFile = logFile;
      DoNotCleanUp = doNotCleanUp;
      OnlyUpdate = onlyUpdate;
      VerboseLevel = verboseLevel;
      Sanitize = sanitize;
    }

    /// <summary>
    /// This should be after the properties are set.
    /// </summary>
    internal void begin()
    {
      try
      {
        // SignIn comes first because it assigns the signed-in principal whose vault GUID
        // Initialize reads. It also throws for users or server editions that may not run this
        // tool.
        SignIn(VaultUser, VaultPassword, Vault);

        Initialize();
        Context.addToOutputBuffer("Preparing database...");
        Context.flushOutputBuffer();

        // Helper SQL scripts are installed before any operation runs. The product-stream scripts
        // and the custom-object handlers are added only when the server reports that stream.
        InsertImportSprocs();
        if (Serialization.Context.IsProductStream)
        {
          InsertProductSprocs();
          InsertCESetupSprocs();  // Custom Entity Setup

          setupCEOutputHandlers();
        }

        // With /U the scripts are installed and the operation is skipped. The finally block then
        // also skips cleanup, so the installed scripts stay in the database.
        if (!OnlyUpdate)
        {
          switch (Operation)
          {
            case Operation.Export:
              Export();
              break;
            case Operation.Import:
              Import();
              break;
            case Operation.Validate:
              Validate();
              break;
          }
        }
        // Reached only when no exception occurred.
        Signout();
      }
      catch (Exception x)
      {
        if (Context == null)
        {
          if (LogFile != null && LogFile != "")
          {
            try
            {
              Context.LogSW = new StreamWriter(System.IO.File.OpenWrite(LogFile));
            }
            catch (Exception ioe2)
            {
              Console.WriteLine(ioe2);
            }
          }
        }

        // Messages containing "Invalid Namespace" are shown as they are; every other exception
        // goes to ImportUtil.ReportError.
        if (x.Message.Contains("Invalid Namespace"))
        {
          Context.addToOutputBuffer(x.Message);
        }
        else
        {
          ImportUtil.ReportError(string.Empty, x);
        }
        Context.addToOutputBuffer("Fatal Error: exiting...");
      }
      finally
      {
        // Clean up the database even if there is an error.
        if (!DoNotCleanUp && !OnlyUpdate)
        {
          // Product and custom-object scripts are removed first, then the base import scripts that
          // were installed first.
          Context.addToOutputBuffer("Cleaning up Database...");
          Context.flushOutputBuffer();
          if (Context != null && Serialization.Context.IsProductStream)
          {
            cleanupProductSprocs();
            cleanupCESprocs();
          }
          if (Context != null)
          {
            cleanupImportSprocs();
          }
        }
        // Closed whether or not cleanup ran.
        Context.closeOutputBuffer();

        // Headerless is false unless a caller sets it, so a run started from Main waits here for a
        // key press before exiting.
        if (!Headerless)
        {
          Console.Out.WriteLine("All finished. Press any key to continue...");
          Console.ReadKey();
        }
      }
    }

    public Processor Initialize()
    {
      // The third argument is false only for Export, marking Import and Validate as reading from
      // the package. Reading the vault GUID requires a signed-in principal, which is why begin
      // calls SignIn first.
      Context = new Serialization.Context(PackageDir, Inclusions, !(Operation == Operation.Export), IgnoreMissingDesignFiles, FolderRoot, Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault.VaultGuid.ToString(), LogFile, VerboseLevel, Sanitize);
      setUpOutput();

      return this;
    }

    /// <summary>
    /// Attached only for product-stream servers, after the custom-object scripts are installed.
    /// </summary>
    public void setupCEOutputHandlers()
    {
      Context.CustomEntityDefProcessed += OnProcessCustomEntityDef;
      Context.CustomEntityProcessed += OnProcessCustomEntity;
      Context.CustomEntitiesProcessed += OnProcessCustomEntities;
    }

    public void setupBaseOutputHandlers()
    {
      Context.FolderProcessed += OnProcessFolder;
      Context.FileProcessed += OnProcessFile;
      Context.BehaviorsProcessed += OnProcessBehaviors;
      Context.SecurityProcessed += OnProcessSecurity;
    }

    #region Database Scripting

    /// <summary>
    /// Runs one SQL script embedded in the named assembly against the vault database as the admin
    /// user, with the long command timeout. SetComplete is reached only if the script returns, so a
    /// failing script leaves the transaction uncompleted when it is disposed.
    /// </summary>
    public static void UpdateScript(string scriptAssemblyName, string scriptFileName)
    {
      using (Transaction transaction = new Transaction(TransactionReqs.Required, DatabaseReqs.KnowledgeVault, DatabaseUser.Admin))
      {
        SQLScript.ExecuteScript(Assembly.Load(scriptAssemblyName), scriptFileName, DatabaseConfiguration.Instance().Timeouts.LongCommand);
        transaction.SetComplete();
      }
    }

    /// <summary>
    /// Each Insert method below has a cleanup counterpart here. The names are manifest resource
    /// names inside this assembly.
    /// </summary>
    public static void cleanupImportSprocs()
    {
      UpdateScript(Assembly.GetExecutingAssembly().GetName().Name, "VaultBCP.sql.ImportSprocs-cleanup.sql");
    }

    public static void cleanupCESprocs()
    {
      UpdateScript(Assembly.GetExecutingAssembly().GetName().Name, "VaultBCP.sql.CE-Cleanup.sql");
    }

    public static void cleanupProductSprocs()
    {
      UpdateScript(Assembly.GetExecutingAssembly().GetName().Name, "VaultBCP.sql.ProductSprocs-BCP-cleanup.sql");
    }

    public static void InsertCESetupSprocs()
    {
      UpdateScript(Assembly.GetExecutingAssembly().GetName().Name, "VaultBCP.sql.CE-Setup.sql");
    }

    public static void InsertProductSprocs()
    {
      UpdateScript(Assembly.GetExecutingAssembly().GetName().Name, "VaultBCP.sql.ProductSprocs-BCP.sql");
    }

    public static void InsertImportSprocs()
    {
      UpdateScript(Assembly.GetExecutingAssembly().GetName().Name, "VaultBCP.sql.ImportSprocs.sql");
    }

    #endregion

    #region Operations

    public void Export()
    {
      //Create a file for each folder
      using (XmlWriter writer = Serialization.VaultRoot.getXmlWriter(Serialization.VaultRoot.XMLSchema.VAULT, Context))
      {
        // The root element carries the source vault's GUID as sourceId before its content is
        // written.
        writer.WriteAttributeString("sourceId", Context.VaultGuid);
        Serialization.VaultRoot.Export(writer, Context);
      }
    }

    public void Import()
    {
      // Grants the current user read access to the package directory only for the lifetime of the
      // reader.
      using (var tmpFilePermission = TransientPathPermission.AllowCurrentUser(Context.PackageDir.FullName, System.Security.AccessControl.FileSystemRights.ReadAndExecute | System.Security.AccessControl.FileSystemRights.Synchronize))
        using (XmlReader reader = Serialization.VaultRoot.getXmlReader("Vault", Context))
        {
          Serialization.VaultRoot.Import(reader, Context);
        }
    }

    public void Validate()
    {
      // Uses the same permission and reader as Import, but adds the callback from
      // AddValidationCallback. The import runs with its third argument set to true, inside a
      // ProcessingAssert(false) scope.
      using (var tmpFilePermission = TransientPathPermission.AllowCurrentUser(Context.PackageDir.FullName, System.Security.AccessControl.FileSystemRights.ReadAndExecute | System.Security.AccessControl.FileSystemRights.Synchronize))
        using (XmlReader reader = Serialization.VaultRoot.getXmlReader(Serialization.VaultRoot.XMLSchema.VAULT, Context, Serialization.VaultRoot.AddValidationCallback(Context)))
        {
          using (var scope = Context.ProcessingAssert(false))
            Serialization.VaultRoot.Import(reader, Context, true);
        }
    }

    #endregion

    /// <summary>
    /// VerboseLevel and Sanitize are set by the constructor and passed to the Context in
    /// Initialize. Headerless controls the final key-press prompt in begin.
    /// </summary>
    public bool Headerless = false;
    public int VerboseLevel = 0;
    public bool Sanitize = false;

    #region Security

    /// <summary>
    /// Assigns a default principal, signs in with the machine name and credentials, then makes the
    /// returned token the process principal through InitUsingToken. Exceptions from the sign-in, or
    /// from the checks in InitUsingToken, propagate to begin.
    /// </summary>
    public static Token SignIn(string userName, string password, string vaultName)
    {
      SecurityService security = new SecurityService();
      AdminService admins = new AdminService();
      SystemPrincipal.Assign();
      Token result = security.SignIn(Environment.MachineName, userName, password, vaultName);
      InitUsingToken(result);

      return result;
    }

    public static void InitUsingToken(Token token)
    {
      SystemPrincipal.Assign(token);
      SystemPrincipal.CurrentPrincipal.AllowWindowsAdmin(WindowsIdentity.GetCurrent());
      SecurityUtil.EnsureProcessesTemporaryDirectoryPermission();

      // Throws ApplicationException, which ends begin through its catch block, when the signed-in
      // identity lacks the required permission or the server is the base edition.
      if (!SystemIdentity.CurrentIdentity.HasPermission(46L))
        throw new ApplicationException("User is not a vault administrator");

      if (Serialization.Context.IsBaseVault)
        throw new ApplicationException("Server edition must be Vault Workgroup or higher");
    }

    public static void Signout()
    {
      // Signing out here only disposes the content source property provider manager, and only when
      // one was created; no call is made to the security service.
      if (Connectivity.Core.BusinessLogic.ContentSourceCache.ContentSourcePropertyProviderMgr != null)
        Connectivity.Core.BusinessLogic.ContentSourceCache.ContentSourcePropertyProviderMgr.Dispose();
    }

    #endregion

    #region Event handlers

    public void OnProcessFolder(Serialization.Context ctx, string folderName)
    {
      DisplayProgress(ctx, "Folder", ctx.ProcessedFolderCount, ctx.TotalFolderCount, folderName);
    }

    public void OnProcessFile(Serialization.Context ctx, Serialization.File.FileAttr file)
    {
      DisplayProgress(ctx, "File", ctx.ProcessedFileCount, ctx.TotalFileCount, file.FullPath);
    }

    public void OnProcessCustomEntityDef(Serialization.Context ctx, string customEntityDefName)
    {
      ctx.addToOutputBuffer(String.Format("Custom Object Definition {0} processed", customEntityDefName));
    }

    public void OnProcessCustomEntity(Serialization.Context ctx, string customEntityName)
    {
      ctx.addToOutputBuffer(String.Format("Custom Object {0} processed", customEntityName));
    }

    public void OnProcessCustomEntities(Serialization.Context ctx)
    {
      ctx.addToOutputBuffer(String.Format("Total Custom Object Definitions processed {0}", ctx.ProcessedCustomEntityDefCount));
      ctx.addToOutputBuffer(String.Format("Total Custom Object Instances processed   {0}", ctx.ProcessedCustomEntityCount));
    }

    public void OnProcessBehaviors(Serialization.Context ctx)
    {
      ctx.addToOutputBuffer("All behaviors processed");
    }

    public void OnProcessSecurity(Serialization.Context ctx)
    {
      ctx.addToOutputBuffer("All security processed");
    }

    /// <summary>
    /// The percentage uses the overall counts across all object types, while the pair in
    /// parentheses uses the counts for this type. Integer division truncates, so 25 of 200 overall
    /// gives 2500 / 200 = 12, printed "(12%)". When this type has no total, the line shows "?"
    /// instead.
    /// </summary>
    private void DisplayProgress(Serialization.Context ctx, string objectType, long currentProcessed, long? currentTotal, string detail)
    {
      if (currentTotal.HasValue)
      {
        ctx.addToOutputBuffer(String.Format("({0}%) {1} processed ({2}/{3}): {4}", ctx.ProcessedCount * 100 / (ctx.TotalCount.Value), objectType, currentProcessed, (currentTotal.Value), detail));
      }
      else
      {
        ctx.addToOutputBuffer(String.Format("{0} processed ({1}/?): {2}", objectType, currentProcessed, detail));
      }
    }
    #endregion

		/// <summary>
		/// Undoes AddTraceListener and closes the output buffer. Main does not call it and relies
		/// on begin's finally block to close the buffer.
		/// </summary>
		public void Dispose()
		{
      System.Diagnostics.Trace.Listeners.Remove(logger);
      Context.closeOutputBuffer();
		}
  }

}
