using System;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for Restriction Statuses.
    /// </summary>
    public enum RestrictionStatus
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// ignore.
        /// </summary>
        Ignore = 1,
        /// <summary>
        /// Can not Import.
        /// </summary>
        CanNotImport = 2,
        /// <summary>
        /// Item Number.
        /// </summary>
        ItemNumber = 3,
        /// <summary>
        /// UoM.
        /// </summary>
        UoM = 4,
        /// <summary>
        /// Item Type.
        /// </summary>
        ItemType = 5,
        /// <summary>
        /// Revision.
        /// </summary>
        Revision = 6,
        /// <summary>
        /// Title.
        /// </summary>
        Title = 7,
        /// <summary>
        /// Description.
        /// </summary>
        Description = 8,
        /// <summary>
        /// None.
        /// </summary>
        None = 9,
        /// <summary>
        /// Export Pending.
        /// </summary>
        ExportPending = 10,
        /// <summary>
        /// Export WIP.
        /// </summary>
        ExportWIP = 11,
        /// <summary>
        /// Export Unselected.
        /// </summary>
        ExportUnselected = 12,
        /// <summary>
        /// Export Parent not Exported.
        /// </summary>
        ExportParentNotExported = 13,
        /// <summary>
        /// Export Fatal Error.
        /// </summary>
        ExportFatalError = 14,
        /// <summary>
        /// Loop Reference.
        /// </summary>
        LoopReference = 15,
        /// <summary>
        /// Parent Not Imported.
        /// </summary>
        ParentNotImport = 16,
        /// <summary>
        /// Attachment Imported Failed.
        /// </summary>
        AttachmentImportFailed = 17,
    }
}
