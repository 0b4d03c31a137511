/*
 * Configures an ItemBOMGridState subclass that shows RefDes data for each item. The constructor
 * stores ColumnMetaData in ColumnSetupInfo for each displayed column, replacing any entry the base
 * state made under the same key. It then moves the RefDes:Installation and RefDes:Location keys
 * from the visible columns into groupings and fixes the width of the LatestObsolete column. Reset
 * rebuilds the column list from scratch and repeats the move to groupings, so the grouped layout
 * is restored after a reset. CreateUIElement returns null for every property key.
 */
using System;
using System.Collections.Generic;
using Connectivity.Explorer.Framework;
using static Connectivity.Explorer.Framework.GridState;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Item
{
    public class ItemRevBOMShowRefDesGridState : ItemBOMGridState
    {
        public ItemRevBOMShowRefDesGridState()
            : base()
        {

            // Number can be sorted and filtered, but it cannot be edited, moved or grouped.
            ColumnMetaData numberColumn = new ColumnMetaData();
            numberColumn.Editable = false;
            numberColumn.CanBeFiltered = true;
            numberColumn.CanBeGrouped = false;
            numberColumn.CanBeMoved = false;
            numberColumn.CanBeSorted = true;
            // Every key in this constructor uses add-or-replace, so these settings override any
            // entry the base constructor made for the same key.
            if (!ColumnSetupInfo.ContainsKey("Number"))
                ColumnSetupInfo.Add("Number", numberColumn);
            else
                ColumnSetupInfo["Number"] = numberColumn;

            ColumnMetaData detailIdColumn = new ColumnMetaData();
            detailIdColumn.Editable = false;
            detailIdColumn.CanBeFiltered = true;
            detailIdColumn.CanBeGrouped = true;
            detailIdColumn.CanBeMoved = true;
            detailIdColumn.CanBeSorted = true;
            detailIdColumn.IsSortCustom = true;
            if (!ColumnSetupInfo.ContainsKey("ItemDetailId{Internal}"))
                ColumnSetupInfo.Add("ItemDetailId{Internal}", detailIdColumn);
            else
                ColumnSetupInfo["ItemDetailId{Internal}"] = detailIdColumn;

            ColumnMetaData installationColumn = new ColumnMetaData();
            installationColumn.Editable = false;
            // Installation and location cannot be filtered but can be grouped, which fits their
            // placement in Groupings below.
            installationColumn.CanBeFiltered = false;
            installationColumn.CanBeGrouped = true;
            installationColumn.CanBeMoved = true;
            installationColumn.CanBeSorted = true;
            if (!ColumnSetupInfo.ContainsKey("RefDes:Installation"))
                ColumnSetupInfo.Add("RefDes:Installation", installationColumn);
            else
                ColumnSetupInfo["RefDes:Installation"] = installationColumn;
                        
            ColumnMetaData locationColumn = new ColumnMetaData();
            locationColumn.Editable = false;
            locationColumn.CanBeFiltered = false;
            locationColumn.CanBeGrouped = true;
            locationColumn.CanBeMoved = true;
            locationColumn.CanBeSorted = true;
            if (!ColumnSetupInfo.ContainsKey("RefDes:Location"))
                ColumnSetupInfo.Add("RefDes:Location", locationColumn);
            else
                ColumnSetupInfo["RefDes:Location"] = locationColumn;


            ColumnMetaData tagColumn = new ColumnMetaData();
            tagColumn.Editable = false;
            tagColumn.CanBeFiltered = true;
            tagColumn.CanBeGrouped = true;
            tagColumn.CanBeMoved = true;
            tagColumn.CanBeSorted = true;
            if (!ColumnSetupInfo.ContainsKey("RefDes:Tag"))
                ColumnSetupInfo.Add("RefDes:Tag", tagColumn);
            else
                ColumnSetupInfo["RefDes:Tag"] = tagColumn;

          

            ColumnMetaData quantityColumn = new ColumnMetaData();
            // Quantity is the only column marked editable in this state.
            quantityColumn.Editable = true;
            quantityColumn.CanBeFiltered = true;
            quantityColumn.CanBeGrouped = true;
            quantityColumn.CanBeMoved = true;
            quantityColumn.CanBeSorted = true;
            quantityColumn.IsSortCustom = true;
            if (!ColumnSetupInfo.ContainsKey("ItemQty{Internal}"))
                ColumnSetupInfo.Add("ItemQty{Internal}", quantityColumn);
            else
                ColumnSetupInfo["ItemQty{Internal}"] = quantityColumn;

            ColumnMetaData textColumn = new ColumnMetaData();
            textColumn.Editable = false;
            textColumn.CanBeFiltered = true;
            textColumn.CanBeGrouped = true;
            textColumn.CanBeMoved = true;
            textColumn.CanBeSorted = true;
            // A single textColumn instance is stored under Title(Item,CO), Revision and State, so
            // changing a property on it later affects all three keys.
            if (!ColumnSetupInfo.ContainsKey("Title(Item,CO)"))
                ColumnSetupInfo.Add("Title(Item,CO)", textColumn);
            else
                ColumnSetupInfo["Title(Item,CO)"] = textColumn;

            if (!ColumnSetupInfo.ContainsKey("Revision"))
                ColumnSetupInfo.Add("Revision", textColumn);
            else
                ColumnSetupInfo["Revision"] = textColumn;

            if (!ColumnSetupInfo.ContainsKey("State"))
                ColumnSetupInfo.Add("State", textColumn);
            else
                ColumnSetupInfo["State"] = textColumn;
        

            GroupByBox = true;
            
            // Each key is removed from the visible columns and then added as a grouping, so it
            // shows as a group level instead of a column.
            this.Columns.Remove("RefDes:Installation");
            this.Groupings.Add("RefDes:Installation", false);

            this.Columns.Remove("RefDes:Location");
            this.Groupings.Add("RefDes:Location", false);

            // This relies on the base state having already registered LatestObsolete{Internal};
            // the constructor never adds that key itself. Its width is fixed at 26.
            ColumnMetaData newLatestObsoleteColumnData = (ColumnMetaData)ColumnSetupInfo["LatestObsolete{Internal}"];
            newLatestObsoleteColumnData.FixedWidth = 26;

        }

        public override object CreateUIElement(string propertyKey)
        {
            return null;
        }

        public override void Reset()
        {
            base.Reset();
            // Clearing after the base reset means the list below fully replaces whatever columns
            // the base produced.
            this.Columns.Clear();
            this.Columns.Add("EntityIcon");
            this.Columns.Add("Number");
            this.Columns.Add("ItemDetailId{Internal}");
            this.Columns.Add("RefDes:Installation");
            this.Columns.Add("RefDes:Location");
            this.Columns.Add("RefDes:Tag");
            this.Columns.Add("ItemQty{Internal}");
            this.Columns.Add("Title(Item,CO)");
            this.Columns.Add("Revision");
            this.Columns.Add("LatestObsolete{Internal}");
            this.Columns.Add("State");

            // Installation and location are added and then removed immediately. The visible order
            // ends up as EntityIcon, Number, ItemDetailId, Tag, ItemQty, Title, Revision,
            // LatestObsolete, State, which is nine columns.
            this.Columns.Remove("RefDes:Installation");
            this.Columns.Remove("RefDes:Location");
            // Any existing grouping is removed before it is added again, so repeated resets keep a
            // single entry for each key, with installation added before location.
            if (this.Groupings.Contains("RefDes:Installation"))
                this.Groupings.Remove("RefDes:Installation");

            this.Groupings.Add("RefDes:Installation", false);
            if (this.Groupings.Contains("RefDes:Location"))
                this.Groupings.Remove("RefDes:Location");

            this.Groupings.Add("RefDes:Location", false);

            GroupByBox = true;

        }
    }
}
