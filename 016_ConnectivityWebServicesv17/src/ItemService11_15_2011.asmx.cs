using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// Summary description for ItemService
    /// </summary>
    [ServiceContract(Name = m_ServiceName, Namespace = UriUID), 
     XmlSerializerFormat,
     ServiceBehavior(Namespace = UriUID), 
     AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ItemService
    {
        #region Member Variables
        /// <summary>
        /// The name and namespace together form the contract identity. Changing either one breaks
        /// clients that are bound to this version.
        /// </summary>
        protected const string m_ServiceName = @"ItemService";
        protected const string m_ServiceSignatureChange = @"11/15/2011";
        /// <summary>
        /// Every operation Action is built from this URI, so it has to stay in step with the
        /// namespace in the ServiceContract attribute.
        /// </summary>
        public const string UriUID = @"http://AutodeskDM/Services/ItemService/11/15/2011/";

        #endregion
        #region UpdateAndCommitItems

        /// <remarks>
        /// This function is used to bulk edit properties on an item.
        /// </remarks>
        /// <param name="itemRevisions">An array of ItemRevision objects.  The properties to
        /// be updated must be set to the new value.  Other properties that are not being
        /// edited should be set to the current item values.</param>
        /// <example>
        /// <para>
        /// For one of the ItemRevision objects the Title is updated to "Cheese".  All of
        /// the other properties are set to the current value of the item.
        /// </para>
        /// <pre>
        /// ItemRevision itemRev = new ItemRevision();
        /// itemRev.m_id            = 27;
        /// itemRev.m_lastModifiedUserId   = 3;
        /// itemRev.m_lastModifiedUserName = "admin";
        /// itemRev.m_lastModifiedDate     = 11/8/2011 7:54:55 PM;
        /// itemRev.m_revisionNumber  = "A";
        /// itemRev.m_title = "Cheese";
        /// itemRev.m_detail = "Part 1";
        /// itemRev.m_unitId = null;
        /// itemRev.m_iterationId = null;
        /// itemRev.m_iterationNumber = 0;
        /// itemRev.m_comment = "";
        /// itemRev.m_units = "";
        /// itemRev.m_masterId = 27;
        /// itemRev.m_itemNumber = 30;
        /// itemRev.m_class = 1;
        /// itemRev.m_lifeCycleState = 2,
        /// itemRev.m_numberingSchemeID = 1;
        /// itemRev.m_bomStructureType = 1;
        /// itemRev.m_controlledByChangeOrder = false;
        /// itemRev.m_itemEffectivityStart = DateTime.MinValue;
        /// itemRev.m_itemEffectivityEnd = DateTime.MaxValue;
        /// itemRevisions[0] = itemRev;
        /// itemService.UpdateAndCommitItems(itemRevisions);
        /// </pre>
        /// </example>
        [OperationContract(Action = ItemService.UriUID + "UpdateAndCommitItems")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateAndCommitItems(Connectivity.Web.Services.Objects.v16.ItemRevision[] itemRevisions)
        {
            // All revisions are converted before the update runs, so a conversion failure stops
            // the call before any item changes.
            Connectivity.Product.Objects.ItemRevision[] revs = Connectivity.Web.Services.Objects.v16.ItemRevision.FromArray(itemRevisions);
            itemService.UpdateItems(revs);
        }
        #endregion
        #region UpdateAndCommitItem

		/// <remarks>
		/// This function is used to update an item that has already been created. Be sure to send the
		/// correct values for every parameter. Check 'isPrimarySubComp' only if sending in a Primary SubComp ItemFileLink.
		/// </remarks>
        [OperationContract(Action = ItemService.UriUID + "UpdateAndCommitItem")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision UpdateAndCommitItem(Connectivity.Web.Services.Objects.v16.ItemRevision rev,
			long primary,
			bool isPrimarySubComp,
			long[] secondary,
			long[] stdComp,
			long[] secSubComp,
			Connectivity.Web.Services.Objects.v16.PinnedAttachment[] Attachments,
            Connectivity.Web.Services.Objects.v17.PropertyInstance[] UserDefinedProperties,
			long[] tertLinks,
			int activeInputs)
        {
            return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, tertLinks);
        }
		#endregion
		#region UpdateItem

		/// <remarks>
        /// This function is used to update an item that has already been created. Be sure to send the 
		/// correct values for every parameter. Check 'isPrimarySubComp' only if sending in a Primary SubComp ItemFileLink.
		/// </remarks>
        [OperationContract(Action = ItemService.UriUID + "UpdateItem")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision UpdateItem(Connectivity.Web.Services.Objects.v16.ItemRevision rev,
			long primary,
			bool isPrimarySubComp,
			long[] secondary,
			long[] stdComp,
			long[] secSubComp,
			Connectivity.Web.Services.Objects.v16.PinnedAttachment[] Attachments, 
            Connectivity.Web.Services.Objects.v17.PropertyInstance[] UserDefinedProperties,
			int activeInputs, 
            out Connectivity.Web.Services.Objects.v16.PropertyConstraintFailure[] failures)
        {
			// This call passes false as the commit flag, so the item update is not committed.
			Connectivity.Web.Services.Objects.v16.ItemRevision ir = UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, false);			
			// Constraint failures are read after the update, using rev.m_masterId, so they reflect
			// the values just saved. A null rev would throw here.
			ArrayList failureList = itemPropService.GetPropertyConstraintFailures(new long[] { rev.m_masterId });
            failures = Connectivity.Web.Services.Objects.v16.PropertyConstraintFailure.ToArray(failureList);
			return ir;
		}
		#endregion

        #region ReassignComponentsToDifferentItems
        [OperationContract(Action = ItemService.UriUID + "ReassignComponentsToDifferentItems")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] ReassignComponentsToDifferentItems(long[] sourceItemIds, long[] destIds)
        {
            ArrayList revs = itemService.ReassignComponentsToDifferentItems(sourceItemIds, destIds);
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(revs);
        }
        #endregion
        #region GetItemDuplicateCandidates
        /// <remarks>
        /// This function returns the duplicate candidates for the item based upon matching attribute method
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetItemDuplicateCandidates")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemsAndDups GetItemDuplicateCandidates(long[] itemIds)
        {
            Connectivity.Product.Objects.ItemDuplicateResults results = itemService.GetItemDuplicateCandidates(itemIds);

            return new Web.Services.Objects.v16.ItemsAndDups(results);
        }
        #endregion
        #region Supporting Functions

        /// <summary>
        /// This overload commits and sends no tertiary links.
        /// </summary>
        private Connectivity.Web.Services.Objects.v16.ItemRevision UpdateItemInternal(Connectivity.Web.Services.Objects.v16.ItemRevision rev,
            long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp,
            Connectivity.Web.Services.Objects.v16.PinnedAttachment[] Attachments,
            Connectivity.Web.Services.Objects.v17.PropertyInstance[] UserDefinedProperties, int activeInputs)
        {
			return UpdateItemInternal( rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, true );
        }

        /// <summary>
        /// This overload commits and passes the tertiary links through.
        /// </summary>
        private Connectivity.Web.Services.Objects.v16.ItemRevision UpdateItemInternal(Connectivity.Web.Services.Objects.v16.ItemRevision rev,
            long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp,
            Connectivity.Web.Services.Objects.v16.PinnedAttachment[] Attachments,
            Connectivity.Web.Services.Objects.v17.PropertyInstance[] UserDefinedProperties, int activeInputs, long[] tertLinks)
        {
            return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, true, tertLinks);
        }


		/// <summary>
		/// This overload passes commitChanges through and sends no tertiary links. UpdateItem
		/// calls it with false, so the update is not committed.
		/// </summary>
		private Connectivity.Web.Services.Objects.v16.ItemRevision UpdateItemInternal( Connectivity.Web.Services.Objects.v16.ItemRevision rev , 
			long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, 
            Connectivity.Web.Services.Objects.v16.PinnedAttachment[] Attachments, 
            Connectivity.Web.Services.Objects.v17.PropertyInstance[] UserDefinedProperties, int activeInputs,
			bool commitChanges )
		{
			return UpdateItemInternal( rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, commitChanges, null );
		}
        /// <summary>
        /// This is the overload that all item updates reach. It normalises the optional inputs
        /// according to activeInputs, converts the web types to server types and calls
        /// itemService.UpdateItem.
        /// </summary>
        private Connectivity.Web.Services.Objects.v16.ItemRevision UpdateItemInternal(Connectivity.Web.Services.Objects.v16.ItemRevision rev,
            long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp,
            Connectivity.Web.Services.Objects.v16.PinnedAttachment[] Attachments,
            Connectivity.Web.Services.Objects.v17.PropertyInstance[] UserDefinedProperties, int activeInputs,
            bool commitChanges, long[] terts)
        {
			#region Setup Data Structures

			// activeInputs is a bit mask saying which optional link groups the caller is sending.
			// Bit 1 covers secondary and secSubComp, bit 2 Attachments, bit 4
			// UserDefinedProperties and bit 8 the tertiary links. For example, activeInputs = 5 (1
			// + 4) means secondary links and properties are applied, while attachments and
			// tertiary links are left as they are.
			if ((activeInputs & 1) != 0)
			{
			// When the bit is set, a null array becomes an empty one. An empty array asks for all
			// links of that kind to be removed, while null leaves them untouched, so this
			// conversion must stay ahead of the call.
			if (secondary == null) secondary = new long[0];
			if (secSubComp == null) secSubComp = new long[0];
			}
			else
			{
				// When the bit is clear, the arrays are forced to null even if the caller filled
				// them. This keeps the untouched meaning whatever the client sent.
				secondary	= null;
				secSubComp	= null;
			}
			// Bit 2 works like bit 1 but applies to attachments. With the bit set, null becomes an
			// empty array; with it clear, the attachments are always sent on as null.
			if ((activeInputs & 2) != 0)
			{
                if (Attachments == null) Attachments = new Connectivity.Web.Services.Objects.v16.PinnedAttachment[0];
			}
			else
			{
				Attachments = null;
			}
            // Bit 4 applies the same rule to user defined properties.
            if ((activeInputs & 4) != 0)
			{
                if (UserDefinedProperties == null) UserDefinedProperties = new Connectivity.Web.Services.Objects.v17.PropertyInstance[0];
			}
			else
			{
                UserDefinedProperties = null;
			}
			// Bit 8 applies the same rule to tertiary links. The overload without terts passes
			// null here, so bit 8 has no effect through that path.
			if ((activeInputs & 8) != 0)
			{
				if (terts == null) terts = new long[0];
			}
			else
			{
				terts = null;
			}
            // Attachments are converted only when they are present, so a null keeps its unchanged
            // meaning at the lower layer.
            Connectivity.Product.Objects.PinnedAttachment[] attachs = null;
            if (Attachments != null)
            {
                attachs = Connectivity.Web.Services.Objects.v16.PinnedAttachment.FromArray(Attachments);
            }

            // Properties are converted only when they are present, for the same reason as the
            // attachments above.
            Connectivity.Core.Objects.PropertyInstance[] props = null;
            if (UserDefinedProperties != null)
            {
                props = Connectivity.Web.Services.Objects.v17.PropertyInstance.FromArray(UserDefinedProperties);
            }

			#endregion

            Connectivity.Product.Objects.ItemRevision ir = null;
            // A null rev is passed on as a null ItemRevision rather than rejected here. Any check
            // for it is left to itemService.UpdateItem.
            if (rev != null)
            {
                // The argument order must match the ItemRevision constructor. m_class and
                // m_iterationNumber are cast to its long and int parameters.
                ir = new Connectivity.Product.Objects.ItemRevision(rev.m_id, rev.m_revisionNumber,
                        rev.m_lastModifiedUserName, rev.m_lastModifiedUserId, rev.m_lastModifiedDate,
                        rev.m_masterId, rev.m_itemNumber, (long)rev.m_class, rev.m_title, rev.m_detail,
                        rev.m_iterationId, (int)rev.m_iterationNumber, rev.m_comment, rev.m_units, rev.m_lifeCycleState,
                        rev.m_unitId, rev.m_numberingSchemeID, rev.m_bomStructureID, rev.m_controlledByChangeOrder,
                        rev.m_itemEffectivityStart, rev.m_itemEffectivityEnd);
            }
            return new Connectivity.Web.Services.Objects.v16.ItemRevision(itemService.UpdateItem(ir, primary, isPrimarySubComp, secondary, stdComp, secSubComp, attachs, props, commitChanges, terts));
        }
        #endregion
        #region DeleteItems
        /// <summary>
        /// Delete the specified Items, only if they have 
        /// no user defined references pointing to them.
        /// </summary>
        /// <remarks>
        /// <p><code>CoreServiceFaultCodes.EC_NON_ZERO_REFERENCE_COUNT</code></p>
        /// <p><code>CoreServiceFaultCodes.EC_PRIMARY_CIRCULAR_REFERENCE</code></p>
        /// <p><code>CoreServiceFaultCodes.EC_SECONDARY_CIRCULAR_REFERENCE</code></p>
        /// <p><code>CoreServiceFaultCodes.EC_SUB_COMPONENT_CIRCULAR_REFERENCE</code></p>
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "DeleteItems")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void DeleteItems(long[] itemMasterIds)
        {
            itemService.DeleteItems(itemMasterIds);
        }
        #endregion
        #region DeleteItemsUnconditional
        /// <summary>
        /// Delete the specified Items, regardless of any user defined references pointing
        /// to them or any potential circular references which might exist.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "DeleteItemsUnconditional")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void DeleteItemsUnconditional(long[] itemMasterIds)
        {
            itemService.DeleteItemsUnconditional(itemMasterIds);
        }
        #endregion
        #region GetItemDeleteRestrictionsByIds
        /// <summary>
        /// This function is used to get the delete restriction info
        /// for the specified items.
        ///
        /// If the restrictions are Empty, then the item is deletable.
        /// </summary>
        /// <param name="itemIds">array of itemMasterIds whose associated
        /// itemIteration records should be checked.</param>
        /// <returns>An array of product restrictions where each array item
        /// contains the info for each input itemMasterId.</returns>    
        [OperationContract(Action = ItemService.UriUID + "GetItemDeleteRestrictionsByIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ProductRestriction[] GetItemDeleteRestrictionsByIds(long[] itemIds)
        {
            List<Connectivity.Web.Services.Objects.v16.ProductRestriction> productRestrictionList = new List<Web.Services.Objects.v16.ProductRestriction>();
            Connectivity.Core.Exceptions.Restrictions restrictions = itemService.GetDeleteItemRestrictionsByIds(itemIds);
            // Each restriction is wrapped in turn, keeping the order the server returned.
            foreach (Connectivity.Product.Objects.ProductRestriction restriction in restrictions)
            {
                productRestrictionList.Add(new Web.Services.Objects.v16.ProductRestriction(restriction));
            }

            return productRestrictionList.ToArray();
        }
        #endregion
        #region GetNextRevisionNumbersByItemRevisionId
        /// <remarks>
        /// This function is used to get a list of possible next revision numbers for
        /// an itemRevisionId.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetNextRevisionNumbersByItemRevisionId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public string[] GetNextRevisionNumbersByItemRevisionId(long itemRevisionId)
        {
            return itemService.GetNextRevisionOptions(itemRevisionId);
        }
        #endregion
        #region GetLatestItemByItemMasterId
        /// <remarks>
        /// This function returns the latest iterations of the item revision.
        /// This should always be what the user is currently working with because
        /// miner item revisions are replaced by iterations. Major item revisions
        /// when edited will immediately create an iteration and require the user
        /// to then publish it.
        ///
        /// This is a must have function!
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetLatestItemByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision GetLatestItemByItemMasterId(long itemMasterId)
        {
            return new Connectivity.Web.Services.Objects.v16.ItemRevision(itemService.GetTipItemRevision(itemMasterId));
        }
        #endregion
        #region GetLastestItemInRevisionByItemId
        /// <summary>
        /// This function returns the latest iteration for thr revision.
        /// </summary>
        /// <param name="itemId">The identifier of the itemRevison.</param>
        /// <returns>An itemRevision structure.</returns>
        [OperationContract(Action = ItemService.UriUID + "GetLastestItemInRevisionByItemId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision GetLastestItemInRevisionByItemId(long itemId)
        {
            return new Connectivity.Web.Services.Objects.v16.ItemRevision(itemService.GetItemRevisionByItemIterationId(itemId));
        }
        #endregion
        #region GetLatestItemsByItemMasterIds
        /// <summary>
        /// This function is used to get the revision information from itemMasterIds
        /// </summary>
        /// <remarks>
        /// This function is a must have
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetLatestItemsByItemMasterIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetLatestItemsByItemMasterIds(long[] itemMasterIds)
        {
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(itemService.GetTipItemRevisions(itemMasterIds));
        }
        #endregion
        #region GetItemsByItemMasterId
        /// <summary>
        /// This function gets the item revision history but does not return superceded
        /// items.
        /// </summary>
        /// <param name="itemMasterId">An unique identifier for the item.</param>
        /// <returns>An array of ItemRevision structures or null.</returns>
        [OperationContract(Action = ItemService.UriUID + "GetItemsByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetItemsByItemMasterId(long itemMasterId)
        {
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(itemService.GetItemRevisionHistory(itemMasterId));
        }
        #endregion
        #region GetAllItemsByItemMasterId
        /// <summary>
        /// <para>
        /// This function gets all subordinate item revisions (including superceded
        /// items) for a specific item.
        /// </para>
        /// </summary>
        /// <param name="itemMasterId">An unique identifier for an item's history, the information
        /// is the same for an item revision as for all superceded revision of the same item.</param>
        /// <returns>
        /// An array of item revisions for every iteration that graduated to a revision.
        /// </returns>
        [OperationContract(Action = ItemService.UriUID + "GetAllItemsByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetAllItemsByItemMasterId(long itemMasterId)
        {
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(itemService.GetAllItemRevisionHistory(itemMasterId));
        }
        #endregion
        #region GetItemsByRevisionIds
        /// <summary>
        /// <para>
        /// This function returns the item revision information contained in itemRevisionIds,
        /// in a hierarchical order. 
        /// </para>
        /// </summary>
        /// <param name="itemRevisionIds">An array of external item 
        /// revision object identifiers.</param>
        /// <param name="committedOnly">If true, only return the committed itemRevisions</param>
        /// <returns>
        /// An array of item revisions.
        /// </returns>
        [OperationContract(Action = ItemService.UriUID + "GetItemsByRevisionIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetItemsByRevisionIds(long[] itemRevisionIds, 
            bool committedOnly)
        {
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(itemService.GetItemRevisionsByRevIds(itemRevisionIds, committedOnly));
        }
        #endregion
        #region GetAllBOMStructures
        /// <remarks>
        /// Returns all the bom structures.  This is the 'Standard' or 'Engineering'
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetAllBOMStructures")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.BOMStructure[] GetAllBOMStructures()
        {
            return Connectivity.Web.Services.Objects.v16.BOMStructure.ToArray(itemService.GetAllBOMStructureTypes());
        }
        #endregion
        #region CompareItemBOMs
        /// <summary>
        /// This function is used to compare between two BOMs and returns operations that must be
        /// taken on the primary BOM in order for it to match the secondary BOM. The operations
        /// take the form of added links, changed links, revisions, deleted links, and deleted revisions.  Of
        /// these, the primary BOM will have added links, changed links and deleted links.  The secondary BOM
        /// will have revisions and deleted revisions.
        /// 
        /// The BOM object returned by this function has factored in the specified bomType and date.
        /// It will use those factors to compute the BOM in the binary view bomType- AKA effectivity will
        /// be considered in generating the results.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "CompareItemBOMs")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.BOMCompareResults CompareItemBOMs(long primaryItemID,
            long secondaryItemID, DateTime primaryDate, DateTime secondaryDate,
            Connectivity.Web.Services.Objects.v16.BOMType primaryType, Connectivity.Web.Services.Objects.v16.BOMType secondaryType,
            Connectivity.Web.Services.Objects.v16.BOMViewEditOptions options, long[] propertyDefIDs)
        {
            Connectivity.Product.Objects.BOMCompareResults bomResults = itemService.BOMCompare(primaryItemID,
                secondaryItemID, primaryDate, secondaryDate, primaryType, secondaryType, options, propertyDefIDs);
            return new Connectivity.Web.Services.Objects.v16.BOMCompareResults(bomResults);
        }
        #endregion
        #region GetReleasedItemsByItemMasterId
        /// <summary>
        /// This function is used to get past revisions of an item
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetReleasedItemsByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ReleasedItems GetReleasedItemsByItemMasterId(long itemMasterId)
        {
            return new Connectivity.Web.Services.Objects.v16.ReleasedItems(itemService.GetReleasedRevisions(itemMasterId));
        }
        #endregion
        #region GetItemBOMByItemIdAndDate
        /// <summary>
        /// This function is used to get the BOM links tied to an given item.
        /// </summary>
        /// <param name="itemIterationId">An Id representing an item.</param>
        /// <returns>An ItemBOM instance.</returns>
        [OperationContract(Action = ItemService.UriUID + "GetItemBOMByItemIdAndDate")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemBOM GetItemBOMByItemIdAndDate(long itemIterationId, DateTime dateOfInterest,
            Connectivity.Web.Services.Objects.v16.BOMType type, Connectivity.Web.Services.Objects.v16.BOMViewEditOptions options)
        {
            return new Connectivity.Web.Services.Objects.v16.ItemBOM(itemService.GetAllBOMLinksAndRevisions(itemIterationId, dateOfInterest, type, options));
        }
        #endregion
        #region GetItemBOMLinksByItemIds
        /// <summary>
        /// This function is used to get a list of bom links by item iteration ids
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetItemBOMLinksByItemIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader),
             Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemIterationDependency[] GetItemBOMLinksByItemIds(long[] itemIds,
            bool recurse)
        {
            return Connectivity.Web.Services.Objects.v16.ItemIterationDependency.ToArray(
                itemService.GetItemBOMLinksByItemIterationIds(itemIds, recurse));
        }
        #endregion
        #region GetItemBOMAssociationProperties
        /// <summary>
        /// This function is used to get the association property values for a
        /// list of bom links.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetItemBOMAssociationProperties")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v17.AssociationPropertyItem[] GetItemBOMAssociationProperties(
            long[] parentItemIds, long[] propertyListIds, long[] childMasterIds)
        {
            return Connectivity.Web.Services.Objects.v17.AssociationPropertyItem.ToArray(
                itemPropService.GetItemBomLinkPropertiesByItemBomLinkIds(parentItemIds, propertyListIds, childMasterIds));
        }
        #endregion
        #region UpdateItemBOMAssociations
        /// <summary>
        /// This function is used to upate item bom links and revisions
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "UpdateItemBOMAssociations")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemBOM UpdateItemBOMAssociations(
            long parentItemId, long[] childItemIds, double[] quantities, bool[] isStatic, int[] bomOrder,
            Connectivity.Web.Services.Objects.v16.BOMViewEditOptions options)
        {
            Connectivity.Product.Objects.BOMLinksAndRevisions link =
                itemService.UpdateItemIterationBOMLinks(parentItemId, childItemIds, quantities, isStatic, bomOrder, options);
            return new Connectivity.Web.Services.Objects.v16.ItemBOM(link);
        }
        #endregion
        #region UpdateItemBOMAssociationProperties
        /// <summary>
        /// This function is used to update the association properties for an item
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "UpdateItemBOMAssociationProperties")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateItemBOMAssociationProperties(
            Connectivity.Web.Services.Objects.v17.AssociationPropertyItem[] addAssocProps,
            long[] delAssocPropIds)
        {
            itemService.UpdateItemIterationBOMLinkProps(Connectivity.Web.Services.Objects.v17.AssociationPropertyItem.BOMLinkFromArray(addAssocProps),
                delAssocPropIds);
        }
        #endregion

		#region GetItemRevisionBySearchConditions
        /// <remarks>
        /// This function is used to find Items based on searching for property categories
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "FindItemRevisionsBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] FindItemRevisionsBySearchConditions(
            Connectivity.Web.Services.Objects.v17.SearchCondition[] searchConditions, Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions,
			bool bRequestLatestOnly, ref string bookmark, out Connectivity.Web.Services.Objects.v17.SearchStatus searchstatus)
        {
            // The search and sort conditions are converted before the query runs. bookmark is
            // passed by ref so that paging can carry on from the position the server returns.
            Connectivity.Core.Objects.SearchCondition[] srvSearchConditions = Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray(searchConditions);
            Connectivity.Core.Objects.SortCondition[] srvSortConditions = Connectivity.Web.Services.Objects.v16.SortCondition.FromArray(sortConditions);
            Connectivity.Core.Objects.SearchStatus status;

            ArrayList itemIterations = itemPropService.FindItemRevisionsByPropertySearchConditions(
                srvSearchConditions, srvSortConditions, bRequestLatestOnly,
                ref bookmark, out status);

            searchstatus = new Connectivity.Web.Services.Objects.v17.SearchStatus(status);
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(itemIterations);

        }
		#endregion

		#region GetReferenceDesignatorProperties
        /// <summary>
        /// This function is used to the user-defined properties associated to the refdes link ids.
        /// The propertyDefIDs can either be a property definition id or the special value -1 that 
        /// represents all properties. 
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetReferenceDesignatorProperties")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v17.PropertyInstance[] GetReferenceDesignatorProperties(long[] itemRefDesIds, long[] propertyDefIDs)
        {
            return Connectivity.Web.Services.Objects.v17.PropertyInstance.ToArray(
                itemRefDesPropService.GetItemRefDesProperties(itemRefDesIds, propertyDefIDs));
        }
        #endregion
		#region AddPromoteComponents
		[OperationContract(Action = ItemService.UriUID + "AddPromoteComponents")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public void AddPromoteComponents(long[] fileIds)
		{
			try
			{
				// Any leftover promote data is purged first, so that blobs from an earlier run do
				// not mix into this one.
				itemService.PFBB_PurgeData();
				Hashtable blobs;
				ArrayList wrapper;
				blobs = itemService.GetBOMBlobsForPromote(fileIds, out wrapper);
				itemService.ProcessBOMBlobs(blobs, wrapper);
			}
			catch(Exception)
			{
				// On failure the staged promote data is purged before the exception is rethrown,
				// so a failed run leaves nothing staged. The original stack trace is kept.
				itemService.PFBB_PurgeData();
				throw;
			}

		}
		#endregion
		#region UpdateComponents
		[OperationContract(Action = ItemService.UriUID + "UpdatePromoteComponents")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdatePromoteComponents(long[] itemRevisionIds)
		{
			try
			{
				// As in AddPromoteComponents, stale promote data is cleared before the blobs are
				// staged for update.
				itemService.PFBB_PurgeData();
				Hashtable blobs;
				ArrayList wrapper;
				blobs = itemService.GetBOMBlobsForUpdate(itemRevisionIds, out wrapper);
				itemService.ProcessBOMBlobs(blobs, wrapper);
			}
			catch(Exception)
			{
				itemService.PFBB_PurgeData();
				throw;
			}
		}
		#endregion
		#region GetComponentPromoteOrder
		[OperationContract(Action = ItemService.UriUID + "GetPromoteComponentOrder")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public long[] GetPromoteComponentOrder( out DateTime timestamp)
		{
			try
			{
				// timestamp is set before GetPromoteOrder is called because it is passed by ref.
				// The caller gets back the value GetPromoteOrder leaves in it, and that value must
				// be passed unchanged to PromoteComponents and GetPromoteComponentsResults.
				timestamp = DateTime.Now;
				ArrayList compIds = itemService.GetPromoteOrder(ref timestamp);
				return ( long[] )compIds.ToArray( typeof( long ) );
			}
			catch(Exception)
			{
				// On failure only the staged promote data is purged. No uncommitted items have
				// been created at this stage.
				itemService.PFBB_PurgeData();
				throw;
			}

		}
		#endregion
		#region PromoteComponents
		[OperationContract(Action = ItemService.UriUID + "PromoteComponents")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public void PromoteComponents(DateTime timestamp, long[] compIds)
		{
			try
			{
				itemService.PromoteUpdateComponents(timestamp, new ArrayList(compIds));
			}
			catch(Exception)
			{
				// Promotion may already have created uncommitted items, so these are removed
				// before the staged data is purged.
				itemService.ItemUncommittedCleanup();
				itemService.PFBB_PurgeData();
				throw;
			}
		}
		#endregion
		#region GetPromoteComponentResults
		[OperationContract(Action = ItemService.UriUID + "GetPromoteComponentsResults")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public Connectivity.Web.Services.Objects.v16.ItemsAndFiles GetPromoteComponentsResults( DateTime timestamp )
		{
			try
			{
				Connectivity.Product.Objects.ItemsAndFiles itemsAndFiles = itemService.ReturnPromoteResults( timestamp );
				// The staged data is purged only after the results have been read, because the
				// results come from that data.
				itemService.PFBB_PurgeData();
                return new Web.Services.Objects.v16.ItemsAndFiles(itemsAndFiles);
			}
			catch(Exception)
			{
				// If reading the results fails, both the uncommitted items and the staged data are
				// removed.
				itemService.ItemUncommittedCleanup();
				itemService.PFBB_PurgeData();
				throw;
			}
		}
		#endregion
        #region DeleteUncommittedItems
        /// <summary>
        /// This is a manual cleanup entry point. It drops uncommitted items and then purges the
        /// staged promote data, in the same order as the failure paths.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "DeleteUncommittedItems")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void DeleteUncommittedItems()
        {
            itemService.ItemUncommittedCleanup();
            itemService.PFBB_PurgeData();
        }
        #endregion
		#region PromoteFiles
		[OperationContract(Action = ItemService.UriUID + "PromoteFiles")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemsAndFiles PromoteFiles(long[] fileIds)
		{
			// This runs the whole promote sequence in one request: stage the blobs, get the order,
			// promote in batches, then read the results. The steps must happen in this order, and
			// every step after staging must use the same timestamp.
			AddPromoteComponents(fileIds);
			// This value is overwritten by GetPromoteComponentOrder, so only the returned
			// timestamp matters.
			DateTime timestamp = DateTime.Now;
			long[] compIds = GetPromoteComponentOrder(out timestamp);
			ArrayList allIds = new ArrayList(compIds);
			ArrayList idsSubset = new ArrayList();
			int size = 100; //Promote 100 at a time
			int i = 0;
            // Full batches of size are promoted first. With 250 components, allIds.Count / size is
            // 2, so indexes 0 to 99 and 100 to 199 are promoted here.
            for (; i < allIds.Count / size; i++)
			{
				idsSubset = allIds.GetRange(i*size, size);
				// Each batch is a separate PromoteComponents call. A failure in a later batch
				// cleans up uncommitted items and staged data, but batches that already ran are
				// not undone here.
				PromoteComponents(timestamp, (long[])idsSubset.ToArray(typeof(long)));
			}
			//Promote the remainder
			if (allIds.Count % size > 0)
			{
				// After the loop, i equals the number of full batches, so this takes the remaining
				// 250 % 100 = 50 ids starting at index 200. When the count is an exact multiple of
				// size, this step is skipped.
				idsSubset = allIds.GetRange(i*size, allIds.Count%size);
				PromoteComponents(timestamp, (long[])idsSubset.ToArray(typeof(long)));
			}
			return GetPromoteComponentsResults(timestamp);
		}
		#endregion
		#region UpdateItemsFromFiles
		[OperationContract(Action = ItemService.UriUID + "UpdateItemsFromFiles")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public Connectivity.Web.Services.Objects.v16.ItemsAndFiles UpdateItemsFromFiles(long[] itemRevisionIds)
		{
			// This is the same pipeline as PromoteFiles, except that the blobs are staged from
			// existing item revisions instead of files.
			UpdatePromoteComponents(itemRevisionIds);
			DateTime timestamp = DateTime.Now;
			long[] compIds = GetPromoteComponentOrder(out timestamp);
			ArrayList allIds = new ArrayList(compIds);
			ArrayList idsSubset = new ArrayList();
			int size = 100; //Promote 100 at a time
			int i = 0;
            // The batches are split exactly as in PromoteFiles: floor(Count / 100) full batches,
            // then one batch with the remainder.
            for (; i < allIds.Count / size; i++)
			{
				idsSubset = allIds.GetRange(i*size, size);
				PromoteComponents(timestamp, (long[])idsSubset.ToArray(typeof(long)));
			}
			//Promote the remainder
			if (allIds.Count % size > 0)
			{
				idsSubset = allIds.GetRange(i*size, allIds.Count%size);
				PromoteComponents(timestamp, (long[])idsSubset.ToArray(typeof(long)));
			}
			return GetPromoteComponentsResults(timestamp);
		}
		#endregion
		#region UndoEditItems

		/// <remarks>
		/// This function is used to undo an item that has been opened for editing.  If the
		/// item has already been modified, the changes with be lost.
		/// </remarks>
		[OperationContract(Action = ItemService.UriUID + "UndoEditItems")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UndoEditItems(long[] itemIds)
		{
			itemService.DeleteItemIterations(itemIds);
        }
        #endregion
        #region AddItemRevision
        /// <remarks>
        /// This function is used to create a new revision or numbered item.  This function
        /// will create a completely new task and allocate an itemMasterId as well as an
        /// iterationId.  The current iteration value will be set to 0 which means it is
        /// uncommitted.  Once the item is updated it can have it's value set to 1.  The
        /// committed function can also be used to promote the item.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "AddItemRevision")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision AddItemRevision(long categoryId)
        {
            return new Connectivity.Web.Services.Objects.v16.ItemRevision(itemService.CreateItemRevision(categoryId));
        }
        #endregion
        #region EditItem
        /// <remarks>
        /// This is the one item edit function.  The old editMinorItem, editMajorItemNotFileBound are no
        /// longer being used and may not work properly.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "EditItem")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision EditItem(long itemRevisionId)
        {
            return new Connectivity.Web.Services.Objects.v16.ItemRevision(itemService.EditItemRevision(itemRevisionId));
        }
        #endregion
        #region EditItems
        /// <remarks>
        /// This is the one item edit function.  The old editMinorItem, editMajorItemNotFileBound are no
        /// longer being used and may not work properly.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "EditItems")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] EditItems(long[] itemRevisionIds)
        {
            ArrayList itemRevs = itemService.EditItemRevisions(itemRevisionIds);
            return Web.Services.Objects.v16.ItemRevision.ToArray(itemRevs);
        }
        #endregion
        #region GetAllLifeCycleDefinitions
        /// <remarks>
        /// This function is used to get a list of life cycles.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetAllLifeCycleDefinitions")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.LifeCycleDef[] GetAllLifeCycleDefinitions()
        {
            ArrayList defs = itemService.GetLifeCycleDefs();
            return Web.Services.Objects.v16.LifeCycleDef.ToArray(defs);
        }
        #endregion
        #region GetLifeCycleDefinitionById
        /// <remarks>
        /// This function is used to get a LC def structure by an
        /// id.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetLifeCycleDefinitionById")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.LifeCycleDef GetLifeCycleDefinitionById(long id)
        {
            return new Connectivity.Web.Services.Objects.v16.LifeCycleDef(itemService.GetLifeCycleDef(id));
        }
        #endregion
        #region UpdateLifeCycleDefinition
        /// <remarks>
        /// This function is used to update the information in an
        /// existing LC definition.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "UpdateLifeCycleDefinition")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateLifeCycleDefinition(Connectivity.Web.Services.Objects.v16.LifeCycleDef def)
        {
            Connectivity.Product.Objects.LifeCycleDef lcd = null;
            if (def != null)
            {
                // def.m_name is passed twice, once for each name parameter of the constructor. The
                // remaining constructor arguments are fixed here and not taken from the caller.
                lcd = new Connectivity.Product.Objects.LifeCycleDef(def.m_id,
                    def.m_name, def.m_name, def.m_description, null, false);
            }
            itemService.SetLifeCycleDef(lcd);
        }
        #endregion
        #region SetLifeCycleTransitionAction
        /// <remarks>
        /// This function is used to associate a LC transition to an action
        /// this requires knowledge of certain protected strings as the action
        /// variable.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "SetLifeCycleTransitionAction")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void SetLifeCycleTransitionAction(long fromState, long toState, long action)
        {
            itemService.SetLifeCycleTransitionAction(fromState, toState, action);
        }
        #endregion
        #region GetLifeCycleTransitionAction
        /// <remarks>
        /// This function is used to get the transition action list.  The list
        /// is described by some common List values.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetLifeCycleTransitionAction")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public long GetLifeCycleTransitionAction(long fromState, long toState)
        {
            return itemService.GetLifeCycleTransitionAction(fromState, toState);
        }
        #endregion
        #region GetAttachmentsByItemId
        /// <summary>
        /// This function returns a list of the files attached to an item.
        /// </summary>
        /// <param name="itemId">The unique identifier for the given 
        /// item revision.</param>
        /// <returns>An array of PinnedAttachment structures or null.</returns>
        [OperationContract(Action = ItemService.UriUID + "GetAttachmentsByItemId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.PinnedAttachment[] GetAttachmentsByItemId(long itemId)
        {
            Connectivity.Product.Objects.PinnedAttachment[] attachments = itemService.GetItemIterationAttachments(itemId);
            return Web.Services.Objects.v16.PinnedAttachment.ToArray(attachments);
        }

        /// <summary>
        /// This function returns a list of the files attached to a list of
        /// item revisions.
        /// </summary>
        /// <param name="itemIds">The unique identifiers for the given 
        /// item revisions.</param>
        /// <returns>An array of ItemIterationAttachment structures or null.</returns>
        [OperationContract(Action = ItemService.UriUID + "GetAttachmentsByItemIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemIterationAttachment[] GetAttachmentsByItemIds(long[] itemIds)
        {
            Connectivity.Product.Objects.ItemIterationAttachment[] iterationAttachments =
                itemService.GetItemIterationAttachments(itemIds);
            return Connectivity.Web.Services.Objects.v16.ItemIterationAttachment.ToArray(iterationAttachments);
        }
        #endregion
        #region GetItemFileAssociationsByItemIds
        /// <summary>
        /// This function is used to query files that are connected to items.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetItemFileAssociationsByItemIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemFileLink[] GetItemFileAssociationsByItemIds(long[] itemIds, Connectivity.Web.Services.Objects.v16.ItemFileLinkTypeOptions linkTypeOptions)
        {
            ArrayList itemFileLinks = itemService.GetItemFileLinks(itemIds, linkTypeOptions);
            return Web.Services.Objects.v16.ItemFileLink.ToArray(itemFileLinks);
        }
        #endregion
        #region GetItemsByIds
        /// <remarks>
        /// This function returns the item info for an array of item ids.
        /// </remarks>
        /// <param name="itemIds">An array of item software item identifiers.</param>
        /// <returns>An array of item revision structures.</returns>
        [OperationContract(Action = ItemService.UriUID + "GetItemsByIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetItemsByIds(long[] itemIds)
        {
            ArrayList itemIterations = itemService.GetItemIterationsByItemIterationIds(itemIds);
            return Web.Services.Objects.v16.ItemRevision.ToArray(itemIterations);
        }
		#endregion
		#region DeleteUnitOfMeasure
		/// <summary>
		/// This function deletes an existing unit of measure
		/// </summary>
		/// <param name="uomID">Identifier for the unit of measure
		/// you want to delete</param>
		[OperationContract(Action = ItemService.UriUID + "DeleteUnitOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void DeleteUnitOfMeasure(long uomID)
		{
			itemService.DeleteUnitOfMeasure(uomID);
		}
		#endregion
		#region AddUnitOfMeasure
		/// <summary>
		/// This function adds a new unit of measure
		/// </summary>
		/// <returns>The added unit of measure.</returns>
		[OperationContract(Action = ItemService.UriUID + "AddUnitOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.UnitOfMeasure AddUnitOfMeasure(string unitName, string abbreviation, float conversion, long baseUofMID)
        {
			// The id passed is 0 because the unit does not exist yet. The returned object carries
			// the id it was given when created.
			Connectivity.Document.Objects.UnitOfMeasure uofm =
                new Connectivity.Document.Objects.UnitOfMeasure(0, unitName, abbreviation, conversion, baseUofMID, false);
			return new Connectivity.Web.Services.Objects.v16.UnitOfMeasure(itemService.CreateUnitOfMeasure(uofm));
        }
		#endregion
		#region UpdateUnitOfMeasure
		/// <summary>
		/// This function edits existing unit of measure records in the database
		/// </summary>
		/// <param name="UofM">An unit of measure object containing the changed data.</param>
		[OperationContract(Action = ItemService.UriUID + "UpdateUnitOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateUnitOfMeasure(Connectivity.Web.Services.Objects.v16.UnitOfMeasure UofM)
		{
			Connectivity.Document.Objects.UnitOfMeasure unitOfMeasure = null;
            if (UofM != null)
            {
                unitOfMeasure = new Connectivity.Document.Objects.UnitOfMeasure(UofM.m_uofMID, 
                    UofM.m_unitName, UofM.m_abbreviation, UofM.m_conversion, UofM.m_baseUofMID, false);
            }
			itemService.EditUnitOfMeasure(unitOfMeasure);
		}

		#endregion
		#region GetUnitOfMeasureById
		/// <summary>
		/// This function retrieves the desired unit of measure by it's id.
		/// </summary>
		/// <param name="uomID">Unit of measure identifier.</param>
		/// <returns>An UnitOfMeasure object containing the requested information.</returns>
		[OperationContract(Action = ItemService.UriUID + "GetUnitOfMeasureById")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.UnitOfMeasure GetUnitOfMeasureById(long uomID)
		{
			ArrayList objects = itemService.GetUnitOfMeasure(uomID);
            Connectivity.Web.Services.Objects.v16.UnitOfMeasure uofm = null;
			// Any count other than exactly one result, including zero, returns null instead of
			// throwing.
			if(objects.Count == 1)
			{
                uofm = new Connectivity.Web.Services.Objects.v16.UnitOfMeasure((Connectivity.Document.Objects.UnitOfMeasure)objects[0]);
			}
			return uofm;
		}
		#endregion
		#region GetUnitOfMeasureFamilyByUnitOfMeasureId
		/// <summary>
		/// This function returns the units of measure which are in the
		/// same family as a specified unit of measure.
		/// </summary>
		/// <param name="uomID">Identifier of a unit of measure.</param>
		/// <returns>An array of UnitOfMeasure objects which have the same parent as
		/// the unit of measure specified by input parameter uomID.</returns>
		[OperationContract(Action = ItemService.UriUID + "GetUnitOfMeasureFamilyByUnitOfMeasureId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.UnitOfMeasure[] GetUnitOfMeasureFamilyByUnitOfMeasureId(long uomID)
		{
			ArrayList objects = itemService.GetUnitOfMeasureFamily(uomID);
            return Web.Services.Objects.v16.UnitOfMeasure.ToArray(objects);
		}
		#endregion
		#region GetAllBaseUnitsOfMeasure
		/// <summary>
		/// This function returns base measurements.
		/// </summary>
		/// <returns>An array of UnitOfMeasure objects.</returns>
		[OperationContract(Action = ItemService.UriUID + "GetAllBaseUnitsOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.UnitOfMeasure[] GetAllBaseUnitsOfMeasure()
		{
			ArrayList objects = itemService.GetBaseUnitsOfMeasure();
            return Web.Services.Objects.v16.UnitOfMeasure.ToArray(objects);
		}
		#endregion
		#region GetAllUnitsOfMeasure
		/// <summary>
		/// This function returns all units of measure.
		/// </summary>
		/// <returns>An array of UnitOfMeasure objects.</returns>
		[OperationContract(Action = ItemService.UriUID + "GetAllUnitsOfMeasure")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.UnitOfMeasure[] GetAllUnitsOfMeasure()
		{
			ArrayList objects = itemService.GetAllUnitsOfMeasure();
            return Web.Services.Objects.v16.UnitOfMeasure.ToArray(objects);
        }
        #endregion

        #region GetNumberingSchemesByType
        /// <summary>
        /// This function returns a list of schemes in the system.
        /// </summary>
        /// <returns>An array of NumberingSchemeDescriptions.
        /// </returns>
        [OperationContract(Action = ItemService.UriUID + "GetNumberingSchemesByType")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] GetNumberingSchemesByType(Connectivity.Core.Objects.NumSchmType sc)
        {
            Connectivity.Core.Objects.NumberingSchemeDescription[] NSDs = itemService.GetNumberingSchemes(sc);
            return Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(NSDs);
        }
        #endregion
        #region AddItemNumber
        /// <summary>
        /// This function is used to create a new item number/id type.
        /// </summary>
        /// <remarks>
        /// Each itemMaster usually has a unique itemNumber.  The only way to create a duplicate
        /// itemNumber is to reuse the existing itemMaster (like major/minor edit).  Each input
        /// parameter is defined below:
        /// itemMasterId should be the identifier of an item master that does not already have an item number for scheme identified
        /// by numberingSchemeId.
        /// numberingSchemeId should be the identifier of a scheme active in the system that is the same type as the item.
        /// fieldInputs should have length equal to the length of the NSDS_Header list of coded field descriptions, and each
        /// element included here will override the value that would be set by default when the scheme is parsed.
        /// </remarks>
        /// <param name="itemMasterId">ItemMasterId is the identifier of an
        /// item master that does not already have an item number for scheme.
        /// numberingSchemeId.</param>
        /// <param name="numberingSchemeId">A scheme active in the system of same type as item.</param>
        /// <param name="fieldInputs">The list of coded field descriptions
        /// for the schemes NSDS_Header.</param>
        /// <returns>ItemNumberRecord</returns>
        [OperationContract(Action = ItemService.UriUID + "AddItemNumber")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemNumberRecord AddItemNumber(long itemMasterId,
            long numberingSchemeId, string[] fieldInputs)
        {
            Connectivity.Product.Objects.ItemNumberRequest request =
                new Connectivity.Product.Objects.ItemNumberRequest(itemMasterId, numberingSchemeId, fieldInputs);
            ArrayList resultList = itemService.CreateItemNumber(new Connectivity.Product.Objects.ItemNumberRequest[] { request });
            // Exactly one request is sent, so only the first result is read. A record that is
            // missing or of another type reaches the constructor as null.
            return new Connectivity.Web.Services.Objects.v16.ItemNumberRecord(resultList[0] as Connectivity.Product.Objects.ItemNumberRecord);
        }
        /// <summary>
        /// This function is used to create a list of new item number/id types.
        /// </summary>
        /// <remarks>
        /// Each itemMaster usually has a unique itemNumber.  The only way to create a duplicate
        /// itemNumber is to reuse the existing itemMaster (like major/minor edit).  Each input
        /// parameter is defined below:
        /// itemMasterId list should contain identifiers of item master that does not already have an item number for scheme identified
        /// by numberingSchemeId list. itemMasterId at array index 'i' should be paired with the numberingSchemeId at array index 'i'.
        /// numberingSchemeId list should contain identifiers of schemes active in the system that is the same type as the item. NumberingSchemeId at array index 'i' 
        /// should be paired with the itemMasterId at array index 'i'.
        /// fieldInputs should have length equal to the length of the NSDS_Header list of coded field descriptions(embedded within each 
        /// array item), and each coded field description element included here will override the value that would be set 
        /// by default when the scheme is parsed. CodedFielDescriptions in the list at array index 'i' is paired with
        /// itemMasterId and numbering scheme in the lists above.
        /// </remarks>
        /// <param name="itemMasterIds">Array of identifiers of item master that does not already have an item number for scheme.
        /// numberingSchemeId.</param>
        /// <param name="numberingSchemeIds">An array of identifiers of schemes active in the system of same type as item.</param>
        /// <param name="fieldInputs">The list of coded field descriptions for the schemes NSDS_Header.</param>
        [OperationContract(Action = ItemService.UriUID + "AddItemNumbers")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemNumberRecord[] AddItemNumbers(long[] itemMasterIds,
            long[] numberingSchemeIds, Connectivity.Web.Services.Objects.v17.StringArray[] fieldInputs)
        {
            Connectivity.Product.Objects.ItemNumberRequest[] requests = null;
            //Make sure all array are the same size.
            int count = (null != itemMasterIds && null != numberingSchemeIds && null != fieldInputs && itemMasterIds.Length == numberingSchemeIds.Length && itemMasterIds.Length == fieldInputs.Length) ? itemMasterIds.Length : 0;

            //Check null or empty
            if (count > 0)
            {
                requests = new Connectivity.Product.Objects.ItemNumberRequest[count];
                for (int i = 0; i < count; i++)
                {
                    // The entries are paired by index, so itemMasterIds[i], numberingSchemeIds[i]
                    // and fieldInputs[i] make up one request. A null entry in fieldInputs would
                    // throw here.
                    requests[i] = new Connectivity.Product.Objects.ItemNumberRequest(itemMasterIds[i], numberingSchemeIds[i], fieldInputs[i].Items);
                }
            }

            ArrayList resultList = itemService.CreateItemNumber(requests);
            return Connectivity.Web.Services.Objects.v16.ItemNumberRecord.ToArray(resultList);
        }
        #endregion
        #region ActivateNumberingSchemes
        /// <summary>
        /// This function is used to make Numbering Schemes active so they can be used to number items
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "ActivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] ActivateNumberingSchemes(long[] schemeIds)
        {
            Connectivity.Core.Objects.NumberingSchemeDescription[] NSDs = itemService.ActivateNumberingScheme(schemeIds);
            // A null result is passed back as null instead of as an empty array.
            if (null != NSDs)
                return Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(NSDs);
            else
                return null;
        }
        #endregion
        #region DeactivateNumberingSchemes
        /// <summary>
        /// This function is used to make Numbering Schemes inactive so they cannot be used to number items
        /// If they have already been used to number items, the deactivate call will faile and the Schemes will
        /// remain active.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "DeactivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription[] DeactivateNumberingSchemes(long[] schemeIds)
        {
            Connectivity.Core.Objects.NumberingSchemeDescription[] NSDs = itemService.DeactivateNumberingScheme(schemeIds);
            // As with activation, a null result is passed back as null.
            if (null != NSDs)
                return Web.Services.Objects.v16.NumberingSchemeDescription.ToArray(NSDs);
            else
                return null;
        }
        #endregion
        #region DeleteUnusedItemNumbers
        /// <summary>
        /// This function is used to delete any lingering unused itemNumbers that exist for items that are empty.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "DeleteUnusedItemNumbers")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void DeleteUnusedItemNumbers(long[] itemMasterIds)
        {
            itemService.DeleteUnusedItemNumbers(itemMasterIds);
        }
        #endregion
        #region SetDefaultNumberingScheme
        /// <summary>
        /// This function is used to set a numbering scheme to be the system-wide default
        /// Numbering Scheme.  The scheme must already be active.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "SetDefaultNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void SetDefaultNumberingScheme(long schemeId)
        {
            itemService.SetDefaultNumberingScheme(schemeId);
        }
        #endregion
        #region AddNumberingScheme
        /// <summary>
        /// This function is used to create a new scheme from a NSD.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "AddNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription AddNumberingScheme(Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription nsd)
        {
            Connectivity.Core.Objects.NumberingSchemeDescription NSD = null;
            // A null description is passed on as null. Any check for it is left to the server
            // method.
            if (null != nsd)
                NSD = nsd.Convert();
            return new Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription(itemService.AddNumberingScheme(NSD));
        }
        #endregion
        #region UpdateNumberingScheme
        /// <summary>
        /// This function is used to update or edit an existing scheme.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "UpdateNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateNumberingScheme(Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription nsd)
        {
            Connectivity.Core.Objects.NumberingSchemeDescription NSD = null;
            if (null != nsd)
                NSD = nsd.Convert();
            itemService.UpdateNumberingScheme(NSD);
        }
        #endregion
        #region DeleteNumberingScheme
        /// <summary>
        /// This function is used to delete an existing but inactive scheme.  If it has
        /// been used to number items, the delete call will fail.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "DeleteNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void DeleteNumberingScheme(long schemeId)
        {
            itemService.DeleteNumberingScheme(schemeId);
        }
        #endregion
        #region GetLatestItemByItemNumber
        /// <remarks>
        /// This function returns the latest iterations of the item revision with the specified
        /// item number.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetLatestItemByItemNumber")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision GetLatestItemByItemNumber(string itemNumber)
        {
            return new Connectivity.Web.Services.Objects.v16.ItemRevision(itemService.GetLatestItemRevisionByItemNumber(itemNumber));
        }
        #endregion
        #region EditItemLifeCycleStates
        /// <remarks>
        /// This function is used to open the life cycle states of items for editing.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "EditItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] EditItemLifeCycleStates(long[] itemRevisionIds)
        {
            ArrayList ItemRevList = itemService.EditItemLifeCycleStates(itemRevisionIds);
            return Web.Services.Objects.v16.ItemRevision.ToArray(ItemRevList);
        }
        #endregion
        #region UpdateLifeCycleStates
        [OperationContract(Action = ItemService.UriUID + "UpdateLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateLifeCycleStates(long[] itemIds,
            long lifeCycleState, bool applyToChildren,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions primaryRestrictions,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions warnings,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions optionalRestrictions,
            out Connectivity.Web.Services.Objects.v16.ItemRevision[] optionalItems)
        {
            Connectivity.Product.Objects.SetItemLifeCycleStateResults results =
                itemService.SetItemLifeCycleState(itemIds, lifeCycleState, applyToChildren);

            primaryRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.PrimaryRestrictions);
            warnings = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.Warnings);
            optionalRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.OptionalRestrictions);
            optionalItems = Web.Services.Objects.v16.ItemRevision.ToArray(results.OptionalItems);
            return Web.Services.Objects.v16.ItemRevision.ToArray(results.PrimaryItems);


        }
        [OperationContract(Action = ItemService.UriUID + "UpdateLifeCycleStatesSkipRevisionBump")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateLifeCycleStatesSkipRevisionBump(long[] itemIds,
            long lifeCycleState, bool applyToChildren,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions primaryRestrictions,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions warnings,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions optionalRestrictions,
            out Connectivity.Web.Services.Objects.v16.ItemRevision[] optionalItems)
        {
            Connectivity.Product.Objects.SetItemLifeCycleStateResults results =
                itemService.SetItemLifeCycleStateSkipRevisionBump(itemIds, lifeCycleState, applyToChildren);

            primaryRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.PrimaryRestrictions);
            warnings = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.Warnings);
            optionalRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.OptionalRestrictions);
            optionalItems = Web.Services.Objects.v16.ItemRevision.ToArray(results.OptionalItems);
            return Web.Services.Objects.v16.ItemRevision.ToArray(results.PrimaryItems);
        }
        [OperationContract(Action = ItemService.UriUID + "UpdateLifeCycleStatesAndEffectivity")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateLifeCycleStatesAndEffectivity(
            long[] itemIds, long lifeCycleState, bool applyToChildren, DateTime effectiveStart,
            DateTime effectiveEnd, out Connectivity.Web.Services.Objects.v16.ProductRestrictions primaryRestrictions,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions warnings,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions optionalRestrictions,
            out Connectivity.Web.Services.Objects.v16.ItemRevision[] optionalItems)
        {
            Connectivity.Product.Objects.SetItemLifeCycleStateResults results =
                itemService.SetItemLifeCycleState(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd);

            primaryRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.PrimaryRestrictions);
            warnings = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.Warnings);
            optionalRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.OptionalRestrictions);
            optionalItems = Web.Services.Objects.v16.ItemRevision.ToArray(results.OptionalItems);
            return Web.Services.Objects.v16.ItemRevision.ToArray(results.PrimaryItems);
        }

        [OperationContract(Action = ItemService.UriUID + "UpdateLifeCycleStatesAndEffectivitySkipRevisionBump")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateLifeCycleStatesAndEffectivitySkipRevisionBump(
            long[] itemIds, long lifeCycleState, bool applyToChildren, DateTime effectiveStart,
            DateTime effectiveEnd, out Connectivity.Web.Services.Objects.v16.ProductRestrictions primaryRestrictions,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions warnings,
            out Connectivity.Web.Services.Objects.v16.ProductRestrictions optionalRestrictions,
            out Connectivity.Web.Services.Objects.v16.ItemRevision[] optionalItems)
        {
            Connectivity.Product.Objects.SetItemLifeCycleStateResults results =
                itemService.SetItemLifeCycleStateSkipRevisionBump(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd);

            primaryRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.PrimaryRestrictions);
            warnings = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.Warnings);
            optionalRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.OptionalRestrictions);
            optionalItems = Web.Services.Objects.v16.ItemRevision.ToArray(results.OptionalItems);
            return Web.Services.Objects.v16.ItemRevision.ToArray(results.PrimaryItems);
        }
        #endregion
        #region UpdateAndCommitItemEffectivities
        [OperationContract(Action = ItemService.UriUID + "UpdateAndCommitItemEffectivities")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateAndCommitItemEffectivities(
            long[] itemRevisionIds, DateTime[] effectiveStarts, DateTime[] effectiveEnds, bool commitChanges)
        {
            return Web.Services.Objects.v16.ItemRevision.ToArray(
                itemService.UpdateItemEffectivities(itemRevisionIds, effectiveStarts, effectiveEnds, commitChanges));
        }
        #endregion
        #region UpdateAndCommitItemEffectivity

        [OperationContract(Action = ItemService.UriUID + "UpdateAndCommitItemEffectivity")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision UpdateAndCommitItemEffectivity(
            long itemRevisionId, DateTime effectiveStart, DateTime effectiveEnd, bool commitChanges)
        {
            Connectivity.Web.Services.Objects.v16.ItemRevision[] irs = Web.Services.Objects.v16.ItemRevision.ToArray(
                itemService.UpdateItemEffectivities(new long[] { itemRevisionId }, 
                    new DateTime[] { effectiveStart }, new DateTime[] { effectiveEnd }, commitChanges));
            // One id goes in, so only the first converted result is returned. An empty result
            // would throw here.
            return irs[0];
        }
        #endregion
        #region GetRestorableItemsByItemMasterId
        [OperationContract(Action = ItemService.UriUID + "GetRestorableItemsByItemMasterId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetRestorableItemsByItemMasterId(long itemMasterId)
        {
            ArrayList list = itemService.GetRestorableItemRevisions(itemMasterId);
            return Web.Services.Objects.v16.ItemRevision.ToArray(list);
        }
        #endregion
        #region RestoreItem
        [OperationContract(Action = ItemService.UriUID + "RestoreItem")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision RestoreItem(long newItemId, 
            long restoreToItemId, long primaryFileLink, bool isPrimarySubComp, long[] secondaryFileLinks, long[] standardComponentFileLinks,
			long[] secSubCompFileLinks, bool restoreFilesOnly)
        {
            return new Connectivity.Web.Services.Objects.v16.ItemRevision(itemService.RestoreItem(newItemId, restoreToItemId, primaryFileLink, isPrimarySubComp, secondaryFileLinks, 
				standardComponentFileLinks, secSubCompFileLinks, restoreFilesOnly));
        }
        #endregion
		#region GetItemsByFileId
		/// <summary>
		/// This function is used to get all the revisions that have the primary file attached
		/// </summary>
		[OperationContract(Action = ItemService.UriUID + "GetItemsByFileId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetItemsByFileId(long fileId)
		{
            return Web.Services.Objects.v16.ItemRevision.ToArray(itemService.GetItemRevisionsByFileId(fileId));
        }
		#endregion 
        #region GetItemsByFileIdAndLinkTypeOptions
        /// <summary>
        /// This function is used to get all the revisions that have the file attached, through the given linkTypeOptions.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetItemsByFileIdAndLinkTypeOptions")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetItemsByFileIdAndLinkTypeOptions(long fileId, Connectivity.Web.Services.Objects.v16.ItemFileLinkTypeOptions linkTypeOptions)
        {
            return Web.Services.Objects.v16.ItemRevision.ToArray(itemService.GetItemRevisionsByFileIdAndLinkTypeOptions(fileId, linkTypeOptions));
        }
        #endregion 
		#region GetItemsByAttachmentFileId
		/// <summary>
		/// This function is used to get all the revisions that have the attachment file attached
		/// </summary>
		[OperationContract(Action = ItemService.UriUID + "GetItemsByAttachmentFileId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] GetItemsByAttachmentFileId(long fileId)
		{            
            return Web.Services.Objects.v16.ItemRevision.ToArray(itemService.GetItemRevisionsByAttachmentId(fileId));
        }
		#endregion 
		#region GetUseACLForItemLifeCycleStates
		[OperationContract(Action = ItemService.UriUID + "GetUseACLForItemLifeCycleStates")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public bool GetUseACLForItemLifeCycleStates()
		{
			return itemService.GetUseACLForItemLifeCycleStates();
		}
		#endregion
		#region SetUseACLForItemLifeCycleStates
		[OperationContract(Action = ItemService.UriUID + "SetUseACLForItemLifeCycleStates")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public void SetUseACLForItemLifeCycleStates(bool enabled)
		{
			itemService.SetUseACLForItemLifeCycleStates(enabled);
		}
		#endregion
		#region RollbackItemLifeCycleStates
        [OperationContract(Action = ItemService.UriUID + "RollbackItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            return new Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo(
                itemService.RollbackItemLifeCycleStates(itemMasterIds, includeItemsInSameFile));
        }
        [OperationContract(Action = ItemService.UriUID + "CommitRollbackItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void CommitRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            itemService.CommitRollbackItemLifeCycleStates(itemMasterIds, includeItemsInSameFile);
        }
        [OperationContract(Action = ItemService.UriUID + "UndoRollbackItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UndoRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            itemService.UndoRollbackItemLifeCycleStates(itemMasterIds, includeItemsInSameFile);
        }
        #endregion
        #region GetWatermarkByItemIdAndFileId
        /// <summary>
        /// This function returns a DWFWatermark that is found for this item and the primary file, if
        /// such a watermark exists. Otherwise it returns null.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetWatermarkByItemIdAndFileId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.Watermark GetWatermarkByItemIdAndFileId(long itemId, long fileId)
        {
            Connectivity.Product.Objects.DWFWatermark dwfw = watermarkService.GetDWFWatermarkByItemAndFileId(itemId, fileId);
            return new Web.Services.Objects.v16.Watermark(dwfw);
        }
        #endregion
        #region GetItemBOMFileAssociationsByDate
        /// <summary>
        /// This function is used to retrieve all file associations for an item grouped
        /// in Job objects as they are in the BOM.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetItemBOMFileAssociationsByDate")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemBOMFileAssociation[] GetItemBOMFileAssociationsByDate(long parentItemIterationId, Connectivity.Web.Services.Objects.v16.BOMType bomType, DateTime dateOfInterest, bool includeAttachments)
        {
            Connectivity.Product.Objects.ItemPackAndGoInfo[] packInfo = itemService.GetItemPackAndGoInfo(parentItemIterationId, bomType, dateOfInterest, includeAttachments);
            // The result array has one entry for each info record, in the same order.
            Connectivity.Web.Services.Objects.v16.ItemBOMFileAssociation[] result = new Web.Services.Objects.v16.ItemBOMFileAssociation[packInfo.Length];
            for (int i = 0; i < packInfo.Length; i++)
            {
                result[i] = new Web.Services.Objects.v16.ItemBOMFileAssociation(packInfo[i]);
            }
            return result;
        }

        #endregion
        #region UpdateWatermarkDefinitions
        /// <summary>
        /// This function will update a user-defined DWF Watermark. To add or delete a DWF Watermark
        /// the user should use the OpenFileManager to change the watermark folder with new DWF Watermarks.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "UpdateWatermarkDefinitions")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateWatermarkDefinitions(Connectivity.Web.Services.Objects.v16.Watermark[] watermarkDefinitions)
        {
            Connectivity.Product.Objects.DWFWatermark[] dwfws = null;
            if (watermarkDefinitions != null)
            {
                dwfws = Web.Services.Objects.v16.Watermark.FromArray(watermarkDefinitions);
            }
            watermarkService.UpdateDWFWatermarkDefinitions(dwfws);
        }
        #endregion
        #region GetAllWatermarks
        /// <summary>
        /// This function will return all the DWF Watermarks available. This information
        /// will not include any file contents for each watermark.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetAllWatermarks")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.Watermark[] GetAllWatermarks()
        {
            return Web.Services.Objects.v16.Watermark.ToArray(watermarkService.GetAllDWFWatermarkDefinitions());
        }
        #endregion
        #region GetEnableWatermarking
        /// <summary>
        /// This function will return whether or not DWF Watermarking is enabled
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetEnableWatermarking")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public bool GetEnableWatermarking()
        {
            return watermarkService.GetEnableDWFWatermarking();
        }
        #endregion
        #region SetEnableWatermarking
        /// <summary>
        /// This function is used to enable DWF Watermarking
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "SetEnableWatermarking")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void SetEnableWatermarking(bool enabled)
        {
            watermarkService.SetEnableDWFWatermarking(enabled);
        }
        #endregion
        #region GetPropertyConstraintsByItemTypeId
        /// <summary>
        /// This function is used to get an array of property constraints that are
        /// effective for an item, specified by its item type id.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetPropertyConstraintsByItemTypeId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v17.PropertyConstraint[] GetPropertyConstraintsByItemTypeId(long itemTypeId)
        {
            ArrayList itemConstraints = itemPropService.GetEffectivePropertyConstraints(itemTypeId);
            return Web.Services.Objects.v17.PropertyConstraint.ToArray(itemConstraints);
        }
        #endregion
        #region GetPropertyConstraintFailures
        /// <summary>
        /// This function returns an array containing descriptions of any property
        /// constraints that are failed by the properties belonging to the revisions
        /// corresponding to the specified masterIds.  
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetPropertyConstraintFailuresByItemMasterIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.PropertyConstraintFailure[] GetPropertyConstraintFailuresByItemMasterIds( long[] masterIds )
        {
            ArrayList failures = itemPropService.GetPropertyConstraintFailures( masterIds );
            return Web.Services.Objects.v16.PropertyConstraintFailure.ToArray(failures);
        }
        #endregion
		#region GetRestrictLifeCycleStateChangeToChangeOrder
        /// <summary>
        /// This function is used to get whether a user needs to be a member of a change
        /// to change the life cycle state. 
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetRestrictLifeCycleStateChangeToChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public bool GetRestrictLifeCycleStateChangeToChangeOrder()
        {
            return itemService.GetRestrictLifeCycleStateChangeToChangeOrder();
        }
        #endregion
		#region SetRestrictLifeCycleStateChangeToChangeOrder
        /// <summary>
        /// This function is used to set whether a user needs to be a member of a change
        /// to change the life cycle state. 
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "SetRestrictLifeCycleStateChangeToChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void SetRestrictLifeCycleStateChangeToChangeOrder(bool restrictToChangeOrder)
        {
            itemService.SetRestrictLifeCycleStateChangeToChangeOrder(restrictToChangeOrder);
        }
        #endregion
		#region GetItemEffectivityByItemIdAndDate
        /// <summary>
        /// This function is used to get the effectivity of an itsm on a given date.
        ///
        /// returns:
        /// An array of ItemsAndEffectivity objects containing the itemIterationIds and the effectivity interface of
        /// the items found.  MinValue can be returned if the effectivity is explicitly set to start on MinDateTime.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetItemEffectivityByItemIdsAndDate")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemsAndEffectivity[] GetItemEffectivityByItemIdsAndDate(long[] itemIds,
            DateTime dateOfInterest)
        {
            return Web.Services.Objects.v16.ItemsAndEffectivity.ToArray(itemService.GetItemEffectivityByItemIdsAndDate(itemIds, dateOfInterest));
        }
        #endregion
        
        #region GetItemMasterIdsForItemVersionDelete
        /// <summary>
        /// This function is used to get item master ids of all the items bounded by related restrictive items per the delete type restrictions
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "GetItemMasterIdsForItemVersionDelete")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemHistoryPurgeInfo[] GetItemMasterIdsForItemVersionDelete(Connectivity.Web.Services.Objects.v16.ItemVersionDeleteType itemVersionDeleteType, out long totalItemIterationCount)
        {
            // The out parameter is assigned before the call so that it has a value on every path,
            // as C# requires.
            totalItemIterationCount = 0;
            Connectivity.Web.Services.Objects.v16.ItemHistoryPurgeInfo[] result;
            // This is a direct numeric cast between the two enums, so both must keep the same
            // underlying values.
            Connectivity.Product.Objects.ItemHistoryPurgeType pt = (Connectivity.Product.Objects.ItemHistoryPurgeType)itemVersionDeleteType;
            result = Connectivity.Web.Services.Objects.v16.ItemHistoryPurgeInfo.ToArray(itemService.GetItemMasterIdsForItemHistoryPurge(pt, out totalItemIterationCount));
            return result;
        }

        /// <summary>
        /// This function is used to delete items matching the current delete type restrictions
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "DeleteItemVersionsByMasterItemIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevisionDeleteResult[] DeleteItemVersionsByMasterItemIds(Connectivity.Web.Services.Objects.v16.ItemVersionDeleteType itemVersionDeleteType, long[] itemMasterIds)
        {
            // An empty or null id list is rejected up front with EC_NO_DATA before any purge
            // starts.
            if (itemMasterIds == null || itemMasterIds.Length == 0)
            {
                throw new Connectivity.Core.Exceptions.CoreException(Connectivity.Core.Exceptions.CoreErrCodes.EC_NO_DATA);
            }
            // This cast relies on the same matching enum values as in
            // GetItemMasterIdsForItemVersionDelete.
            Connectivity.Product.Objects.ItemHistoryPurgeType pt = (Connectivity.Product.Objects.ItemHistoryPurgeType)itemVersionDeleteType;
            ArrayList dispositionResults = itemService.PurgeItemHistoryByItemMasterId(pt, itemMasterIds);
            return Web.Services.Objects.v16.ItemRevisionDeleteResult.ToArray(dispositionResults);
        }
        #endregion

        #region GetItemLifeCycleStatesACL
        [OperationContract(Action = ItemService.UriUID + "GetItemLifeCycleStatesACL")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v17.ACL GetItemLifeCycleStatesACL()
        {
            Connectivity.Core.Objects.ACL acl = itemService.GetItemLifeCycleStatesACL();

            Connectivity.Web.Services.Objects.v17.ACL itemTypesAcl = null;
            // A null ACL from the server is returned as null rather than wrapped.
            if (null != acl)
            {
                itemTypesAcl = new Connectivity.Web.Services.Objects.v17.ACL(acl);
            }
            return itemTypesAcl;
        }
        #endregion
        #region UpdateItemLifeCycleStatesACLAndSecurity

        [OperationContract(Action = ItemService.UriUID + "UpdateItemLifeCycleStatesACLAndSecurity")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateItemLifeCycleStatesACLAndSecurity(bool useACL,
            Connectivity.Web.Services.Objects.v16.ACE[] entries)
        {
            Connectivity.Core.Objects.ACE[] coreEntries = Connectivity.Web.Services.Objects.v16.ACE.ToSrvSideArray(entries);
            itemService.UpdateItemLifeCycleStatesACLAndSecurity(useACL, coreEntries);
        }
        #endregion
        #region GetContentSourcePropertySetByFileMasterId
        [OperationContract(Action = ItemService.UriUID + "GetContentSourcePropertyDefinitionsByFileMasterId")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v17.ContentSourcePropertyDefinition[] GetContentSourcePropertyDefinitionsByFileMasterId(long fileMasterId, bool isReferenceDesignator, bool allowSync)
        {
            Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition[] coreDefs = null;
            
            if( isReferenceDesignator )
            {
                coreDefs = itemPropService.GetRefDesContentSourcePropertyDefinitions(fileMasterId, allowSync);
            }
            else
            {
                coreDefs = itemPropService.GetContentSourcePropertyDefinitions(fileMasterId, allowSync);
            }
            return Connectivity.Web.Services.Objects.v17.ContentSourcePropertyDefinition.ToArray(coreDefs);
        }
        #endregion
        #region UpdateItemRevisionNumbers
        [OperationContract(Action = ItemService.UriUID + "UpdateItemRevisionNumbers")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateItemRevisionNumbers(long[] itemIds, string[] revNumbers, string comment)
        {
            // This creates a new ItemRevisionService for the call instead of using the shared
            // static itemRevisionService.
            Connectivity.Product.Services.ItemRevisionService srvc = new Connectivity.Product.Services.ItemRevisionService();
            ArrayList coreRevs = srvc.UpdateItemRevisionNumbers(itemIds, revNumbers, comment);
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(coreRevs);
        }
        #endregion 
        #region GetEnablementConfiguration
        [OperationContract(Action = ItemService.UriUID + "GetEnablementConfiguration")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.EnablementConfig GetEnablementConfiguration()
        {
            return (Connectivity.Web.Services.Objects.v16.EnablementConfig)itemService.GetEnablementConfiguration();
        }
        #endregion
        #region SetEnablementConfiguration
        [OperationContract(Action = ItemService.UriUID + "SetEnablementConfiguration")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void SetEnablementConfiguration(Connectivity.Web.Services.Objects.v16.EnablementConfig enableConfig)
        {
            itemService.SetEnablementConfiguration(enableConfig);
        }
        #endregion
        #region GetRestrictAssignDesignFiles
		/// <summary>
		/// This function is used to retrieve the system setting which restricts assign design files
		/// to only files that are already in the item. This is false by default but can be used to
		/// limit the users ability to change the associations of the item when using the Design View.
		/// </summary>
		[OperationContract(Action = ItemService.UriUID + "GetRestrictAssignDesignFiles")]
		[SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public bool GetRestrictAssignDesignFiles()
        {
			return itemService.GetRestrictAssignDesignFiles();
		}
		#endregion
        #region SetRestrictAssignDesignFiles
        [OperationContract(Action = ItemService.UriUID + "SetRestrictAssignDesignFiles")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
		public void SetRestrictAssignDesignFiles(bool restrictAssDesFiles)
        {
			itemService.SetRestrictAssignDesignFiles(restrictAssDesFiles);
		}
		#endregion
        #region UpdateRevisionDefinitionAndNumbers
        /// <summary>
        /// This function is used to update the revision numbers of items and set them to the same revision
        /// definition.  Only the revision number of the items are updated, not the iterations. AKA - The Revision History
        /// is left unchanged. This is only available to change order admins.
        /// </summary>
        [OperationContract(Action = ItemService.UriUID + "UpdateRevisionDefinitionAndNumbers")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateRevisionDefinitionAndNumbers(long[] itemIds, long[] revDefIds, string[] revNumbers, string comment)
        {
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(
                itemRevisionService.UpdateRevisionDefinitionAndNumbers(itemIds, revDefIds, revNumbers, comment));
        }
        #endregion
        #region GetItemByItemNumberAndRevisionNumber
        /// <remarks>
        /// This function returns the item iteration with the specified item number and revision number.
        /// </remarks>
        [OperationContract(Action = ItemService.UriUID + "GetItemByItemNumberAndRevisionNumber")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision GetItemByItemNumberAndRevisionNumber(string itemNumber, string revisionNumber)
        {
            Connectivity.Product.Objects.ItemRevision rev = itemService.GetItemRevisionByItemNumberAndRevisionNumber(itemNumber, revisionNumber);
            // An item number and revision that match nothing return null instead of an empty
            // wrapper.
            if(rev != null)
            {
                return new Connectivity.Web.Services.Objects.v16.ItemRevision(rev);
            }
            return null;
        }
        #endregion
        #region UpdateItemPropertyDefinitions
        [OperationContract(Action = ItemService.UriUID + "UpdateItemPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateItemPropertyDefinitions(long[] masterIds, long[] addedPropDefIds, long[] removedPropDefIds, string comment)
        {
            ArrayList list = itemPropService.UpdateItemPropertyDefinitions(masterIds, addedPropDefIds, removedPropDefIds, comment);
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(list);
        }
        #endregion
        #region UpdateItemProperties
        [OperationContract(Action = ItemService.UriUID + "UpdateItemProperties")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateItemProperties(long[] itemRevIds, long[] propDefIds, object[] values)
        {
            itemPropService.UpdateItemProperties(itemRevIds,propDefIds, values);
        }
        #endregion
        #region UpdateItemLifeCycleStateTransitionJobTypes
        [OperationContract(Action = ItemService.UriUID + "UpdateItemLifeCycleStateTransitionJobTypes")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public void UpdateItemLifeCycleStateTransitionJobTypes(long fromStateId, long toStateId, string[] jobTypes)
        {
            itemService.UpdateItemLifeCycleStateTransitionJobTypes(fromStateId, toStateId, jobTypes);
        }
        #endregion
        #region GetJobTypesByItemLifeCycleStateTransitionIds
        [OperationContract(Action = ItemService.UriUID + "GetJobTypesByItemLifeCycleStateTransitionIds")]
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = ItemService.UriUID)]
        public Connectivity.Web.Services.Objects.v17.StringArray[] GetJobTypesByItemLifeCycleStateTransitionIds(long[] fromStateIds, long[] toStateIds)
        {
            List<List<string>> jobTypes = itemService.GetJobTypesByItemLifeCycleStateTransitionIds(fromStateIds, toStateIds);
            return Web.Services.Objects.v17.StringArray.ToArray(jobTypes);
        }
        #endregion
        #region Member Variables
        // The Core Service is static across the entire web site, there will only be
        // one instance of each service ever allowed.
        protected static Connectivity.Product.Services.ItemService itemService = new Connectivity.Product.Services.ItemService();
        /// <summary>
        /// These service instances are static like itemService, so every request shares them. Any
        /// state they keep is shared across callers.
        /// </summary>
        protected static Connectivity.Product.Services.ItemPropertyService itemPropService = new Connectivity.Product.Services.ItemPropertyService();
        protected static Connectivity.Product.Services.ItemRefDesPropertyService itemRefDesPropService = new Connectivity.Product.Services.ItemRefDesPropertyService();
        protected static Connectivity.Product.Services.WatermarkService watermarkService = new Connectivity.Product.Services.WatermarkService();
        protected static Connectivity.Product.Services.ItemRevisionService itemRevisionService = new Connectivity.Product.Services.ItemRevisionService();
        #endregion
    }
}
