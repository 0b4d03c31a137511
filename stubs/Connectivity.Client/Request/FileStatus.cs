// Stands in for the client's file status (Connectivity.Request.Document.Currency.FileStatus): the
// parts of a file's state in the vault (check-out, version, revision, lock...) that the status
// column shows as one image, keyed by the status text.
using System;
using System.Drawing;
using Connectivity.Explorer.Framework;

namespace Connectivity.Request.Document.Currency
{
    public class FileStatus
    {
        public enum ErrorStateEnum { Default, Error }
        public enum CheckoutStateEnum { NotCheckedOut, CheckedOutByMe, CheckedOutByOther }
        public enum VersionStateEnum { Latest, Obsolete }
        public enum RevisionStateEnum { Latest, Obsolete }
        public enum ConsumableStateEnum { Default, CheckedIn }
        public enum LockStateEnum { NotLocked, LockedForJob }
        public enum LocalEditsStateEnum { NoLocalFile, LocalMatches, LocalEdited }

        public FileStatus(ErrorStateEnum error, CheckoutStateEnum checkout, VersionStateEnum version, RevisionStateEnum revision,
            ConsumableStateEnum consumable, LockStateEnum lockState, LocalEditsStateEnum localEdits)
        {
            Error = error;
            Checkout = checkout;
            Version = version;
            Revision = revision;
            Consumable = consumable;
            Lock = lockState;
            LocalEdits = localEdits;
        }

        public ErrorStateEnum Error { get; private set; }
        public CheckoutStateEnum Checkout { get; private set; }
        public VersionStateEnum Version { get; private set; }
        public RevisionStateEnum Revision { get; private set; }
        public ConsumableStateEnum Consumable { get; private set; }
        public LockStateEnum Lock { get; private set; }
        public LocalEditsStateEnum LocalEdits { get; private set; }

        /// <summary>The status as the status column keys it ("Default|NotCheckedOut|Latest|...").</summary>
        public override string ToString()
        {
            return string.Join("|", new[] { Error.ToString(), Checkout.ToString(), Version.ToString(), Revision.ToString(),
                Consumable.ToString(), Lock.ToString(), LocalEdits.ToString() });
        }
    }

    public static class FileStatusUtilities
    {
        /// <summary>Adds an image per status the status column shows, keyed by the status text.</summary>
        public static void FillImageList(ExplorerImageList images)
        {
            foreach (FileStatus.VersionStateEnum version in Enum.GetValues(typeof(FileStatus.VersionStateEnum)))
                foreach (FileStatus.LockStateEnum lockState in Enum.GetValues(typeof(FileStatus.LockStateEnum)))
                    foreach (FileStatus.CheckoutStateEnum checkout in Enum.GetValues(typeof(FileStatus.CheckoutStateEnum)))
                    {
                        FileStatus status = new FileStatus(FileStatus.ErrorStateEnum.Default, checkout, version,
                            version == FileStatus.VersionStateEnum.Latest ? FileStatus.RevisionStateEnum.Latest : FileStatus.RevisionStateEnum.Obsolete,
                            version == FileStatus.VersionStateEnum.Latest && lockState == FileStatus.LockStateEnum.LockedForJob ? FileStatus.ConsumableStateEnum.CheckedIn : FileStatus.ConsumableStateEnum.Default,
                            lockState, FileStatus.LocalEditsStateEnum.NoLocalFile);
                        images.AddImage(new Bitmap(16, 16), status.ToString());
                    }
        }
    }
}

namespace Connectivity.ClientShared.Doc.Presentation.API.Utils
{
    /// <summary>The glyphs of the entity categories, keyed by category name.</summary>
    public class CategoryImageList : ExplorerImageList
    {
        static CategoryImageList s_instance;

        public static object Instance()
        {
            return s_instance ?? (s_instance = new CategoryImageList());
        }

        CategoryImageList() : base(new Bitmap(16, 16)) { }
    }
}

namespace Connectivity.Explorer.Document
{
    /// <summary>The icons of file types, keyed by file extension (a blank icon for the others).</summary>
    public class FileTypeImageList : ExplorerImageList
    {
        public FileTypeImageList() : base(new Bitmap(16, 16)) { }
    }
}
