namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The display names of the BOM properties the web client adds to the item property
    /// definitions itself (detail id, quantity, BOM order, associated file and its version).
    /// </summary>
    public static class ItemPropertyDefinitionIdentifiers
    {
        private static readonly ResourceUtil s_resources = new ResourceUtil("Resource");

        public static readonly string PROP_ITEM_DETAILID_NAME = s_resources.GetString("IDS_ITEM_DETAILID_NAME");
        public static readonly string PROP_ITEM_QTY_NAME = s_resources.GetString("IDS_ITEM_QTY_NAME");
        public static readonly string PROP_ITEM_BOMORDER_NAME = s_resources.GetString("IDS_ITEM_BOMORDER_NAME");
        public static readonly string PROP_ITEM_ASSOCFILENAME_NAME = s_resources.GetString("IDS_ITEM_ASSOCFILENAME_NAME");
        public static readonly string PROP_ITEM_ASSOCFILEVERSION_NAME = s_resources.GetString("IDS_ITEM_ASSOCFILEVERSION_NAME");
    }
}
