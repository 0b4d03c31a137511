namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The display names of the item properties the add-in computes itself (BOM quantity, detail id,
    /// associated file...), as the grids show them.
    /// </summary>
    public static class ItemPropertyDefinitionIdentifiers
    {
        public static readonly string PROP_ITEM_QTY_NAME = Resource.IDS_ITEM_QTY_NAME;
        public static readonly string PROP_ITEM_DETAILID_NAME = Resource.IDS_ITEM_DETAILID_NAME;
        public static readonly string PROP_ITEM_LATEST_OBSOLETE_NAME = Resource.IDS_ITEM_HAS_LATEST_OBSOLETE;
        public static readonly string PROP_ITEM_ASSOCFILENAME_NAME = Resource.IDS_ITEM_ASSOCFILENAME_NAME;
        public static readonly string PROP_ITEM_ASSOCFILEVERSION_NAME = Resource.IDS_ITEM_ASSOCFILEVERSION_NAME;
        public static readonly string PROP_ITEM_BOMORDER_NAME = Resource.IDS_ITEM_BOMORDER_NAME;
        public static readonly string PROP_ITEM_CHECK_DUPLICATE_NAME = Resource.IDS_ITEM_CHECK_DUPLICATE_NAME;
    }
}
