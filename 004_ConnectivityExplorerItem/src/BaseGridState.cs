/*
 * Sets up the column layouts for the item explorer grids. BaseGridState's constructor fills
 * ColumnSetupInfo with per-column metadata: widths, editing, filtering, grouping, moving and
 * sorting flags, and image lists whose images are keyed by cell text. Each subclass constructor
 * runs after the base constructor, so it can add keys or replace base entries. Each Reset override
 * calls base.Reset, clears Columns and then adds the default visible columns in display order. The
 * two BOM promote states also supply text editors that cap Title and Description input at 128
 * characters.
 */
using System;
using System.Windows.Forms;

using Autodesk.Connectivity.WebServices;
using DevExpress.XtraEditors.Repository;

using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Foundation;
using Connectivity.Request.Item;
using ImageIds16 = Connectivity.Application.VaultBase.VaultImages.ImageIds16;
using GridState = Connectivity.Explorer.Framework.GridState;
using VaultImages = Connectivity.Application.VaultBase.VaultImages;
using FrameworkImages = Connectivity.Explorer.Framework.FrameworkImages;
using ComplianceStrings = Connectivity.Request.Document.Currency.PropertyValues.ComplianceStrings;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Base grid state class for Item explorer grids.
	/// </summary>
	public class BaseGridState : GridState
	{
		/// <summary>
		/// Icon column width.
		/// </summary>
		public static int ICON_COLUMN_WIDTH = 20;
		
		/// <summary>
		/// Thumbnail column width.
		/// </summary>
        public static int THUMBNAIL_COLUMN_WIDTH = 96;

		/// <summary>
		/// Registers metadata for the columns shared by every item grid. ICON_COLUMN_WIDTH and
		/// THUMBNAIL_COLUMN_WIDTH are mutable statics that are read here, so changing them affects
		/// only grid states constructed afterwards. Each ColumnMetaData is built fully before the
		/// Add that registers it under its key.
		/// </summary>
		public BaseGridState()
		{
			GridState.ColumnMetaData columnInfo;
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = false;
			// The image list is created with the add-item image, and further images are attached
			// under enum names turned to strings. For example, ItemUIDiffStates.DELETED.ToString()
			// gives "DELETED", which is the key for the delete-item image.
			columnInfo.ExplorerImageList = new ExplorerImageList(VaultImages.GetImage(ImageIds16.AddItemIcon));
            columnInfo.ExplorerImageList.AddImage(VaultImages.GetImage(ImageIds16.NewItemVersionIcon), ItemUIObject.ItemUIDiffStates.ADDED.ToString());
            columnInfo.ExplorerImageList.AddImage(VaultImages.GetImage(ImageIds16.DeleteItemIcon), ItemUIObject.ItemUIDiffStates.DELETED.ToString());
            columnInfo.ExplorerImageList.AddImage(VaultImages.GetImage(ImageIds16.EditItemIcon), ItemUIObject.ItemUIDiffStates.PROPCHANGED.ToString());
            columnInfo.ExplorerImageList.AddImage(VaultImages.GetImage(ImageIds16.AddToEC), ItemRevision.AddToCOTypes.ADDED.ToString());
            columnInfo.ExplorerImageList.AddImage(VaultImages.GetImage(ImageIds16.RemoveFromEC), ItemRevision.AddToCOTypes.REMOVED.ToString());
            columnInfo.ExplorerImageList.AddImage(VaultImages.GetImage(ImageIds16.RevisedInEC), ItemRevision.AddToCOTypes.REVIEWED.ToString()); 
			// Add is used without a ContainsKey check because this constructor runs first on a new
			// instance. Each key here is added only once, so it cannot already be present.
			this.ColumnSetupInfo.Add("EntityIcon", columnInfo);

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = false;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			// The attachment column pairs an Accept image with the key "0". The attachment image
			// is the one passed to the list's constructor.
			columnInfo.ExplorerImageList = new ExplorerImageList(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Attachment));
			columnInfo.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Accept), "0");
			this.ColumnSetupInfo.Add("NumManualAttachments", columnInfo);

			// Compliance
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = false;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			// Compliance images are keyed by the ComplianceStrings values, so the keys follow
			// whatever those strings hold. The key set covers compliant, three non-compliant
			// variants, pending, error and not calculated.
			columnInfo.ExplorerImageList = new ExplorerImageList();
            columnInfo.ExplorerImageList.AddImage(Document.ComplianceImages.Compliant, ComplianceStrings.Compliant);
            columnInfo.ExplorerImageList.AddImage(Document.ComplianceImages.NonCompliantFormat, ComplianceStrings.NonCompliantFormat);
            columnInfo.ExplorerImageList.AddImage(Document.ComplianceImages.NonCompliantWriteBack, ComplianceStrings.NonCompliantWriteBack);
            columnInfo.ExplorerImageList.AddImage(Document.ComplianceImages.NonCompliantWriteBackAndFormat, ComplianceStrings.NonCompliantWriteBackAndFormat);
            columnInfo.ExplorerImageList.AddImage(Document.ComplianceImages.Pending, ComplianceStrings.CompliancePending);
            columnInfo.ExplorerImageList.AddImage(Document.ComplianceImages.Error, ComplianceStrings.ComplianceError);
            columnInfo.ExplorerImageList.AddImage(Document.ComplianceImages.NotCalculated, ComplianceStrings.NotCalculated);
			this.ColumnSetupInfo.Add("Compliance", columnInfo);
			// The versioned compliance column is registered under a second key with the same
			// settings and images as "Compliance".
			this.ColumnSetupInfo.Add("Compliance(Ver)", columnInfo);

			columnInfo = new GridState.ColumnMetaData();
			// CategoryName and Description(Item,CO) get default metadata here. Several subclasses
			// later replace these entries, which is why those subclasses check ContainsKey before
			// adding.
			this.ColumnSetupInfo.Add("CategoryName", columnInfo);
			this.ColumnSetupInfo.Add("Description(Item,CO)", new GridState.ColumnMetaData());

			columnInfo = new GridState.ColumnMetaData();
			// Thumbnail uses InitialWidth rather than FixedWidth, and sets a height-to-width ratio
			// of 1.0. With the default 96, cells are asked to be 96 high for a 96-wide column.
			columnInfo.InitialWidth = THUMBNAIL_COLUMN_WIDTH;
			columnInfo.AspectHeightToWidthRatio = 1.0;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeFiltered = false;
			columnInfo.CanBeSorted = false;
			this.ColumnSetupInfo.Add("Thumbnail", columnInfo);

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			// "g" is the .NET general date/time pattern (short date plus short time) when the
			// value is a DateTime. ModDate, ItemEffectivityEnd and ItemEffectivityStart all use it
			// with the same flags.
			columnInfo.FormatString = "g";
			columnInfo.CanBeSorted = true;
			this.ColumnSetupInfo.Add("ModDate", columnInfo);

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.FormatString = "g";
			columnInfo.CanBeSorted = true;
			this.ColumnSetupInfo.Add("ItemEffectivityEnd", columnInfo);

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.FormatString = "g";
			columnInfo.CanBeSorted = true;
			this.ColumnSetupInfo.Add("ItemEffectivityStart", columnInfo);

			// Set the preview info
            this.PreviewColumn = "Description(Item,CO)";
			// The preview row shows the Description(Item,CO) column over up to three lines. That
			// key is registered just above, so the preview column has setup metadata.
			this.PreviewLineCount = 3;
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeFiltered = true;
			columnInfo.ExplorerImageList = new ExplorerImageList();
            // The image keys are the localized true and false strings, trimmed so that stray
            // whitespace in the resources does not stop a match. ControlledByChangeOrder and
            // Equivalence differ only in the image used for true.
            columnInfo.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.ControlledByCO), Resource.IDS_BOOLVALUE_TRUE.Trim());
            columnInfo.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Accept), Resource.IDS_BOOLVALUE_FALSE.Trim());
            this.ColumnSetupInfo.Add("ControlledByChangeOrder", columnInfo);
            columnInfo = new GridState.ColumnMetaData();
            columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
            columnInfo.CanBeGrouped = true;
            columnInfo.CanBeFiltered = true;
            columnInfo.ExplorerImageList = new ExplorerImageList();
            columnInfo.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.EquivalenceSelected), Resource.IDS_BOOLVALUE_TRUE.Trim());
            columnInfo.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Accept), Resource.IDS_BOOLVALUE_FALSE.Trim());
            this.ColumnSetupInfo.Add("Equivalence", columnInfo);

			columnInfo = new GridState.ColumnMetaData();
			// The literal 20 equals the default ICON_COLUMN_WIDTH but does not follow later
			// changes to that static field.
			columnInfo.FixedWidth = 20;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeFiltered = false;
			// The category glyph column uses the shared CategoryImageList instance cast to
			// ExplorerImageList. Both "CategoryGlyph" and "CategoryGlyph(Ver)" get this metadata.
			columnInfo.ExplorerImageList = (ExplorerImageList)Connectivity.ClientShared.Doc.Presentation.API.Utils.CategoryImageList.Instance();
			this.ColumnSetupInfo.Add("CategoryGlyph", columnInfo);
			this.ColumnSetupInfo.Add("CategoryGlyph(Ver)", columnInfo);

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeFiltered = false;
			// The vault status image list is built empty and then filled by
			// FileStatusUtilities.FillImageList before it is attached to the column.
			ExplorerImageList vaultStatusImageList = new ExplorerImageList();
			FileStatusUtilities.FillImageList(vaultStatusImageList);
			columnInfo.ExplorerImageList = vaultStatusImageList;
			this.ColumnSetupInfo.Add("File!VaultStatus", columnInfo);
		}
	}

	/// <summary>
	/// Master grid state class for Item explorer grids.
	/// </summary>
	public class ItemMasterGridState : BaseGridState
	{
		/// <summary>
		/// Turns on automatic column resizing for the master item grid. Reset sets it again after
		/// base.Reset, so the flag is true whatever base.Reset does.
		/// </summary>
		public ItemMasterGridState() 
		{
			this.AutoColumnResize = true;
		}

		/// <summary>
		/// Lays out the master grid's default columns in display order. Each Columns.Add returns
		/// the new GridColumnData so its width can be set at once. The 20-wide columns
		/// (VaultStatus, CategoryGlyph, Compliance, ControlledByChangeOrder) match the fixed icon
		/// width in their metadata.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.Columns.Clear();
			GridState.GridColumnData gridCol;
			gridCol = this.Columns.Add("File!VaultStatus");
			gridCol.Width = 20;
			gridCol = this.Columns.Add("Number");
			gridCol.Width = 100;
			gridCol = this.Columns.Add("Revision");
			gridCol.Width = 100;
			gridCol = this.Columns.Add("State");
			gridCol.Width = 100;
			gridCol = this.Columns.Add("Title(Item,CO)");
			gridCol.Width = 150;
			gridCol = this.Columns.Add("CategoryGlyph");
			gridCol.Width = 20;
			gridCol = this.Columns.Add("Compliance");
			gridCol.Width = 20;
            gridCol = this.Columns.Add("ControlledByChangeOrder");
			gridCol.Width = 20;
			this.AutoColumnResize = true;
		}
	}

	/// <summary>
	/// Summary description for ItemRevHistoryGridState.
	/// </summary>
	public class ItemRevHistoryGridState : BaseGridState 
	{
		/// <summary>
		/// Adds no metadata of its own, so the revision history grid uses only what BaseGridState
		/// registers.
		/// </summary>
		public ItemRevHistoryGridState() 
		{
		}

		public override void Reset()
		{
			base.Reset();
			this.Columns.Clear();
			// Unlike the master grid, the history grid turns off automatic column resizing before
			// it adds columns.
			this.AutoColumnResize = false;
			// Thumbnail gets no explicit Width here. Its metadata from BaseGridState carries an
			// InitialWidth of THUMBNAIL_COLUMN_WIDTH.
			this.Columns.Add("Thumbnail");
			GridState.GridColumnData gridCol = null;
			gridCol = this.Columns.Add("Number");
			gridCol.Width = 75;
			gridCol = this.Columns.Add("Revision");
			gridCol.Width = 75;
			gridCol = this.Columns.Add("State");
			gridCol.Width = 100;
			gridCol = this.Columns.Add("Title(Item,CO)");
			gridCol.Width = 150;
			gridCol = this.Columns.Add("CategoryName");
			gridCol.Width = 100;
			gridCol = this.Columns.Add("Units");
			gridCol.Width = 50;
		}
	}

	/// <summary>
	/// Summary description for ItemWhereUsedSelectFromCOGridState.
	/// </summary>
	public class ItemWhereUsedSelectFromCOGridState : BaseGridState 
	{
		/// <summary>
		/// Adds or replaces metadata for the where-used columns shown when selecting from a change
		/// order.
		/// </summary>
		public ItemWhereUsedSelectFromCOGridState() 
		{
			GridState.ColumnMetaData columnInfo;
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeMoved = false;
			columnInfo.CanBeSorted = true;
			// Checking first and then adding or replacing lets the constructor register a key
			// whether or not the base constructor already did. For example, "Number" is not
			// registered by the base and is added, while "ControlledByChangeOrder" is, and its
			// entry is replaced.
			if (this.ColumnSetupInfo.ContainsKey("Number") == false)
				this.ColumnSetupInfo.Add("Number", columnInfo);
			else 
				this.ColumnSetupInfo["Number"] = columnInfo;

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeFiltered = true;
			columnInfo.ExplorerImageList = new ExplorerImageList();
			columnInfo.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.ControlledByCO), Resource.IDS_BOOLVALUE_TRUE.Trim());
			columnInfo.ExplorerImageList.AddImage(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Accept), Resource.IDS_BOOLVALUE_FALSE.Trim());
			if (this.ColumnSetupInfo.ContainsKey("ControlledByChangeOrder") == false)
				this.ColumnSetupInfo.Add("ControlledByChangeOrder", columnInfo);
			else 
				this.ColumnSetupInfo["ControlledByChangeOrder"] = columnInfo;

			// One read-only, sortable, groupable metadata object is assigned to Title, Revision,
			// State and CategoryName. CategoryName exists in the base, so only that key takes the
			// replace branch.
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("Title(Item,CO)") == false)
				this.ColumnSetupInfo.Add("Title(Item,CO)", columnInfo);
			else 
				this.ColumnSetupInfo["Title(Item,CO)"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("Revision") == false)
				this.ColumnSetupInfo.Add("Revision", columnInfo);
			else 
				this.ColumnSetupInfo["Revision"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("State") == false)
				this.ColumnSetupInfo.Add("State", columnInfo);
			else 
				this.ColumnSetupInfo["State"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("CategoryName") == false)
				this.ColumnSetupInfo.Add("CategoryName", columnInfo);
			else 
				this.ColumnSetupInfo["CategoryName"] = columnInfo;
		}

		/// <summary>
		/// Shows six columns, with Number first, and sets no widths, so widths come from the
		/// metadata and the grid.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.Columns.Clear();
			this.Columns.Add("Number");
			this.Columns.Add("ControlledByChangeOrder");
			this.Columns.Add("Title(Item,CO)");
			this.Columns.Add("Revision");
			this.Columns.Add("State");
			this.Columns.Add("CategoryName");
		}
	}

	/// <summary>
	/// Summary description for ItemWhereUsedGridState.
	/// </summary>
	public class ItemWhereUsedGridState : BaseGridState 
	{
		/// <summary>
		/// Makes Number read-only, sortable and filterable, but neither groupable nor movable.
		/// Every other column keeps the base metadata.
		/// </summary>
		public ItemWhereUsedGridState() 
		{
			GridState.ColumnMetaData columnInfo;
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeMoved = false;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("Number") == false)
				this.ColumnSetupInfo.Add("Number", columnInfo);
			else 
				this.ColumnSetupInfo["Number"] = columnInfo;
		}

		/// <summary>
		/// Shows the same column set as the change-order selection grid, minus
		/// ControlledByChangeOrder.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.Columns.Clear();
			this.Columns.Add("Number");
			this.Columns.Add("Title(Item,CO)");
			this.Columns.Add("Revision");
			this.Columns.Add("State");
			this.Columns.Add("CategoryName");
		}
	}

	/// <summary>
	/// Summary description for ItemBOMGridState.
	/// </summary>
	public class ItemBOMGridState : BaseGridState 
	{
		/// <summary>
		/// Adds BOM-specific metadata on top of the base entries. Number is pinned against moving
		/// and grouping, and two internal columns use custom sorting.
		/// </summary>
		public ItemBOMGridState()
		{
			GridState.ColumnMetaData columnInfo;
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeMoved = false;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("Number") == false)
				this.ColumnSetupInfo.Add("Number", columnInfo);
			else 
				this.ColumnSetupInfo["Number"] = columnInfo;

			// ItemBomOrder{Internal} is registered with custom sorting. Reset does not add it to
			// the default columns.
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			columnInfo.IsSortCustom = true;
			if (this.ColumnSetupInfo.ContainsKey("ItemBomOrder{Internal}") == false)
				this.ColumnSetupInfo.Add("ItemBomOrder{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["ItemBomOrder{Internal}"] = columnInfo;

			// LatestObsolete{Internal} has a single Warning image keyed by the trimmed true
			// string. A cell holding that text gets the warning icon.
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			columnInfo.IsSortCustom = true;
			columnInfo.FixedWidth = ICON_COLUMN_WIDTH;
			columnInfo.ExplorerImageList = new ExplorerImageList();
			columnInfo.ExplorerImageList.AddImage(VaultImages.GetImage(VaultImages.ImageIds16.Warning), Resource.IDS_BOOLVALUE_TRUE.Trim());
			if (this.ColumnSetupInfo.ContainsKey("LatestObsolete{Internal}") == false)
				this.ColumnSetupInfo.Add("LatestObsolete{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["LatestObsolete{Internal}"] = columnInfo;
		}

		/// <summary>
		/// The default BOM columns put the internal detail-id and quantity columns between Number
		/// and Title. LatestObsolete comes just before State.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.Columns.Clear();
			this.Columns.Add("Number");
			this.Columns.Add("ItemDetailId{Internal}");
			this.Columns.Add("ItemQty{Internal}");
			this.Columns.Add("Title(Item,CO)");
			this.Columns.Add("Revision");
			this.Columns.Add("LatestObsolete{Internal}");
			this.Columns.Add("State");
		}
	}

	/// <summary>
	/// Summary description for ItemRevBomPromoteTreeState.
	/// </summary>
	public class ItemRevBomPromoteTreeState : BaseGridState 
	{
		/// <summary>
		/// Caps the text that CreateUIElement's editor accepts for Title and Description.
		/// </summary>
		private const int TITLE_DETAIL_MAX_LENGTH = 128;

		/// <summary>
		/// Registers metadata for the promote tree. It differs from the BOM grid in that Title and
		/// Description are editable and several columns get custom sorting.
		/// </summary>
		public ItemRevBomPromoteTreeState()
		{
			GridState.ColumnMetaData columnInfo;
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeMoved = false;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("Number") == false)
				this.ColumnSetupInfo.Add("Number", columnInfo);
			else 
				this.ColumnSetupInfo["Number"] = columnInfo;

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			columnInfo.IsSortCustom = true;
			if (this.ColumnSetupInfo.ContainsKey("ItemDetailId{Internal}") == false)
				this.ColumnSetupInfo.Add("ItemDetailId{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["ItemDetailId{Internal}"] = columnInfo;

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			columnInfo.IsSortCustom = true;
			if (this.ColumnSetupInfo.ContainsKey("ItemQty{Internal}") == false)
				this.ColumnSetupInfo.Add("ItemQty{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["ItemQty{Internal}"] = columnInfo;

			// This editable metadata is shared by Title(Item,CO) and Description(Item,CO).
			// Description already exists in the base, so it takes the replace branch.
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = true;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("Title(Item,CO)") == false)
				this.ColumnSetupInfo.Add("Title(Item,CO)", columnInfo);
			else 
				this.ColumnSetupInfo["Title(Item,CO)"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("Description(Item,CO)") == false)
				this.ColumnSetupInfo.Add("Description(Item,CO)", columnInfo);
			else 
				this.ColumnSetupInfo["Description(Item,CO)"] = columnInfo;

			// A read-only entry is registered for ItemAssocFile, CategoryName, Revision and State.
			// CategoryName replaces the base entry, and the other three are added.
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("ItemAssocFile{Internal}") == false)
				this.ColumnSetupInfo.Add("ItemAssocFile{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["ItemAssocFile{Internal}"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("CategoryName") == false)
				this.ColumnSetupInfo.Add("CategoryName", columnInfo);
			else 
				this.ColumnSetupInfo["CategoryName"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("Revision") == false)
				this.ColumnSetupInfo.Add("Revision", columnInfo);
			else 
				this.ColumnSetupInfo["Revision"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("State") == false)
				this.ColumnSetupInfo.Add("State", columnInfo);
			else 
				this.ColumnSetupInfo["State"] = columnInfo;
		}

		/// <summary>
		/// Returns a DevExpress text editor limited to TITLE_DETAIL_MAX_LENGTH (128) characters for
		/// the two editable keys, and null for any other key. The key match is exact and
		/// case-sensitive, so "title(item,co)" gets null.
		/// </summary>
		public override object CreateUIElement(string propertyKey)
		{
			if (propertyKey == "Title(Item,CO)" || propertyKey == "Description(Item,CO)")
			{
				RepositoryItemTextEdit retVal = new RepositoryItemTextEdit();
				if (retVal != null)
					retVal.MaxLength = TITLE_DETAIL_MAX_LENGTH;
				return retVal;
			}
			return null;
		}

		/// <summary>
		/// The default tree columns start with Number and Equivalence and end with
		/// ControlledByChangeOrder. Equivalence and ControlledByChangeOrder use the true/false icon
		/// metadata from the base.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.Columns.Clear();
			this.Columns.Add("Number");
			this.Columns.Add("Equivalence");
			this.Columns.Add("ItemDetailId{Internal}");
			this.Columns.Add("ItemQty{Internal}");
			this.Columns.Add("ItemAssocFile{Internal}");
			this.Columns.Add("CategoryName");
			this.Columns.Add("Title(Item,CO)");
			this.Columns.Add("Description(Item,CO)");
			this.Columns.Add("ControlledByChangeOrder");
		}
	}

	/// <summary>
	/// Summary description for ItemRevBomPromoteGridState.
	/// </summary>
	public class ItemRevBomPromoteGridState : BaseGridState 
	{
		private const int TITLE_DETAIL_MAX_LENGTH = 128;

		/// <summary>
		/// Registers the same metadata as ItemRevBomPromoteTreeState, entry for entry.
		/// </summary>
		public ItemRevBomPromoteGridState()
		{
			GridState.ColumnMetaData columnInfo;
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = false;
			columnInfo.CanBeMoved = false;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("Number") == false)
				this.ColumnSetupInfo.Add("Number", columnInfo);
			else 
				this.ColumnSetupInfo["Number"] = columnInfo;

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			columnInfo.IsSortCustom = true;
			if (this.ColumnSetupInfo.ContainsKey("ItemDetailId{Internal}") == false)
				this.ColumnSetupInfo.Add("ItemDetailId{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["ItemDetailId{Internal}"] = columnInfo;

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			columnInfo.IsSortCustom = true;
			if (this.ColumnSetupInfo.ContainsKey("ItemQty{Internal}") == false)
				this.ColumnSetupInfo.Add("ItemQty{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["ItemQty{Internal}"] = columnInfo;

			// Title and Description share this editable entry. These are the keys for which
			// CreateUIElement supplies the length-capped editor.
			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = true;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("Title(Item,CO)") == false)
				this.ColumnSetupInfo.Add("Title(Item,CO)", columnInfo);
			else 
				this.ColumnSetupInfo["Title(Item,CO)"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("Description(Item,CO)") == false)
				this.ColumnSetupInfo.Add("Description(Item,CO)", columnInfo);
			else 
				this.ColumnSetupInfo["Description(Item,CO)"] = columnInfo;

			columnInfo = new GridState.ColumnMetaData();
			columnInfo.Editable = false;
			columnInfo.CanBeFiltered = true;
			columnInfo.CanBeGrouped = true;
			columnInfo.CanBeMoved = true;
			columnInfo.CanBeSorted = true;
			if (this.ColumnSetupInfo.ContainsKey("ItemAssocFile{Internal}") == false)
				this.ColumnSetupInfo.Add("ItemAssocFile{Internal}", columnInfo);
			else 
				this.ColumnSetupInfo["ItemAssocFile{Internal}"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("CategoryName") == false)
				this.ColumnSetupInfo.Add("CategoryName", columnInfo);
			else 
				this.ColumnSetupInfo["CategoryName"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("Revision") == false)
				this.ColumnSetupInfo.Add("Revision", columnInfo);
			else 
				this.ColumnSetupInfo["Revision"] = columnInfo;

			if (this.ColumnSetupInfo.ContainsKey("State") == false)
				this.ColumnSetupInfo.Add("State", columnInfo);
			else 
				this.ColumnSetupInfo["State"] = columnInfo;
		}

		/// <summary>
		/// Same as the tree version: the two editable keys get a 128-character text editor, and
		/// every other key gets null.
		/// </summary>
		public override object CreateUIElement(string propertyKey)
		{
			if (propertyKey == "Title(Item,CO)" || propertyKey == "Description(Item,CO)")
			{
				RepositoryItemTextEdit retVal = new RepositoryItemTextEdit();
				if (retVal != null)
					retVal.MaxLength = TITLE_DETAIL_MAX_LENGTH;
				return retVal;
			}
			return null;
		}

		/// <summary>
		/// Matches the tree's default columns except that EntityIcon comes first. That column shows
		/// the diff-state and change-order images registered in BaseGridState.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.Columns.Clear();
			this.Columns.Add("EntityIcon");
			this.Columns.Add("Number");
            this.Columns.Add("Equivalence");
			this.Columns.Add("ItemDetailId{Internal}");
			this.Columns.Add("ItemQty{Internal}");
			this.Columns.Add("ItemAssocFile{Internal}");
			this.Columns.Add("CategoryName");
			this.Columns.Add("Title(Item,CO)");
			this.Columns.Add("Description(Item,CO)");
            this.Columns.Add("ControlledByChangeOrder");
		}
	}
}
