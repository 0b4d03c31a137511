// Stands in for more helpers of the document explorer (Connectivity.Explorer.Document): command
// helpers over file selections, updating a file's visualization, pinned attachments, delete
// permissions, the multi-site sync of a command, and Connectivity.Common.Utils.Path.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Application.VaultBase;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public static class CommandUtils
    {
        /// <summary>Keeps one version per file (the first selected) in a selection of file versions.</summary>
        public static void RemoveDuplicateFileMastersFromFileVersionSelectionSet(ExplorerSelectionSet selectionSet)
        {
            HashSet<long> masters = new HashSet<long>();
            foreach (IExplorerObject o in selectionSet.Objects.ToList())
            {
                FileVersionExplorerObject file = o as FileVersionExplorerObject;
                if (file != null && !masters.Add(file.FileVersion.MasterId))
                    selectionSet.Objects.Remove(o);
            }
        }

        /// <summary>Whether the selection holds anything other than files and file versions.</summary>
        public static bool HasInvalidObjsInSelectionList(ExplorerCommandContext context)
        {
            return context.CurrentSelectionSet == null
                || context.CurrentSelectionSet.Objects.Any(o => !(o is FileVersionExplorerObject) && !(o is FileExplorerObject));
        }
    }

    public static class UpdateViewCommand
    {
        /// <summary>Makes the file's visualization file current: a new version of its DWF, if it has one.</summary>
        public static void UpdateView(FileVersion fileVersion, ExplorerCommandContext context)
        {
            FileVersion dwf = RequestWrapper.GetAssociatedDWFFileVersionRequestWrapper(fileVersion);
            if (dwf != null)
                DocServices.Instance.CheckInNewVersion(ConnectionManager.Instance.Connection, dwf, "Updated view of " + fileVersion.Name);
        }
    }

    /// <summary>A file version attached to an object, and whether the attachment is pinned to that version.</summary>
    public class FileVersionAndPin
    {
        public FileVersionAndPin(FileVersion fileVersion, bool pin)
        {
            File = fileVersion;
            Pin = pin;
        }

        public FileVersion File { get; private set; }
        public bool Pin { get; private set; }
    }

    public static class DeleteUtil
    {
        /// <summary>Whether the user may do an administrative operation (administrators only in the stand-in).</summary>
        public static bool IsUserAllowed(long userId, long operation)
        {
            StoredUser user = ConnectionManager.Instance.Connection.Store.FindUser(userId);
            return user != null && user.IsAdministrator;
        }
    }

    /// <summary>Brings a command's objects up to date from the other sites first (one site: nothing to bring).</summary>
    public class MultiSiteSyncProvider
    {
        public MultiSiteSyncProvider(ExplorerCommandContext context, bool syncBeforeRun)
        {
            Context = context;
        }

        public ExplorerCommandContext Context { get; private set; }
    }

    /// <summary>Thrown when objects could not be synchronized from another site.</summary>
    public class MultiSyncException : Exception
    {
        public MultiSyncException(string message) : base(message) { }
    }

    public static class VaultUtils
    {
        /// <summary>The multi-site sync of the command that runs now (null outside such a command).</summary>
        public static MultiSiteSyncProvider CommandMultiSiteSyncProvider { get; set; }
    }
}

namespace Connectivity.Common.Utils
{
    public static class Path
    {
        /// <summary>Whether the file name ends in the extension (case-insensitive, with its dot).</summary>
        public static bool HasExtension(string fileName, string extension)
        {
            return fileName != null && string.Equals(System.IO.Path.GetExtension(fileName), extension, StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace Connectivity.Explorer.Document.Views
{
    using Connectivity.Explorer.Document;

    /// <summary>The file viewer of the explorer (it shows a file's visualization).</summary>
    public static class View
    {
        /// <summary>Why the viewer cannot show the file as it is (cloaked, or without a visualization file), else empty.</summary>
        public static string CheckFileForWarnings(FileVersion fileVersion, out bool isMessage)
        {
            isMessage = false;
            if (fileVersion == null)
                return string.Empty;
            if (fileVersion.Cloaked)
            {
                isMessage = true;
                return fileVersion.Name + " is not accessible (cloaked).";
            }
            bool isVisualization = Connectivity.Common.Utilities.CheckForVisualizationFileExtension(fileVersion.Name);
            if (!isVisualization && RequestWrapper.GetAssociatedDWFFileVersionRequestWrapper(fileVersion) == null)
            {
                isMessage = true;
                return fileVersion.Name + " has no visualization file.";
            }
            return string.Empty;
        }
    }
}
