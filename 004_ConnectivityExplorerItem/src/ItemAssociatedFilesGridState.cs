/*
 * Describes the column setup and default layout of the associated-files grid. The constructor
 * registers image lists for the association-type, link-type and entity-icon columns. Those lists
 * are keyed by the exact strings that FileAssociationObjectType writes into the cells, so a
 * changed Resource string changes both sides together. Reset rebuilds the default set and order of
 * five columns.
 */
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;
using static Connectivity.Explorer.Framework.GridState;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    public class ItemAssociatedFilesGridState : BaseGridState
    {
        public ItemAssociatedFilesGridState()
        {
            // These locals read the same Resource members that the property provider emits, which
            // keeps each image key equal to a cell value.
            string CompFile = Resource.AssocFileTypeComposition;
                string PinFile = Resource.AssocFileTypePinned;
                string AttachFile = Resource.AssocFileTypeAttachment;
                string PrimaryFile = Resource.AssocFileLinkTypePrimary;
                string SecondaryFile = Resource.AssocFileLinkTypeSecondary;
                string StandardFile = Resource.AssocFileLinkTypeStandard;
                string PrimarySubCompFile = Resource.AssocFileLinkTypePrimarySubcomponent;
                string SecondarySubCompFile = Resource.AssocFileLinkTypeSecondarySubcomponent;
                string BlankFile = Resource.AssocFileLinkTypeBlank;
                // Icon
                ColumnMetaData columnData = new ColumnMetaData();
                // Icon-only column with a fixed width that cannot be grouped, filtered, sorted or
                // moved.
                columnData.FixedWidth = ICON_COLUMN_WIDTH;
                columnData.CanBeGrouped = false;
                columnData.CanBeFiltered = false;
                columnData.CanBeSorted = false;
                columnData.CanBeMoved = false;
                columnData.ExplorerImageList = new ExplorerImageList();
                // Three images for the three association-type texts: composition, pinned and
                // attachment.
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.CompositionFile), CompFile);
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.PinnedFile), PinFile);
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.AttachmentFile), AttachFile);
                ColumnSetupInfo.Add(FileAssociationObjectType.PROP_ASSOC_FILE_TYPE_KEY, columnData);

                // Icon
                columnData = new ColumnMetaData();
                columnData.FixedWidth = ICON_COLUMN_WIDTH;
                columnData.CanBeGrouped = false;
                columnData.CanBeFiltered = false;
                columnData.CanBeSorted = false;
                columnData.CanBeMoved = false;
                columnData.ExplorerImageList = new ExplorerImageList();
                // Six images: one for each of the five link types and one for the blank text used
                // for non-composition rows and unknown link types.
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.PrimaryFile), PrimaryFile);
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.SecondaryFile), SecondaryFile);
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Standard), StandardFile);
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.PriSubComponent), PrimarySubCompFile);
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.SecSubComponent), SecondarySubCompFile);
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Blank), BlankFile);
                ColumnSetupInfo.Add(FileAssociationObjectType.PROP_ASSOC_FILE_LINK_TYPE_KEY, columnData);

                // Unlike the two association columns, this file-type icon column can be grouped
                // and filtered. It explicitly registers only the CF, CM and DS codes; the
                // extension values are left to the FileTypeImageList.
                columnData = new ColumnMetaData();
                columnData.FixedWidth = 20;
                columnData.CanBeGrouped = true;
                columnData.CanBeFiltered = true;
                columnData.ExplorerImageList = new FileTypeImageList();
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.ConstructionFile), "CF");
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.ChangeMediaFile), "CM");
                columnData.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.DesignProposalFile), "DS");
                // The base setup may already hold an entry for this column, so this column data
                // replaces that entry rather than adding a second one under the same key.
                if (!ColumnSetupInfo.ContainsKey(EntityIconColumn.FIELD_ID))
                {
                    ColumnSetupInfo.Add(EntityIconColumn.FIELD_ID, columnData);
                }
                else
                {
                    ColumnSetupInfo[EntityIconColumn.FIELD_ID] = columnData;
                }

            }

            /// <summary>
            /// The base state is reset first, and then the column list is cleared and rebuilt in
            /// display order. SetDefaultColumnProperties runs last so that it applies to these five
            /// columns.
            /// </summary>
            public override void Reset()
            {
                base.Reset();
                this.Columns.Clear();
                this.Columns.Add(FileAssociationObjectType.PROP_ASSOC_FILE_TYPE_KEY);
                this.Columns.Add(FileAssociationObjectType.PROP_ASSOC_FILE_LINK_TYPE_KEY);
                this.Columns.Add(EntityIconColumn.FIELD_ID);
                this.Columns.Add(Services.Document.File.PROP_CLIENT_FILE_NAME);
                this.Columns.Add(Services.Document.File.PROP_VERSION_NUMBER);
                this.SetDefaultColumnProperties();
            }
        }
}
