/*
 * Grid state for picking duplicate items. The constructor registers column metadata for a check
 * column, Number, Title, Description, CategoryName and Thumbnail. Reset makes those six the
 * visible columns in that order. CreateUIElement supplies a DevExpress check editor only for the
 * check column.
 */
using Connectivity.Explorer.Framework;
using static Connectivity.Explorer.Framework.GridState;
using DevExpress.XtraEditors.Repository;

namespace Connectivity.Explorer.Item
{
    public class SelectDuplicatesGridState : BaseGridState
    {
        public SelectDuplicatesGridState()
            : base()
        {

            ColumnMetaData desc = new ColumnMetaData();
            desc = new ColumnMetaData();
            // The check column is the only editable one here. It has a fixed width of 20 and
            // cannot be sorted, moved or grouped.
            desc.Editable = true;            
            desc.CanBeFiltered = true;
            desc.CanBeGrouped = false;                      
            desc.CanBeMoved = false;
            desc.CanBeSorted = false;
            desc.FixedWidth = 20;
            if (!ColumnSetupInfo.ContainsKey("ItemCheckDuplicate{Internal}"))
                ColumnSetupInfo.Add("ItemCheckDuplicate{Internal}", desc);
            else
                ColumnSetupInfo["ItemCheckDuplicate{Internal}"] = desc;

            desc = new ColumnMetaData();
            desc.Editable = false;
            desc.CanBeFiltered = true;
            desc.CanBeGrouped = true;
            desc.CanBeMoved = true;
            desc.CanBeSorted = true;
            // Number gets its caption from the resource string instead of the property key.
            desc.Caption = Resource.IDS_ITEM_NUMBER_PROPERTY;
            if (!ColumnSetupInfo.ContainsKey("Number"))
                ColumnSetupInfo.Add("Number", desc);
            else
                ColumnSetupInfo["Number"] = desc;

            desc = new ColumnMetaData();
            desc.Editable = false;
            desc.CanBeFiltered = true;
            desc.CanBeGrouped = true;
            desc.CanBeMoved = true;
            desc.CanBeSorted = true;
            // One desc instance is shared by Title(Item,CO), Description(Item,CO) and
            // CategoryName, so later changes to it apply to all three keys.
            if (!ColumnSetupInfo.ContainsKey("Title(Item,CO)"))
                ColumnSetupInfo.Add("Title(Item,CO)", desc);
            else
                ColumnSetupInfo["Title(Item,CO)"] = desc;

            if (!ColumnSetupInfo.ContainsKey("Description(Item,CO)"))
                ColumnSetupInfo.Add("Description(Item,CO)", desc);
            else
                ColumnSetupInfo["Description(Item,CO)"] = desc;

            if (!ColumnSetupInfo.ContainsKey("CategoryName"))
                ColumnSetupInfo.Add("CategoryName", desc);
            else
                ColumnSetupInfo["CategoryName"] = desc;

            // For Thumbnail only grouping, filtering and sorting are switched off; every other
            // setting keeps the ColumnMetaData defaults.
            desc = new ColumnMetaData();
            desc.CanBeGrouped = false;
            desc.CanBeFiltered = false;
            desc.CanBeSorted = false;

            if (!ColumnSetupInfo.ContainsKey("Thumbnail"))
                ColumnSetupInfo.Add("Thumbnail", desc);
            else
                ColumnSetupInfo["Thumbnail"] = desc;
                    
        }

        public override object CreateUIElement(string propertyKey)
        {
            // An exact string comparison selects the key, and each call returns a new
            // RepositoryItemCheckEdit; every other key gets null.
            if (propertyKey == "ItemCheckDuplicate{Internal}")
                return new RepositoryItemCheckEdit();
            else            
                return null;
        }

        public override void Reset()
        {
            base.Reset();
            // Clearing after the base reset leaves exactly the six columns added below.
            Columns.Clear();
            Columns.Add("ItemCheckDuplicate{Internal}");
            Columns.Add("Number");
            Columns.Add("Title(Item,CO)");
            Columns.Add("Description(Item,CO)");
            Columns.Add("CategoryName");
            Columns.Add("Thumbnail");

        }

    }
}
