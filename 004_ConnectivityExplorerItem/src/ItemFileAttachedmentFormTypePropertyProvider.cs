/*
 * Supplies the property provider and saved grid layout used when an item's file attachments are
 * listed in a grid. The provider takes its pinned-file handling from its base class. It adds only
 * a display name that depends on ReadOnly, and it points the grid at ItemAttachmentFormGridState.
 * That state class makes the version and pin columns editable and gives them a drop-down and a
 * check box as cell editors. On Reset it rebuilds a fixed list of seven columns.
 */
using System;
using System.Collections.Generic;

using Connectivity.Explorer.Document;
using Connectivity.Services.Document;
using Connectivity.Explorer.Framework;
using DevExpress.XtraEditors.Repository;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Implements an ITypePropertyProvider when the object form factory is the ItemAttachedmentForm
    /// from a within an IImageHasLink implementation, like a grid
    /// </summary>
    public class ItemFileAttachmentFormTypePropertyProvider : PinnedFileVersionObjectTypePropertyProvider
    {
        #region Constructors

        /// <summary>
        /// The pinned-files map and the pinning flag are handed unchanged to the base provider.
        /// </summary>
        public ItemFileAttachmentFormTypePropertyProvider(
            Dictionary<File,bool> pinnedFiles,bool supportPinning)
            : base(pinnedFiles, supportPinning)
        {
        }
        #endregion  // Constructor

       

        #region ITypePropertyProvider Members

        public string Name
        {
            get
            {
                // The name shown for the provider switches to its read-only resource text when the
                // base reports ReadOnly.
                if (ReadOnly)
                    return Resource.IDS_ITEM_ATTACHMENTFORM_READONLY_PROPERTYPROVIDER;
                else
                    return Resource.IDS_ITEM_ATTACHMENTFORM_PROPERTYPROVIDER;
            }
        }

        #endregion

        public override System.Type GetPersistentGridStateType(string context)
        {
            // The same state type is returned for every context string.
            return typeof(ItemAttachmentFormGridState);
        }

    }

    /// <summary>
    /// Defines the grid state for the ItemAttachmentForm
    /// </summary>
    public class ItemAttachmentFormGridState : BaseGridState
    {
        /// <summary>
        /// Basic constructor
        /// </summary>
        public ItemAttachmentFormGridState()
        {
            Connectivity.Explorer.Framework.GridState.ColumnMetaData md = new Connectivity.Explorer.Framework.GridState.ColumnMetaData();
            md.Editable = true;
            // Only this column and the pin column get metadata here; the other columns rely on
            // whatever SetDefaultColumnProperties gives them.
            ColumnSetupInfo.Add("VersionNumber", md);

            md = new Connectivity.Explorer.Framework.GridState.ColumnMetaData();
            md.Editable = true;
            // The check-box column gets a narrow fixed width of 20 and no caption.
            md.FixedWidth = 20;
            md.Caption = string.Empty;
            ColumnSetupInfo.Add("Pinned{Internal}", md);
        }

        /// <summary>
        /// Overloaded method of UI element generation
        /// </summary>
        /// <param name="propertyKey">Column identifier</param>
        /// <returns></returns>
        public override object CreateUIElement(string propertyKey)
        {
            // Keys must match the column keys used in the constructor and Reset exactly; any other
            // key returns null.
            if (propertyKey == "VersionNumber")
            {
                RepositoryItemComboBox cellEditor = new RepositoryItemComboBox();
                // The version cell is a drop-down only, with no free typing.
                cellEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                return cellEditor;

            }
            else if (propertyKey == "Pinned{Internal}")
            {
                return new RepositoryItemCheckEdit();
            }
            return null;
        }

        /// <summary>
        /// Resets to defaults
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            // Clearing first makes the Add calls below the complete column list and order.
            this.Columns.Clear();
            // include all properties in the file association dialog
            
            this.Columns.Add("EntityIcon");
            this.Columns.Add("ClientFileName");
            
            this.Columns.Add("VersionNumber");
            this.Columns.Add("Pinned{Internal}");
            this.Columns.Add("CreateUserName");
            this.Columns.Add("CheckInDate");
            this.Columns.Add("Comment");

            // Defaults are applied after the column list is in place, so they cover every added
            // column.
            SetDefaultColumnProperties();
        }
    }

}
