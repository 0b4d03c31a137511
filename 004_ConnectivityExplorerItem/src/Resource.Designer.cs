namespace Connectivity.Explorer.Item {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Connectivity.Explorer.Item.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap AddWaterMarkItem_16 {
            get {
                object obj = ResourceManager.GetObject("AddWaterMarkItem_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string AllItemsStyleName {
            get {
                return ResourceManager.GetString("AllItemsStyleName", resourceCulture);
            }
        }
        
        public static string AssocFileLinkTypeBlank {
            get {
                return ResourceManager.GetString("AssocFileLinkTypeBlank", resourceCulture);
            }
        }
        
        public static string AssocFileLinkTypeFieldName {
            get {
                return ResourceManager.GetString("AssocFileLinkTypeFieldName", resourceCulture);
            }
        }
        
        public static string AssocFileLinkTypePrimary {
            get {
                return ResourceManager.GetString("AssocFileLinkTypePrimary", resourceCulture);
            }
        }
        
        public static string AssocFileLinkTypePrimarySubcomponent {
            get {
                return ResourceManager.GetString("AssocFileLinkTypePrimarySubcomponent", resourceCulture);
            }
        }
        
        public static string AssocFileLinkTypeSecondary {
            get {
                return ResourceManager.GetString("AssocFileLinkTypeSecondary", resourceCulture);
            }
        }
        
        public static string AssocFileLinkTypeSecondarySubcomponent {
            get {
                return ResourceManager.GetString("AssocFileLinkTypeSecondarySubcomponent", resourceCulture);
            }
        }
        
        public static string AssocFileLinkTypeStandard {
            get {
                return ResourceManager.GetString("AssocFileLinkTypeStandard", resourceCulture);
            }
        }
        
        public static string AssocFileTypeAttachment {
            get {
                return ResourceManager.GetString("AssocFileTypeAttachment", resourceCulture);
            }
        }
        
        public static string AssocFileTypeComposition {
            get {
                return ResourceManager.GetString("AssocFileTypeComposition", resourceCulture);
            }
        }
        
        public static string AssocFileTypeFieldName {
            get {
                return ResourceManager.GetString("AssocFileTypeFieldName", resourceCulture);
            }
        }
        
        public static string AssocFileTypePinned {
            get {
                return ResourceManager.GetString("AssocFileTypePinned", resourceCulture);
            }
        }
        
        public static string BOM_COMPARE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("BOM_COMPARE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string BOM_COMPARE_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("BOM_COMPARE_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap ChangeOrder_Vis_32 {
            get {
                object obj = ResourceManager.GetObject("ChangeOrder_Vis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string ChangeRevisionDialog_ReviseErrorInfoText {
            get {
                return ResourceManager.GetString("ChangeRevisionDialog_ReviseErrorInfoText", resourceCulture);
            }
        }
        
        public static string ChangeRevisionDialog_RevisionUnavailable {
            get {
                return ResourceManager.GetString("ChangeRevisionDialog_RevisionUnavailable", resourceCulture);
            }
        }
        
        public static string DeleteEntityType_MessageBoxContent {
            get {
                return ResourceManager.GetString("DeleteEntityType_MessageBoxContent", resourceCulture);
            }
        }
        
        public static string DeleteEntityType_MessageBoxTitle {
            get {
                return ResourceManager.GetString("DeleteEntityType_MessageBoxTitle", resourceCulture);
            }
        }
        
        public static string DeleteEntityType_RestrictionDialogTitle {
            get {
                return ResourceManager.GetString("DeleteEntityType_RestrictionDialogTitle", resourceCulture);
            }
        }
        
        public static string DeleteEntityType_RestrictionInfo {
            get {
                return ResourceManager.GetString("DeleteEntityType_RestrictionInfo", resourceCulture);
            }
        }
        
        public static string DeleteEntityType_RestrictionList {
            get {
                return ResourceManager.GetString("DeleteEntityType_RestrictionList", resourceCulture);
            }
        }
        
        public static string DeleteEntityType_RestrictionReason {
            get {
                return ResourceManager.GetString("DeleteEntityType_RestrictionReason", resourceCulture);
            }
        }
        
        public static string DeleteEntityType_RestrictionSeparator {
            get {
                return ResourceManager.GetString("DeleteEntityType_RestrictionSeparator", resourceCulture);
            }
        }
        
        public static string deleteItemHasLinkRestriction {
            get {
                return ResourceManager.GetString("deleteItemHasLinkRestriction", resourceCulture);
            }
        }
        
        public static string DisplayNameCaption {
            get {
                return ResourceManager.GetString("DisplayNameCaption", resourceCulture);
            }
        }
        
        public static string editPropertiesAddItemMenuText {
            get {
                return ResourceManager.GetString("editPropertiesAddItemMenuText", resourceCulture);
            }
        }
        
        public static string entityOwnershipSuccessfulAssignmentDialogTitle {
            get {
                return ResourceManager.GetString("entityOwnershipSuccessfulAssignmentDialogTitle", resourceCulture);
            }
        }
        
        public static string entityOwnershipSuccessfulAssignmentMessage {
            get {
                return ResourceManager.GetString("entityOwnershipSuccessfulAssignmentMessage", resourceCulture);
            }
        }
        
        public static string EntityTypesDialog_ColumnCaption_TypeName {
            get {
                return ResourceManager.GetString("EntityTypesDialog_ColumnCaption_TypeName", resourceCulture);
            }
        }
        
        public static string EntityTypesDialog_LabelText {
            get {
                return ResourceManager.GetString("EntityTypesDialog_LabelText", resourceCulture);
            }
        }
        
        public static string EntityTypesDialog_Title {
            get {
                return ResourceManager.GetString("EntityTypesDialog_Title", resourceCulture);
            }
        }
        
        public static string IDS_ACTION_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ACTION_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ADD_EXISTING_PROPERTY_WARNING_MSG {
            get {
                return ResourceManager.GetString("IDS_ADD_EXISTING_PROPERTY_WARNING_MSG", resourceCulture);
            }
        }
        
        public static string IDS_ADD_ITEM_TITLE {
            get {
                return ResourceManager.GetString("IDS_ADD_ITEM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ADD_PROPERTY_WARNING_MSG_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ADD_PROPERTY_WARNING_MSG_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNIT_OUTOFRANGE {
            get {
                return ResourceManager.GetString("IDS_ADDUNIT_OUTOFRANGE", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNITDIALOG_FORM_ADDTITLE {
            get {
                return ResourceManager.GetString("IDS_ADDUNITDIALOG_FORM_ADDTITLE", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNITDIALOG_FORM_MODIFYTITLE {
            get {
                return ResourceManager.GetString("IDS_ADDUNITDIALOG_FORM_MODIFYTITLE", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNITDIALOG_FORMATERR_TIP_INFO {
            get {
                return ResourceManager.GetString("IDS_ADDUNITDIALOG_FORMATERR_TIP_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO {
            get {
                return ResourceManager.GetString("IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO_2 {
            get {
                return ResourceManager.GetString("IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO_2", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_1 {
            get {
                return ResourceManager.GetString("IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_1", resourceCulture);
            }
        }
        
        public static string IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_2 {
            get {
                return ResourceManager.GetString("IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_2", resourceCulture);
            }
        }
        
        public static string IDS_ALL_CADPROPERTIES {
            get {
                return ResourceManager.GetString("IDS_ALL_CADPROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_ALL_ITEMPROPERTIES {
            get {
                return ResourceManager.GetString("IDS_ALL_ITEMPROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_ALL_ITEMS_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_ALL_ITEMS_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ALLITEMPROPDEF_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_ALLITEMPROPDEF_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_ALLUNITSOFMEASURE_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_ALLUNITSOFMEASURE_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_ANY {
            get {
                return ResourceManager.GetString("IDS_ANY", resourceCulture);
            }
        }
        
        public static string IDS_ASSEMBLY_ITEMS_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_ASSEMBLY_ITEMS_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGN_UPDATE_ITEM_STATUS {
            get {
                return ResourceManager.GetString("IDS_ASSIGN_UPDATE_ITEM_STATUS", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEM_VIEWRESULTS_EXPORT {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEM_VIEWRESULTS_EXPORT", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEM_VIEWRESULTS_EXPORT_CSV_FILTER {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEM_VIEWRESULTS_EXPORT_CSV_FILTER", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEM_VIEWRESULTS_EXPORT_EXCEL_FILTER {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEM_VIEWRESULTS_EXPORT_EXCEL_FILTER", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_FINDDUPLICATES_DUPLICATESCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_FINDDUPLICATES_DUPLICATESCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_FINDDUPLICATES_EQUIVVALCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_FINDDUPLICATES_EQUIVVALCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_FINDDUPLICATES_REPLACEWITHCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_FINDDUPLICATES_REPLACEWITHCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_FINDDUPLICATES_TITLE {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_FINDDUPLICATES_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_FINDDUPLICATES_TITLECOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_FINDDUPLICATES_TITLECOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_PREVIEWITEMS_TITLE {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_PREVIEWITEMS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_REPORT_FILTER {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_REPORT_FILTER", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_REVIEWITEMS_TITLE {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_REVIEWITEMS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_VIEWRESULTSLABEL {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_VIEWRESULTSLABEL", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_WIZARD_FINDDUPLICATES_NEXTBUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_WIZARD_FINDDUPLICATES_NEXTBUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_WIZARD_FINISH {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_WIZARD_FINISH", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_WIZARD_FIRST_TITLE {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_WIZARD_FIRST_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNITEMS_WIZARD_WELCOME_STRING {
            get {
                return ResourceManager.GetString("IDS_ASSIGNITEMS_WIZARD_WELCOME_STRING", resourceCulture);
            }
        }
        
        public static string IDS_ASSIGNORUPDATEITEMS_WIZARD_SECOND_TITLE {
            get {
                return ResourceManager.GetString("IDS_ASSIGNORUPDATEITEMS_WIZARD_SECOND_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ATTACH_ITEM_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_ATTACH_ITEM_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ATTACHFILES_WARNING_INFO {
            get {
                return ResourceManager.GetString("IDS_ATTACHFILES_WARNING_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ATTACHFILES_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_ATTACHFILES_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ATTACHFILESDIALOGTITLE {
            get {
                return ResourceManager.GetString("IDS_ATTACHFILESDIALOGTITLE", resourceCulture);
            }
        }
        
        public static string IDS_ATTACHMENT_CTRL_CLICK {
            get {
                return ResourceManager.GetString("IDS_ATTACHMENT_CTRL_CLICK", resourceCulture);
            }
        }
        
        public static string IDS_AUTO_COLUMN_SIZING {
            get {
                return ResourceManager.GetString("IDS_AUTO_COLUMN_SIZING", resourceCulture);
            }
        }
        
        public static string IDS_AUTODESK_PS_TITLE {
            get {
                return ResourceManager.GetString("IDS_AUTODESK_PS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_BLANK {
            get {
                return ResourceManager.GetString("IDS_BLANK", resourceCulture);
            }
        }
        
        public static string IDS_BOM_COMPARE_CIRCULAR {
            get {
                return ResourceManager.GetString("IDS_BOM_COMPARE_CIRCULAR", resourceCulture);
            }
        }
        
        public static string IDS_BOM_DATE_TODAY {
            get {
                return ResourceManager.GetString("IDS_BOM_DATE_TODAY", resourceCulture);
            }
        }
        
        public static string IDS_BOM_LEVEL_COLUMN_HEADER {
            get {
                return ResourceManager.GetString("IDS_BOM_LEVEL_COLUMN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_BOM_REVISION_EFFECTIVE {
            get {
                return ResourceManager.GetString("IDS_BOM_REVISION_EFFECTIVE", resourceCulture);
            }
        }
        
        public static string IDS_BOM_REVISION_LATEST {
            get {
                return ResourceManager.GetString("IDS_BOM_REVISION_LATEST", resourceCulture);
            }
        }
        
        public static string IDS_BOMDIFF_DATA {
            get {
                return ResourceManager.GetString("IDS_BOMDIFF_DATA", resourceCulture);
            }
        }
        
        public static string IDS_BOMDIFF_NUM {
            get {
                return ResourceManager.GetString("IDS_BOMDIFF_NUM", resourceCulture);
            }
        }
        
        public static string IDS_BOMDIFF_STRUCTURAL {
            get {
                return ResourceManager.GetString("IDS_BOMDIFF_STRUCTURAL", resourceCulture);
            }
        }
        
        public static string IDS_BOMVIEW_TITLE_ALLITEMS {
            get {
                return ResourceManager.GetString("IDS_BOMVIEW_TITLE_ALLITEMS", resourceCulture);
            }
        }
        
        public static string IDS_BOMVIEW_TITLE_NEWITEMS {
            get {
                return ResourceManager.GetString("IDS_BOMVIEW_TITLE_NEWITEMS", resourceCulture);
            }
        }
        
        public static string IDS_BOMVIEW_TITLE_UPDATEDITEMS {
            get {
                return ResourceManager.GetString("IDS_BOMVIEW_TITLE_UPDATEDITEMS", resourceCulture);
            }
        }
        
        public static string IDS_BOOLVALUE_FALSE {
            get {
                return ResourceManager.GetString("IDS_BOOLVALUE_FALSE", resourceCulture);
            }
        }
        
        public static string IDS_BOOLVALUE_TRUE {
            get {
                return ResourceManager.GetString("IDS_BOOLVALUE_TRUE", resourceCulture);
            }
        }
        
        public static string IDS_BULK_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_BULK_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_BULK_RESTRICTION_LISTING {
            get {
                return ResourceManager.GetString("IDS_BULK_RESTRICTION_LISTING", resourceCulture);
            }
        }
        
        public static string IDS_BULK_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_BULK_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_BULK_RESTRICTION_WARNING {
            get {
                return ResourceManager.GetString("IDS_BULK_RESTRICTION_WARNING", resourceCulture);
            }
        }
        
        public static string IDS_BULK_WARNING_INFO {
            get {
                return ResourceManager.GetString("IDS_BULK_WARNING_INFO", resourceCulture);
            }
        }
        
        public static string IDS_BULK_WARNING_LISTING {
            get {
                return ResourceManager.GetString("IDS_BULK_WARNING_LISTING", resourceCulture);
            }
        }
        
        public static string IDS_BULK_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_BULK_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_BULKCHGLIFECYCLE_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_BULKCHGLIFECYCLE_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_CAD_MAPPROPERTY_FORM_CAPTION {
            get {
                return ResourceManager.GetString("IDS_CAD_MAPPROPERTY_FORM_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_CADITEM_DESC {
            get {
                return ResourceManager.GetString("IDS_CADITEM_DESC", resourceCulture);
            }
        }
        
        public static string IDS_CANT_PROMOTE_DESIGN_DOCUMENT {
            get {
                return ResourceManager.GetString("IDS_CANT_PROMOTE_DESIGN_DOCUMENT", resourceCulture);
            }
        }
        
        public static string IDS_CHANGE_LIFECYCLE_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_CHANGE_LIFECYCLE_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CHANGE_NUMBER_RESTRICTION_GENERAL {
            get {
                return ResourceManager.GetString("IDS_CHANGE_NUMBER_RESTRICTION_GENERAL", resourceCulture);
            }
        }
        
        public static string IDS_CHANGE_NUMBER_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_CHANGE_NUMBER_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_CHANGE_NUMBER_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_CHANGE_NUMBER_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CHANGE_REVISION_NUMBER_RESTRICTION_GENERAL {
            get {
                return ResourceManager.GetString("IDS_CHANGE_REVISION_NUMBER_RESTRICTION_GENERAL", resourceCulture);
            }
        }
        
        public static string IDS_CHANGE_REVISION_NUMBER_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_CHANGE_REVISION_NUMBER_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_CHANGE_REVISION_NUMBER_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_CHANGE_REVISION_NUMBER_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN {
            get {
                return ResourceManager.GetString("IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN", resourceCulture);
            }
        }
        
        public static string IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN {
            get {
                return ResourceManager.GetString("IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN", resourceCulture);
            }
        }
        
        public static string IDS_CHANGEORDER_NUMSCHEM_CODE {
            get {
                return ResourceManager.GetString("IDS_CHANGEORDER_NUMSCHEM_CODE", resourceCulture);
            }
        }
        
        public static string IDS_CHANGEORDER_NUMSCHEM_DESC {
            get {
                return ResourceManager.GetString("IDS_CHANGEORDER_NUMSCHEM_DESC", resourceCulture);
            }
        }
        
        public static string IDS_CHANGEPWDERROR_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_CHANGEPWDERROR_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CHANGEPWDERROR1_MESSAGE_INFO {
            get {
                return ResourceManager.GetString("IDS_CHANGEPWDERROR1_MESSAGE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_CHANGEPWDERROR2_MESSAGE_INFO {
            get {
                return ResourceManager.GetString("IDS_CHANGEPWDERROR2_MESSAGE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_CHILD_EFF_GREATER_THAN_PARENT {
            get {
                return ResourceManager.GetString("IDS_CHILD_EFF_GREATER_THAN_PARENT", resourceCulture);
            }
        }
        
        public static string IDS_CLOSED_CANCELED_CHANGEORDER_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_CLOSED_CANCELED_CHANGEORDER_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_COMMENT {
            get {
                return ResourceManager.GetString("IDS_COMMENT", resourceCulture);
            }
        }
        
        public static string IDS_COMPARED_TO_STRING {
            get {
                return ResourceManager.GetString("IDS_COMPARED_TO_STRING", resourceCulture);
            }
        }
        
        public static string IDS_COMPLIANCE_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_COMPLIANCE_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_COMPLIANCE_RESTRICTION_WARNING {
            get {
                return ResourceManager.GetString("IDS_COMPLIANCE_RESTRICTION_WARNING", resourceCulture);
            }
        }
        
        public static string IDS_COMPONENT_PROPERTIES {
            get {
                return ResourceManager.GetString("IDS_COMPONENT_PROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_COMPONENT_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_COMPONENT_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMCONTENTITEMFILELINK {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMCONTENTITEMFILELINK", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGE {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGEITEM {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGEITEM", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGEITEMS {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGEITEMS", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_NAMEADD {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_NAMEADD", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLE {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLE", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEM {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEM", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEMFILELINK {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEMFILELINK", resourceCulture);
            }
        }
        
        public static string IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEMS {
            get {
                return ResourceManager.GetString("IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEMS", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_DELETE_REQUIRED_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_DELETE_REQUIRED_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS_CHARACTERS {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS_CHARACTERS", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS_CHARACTERS_MAXLENGTH {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS_CHARACTERS_MAXLENGTH", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS_CHARACTERS_MINLENGTH {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS_CHARACTERS_MINLENGTH", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS_DATE_MAX {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS_DATE_MAX", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS_DATE_MIN {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS_DATE_MIN", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS_NUMBER_MAX {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS_NUMBER_MAX", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_IS_NUMBER_MIN {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_IS_NUMBER_MIN", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_CASE {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_CASE", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_LISTOFVALUES {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_LISTOFVALUES", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_MAXDATE {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_MAXDATE", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_MAXLENGTH {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_MAXLENGTH", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_MAXVALUE {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_MAXVALUE", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_MINDATE {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_MINDATE", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_MINLENGTH {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_MINLENGTH", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_MINVALUE {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_MINVALUE", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_RESTRICTION_REQUIRED {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_RESTRICTION_REQUIRED", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_STRINGREQUIRED {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_STRINGREQUIRED", resourceCulture);
            }
        }
        
        public static string IDS_CONSTRAINT_VALUE_REQUIRED {
            get {
                return ResourceManager.GetString("IDS_CONSTRAINT_VALUE_REQUIRED", resourceCulture);
            }
        }
        
        public static string IDS_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_CONTROLLED_BY_CO_CTRL_CLICK {
            get {
                return ResourceManager.GetString("IDS_CONTROLLED_BY_CO_CTRL_CLICK", resourceCulture);
            }
        }
        
        public static string IDS_COPY_RESTRICTION_GENERAL {
            get {
                return ResourceManager.GetString("IDS_COPY_RESTRICTION_GENERAL", resourceCulture);
            }
        }
        
        public static string IDS_COPY_RESTRICTION_INCORRECT_TYPE {
            get {
                return ResourceManager.GetString("IDS_COPY_RESTRICTION_INCORRECT_TYPE", resourceCulture);
            }
        }
        
        public static string IDS_COPY_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_COPY_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_COPY_RESTRICTION_ITEM_CHECKED_OUT {
            get {
                return ResourceManager.GetString("IDS_COPY_RESTRICTION_ITEM_CHECKED_OUT", resourceCulture);
            }
        }
        
        public static string IDS_COPY_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_COPY_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_CREATENEWITEMREV_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_CREATENEWITEMREV_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_CSV_FILTER {
            get {
                return ResourceManager.GetString("IDS_CSV_FILTER", resourceCulture);
            }
        }
        
        public static string IDS_CSV_SAVE_ERROR_MSG {
            get {
                return ResourceManager.GetString("IDS_CSV_SAVE_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string IDS_CTRL_CLICK_ITEM_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_CTRL_CLICK_ITEM_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOM_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_CUSTOM_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMCOMPONENT_PROPERTIES {
            get {
                return ResourceManager.GetString("IDS_CUSTOMCOMPONENT_PROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_COLOR_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_COLOR_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_NOTE {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_NOTE", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTCHA {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTCHA", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTLIMIT {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTLIMIT", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTMAXLEN {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTMAXLEN", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_ARIAL {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_ARIAL", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_COURIERNEW {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_COURIERNEW", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_DOTUM {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_DOTUM", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_DOTUMCHE {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_DOTUMCHE", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_GULIM {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_GULIM", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_GULIMCHE {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_GULIMCHE", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSGOTHIC {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSGOTHIC", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSMINCHO {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSMINCHO", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSPGOTHIC {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSPGOTHIC", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSPMINCHO {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSPMINCHO", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSSANSSERIF {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSSANSSERIF", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSSERIF {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSSERIF", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_NSIMSUN {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_NSIMSUN", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_NSIMSUN_18030 {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_NSIMSUN_18030", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_PMINGLIU {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_PMINGLIU", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMHEI {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMHEI", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMSUN {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMSUN", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMSUN_18030 {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMSUN_18030", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SYMBOL {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SYMBOL", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_TAHOMA {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_TAHOMA", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_TIMESNEWROMAN {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_TIMESNEWROMAN", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONT_WINGDINGS {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONT_WINGDINGS", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_FONTNAME_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_FONTNAME_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_STATE_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_STATE_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMIZEWATERMARKDIALOG_TEXT_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_CUSTOMIZEWATERMARKDIALOG_TEXT_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_CUSTOMWATERMARKSETTINGDIALOGCAPTION {
            get {
                return ResourceManager.GetString("IDS_CUSTOMWATERMARKSETTINGDIALOGCAPTION", resourceCulture);
            }
        }
        
        public static string IDS_DATA_LOSS_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_DATA_LOSS_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_DATATYPE_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_DATATYPE_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_DATE {
            get {
                return ResourceManager.GetString("IDS_DATE", resourceCulture);
            }
        }
        
        public static string IDS_DEFAULTVALUE_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_DEFAULTVALUE_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_DEFINE_LIST_VALUES {
            get {
                return ResourceManager.GetString("IDS_DEFINE_LIST_VALUES", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_ITEM_TYPE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_DELETE_ITEM_TYPE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_ITEM_TYPE_RESTRICTION_LIST {
            get {
                return ResourceManager.GetString("IDS_DELETE_ITEM_TYPE_RESTRICTION_LIST", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_ITEM_TYPE_RESTRICTION_RESON {
            get {
                return ResourceManager.GetString("IDS_DELETE_ITEM_TYPE_RESTRICTION_RESON", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_ITEM_TYPE_RESTRICTION_SEPARATOR {
            get {
                return ResourceManager.GetString("IDS_DELETE_ITEM_TYPE_RESTRICTION_SEPARATOR", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_ITEM_TYPE_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_DELETE_ITEM_TYPE_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_OVERRIDE_QUESTION {
            get {
                return ResourceManager.GetString("IDS_DELETE_OVERRIDE_QUESTION", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_OVERRIDE_TEXT {
            get {
                return ResourceManager.GetString("IDS_DELETE_OVERRIDE_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_DELETE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_DELETE_RESTRICTIONS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_DELETE_RESTRICTIONS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_DELETEFILES_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_DELETEFILES_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_DELETEITEMITERATION_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_DELETEITEMITERATION_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_DELETEPROPERTY_MESSAGE_INFO_1 {
            get {
                return ResourceManager.GetString("IDS_DELETEPROPERTY_MESSAGE_INFO_1", resourceCulture);
            }
        }
        
        public static string IDS_DELETEPROPERTY_MESSAGE_INFO_2 {
            get {
                return ResourceManager.GetString("IDS_DELETEPROPERTY_MESSAGE_INFO_2", resourceCulture);
            }
        }
        
        public static string IDS_DELETEPROPERTY_MESSAGE_INFO_MULTIPLE {
            get {
                return ResourceManager.GetString("IDS_DELETEPROPERTY_MESSAGE_INFO_MULTIPLE", resourceCulture);
            }
        }
        
        public static string IDS_DELETEPROPERTY_MESSAGE_INFO_Plural {
            get {
                return ResourceManager.GetString("IDS_DELETEPROPERTY_MESSAGE_INFO_Plural", resourceCulture);
            }
        }
        
        public static string IDS_DELETEPROPERTY_MESSAGE_INFO_Singular {
            get {
                return ResourceManager.GetString("IDS_DELETEPROPERTY_MESSAGE_INFO_Singular", resourceCulture);
            }
        }
        
        public static string IDS_DELETEPROPERTY_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_DELETEPROPERTY_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_DESCRIPTION_COLUMN_HEADER {
            get {
                return ResourceManager.GetString("IDS_DESCRIPTION_COLUMN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_DETACH_FILE_TITLE {
            get {
                return ResourceManager.GetString("IDS_DETACH_FILE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_DETAILS_BUTTON_LEFT {
            get {
                return ResourceManager.GetString("IDS_DETAILS_BUTTON_LEFT", resourceCulture);
            }
        }
        
        public static string IDS_DETAILS_BUTTON_RIGHT {
            get {
                return ResourceManager.GetString("IDS_DETAILS_BUTTON_RIGHT", resourceCulture);
            }
        }
        
        public static string IDS_DIFF_FOR_PROPERTY_MSG {
            get {
                return ResourceManager.GetString("IDS_DIFF_FOR_PROPERTY_MSG", resourceCulture);
            }
        }
        
        public static string IDS_DISPLAYNAME_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_DISPLAYNAME_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_DOCUMENT_ITEMS_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_DOCUMENT_ITEMS_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_DUPLICATE_PROPERTY_NAME {
            get {
                return ResourceManager.GetString("IDS_DUPLICATE_PROPERTY_NAME", resourceCulture);
            }
        }
        
        public static string IDS_DWFWATERMARK_RELEASEDEFFECTIVE {
            get {
                return ResourceManager.GetString("IDS_DWFWATERMARK_RELEASEDEFFECTIVE", resourceCulture);
            }
        }
        
        public static string IDS_DWFWATERMARK_RELEASEEXPIRED {
            get {
                return ResourceManager.GetString("IDS_DWFWATERMARK_RELEASEEXPIRED", resourceCulture);
            }
        }
        
        public static string IDS_DWFWATERMARK_RELEASEPENDING {
            get {
                return ResourceManager.GetString("IDS_DWFWATERMARK_RELEASEPENDING", resourceCulture);
            }
        }
        
        public static string IDS_DWFWATERMARK_RELEASESUPERCEDED {
            get {
                return ResourceManager.GetString("IDS_DWFWATERMARK_RELEASESUPERCEDED", resourceCulture);
            }
        }
        
        public static string IDS_DWFWATERMARK_WIP {
            get {
                return ResourceManager.GetString("IDS_DWFWATERMARK_WIP", resourceCulture);
            }
        }
        
        public static string IDS_EACH {
            get {
                return ResourceManager.GetString("IDS_EACH", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_CHANGEORDER_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_EDIT_CHANGEORDER_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_EFFECTIVITY_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_EDIT_EFFECTIVITY_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_EFFECTIVITY_RESTRICTION_LISTING {
            get {
                return ResourceManager.GetString("IDS_EDIT_EFFECTIVITY_RESTRICTION_LISTING", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_EFFECTIVITY_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_EDIT_EFFECTIVITY_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_EDIT_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_ITEM_RESTRICTION_GENERAL {
            get {
                return ResourceManager.GetString("IDS_EDIT_ITEM_RESTRICTION_GENERAL", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_ITEM_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_EDIT_ITEM_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_ITEM_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_EDIT_ITEM_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_LIST_UDP_TITLE {
            get {
                return ResourceManager.GetString("IDS_EDIT_LIST_UDP_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_PREVREV_ERROR {
            get {
                return ResourceManager.GetString("IDS_EDIT_PREVREV_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_PROPERTY_NO_CHANGES {
            get {
                return ResourceManager.GetString("IDS_EDIT_PROPERTY_NO_CHANGES", resourceCulture);
            }
        }
        
        public static string IDS_EDIT_PROPERTY_SUCCESSFULLY {
            get {
                return ResourceManager.GetString("IDS_EDIT_PROPERTY_SUCCESSFULLY", resourceCulture);
            }
        }
        
        public static string IDS_EDITCREATEFORM_DEFINECUSTOMVIEWS_NAME {
            get {
                return ResourceManager.GetString("IDS_EDITCREATEFORM_DEFINECUSTOMVIEWS_NAME", resourceCulture);
            }
        }
        
        public static string IDS_EDITITEMNUMBERFORM_ERRORMESSAGE_ITEM {
            get {
                return ResourceManager.GetString("IDS_EDITITEMNUMBERFORM_ERRORMESSAGE_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_EDITITEMNUMBERFORM_ITEMNUMBEREXIST_MESSAGE_INFO {
            get {
                return ResourceManager.GetString("IDS_EDITITEMNUMBERFORM_ITEMNUMBEREXIST_MESSAGE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDITITEMNUMBERFORM_PREDEFINEDLISTNOTSELECTED_TIP_INFO {
            get {
                return ResourceManager.GetString("IDS_EDITITEMNUMBERFORM_PREDEFINEDLISTNOTSELECTED_TIP_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDITITEMNUMBERFORM_RANGEUSEDUP_MESSAGE_INFO {
            get {
                return ResourceManager.GetString("IDS_EDITITEMNUMBERFORM_RANGEUSEDUP_MESSAGE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDITITEMNUMBERFORM_SCHEMENOTACTIVE_MESSAGE_INFO {
            get {
                return ResourceManager.GetString("IDS_EDITITEMNUMBERFORM_SCHEMENOTACTIVE_MESSAGE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDITITEMNUMBERFORM_SCHEMENOTSUPPORT_MESSAGE_INFO {
            get {
                return ResourceManager.GetString("IDS_EDITITEMNUMBERFORM_SCHEMENOTSUPPORT_MESSAGE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_EDITITEMREV_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_EDITITEMREV_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_EFFECTDATE_EARLY {
            get {
                return ResourceManager.GetString("IDS_EFFECTDATE_EARLY", resourceCulture);
            }
        }
        
        public static string IDS_EFFECTIVE_DISPLAY {
            get {
                return ResourceManager.GetString("IDS_EFFECTIVE_DISPLAY", resourceCulture);
            }
        }
        
        public static string IDS_EFFECTIVITY_CELLERROR {
            get {
                return ResourceManager.GetString("IDS_EFFECTIVITY_CELLERROR", resourceCulture);
            }
        }
        
        public static string IDS_ELECTRICAL_BOM_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_ELECTRICAL_BOM_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ELECTRICAL_ITEMS_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_ELECTRICAL_ITEMS_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ELECTRICAL_PROJECT_ITEMS_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_ELECTRICAL_PROJECT_ITEMS_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_EMPTYGRID_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_EMPTYGRID_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_ENTER_ITEMNUMBER_FIRST {
            get {
                return ResourceManager.GetString("IDS_ENTER_ITEMNUMBER_FIRST", resourceCulture);
            }
        }
        
        public static string IDS_ERPADMINISTRATIONDIALOG_FORM_TITLE {
            get {
                return ResourceManager.GetString("IDS_ERPADMINISTRATIONDIALOG_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ERPCONTROL_TITLE {
            get {
                return ResourceManager.GetString("IDS_ERPCONTROL_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ERR_UNKNOWN {
            get {
                return ResourceManager.GetString("IDS_ERR_UNKNOWN", resourceCulture);
            }
        }
        
        public static string IDS_ERROR {
            get {
                return ResourceManager.GetString("IDS_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_ERROR_PARSINGFILE {
            get {
                return ResourceManager.GetString("IDS_ERROR_PARSINGFILE", resourceCulture);
            }
        }
        
        public static string IDS_ERROREDITITEMNUMBERFORM_DETAILBUTTONA_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_ERROREDITITEMNUMBERFORM_DETAILBUTTONA_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_ERROREDITITEMNUMBERFORM_DETAILBUTTONB_BUTTON_TEXT {
            get {
                return ResourceManager.GetString("IDS_ERROREDITITEMNUMBERFORM_DETAILBUTTONB_BUTTON_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_EXCEL_2007_FILTER {
            get {
                return ResourceManager.GetString("IDS_EXCEL_2007_FILTER", resourceCulture);
            }
        }
        
        public static string IDS_EXCEL_FILTER {
            get {
                return ResourceManager.GetString("IDS_EXCEL_FILTER", resourceCulture);
            }
        }
        
        public static string IDS_EXCEL_NOT_INSTALLED_ERROR_MSG {
            get {
                return ResourceManager.GetString("IDS_EXCEL_NOT_INSTALLED_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string IDS_EXCEL_SAVE_ERROR_MSG {
            get {
                return ResourceManager.GetString("IDS_EXCEL_SAVE_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string IDS_EXPIRED_DISPLAY {
            get {
                return ResourceManager.GetString("IDS_EXPIRED_DISPLAY", resourceCulture);
            }
        }
        
        public static string IDS_EXPIREDATE_EARLY {
            get {
                return ResourceManager.GetString("IDS_EXPIREDATE_EARLY", resourceCulture);
            }
        }
        
        public static string IDS_EXPIREDATE_EARLYTHAN_EFFECTDATE {
            get {
                return ResourceManager.GetString("IDS_EXPIREDATE_EARLYTHAN_EFFECTDATE", resourceCulture);
            }
        }
        
        public static string IDS_EXPORT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_EXPORT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_EXPORT_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_EXPORT_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_FILE_CHECKED_OUT {
            get {
                return ResourceManager.GetString("IDS_FILE_CHECKED_OUT", resourceCulture);
            }
        }
        
        public static string IDS_FILE_CLOAKED_DIALOG_REASON {
            get {
                return ResourceManager.GetString("IDS_FILE_CLOAKED_DIALOG_REASON", resourceCulture);
            }
        }
        
        public static string IDS_FILE_CLOAKED_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_FILE_CLOAKED_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_FILE_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_FILE_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_FILE_CONSTRAINT_RESTRICTION_REQUIRED {
            get {
                return ResourceManager.GetString("IDS_FILE_CONSTRAINT_RESTRICTION_REQUIRED", resourceCulture);
            }
        }
        
        public static string IDS_FILE_OLD {
            get {
                return ResourceManager.GetString("IDS_FILE_OLD", resourceCulture);
            }
        }
        
        public static string IDS_FILE_SELECTION_ERROR {
            get {
                return ResourceManager.GetString("IDS_FILE_SELECTION_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_FILE_WARNING_PROPERTY_COMPLIANCE_INFO {
            get {
                return ResourceManager.GetString("IDS_FILE_WARNING_PROPERTY_COMPLIANCE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_FILEDETACH_ITEMLINK_PREVENTS {
            get {
                return ResourceManager.GetString("IDS_FILEDETACH_ITEMLINK_PREVENTS", resourceCulture);
            }
        }
        
        public static string IDS_FILELIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_VALUE {
            get {
                return ResourceManager.GetString("IDS_FILELIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_FOR_ERROR_INFO {
            get {
                return ResourceManager.GetString("IDS_FOR_ERROR_INFO", resourceCulture);
            }
        }
        
        public static string IDS_GENERAL {
            get {
                return ResourceManager.GetString("IDS_GENERAL", resourceCulture);
            }
        }
        
        public static string IDS_GENERAL_ADMIN_PAGE_TAB_NAME {
            get {
                return ResourceManager.GetString("IDS_GENERAL_ADMIN_PAGE_TAB_NAME", resourceCulture);
            }
        }
        
        public static string IDS_GENERAL_OP_LIST {
            get {
                return ResourceManager.GetString("IDS_GENERAL_OP_LIST", resourceCulture);
            }
        }
        
        public static string IDS_GENERAL_OP_TITLE {
            get {
                return ResourceManager.GetString("IDS_GENERAL_OP_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_GENERALCONTROL_ASSOCIATEDFILE_PRIMARYFILE {
            get {
                return ResourceManager.GetString("IDS_GENERALCONTROL_ASSOCIATEDFILE_PRIMARYFILE", resourceCulture);
            }
        }
        
        public static string IDS_GENERALCONTROL_ASSOCIATEDFILE_PRIMARYSUBCOMPFILE {
            get {
                return ResourceManager.GetString("IDS_GENERALCONTROL_ASSOCIATEDFILE_PRIMARYSUBCOMPFILE", resourceCulture);
            }
        }
        
        public static string IDS_GENERALCONTROL_ASSOCIATEDFILE_SECONDARYFILE {
            get {
                return ResourceManager.GetString("IDS_GENERALCONTROL_ASSOCIATEDFILE_SECONDARYFILE", resourceCulture);
            }
        }
        
        public static string IDS_GENERALCONTROL_ASSOCIATEDFILE_SECONDARYSUBCOMPFILE {
            get {
                return ResourceManager.GetString("IDS_GENERALCONTROL_ASSOCIATEDFILE_SECONDARYSUBCOMPFILE", resourceCulture);
            }
        }
        
        public static string IDS_GENERALCONTROL_ASSOCIATEDFILE_STANDARD {
            get {
                return ResourceManager.GetString("IDS_GENERALCONTROL_ASSOCIATEDFILE_STANDARD", resourceCulture);
            }
        }
        
        public static string IDS_GETTIPITEMREV_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_GETTIPITEMREV_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_ADD_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_ADD_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DATATYPE_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DATATYPE_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DEFAULTVALUE_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DEFAULTVALUE_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_TEXT {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_WARNING_INFO2 {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_WARNING_INFO2", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_WARNING_INFO3 {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_WARNING_INFO3", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_WARNING_INFO4 {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_WARNING_INFO4", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_DISPLAYNAME_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_DISPLAYNAME_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_FORM_TITLE {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_RESTRICTION_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_RESTRICTION_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_ALLITEMS {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_ALLITEMS", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_BIT {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_BIT", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_DATE {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_DATE", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_DATETIME {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_DATETIME", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_FLOAT {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_FLOAT", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_LIST {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_LIST", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_NUMBER {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_NVARCHAR {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_NVARCHAR", resourceCulture);
            }
        }
        
        public static string IDS_GLOBALPROPERTYDIALOG_STRING_TEXT {
            get {
                return ResourceManager.GetString("IDS_GLOBALPROPERTYDIALOG_STRING_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_GOTO_ITEM_NULLTEXT {
            get {
                return ResourceManager.GetString("IDS_GOTO_ITEM_NULLTEXT", resourceCulture);
            }
        }
        
        public static string IDS_HAS_EQUIVALENCE_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_HAS_EQUIVALENCE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_IMMEDIATE {
            get {
                return ResourceManager.GetString("IDS_IMMEDIATE", resourceCulture);
            }
        }
        
        public static string IDS_INADEQUATE_PERMISSIONS_TITLE {
            get {
                return ResourceManager.GetString("IDS_INADEQUATE_PERMISSIONS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_INPUT_STRING_MUST_BE_DATETIME {
            get {
                return ResourceManager.GetString("IDS_INPUT_STRING_MUST_BE_DATETIME", resourceCulture);
            }
        }
        
        public static string IDS_INPUT_STRING_MUST_BE_NUMERAL {
            get {
                return ResourceManager.GetString("IDS_INPUT_STRING_MUST_BE_NUMERAL", resourceCulture);
            }
        }
        
        public static string IDS_INPUT_STRING_MUST_BE_POSITIVE_INTEGER {
            get {
                return ResourceManager.GetString("IDS_INPUT_STRING_MUST_BE_POSITIVE_INTEGER", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_BOM_QTY_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INVALID_BOM_QTY_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_BOM_QTY_MSG {
            get {
                return ResourceManager.GetString("IDS_INVALID_BOM_QTY_MSG", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_DATE {
            get {
                return ResourceManager.GetString("IDS_INVALID_DATE", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_DATE_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_INVALID_DATE_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_DELIMITER {
            get {
                return ResourceManager.GetString("IDS_INVALID_DELIMITER", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_DELIMITER_ERROR {
            get {
                return ResourceManager.GetString("IDS_INVALID_DELIMITER_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_ITEM_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INVALID_ITEM_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_ITEM_NUMBER_CAPTION {
            get {
                return ResourceManager.GetString("IDS_INVALID_ITEM_NUMBER_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_ITEMNUMBER {
            get {
                return ResourceManager.GetString("IDS_INVALID_ITEMNUMBER", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_LIST_VALUE {
            get {
                return ResourceManager.GetString("IDS_INVALID_LIST_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_OBJECT_TYPE {
            get {
                return ResourceManager.GetString("IDS_INVALID_OBJECT_TYPE", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_PROPERTY_NAME_WARN_MSG {
            get {
                return ResourceManager.GetString("IDS_INVALID_PROPERTY_NAME_WARN_MSG", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_SETEFFECTIVITY_DATE {
            get {
                return ResourceManager.GetString("IDS_INVALID_SETEFFECTIVITY_DATE", resourceCulture);
            }
        }
        
        public static string IDS_INVALID_UDP_VALUE {
            get {
                return ResourceManager.GetString("IDS_INVALID_UDP_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM {
            get {
                return ResourceManager.GetString("IDS_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ADD_EXISTING_PROPERTY_WARNING_MSG {
            get {
                return ResourceManager.GetString("IDS_ITEM_ADD_EXISTING_PROPERTY_WARNING_MSG", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ALL_FIELDS {
            get {
                return ResourceManager.GetString("IDS_ITEM_ALL_FIELDS", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ASSOCFILENAME_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_ASSOCFILENAME_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ASSOCFILEVERSION_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_ASSOCFILEVERSION_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ATTACHMENTFORM_PROPERTYPROVIDER {
            get {
                return ResourceManager.GetString("IDS_ITEM_ATTACHMENTFORM_PROPERTYPROVIDER", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ATTACHMENTFORM_READONLY_PROPERTYPROVIDER {
            get {
                return ResourceManager.GetString("IDS_ITEM_ATTACHMENTFORM_READONLY_PROPERTYPROVIDER", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ATTACHMENTVIEW_PROPERTYPROVIDER {
            get {
                return ResourceManager.GetString("IDS_ITEM_ATTACHMENTVIEW_PROPERTYPROVIDER", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ATTACHMENTVIEW_READONLY_PROPERTYPROVIDER {
            get {
                return ResourceManager.GetString("IDS_ITEM_ATTACHMENTVIEW_READONLY_PROPERTYPROVIDER", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ATTCHED_TO_CO_ERROR {
            get {
                return ResourceManager.GetString("IDS_ITEM_ATTCHED_TO_CO_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_BOM_FIELDS {
            get {
                return ResourceManager.GetString("IDS_ITEM_BOM_FIELDS", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_BOMORDER_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_BOMORDER_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CHANGESTATE_RESTRICTION_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ITEM_CHANGESTATE_RESTRICTION_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CHANGESTATE_RESTRICTION_MESSAGE_ITEM {
            get {
                return ResourceManager.GetString("IDS_ITEM_CHANGESTATE_RESTRICTION_MESSAGE_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CHANGESTATE_RESTRICTION_MESSAGE_PLURAL {
            get {
                return ResourceManager.GetString("IDS_ITEM_CHANGESTATE_RESTRICTION_MESSAGE_PLURAL", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CHANGESTATE_RESTRICTION_REASON_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEM_CHANGESTATE_RESTRICTION_REASON_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CHECK_DUPLICATE_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_CHECK_DUPLICATE_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CHECKED_OUT {
            get {
                return ResourceManager.GetString("IDS_ITEM_CHECKED_OUT", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CIRCULARDEPENDERROR_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CIRCULARDEPENDERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_COMPLIANCE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEM_COMPLIANCE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_COMPLIANT_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_ITEM_COMPLIANT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_CASE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_CASE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_CASENONE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_CASENONE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_DATASOURCE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_DATASOURCE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_DATASOURCE_FILE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_DATASOURCE_FILE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_DATASOURCE_ITEM {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_DATASOURCE_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_DISPLAYONITEM {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_DISPLAYONITEM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_DISPLAYONITEM_NO {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_DISPLAYONITEM_NO", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_DISPLAYONITEM_OPTIONAL {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_DISPLAYONITEM_OPTIONAL", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_DISPLAYONITEM_YES {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_DISPLAYONITEM_YES", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_LOWERCASE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_LOWERCASE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MAXDATE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MAXDATE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MAXIMUM {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MAXIMUM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MAXLENGTH {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MAXLENGTH", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MAXVALUE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MAXVALUE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MINDATE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MINDATE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MINIMUM {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MINIMUM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MINLENGTH {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MINLENGTH", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_MINVALUE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_MINVALUE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_NAMECASE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_NAMECASE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_RESTRICTION_REQUIRED {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_RESTRICTION_REQUIRED", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_SENTENCECASE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_SENTENCECASE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_UPPERCASE {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_UPPERCASE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_CONSTRAINT_VALUEREQUIRED {
            get {
                return ResourceManager.GetString("IDS_ITEM_CONSTRAINT_VALUEREQUIRED", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_DETAILID_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_DETAILID_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_EDITTINGERROR_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_ITEM_EDITTINGERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ELECTRICALPROJECT_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_ELECTRICALPROJECT_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_EQUIVALENCY_CONFLICT {
            get {
                return ResourceManager.GetString("IDS_ITEM_EQUIVALENCY_CONFLICT", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_FIELDS {
            get {
                return ResourceManager.GetString("IDS_ITEM_FIELDS", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_HAS_LATEST_OBSOLETE {
            get {
                return ResourceManager.GetString("IDS_ITEM_HAS_LATEST_OBSOLETE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ICON_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_ICON_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_INOBSOLETEERROR_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_ITEM_INOBSOLETEERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_INSTALLATION_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_INSTALLATION_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_INSTANCE_FIELDS {
            get {
                return ResourceManager.GetString("IDS_ITEM_INSTANCE_FIELDS", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_LASTUPDATE_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_ITEM_LASTUPDATE_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_LASTUPDATEBY_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_ITEM_LASTUPDATEBY_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_LOCATION_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_LOCATION_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_LOCKED {
            get {
                return ResourceManager.GetString("IDS_ITEM_LOCKED", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_MASTER {
            get {
                return ResourceManager.GetString("IDS_ITEM_MASTER", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_NONCOMPLIANT_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_ITEM_NONCOMPLIANT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_NOT_COMPLIANCE {
            get {
                return ResourceManager.GetString("IDS_ITEM_NOT_COMPLIANCE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_NOT_COMPLIANCE_POLICY {
            get {
                return ResourceManager.GetString("IDS_ITEM_NOT_COMPLIANCE_POLICY", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_NOT_EDITABLE {
            get {
                return ResourceManager.GetString("IDS_ITEM_NOT_EDITABLE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_NOT_RESTORABLE {
            get {
                return ResourceManager.GetString("IDS_ITEM_NOT_RESTORABLE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_NUMBER_COLUMN_HEADER {
            get {
                return ResourceManager.GetString("IDS_ITEM_NUMBER_COLUMN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_NUMBER_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_ITEM_NUMBER_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_OP_LIST {
            get {
                return ResourceManager.GetString("IDS_ITEM_OP_LIST", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PR_CONTROLLED_BY_CO {
            get {
                return ResourceManager.GetString("IDS_ITEM_PR_CONTROLLED_BY_CO", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PR_NO_ITEM_REPLACEMENT {
            get {
                return ResourceManager.GetString("IDS_ITEM_PR_NO_ITEM_REPLACEMENT", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PR_STATE_WIP {
            get {
                return ResourceManager.GetString("IDS_ITEM_PR_STATE_WIP", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PROJECT_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_PROJECT_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PROPERTYCHANGE_WARNING {
            get {
                return ResourceManager.GetString("IDS_ITEM_PROPERTYCHANGE_WARNING", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PROPERTYCHANGE_WARNING_CONFIRM {
            get {
                return ResourceManager.GetString("IDS_ITEM_PROPERTYCHANGE_WARNING_CONFIRM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PURGE_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ITEM_PURGE_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PURGE_NO_ITEM_VERSIONS {
            get {
                return ResourceManager.GetString("IDS_ITEM_PURGE_NO_ITEM_VERSIONS", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_PURGE_NO_ITEMS {
            get {
                return ResourceManager.GetString("IDS_ITEM_PURGE_NO_ITEMS", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_QTY_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_QTY_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_REPLACEMENT_ERROR_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEM_REPLACEMENT_ERROR_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_ACCESS_BAR_LABEL_3 {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_ACCESS_BAR_LABEL_3", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_BAR_LABEL {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_BAR_LABEL", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_BAR_TITLE {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_BAR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_COMMENT {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_COMMENT", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_FORM_TITLE {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_ITEM {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_PROGRESSBAR_LABEL_3 {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_PROGRESSBAR_LABEL_3", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_PROGRESSBAR_TOTAL_FILES_LABEL {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_PROGRESSBAR_TOTAL_FILES_LABEL", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_RESTRICTION_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_RESTRICTION_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_RESTRICTION_LISTING {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_RESTRICTION_LISTING", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_RESTRICTION_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_RESTRICTION_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_RESTRICTION_MESSAGE_ITEM {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_RESTRICTION_MESSAGE_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_RESTRICTION_MESSAGE_PLURAL {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_RESTRICTION_MESSAGE_PLURAL", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_RESTRICTION_NO_REVISION {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_RESTRICTION_NO_REVISION", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_RESTORE_RESTRICTION_WARNING {
            get {
                return ResourceManager.GetString("IDS_ITEM_RESTORE_RESTRICTION_WARNING", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_REVISION_NUMBER_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_ITEM_REVISION_NUMBER_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ROLLBACK_RESTRICTION_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ITEM_ROLLBACK_RESTRICTION_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ROLLBACK_RESTRICTION_LISTING {
            get {
                return ResourceManager.GetString("IDS_ITEM_ROLLBACK_RESTRICTION_LISTING", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ROLLBACK_RESTRICTION_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_ITEM_ROLLBACK_RESTRICTION_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ROLLBACK_RESTRICTION_MESSAGE_ITEM {
            get {
                return ResourceManager.GetString("IDS_ITEM_ROLLBACK_RESTRICTION_MESSAGE_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ROLLBACK_RESTRICTION_MESSAGE_PLURAL {
            get {
                return ResourceManager.GetString("IDS_ITEM_ROLLBACK_RESTRICTION_MESSAGE_PLURAL", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_ROLLBACK_RESTRICTION_WARNING {
            get {
                return ResourceManager.GetString("IDS_ITEM_ROLLBACK_RESTRICTION_WARNING", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_TAG_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEM_TAG_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_TITLE_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_ITEM_TITLE_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_VAULT_STATUS_GOLD_LOCK {
            get {
                return ResourceManager.GetString("IDS_ITEM_VAULT_STATUS_GOLD_LOCK", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_VAULT_STATUS_SILVER_LOCK {
            get {
                return ResourceManager.GetString("IDS_ITEM_VAULT_STATUS_SILVER_LOCK", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_WARNING_PROPERTY_COMPLIANCE_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEM_WARNING_PROPERTY_COMPLIANCE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ITEM_WARNING_PROPERTY_COMPLIANCE_LIST {
            get {
                return ResourceManager.GetString("IDS_ITEM_WARNING_PROPERTY_COMPLIANCE_LIST", resourceCulture);
            }
        }
        
        public static string IDS_ITEMBOMOBJECT_TYPE_NAME {
            get {
                return ResourceManager.GetString("IDS_ITEMBOMOBJECT_TYPE_NAME", resourceCulture);
            }
        }
        
        public static string IDS_ITEMCAD_DESC {
            get {
                return ResourceManager.GetString("IDS_ITEMCAD_DESC", resourceCulture);
            }
        }
        
        public static string IDS_ITEMCANTPROMOTECONFIGURATIONFACTORY_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEMCANTPROMOTECONFIGURATIONFACTORY_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ITEMCIRCULARDEPENDENCY_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEMCIRCULARDEPENDENCY_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ITEMCUSTOM_PROPERTIES {
            get {
                return ResourceManager.GetString("IDS_ITEMCUSTOM_PROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_ITEMFILEATTACH_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_ITEMFILEATTACH_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEMFILELINKS_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_ITEMFILELINKS_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEMINTRINSIC_PROPERTIES {
            get {
                return ResourceManager.GetString("IDS_ITEMINTRINSIC_PROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_ADD {
            get {
                return ResourceManager.GetString("IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_ADD", resourceCulture);
            }
        }
        
        public static string IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_DELETE {
            get {
                return ResourceManager.GetString("IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_DELETE", resourceCulture);
            }
        }
        
        public static string IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_MOVEDOWN {
            get {
                return ResourceManager.GetString("IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_MOVEDOWN", resourceCulture);
            }
        }
        
        public static string IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_MOVEUP {
            get {
                return ResourceManager.GetString("IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_MOVEUP", resourceCulture);
            }
        }
        
        public static string IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_FILEPROPERTIES {
            get {
                return ResourceManager.GetString("IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_FILEPROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_ITEMPROPERTIES {
            get {
                return ResourceManager.GetString("IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_ITEMPROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_UDPPROPERTIES {
            get {
                return ResourceManager.GetString("IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_UDPPROPERTIES", resourceCulture);
            }
        }
        
        public static string IDS_ITEMMASTER_QUICKSEARCH_EMPTY {
            get {
                return ResourceManager.GetString("IDS_ITEMMASTER_QUICKSEARCH_EMPTY", resourceCulture);
            }
        }
        
        public static string IDS_ITEMREVBYPROPSEARCH_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_ITEMREVBYPROPSEARCH_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEMS {
            get {
                return ResourceManager.GetString("IDS_ITEMS", resourceCulture);
            }
        }
        
        public static string IDS_ITEMSADMINPAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_ITEMSADMINPAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ITEMSTATUEINOBSOLETE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEMSTATUEINOBSOLETE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_ITEMTYPE_MAPPROPERTY_FORM_CAPTION {
            get {
                return ResourceManager.GetString("IDS_ITEMTYPE_MAPPROPERTY_FORM_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_ITEMWASOPEN_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_ITEMWASOPEN_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_LAST7DAYS_ITEMS_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_LAST7DAYS_ITEMS_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_LATEST {
            get {
                return ResourceManager.GetString("IDS_LATEST", resourceCulture);
            }
        }
        
        public static string IDS_LENGTH_MUST_NOT_LESS_THAN_ZERO {
            get {
                return ResourceManager.GetString("IDS_LENGTH_MUST_NOT_LESS_THAN_ZERO", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_CO_CONTROLLED {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_CO_CONTROLLED", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_PERMISSION_ERROR_MSG {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_PERMISSION_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_CHECKED_OUT {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_CHECKED_OUT", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_EDITED_SINCE_LAST_RELEASED {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_EDITED_SINCE_LAST_RELEASED", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_FILE {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_FILE", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_INVALID_CHILD_TRANSITION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_INVALID_CHILD_TRANSITION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_INVALID_PARENT_TRANSITION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_INVALID_PARENT_TRANSITION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_INVALID_TRANSITION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_INVALID_TRANSITION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_ITEM {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_LOCKED {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_LOCKED", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_RESTRICTION_NOT_AT_TIP {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_RESTRICTION_NOT_AT_TIP", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_STATE_COLUMN_HEADER {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_STATE_COLUMN_HEADER", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLE_TABLE_NAME {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLE_TABLE_NAME", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLECHGRES_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLECHGRES_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDEF_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDEF_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_DESCRIPTION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE1 {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE1", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE2 {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE2", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE4 {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE4", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_FORM_TITLE {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_FROMSTATE_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_FROMSTATE_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_VALUE {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEDIALOG_TOSTATE_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEDIALOG_TOSTATE_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE1 {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE1", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE2 {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE2", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE3 {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE3", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE4 {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE4", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEEDITDIALOG_FORM_TITLE {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEEDITDIALOG_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_LIFECYCLEEDITDIALOG_RULE_GRIDCOLUMN_VALUE {
            get {
                return ResourceManager.GetString("IDS_LIFECYCLEEDITDIALOG_RULE_GRIDCOLUMN_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_LIST {
            get {
                return ResourceManager.GetString("IDS_LIST", resourceCulture);
            }
        }
        
        public static string IDS_LIST_UDP_BLANK_NAME_ERROR {
            get {
                return ResourceManager.GetString("IDS_LIST_UDP_BLANK_NAME_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_LISTVALUES_COLUMN_TITLE {
            get {
                return ResourceManager.GetString("IDS_LISTVALUES_COLUMN_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MANAGETYPESDIALOG_ERROR1_NULLNAME {
            get {
                return ResourceManager.GetString("IDS_MANAGETYPESDIALOG_ERROR1_NULLNAME", resourceCulture);
            }
        }
        
        public static string IDS_MANAGETYPESDIALOG_ERROR2_EXISTEDNAME {
            get {
                return ResourceManager.GetString("IDS_MANAGETYPESDIALOG_ERROR2_EXISTEDNAME", resourceCulture);
            }
        }
        
        public static string IDS_MANAGETYPESDIALOG_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MANAGETYPESDIALOG_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_BASEUOFMID_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_BASEUOFMID_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETETYPE_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETETYPE_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETETYPE_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETETYPE_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETEUNIT_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETEUNIT_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETEUNIT_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETEUNIT_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_BASEUNIT {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_BASEUNIT", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_INFO_1 {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_INFO_1", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_INFO_2 {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_INFO_2", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_INFO_3 {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_INFO_3", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_FACTOR_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_FACTOR_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_FORM_TITLE {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_STRING_ALLUNITS {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_STRING_ALLUNITS", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_STRING_AREA {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_STRING_AREA", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_STRING_LENGTH {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_STRING_LENGTH", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_STRING_MASS {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_STRING_MASS", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_STRING_QUANTITY {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_STRING_QUANTITY", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUINTSDIALOG_STRING_VOLUME {
            get {
                return ResourceManager.GetString("IDS_MANAGEUINTSDIALOG_STRING_VOLUME", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUNITDIALOG_BUTTON_MODIFY {
            get {
                return ResourceManager.GetString("IDS_MANAGEUNITDIALOG_BUTTON_MODIFY", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUNITDIALOG_BUTTON_NEW {
            get {
                return ResourceManager.GetString("IDS_MANAGEUNITDIALOG_BUTTON_NEW", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUNITSDIALOG_NAME_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MANAGEUNITSDIALOG_NAME_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MANAGEUNITSDIALOG_SYMBOL_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MANAGEUNITSDIALOG_SYMBOL_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MAPFROMCADDIALOG_RESTRICITON_TEXT {
            get {
                return ResourceManager.GetString("IDS_MAPFROMCADDIALOG_RESTRICITON_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_MAPFROMCADDIALOG_RESTRICITON_TITLE {
            get {
                return ResourceManager.GetString("IDS_MAPFROMCADDIALOG_RESTRICITON_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MAPFROMCADDIALOG_RESTRICITON_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_MAPFROMCADDIALOG_RESTRICITON_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MAPFROMCADDIALOG_RESTRICTION_WARNING_INFO2 {
            get {
                return ResourceManager.GetString("IDS_MAPFROMCADDIALOG_RESTRICTION_WARNING_INFO2", resourceCulture);
            }
        }
        
        public static string IDS_MAPFROMCADDIALOG_RESTRICTION_WARNING_INFO3 {
            get {
                return ResourceManager.GetString("IDS_MAPFROMCADDIALOG_RESTRICTION_WARNING_INFO3", resourceCulture);
            }
        }
        
        public static string IDS_MAPFROMCADDIALOG_RESTRICTION_WARNING_INFO4 {
            get {
                return ResourceManager.GetString("IDS_MAPFROMCADDIALOG_RESTRICTION_WARNING_INFO4", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROP_CADPROP {
            get {
                return ResourceManager.GetString("IDS_MAPPROP_CADPROP", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROP_ITEMPROP {
            get {
                return ResourceManager.GetString("IDS_MAPPROP_ITEMPROP", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROP_WARN_LISTTITLE {
            get {
                return ResourceManager.GetString("IDS_MAPPROP_WARN_LISTTITLE", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROP_WARN_QUEST {
            get {
                return ResourceManager.GetString("IDS_MAPPROP_WARN_QUEST", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROP_WARNING_INFO {
            get {
                return ResourceManager.GetString("IDS_MAPPROP_WARNING_INFO", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROP_WARNING_INFOM {
            get {
                return ResourceManager.GetString("IDS_MAPPROP_WARNING_INFOM", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROP_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_MAPPROP_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTY_INVALID_PRIORITY_MESSAGE_INFO {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTY_INVALID_PRIORITY_MESSAGE_INFO", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_CAD_FROM_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_CAD_FROM_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_CAD_TO_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_CAD_TO_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_ITEMTYPE_FROM_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_ITEMTYPE_FROM_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_ITEMTYPE_TO_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_ITEMTYPE_TO_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_STRING_IMAGE {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_STRING_IMAGE", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_STRING_INT {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_STRING_INT", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_STRING_TEXT {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_STRING_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_STRING_UID {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_STRING_UID", resourceCulture);
            }
        }
        
        public static string IDS_MAPPROPERTYDIALOG_STRING_YESNO {
            get {
                return ResourceManager.GetString("IDS_MAPPROPERTYDIALOG_STRING_YESNO", resourceCulture);
            }
        }
        
        public static string IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_TEXT {
            get {
                return ResourceManager.GetString("IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_TITLE {
            get {
                return ResourceManager.GetString("IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MAPTOITEMTYPEDIALOG_RESTRICTION_WARNING_INFO2 {
            get {
                return ResourceManager.GetString("IDS_MAPTOITEMTYPEDIALOG_RESTRICTION_WARNING_INFO2", resourceCulture);
            }
        }
        
        public static string IDS_MAPTOITEMTYPEDIALOG_RESTRICTION_WARNING_INFO3 {
            get {
                return ResourceManager.GetString("IDS_MAPTOITEMTYPEDIALOG_RESTRICTION_WARNING_INFO3", resourceCulture);
            }
        }
        
        public static string IDS_MAPTOITEMTYPEDIALOG_RESTRICTION_WARNING_INFO4 {
            get {
                return ResourceManager.GetString("IDS_MAPTOITEMTYPEDIALOG_RESTRICTION_WARNING_INFO4", resourceCulture);
            }
        }
        
        public static string IDS_MAXIMUM_IS_ZERO {
            get {
                return ResourceManager.GetString("IDS_MAXIMUM_IS_ZERO", resourceCulture);
            }
        }
        
        public static string IDS_MAXIMUM_LESS_MINIMUM {
            get {
                return ResourceManager.GetString("IDS_MAXIMUM_LESS_MINIMUM", resourceCulture);
            }
        }
        
        public static string IDS_MAXIMUM_MUST_BE_NUMBER {
            get {
                return ResourceManager.GetString("IDS_MAXIMUM_MUST_BE_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_EXPORT_FAILED {
            get {
                return ResourceManager.GetString("IDS_MBSI_EXPORT_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_EXPORT_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_MBSI_EXPORT_SUCCESS", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_FAILED {
            get {
                return ResourceManager.GetString("IDS_MBSI_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_PERMISSION_DENIED {
            get {
                return ResourceManager.GetString("IDS_MBSI_PERMISSION_DENIED", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_SAVEAS_FAILED {
            get {
                return ResourceManager.GetString("IDS_MBSI_SAVEAS_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_SAVEAS_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_MBSI_SAVEAS_SUCCESS", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_MBSI_SUCCESS", resourceCulture);
            }
        }
        
        public static string IDS_MBSI_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_MBSI_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_MECHANICAL_BOM_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_MECHANICAL_BOM_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_MINIMUM_EXCEED_MAXIMUM {
            get {
                return ResourceManager.GetString("IDS_MINIMUM_EXCEED_MAXIMUM", resourceCulture);
            }
        }
        
        public static string IDS_MINIMUMN_MUST_BE_NUMBER {
            get {
                return ResourceManager.GetString("IDS_MINIMUMN_MUST_BE_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_MODIFYATTACHEDPROPFORM_GRIDCOLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_MODIFYATTACHEDPROPFORM_GRIDCOLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_MODIFYATTACHEDPROPFORM_GRIDCOLUMN_CAPTION_ISATTACHED {
            get {
                return ResourceManager.GetString("IDS_MODIFYATTACHEDPROPFORM_GRIDCOLUMN_CAPTION_ISATTACHED", resourceCulture);
            }
        }
        
        public static string IDS_MULTI_LEVEL_NAME {
            get {
                return ResourceManager.GetString("IDS_MULTI_LEVEL_NAME", resourceCulture);
            }
        }
        
        public static string IDS_MULTIPLE_FILES {
            get {
                return ResourceManager.GetString("IDS_MULTIPLE_FILES", resourceCulture);
            }
        }
        
        public static string IDS_MultiPrimaryLink_Restrict_Reason {
            get {
                return ResourceManager.GetString("IDS_MultiPrimaryLink_Restrict_Reason", resourceCulture);
            }
        }
        
        public static string IDS_MUST_ENTER_A_VALUE {
            get {
                return ResourceManager.GetString("IDS_MUST_ENTER_A_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_NAME_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_NAME_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_NEW_PROPERTY_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_NEW_PROPERTY_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_NEW_PROPERTY_WARN_MSG {
            get {
                return ResourceManager.GetString("IDS_NEW_PROPERTY_WARN_MSG", resourceCulture);
            }
        }
        
        public static string IDS_NEXTREVOPTION_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_NEXTREVOPTION_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_NO {
            get {
                return ResourceManager.GetString("IDS_NO", resourceCulture);
            }
        }
        
        public static string IDS_NO_ASSOC_ITEMS {
            get {
                return ResourceManager.GetString("IDS_NO_ASSOC_ITEMS", resourceCulture);
            }
        }
        
        public static string IDS_NO_ATTACHMENTS {
            get {
                return ResourceManager.GetString("IDS_NO_ATTACHMENTS", resourceCulture);
            }
        }
        
        public static string IDS_NO_LIST_PROPERTYVALUE {
            get {
                return ResourceManager.GetString("IDS_NO_LIST_PROPERTYVALUE", resourceCulture);
            }
        }
        
        public static string IDS_NO_NUMBER_VALUE_WARNING_MSG {
            get {
                return ResourceManager.GetString("IDS_NO_NUMBER_VALUE_WARNING_MSG", resourceCulture);
            }
        }
        
        public static string IDS_NO_PROPERTY_NAME_WARN_MSG {
            get {
                return ResourceManager.GetString("IDS_NO_PROPERTY_NAME_WARN_MSG", resourceCulture);
            }
        }
        
        public static string IDS_NO_ROLLBACK_BECAUSE_CO {
            get {
                return ResourceManager.GetString("IDS_NO_ROLLBACK_BECAUSE_CO", resourceCulture);
            }
        }
        
        public static string IDS_NO_ROLLBACK_BEFORE_CO {
            get {
                return ResourceManager.GetString("IDS_NO_ROLLBACK_BEFORE_CO", resourceCulture);
            }
        }
        
        public static string IDS_NO_STATE_TO_ROLLBACK_TO {
            get {
                return ResourceManager.GetString("IDS_NO_STATE_TO_ROLLBACK_TO", resourceCulture);
            }
        }
        
        public static string IDS_NON_WIP_WARNING_INFO {
            get {
                return ResourceManager.GetString("IDS_NON_WIP_WARNING_INFO", resourceCulture);
            }
        }
        
        public static string IDS_NONE {
            get {
                return ResourceManager.GetString("IDS_NONE", resourceCulture);
            }
        }
        
        public static string IDS_NOT_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP {
            get {
                return ResourceManager.GetString("IDS_NOT_CONTROLLED_BY_CHANGE_ORDER_TOOLTIP", resourceCulture);
            }
        }
        
        public static string IDS_NOTEFFECTIVE_DISPLAY {
            get {
                return ResourceManager.GetString("IDS_NOTEFFECTIVE_DISPLAY", resourceCulture);
            }
        }
        
        public static string IDS_NOTIMPLEMENTED {
            get {
                return ResourceManager.GetString("IDS_NOTIMPLEMENTED", resourceCulture);
            }
        }
        
        public static string IDS_Null_Item_Found_Caption {
            get {
                return ResourceManager.GetString("IDS_Null_Item_Found_Caption", resourceCulture);
            }
        }
        
        public static string IDS_Null_Item_Found_Message {
            get {
                return ResourceManager.GetString("IDS_Null_Item_Found_Message", resourceCulture);
            }
        }
        
        public static string IDS_NUM_ATTACHMENTS {
            get {
                return ResourceManager.GetString("IDS_NUM_ATTACHMENTS", resourceCulture);
            }
        }
        
        public static string IDS_NUMBER {
            get {
                return ResourceManager.GetString("IDS_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_OBSOLETE {
            get {
                return ResourceManager.GetString("IDS_OBSOLETE", resourceCulture);
            }
        }
        
        public static string IDS_OBSOLETE_ITEM_NOT_INSERT {
            get {
                return ResourceManager.GetString("IDS_OBSOLETE_ITEM_NOT_INSERT", resourceCulture);
            }
        }
        
        public static string IDS_OPEN_PREVREV_ERROR {
            get {
                return ResourceManager.GetString("IDS_OPEN_PREVREV_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_PACK_ITEM_REVISION_EFFECTIVE {
            get {
                return ResourceManager.GetString("IDS_PACK_ITEM_REVISION_EFFECTIVE", resourceCulture);
            }
        }
        
        public static string IDS_PACK_ITEM_REVISION_KEYWORD {
            get {
                return ResourceManager.GetString("IDS_PACK_ITEM_REVISION_KEYWORD", resourceCulture);
            }
        }
        
        public static string IDS_PACK_ITEM_REVISION_LATEST {
            get {
                return ResourceManager.GetString("IDS_PACK_ITEM_REVISION_LATEST", resourceCulture);
            }
        }
        
        public static string IDS_PACK_ITEM_TITLE {
            get {
                return ResourceManager.GetString("IDS_PACK_ITEM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PACK_ITEM_TO_GET_TEXT {
            get {
                return ResourceManager.GetString("IDS_PACK_ITEM_TO_GET_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_PART_ITEMS_VIEW_NAME {
            get {
                return ResourceManager.GetString("IDS_PART_ITEMS_VIEW_NAME", resourceCulture);
            }
        }
        
        public static string IDS_PARTS_LIST_NAME {
            get {
                return ResourceManager.GetString("IDS_PARTS_LIST_NAME", resourceCulture);
            }
        }
        
        public static string IDS_PENDING {
            get {
                return ResourceManager.GetString("IDS_PENDING", resourceCulture);
            }
        }
        
        public static string IDS_PENDING_DISPLAY {
            get {
                return ResourceManager.GetString("IDS_PENDING_DISPLAY", resourceCulture);
            }
        }
        
        public static string IDS_PERMISSIONS_CLOAKED_FILES {
            get {
                return ResourceManager.GetString("IDS_PERMISSIONS_CLOAKED_FILES", resourceCulture);
            }
        }
        
        public static string IDS_PERMISSIONS_CLOAKED_FILES_SHORT {
            get {
                return ResourceManager.GetString("IDS_PERMISSIONS_CLOAKED_FILES_SHORT", resourceCulture);
            }
        }
        
        public static string IDS_POPULATEWAIT_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_POPULATEWAIT_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_PR_BOM_MISSING {
            get {
                return ResourceManager.GetString("IDS_PR_BOM_MISSING", resourceCulture);
            }
        }
        
        public static string IDS_PR_CHECKED_OUT {
            get {
                return ResourceManager.GetString("IDS_PR_CHECKED_OUT", resourceCulture);
            }
        }
        
        public static string IDS_PR_CHILD_STATE {
            get {
                return ResourceManager.GetString("IDS_PR_CHILD_STATE", resourceCulture);
            }
        }
        
        public static string IDS_PR_CIRCULAR_BOM_REF {
            get {
                return ResourceManager.GetString("IDS_PR_CIRCULAR_BOM_REF", resourceCulture);
            }
        }
        
        public static string IDS_PR_CO_PREVENTS_DELETE {
            get {
                return ResourceManager.GetString("IDS_PR_CO_PREVENTS_DELETE", resourceCulture);
            }
        }
        
        public static string IDS_PR_COMPONENT {
            get {
                return ResourceManager.GetString("IDS_PR_COMPONENT", resourceCulture);
            }
        }
        
        public static string IDS_PR_EFFECTIVITY_START {
            get {
                return ResourceManager.GetString("IDS_PR_EFFECTIVITY_START", resourceCulture);
            }
        }
        
        public static string IDS_PR_FILE {
            get {
                return ResourceManager.GetString("IDS_PR_FILE", resourceCulture);
            }
        }
        
        public static string IDS_PR_FILE_CONTROLLED_BY_CO {
            get {
                return ResourceManager.GetString("IDS_PR_FILE_CONTROLLED_BY_CO", resourceCulture);
            }
        }
        
        public static string IDS_PR_FILE_LOCKED {
            get {
                return ResourceManager.GetString("IDS_PR_FILE_LOCKED", resourceCulture);
            }
        }
        
        public static string IDS_PR_FILE_STATE_IN_OBSOLETE {
            get {
                return ResourceManager.GetString("IDS_PR_FILE_STATE_IN_OBSOLETE", resourceCulture);
            }
        }
        
        public static string IDS_PR_FILE_STATE_MUST_OBSOLETE {
            get {
                return ResourceManager.GetString("IDS_PR_FILE_STATE_MUST_OBSOLETE", resourceCulture);
            }
        }
        
        public static string IDS_PR_FILE_STATE_WIP {
            get {
                return ResourceManager.GetString("IDS_PR_FILE_STATE_WIP", resourceCulture);
            }
        }
        
        public static string IDS_PR_FORMAT {
            get {
                return ResourceManager.GetString("IDS_PR_FORMAT", resourceCulture);
            }
        }
        
        public static string IDS_PR_INVALID_NUMBER {
            get {
                return ResourceManager.GetString("IDS_PR_INVALID_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_PR_INVALID_TRANSITION {
            get {
                return ResourceManager.GetString("IDS_PR_INVALID_TRANSITION", resourceCulture);
            }
        }
        
        public static string IDS_PR_ITEM {
            get {
                return ResourceManager.GetString("IDS_PR_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_PR_ITEM_CONTROLLED_BY_CO {
            get {
                return ResourceManager.GetString("IDS_PR_ITEM_CONTROLLED_BY_CO", resourceCulture);
            }
        }
        
        public static string IDS_PR_ITEM_LOCKED {
            get {
                return ResourceManager.GetString("IDS_PR_ITEM_LOCKED", resourceCulture);
            }
        }
        
        public static string IDS_PR_ITEM_STATE_IN_OBSOLETE {
            get {
                return ResourceManager.GetString("IDS_PR_ITEM_STATE_IN_OBSOLETE", resourceCulture);
            }
        }
        
        public static string IDS_PR_ITEM_STATE_MUST_OBSOLETE {
            get {
                return ResourceManager.GetString("IDS_PR_ITEM_STATE_MUST_OBSOLETE", resourceCulture);
            }
        }
        
        public static string IDS_PR_LINK_PREVENTS {
            get {
                return ResourceManager.GetString("IDS_PR_LINK_PREVENTS", resourceCulture);
            }
        }
        
        public static string IDS_PR_NO_ITEM_REPLACEMENT {
            get {
                return ResourceManager.GetString("IDS_PR_NO_ITEM_REPLACEMENT", resourceCulture);
            }
        }
        
        public static string IDS_PR_OLD_VERSION {
            get {
                return ResourceManager.GetString("IDS_PR_OLD_VERSION", resourceCulture);
            }
        }
        
        public static string IDS_PR_PARENT_STATE {
            get {
                return ResourceManager.GetString("IDS_PR_PARENT_STATE", resourceCulture);
            }
        }
        
        public static string IDS_PR_PREV_RELEASED {
            get {
                return ResourceManager.GetString("IDS_PR_PREV_RELEASED", resourceCulture);
            }
        }
        
        public static string IDS_PR_PREV_RELEASED_BULK {
            get {
                return ResourceManager.GetString("IDS_PR_PREV_RELEASED_BULK", resourceCulture);
            }
        }
        
        public static string IDS_PR_PROMOTE_OR_UPDATE {
            get {
                return ResourceManager.GetString("IDS_PR_PROMOTE_OR_UPDATE", resourceCulture);
            }
        }
        
        public static string IDS_PR_PROMOTE_PHANTOM_OR_REF {
            get {
                return ResourceManager.GetString("IDS_PR_PROMOTE_PHANTOM_OR_REF", resourceCulture);
            }
        }
        
        public static string IDS_PR_REV_FORMAT_IN_USE {
            get {
                return ResourceManager.GetString("IDS_PR_REV_FORMAT_IN_USE", resourceCulture);
            }
        }
        
        public static string IDS_PR_REV_FORMAT_NON_EXISTENT {
            get {
                return ResourceManager.GetString("IDS_PR_REV_FORMAT_NON_EXISTENT", resourceCulture);
            }
        }
        
        public static string IDS_PR_REV_FORMAT_SAME {
            get {
                return ResourceManager.GetString("IDS_PR_REV_FORMAT_SAME", resourceCulture);
            }
        }
        
        public static string IDS_PR_TYPE_INVALID {
            get {
                return ResourceManager.GetString("IDS_PR_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string IDS_PR_UNIT_INVALID {
            get {
                return ResourceManager.GetString("IDS_PR_UNIT_INVALID", resourceCulture);
            }
        }
        
        public static string IDS_PR_UNKNOWN_REASON {
            get {
                return ResourceManager.GetString("IDS_PR_UNKNOWN_REASON", resourceCulture);
            }
        }
        
        public static string IDS_PR_UNKNOWN_RESTRICTION {
            get {
                return ResourceManager.GetString("IDS_PR_UNKNOWN_RESTRICTION", resourceCulture);
            }
        }
        
        public static string IDS_PREVIOUS_REVISION_WARNING_MSG {
            get {
                return ResourceManager.GetString("IDS_PREVIOUS_REVISION_WARNING_MSG", resourceCulture);
            }
        }
        
        public static string IDS_PREVIOUS_REVISION_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_PREVIOUS_REVISION_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROCESS {
            get {
                return ResourceManager.GetString("IDS_PROCESS", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_FILE_LIST {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_FILE_LIST", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_NO_NEW_VERSION_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_NO_NEW_VERSION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_NOITEM {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_NOITEM", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_OPERATION_FAILS {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_OPERATION_FAILS", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_OPERATION_FAILS_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_OPERATION_FAILS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_RESTRICTIONS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_RESTRICTIONS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTE_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROMOTE_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEFILE_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_PROMOTEFILE_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_CODE_1 {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_CODE_1", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_CODE_2 {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_CODE_2", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_CODE_3 {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_CODE_3", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_CODE_4 {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_CODE_4", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_CODE_5 {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_CODE_5", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_CODE_6 {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_CODE_6", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_RESTRICTION_GENERAL {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_RESTRICTION_GENERAL", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATE_RESTRICTION_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATE_RESTRICTION_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROMOTEUPDATEREST_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_PROMOTEUPDATEREST_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTIESCONTROL_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROPERTIESCONTROL_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTY_MAPPING_TITLE {
            get {
                return ResourceManager.GetString("IDS_PROPERTY_MAPPING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTY_PINNED_NAME {
            get {
                return ResourceManager.GetString("IDS_PROPERTY_PINNED_NAME", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTYBASEDWATERMARKSETTINGDIALOGCAPTION {
            get {
                return ResourceManager.GetString("IDS_PROPERTYBASEDWATERMARKSETTINGDIALOGCAPTION", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTYDEF_INCOMPATIBLE_VALUE {
            get {
                return ResourceManager.GetString("IDS_PROPERTYDEF_INCOMPATIBLE_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTYNAME_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_PROPERTYNAME_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_PROPERTYREPORT_ERROR {
            get {
                return ResourceManager.GetString("IDS_PROPERTYREPORT_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_PROPREPUPDATE_ERROR {
            get {
                return ResourceManager.GetString("IDS_PROPREPUPDATE_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_PROPRETYGRID_DUP_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_PROPRETYGRID_DUP_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_PROPRETYGRID_EMPTYSTRING_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_PROPRETYGRID_EMPTYSTRING_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_QUANTITY {
            get {
                return ResourceManager.GetString("IDS_QUANTITY", resourceCulture);
            }
        }
        
        public static string IDS_READ_ONLY {
            get {
                return ResourceManager.GetString("IDS_READ_ONLY", resourceCulture);
            }
        }
        
        public static string IDS_REFRESH_DATA_LOSS_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_REFRESH_DATA_LOSS_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_RELEASED {
            get {
                return ResourceManager.GetString("IDS_RELEASED", resourceCulture);
            }
        }
        
        public static string IDS_REMOVE_PROPERTY_CONFIRM_DIALOG_MESSAGE {
            get {
                return ResourceManager.GetString("IDS_REMOVE_PROPERTY_CONFIRM_DIALOG_MESSAGE", resourceCulture);
            }
        }
        
        public static string IDS_REMOVE_PROPERTY_CONFIRM_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_REMOVE_PROPERTY_CONFIRM_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_REMOVE_PROPERTY_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_REMOVE_PROPERTY_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_REMOVE_PROPERTY_WARN_MSG {
            get {
                return ResourceManager.GetString("IDS_REMOVE_PROPERTY_WARN_MSG", resourceCulture);
            }
        }
        
        public static string IDS_REPLACE_ITEM_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_REPLACE_ITEM_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_REPLACEDITEM_NOTEXISTS {
            get {
                return ResourceManager.GetString("IDS_REPLACEDITEM_NOTEXISTS", resourceCulture);
            }
        }
        
        public static string IDS_RESTORE_ITEM_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_RESTORE_ITEM_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_RESTRICTION_ITEM {
            get {
                return ResourceManager.GetString("IDS_RESTRICTION_ITEM", resourceCulture);
            }
        }
        
        public static string IDS_REV_SEQ_INVALID_FILENAME {
            get {
                return ResourceManager.GetString("IDS_REV_SEQ_INVALID_FILENAME", resourceCulture);
            }
        }
        
        public static string IDS_REV_SEQ_NULL_DELIMITER {
            get {
                return ResourceManager.GetString("IDS_REV_SEQ_NULL_DELIMITER", resourceCulture);
            }
        }
        
        public static string IDS_REVHISTORY_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_REVHISTORY_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_REVISION {
            get {
                return ResourceManager.GetString("IDS_REVISION", resourceCulture);
            }
        }
        
        public static string IDS_REVISION_LABEL {
            get {
                return ResourceManager.GetString("IDS_REVISION_LABEL", resourceCulture);
            }
        }
        
        public static string IDS_REVISION_NULL_MSG {
            get {
                return ResourceManager.GetString("IDS_REVISION_NULL_MSG", resourceCulture);
            }
        }
        
        public static string IDS_REVISION_NULL_TITLE {
            get {
                return ResourceManager.GetString("IDS_REVISION_NULL_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_REVISION_PERMISSION_ERROR_MSG {
            get {
                return ResourceManager.GetString("IDS_REVISION_PERMISSION_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string IDS_REVISION_SEQ_DUPLICATE {
            get {
                return ResourceManager.GetString("IDS_REVISION_SEQ_DUPLICATE", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONANDLIFCYCLECONTROL_TITLE {
            get {
                return ResourceManager.GetString("IDS_REVISIONANDLIFCYCLECONTROL_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONDIALOG_FORM_TITLE {
            get {
                return ResourceManager.GetString("IDS_REVISIONDIALOG_FORM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_RevisionNumberUsedUp {
            get {
                return ResourceManager.GetString("IDS_RevisionNumberUsedUp", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSCHEME_ALREADY_PRESENT {
            get {
                return ResourceManager.GetString("IDS_REVISIONSCHEME_ALREADY_PRESENT", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSCHEME_ERROR {
            get {
                return ResourceManager.GetString("IDS_REVISIONSCHEME_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSCHEME_NAME_EMPTY {
            get {
                return ResourceManager.GetString("IDS_REVISIONSCHEME_NAME_EMPTY", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQ_DET_EXPAND {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQ_DET_EXPAND", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQ_DET_SHRINK {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQ_DET_SHRINK", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQ_FILTER {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQ_FILTER", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG__RESTRICTIONS_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG__RESTRICTIONS_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_INFO1 {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_INFO1", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_INFO2 {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_INFO2", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_INFO3 {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_INFO3", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG_RESTRICTION_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG_STRING_ALPHA {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG_STRING_ALPHA", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG_STRING_ASME {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG_STRING_ASME", resourceCulture);
            }
        }
        
        public static string IDS_REVISIONSEQUENCEDIALOG_STRING_NUMERIC {
            get {
                return ResourceManager.GetString("IDS_REVISIONSEQUENCEDIALOG_STRING_NUMERIC", resourceCulture);
            }
        }
        
        public static string IDS_REVSEQ_ERROR {
            get {
                return ResourceManager.GetString("IDS_REVSEQ_ERROR", resourceCulture);
            }
        }
        
        public static string IDS_REVSEQ_NumberRestriction {
            get {
                return ResourceManager.GetString("IDS_REVSEQ_NumberRestriction", resourceCulture);
            }
        }
        
        public static string IDS_ROLLBACK_ITEM_TITLE {
            get {
                return ResourceManager.GetString("IDS_ROLLBACK_ITEM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_ROLLBACK_LIFECYCLE_MAIN_TEXT1 {
            get {
                return ResourceManager.GetString("IDS_ROLLBACK_LIFECYCLE_MAIN_TEXT1", resourceCulture);
            }
        }
        
        public static string IDS_ROLLBACK_LIFECYCLE_MAIN_TEXT2 {
            get {
                return ResourceManager.GetString("IDS_ROLLBACK_LIFECYCLE_MAIN_TEXT2", resourceCulture);
            }
        }
        
        public static string IDS_ROOT_DIRECTCHILD_NOT_INSERT {
            get {
                return ResourceManager.GetString("IDS_ROOT_DIRECTCHILD_NOT_INSERT", resourceCulture);
            }
        }
        
        public static string IDS_ROOTITEMREVISION_NOT_INSERT {
            get {
                return ResourceManager.GetString("IDS_ROOTITEMREVISION_NOT_INSERT", resourceCulture);
            }
        }
        
        public static string IDS_ROOTPARENT_NOT_INSERT {
            get {
                return ResourceManager.GetString("IDS_ROOTPARENT_NOT_INSERT", resourceCulture);
            }
        }
        
        public static string IDS_RULE_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_RULE_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_SAVE_CHANGE_BEFORE_PROCEED {
            get {
                return ResourceManager.GetString("IDS_SAVE_CHANGE_BEFORE_PROCEED", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_DATE {
            get {
                return ResourceManager.GetString("IDS_SELECT_DATE", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_LIFECYCLE {
            get {
                return ResourceManager.GetString("IDS_SELECT_LIFECYCLE", resourceCulture);
            }
        }
        
        public static string IDS_SELECT_REPLACEMENTITEM_TITLE {
            get {
                return ResourceManager.GetString("IDS_SELECT_REPLACEMENTITEM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SET_ITEM_EFFECTIVITY_TITLE {
            get {
                return ResourceManager.GetString("IDS_SET_ITEM_EFFECTIVITY_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SETEFFECT_EFFECTDATE_TITLE {
            get {
                return ResourceManager.GetString("IDS_SETEFFECT_EFFECTDATE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SETEFFECT_EXPIREDATE_TITLE {
            get {
                return ResourceManager.GetString("IDS_SETEFFECT_EXPIREDATE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SETEFFECT_ITEMNUMBER_TITLE {
            get {
                return ResourceManager.GetString("IDS_SETEFFECT_ITEMNUMBER_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SETEFFECT_NAME_TITLE {
            get {
                return ResourceManager.GetString("IDS_SETEFFECT_NAME_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_SetPrimaryLink_Restrict_Info {
            get {
                return ResourceManager.GetString("IDS_SetPrimaryLink_Restrict_Info", resourceCulture);
            }
        }
        
        public static string IDS_SetPrimaryLink_Restrict_ListText {
            get {
                return ResourceManager.GetString("IDS_SetPrimaryLink_Restrict_ListText", resourceCulture);
            }
        }
        
        public static string IDS_SetPrimaryLink_Restrict_Override_Question {
            get {
                return ResourceManager.GetString("IDS_SetPrimaryLink_Restrict_Override_Question", resourceCulture);
            }
        }
        
        public static string IDS_SetPrimaryLink_Restrict_Override_Text {
            get {
                return ResourceManager.GetString("IDS_SetPrimaryLink_Restrict_Override_Text", resourceCulture);
            }
        }
        
        public static string IDS_SetPrimaryLink_Restrict_Title {
            get {
                return ResourceManager.GetString("IDS_SetPrimaryLink_Restrict_Title", resourceCulture);
            }
        }
        
        public static string IDS_SINGLE_LEVEL_NAME {
            get {
                return ResourceManager.GetString("IDS_SINGLE_LEVEL_NAME", resourceCulture);
            }
        }
        
        public static string IDS_SITESETTINGSCONTROL_TITLE {
            get {
                return ResourceManager.GetString("IDS_SITESETTINGSCONTROL_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_STANDARD_COMPONENT_EQUIVALENCE_VALUE {
            get {
                return ResourceManager.GetString("IDS_STANDARD_COMPONENT_EQUIVALENCE_VALUE", resourceCulture);
            }
        }
        
        public static string IDS_STATUSBAR {
            get {
                return ResourceManager.GetString("IDS_STATUSBAR", resourceCulture);
            }
        }
        
        public static string IDS_SUPERSEDED_DISPLAY {
            get {
                return ResourceManager.GetString("IDS_SUPERSEDED_DISPLAY", resourceCulture);
            }
        }
        
        public static string IDS_SYSTEM_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_SYSTEM_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_TESTMBS_MESSAGE_INFO_FAILED {
            get {
                return ResourceManager.GetString("IDS_TESTMBS_MESSAGE_INFO_FAILED", resourceCulture);
            }
        }
        
        public static string IDS_TESTMBS_MESSAGE_INFO_SUCCESS {
            get {
                return ResourceManager.GetString("IDS_TESTMBS_MESSAGE_INFO_SUCCESS", resourceCulture);
            }
        }
        
        public static string IDS_TESTMBS_MESSAGE_TITLE {
            get {
                return ResourceManager.GetString("IDS_TESTMBS_MESSAGE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_TEXT {
            get {
                return ResourceManager.GetString("IDS_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_THUMBNAIL_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_THUMBNAIL_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_THUMBNAIL_NAME {
            get {
                return ResourceManager.GetString("IDS_THUMBNAIL_NAME", resourceCulture);
            }
        }
        
        public static string IDS_TOOLTIP_EXPORTTOERP {
            get {
                return ResourceManager.GetString("IDS_TOOLTIP_EXPORTTOERP", resourceCulture);
            }
        }
        
        public static string IDS_TOOLTIP_LIST_VIEW {
            get {
                return ResourceManager.GetString("IDS_TOOLTIP_LIST_VIEW", resourceCulture);
            }
        }
        
        public static string IDS_TOOLTIP_SAVEASERP {
            get {
                return ResourceManager.GetString("IDS_TOOLTIP_SAVEASERP", resourceCulture);
            }
        }
        
        public static string IDS_TOOLTIP_TREE_VIEW {
            get {
                return ResourceManager.GetString("IDS_TOOLTIP_TREE_VIEW", resourceCulture);
            }
        }
        
        public static string IDS_TYPEMODE_SUFFIX_DEFAULT {
            get {
                return ResourceManager.GetString("IDS_TYPEMODE_SUFFIX_DEFAULT", resourceCulture);
            }
        }
        
        public static string IDS_UDP_DB_BOOLEAN {
            get {
                return ResourceManager.GetString("IDS_UDP_DB_BOOLEAN", resourceCulture);
            }
        }
        
        public static string IDS_UDP_DB_DATE {
            get {
                return ResourceManager.GetString("IDS_UDP_DB_DATE", resourceCulture);
            }
        }
        
        public static string IDS_UDP_DB_NUMBER {
            get {
                return ResourceManager.GetString("IDS_UDP_DB_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_UDP_DB_TEXT {
            get {
                return ResourceManager.GetString("IDS_UDP_DB_TEXT", resourceCulture);
            }
        }
        
        public static string IDS_UDP_WRONG_DATA_TYPE {
            get {
                return ResourceManager.GetString("IDS_UDP_WRONG_DATA_TYPE", resourceCulture);
            }
        }
        
        public static string IDS_UNITANDTYPECONTROL_TITLE {
            get {
                return ResourceManager.GetString("IDS_UNITANDTYPECONTROL_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UNKNOWN {
            get {
                return ResourceManager.GetString("IDS_UNKNOWN", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_ERROR_MULTIPLE_ITEMS_MSG {
            get {
                return ResourceManager.GetString("IDS_UPDATE_ERROR_MULTIPLE_ITEMS_MSG", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_ERROR_MULTIPLE_ITEMS_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_ERROR_MULTIPLE_ITEMS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_ERROR_SINGLE_ITEM_MSG {
            get {
                return ResourceManager.GetString("IDS_UPDATE_ERROR_SINGLE_ITEM_MSG", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_ERROR_SINGLE_ITEM_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_ERROR_SINGLE_ITEM_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_ERROR_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_ITEM_LIST {
            get {
                return ResourceManager.GetString("IDS_UPDATE_ITEM_LIST", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_NOT_IN_WIP {
            get {
                return ResourceManager.GetString("IDS_UPDATE_NOT_IN_WIP", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("IDS_UPDATE_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_WARNING_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_WARNING_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATE_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATEITEMFROMFILES_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_UPDATEITEMFROMFILES_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_UPDATEITEMS_EXCEPTION {
            get {
                return ResourceManager.GetString("IDS_UPDATEITEMS_EXCEPTION", resourceCulture);
            }
        }
        
        public static string IDS_UPDATEITEMS_VIEWRESULTSLABEL {
            get {
                return ResourceManager.GetString("IDS_UPDATEITEMS_VIEWRESULTSLABEL", resourceCulture);
            }
        }
        
        public static string IDS_UPDATEITEMS_WIZARD_FIRST_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATEITEMS_WIZARD_FIRST_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_UPDATEITEMS_WIZARD_SECOND_TITLE {
            get {
                return ResourceManager.GetString("IDS_UPDATEITEMS_WIZARD_SECOND_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_USERDEFINED_ITEMS_TITLE {
            get {
                return ResourceManager.GetString("IDS_USERDEFINED_ITEMS_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_USERDEFINED_PROPERTY {
            get {
                return ResourceManager.GetString("IDS_USERDEFINED_PROPERTY", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_VALUE_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_MUST_A_NUMBER {
            get {
                return ResourceManager.GetString("IDS_VALUE_MUST_A_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_NOT_COMPLY_POLICIES {
            get {
                return ResourceManager.GetString("IDS_VALUE_NOT_COMPLY_POLICIES", resourceCulture);
            }
        }
        
        public static string IDS_VALUE_NOT_MATCH_TYPE {
            get {
                return ResourceManager.GetString("IDS_VALUE_NOT_MATCH_TYPE", resourceCulture);
            }
        }
        
        public static string IDS_VAULT_ITEM_NUMBER {
            get {
                return ResourceManager.GetString("IDS_VAULT_ITEM_NUMBER", resourceCulture);
            }
        }
        
        public static string IDS_VERSION_COLUMN_CAPTION {
            get {
                return ResourceManager.GetString("IDS_VERSION_COLUMN_CAPTION", resourceCulture);
            }
        }
        
        public static string IDS_WARN_PROPERTY_FILE_SOURCE {
            get {
                return ResourceManager.GetString("IDS_WARN_PROPERTY_FILE_SOURCE", resourceCulture);
            }
        }
        
        public static string IDS_WARNING_PROPERTY_COMPLIANCE_QUESTION {
            get {
                return ResourceManager.GetString("IDS_WARNING_PROPERTY_COMPLIANCE_QUESTION", resourceCulture);
            }
        }
        
        public static string IDS_WARNING_PROPERTY_COMPLIANCE_TITLE {
            get {
                return ResourceManager.GetString("IDS_WARNING_PROPERTY_COMPLIANCE_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_WARNING_TITLE {
            get {
                return ResourceManager.GetString("IDS_WARNING_TITLE", resourceCulture);
            }
        }
        
        public static string IDS_WIP {
            get {
                return ResourceManager.GetString("IDS_WIP", resourceCulture);
            }
        }
        
        public static string IDS_YES {
            get {
                return ResourceManager.GetString("IDS_YES", resourceCulture);
            }
        }
        
        public static string ITEM_ADD_REMOVE_PROP_RESTRICTION__TITLE {
            get {
                return ResourceManager.GetString("ITEM_ADD_REMOVE_PROP_RESTRICTION__TITLE", resourceCulture);
            }
        }
        
        public static string ITEM_ADD_REMOVE_PROP_RESTRICTION_INFO {
            get {
                return ResourceManager.GetString("ITEM_ADD_REMOVE_PROP_RESTRICTION_INFO", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Item_Vis_32 {
            get {
                object obj = ResourceManager.GetObject("Item_Vis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ItemOwnershipGroupColumnTitle {
            get {
                return ResourceManager.GetString("ItemOwnershipGroupColumnTitle", resourceCulture);
            }
        }
        
        public static string ItemOwnershipImageTooltip {
            get {
                return ResourceManager.GetString("ItemOwnershipImageTooltip", resourceCulture);
            }
        }
        
        public static string ItemOwnershipNameColumnTitle {
            get {
                return ResourceManager.GetString("ItemOwnershipNameColumnTitle", resourceCulture);
            }
        }
        
        public static string ItemOwnershipProgressDialogMessage1 {
            get {
                return ResourceManager.GetString("ItemOwnershipProgressDialogMessage1", resourceCulture);
            }
        }
        
        public static string ItemOwnershipProgressDialogMessage2 {
            get {
                return ResourceManager.GetString("ItemOwnershipProgressDialogMessage2", resourceCulture);
            }
        }
        
        public static string ItemOwnershipProgressDialogTitle {
            get {
                return ResourceManager.GetString("ItemOwnershipProgressDialogTitle", resourceCulture);
            }
        }
        
        public static string ItemOwnershipResultColumnTitle {
            get {
                return ResourceManager.GetString("ItemOwnershipResultColumnTitle", resourceCulture);
            }
        }
        
        public static string ItemTypeCaption {
            get {
                return ResourceManager.GetString("ItemTypeCaption", resourceCulture);
            }
        }
        
        public static string manageOwnershipStatusGridHeader {
            get {
                return ResourceManager.GetString("manageOwnershipStatusGridHeader", resourceCulture);
            }
        }
        
        public static string MultipleItemsSelectedForPropertyControl {
            get {
                return ResourceManager.GetString("MultipleItemsSelectedForPropertyControl", resourceCulture);
            }
        }
        
        public static string ownershipAssignmentCompleteText {
            get {
                return ResourceManager.GetString("ownershipAssignmentCompleteText", resourceCulture);
            }
        }
        
        public static string ownershipAssignmentPendingText {
            get {
                return ResourceManager.GetString("ownershipAssignmentPendingText", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteDialogTitle {
            get {
                return ResourceManager.GetString("PrepareForPromoteDialogTitle", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep1 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep1", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep15Text1 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep15Text1", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep1Text1 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep1Text1", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep2 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep2", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep2Text1 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep2Text1", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep2Text2 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep2Text2", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep3 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep3", resourceCulture);
            }
        }
        
        public static string PrepareForPromoteStep3Text1 {
            get {
                return ResourceManager.GetString("PrepareForPromoteStep3Text1", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionDataType_Date {
            get {
                return ResourceManager.GetString("PropertyDefinitionDataType_Date", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionDataType_Number {
            get {
                return ResourceManager.GetString("PropertyDefinitionDataType_Number", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionDataType_Text {
            get {
                return ResourceManager.GetString("PropertyDefinitionDataType_Text", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_Attachment {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_Attachment", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_CaseSensitivity {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_CaseSensitivity", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_DataSource {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_DataSource", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_DataType {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_DataType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_DefaultValue {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_DefaultValue", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_MaximumValue {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_MaximumValue", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_MinimumValue {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_MinimumValue", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionGrid_ColumnHeader_PropertyName {
            get {
                return ResourceManager.GetString("PropertyDefinitionGrid_ColumnHeader_PropertyName", resourceCulture);
            }
        }
        
        public static string PropertyManagement_DefaultConstraintSuffix {
            get {
                return ResourceManager.GetString("PropertyManagement_DefaultConstraintSuffix", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap PropertyTypeSystem_16 {
            get {
                object obj = ResourceManager.GetObject("PropertyTypeSystem_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap PropertyTypeUserDefined_16 {
            get {
                object obj = ResourceManager.GetObject("PropertyTypeUserDefined_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string PSPropertyCaptionName {
            get {
                return ResourceManager.GetString("PSPropertyCaptionName", resourceCulture);
            }
        }
        
        public static string RefDesDisplayName {
            get {
                return ResourceManager.GetString("RefDesDisplayName", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap RemoveWaterMarkItem_16 {
            get {
                object obj = ResourceManager.GetObject("RemoveWaterMarkItem_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RestrictionsDialogItems_promptText {
            get {
                return ResourceManager.GetString("RestrictionsDialogItems_promptText", resourceCulture);
            }
        }
        
        public static string VaultDisplayNameCaption {
            get {
                return ResourceManager.GetString("VaultDisplayNameCaption", resourceCulture);
            }
        }
    }
}
