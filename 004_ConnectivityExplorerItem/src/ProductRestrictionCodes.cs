namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Codes are grouped by range: 1000s for files, 2000s for item state and links, 3000s for
    /// numbering and properties, 4000s for item editing and revisions, 10000s for BOM insertion.
    /// Values are explicit, so changing one changes what any stored or compared code means. Some
    /// numbers in a range are skipped, and 2027 and 2031 appear out of order, so a new code needs a
    /// check against every existing value to avoid a duplicate.
    /// </summary>
    public enum ProductRestrictionCodes
    {
		/// <summary>
		/// The file is checked out.
		/// </summary>
		FileCheckedOut = 1001,

		/// <summary>
		/// The file is not the latest version of the document.
		/// </summary>
		FileOldVersion = 1002,

		/// <summary>
		/// The file is linked to an item which cannot be detached.
		/// </summary>
		FileLinkedWithItemCantBeDatach = 1006,

		/// <summary>
		/// The current item is locked for editing by another user.
		/// </summary>
		ItemLocked = 2000,

		/// <summary>
		/// The current item must be in work in progress state.
		/// </summary>
		ItemStateMustBeWIP = 2001,

		/// <summary>
		/// The current item cannot be obsolete.
		/// </summary>
		ItemStateCantBeObsolete = 2002,

		/// <summary>
		/// The current item must be obsolete.
		/// </summary>
		ItemStateMustBeObsolete = 2003,

		/// <summary>
		/// The lifecycle workflow does not allow the chosen state transition.
		/// </summary>
		ItemInvalidStateTransition = 2004,

		/// <summary>
		/// A parent item is preventing the promotion/demotion of this item.
		/// </summary>
		ItemParentPreventsState = 2005,

		/// <summary>
		/// A child item is preventing the promotion/demotion of this item.
		/// </summary>
		ItemChildPreventsState = 2006,

		/// <summary>
		/// An inactive unit of measure was specified.
		/// </summary>
		ItemInvalidUnitOfMeasure = 2009,

		/// <summary>
		/// An item is being promoted or updated by another user session.
		/// </summary>
		ItemPartOfOngoingPromoteOrUpdate = 2010,

		/// <summary>
		/// The link cannot be deleted because the link has an item that requires the link.
		/// </summary>
		ItemLinkPreventsDeletion = 2011,

		/// <summary>
		/// A unique revision format is required when a new file cycle is to be created for that revision format.
		/// </summary>
		ItemRevisionFormatAlreadyInUse = 2012,

		/// <summary>
		/// You must specify a revision format other than the current format for the item.
		/// </summary>
		ItemRevisionFormatCurrentAndNewTheSame = 2013,

		/// <summary>
		/// The specified revision format does not exist.
		/// </summary>
		ItemRevisionFormatDoesNotExist = 2014,

		/// <summary>
		/// The requested item number and previous release have a conflict.
		/// </summary>
		ItemPreviouslyReleased = 2015,

		/// <summary>
		/// The item cannot be altered because it is controlled by a Change Order.
		/// </summary>
		ItemControlledByChangeOrder = 2016,

		/// <summary>
		///  When you expire an item with no replacement you must first create a replacement or expire the BOM first.
		/// </summary>
		ItemNoItemToReplaceAfterExpiration = 2017,

		/// <summary>
		/// The link cannot be created because it would result in a circular reference.
		/// </summary>
		ItemBOMLinkCircularReference = 2018,

		/// <summary>
		/// The item is not restorable in function mode.
		/// </summary>
		ItemNotRestorable = 2019,

		/// <summary>
		/// The item to which you are trying to promote has a different equivalency value.
		/// </summary>
		ItemEquivalencyConflict = 2020,

		/// <summary>
		/// The link cannot be deleted because this item is under a change order.
		/// </summary>
		ItemChangeOrderLinkPreventsDeletion = 2021,

		/// <summary>
		/// Cannot promote a phantom or reference item.
		/// </summary>
		ItemPromoteOfPhantomOrReference = 2022,

		/// <summary>
		/// The effectivity date must be immediate or a future date when updating child items in a BOM.
		/// </summary>
		ItemEffectivityStartMustBeImmediateOrFuture = 2023,

		/// <summary>
		/// No State Found to rollback to
		/// </summary>
		ItemNoStateToRollbackTo = 2024,

		/// <summary>
		/// No Rollback because of an associated CO State
		/// </summary>
		ItemNoRollbackBecauseOfAssociatedCO = 2025,

		/// <summary>
		/// No state Found Before Associated CO State
		/// </summary>
		ItemNoRollbackBeforeCO = 2028,

		/// <summary>
		/// effectivity start of child cannot be greater any parent items. The item is under the parent item (itemName version) with different effectivity dates.
		/// </summary>
		ItemEffectivityStartOfChildGreaterThanParent = 2027,

		/// <summary>
		///  The item is obsolete  and cannot be edited
		/// </summary>
		ItemIsObsolete = 2029,

		/// <summary>
		///  The item was deleted by another user  and cannot be restored
		/// </summary>
		ItemWasDeleted = 2030,

		/// <summary>
		/// Cannot promote a configuration factory item.
		/// </summary>
		ItemCantPromoteConfigurationFactory = 2033,

		/// <summary>
		/// The BOM compare action cannot be completed  because there is a circular dependency.
		/// </summary>
		BOMCompareCircularDependency = 2034,

		/// <summary>
		/// Standard components must have an equivalence value.
		/// </summary>
		ItemStandardComponentsMustHaveEquivalenceValue = 2035,

		/// <summary>
		/// Design documents cannot be promoted.
		/// </summary>
		ItemCantPromoteDesignDocument = 2036,

		/// <summary>
		/// The item cannot be edited.
		/// </summary>
		ItemNotEditable = 2037,

		/// <summary>
		/// The item has relationships  with the selected project.
		/// </summary>
		ProjectLinkDeleteRestriction = 2040,

		/// <summary>
		/// The item has relationships  with the selected custom entity.
		/// </summary>
        CustomEntityLinkDeleteRestriction = 2041,

		/// <summary>
		/// An item already exists with this name and category.
		/// </summary>
		DuplicateItemNumber = 3000,

		/// <summary>
		/// The scheme sequence key has increased to an undefined number.
		/// </summary>
		AutoFieldNumberUsedUp = 3001,

		/// <summary>
		/// Falls in the numbering range next to the numbering scheme codes.
		/// </summary>
		BadNumberingSchemeId = 3002,

		/// <summary>
		/// The numbering scheme is inactive.
		/// </summary>
		NumberingSchemeNotActive = 3003,

		/// <summary>
		/// The lifecycle cannot be changed because it is controlled by a Change Order.
		/// </summary>
		LifecyleControlledByCO = 3004,

		/// <summary>
		/// The chosen property does not pass the current constraint.
		/// </summary>
		PropertyConstraintFailure = 3100,

		/// <summary>
		/// Falls in the property range next to the property constraint code.
		/// </summary>
		ItemTypeInUse = 3101,

		/// <summary>
		/// Starts the 4000 range; unlike 2018 and 2034, it names no particular BOM action.
		/// </summary>
		ItemCircularDependency = 4000,

		/// <summary>
		/// The item is checked out for editing.
		/// </summary>
		ItemOpenForEditting = 4001,

		/// <summary>
		/// There are items that are in Obsolete state.
		/// </summary>
		ItemStateInObsolete = 4002,

		/// <summary>
		/// The item has met the maximum revision.
		/// </summary>
		RevisionNumberUsedUp = 4004,

        /// <summary>
        /// Belongs to the 2000 range by value although it is declared among the 4000 codes; its
        /// value sits between 2030 and 2033.
        /// </summary>
        ItemDestinationWasSource = 2031,

		/// <summary>
		/// Stands apart from every range, so it cannot collide with a numbered code as each range
		/// grows.
		/// </summary>
		CustomRestriction = 9999,

		/// <summary>
		/// Root Item Revision Cant Be Inserted To Bom 
		/// </summary>
		ItemRootItemRevisionCantBeInsertedToBom = 10000,

		/// <summary>
		/// Root Parent Cant Be Inserted To BOM 
		/// </summary>
		ItemRootParentCantBeInsertedToBom = 10001,

		/// <summary>
		/// Root Direct Child Cant Be Inserted To BOM 
		/// </summary>
		ItemRootDirectChildCantBeInsertedToBom = 10002,

		/// <summary>
		/// Existing Property Cant Be Added
		/// </summary>
		ItemExistingPropertyCantBeAdded = 10003

    }
}
