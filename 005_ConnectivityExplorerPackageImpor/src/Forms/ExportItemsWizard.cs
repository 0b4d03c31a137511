/*
 * Holds the state of an export wizard in public fields: the IDs the user picked, the items to
 * export split into exported and unexported lists, per-item quantity details, the chosen data
 * system, BOM, mapping, output file name and format, and error and change flags. The constructor
 * only creates a PSEnumNames instance and discards it.
 */
using System;
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport.Util;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    public class ExportItemsWizard
    {
        public List<Int64> UserSelectContent;

        public List<ItemInfo> ItemsListExported;
        public List<ItemInfo> ItemsListUnexported;
        /// <summary>
        /// Items list
        /// </summary>
        public List<ItemInfo> ItemsList;//the items which will be exported
        public List<ItemExportDetailInfo> ItemExpDetList = new List<ItemExportDetailInfo>();
        public DataSystem SelectedSystem;
        public Summary WizardSummary;
        public string ExportFileFullName;
        public List<DataSystem> DataSystems;
        /// <summary>
        /// Starts at -1 until code assigns a data system ID.
        /// </summary>
        public int DataSystemIDSelected = -1;
        public BOMItemInfo BOM;
        public MappingInfo MappingInfo;
        public DataFileFormat ExportFileFormat;
        public bool IsExportError;
        public bool CheckItemChanged = false;
        public ExportItemsWizard()
        {
            new PSEnumNames();
        }
        /// <summary>
        /// Is user defined property existing
        /// </summary>
        public bool IsUDPExisting = false;
    }
    /// <summary>
    /// Pairs an item with a quantity; the detail ID starts as an empty string, not null.
    /// </summary>
    public class ItemExportDetailInfo
    {
        public ItemInfo itemBasicInfo;
        public double itemQuantity;
        public string detailID = string.Empty;
    }
}
