using System.ServiceModel.Activation;
using System;
using System.Collections;
using System.ServiceModel;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Product.Objects;
using Connectivity.Product.Services;
using System.Collections.Generic;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Web.Services.Objects.v16;
using Connectivity.Server.Common.Extensions;
// Disable warning about Obselete properties being used.
#pragma warning disable 612
#pragma warning disable 618

namespace Connectivity.Web.Services.v16
{	
	using v16 = Connectivity.Web.Services.Objects.v16;
	using ItemFileLinkTypeOptions = Connectivity.Web.Services.Objects.v16.ItemFileLinkTypeOptions;
	using ProductRestrictions = Connectivity.Web.Services.Objects.v16.ProductRestrictions;
	
	/// <summary>
	/// ItemService provides the Service Contract to the 
	/// ProductStream Item Object model.  It also employes XML Serializers
	/// so that all the objects can be Serialized as Header parameters and
	/// returned in the Request Body. The ItemService model references the
	/// Objects of the DocumentStream Object Model.
	/// </summary>	
	[ServiceContract(Name="ItemService", Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/")]
	[AspNetCompatibilityRequirements(RequirementsMode=AspNetCompatibilityRequirementsMode.Allowed)]
	[XmlSerializerFormat]
	[ServiceBehavior(Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/")]
	public class ItemService
	{
        protected const string m_ServiceName = "ItemService";
        protected const string m_ServiceSignatureChange = "1/20/2011";
        public const string UriUID = "http://AutodeskDM/Services/ItemService/1/20/2011/";
        /// <summary>
        /// These service instances are static, so every request and every thread served by this
        /// class shares the same five objects.
        /// </summary>
        protected static Product.Services.ItemService itemService = new Product.Services.ItemService();
        protected static Product.Services.ItemPropertyService itemPropService = new Product.Services.ItemPropertyService();
        protected static Product.Services.ItemRefDesPropertyService itemRefDesPropService = new Product.Services.ItemRefDesPropertyService();
        protected static Product.Services.WatermarkService watermarkService = new Product.Services.WatermarkService();
        protected static Product.Services.ItemRevisionService itemRevisionService = new Product.Services.ItemRevisionService();
		
		#region UpdateAndCommitItem(s) methods
		/// <summary>
		/// Every operation repeats the contract namespace in its Action URI. The URI must match
		/// UriUID, or the SOAP action will not route to the method.
		/// </summary>
		[OperationContract(Action="http://AutodeskDM/Services/ItemService/1/20/2011/UpdateAndCommitItems")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public void UpdateAndCommitItems(v16.ItemRevision[] itemRevisions)
		{			
			// The wire revisions are converted to core objects before the call, so the core
			// service never sees the v16 types.
			Product.Objects.ItemRevision[] revs = v16.ItemRevision.FromArray(itemRevisions);
			itemService.UpdateItems(revs);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateAndCommitItem")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision UpdateAndCommitItem(v16.ItemRevision rev, long primary, bool isPrimarySubComp, 
			long[] secondary, long[] stdComp, long[] secSubComp, v16.PinnedAttachment[] Attachments, 
			v16.PropertyInstance[] UserDefinedProperties, int activeInputs)
		{
            // This goes through the nine-argument overload, which forwards with commitChanges set
            // to true.
            return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments,
                UserDefinedProperties, activeInputs);
		}

        /// <summary>
        /// Updates the item.
        /// </summary>
        /// <param name="rev">The rev.</param>
        /// <param name="primary">The primary.</param>
        /// <param name="isPrimarySubComp">if set to <c>true</c> [is primary sub comp].</param>
        /// <param name="secondary">The secondary.</param>
        /// <param name="stdComp">The STD comp.</param>
        /// <param name="secSubComp">The sec sub comp.</param>
        /// <param name="Attachments">The attachments.</param>
        /// <param name="UserDefinedProperties">The user defined properties.</param>
        /// <param name="activeInputs">The active inputs.</param>
        /// <param name="failures">The failures.</param>
        /// <returns></returns>
        [ OperationContract( Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItem" ), SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out ) ]
        public v16.ItemRevision UpdateItem( v16.ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, v16.PinnedAttachment[] Attachments, v16.PropertyInstance[] UserDefinedProperties, int activeInputs, out v16.PropertyConstraintFailure[] failures )
        {
            // The literal false selects the overload that takes commitChanges as a bool, not the
            // one that takes a long[] of tertiary links.
            v16.ItemRevision ret = UpdateItemInternal( rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments,
                UserDefinedProperties, activeInputs, false );

            // Item Property Constraint Failures
            ArrayList failureList = itemPropService.GetPropertyConstraintFailures( new long[] { rev.m_masterId } );
            // The out parameter is filled only after the update succeeds. If the update throws,
            // the client gets the fault and no failures array.
            failures = v16.PropertyConstraintFailure.ToArray( failureList );

            return ret;
        }
		#endregion
		#region ReassignComponentsToDifferentItems methods
		[OperationContract(Action="http://AutodeskDM/Services/ItemService/1/20/2011/ReassignComponentsToDifferentItems")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
		public v16.ItemRevision[] ReassignComponentsToDifferentItems(long[] sourceItemIds, long[] destIds)
		{			
			// The service passes both id arrays through as received. Any pairing between
			// sourceItemIds and destIds is decided by the core service.
			return v16.ItemRevision.ToArray(itemService.ReassignComponentsToDifferentItems(sourceItemIds, destIds));			
		}
		
		#endregion
		#region GetItemDuplicateCandidates methods
		[OperationContract(Action="http://AutodeskDM/Services/ItemService/1/20/2011/GetItemDuplicateCandidates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
		public ItemsAndDups GetItemDuplicateCandidates(long[] itemIds)
		{			
			ItemDuplicateResults results = itemService.GetItemDuplicateCandidates(itemIds);
			// The core result is wrapped as a whole, so duplicate grouping is whatever
			// ItemDuplicateResults holds.
			return new ItemsAndDups(results);
		}
		
		#endregion
		#region UpdateItemInternal methods
		/// <summary>
		/// The overloads below only supply defaults. All of them end in the eleven-argument
		/// version, which does the actual work.
		/// </summary>
		private v16.ItemRevision UpdateItemInternal(v16.ItemRevision rev, long primary, bool isPrimarySubComp,
			long[] secondary, long[] stdComp, long[] secSubComp, v16.PinnedAttachment[] Attachments,
			v16.PropertyInstance[] UserDefinedProperties, int activeInputs)
		{
			// Here commitChanges is fixed to true and no tertiary links are passed.
			return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments,
				UserDefinedProperties, activeInputs, true);
		}

		private v16.ItemRevision UpdateItemInternal(v16.ItemRevision rev, long primary, bool isPrimarySubComp,
			long[] secondary, long[] stdComp, long[] secSubComp, v16.PinnedAttachment[] Attachments,
			v16.PropertyInstance[] UserDefinedProperties, int activeInputs, long[] tertLinks)
		{
			// This keeps the caller's tertiary links and fixes commitChanges to true.
			return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments,
				UserDefinedProperties, activeInputs, true, tertLinks);
		}

		private v16.ItemRevision UpdateItemInternal(v16.ItemRevision rev, long primary, bool isPrimarySubComp,
			long[] secondary, long[] stdComp, long[] secSubComp, v16.PinnedAttachment[] Attachments,
			v16.PropertyInstance[] UserDefinedProperties, int activeInputs, bool commitChanges)
		{
			// This forwards the caller's commitChanges and a null tertiary-link array to the final
			// overload.
			return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments,
				UserDefinedProperties, activeInputs, commitChanges, null);
		}

		private v16.ItemRevision UpdateItemInternal(v16.ItemRevision rev, long primary, bool isPrimarySubComp,
			long[] secondary, long[] stdComp, long[] secSubComp, v16.PinnedAttachment[] Attachments,
			v16.PropertyInstance[] UserDefinedProperties, int activeInputs, bool commitChanges, long[] terts)
		{
			// activeInputs flags: 1 = secondary links, 2 = attachments, 4 = user defined properties.
			if ((activeInputs & 1) != 0)
			{
				// Bit 1 governs both secondary and secondary sub-component links. stdComp is never
				// normalised and always passes through as given.
				if (secondary == null)
					secondary = new long[0];
				if (secSubComp == null)
					secSubComp = new long[0];
			}
			else
			{
				// Arrays the client sent are discarded whenever bit 1 is clear, so sending data
				// without setting the flag has no effect.
				secondary = null;
				secSubComp = null;
			}

			// Bit 2 controls attachments in the same way as bit 1 does above.
			if ((activeInputs & 2) != 0)
			{
				if (Attachments == null)
					Attachments = new v16.PinnedAttachment[0];
			}
			else
			{
				Attachments = null;
			}

			// Bit 4 controls user-defined properties in the same way.
			if ((activeInputs & 4) != 0)
			{
				if (UserDefinedProperties == null)
					UserDefinedProperties = new v16.PropertyInstance[0];
			}
			else
			{
				UserDefinedProperties = null;
			}

			// Conversion runs only for non-null arrays, which keeps the null-versus-empty
			// distinction chosen above.
			Product.Objects.PinnedAttachment[] coreAttachments = null;
			if (Attachments != null)
				coreAttachments = v16.PinnedAttachment.FromArray(Attachments);

			Core.Objects.PropertyInstance[] coreProperties = null;
			if (UserDefinedProperties != null)
				coreProperties = v16.PropertyInstance.FromArray(UserDefinedProperties);

			Product.Objects.ItemRevision coreRev = null;
			// A null rev is passed to the core service as null rather than rejected here.
			if (rev != null)
			{
				// The core revision is rebuilt field by field, and the argument order must match
				// the core constructor. The class is cast to long and the iteration number to int,
				// so an iteration number outside the int range would not survive the cast.
				coreRev = new Product.Objects.ItemRevision(rev.m_id, rev.m_revisionNumber, rev.m_lastModifiedUserName,
					rev.m_lastModifiedUserId, rev.m_lastModifiedDate, rev.m_masterId, rev.m_itemNumber, (long)rev.m_class,
					rev.m_title, rev.m_detail, rev.m_iterationId, (int)rev.m_iterationNumber, rev.m_comment, rev.m_units,
					rev.m_lifeCycleState, rev.m_unitId, rev.m_numberingSchemeID, rev.m_bomStructureID,
					rev.m_controlledByChangeOrder, rev.m_itemEffectivityStart, rev.m_itemEffectivityEnd);
			}

			// The result is wrapped in a new v16 revision, so the client receives the server's
			// values, not the object it sent.
			return new v16.ItemRevision(itemService.UpdateItem(coreRev, primary, isPrimarySubComp, secondary, stdComp,
				secSubComp, coreAttachments, coreProperties, commitChanges, terts));
		}
		#endregion
		#region DelteItems methods
		[OperationContract(Action="http://AutodeskDM/Services/ItemService/1/20/2011/DeleteItems")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
		public void DeleteItems(long[] itemMasterIds)
		{
			// This is the conditional delete. Restrictions from the core service stop it, unlike
			// DeleteItemsUnconditional below.
			itemService.DeleteItems(itemMasterIds);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/DeleteItemsUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
		public void DeleteItemsUnconditional(long[] itemMasterIds)
		{
			// This is the unconditional variant and bypasses the restriction checks that
			// DeleteItems applies.
			itemService.DeleteItemsUnconditional(itemMasterIds);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemDeleteRestrictionsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ProductRestriction[] GetItemDeleteRestrictionsByIds( long[] itemIds )
        {
            // Each core restriction is copied into a v16 wrapper. An empty restriction set gives
            // an empty array, not null.
            List<v16.ProductRestriction> restrictions = new List<v16.ProductRestriction>( );
            // Restrictions is enumerated as ProductRestriction. An element of any other type would
            // throw InvalidCastException in the foreach.
            Connectivity.Core.Exceptions.Restrictions restr = itemService.GetDeleteItemRestrictionsByIds( itemIds );
            foreach( Product.Objects.ProductRestriction res in restr )
            {
                restrictions.Add( new v16.ProductRestriction( res ) );
            }
            return restrictions.ToArray( );
        }

        #endregion

        #region Get Item Revision Information
        /// <summary>
        /// This function will return the available next revision numbers for the given item id.
        /// </summary>
        /// <param name="itemRevisionId">long</param>
        /// <returns>string[]</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetNextRevisionNumbersByItemRevisionId")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public string[] GetNextRevisionNumbersByItemRevisionId(long itemRevisionId)
		{
			// The options come straight from the core service as strings and are not filtered
			// here.
			return ItemService.itemService.GetNextRevisionOptions(itemRevisionId);
		}		

        /// <summary>
        /// This operation returns the item revision that contains the tip item iteration(or last sequential item iteration) 
        /// for the given item master id.
        /// </summary>
        /// <param name="itemMasterId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetLatestItemByItemMasterId")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision GetLatestItemByItemMasterId(long itemMasterId)
		{
			// This returns the revision that holds the tip iteration. Any missing-master handling
			// belongs to the core call or to the v16 constructor.
			return new v16.ItemRevision(ItemService.itemService.GetTipItemRevision(itemMasterId));
		}

        /// <summary>
        /// This operation gets the latest item revision in the revision history for the given item iteration id.
        /// </summary>
        /// <param name="itemId">long</param>
        /// <returns>v16.ItemRevision object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetLastestItemInRevisionByItemId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision GetLastestItemInRevisionByItemId( long itemId )
        {
            // The argument is an iteration id, not a master id.
            return new v16.ItemRevision( ItemService.itemService.GetItemRevisionByItemIterationId( itemId ) );
        }

        /// <summary>
        /// This operation returns the items that contains the tip item iteration(or last sequential item iteration)
        /// for the given item master ids.
        /// </summary>
        /// <param name="itemMasterIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetLatestItemsByItemMasterIds")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision[] GetLatestItemsByItemMasterIds(long[] itemMasterIds)
		{
			// The results keep whatever order the core service returns. They are not guaranteed to
			// line up index-by-index with itemMasterIds.
			return v16.ItemRevision.ToArray(ItemService.itemService.GetTipItemRevisions(itemMasterIds));
		}

        /// <summary>
        /// Gets all the latest item revisions of last sequential iteration in the revision history for all the items.
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllLatestItems")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision[] GetAllLatestItems()
		{
			// This has no paging, so the whole set of tip revisions is serialised in one response.
			return v16.ItemRevision.ToArray(ItemService.itemService.GetAllTipItemRevisions( ));
		}		

        /// <summary>
        /// GetItemsByItemMasterId returns all the item revisions that match the last sequential iteration(Sequential branch). 
        /// When the user branches the design, it will return both the sequential iteration and the branched item revisions.
        /// </summary>
        /// <param name="itemMasterId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemsByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
		public v16.ItemRevision[] GetItemsByItemMasterId(long itemMasterId)
		{
			// This returns the sequential history only. GetAllItemsByItemMasterId below also
			// includes branched revisions.
			return v16.ItemRevision.ToArray(ItemService.itemService.GetItemRevisionHistory(itemMasterId));			
		}

        /// <summary>
        /// GetAllItemsByItemMasterId returns all the item revisions that match the given ItemMasterId. 
        /// When the user branches the design, it will return all the item revisions, 
        /// including the sequential branch and all the branched item revisions.
        /// </summary>
        /// <param name="itemMasterId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllItemsByItemMasterId")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision[] GetAllItemsByItemMasterId(long itemMasterId)
		{
			// This includes every branch, unlike GetItemsByItemMasterId.
			return v16.ItemRevision.ToArray(ItemService.itemService.GetAllItemRevisionHistory(itemMasterId));			
		}

        /// <summary>
        /// Retrieves a list of items for the list of item revision ids passed based on 
        /// filter condition of retrieving committed ItemRevisions or all ItemRevisions.
        /// </summary>
        /// <param name="itemRevisionIds">array of long</param>
        /// <param name="committedOnly">If true, retrieve only committed item revisions
        ///                             if false, retrieve all including uncommitted item revisions.</param>
        /// <returns>v16.ItemRevision object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemsByRevisionIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] GetItemsByRevisionIds(long[] itemRevisionIds, bool committedOnly)
        {
            // committedOnly is passed through unchanged. False also returns uncommitted revisions.
            return v16.ItemRevision.ToArray(ItemService.itemService.GetItemRevisionsByRevIds(itemRevisionIds, committedOnly));
        }

        /// <summary>
        /// Get ALL BOM Structurte Types in the system
        /// </summary>
        /// <returns>array of v16.BOMStructure objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllBOMStructures")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.BOMStructure[] GetAllBOMStructures()
        {
            // This returns all BOM structure types with no filtering.
            return v16.BOMStructure.ToArray( ItemService.itemService.GetAllBOMStructureTypes( ) );
        }
        #endregion

        #region BOM Analysis functions
        /// <summary>
        /// Performs a BOM compare analysis on 2 items.
        /// </summary>
        /// <param name="primaryItemID"></param>
        /// <param name="secondaryItemID"></param>
        /// <param name="primaryDate"></param>
        /// <param name="secondaryDate"></param>
        /// <param name="primaryType"></param>
        /// <param name="secondaryType"></param>
        /// <param name="options"></param>
        /// <returns></returns>
		[OperationContract(Action="http://AutodeskDM/Services/ItemService/1/20/2011/CompareItemBOMs")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public Connectivity.Web.Services.Objects.v16.BOMCompareResults CompareItemBOMs(long primaryItemID, long secondaryItemID, DateTime primaryDate, DateTime secondaryDate, 
			Connectivity.Web.Services.Objects.v16.BOMType primaryType, Connectivity.Web.Services.Objects.v16.BOMType secondaryType, Connectivity.Web.Services.Objects.v16.BOMViewEditOptions options,
            long[] propertyDefIDs )
		{
			// The v16 BOM types and options are passed directly to the core call. propertyDefIDs
			// selects the property columns included in the comparison.
			Product.Objects.BOMCompareResults results = ItemService.itemService.BOMCompare(primaryItemID, secondaryItemID, primaryDate, secondaryDate, primaryType, secondaryType, options, propertyDefIDs );
			return new Connectivity.Web.Services.Objects.v16.BOMCompareResults(results);
		}

        /// <summary>
        /// Returns the ItemRevision information that is being used in an Item Released File Bill of Material at the time of release.
        /// </summary>
        /// <param name="itemMasterId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetReleasedItemsByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
		public v16.ReleasedItems GetReleasedItemsByItemMasterId(long itemMasterId)
		{
			// This returns the revisions used in the released file BOM as recorded at release
			// time, not the current tip.
			return new v16.ReleasedItems(ItemService.itemService.GetReleasedRevisions(itemMasterId));
		}

        /// <summary>
        /// Returns the specified BOM information based on the given item iteration id.
        /// </summary>
        /// <param name="itemIterationId"></param>
        /// <param name="dateOfInterest"></param>
        /// <param name="type"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemBOMByItemIdAndDate")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemBOM GetItemBOMByItemIdAndDate(long itemIterationId, DateTime dateOfInterest, v16.BOMType type, v16.BOMViewEditOptions options)
		{
			// The BOM is resolved for the given iteration as of dateOfInterest.
			return new v16.ItemBOM(ItemService.itemService.GetAllBOMLinksAndRevisions(itemIterationId, dateOfInterest, type, options));
		}

        /// <summary>
        /// Returns the item bill of materials links based on the given bulk item ids.
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="recurse">When 'recurse' is true, returns all BOM items for the given parent item. 
        /// 'recurse' set to false, returns all BOM items one level deep for the given parent item.</param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemBOMLinksByItemIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemIterationDependency[] GetItemBOMLinksByItemIds(long[] itemIds, bool recurse)
		{
			// When recurse is false, only the first level of children is returned.
			return v16.ItemIterationDependency.ToArray(ItemService.itemService.GetItemBOMLinksByItemIterationIds(itemIds, recurse));
		}

        /// <summary>
        /// Updates the item bill of material associations.
        /// </summary>
        /// <param name="parentItemId"></param>
        /// <param name="childItemIds"></param>
        /// <param name="quantities"></param>
        /// <param name="isStatic"></param>
        /// <param name="bomOrder"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItemBOMAssociations")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemBOM UpdateItemBOMAssociations(long parentItemId, long[] childItemIds, double[] quantities, bool[] isStatic, int[] bomOrder, v16.BOMViewEditOptions options)
		{
			// The child, quantity, static-flag and order arrays are passed as parallel arrays.
			// Pairing them by index is left to the core call.
			Product.Objects.BOMLinksAndRevisions bom = ItemService.itemService.UpdateItemIterationBOMLinks(parentItemId, childItemIds, quantities, isStatic, bomOrder, options);
			return new v16.ItemBOM(bom);
		}
        #endregion

        #region ItemService PropertyService for items
        /// <summary>
        /// Returns all user defined property definitions for Items.
        /// </summary>
        /// <returns>array of v16.PropertyDefinition objects</returns>
        /// <remarks>
        /// Add method to support change in signature.
        /// </remarks>
		[OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllItemPropertyDefinitionsExtended")]
        [SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out )]
        public v16.PropertyDefinition[] GetAllItemPropertyDefinitionsExtended( )
		{
            // This reads from the item property service, not from
            // itemService.GetUserDefinedPropertyDefinitions, which GetAllItemPropertyDefinitions
            // uses.
            List< Core.Objects.PropertyDefinition > col =
                itemPropService.GetAllItemPropertyDefinitions( );

            return v16.PropertyDefinition.ToArray( col );
		}

        /// <summary>
        /// Gets all item property values from the single item property table.
        /// Items are ordered by item id and then by property def id
        /// NO paging, sorting or searching at this point
        /// </summary>
        /// <param name="itemIds">Item ids to get properties for</param>
        /// <param name="propertyDefIDs">
        /// Property def ids to get the value for - 
        /// If null or empty, get all properties.
        /// </param>
        /// <returns>array of v16.PropertyInstance objects</returns>
        [OperationContract(Action="http://AutodeskDM/Services/ItemService/1/20/2011/GetItemProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PropertyInstance[] GetItemProperties(long[] itemIds, long[] propertyDefIDs)
		{
			// A null or empty propertyDefIDs returns every property, per the summary. Results are
			// ordered by item id, then by property definition id.
			System.Collections.ArrayList props = itemPropService.GetItemProperties(itemIds, propertyDefIDs);
            v16.PropertyInstance[] propInstances;
            // SetArray fills the out array from the ArrayList instead of returning a new one.
            v16.PropertyInstance.SetArray( out propInstances, props );
			return propInstances;
		}

        /// <summary>
        /// This operation returns list of item revision objects based on filter and sort conditions specified.
        /// </summary>
        /// <param name="searchConditions">Array of v16.SearchCondition objects</param>
        /// <param name="sortConditions">Array of v16.SortCondition objects</param>
        /// <param name="bRequestLatestOnly">If true, file only includes the latest item revisions else not.</param>
        /// <param name="searchstatus">Returns an out parameter of the SearchStatus v16 object.</param>
        /// <returns>Array of v16.ItemRevision objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/FindItemRevisionsBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] FindItemRevisionsBySearchConditions( 
            Connectivity.Web.Services.Objects.v17.SearchCondition[] searchConditions,
            Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions,
            bool bRequestLatestOnly,
			ref string bookmark, out v16.SearchStatus searchstatus )
        {
            // The search and sort conditions are converted before the call. The core search works
            // only on core types.
            Core.Objects.SearchCondition[] coreSearchConditions =
                Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray( searchConditions );
            Core.Objects.SortCondition[] coreSortConditions =
                v16.SortCondition.FromArray( sortConditions );

            Core.Objects.SearchStatus searchstatCore;
            // bookmark is passed by ref, so the core search can advance it. The client sends it
            // back on the next call to continue paging.
            ArrayList files = itemPropService.FindItemRevisionsByPropertySearchConditions( coreSearchConditions, coreSortConditions, bRequestLatestOnly, ref bookmark, out searchstatCore );
            // The status is wrapped after the search, so it describes this page only.
            searchstatus = new v16.SearchStatus( searchstatCore );
            return v16.ItemRevision.ToArray( files );
        }
		#endregion
		#region ItemService PropertyService for ItemRefDes
		/// <summary>
        /// Lists the item reference designator integrator properties.
        /// </summary>
        /// <returns>array of v16.PropertyDefinition objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllReferenceDesignatorPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PropertyDefinition[] GetAllReferenceDesignatorPropertyDefinitions()
		{	
			// These are the reference designator definitions, served by a separate property
			// service from the item properties.
			return v16.PropertyDefinition.ToArray(itemRefDesPropService.GetAllItemRefDesPropertyDefinitions());
		}

        /// <summary>
        /// Gets the item reference designator property instances.
        /// </summary>
        /// <param name="itemRefDesIds">array of long</param>
        /// <param name="propertyDefIDs">array of long</param>
        /// <returns>array of v16.PropertyInstance objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetReferenceDesignatorProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
		public v16.PropertyInstance[] GetReferenceDesignatorProperties(long[] itemRefDesIds, long[] propertyDefIDs)
		{
			// This takes reference designator ids, not item ids.
			return v16.PropertyInstance.ToArray(itemRefDesPropService.GetItemRefDesProperties(itemRefDesIds, propertyDefIDs));
		}		
		#endregion
		#region ItemService Pack and Go functions
        /// <summary>
        /// The Create/Update Item Assemblies result in the creation of internal file Bill of Materials 
        /// that relate all the files to the items.
        /// </summary>
        /// <param name="fileIds"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/AddPromoteComponents")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void AddPromoteComponents(long[] fileIds)
		{
			// Pack-and-go state is kept by the core service between calls. It is purged before
			// starting so that leftovers from an earlier run cannot mix into this one.
			try
			{
				ItemService.itemService.PFBB_PurgeData();
				// The out list collects file ids needed for creation or thumbnails, and
				// ProcessBOMBlobs consumes it together with the blob table.
				Hashtable bomBlobsTable = ItemService.itemService.GetBOMBlobsForPromote(fileIds, out System.Collections.ArrayList creationOrThumbnailFileIds);
				ItemService.itemService.ProcessBOMBlobs(bomBlobsTable, creationOrThumbnailFileIds);
			}
			catch(System.Exception)
			{
				// On any failure the staged data is purged again, and the exception is rethrown
				// with "throw;", which keeps the original stack trace.
				ItemService.itemService.PFBB_PurgeData();
				throw;
			}
		}
        /// <summary>
        /// The Create/Update Item Assemblies result in the creation of internal file Bill of Materials
        /// that relate all the files to the items.
        /// </summary>
        /// <param name="itemRevisionIds"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdatePromoteComponents")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UpdatePromoteComponents(long[] itemRevisionIds)
		{
			try
			{
				// This follows the same purge-first sequence as AddPromoteComponents, but the
				// blobs are gathered from item revisions instead of files.
				ItemService.itemService.PFBB_PurgeData();
				Hashtable bomBlobsTable = ItemService.itemService.GetBOMBlobsForUpdate(itemRevisionIds, out System.Collections.ArrayList creationOrThumbnailFileIds);
				ItemService.itemService.ProcessBOMBlobs(bomBlobsTable, creationOrThumbnailFileIds);
			}
			catch(System.Exception)
			{
				// On failure the staged data is purged and the exception is rethrown unchanged.
				ItemService.itemService.PFBB_PurgeData();
				throw;
			}
		}

        /// <summary>
        /// Gets the creation and revision order for the items.
        /// </summary>
        /// <param name="timestamp">timestamp</param>
        /// <returns>array of long</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetPromoteComponentOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public long[] GetPromoteComponentOrder(out DateTime timestamp)
		{
			try
			{
				// This only gives the out parameter a starting value. GetPromoteOrder takes it by
				// ref and may replace it, and the returned value is the timestamp that later
				// promote calls must use.
				timestamp = DateTime.Now;
				System.Collections.ArrayList creationOrderIds = ItemService.itemService.GetPromoteOrder(ref timestamp);
				// Every element of the ArrayList must be a boxed long, or ToArray(typeof(long))
				// throws InvalidCastException. That is caught below, so the staged data is purged.
				return (long[]) creationOrderIds.ToArray(typeof(long));
			}
			catch(System.Exception)
			{
				ItemService.itemService.PFBB_PurgeData();
				throw;
			}
		}

        /// <summary>
        /// Promote or Revisions can be a long operation and the order of operations is important,
        /// because if a component has not been revised yet then the BOM for a parent component 
        /// cannot be updated yet.You can determine the order by calling the GetPromoteComponentOrder method.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="compIds"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/PromoteComponents")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void PromoteComponents(DateTime timestamp, long[] compIds)
		{
			try
			{
				// compIds must come from GetPromoteComponentOrder and be passed in that order,
				// because parents cannot be updated before their children are revised.
				ItemService.itemService.PromoteUpdateComponents(timestamp, new System.Collections.ArrayList(compIds));
			}
			catch(System.Exception)
			{
				// Uncommitted items are cleaned up before the purge, so a failed batch leaves
				// neither half-created items nor staged data.
				ItemService.itemService.ItemUncommittedCleanup();
				ItemService.itemService.PFBB_PurgeData();
				throw;
			}
		}

        /// <summary>
        /// Writes the Created or Updated Item information back into files by updating its properties.
        /// </summary>
        /// <param name="timestamp">timestamp</param>
        /// <returns>v16.ItemsAndFiles object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetPromoteComponentsResults")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemsAndFiles GetPromoteComponentsResults(DateTime timestamp)
		{
			try
			{
				// The results are read before the purge, because the purge discards the staged
				// data they come from.
				Product.Objects.ItemsAndFiles itemsAndFiles = ItemService.itemService.ReturnPromoteResults(timestamp);
				// The purge runs only after the results were read successfully. Any failure goes
				// to the catch, which also cleans up uncommitted items.
				ItemService.itemService.PFBB_PurgeData();
				return new v16.ItemsAndFiles(itemsAndFiles);
			}
			catch(System.Exception)
			{
				ItemService.itemService.ItemUncommittedCleanup();
				ItemService.itemService.PFBB_PurgeData();
				throw;
			}
		}

        /// <summary>
        /// Delete the Uncommitted Items based on the ItemRevisionIds
        /// </summary>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/DeleteUncommittedItems")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void DeleteUncommittedItems()
        {
            // Cleanup runs before the purge, in the same order used by the failure paths above.
            ItemService.itemService.ItemUncommittedCleanup();
			ItemService.itemService.PFBB_PurgeData();
        }
        /// <summary>
        /// This method wraps the four functions configuring the BOM hierarchy into a convenience method for use by the Connectivity API.
        /// </summary>
        /// <param name="fileIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/PromoteFiles")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemsAndFiles PromoteFiles(long[] fileIds)
        {
            // This runs the four steps in order: stage, get order, promote in batches, collect
            // results. Any step that throws has already cleaned up, and the exception propagates
            // out of this method.
            AddPromoteComponents(fileIds);
            // This value is overwritten by the out parameter on the next line.
            DateTime timestamp = DateTime.Now;
            long[] order = GetPromoteComponentOrder(out timestamp);
            ArrayList orderList = new ArrayList(order);
            ArrayList orderSubset = new ArrayList();

            // The ordered ids are promoted in batches of 100. For example, 250 ids give two full
            // batches (0-99 and 100-199), then a remainder batch of 50 (200-249).
            int promoteChunkSize = 100;
            // This is the number of full batches, and it also gives the start index of the
            // remainder: 250 / 100 = 2, so the remainder starts at 2 * 100 = 200.
            int repeatCount = (orderList.Count / promoteChunkSize);

            // The batches run in order because the promote order must be kept across batch
            // boundaries.
            for (int i = 0; i < (orderList.Count / promoteChunkSize); i++)
            {
                orderSubset = orderList.GetRange(promoteChunkSize * i, promoteChunkSize);
                PromoteComponents(timestamp, (long[])orderSubset.ToArray(typeof(long)));
            }
            // If the count is an exact multiple of 100, there is no remainder batch. An empty
            // order list makes no PromoteComponents calls at all.
            if (orderList.Count % promoteChunkSize > 0)
            {
                orderSubset = orderList.GetRange(promoteChunkSize * repeatCount, orderList.Count % promoteChunkSize);
                PromoteComponents(timestamp, (long[])orderSubset.ToArray(typeof(long)));
            }
            // Every batch is promoted with the same timestamp that GetPromoteComponentOrder
            // returned, so the results call finds all of them.
            return GetPromoteComponentsResults(timestamp);
        }

        /// <summary>
        /// This method wraps the four functions configuring the BOM hierarchy into a convenience method for use by the Connectivity API.
        /// </summary>
        /// <param name="itemRevisionIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItemsFromFiles")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemsAndFiles UpdateItemsFromFiles(long[] itemRevisionIds)
        {
            // This is the same sequence as PromoteFiles, but it starts from item revisions through
            // UpdatePromoteComponents.
            UpdatePromoteComponents(itemRevisionIds);
            DateTime timestamp = DateTime.Now;
            long[] order = GetPromoteComponentOrder(out timestamp);
            ArrayList orderList = new ArrayList(order);
            ArrayList orderSubset = new ArrayList();
            // Batching works as in PromoteFiles: 100 per call, plus one remainder call when the
            // count is not a multiple of 100.
            int promoteChunkSize = 100;
            int repeatCount = (orderList.Count / promoteChunkSize);
            for (int i = 0; i < (orderList.Count / promoteChunkSize); i++)
            {
                orderSubset = orderList.GetRange(promoteChunkSize * i, promoteChunkSize);
                PromoteComponents(timestamp, (long[])orderSubset.ToArray(typeof(long)));
            }
            if (orderList.Count % promoteChunkSize > 0)
            {
                orderSubset = orderList.GetRange(promoteChunkSize * repeatCount, orderList.Count % promoteChunkSize);
                PromoteComponents(timestamp, (long[])orderSubset.ToArray(typeof(long)));
            }
            // The results call also purges the staged data when it succeeds.
            return GetPromoteComponentsResults(timestamp);
        }

        /// <summary>
        /// Undoes the edit items by calling the delete method for these items.
        /// </summary>
        /// <param name="itemIds"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UndoEditItems")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UndoEditItems(long[] itemIds)
        {
            // Undo deletes the iterations created by the edit. The ids are iteration ids, not
            // master ids.
            ItemService.itemService.DeleteItemIterations( itemIds );
        }

        /// <summary>
        /// Create a new uncommitted item with -A -Rev0 state.
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/AddItemRevision")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision AddItemRevision(long categoryId)
        {
            // The new revision is returned wrapped. Per the summary, it is uncommitted.
            return new v16.ItemRevision(ItemService.itemService.CreateItemRevision(categoryId));
        }

        /// <summary>
        /// Edit item with existing item iteration Id
        /// </summary>
        /// <param name="itemRevisionId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/EditItem")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision EditItem(long itemRevisionId)
        {
            // The core call returns the revision created for editing, and that is what the client
            // gets back.
            return new v16.ItemRevision(ItemService.itemService.EditItemRevision(itemRevisionId));
        }

        /// <summary>
        /// Edit item with existing item iteration Ids
        /// </summary>
        /// <param name="itemRevisionIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/EditItems")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] EditItems(long[] itemRevisionIds)
        {
            // This is the bulk form of EditItem. Ordering of the results is decided by the core
            // service.
            ArrayList itemRevisionsArList = ItemService.itemService.EditItemRevisions(itemRevisionIds);
            return v16.ItemRevision.ToArray(itemRevisionsArList);
        }
        #endregion
    
        #region LifeCycle management functions
        /// <summary>
        /// Returns all life cycle definitions
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllLifeCycleDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.LifeCycleDef[] GetAllLifeCycleDefinitions()
        {
            // All definitions are returned unfiltered.
            ArrayList defs = ItemService.itemService.GetLifeCycleDefs();
            return v16.LifeCycleDef.ToArray(defs);
        }

        /// <summary>
        /// Return the life cycle definition for the provided id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetLifeCycleDefinitionById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.LifeCycleDef GetLifeCycleDefinitionById(long id)
        {
            v16.LifeCycleDef v16Def = null;
            // The core result is wrapped without a null check, so a missing id depends on how the
            // v16 constructor handles null.
            Core.Objects.LifeCycleDef coreDef = ItemService.itemService.GetLifeCycleDef(id);
            v16Def = new v16.LifeCycleDef(coreDef);

            return v16Def;
        }

        /// <summary>
        /// Update the life cycle definition - adding or removing states.
        /// </summary>
        /// <param name="def"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateLifeCycleDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UpdateLifeCycleDefinition(v16.LifeCycleDef def)
        {
            Product.Objects.LifeCycleDef itemDef = null;

            if (def != null)
            {
                // Only the id, name and description are taken from the wire object. The name is
                // passed twice, the states argument is null and the flag is false.
                itemDef = new Product.Objects.LifeCycleDef(def.m_id, def.m_name, def.m_name, def.m_description, null, false);
            }
            // A null def is passed to the core call as null.
            ItemService.itemService.SetLifeCycleDef(itemDef);
        }

        /// <summary>
        /// Will set an action for the transition.
        /// Note:  This will overwrite any existing value.
        /// </summary>
        /// <param name="fromState"></param>
        /// <param name="toState"></param>
        /// <param name="action"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/SetLifeCycleTransitionAction")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void SetLifeCycleTransitionAction(long fromState, long toState, long action)
        {
            // This overwrites any action already set for the from/to pair.
            ItemService.itemService.SetLifeCycleTransitionAction(fromState, toState, action);
        }

        /// <summary>
        /// Gets the id of the possible action for the provided transition
        /// </summary>
        /// <param name="fromState"></param>
        /// <param name="toState"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetLifeCycleTransitionAction")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public long GetLifeCycleTransitionAction(long fromState, long toState)
        {
            // This returns the action id for the from/to pair exactly as the core service reports
            // it.
            return ItemService.itemService.GetLifeCycleTransitionAction(fromState, toState);
        }
        #endregion

        #region Item File Associations
        /// <summary>
        /// Returns a list of files attached to a specific Item Iteration
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAttachmentsByItemId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PinnedAttachment[] GetAttachmentsByItemId(long itemId)
        {
            // This is the single-iteration overload. The array form is used by
            // GetAttachmentsByItemIds.
            Product.Objects.PinnedAttachment[] files = ItemService.itemService.GetItemIterationAttachments(itemId);
            return v16.PinnedAttachment.ToArray(files);
        }

        /// <summary>
        /// Return a list of files attached to a specific set of Item Iteration(s)
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAttachmentsByItemIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemIterationAttachment[] GetAttachmentsByItemIds(long[] itemIds)
        {
            // Each result entry carries its iteration, so results from several ids can be told
            // apart.
            Product.Objects.ItemIterationAttachment[] files = ItemService.itemService.GetItemIterationAttachments(itemIds);
            return v16.ItemIterationAttachment.ToArray(files);
        }

        /// <summary>
        /// Return a list of files and their location paths attached to a specific set of Item Iteration(s)
        /// </summary>
        /// <param name="itemIds">array of long</param>
        /// <param name="linkTypeOptions">v16.ItemFileLinkTypeOptions object</param>
        /// <returns>collection of v16.ItemFileLink objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemFileAssociationsByItemIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemFileLink[] GetItemFileAssociationsByItemIds(long[] itemIds, ItemFileLinkTypeOptions linkTypeOptions)
        {			
			// linkTypeOptions selects which association types are included.
			ArrayList files = ItemService.itemService.GetItemFileLinks(itemIds, linkTypeOptions);
			return v16.ItemFileLink.ToArray(files);
        }
        #endregion

        #region Get Item by ID and File ID operations
        /// <summary>
        /// Retrieves a list of items for the list of item iteration ids passed in.
        /// </summary>
        /// <param name="itemIds">array of long</param>
        /// <returns>collection of v16.ItemRevision objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] GetItemsByIds(long[] itemIds)
        {
            // These are iteration ids. The local is named files, but it holds item iterations.
            ArrayList files =  ItemService.itemService.GetItemIterationsByItemIterationIds(itemIds);
             return v16.ItemRevision.ToArray(files);
        }
        #endregion PackAndGo

        #region Item Property Defintion functions for Items
        /// <summary>
        /// Returns all user defined property definitions for Items.
        /// </summary>
        /// <returns>array of v16.PropertyDefinition objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllItemPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PropertyDefinition[] GetAllItemPropertyDefinitions()
        {
            // This source differs from GetAllItemPropertyDefinitionsExtended, which reads from
            // itemPropService.
            List< Core.Objects.PropertyDefinition > col = itemService.GetUserDefinedPropertyDefinitions();
            return v16.PropertyDefinition.ToArray( col );
        }
        #endregion

        #region Unit of Measure management functions
        /// <summary>
        /// Delete the unit of Measure for the provided id.
        /// </summary>
        /// <param name="uomID"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/DeleteUnitOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void DeleteUnitOfMeasure(long uomID)
        {
            // Whether a unit still in use can be deleted is decided by the core service.
            ItemService.itemService.DeleteUnitOfMeasure(uomID);
        }

        /// <summary>
        /// Creates the unit of measure for the passed parameters.
        /// </summary>
        /// <param name="unitName"></param>
        /// <param name="abbreviation"></param>
        /// <param name="conversion"></param>
        /// <param name="baseUofMID"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/AddUnitOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.UnitOfMeasure AddUnitOfMeasure(string unitName, string abbreviation, float conversion, long baseUofMID)
        {
            // Id 0 marks a new record. The core service assigns the real id and returns it in the
            // created unit.
            Connectivity.Document.Objects.UnitOfMeasure uom = new Connectivity.Document.Objects.UnitOfMeasure(0, unitName, abbreviation, conversion, baseUofMID, false);
            return new v16.UnitOfMeasure(ItemService.itemService.CreateUnitOfMeasure(uom));
        }

        /// <summary>
        /// Edit the unit of Measure for the provided id.
        /// </summary>
        /// <param name="UofM"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateUnitOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UpdateUnitOfMeasure(v16.UnitOfMeasure UofM)
        {
            Connectivity.Document.Objects.UnitOfMeasure uom = null;

            if (UofM != null)
            {
                // All fields are copied from the wire object. The final flag is fixed to false, as
                // in AddUnitOfMeasure.
                uom = new Connectivity.Document.Objects.UnitOfMeasure(UofM.m_uofMID, UofM.m_unitName, UofM.m_abbreviation, UofM.m_conversion, UofM.m_baseUofMID, false);
            }
            // A null UofM is passed to the core call as null.
            ItemService.itemService.EditUnitOfMeasure(uom);
        }


        /// <summary>
        /// Returns the unit of measure corresponding to the unit of measure Id passed in.
        /// </summary>
        /// <param name="uomID"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetUnitOfMeasureById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.UnitOfMeasure GetUnitOfMeasureById(long uomID)
        {
            ArrayList uomArr = ItemService.itemService.GetUnitOfMeasure(uomID);
            v16.UnitOfMeasure responseObj = null;
            // Exactly one match produces a unit. Zero or several matches both return null.
            if (uomArr.Count == 1)
            {
                responseObj = new v16.UnitOfMeasure(((Connectivity.Document.Objects.UnitOfMeasure)uomArr[0]));
            }

            return responseObj;
        }

        /// <summary>
        /// Lists the unit of measure corresponding to the unit of measure id passed in
        /// as all other units of measure that has the same base units of measure as the
        /// unit of measure corresponding to the id passed in.
        /// </summary>
        /// <param name="uomID"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetUnitOfMeasureFamilyByUnitOfMeasureId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.UnitOfMeasure[] GetUnitOfMeasureFamilyByUnitOfMeasureId(long uomID)
        {
            // The result includes the given unit and every other unit that shares its base.
            ArrayList uomArr = ItemService.itemService.GetUnitOfMeasureFamily(uomID);
            return v16.UnitOfMeasure.ToArray(uomArr);

        }

        /// <summary>
        /// Returns a list of unit of measures that are allowed to be 'Base'.
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllBaseUnitsOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.UnitOfMeasure[] GetAllBaseUnitsOfMeasure()
        {
            // This returns only the units allowed to act as a base.
            System.Collections.ArrayList uomArr =  ItemService.itemService.GetBaseUnitsOfMeasure();
            return v16.UnitOfMeasure.ToArray(uomArr);
        }

 
        /// <summary>
        /// Lists all the available unit of measures.
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllUnitsOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.UnitOfMeasure[] GetAllUnitsOfMeasure()
        {
            // All units are returned with no filtering.
            ArrayList uomArr = ItemService.itemService.GetAllUnitsOfMeasure();
            return v16.UnitOfMeasure.ToArray(uomArr);
        }	
		#endregion
		#region Numbering Scheme management functions
        /// <summary>
        /// This operation returns numbering scheme details for the passed in Numbering scheme enum.
        /// </summary>
        /// <param name="sc">NumSchmType value</param>
        /// <returns>array of v16.NumberingSchemeDescription objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetNumberingSchemesByType")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.NumberingSchemeDescription[] GetNumberingSchemesByType(Core.Objects.NumSchmType sc)
        {
            // This returns every scheme of the given type, whether or not it is active.
            Core.Objects.NumberingSchemeDescription[] schemes = ItemService.itemService.GetNumberingSchemes(sc);
            return v16.NumberingSchemeDescription.ToArray(schemes);
        }
        /// <summary>
        /// Adds item numbers for the input item master Ids.
        /// </summary>
        /// <param name="itemMasterId"></param>
        /// <param name="numberingSchemeId"></param>
        /// <param name="fieldInputs"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/AddItemNumber")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemNumberRecord AddItemNumber(long itemMasterId, long numberingSchemeId, string[] fieldInputs)
        {
            // One request is built per item master, and fieldInputs supplies the values for the
            // scheme's fields.
            Product.Objects.ItemNumberRequest request =
                new Connectivity.Product.Objects.ItemNumberRequest(itemMasterId, numberingSchemeId, fieldInputs);
            // The single request is sent as a one-element batch, which uses the same core path as
            // AddItemNumbers.
            ArrayList returnVal = ItemService.itemService.CreateItemNumber( new Product.Objects.ItemNumberRequest[] { request } );

            // Only the first result is used. An empty result throws ArgumentOutOfRangeException,
            // and a non-record element becomes a null record through "as".
            return new Connectivity.Web.Services.Objects.v16.ItemNumberRecord((returnVal[0] as Connectivity.Product.Objects.ItemNumberRecord));
        }
        /// <summary>
        /// Adds item numbers for the input item master Ids.
        /// </summary>
        /// <param name="itemMasterIds"></param>
        /// <param name="numberingSchemeIds"></param>
        /// <param name="fieldInputs"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/AddItemNumbers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemNumberRecord[] AddItemNumbers(long[] itemMasterIds, long[] numberingSchemeIds, v16.StringArray[] fieldInputs)
        {
            Product.Objects.ItemNumberRequest[] requestArr = null;

            // The three arrays are parallel and must all be non-null and of equal length.
            // Otherwise arrLength is 0 and null is passed to the core call.
            int arrLength = (itemMasterIds != null && numberingSchemeIds != null && fieldInputs != null
                && itemMasterIds.Length == numberingSchemeIds.Length
                && itemMasterIds.Length == fieldInputs.Length) ? itemMasterIds.Length : 0;

            if (arrLength > 0)
            {
                requestArr = new Connectivity.Product.Objects.ItemNumberRequest[arrLength];
                for (int i = 0; i < arrLength; i++)
                {
                    // Each StringArray supplies the field values for the entry at the same index.
                    // A null element throws NullReferenceException here.
                    requestArr[i] =
                        new Connectivity.Product.Objects.ItemNumberRequest(itemMasterIds[i], numberingSchemeIds[i], fieldInputs[i].Items);
                }
            }
            ArrayList returnVal = ItemService.itemService.CreateItemNumber(requestArr);

            // The results come back in whatever order CreateItemNumber returns them.
            return v16.ItemNumberRecord.ToArray(returnVal);
        }

        /// <summary>
        /// Activates the existing numbering schemes for the passed in scheme ids.
        /// Activated numbering schemes are used when creating new item numbers.
        /// </summary>
        /// <param name="schemeIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/ActivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.NumberingSchemeDescription[] ActivateNumberingSchemes(long[] schemeIds)
        {
            Core.Objects.NumberingSchemeDescription[] nsds = ItemService.itemService.ActivateNumberingScheme(schemeIds);
            // A null result from the core service is passed on as null, not as an empty array.
            if (nsds != null)
            {
                return v16.NumberingSchemeDescription.ToArray(nsds);
            }
            return null;
        }

        /// <summary>
        /// Deactivates the existing numbering schemes for the passed in scheme ids.
        /// Inactive schemes are ignored when creating new item numbers.
        /// </summary>
        /// <param name="schemeIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/DeactivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.NumberingSchemeDescription[] DeactivateNumberingSchemes(long[] schemeIds)
        {
            Core.Objects.NumberingSchemeDescription[] nsds = ItemService.itemService.DeactivateNumberingScheme(schemeIds);
            // A null result maps to null here too, as in ActivateNumberingSchemes.
            if (nsds != null)
            {
                return v16.NumberingSchemeDescription.ToArray(nsds);
            }
            return null;
        }

        /// <summary>
        /// Deletes cancelled numbers corresponding to the item master ids passed in.
        /// </summary>
        /// <param name="itemMasterIds"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/DeleteUnusedItemNumbers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void DeleteUnusedItemNumbers(long[] itemMasterIds)
        {
            // Per the summary, only cancelled numbers for the given masters are removed.
            ItemService.itemService.DeleteUnusedItemNumbers(itemMasterIds);
        }

        /// <summary>
        /// Sets the default numbering scheme for the particular category defined in scheme type enum.
        /// </summary>
        /// <param name="schemeId"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/SetDefaultNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void SetDefaultNumberingScheme(long schemeId)
        {
            // The scheme's own type decides which default is replaced, so no type argument is
            // needed.
            ItemService.itemService.SetDefaultNumberingScheme(schemeId);
        }
        /// <summary>
        /// Creates a new numbering scheme with the given Numbering scheme definition.
        /// </summary>
        /// <param name="nsd"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/AddNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.NumberingSchemeDescription AddNumberingScheme(v16.NumberingSchemeDescription nsd)
        {
            Core.Objects.NumberingSchemeDescription coreNsd = null;

            if (nsd != null)
            {
                // A null description stays null and is passed to the core call unconverted.
                coreNsd = nsd.Convert();
            }

            // The added scheme is returned as stored by the server, with its assigned id.
            return new v16.NumberingSchemeDescription(ItemService.itemService.AddNumberingScheme(coreNsd));
        }

        /// <summary>
        /// Updates an existing numbering scheme.
        /// </summary>
        /// <param name="nsd"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UpdateNumberingScheme(v16.NumberingSchemeDescription nsd)
        {
            Core.Objects.NumberingSchemeDescription coreNsd = null;

            if (nsd != null)
            {
                // As with add, null is passed through without conversion.
                coreNsd = nsd.Convert();
            }
            ItemService.itemService.UpdateNumberingScheme(coreNsd);
        }

        /// <summary>
        /// Deletes existing numbering scheme for the passed in scheme id.
        /// </summary>
        /// <param name="schemeId"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/DeleteNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void DeleteNumberingScheme(long schemeId)
        {
            ItemService.itemService.DeleteNumberingScheme(schemeId);
        }
		#endregion
		#region Get Item By Item Number and Revision Number functions
        /// <summary>
        /// Returns the latest item in the revision stream for a given item number.
        /// </summary>
		/// <param name="itemNumber"></param>
		/// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetLatestItemByItemNumber")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision GetLatestItemByItemNumber(string itemNumber)
		{
			// This returns the latest revision in the revision stream for the number, not a
			// particular revision.
			return new v16.ItemRevision(ItemService.itemService.GetLatestItemRevisionByItemNumber(itemNumber));
		}
		#endregion		
		#region Life Cycle Management for Items Functions
		/// <summary>
        /// Make the Next LifeCycle transition for the passed in item
        /// </summary>
        /// <param name="itemRevisionIds">array of long</param>
        /// <returns>collection of v16.ItemRevision objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/EditItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] EditItemLifeCycleStates(long[] itemRevisionIds)
        {
            // Each id is moved to its next state. The results come back as revisions.
            ArrayList itemRevisions = ItemService.itemService.EditItemLifeCycleStates(itemRevisionIds);
            return v16.ItemRevision.ToArray(itemRevisions);
        }

        /// <summary>
        /// Move the lifecycle state for the provided item. Calling this method individually for each
        /// of the items might cause the items to revision more times than you had intended.
        /// A better approach is to call this method once and send in the array of items that you
        /// would like to revision since Update LifeCycleStates determines if any additional information
        /// (FCOs/File Reference States) need to be sent in when we revision the selected items. It adds this
        /// information to the optional items.
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="lifeCycleState"></param>
        /// <param name="applyToChildren"></param>
        /// <param name="primaryRestrictions"></param>
        /// <param name="warnings"></param>
        /// <param name="optionalRestrictions"></param>
        /// <param name="optionalItems"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] UpdateLifeCycleStates(long[] itemIds, long lifeCycleState, bool applyToChildren, out v16.ProductRestrictions primaryRestrictions, out v16.ProductRestrictions warnings, out v16.ProductRestrictions optionalRestrictions, out v16.ItemRevision[] optionalItems)
        {
            // All ids are sent in one call so that related items revision together. The summary
            // warns that calling once per item can cause extra revisions.
            Product.Objects.SetItemLifeCycleStateResults coreLifeCycleResults =
                ItemService.itemService.SetItemLifeCycleState(itemIds, lifeCycleState, applyToChildren);

            // Each core result part goes to its own out parameter, and the primary items are the
            // return value.
            primaryRestrictions = new v16.ProductRestrictions(coreLifeCycleResults.PrimaryRestrictions);
            warnings = new v16.ProductRestrictions(coreLifeCycleResults.Warnings);
            optionalRestrictions = new v16.ProductRestrictions(coreLifeCycleResults.OptionalRestrictions);
            optionalItems = v16.ItemRevision.ToArray(coreLifeCycleResults.OptionalItems);

            return v16.ItemRevision.ToArray(coreLifeCycleResults.PrimaryItems);
        }

        /// <summary>
        /// Updates the lifecyclestates skip revision bump.
        /// </summary>
        /// <param name="itemIds">The item ids.</param>
        /// <param name="lifeCycleState">State of the life cycle.</param>
        /// <param name="applyToChildren">if set to <c>true</c> [apply to children].</param>
        /// <param name="primaryRestrictions">The primary restrictions.</param>
        /// <param name="warnings">The warnings.</param>
        /// <param name="optionalRestrictions">The optional restrictions.</param>
        /// <param name="optionalItems">The optional items.</param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateLifeCycleStatesSkipRevisionBump")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] UpdateLifeCycleStatesSkipRevisionBump(long[] itemIds, long lifeCycleState, bool applyToChildren, out ProductRestrictions primaryRestrictions, out ProductRestrictions warnings, out ProductRestrictions optionalRestrictions, out v16.ItemRevision[] optionalItems)
        {
            // This is the same mapping as UpdateLifeCycleStates, but the revision number is not
            // bumped.
            Product.Objects.SetItemLifeCycleStateResults coreLifeCycleResults =
                ItemService.itemService.SetItemLifeCycleStateSkipRevisionBump(itemIds, lifeCycleState, applyToChildren);

            primaryRestrictions = new ProductRestrictions( coreLifeCycleResults.PrimaryRestrictions );
            warnings = new ProductRestrictions( coreLifeCycleResults.Warnings );
            optionalRestrictions = new ProductRestrictions( coreLifeCycleResults.OptionalRestrictions );
            optionalItems = v16.ItemRevision.ToArray( coreLifeCycleResults.OptionalItems );

            return v16.ItemRevision.ToArray( coreLifeCycleResults.PrimaryItems );
        }

        /// <summary>
        /// Move the lifecycle state for the provided item and optionally set the effectivity dates.
        /// Calling this method individually for each
        /// of the items might cause the items to revision more times than you had intended.
        /// A better approach is to call this method once and send in the array of items that you
        /// would like to revision since Update LifeCycleStates determines if any additional information
        /// (FCOs/File Reference States) need to be sent in when we revision the selected items. It adds this
        /// information to the optional items.
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="lifeCycleState"></param>
        /// <param name="applyToChildren"></param>
        /// <param name="effectiveStart"></param>
        /// <param name="effectiveEnd"></param>
        /// <param name="primaryRestrictions"></param>
        /// <param name="warnings"></param>
        /// <param name="optionalRestrictions"></param>
        /// <param name="optionalItems"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateLifeCycleStatesAndEffectivity")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision[] UpdateLifeCycleStatesAndEffectivity(long[] itemIds, long lifeCycleState, bool applyToChildren, DateTime effectiveStart, DateTime effectiveEnd, out v16.ProductRestrictions primaryRestrictions, out v16.ProductRestrictions warnings, out v16.ProductRestrictions optionalRestrictions, out v16.ItemRevision[] optionalItems)
		{
			// This is the same as UpdateLifeCycleStates, with effectivity dates also set.
			Product.Objects.SetItemLifeCycleStateResults coreLifeCycleResults =
				ItemService.itemService.SetItemLifeCycleState(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd);

			primaryRestrictions = new v16.ProductRestrictions(coreLifeCycleResults.PrimaryRestrictions);
			warnings = new v16.ProductRestrictions(coreLifeCycleResults.Warnings);
			optionalRestrictions = new v16.ProductRestrictions(coreLifeCycleResults.OptionalRestrictions);
			optionalItems = v16.ItemRevision.ToArray(coreLifeCycleResults.OptionalItems);
			return v16.ItemRevision.ToArray(coreLifeCycleResults.PrimaryItems);
		}

        /// <summary>
        /// Updates the lifecyclestates and effectivity skip revision bump.
        /// </summary>
        /// <param name="itemIds">The item ids.</param>
        /// <param name="lifeCycleState">State of the life cycle.</param>
        /// <param name="applyToChildren">if set to <c>true</c> [apply to children].</param>
        /// <param name="effectiveStart">The effective start.</param>
        /// <param name="effectiveEnd">The effective end.</param>
        /// <param name="primaryRestrictions">The primary restrictions.</param>
        /// <param name="warnings">The warnings.</param>
        /// <param name="optionalRestrictions">The optional restrictions.</param>
        /// <param name="optionalItems">The optional items.</param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateLifeCycleStatesAndEffectivitySkipRevisionBump")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] UpdateLifeCycleStatesAndEffectivitySkipRevisionBump(long[] itemIds, long lifeCycleState, bool applyToChildren, DateTime effectiveStart, DateTime effectiveEnd, out ProductRestrictions primaryRestrictions, out ProductRestrictions warnings, out ProductRestrictions optionalRestrictions, out v16.ItemRevision[] optionalItems)
        {
            // This combines the effectivity dates with the skipped revision bump.
            Product.Objects.SetItemLifeCycleStateResults coreLifeCycleResults =
                ItemService.itemService.SetItemLifeCycleStateSkipRevisionBump(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd);

            primaryRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(coreLifeCycleResults.PrimaryRestrictions);
            warnings = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(coreLifeCycleResults.Warnings);
            optionalRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(coreLifeCycleResults.OptionalRestrictions);
            optionalItems = Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(coreLifeCycleResults.OptionalItems);
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(coreLifeCycleResults.PrimaryItems);
        }
		#endregion
		#region Item and File Effectivity methods
        /// <summary>
        /// Updates the item and file effectivity.
        /// </summary>
        /// <param name="itemRevisionIds">array of long</param>
        /// <param name="effectiveStarts">array of effective starts</param>
        /// <param name="effectiveEnds">array of effective ends</param>
        /// <param name="commitChanges">commit changes to the database if true.</param>
        /// <returns>collection of v16.ItemRevision objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateAndCommitItemEffectivities")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision[] UpdateAndCommitItemEffectivities(long[] itemRevisionIds, DateTime[] effectiveStarts, DateTime[] effectiveEnds, bool commitChanges)
		{
            // The ids, starts and ends are parallel arrays, paired by index.
            return v16.ItemRevision.ToArray(ItemService.itemService.UpdateItemEffectivities(itemRevisionIds, effectiveStarts, effectiveEnds, commitChanges));
		}

        /// <summary>
        /// Updates the item and file effectivity.
        /// </summary>
        /// <param name="itemRevisionId">long</param>
        /// <param name="effectiveStart">effective start</param>
        /// <param name="effectiveEnd">effective end</param>
        /// <param name="commitChanges">commit changes to the database if true.</param>
        /// <returns>v16.ItemRevision object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateAndCommitItemEffectivity")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace="http://AutodeskDM/Services/ItemService/1/20/2011/", Direction=SoapHeaderDirection.Out)]
		public v16.ItemRevision UpdateAndCommitItemEffectivity(long itemRevisionId, DateTime effectiveStart, DateTime effectiveEnd, bool commitChanges)
        {
            // The single values are wrapped into one-element arrays so the bulk path is reused.
            v16.ItemRevision[] items = v16.ItemRevision.ToArray(ItemService.itemService.UpdateItemEffectivities(new long[] { itemRevisionId }, new DateTime[] { effectiveStart }, new DateTime[] { effectiveEnd }, commitChanges));
            // The first result is returned. An empty result throws IndexOutOfRangeException.
            return (items[0]);
		}
		#endregion			

		#region Item Restore operation		
		
		#region GetRestorableItemRevisions methods
	    /// <summary>
        /// Gets the ids for those items that can be restored by the restore items opeartion.
        /// </summary>
        /// <param name="itemMasterId">long</param>
        /// <returns>array of v16.ItemRevision objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetRestorableItemsByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] GetRestorableItemsByItemMasterId(long itemMasterId)
		{
			// The ids are the revisions the restore operation can target for this master.
			return v16.ItemRevision.ToArray(ItemService.itemService.GetRestorableItemRevisions(itemMasterId));
		}
		#endregion
		#region RestoreItem functions
        /// <summary>
        /// Edits the given item to match a previous version.
        /// </summary>
        /// <param name="newItemId">long</param>
        /// <param name="restoreToItemId">long</param>
        /// <param name="restoreFilesOnly">bool</param>
        /// <returns>v16.ItemRevision object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/RestoreItem")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision RestoreItem( long newItemId, 
            long restoreToItemId, 
            long primaryFileLink, 
            bool isPrimarySubComp,            
            long[] secondaryFileLinks, 
            long[] standardComponentFileLinks, 
            long[] secSubCompFileLinks,
            bool restoreFilesOnly )
		{
			// When restoreFilesOnly is true, the core service restricts the restore to file links.
			// The file link arguments are passed as given.
			return new v16.ItemRevision( ItemService.itemService.RestoreItem( newItemId,  
                restoreToItemId,  
                primaryFileLink,  
                isPrimarySubComp,
                secondaryFileLinks,  
                standardComponentFileLinks,  
                secSubCompFileLinks, 
                restoreFilesOnly ) );
		}
		#endregion
		#endregion		
		
		#region GetItemsByFileId methods
        /// <summary>
        /// Gets all the Item Revision that Contain the passed in File Id.
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemsByFileId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] GetItemsByFileId(long fileId)
		{
			// This matches on any link type. GetItemsByFileIdAndLinkTypeOptions narrows it by link
			// type.
			return v16.ItemRevision.ToArray(ItemService.itemService.GetItemRevisionsByFileId(fileId));
        }

        /// <summary>
        /// Gets all the items for a given File Id for a given type of file association (PRIMARY, SECONDARY,
        /// STCOMPONENT, SECONDARY_SUBCOMP.)
        /// </summary>
        /// <param name="fileId">long</param>
        /// <param name="linkTypeOptions">v16.ItemFileLinkTypeOptions object</param>
        /// <returns>array of v16.ItemRevision objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemsByFileIdAndLinkTypeOptions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] GetItemsByFileIdAndLinkTypeOptions(long fileId, v16.ItemFileLinkTypeOptions linkTypeOptions)
		{
			return v16.ItemRevision.ToArray(ItemService.itemService.GetItemRevisionsByFileIdAndLinkTypeOptions(fileId, linkTypeOptions));
		}

        /// <summary>
        /// Gets all the Item Revision that Contain the passed in Attachment File Id.
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemsByAttachmentFileId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] GetItemsByAttachmentFileId(long fileId)
		{
			// This matches attachment links only, not design file links.
			return v16.ItemRevision.ToArray(ItemService.itemService.GetItemRevisionsByAttachmentId(fileId));
		}
		#endregion
		#region Life Cycle Rollback functions
        /// <summary>
        /// Gets the ItemLifeCycle roll back setting.
        /// </summary>
        /// <returns>bool</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetUseACLForItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public bool GetUseACLForItemLifeCycleStates()
        {
            // This is the stored setting with no conversion.
            return ItemService.itemService.GetUseACLForItemLifeCycleStates();
        }

        /// <summary>
        /// Sets the Item Life Cycle Rollback setting.
        /// </summary>
        /// <param name="enabled">bool</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/SetUseACLForItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void SetUseACLForItemLifeCycleStates(bool enabled)
        {
            ItemService.itemService.SetUseACLForItemLifeCycleStates(enabled);
        }

        /// <summary>
        /// Rollback the item life cycle states to pre FCO rollback state. Items will remain checked out.
        /// This should be called before commiting checked out items and attachments.
        /// Rollback after this call can be performed via undo RollbackItemLifeCycleStates
        /// </summary>
        /// <param name="itemMasterIds">array of long</param>
        /// <param name="includeItemsInSameFile">bool</param>
        /// <returns>v16.RollbackItemLifeCycleStatesInfo object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/RollbackItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            // Per the summary, items stay checked out. This must be followed by either
            // CommitRollbackItemLifeCycleStates or UndoRollbackItemLifeCycleStates.
            Product.Objects.RollbackItemLifeCycleStatesInfo res =
                ItemService.itemService.RollbackItemLifeCycleStates(
                itemMasterIds,
                includeItemsInSameFile);

            return new v16.RollbackItemLifeCycleStatesInfo(res);
        }

        /// <summary>
        /// Commit the values from the RollbackItemLifeCycleStates().
        /// This is not necessary to call it if the user releases the items.
        /// </summary>
        /// <param name="itemMasterIds">array of long</param>
        /// <param name="includeItemsInSameFile">bool</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/CommitRollbackItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void CommitRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            // Both arguments must match those of the RollbackItemLifeCycleStates call being
            // committed.
            ItemService.itemService.CommitRollbackItemLifeCycleStates(
                itemMasterIds,
                includeItemsInSameFile);
        }

        /// <summary>
        /// This should be fired if the user has run RollbackItemLifeCycleStates and cancels the commit or release.
        /// This method will allow the user to actually not make a rollback.
        /// </summary>
        /// <param name="itemMasterIds">array of long</param>
        /// <param name="includeItemsInSameFile">bool</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UndoRollbackItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UndoRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            // The arguments must match the rollback being undone.
            ItemService.itemService.UndoRollbackItemLifeCycleStates(
                itemMasterIds,
                includeItemsInSameFile);
        }
		#endregion
		#region Get watermarks
        /// <summary>
        /// Gets a Watermark applied to a DWF by the file Id of that DWF and the itemId of the item that references
        /// that DWF as a referenced file.
        /// </summary>
        /// <param name="itemId">long</param>
        /// <param name="fileId">long</param>
        /// <returns>v16.Watermark object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetWatermarkByItemIdAndFileId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.Watermark GetWatermarkByItemIdAndFileId(long itemId, long fileId)
		{
			// The lookup needs both the item and the DWF file id.
			Product.Objects.DWFWatermark result = watermarkService.GetDWFWatermarkByItemAndFileId(itemId, fileId);
			return new v16.Watermark(result);
		}
		#endregion
		#region PackNgo for Items
        /// <summary>
        /// Gets Item Bill of Material Associations based on a Date and Bill of Material type.
        /// </summary>
        /// <param name="parentItemIterationId">long</param>
        /// <param name="bomType">v16.BOMType object</param>
        /// <param name="dateOfInterest">date of interest</param>
        /// <param name="includeAttachments">bool</param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemBOMFileAssociationsByDate")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemBOMFileAssociation[] GetItemBOMFileAssociationsByDate(long parentItemIterationId, v16.BOMType bomType, DateTime dateOfInterest, bool includeAttachments)
		{
			// The result array has the same length as the core array. A null core result throws
			// NullReferenceException at .Length.
			Product.Objects.ItemPackAndGoInfo[] packInfo = ItemService.itemService.GetItemPackAndGoInfo(parentItemIterationId, bomType, dateOfInterest, includeAttachments);
			v16.ItemBOMFileAssociation[] fileAssoc = new v16.ItemBOMFileAssociation[packInfo.Length];
			for(int i = 0; i < packInfo.Length; i++)
				fileAssoc[i] = new v16.ItemBOMFileAssociation(packInfo[i]);
			return fileAssoc;
		}
		#endregion
		#region Watermark definitions
        /// <summary>
        /// Updates the watermark definitions.
        /// </summary>
        /// <param name="watermarkDefinitions">array of v16.Watermark objects</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateWatermarkDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UpdateWatermarkDefinitions(v16.Watermark[] watermarkDefinitions)
        {
            Product.Objects.DWFWatermark[] coreWatermarks = null;

            // A null array is passed to the core call as null, not as an empty array.
            if (watermarkDefinitions != null)
            {
                coreWatermarks = v16.Watermark.FromArray(watermarkDefinitions);
            }
            watermarkService.UpdateDWFWatermarkDefinitions(coreWatermarks);
        }

        /// <summary>
        /// Gets all the watermark definitions.
        /// </summary>
        /// <returns>array of v16.Watermark objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllWatermarks")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.Watermark[] GetAllWatermarks()
        {
            // All definitions are returned.
            return v16.Watermark.ToArray(watermarkService.GetAllDWFWatermarkDefinitions());
        }

        /// <summary>
        /// Gets whether watermarking is enabled.
        /// </summary>
        /// <returns>bool</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetEnableWatermarking")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public bool GetEnableWatermarking()
        {
            // This is a global setting, not a per-item one.
            return watermarkService.GetEnableDWFWatermarking();
        }

        /// <summary>
        /// Enables or disables watermarking.
        /// </summary>
        /// <param name="enabled">bool</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/SetEnableWatermarking")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void SetEnableWatermarking(bool enabled)
        {
            watermarkService.SetEnableDWFWatermarking(enabled);
        }
		#endregion
		#region Set and Get the trigger All Children on/off setting
        /// <summary>
        /// Gets the trigger all children setting.
        /// </summary>
        /// <returns>v16.EnablementConfig object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetEnablementConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.EnablementConfig GetEnablementConfiguration()
        {
            // The core object is returned directly, with no v16 wrapper, unlike most operations
            // here.
            return (v16.EnablementConfig)ItemService.itemService.GetEnablementConfiguration();
        }

        /// <summary>
        /// Sets the enablement config.
        /// </summary>
        /// <param name="enableConfig">v16.EnablementConfig object</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/SetEnablementConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void SetEnablementConfiguration(v16.EnablementConfig enableConfig)
        {
            // The object is passed through without conversion.
            ItemService.itemService.SetEnablementConfiguration(enableConfig);
        }

        /// <summary>
        /// Gets the value of whether to allow assigning new design files to items that already have design files.
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetRestrictAssignDesignFiles")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public bool GetRestrictAssignDesignFiles()
        {
            return ItemService.itemService.GetRestrictAssignDesignFiles();
        }

        /// <summary>
        /// Sets the value of whether to allow assigning new design files to items that already have design files.
        /// </summary>
        /// <param name="restrictAssDesFiles"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/SetRestrictAssignDesignFiles")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void SetRestrictAssignDesignFiles(bool restrictAssDesFiles)
        {
            ItemService.itemService.SetRestrictAssignDesignFiles(restrictAssDesFiles);
        }
		#endregion
		#region UpdateRevisionDefinitionAndNumbers 
        /// <summary>
        /// Updates revision definition and/or numbers.
        /// </summary>
        /// <param name="itemIds">array of long</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateRevisionDefinitionAndNumbers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] UpdateRevisionDefinitionAndNumbers(long[] itemIds, long[] revDefIds, string[] revNumbers, string comment)
		{
            // The ids, definition ids and revision numbers are parallel arrays, and one comment
            // applies to all of them.
            return v16.ItemRevision.ToArray( itemRevisionService.UpdateRevisionDefinitionAndNumbers(itemIds, revDefIds, revNumbers, comment) );
		}
        #endregion

        #region GetItemByItemNumberAndRevisionNumber methods
        /// <summary>
        /// Gest an Item Revision by item number and revision number.
        /// </summary>
        /// <param name="itemNumber">string</param>
        /// <param name="revisionNumber">string</param>
        /// <returns>v16.ItemRevision object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemByItemNumberAndRevisionNumber")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision GetItemByItemNumberAndRevisionNumber(string itemNumber, string revisionNumber)
		{
			// A missing number/revision pair returns null instead of throwing here.
			Product.Objects.ItemRevision item = ItemService.itemService.GetItemRevisionByItemNumberAndRevisionNumber(itemNumber, revisionNumber);

			if (item != null)
				return new v16.ItemRevision(item);
			return null;
        }

        /// <summary>
        /// Updates the item property definitions.
        /// </summary>
        /// <param name="masterIds">The master ids.</param>
        /// <param name="addedPropDefIds">The added prop def ids.</param>
        /// <param name="removedPropDefIds">The removed prop def ids.</param>
        /// <param name="comment">The comment.</param>
        /// <returns></returns>
        [ OperationContract( Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItemPropertyDefinitions" ), SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out ) ]
        public v16.ItemRevision[] UpdateItemPropertyDefinitions( long[] masterIds, long[] addedPropDefIds, long[] removedPropDefIds, string comment )
        {
            // Definitions are added and removed per master in one call, under a single comment.
            System.Collections.ArrayList results =
              itemPropService.UpdateItemPropertyDefinitions( masterIds, addedPropDefIds, removedPropDefIds, comment );

            return v16.ItemRevision.ToArray( results );
        }

        /// <summary>
        /// Updates the item properties.
        /// </summary>
        /// <param name="itemRevIds">The item revision ids.</param>
        /// <param name="propDefIds">The prop def ids.</param>
        /// <param name="values">The values.</param>
        [ OperationContract( Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItemProperties" ), SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out ) ]
        public void UpdateItemProperties( long[] itemRevIds, long[] propDefIds, System.Object[] values )
        {
            // The ids, definition ids and values are parallel arrays. The values are untyped
            // objects, and their conversion is left to the core service.
            itemPropService.UpdateItemProperties( itemRevIds, propDefIds, values );
        }
        #endregion
		#region UpdateItemLifeCycleStateTransitionJobTypes 
        /// <summary>
        /// Update the job types associated with a life cycle state transition.
        /// </summary>
        /// <param name="fromStateId"></param>
        /// <param name="toStateId"></param>
        /// <param name="jobTypes"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItemLifeCycleStateTransitionJobTypes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UpdateItemLifeCycleStateTransitionJobTypes(long fromStateId, long toStateId, string[] jobTypes)
		{
			// This replaces the job types for the transition with the given list.
			itemService.UpdateItemLifeCycleStateTransitionJobTypes(fromStateId, toStateId, jobTypes);
        }
		#endregion
		#region GetJobTypesByItemLifeCycleStateTransitionIds
        /// <summary>
        /// Get the list of associated job type names for a given list of item life
        /// cycle state transition pairs. Each String[] entry corresponds to item
        /// life cycle transition pair value at the same index passed in.
        /// </summary>
        /// <param name="fromStateIds"></param>
        /// <param name="toStateIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetJobTypesByItemLifeCycleStateTransitionIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.StringArray[] GetJobTypesByItemLifeCycleStateTransitionIds(long[] fromStateIds, long[] toStateIds)
        {
            // The outer list is index-aligned with the from/to pairs. Each inner list holds the
            // job type names for one pair.
            System.Collections.Generic.List< System.Collections.Generic.List<string> > col =
                itemService.GetJobTypesByItemLifeCycleStateTransitionIds(fromStateIds, toStateIds);
            return v16.StringArray.ToArray(col);
        }
		#endregion

        #region Item Property Constraint Methods
        /// <summary>
        /// Gets All Property Constraints
        /// </summary>
        /// <returns>v16.PropertyConstraint[]</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllPropertyConstraints")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PropertyConstraint[] GetAllPropertyConstraints()
		{
			ArrayList constraints = ItemService.itemPropService.GetAllPropertyConstraints();
			return v16.PropertyConstraint.ToArray(constraints);
        }

        /// <summary>
        /// Gets the default property constraints.
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetAllDefaultPropertyConstraints")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PropertyConstraint[] GetAllDefaultPropertyConstraints()
		{
			ArrayList constraints = ItemService.itemPropService.GetDefaultPropertyConstraints();
			return v16.PropertyConstraint.ToArray(constraints);
        }

        /// <summary>
        /// Gets the effective property constraints for a given item type.
        /// </summary>
        /// <param name="itemTypeId"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetPropertyConstraintsByItemTypeId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PropertyConstraint[] GetPropertyConstraintsByItemTypeId(long itemTypeId)
		{
			// This returns the constraints in effect for the item type, not only those defined
			// directly on it.
			ArrayList constraints = itemPropService.GetEffectivePropertyConstraints(itemTypeId);
			return v16.PropertyConstraint.ToArray(constraints);
        }

        /// <summary>
        /// Validates the current values of all property constraints for the given item master ids.
        /// Results are only returned for the constraints that fail.
        /// </summary>
        /// <param name="masterIds"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetPropertyConstraintFailuresByItemMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.PropertyConstraintFailure[] GetPropertyConstraintFailuresByItemMasterIds(long[] masterIds)
		{			
			// Only failing constraints are returned, so an empty array means every value passed.
			ArrayList results = itemPropService.GetPropertyConstraintFailures(masterIds);
			return Connectivity.Web.Services.Objects.v16.PropertyConstraintFailure.ToArray(results);
        }
        #endregion

        #region GetRestrictLifeCycleStateChangeToChangeOrder Get/Set methods
        /// <summary>
        /// Get restrict lifecycle state change to change order setting
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetRestrictLifeCycleStateChangeToChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public bool GetRestrictLifeCycleStateChangeToChangeOrder()
        {
            // This is a global setting.
            return ItemService.itemService.GetRestrictLifeCycleStateChangeToChangeOrder();
        }

        /// <summary>
        /// Set restrict lifecycle state change to change order setting
        /// </summary>
        /// <param name="restrictToChangeOrder"></param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/SetRestrictLifeCycleStateChangeToChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void SetRestrictLifeCycleStateChangeToChangeOrder(bool restrictToChangeOrder)
        {
            ItemService.itemService.SetRestrictLifeCycleStateChangeToChangeOrder(restrictToChangeOrder);
        }
        #endregion

        #region Item Effectivity methods
        /// <summary>
        /// Gets the item effectivity by item iteration ids and date of interest.
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="dateOfInterest"></param>
        /// <returns></returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemEffectivityByItemIdsAndDate")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemsAndEffectivity[] GetItemEffectivityByItemIdsAndDate(long[] itemIds, DateTime dateOfInterest)
        {
            return v16.ItemsAndEffectivity.ToArray(itemService.GetItemEffectivityByItemIdsAndDate(itemIds, dateOfInterest));
        }
        #endregion

        #region Item Purge Methods
        /// <summary>
        /// This method will call into the server and get the list of itemMasterIds and names, that
        /// satisfy the filter criterion lutIterationDeleteType. Filter criterion can be either obsolete or both
        /// released, obsolete items. For example GetItemMasterIdsForItemHistoryPurge(ItemHistoryPurgeType.Released_And_Obsolete, ref totalItemIterationCount)
        ///
        /// This method will go out all the master items and find out the list of Items that satisfy the filter criteria, that has non tip
        /// item iteration. The tip item iteration cannot be deleted.
        /// </summary>
        /// <param name="itemVersionDeleteType">filter criterion to search for</param>
        /// <param name="totalItemIterationCount">totalItemIterationCount = itemIteration.Count - 1, so that the tip iteration of each item can never be deleted</param>
        /// <returns>ItemHistoryPurgeInfo[] will have data and also the total iteration count thats possible to purge</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemMasterIdsForItemVersionDelete")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemHistoryPurgeInfo[] GetItemMasterIdsForItemVersionDelete(v16.ItemVersionDeleteType itemVersionDeleteType, out long totalItemIterationCount)
        {
            totalItemIterationCount = 0;

            // The cast goes by numeric value, so the two enums must keep the same underlying
            // values.
            ItemHistoryPurgeType coreItemVersionDelType = (ItemHistoryPurgeType)itemVersionDeleteType;
            // The out count excludes each item's tip iteration, since tips are never purged.
            return v16.ItemHistoryPurgeInfo.ToArray(itemService.GetItemMasterIdsForItemHistoryPurge(coreItemVersionDelType, out totalItemIterationCount));
        }

        /// <summary>
        /// Purges the item iteration history for the given item master ids.
        /// </summary>
        /// <param name="itemVersionDeleteType">filter criterion for the purge</param>
        /// <param name="itemMasterIds">The item master ids.</param>
        /// <returns></returns>
        [OperationContract( Action = "http://AutodeskDM/Services/ItemService/1/20/2011/DeleteItemVersionsByMasterItemIds" ), SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out ) ]
        public v16.ItemRevisionDeleteResult[] DeleteItemVersionsByMasterItemIds( v16.ItemVersionDeleteType itemVersionDeleteType, long[] itemMasterIds )
        {
            // A null or empty id list is rejected before any purge work starts.
            if( itemMasterIds == null || itemMasterIds.Length == 0 )
            {
                throw new CoreException( CoreErrCodes.ITERATION_PURGE_SELECT_ITERATIONS_SEARCHPURGE_ERROR );
            }

            ItemHistoryPurgeType coreItemVersionDelType = ( ItemHistoryPurgeType )itemVersionDeleteType;
            // The result is one entry per deleted iteration, converted below.
            ArrayList itemIterations = itemService.PurgeItemHistoryByItemMasterId(coreItemVersionDelType, itemMasterIds);
            return v16.ItemRevisionDeleteResult.ToArray(itemIterations);
        }
        #endregion

        #region Item LC ACL methods
        /// <summary>
        /// Retrieve the Item LifeCycle(LC) analysis ACL.
        /// </summary>
        /// <returns>v16.ACL object</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetItemLifeCycleStatesACL")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ACL GetItemLifeCycleStatesACL()
        {
            Core.Objects.ACL retVal = itemService.GetItemLifeCycleStatesACL();
            v16.ACL v16RetVal = null;
            // A null ACL from the core service is returned as null.
            if (retVal != null)
            {
                v16RetVal = new v16.ACL(retVal);
            }

            return v16RetVal;
        }

        /// <summary>
        /// Set the Item LifeCyle (LC) analysis ACL.
        /// </summary>
        /// <param name="useACL">bool</param>
        /// <param name="entries">array of v16.Ace objects</param>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItemLifeCycleStatesACLAndSecurity")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public void UpdateItemLifeCycleStatesACLAndSecurity(bool useACL, v16.ACE[] entries)
        {
            // The ACE entries are converted to server-side types before the update. useACL and the
            // entries are applied together in one call.
            Core.Objects.ACE[] coreEntries = v16.ACE.ToSrvSideArray(entries);
            itemService.UpdateItemLifeCycleStatesACLAndSecurity(useACL, coreEntries);
        }
        #endregion

        #region Content Source operation
        /// <summary>
        /// Returns the content source property definitions for the given instantiated file (based on its file master id).
        /// </summary>
        /// <param name="fileMasterId">long</param>
        /// <param name="isReferenceDesignator">bool</param>
        /// <param name="allowSync">bool</param>
        /// <returns>collection of v16.ContentSourcePropertyDefinition objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/GetContentSourcePropertyDefinitionsByFileMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ContentSourcePropertyDefinition[] GetContentSourcePropertyDefinitionsByFileMasterId(long fileMasterId, bool isReferenceDesignator, bool allowSync)
        {
            Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition[] csdefs = null;
            // The flag picks between reference designator and item content source definitions.
            // Both calls take the same arguments.
            if (isReferenceDesignator)
            {
                csdefs = itemPropService.GetRefDesContentSourcePropertyDefinitions(fileMasterId, allowSync);
            }
            else
            {
                csdefs = itemPropService.GetContentSourcePropertyDefinitions(fileMasterId, allowSync);
            }
            return v16.ContentSourcePropertyDefinition.ToArray(csdefs);
        }
        #endregion
        #region UpdateItemRevisionNumbers Operations
        /// <summary>
        /// Updates the revision numbers information for the items passed based on the input.
        /// </summary>
        /// <param name="itemIds">array of long</param>
        /// <param name="revNumbers">array of strings</param>
        /// <param name="comment">string</param>
        /// <returns>array of v16.ItemRevision objects</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/ItemService/1/20/2011/UpdateItemRevisionNumbers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = "http://AutodeskDM/Services/ItemService/1/20/2011/", Direction = SoapHeaderDirection.Out)]
        public v16.ItemRevision[] UpdateItemRevisionNumbers(long[] itemIds, string[] revNumbers, string comment)
        {
           // A fresh service instance is created for this call, instead of using the static
           // itemRevisionService.
           Product.Services.ItemRevisionService itemRevService = new Product.Services.ItemRevisionService();
           // The ids and revision numbers are parallel arrays, with one comment shared by all.
           System.Collections.ArrayList itemRevisions = itemRevService.UpdateItemRevisionNumbers(itemIds, revNumbers, comment);
           return v16.ItemRevision.ToArray(itemRevisions);  
		}
        #endregion		
	}
}
#pragma warning restore 612
#pragma warning restore 618
