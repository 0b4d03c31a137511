/*
 * Exposes item management as a SOAP web service. Each operation converts incoming web-layer
 * objects into product-layer objects and calls one of five shared product services. It then wraps
 * what comes back, often an untyped ArrayList, into web-layer types for the response. Most
 * operations are a single pass-through call. The item update path first normalizes its optional
 * inputs from a bit mask. The promote path chains several calls: after ordering, each later call
 * takes the timestamp that ordering returned, and each step calls PFBB_PurgeData again on failure
 * before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Collections;
using Connectivity.Web.Services.Objects.v18;
using AssociationPropertyItem = Connectivity.Web.Services.Objects.v17.AssociationPropertyItem;
using BOMCompareResults = Connectivity.Web.Services.Objects.v16.BOMCompareResults;
using BOMStructure = Connectivity.Web.Services.Objects.v16.BOMStructure;
using BOMType = Connectivity.Web.Services.Objects.v16.BOMType;
using BOMViewEditOptions = Connectivity.Web.Services.Objects.v16.BOMViewEditOptions;
using ContentSourcePropertyDefinition = Connectivity.Web.Services.Objects.v16.ContentSourcePropertyDefinition;
using EnablementConfig = Connectivity.Web.Services.Objects.v16.EnablementConfig;
using ItemBOM = Connectivity.Web.Services.Objects.v16.ItemBOM;
using ItemBOMFileAssociation = Connectivity.Web.Services.Objects.v16.ItemBOMFileAssociation;
using ItemFileLink = Connectivity.Web.Services.Objects.v16.ItemFileLink;
using ItemFileLinkTypeOptions = Connectivity.Web.Services.Objects.v16.ItemFileLinkTypeOptions;
using ItemHistoryPurgeInfo = Connectivity.Web.Services.Objects.v16.ItemHistoryPurgeInfo;
using ItemIterationAttachment = Connectivity.Web.Services.Objects.v16.ItemIterationAttachment;
using ItemIterationDependency = Connectivity.Web.Services.Objects.v16.ItemIterationDependency;
using ItemNumberRecord = Connectivity.Web.Services.Objects.v16.ItemNumberRecord;
using ItemRevision = Connectivity.Web.Services.Objects.v16.ItemRevision;
using ItemRevisionDeleteResult = Connectivity.Web.Services.Objects.v16.ItemRevisionDeleteResult;
using ItemVersionDeleteType = Connectivity.Web.Services.Objects.v16.ItemVersionDeleteType;
using ItemsAndDups = Connectivity.Web.Services.Objects.v16.ItemsAndDups;
using ItemsAndEffectivity = Connectivity.Web.Services.Objects.v16.ItemsAndEffectivity;
using ItemsAndFiles = Connectivity.Web.Services.Objects.v16.ItemsAndFiles;
using LifeCycleDef = Connectivity.Web.Services.Objects.v16.LifeCycleDef;
using NumberingSchemeDescription = Connectivity.Web.Services.Objects.v16.NumberingSchemeDescription;
using PinnedAttachment = Connectivity.Web.Services.Objects.v16.PinnedAttachment;
using ProductRestriction = Connectivity.Web.Services.Objects.v16.ProductRestriction;
using ProductRestrictions = Connectivity.Web.Services.Objects.v16.ProductRestrictions;
using PropertyConstraint = Connectivity.Web.Services.Objects.v16.PropertyConstraint;
using PropertyConstraintFailure = Connectivity.Web.Services.Objects.v16.PropertyConstraintFailure;
using PropertyInstance = Connectivity.Web.Services.Objects.v16.PropertyInstance;
using ReleasedItems = Connectivity.Web.Services.Objects.v16.ReleasedItems;
using RollbackItemLifeCycleStatesInfo = Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo;
using SearchStatus = Connectivity.Web.Services.Objects.v16.SearchStatus;
using StringArray = Connectivity.Web.Services.Objects.v16.StringArray;
using UnitOfMeasure = Connectivity.Web.Services.Objects.v16.UnitOfMeasure;
using Watermark = Connectivity.Web.Services.Objects.v16.Watermark;
using SearchCondition = Connectivity.Web.Services.Objects.v17.SearchCondition;
using Connectivity.Web.Framework.Services.v18;
using Connectivity.Product.Services;
using Connectivity.Core.Exceptions;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v18
{
    /// <summary>
    /// The contract and the service behaviour both take UriUID as their XML namespace.
    /// XmlSerializerFormat makes every operation serialize its parameters and results with
    /// XmlSerializer instead of the data contract serializer. ASP.NET compatibility mode is
    /// Allowed, which means the service runs whether or not the host turns that mode on.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [XmlSerializerFormat()]
    [ServiceBehavior(Namespace = UriUID)]
    [ServiceContract(Namespace = UriUID,
    Name = "ItemService")]
    public class ItemService
    {
        #region global vars
        protected const string m_ServiceName = "Item";
        /// <summary>
        /// Part of UriUID below, so editing this string changes the contract namespace that every
        /// client message must match.
        /// </summary>
        protected const string m_ServiceSignatureChange = "1/28/2013";
        /// <summary>
        /// A compile-time constant built by concatenating a fixed prefix, m_ServiceSignatureChange
        /// and a trailing slash. Attribute arguments must be constants, which is why it is const
        /// and not computed at runtime.
        /// </summary>
        public const string UriUID = @"http://AutodeskDM/Services/Item/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// These product services are static and created once, when the class is first used, so
        /// every request handled by this class shares the same five instances. Most operations go
        /// through itemService. Property work uses itemPropService, reference designator properties
        /// use itemRefDesPropService, watermarks use watermarkService, and revision definition
        /// updates use itemRevisionService.
        /// </summary>
        protected static Connectivity.Product.Services.ItemService itemService = new Connectivity.Product.Services.ItemService();
        protected static Connectivity.Product.Services.ItemPropertyService itemPropService = new Connectivity.Product.Services.ItemPropertyService();
        protected static Connectivity.Product.Services.ItemRefDesPropertyService itemRefDesPropService = new Connectivity.Product.Services.ItemRefDesPropertyService();
        protected static Connectivity.Product.Services.WatermarkService watermarkService = new Connectivity.Product.Services.WatermarkService();
        protected static Connectivity.Product.Services.ItemRevisionService itemRevisionService = new Connectivity.Product.Services.ItemRevisionService();

        #endregion

        #region Update/Creation Methods.
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateAndCommitItems(ItemRevision[] itemRevisions)
        {
            // The whole array is converted first and then handed to the service as one batch;
            // nothing is returned to the caller.
            Connectivity.Product.Objects.ItemRevision[] realRevs = ItemRevision.FromArray(itemRevisions);
            itemService.UpdateItems(realRevs);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision UpdateAndCommitItem(ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, PinnedAttachment[] Attachments, PropertyInstance[] UserDefinedProperties, long[] tertLinks, int activeInputs)
        {
            // Goes to the overload that takes tertiary links, and that overload fixes
            // commitChanges to true. The argument order changes on the way: activeInputs moves
            // ahead of tertLinks, so keep the two in step if either signature changes.
            return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, tertLinks);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision UpdateItem(ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, PinnedAttachment[] Attachments, PropertyInstance[] UserDefinedProperties, int activeInputs, out PropertyConstraintFailure[] failures)
        {
            // Uses the overload that passes commitChanges as false and terts as null. If bit 8 of
            // activeInputs is set, that null becomes an empty array inside the final overload, so
            // tertiary links are sent as empty rather than left alone.
            ItemRevision itemRev = UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, false);
            // Constraint failures are looked up after the update, using the master id from the
            // incoming rev rather than from the returned itemRev. rev is dereferenced here, so a
            // null rev cannot reach this line without an exception.
            ArrayList consFails = itemPropService.GetPropertyConstraintFailures(new long[] { rev.m_masterId });
            failures = PropertyConstraintFailure.ToArray(consFails);
            return itemRev;
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] ReassignComponentsToDifferentItems(long[] sourceItemIds, long[] destIds)
        {
            // The service returns an ArrayList of product-layer revisions, which
            // ItemRevision.ToArray converts element by element.
            return ItemRevision.ToArray(itemService.ReassignComponentsToDifferentItems(sourceItemIds, destIds));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemsAndDups GetItemDuplicateCandidates(long[] itemIds)
        {
            // The duplicate results object is wrapped whole; ItemsAndDups does its own unpacking.
            Connectivity.Product.Objects.ItemDuplicateResults duplicates = itemService.GetItemDuplicateCandidates(itemIds);
            return new ItemsAndDups(duplicates);
        }

        /// <summary>
        /// Private internal, executes the Item Update.
        /// </summary>
        /// <param name="rev"></param>
        /// <param name="primary"></param>
        /// <param name="secondary"></param>
        /// <param name="stdComp"></param>
        /// <param name="Attachments"></param>
        /// <param name="UserDefinedProperties"></param>
        /// <param name="isPrimarySubComp"></param>
        /// <param name="activeInputs"></param>
        /// <returns></returns>
        private ItemRevision UpdateItemInternal(ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, PinnedAttachment[] Attachments, PropertyInstance[] UserDefinedProperties, int activeInputs)
        {
            // Supplies commitChanges as true and no tertiary links, so terts arrives at the final
            // overload as null.
            return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, true);
        }

        private ItemRevision UpdateItemInternal(ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, PinnedAttachment[] Attachments, PropertyInstance[] UserDefinedProperties, int activeInputs, long[] tertLinks)
        {
            // Commits the changes and carries the tertiary links through as terts; this is the
            // path UpdateAndCommitItem takes.
            return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, true, tertLinks);
        }

        private ItemRevision UpdateItemInternal(ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, PinnedAttachment[] Attachments, PropertyInstance[] UserDefinedProperties, int activeInputs, bool commitChanges)
        {
            // Passes terts as null. The bit mask in the final overload decides whether that null
            // stays null (bit 8 clear) or becomes an empty array (bit 8 set).
            return UpdateItemInternal(rev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, Attachments, UserDefinedProperties, activeInputs, commitChanges, null);
        }

        /// <summary>
        /// The only overload that does work; the other three only fill in commitChanges and terts.
        /// Bits of activeInputs say which optional inputs the caller means to change. A set bit
        /// turns a null input into an empty array, so the service is told to clear that data. A
        /// clear bit forces the input to null, so the service is told to leave it alone. Example:
        /// activeInputs 5 (1 + 4) sends secondary links and properties, while attachments and
        /// tertiary links go as null.
        /// </summary>
        private ItemRevision UpdateItemInternal(ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp, PinnedAttachment[] Attachments, PropertyInstance[] UserDefinedProperties, int activeInputs, bool commitChanges, long[] terts)
        {
            // null value flows are broken in asp.net,

            if ((activeInputs & 1) != 0)
            {
                // A null array with the bit set means "no links". It is turned into a zero-length
                // array so that it is not mistaken for the "leave unchanged" null that the else
                // branch produces.
                if (secondary == null)
                {
                    // Flow a blank column if no primary file contained secondaries.
                    secondary = new long[0];
                }
                if (secSubComp == null)
                {
                    secSubComp = new long[0];
                }
            }
            else
            {
                // Don't update the linked files at all.
                secondary = null;
                // Both are cleared even if the caller sent values, because a clear bit overrides
                // whatever arrived.
                secSubComp = null;
            }


            // Bit 2 (value 2) controls the pinned attachments. Example: activeInputs 2 with
            // Attachments null sends an empty attachment array, while activeInputs 0 sends null
            // whatever Attachments holds.
            if ((activeInputs & 2) != 0)
            {
                if (Attachments == null)
                {
                    Attachments = new PinnedAttachment[0];
                }
            }
            else
            {
                Attachments = null;
            }

            // Bit 4 (value 4) controls user-defined property instances, with the same
            // null-to-empty and clear-to-null rules as the other bits.
            if ((activeInputs & 4) != 0)
            {
                if (UserDefinedProperties == null)
                {
                    UserDefinedProperties = new PropertyInstance[0];
                }
            }
            else
            {
                UserDefinedProperties = null;
            }

            // Bit 8 (value 8) controls tertiary links. The callers that pass no tertiary links
            // still pass null here, so this bit alone decides between empty and null for them.
            if ((activeInputs & 8) != 0)
            {
                if (terts == null)
                {
                    terts = new long[0];
                }
            }
            else
            {
                terts = null;
            }

            // Conversion to product-layer types runs only for non-null arrays, so a null from the
            // mask step reaches the service as null and keeps its "do not update" meaning.
            Connectivity.Product.Objects.PinnedAttachment[] rlAtts = null;
            if (Attachments != null)
            {
                rlAtts = PinnedAttachment.FromArray(Attachments);
            }

            Connectivity.Core.Objects.PropertyInstance[] rlProps = null;
            if (UserDefinedProperties != null)
            {
                rlProps = PropertyInstance.FromArray(UserDefinedProperties);
            }

            // A null rev is passed through as a null product revision; no check is made here.
            Connectivity.Product.Objects.ItemRevision rlRev = null;
            if (rev != null)
            {
                // Copies the web-layer revision field by field into the product constructor. The
                // class is cast to long and the iteration number to int. Any field not listed here
                // never reaches the service, so a new field on either type must also be added to
                // this argument list, in the constructor's order.
                rlRev = new Connectivity.Product.Objects.ItemRevision(
                    rev.m_id,
                    rev.m_revisionNumber,
                    rev.m_lastModifiedUserName,
                    rev.m_lastModifiedUserId,
                    rev.m_lastModifiedDate,
                    rev.m_masterId,
                    rev.m_itemNumber,
                    (long)rev.m_class,
                    rev.m_title,
                    rev.m_detail,
                    rev.m_iterationId,
                    (int)rev.m_iterationNumber,
                    rev.m_comment,
                    rev.m_units,
                    rev.m_lifeCycleState,
                    rev.m_unitId,
                    rev.m_numberingSchemeID,
                    rev.m_bomStructureID,
                    rev.m_controlledByChangeOrder,
                    rev.m_itemEffectivityStart,
                    rev.m_itemEffectivityEnd);
            }

            // primary, isPrimarySubComp and stdComp are forwarded as received, because
            // activeInputs does not gate them. The product revision the service returns is wrapped
            // into a web-layer ItemRevision for the response.
            return new ItemRevision(itemService.UpdateItem(
                rlRev, primary, isPrimarySubComp, secondary, stdComp, secSubComp, rlAtts, rlProps, commitChanges, terts));
        }
        #endregion

        #region Delete Methods
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteItems(long[] itemMasterIds)
        {
            // Forwards the master ids unchanged. Whatever distinguishes this from
            // DeleteItemsUnconditional is decided in the product service.
            itemService.DeleteItems(itemMasterIds);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteItemsUnconditional(long[] itemMasterIds)
        {
            // Same forwarding as DeleteItems, but to the service's unconditional delete.
            itemService.DeleteItemsUnconditional(itemMasterIds);
        }
        #endregion

        #region Retrieval Methods
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ProductRestriction[] GetItemDeleteRestrictionsByIds(long[] itemIds)
        {
            // Restrictions are collected into a list and returned as an array, so an empty
            // restriction set yields a zero-length array rather than null.
            List<ProductRestriction> restList = new List<ProductRestriction>();
            // The service result is cast to Restrictions, and each element is cast to a product
            // ProductRestriction as it is enumerated. An element of any other type throws
            // InvalidCastException during the loop.
            Connectivity.Core.Exceptions.Restrictions exList = (Connectivity.Core.Exceptions.Restrictions)itemService.GetDeleteItemRestrictionsByIds(itemIds);
            foreach (Connectivity.Product.Objects.ProductRestriction rst in exList)
            {
                restList.Add(new ProductRestriction(rst));
            }

            return restList.ToArray();
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public string[] GetNextRevisionNumbersByItemRevisionId(long itemRevisionId)
        {
            // The service already returns a string array of revision options, so it is returned
            // without conversion.
            return itemService.GetNextRevisionOptions(itemRevisionId);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision GetLatestItemByItemMasterId(long itemMasterId)
        {
            // Wraps the tip revision that the service finds for the master id. No null check is
            // made before wrapping.
            return new ItemRevision(itemService.GetTipItemRevision(itemMasterId));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision GetLastestItemInRevisionByItemId(long itemId)
        {
            // The id is treated as an item iteration id and resolved to its revision by the
            // service.
            return new ItemRevision(itemService.GetItemRevisionByItemIterationId(itemId));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetLatestItemsByItemMasterIds(long[] itemMasterIds)
        {
            // Batch form of the tip lookup: the ArrayList result is converted element by element.
            ArrayList itemRevs = itemService.GetTipItemRevisions(itemMasterIds);
            return ItemRevision.ToArray(itemRevs);
        }

        //This method will take an item master id and return a list of known item revisions of type ItemRevision.
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetItemsByItemMasterId(long itemMasterId)
        {
            // Uses the service's revision history call; GetAllItemsByItemMasterId below uses the
            // separate all-history call.
            return ItemRevision.ToArray(itemService.GetItemRevisionHistory(itemMasterId));
        }

        //This method will take an item master id and return a list of all item revisions of type ItemRevision.
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetAllItemsByItemMasterId(long itemMasterId)
        {
            return ItemRevision.ToArray(itemService.GetAllItemRevisionHistory(itemMasterId));
        }

        //This method will take an item master id will return a list of item revisions of type ItemRevision of which the list of passed in revisionIds with respect whether the commited flag is true or not.
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetItemsByRevisionIds(long[] itemRevisionIds, bool committedOnly)
        {
            return ItemRevision.ToArray(itemService.GetItemRevisionsByRevIds(itemRevisionIds, committedOnly));
        }

        //This method will return a list of the possible BOM structure types which are used to choose the level and type of detail investigated by GetItemBOMByItemIdAndDate.
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public BOMStructure[] GetAllBOMStructures()
        {
            return BOMStructure.ToArray(itemService.GetAllBOMStructureTypes());
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public BOMCompareResults CompareItemBOMs(
            long primaryItemID,
            long secondaryItemID,
            DateTime primaryDate,
            DateTime secondaryDate,
            BOMType primaryType,
            BOMType secondaryType,
            BOMViewEditOptions options,
            long[] propertyDefIDs)
        {
            // All eight arguments are forwarded in order, and the service's compare result object
            // is wrapped whole.
            Connectivity.Product.Objects.BOMCompareResults list = itemService.BOMCompare(
                primaryItemID,
                secondaryItemID,
                primaryDate,
                secondaryDate,
                primaryType,
                secondaryType,
                options,
                propertyDefIDs);
            return new BOMCompareResults(list);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ReleasedItems GetReleasedItemsByItemMasterId(long itemMasterId)
        {
            // The released revisions come back as one object, and ReleasedItems wraps it rather
            // than converting to an array.
            return new ReleasedItems(itemService.GetReleasedRevisions(itemMasterId));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemBOM GetItemBOMByItemIdAndDate(long itemIterationId, DateTime dateOfInterest, BOMType type, BOMViewEditOptions options)
        {
            // The argument is an item iteration id. The BOM links and revisions found for that
            // date, BOM type and view options are wrapped into one ItemBOM.
            return new ItemBOM(itemService.GetAllBOMLinksAndRevisions(itemIterationId, dateOfInterest, type, options));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemIterationDependency[] GetItemBOMLinksByItemIds(long[] itemIds, bool recurse)
        {
            // recurse is forwarded as given; how deep the walk goes is decided by the service.
            return ItemIterationDependency.ToArray(itemService.GetItemBOMLinksByItemIterationIds(itemIds, recurse));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public AssociationPropertyItem[] GetItemBOMAssociationProperties(long[] parentItemIds, long[] propertyListIds, long[] childMasterIds)
        {
            // Goes through the property service rather than itemService, because association
            // properties are stored against BOM links.
            return AssociationPropertyItem.ToArray(itemPropService.GetItemBomLinkPropertiesByItemBomLinkIds(parentItemIds, propertyListIds, childMasterIds));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemBOM UpdateItemBOMAssociations(
            long parentItemId,
            long[] childItemIds,
            double[] quantities,
            bool[] isStatic,
            int[] bomOrder,
            BOMViewEditOptions options)
        {
            // The child ids, quantities, static flags and order values go to the service as
            // separate arrays, unchanged. The updated links come back and are wrapped into an
            // ItemBOM.
            Connectivity.Product.Objects.BOMLinksAndRevisions itemBomLinks = itemService.UpdateItemIterationBOMLinks(
                parentItemId, childItemIds, quantities, isStatic, bomOrder, options);
            return new ItemBOM(itemBomLinks);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateItemBOMAssociationProperties(AssociationPropertyItem[] addAssocProps, long[] delAssocPropIds)
        {
            // Additions are converted to product BOM link properties with BOMLinkFromArray;
            // deletions are sent as plain ids. Both go in one service call.
            itemService.UpdateItemIterationBOMLinkProps(AssociationPropertyItem.BOMLinkFromArray(addAssocProps), delAssocPropIds);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] FindItemRevisionsBySearchConditions(
            SearchCondition[] searchConditions,
            SortCondition[] sortConditions,
            bool bRequestLatestOnly,
            ref string bookmark,
            out SearchStatus searchstatus)
        {
            // Both condition arrays are converted to core-layer conditions before the search runs.
            Connectivity.Core.Objects.SearchCondition[] srvSearchConditions = SearchCondition.FromArray(searchConditions);
            Connectivity.Core.Objects.SortCondition[] srvSortConditions = SortCondition.FromArray(sortConditions);

            // Initialized only so the local exists before the call; the out argument below
            // supplies its value.
            Connectivity.Core.Objects.SearchStatus srvSearchStatus = null;

            // The bookmark is passed by ref, so whatever value the service leaves in it is
            // returned to the caller through this method's ref parameter.
            ArrayList itemRevs = itemPropService.FindItemRevisionsByPropertySearchConditions(srvSearchConditions,
                srvSortConditions, bRequestLatestOnly, ref bookmark, out srvSearchStatus);
            // The status is wrapped after the search, from the value the service returned through
            // its out parameter.
            searchstatus = new SearchStatus(srvSearchStatus);

            return ItemRevision.ToArray(itemRevs);
        }
        #endregion

        #region Ref Des Properties
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public PropertyInstance[] GetReferenceDesignatorProperties(long[] itemRefDesIds, long[] propertyDefIDs)
        {
            // Reads property instances for the given reference designator ids and property
            // definitions from the dedicated reference designator service.
            Connectivity.Core.Objects.PropertyInstance[] propInst = itemRefDesPropService.GetItemRefDesProperties(itemRefDesIds, propertyDefIDs);
            return PropertyInstance.ToArray(propInst);
        }
        #endregion

        #region File Promote
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void AddPromoteComponents(long[] fileIds)
        {
            // Gathers and processes BOM blobs for the given file ids. Staging data is purged
            // before gathering, and again if anything throws. The bare throw rethrows the original
            // exception with its stack trace intact.
            try
            {
                itemService.PFBB_PurgeData();
                Hashtable blobTable; ArrayList items;
                // The blob table is the return value and the item list comes out through the out
                // parameter. Both come from this one call and must be handed to ProcessBOMBlobs
                // together.
                blobTable = itemService.GetBOMBlobsForPromote(fileIds, out items);
                itemService.ProcessBOMBlobs(blobTable, items);
            }
            catch (System.Exception)
            {
                itemService.PFBB_PurgeData();
                throw;
            }
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdatePromoteComponents(long[] itemRevisionIds)
        {
            // Same shape as AddPromoteComponents: purge, gather, process, and purge again on
            // failure. The only difference is that blobs are gathered from existing item revision
            // ids with GetBOMBlobsForUpdate instead of from file ids.
            try
            {
                itemService.PFBB_PurgeData();
                Hashtable blobTable; ArrayList items;
                blobTable = itemService.GetBOMBlobsForUpdate(itemRevisionIds, out items);
                itemService.ProcessBOMBlobs(blobTable, items);
            }
            catch (System.Exception)
            {
                itemService.PFBB_PurgeData();
                throw;
            }
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public long[] GetPromoteComponentOrder(out DateTime timestamp)
        {
            try
            {
                // The timestamp is seeded with the current local time and passed by ref, so
                // GetPromoteOrder can replace it. The caller receives whatever value it leaves,
                // and that value must be passed to PromoteComponents and
                // GetPromoteComponentsResults.
                timestamp = DateTime.Now;
                ArrayList itemIds = itemService.GetPromoteOrder(ref timestamp);
                // ArrayList.ToArray(typeof(long)) requires every element to be a boxed long; any
                // other element throws InvalidCastException, which the catch turns into a purge
                // and rethrow.
                return (long[])itemIds.ToArray(typeof(long));
            }
            catch (System.Exception)
            {
                itemService.PFBB_PurgeData();
                throw;
            }
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void PromoteComponents(DateTime timestamp, long[] compIds)
        {
            try
            {
                // The component ids are copied into an ArrayList because the service takes that
                // type.
                itemService.PromoteUpdateComponents(timestamp,
                    new ArrayList(compIds));
            }
            catch (System.Exception)
            {
                // On failure, uncommitted items are removed first and staging data is purged
                // second, then the exception is rethrown.
                itemService.ItemUncommittedCleanup();
                itemService.PFBB_PurgeData();
                throw;
            }
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemsAndFiles GetPromoteComponentsResults(DateTime timestamp)
        {
            try
            {
                // Results are read before the purge, because they come from the staged data that
                // PFBB_PurgeData clears.
                Connectivity.Product.Objects.ItemsAndFiles itemsAndFiles = itemService.ReturnPromoteResults(timestamp);
                itemService.PFBB_PurgeData();
                return new ItemsAndFiles(itemsAndFiles);
            }
            catch (System.Exception)
            {
                // Same failure cleanup as PromoteComponents: uncommitted items first, then staging
                // data.
                itemService.ItemUncommittedCleanup();
                itemService.PFBB_PurgeData();
                throw;
            }
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteUncommittedItems()
        {
            // Runs the same two cleanup calls in the same order as the failure paths, for callers
            // that abandon a promote themselves.
            itemService.ItemUncommittedCleanup();
            itemService.PFBB_PurgeData();
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemsAndFiles PromoteFiles(long[] fileIds)
        {
            // Runs the whole promote sequence in one request: gather and process blobs, get the
            // order and timestamp, promote in batches, then collect results. Each step is a public
            // operation with its own failure cleanup, so an exception in any batch cleans up and
            // stops the loop before later batches run.
            AddPromoteComponents(fileIds);

            // This value is replaced by the out parameter of GetPromoteComponentOrder on the next
            // line.
            DateTime timestamp = DateTime.Now;
            long[] itemIds = GetPromoteComponentOrder(out timestamp);

            ArrayList itemIdsArrayList = new ArrayList(itemIds);
            ArrayList itemIdsToBePromoted = new ArrayList();

            // The ordered ids are promoted in slices of at most promoteLimit, so no single
            // PromoteComponents call gets more than 100 ids.
            int promoteLimit = 100;
            int i;
            // Integer division gives the number of full batches. Example: 250 ids gives 2 full
            // batches covering positions 0–99 and 100–199, and i is 2 when the loop ends.
            for (i = 0; i < (itemIdsArrayList.Count / promoteLimit); i++)
            {
                itemIdsToBePromoted = itemIdsArrayList.GetRange(i * promoteLimit, promoteLimit);
                PromoteComponents(timestamp, (long[])itemIdsToBePromoted.ToArray(typeof(long)));
            }

            // The remainder becomes a final short batch, starting at i * promoteLimit. Example:
            // 250 ids leaves 50, so GetRange(200, 50). Exactly 200 ids leaves 0, so this block is
            // skipped, and 0 ids skips both the loop and this block.
            if ((itemIdsArrayList.Count % promoteLimit) > 0)
            {
                itemIdsToBePromoted = itemIdsArrayList.GetRange(i * promoteLimit, itemIdsArrayList.Count % promoteLimit);
                PromoteComponents(timestamp, (long[])itemIdsToBePromoted.ToArray(typeof(long)));
            }

            // Results are read and staging data purged with the same timestamp that every batch
            // used.
            return GetPromoteComponentsResults(timestamp);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemsAndFiles UpdateItemsFromFiles(long[] itemRevisionIds)
        {
            // Identical to PromoteFiles except that it starts from existing item revisions through
            // UpdatePromoteComponents. The batching code is duplicated, so a change to batch size
            // or slicing must be made in both methods.
            UpdatePromoteComponents(itemRevisionIds);

            DateTime timestamp = DateTime.Now;
            long[] itemIds = GetPromoteComponentOrder(out timestamp);

            ArrayList itemIdsArrayList = new ArrayList(itemIds);
            ArrayList itemIdsToBePromoted = new ArrayList();

            int promoteLimit = 100;
            int i;
            // Same full-batch count as PromoteFiles: for 150 ids, one batch of 100 here and a
            // remainder of 50 below.
            for (i = 0; i < (itemIdsArrayList.Count / promoteLimit); i++)
            {
                itemIdsToBePromoted = itemIdsArrayList.GetRange(i * promoteLimit, promoteLimit);
                PromoteComponents(timestamp, (long[])itemIdsToBePromoted.ToArray(typeof(long)));
            }

            if ((itemIdsArrayList.Count % promoteLimit) > 0)
            {
                itemIdsToBePromoted = itemIdsArrayList.GetRange(i * promoteLimit, itemIdsArrayList.Count % promoteLimit);
                PromoteComponents(timestamp, (long[])itemIdsToBePromoted.ToArray(typeof(long)));
            }

            return GetPromoteComponentsResults(timestamp);
        }
        #endregion

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UndoEditItems(long[] itemIds)
        {
            // Undoes edits by deleting the given item iterations through the service.
            itemService.DeleteItemIterations(itemIds);
        }

        /// <summary>
        /// These two attributes sit before the #region directive but still apply to
        /// AddItemRevision, because region directives are ignored by the compiler.
        /// </summary>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        #region ItemRevision/ItemMaster Methods
        public ItemRevision AddItemRevision(long categoryId)
        {
            // Creates a new item revision for the category and wraps what the service returns.
            return new ItemRevision(itemService.CreateItemRevision(categoryId));
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision EditItem(long itemRevisionId)
        {
            // Opens the revision for editing and returns the product revision the service hands
            // back, wrapped.
            return new ItemRevision(itemService.EditItemRevision(itemRevisionId));
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] EditItems(long[] itemRevisionIds)
        {
            // Batch form of EditItem; the ArrayList of edited revisions is converted element by
            // element.
            ArrayList itemRevs = itemService.EditItemRevisions(itemRevisionIds);
            return ItemRevision.ToArray(itemRevs);
        }
        #endregion

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public LifeCycleDef[] GetAllLifeCycleDefinitions()
        {
            // Every lifecycle definition comes back as an ArrayList and is converted to a
            // web-layer array.
            ArrayList defs = itemService.GetLifeCycleDefs();
            return LifeCycleDef.ToArray(defs);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public LifeCycleDef GetLifeCycleDefinitionById(long id)
        {
            // The definition is wrapped without a null check, so whatever the service returns for
            // an unknown id goes to LifeCycleDef's constructor.
            return new LifeCycleDef(itemService.GetLifeCycleDef(id));
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateLifeCycleDefinition(LifeCycleDef def)
        {
            // A null def is sent to the service as null. Otherwise a product definition is built
            // from the web fields, and the last two constructor arguments are fixed as null and
            // false.
            Connectivity.Product.Objects.LifeCycleDef newdef = null;
            if(def != null) {
                newdef = new Connectivity.Product.Objects.LifeCycleDef(
                    def.m_id, def.m_name, def.m_name, def.m_description, null, false);
            }
            itemService.SetLifeCycleDef(newdef);
        }

        #region Lifecycle Transition information
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetLifeCycleTransitionAction(long fromState, long toState, long action)
        {
            // The transition is identified by its from and to state ids, and the action id is
            // stored for that pair.
            itemService.SetLifeCycleTransitionAction(fromState, toState, action);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public long GetLifeCycleTransitionAction(long fromState, long toState)
        {
            // Reads back the action id stored for the from/to state pair.
            return itemService.GetLifeCycleTransitionAction(fromState, toState);
        }
        #endregion

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public PinnedAttachment[] GetAttachmentsByItemId(long itemId)
        {
            // The single-id overload of GetItemIterationAttachments returns pinned attachments,
            // while the array overload below returns ItemIterationAttachment objects, so the two
            // operations have different result types.
            Connectivity.Product.Objects.PinnedAttachment[] attachments = itemService.GetItemIterationAttachments(itemId);
            return PinnedAttachment.ToArray(attachments);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemIterationAttachment[] GetAttachmentsByItemIds(long[] itemIds)
        {
            // Uses the array overload, whose result records keep the attachments for several item
            // iterations apart.
            Connectivity.Product.Objects.ItemIterationAttachment[] attachments = itemService.GetItemIterationAttachments(itemIds);
            return ItemIterationAttachment.ToArray(attachments);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemFileLink[] GetItemFileAssociationsByItemIds(long[] itemIds, ItemFileLinkTypeOptions linkTypeOptions)
        {
            // The link type options are forwarded unchanged, and the ArrayList of links is
            // converted to web-layer ItemFileLink objects.
            ArrayList links = itemService.GetItemFileLinks(itemIds, linkTypeOptions);
            return ItemFileLink.ToArray(links);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetItemsByIds(long[] itemIds)
        {
            // The ids are treated as item iteration ids, and the iterations are returned as
            // web-layer revisions.
            ArrayList itemIterations = itemService.GetItemIterationsByItemIterationIds(itemIds);
            return ItemRevision.ToArray(itemIterations);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteUnitOfMeasure(long uomID)
        {
            // Deletes one unit of measure by id; any refusal comes from the service.
            itemService.DeleteUnitOfMeasure(uomID);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public UnitOfMeasure AddUnitOfMeasure(string unitName, string abbreviation, float conversion, long baseUofMID)
        {
            // A new unit is built with id 0 and false as its last argument. The service's
            // CreateUnitOfMeasure returns the stored unit, which is what the caller gets back.
            Connectivity.Document.Objects.UnitOfMeasure tmpUofM = new Connectivity.Document.Objects.UnitOfMeasure(
                0, unitName, abbreviation, conversion, baseUofMID, false);

            return new UnitOfMeasure(itemService.CreateUnitOfMeasure(tmpUofM));
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateUnitOfMeasure(UnitOfMeasure UofM)
        {
            // A null UofM is forwarded as null. Otherwise the web fields are copied into a product
            // unit, with false as the last argument, as in AddUnitOfMeasure.
            Connectivity.Document.Objects.UnitOfMeasure newUofM = null;
            if (UofM != null)
            {
                newUofM = new Connectivity.Document.Objects.UnitOfMeasure(
                    UofM.m_uofMID, UofM.m_unitName, UofM.m_abbreviation, UofM.m_conversion, UofM.m_baseUofMID, false);
            }
            itemService.EditUnitOfMeasure(newUofM);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public UnitOfMeasure GetUnitOfMeasureById(long uomID)
        {
            // The service returns a list even for one id. Only a list of exactly one element is
            // converted; zero or several elements make the method return null.
            ArrayList uofmArrList = itemService.GetUnitOfMeasure(uomID);
            UnitOfMeasure uofm = null;
            if (uofmArrList.Count == 1)
            {
                uofm = new UnitOfMeasure((Connectivity.Document.Objects.UnitOfMeasure)uofmArrList[0]);
            }
            return uofm;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public UnitOfMeasure[] GetUnitOfMeasureFamilyByUnitOfMeasureId(long uomID)
        {
            // Returns every unit in the same family as the given unit, converted element by
            // element.
            ArrayList uofms = itemService.GetUnitOfMeasureFamily(uomID);
            return UnitOfMeasure.ToArray(uofms);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public UnitOfMeasure[] GetAllBaseUnitsOfMeasure()
        {
            // Base units only; GetAllUnitsOfMeasure below returns every unit.
            ArrayList baseUofms = itemService.GetBaseUnitsOfMeasure();
            return UnitOfMeasure.ToArray(baseUofms);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public UnitOfMeasure[] GetAllUnitsOfMeasure()
        {
            ArrayList uofms = itemService.GetAllUnitsOfMeasure();
            return UnitOfMeasure.ToArray(uofms);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public NumberingSchemeDescription[] GetNumberingSchemesByType(Connectivity.Core.Objects.NumSchmType sc)
        {
            // The scheme type parameter is the core-layer enum itself, so clients see that type
            // directly in the contract.
            Connectivity.Core.Objects.NumberingSchemeDescription[] schemes = itemService.GetNumberingSchemes(sc);
            return NumberingSchemeDescription.ToArray(schemes);
        }

        /// <summary>
        /// Add an item number according to a numbering scheme
        /// </summary>
        /// <param name="itemMasterId"></param>
        /// <param name="numberingSchemeId"></param>
        /// <param name="fieldInputs"></param>
        /// <returns></returns>
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemNumberRecord AddItemNumber(long itemMasterId, long numberingSchemeId, string[] fieldInputs)
        {
            // Wraps one request in a one-element array so it can use the same batch service call
            // as AddItemNumbers.
            Connectivity.Product.Objects.ItemNumberRequest[] requests = new Connectivity.Product.Objects.ItemNumberRequest[1];
            Connectivity.Product.Objects.ItemNumberRequest request = new Connectivity.Product.Objects.ItemNumberRequest(
                itemMasterId, numberingSchemeId, fieldInputs);
            requests[0] = request;

            ArrayList itemNoListSrv = itemService.CreateItemNumber(requests);

            // Takes the first record only. The as cast yields null if that element is not a
            // product ItemNumberRecord, and that null is then passed to the web wrapper.
            return new ItemNumberRecord(itemNoListSrv[0] as Connectivity.Product.Objects.ItemNumberRecord);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemNumberRecord[] AddItemNumbers(long[] itemMasterIds, long[] numberingSchemeIds, StringArray[] fieldInputs)
        {
            Connectivity.Product.Objects.ItemNumberRequest[] requests = null;

            // count is the batch size only when all three arrays are non-null and equal in length;
            // otherwise it is 0. Example: lengths 3, 3, 3 give 3 requests, while 3, 2, 3 give 0.
            int count = ((itemMasterIds != null
                && numberingSchemeIds != null
                && fieldInputs != null) && (itemMasterIds.Length == numberingSchemeIds.Length)
                && (itemMasterIds.Length == fieldInputs.Length)) ? itemMasterIds.Length : 0;

            if (count > 0)
            {
                // One request is built per index, pairing the master id, scheme id and field
                // inputs at the same position.
                requests = new Connectivity.Product.Objects.ItemNumberRequest[count];
                for (int i = 0; i < count; i++)
                {
                    // Each StringArray is unwrapped to its Items array; a null entry in
                    // fieldInputs throws NullReferenceException here.
                    requests[i] = new Connectivity.Product.Objects.ItemNumberRequest(
                        itemMasterIds[i], numberingSchemeIds[i], fieldInputs[i].Items);
                }
            }

            // When count is 0, requests is still null and is passed to the service as null.
            ArrayList itemNoListSrv = itemService.CreateItemNumber(requests);

            return ItemNumberRecord.ToArray(itemNoListSrv);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public NumberingSchemeDescription[] ActivateNumberingSchemes(long[] schemeIds)
        {
            // A null result from the service is returned as null instead of being converted, so
            // callers must accept either an array or null.
            Connectivity.Core.Objects.NumberingSchemeDescription[] schemes = itemService.ActivateNumberingScheme(schemeIds);
            if (schemes != null)
            {
                return NumberingSchemeDescription.ToArray(schemes);
            }
            else
            {
                return null;
            }
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public NumberingSchemeDescription[] DeactivateNumberingSchemes(long[] schemeIds)
        {
            // Same null passthrough as ActivateNumberingSchemes.
            Connectivity.Core.Objects.NumberingSchemeDescription[] schemes = itemService.DeactivateNumberingScheme(schemeIds);
            if (schemes != null)
            {
                return NumberingSchemeDescription.ToArray(schemes);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Delete all unused item numbers that are associated to the ItemMasterIds
        /// Unused item numbers are item numbers that are not the primary item number for an item
        /// </summary>
        /// <param name="itemMasterIds">The ItemMasters this method will work on</param>
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteUnusedItemNumbers(long[] itemMasterIds)
        {
            itemService.DeleteUnusedItemNumbers(itemMasterIds);
        }

        /// <summary>
        /// Sets the default numbering scheme
        /// </summary>
        /// <param name="schemeId">The schemeId to become the default scheme</param>
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetDefaultNumberingScheme(long schemeId)
        {
            itemService.SetDefaultNumberingScheme(schemeId);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public NumberingSchemeDescription AddNumberingScheme(NumberingSchemeDescription nsd)
        {
            // Convert runs only on a non-null scheme, so a null request reaches the service as
            // null. The stored scheme the service returns is wrapped for the response.
            Connectivity.Core.Objects.NumberingSchemeDescription nsdSrv = null;
            if (nsd != null)
            {
                nsdSrv = nsd.Convert();
            }
            return new NumberingSchemeDescription(itemService.AddNumberingScheme(nsdSrv));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateNumberingScheme(NumberingSchemeDescription nsd)
        {
            // Same null-safe conversion as AddNumberingScheme, but no result is returned.
            Connectivity.Core.Objects.NumberingSchemeDescription nsdSrv = null;
            if (nsd != null)
            {
                nsdSrv = nsd.Convert();
            }

            itemService.UpdateNumberingScheme(nsdSrv);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteNumberingScheme(long schemeId)
        {
            // Deletes a numbering scheme by id; any checks happen in the service.
            itemService.DeleteNumberingScheme(schemeId);
        }

        /// <summary>
        /// Given an Item Number, this method returns the item that is saved with that Item Number.  
        /// It checks, in order of item number precedence, the unused item number table followed by current primary item numbers.
        /// </summary>
        /// <param name="itemNumber">Item Number that may be saved in an unused item number or as a current primary item.</param>
        /// <returns>The item saved with the given item number.</returns>
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision GetLatestItemByItemNumber(string itemNumber)
        {
            // Unlike GetItemByItemNumberAndRevisionNumber, the result is wrapped without a null
            // check.
            return new ItemRevision(itemService.GetLatestItemRevisionByItemNumber(itemNumber));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] EditItemLifeCycleStates(long[] itemRevisionIds)
        {
            // Opens the given revisions for lifecycle state editing; the ArrayList result is
            // converted to web-layer revisions.
            ArrayList srvItemRevisions = itemService.EditItemLifeCycleStates(itemRevisionIds);
            return ItemRevision.ToArray(srvItemRevisions);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateLifeCycleStates(
            long[] itemIds,
            long lifeCycleState,
            bool applyToChildren,
            out ProductRestrictions primaryRestrictions,
            out ProductRestrictions warnings,
            out ProductRestrictions optionalRestrictions,
            out ItemRevision[] optionalItems)
        {
            // The service returns one results object. Its three restriction sets go out as
            // ProductRestrictions, its optional items go out as an array, and its primary items
            // become the return value. The other three lifecycle update operations unpack the
            // result the same way.
            Connectivity.Product.Objects.SetItemLifeCycleStateResults srvSetItemLifeCycleStateResults =
                itemService.SetItemLifeCycleState(itemIds, lifeCycleState, applyToChildren);
            primaryRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.PrimaryRestrictions);
            warnings = new ProductRestrictions(srvSetItemLifeCycleStateResults.Warnings);
            optionalRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.OptionalRestrictions);
            optionalItems = ItemRevision.ToArray(srvSetItemLifeCycleStateResults.OptionalItems);
            return ItemRevision.ToArray(srvSetItemLifeCycleStateResults.PrimaryItems);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateLifeCycleStatesSkipRevisionBump(
            long[] itemIds,
            long lifeCycleState,
            bool applyToChildren,
            out ProductRestrictions primaryRestrictions,
            out ProductRestrictions warnings,
            out ProductRestrictions optionalRestrictions,
            out ItemRevision[] optionalItems)
        {
            // Same unpacking as UpdateLifeCycleStates. Only the service call differs:
            // SetItemLifeCycleStateSkipRevisionBump instead of SetItemLifeCycleState.
            Connectivity.Product.Objects.SetItemLifeCycleStateResults srvSetItemLifeCycleStateResults =
                itemService.SetItemLifeCycleStateSkipRevisionBump(itemIds, lifeCycleState, applyToChildren);
            primaryRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.PrimaryRestrictions);
            warnings = new ProductRestrictions(srvSetItemLifeCycleStateResults.Warnings);
            optionalRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.OptionalRestrictions);
            optionalItems = ItemRevision.ToArray(srvSetItemLifeCycleStateResults.OptionalItems);
            return ItemRevision.ToArray(srvSetItemLifeCycleStateResults.PrimaryItems);
        }
        
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateLifeCycleStatesAndEffectivity(
            long[] itemIds,
            long lifeCycleState,
            bool applyToChildren,
            DateTime effectiveStart,
            DateTime effectiveEnd,
            out ProductRestrictions primaryRestrictions,
            out ProductRestrictions warnings,
            out ProductRestrictions optionalRestrictions,
            out ItemRevision[] optionalItems)
        {
            // Same as UpdateLifeCycleStates, but uses the SetItemLifeCycleState overload that also
            // takes the effectivity start and end dates.
            Connectivity.Product.Objects.SetItemLifeCycleStateResults srvSetItemLifeCycleStateResults =
                itemService.SetItemLifeCycleState(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd);
            primaryRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.PrimaryRestrictions);
            warnings = new ProductRestrictions(srvSetItemLifeCycleStateResults.Warnings);
            optionalRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.OptionalRestrictions);
            optionalItems = ItemRevision.ToArray(srvSetItemLifeCycleStateResults.OptionalItems);
            return ItemRevision.ToArray(srvSetItemLifeCycleStateResults.PrimaryItems);
        }
        
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateLifeCycleStatesAndEffectivitySkipRevisionBump(
            long[] itemIds,
            long lifeCycleState,
            bool applyToChildren,
            DateTime effectiveStart,
            DateTime effectiveEnd,
            out ProductRestrictions primaryRestrictions,
            out ProductRestrictions warnings,
            out ProductRestrictions optionalRestrictions,
            out ItemRevision[] optionalItems)
        {
            // Combines the skip-revision-bump service call with the effectivity dates; the results
            // are unpacked as in the other three lifecycle operations.
            Connectivity.Product.Objects.SetItemLifeCycleStateResults srvSetItemLifeCycleStateResults =
                itemService.SetItemLifeCycleStateSkipRevisionBump(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd);
            primaryRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.PrimaryRestrictions);
            warnings = new ProductRestrictions(srvSetItemLifeCycleStateResults.Warnings);
            optionalRestrictions = new ProductRestrictions(srvSetItemLifeCycleStateResults.OptionalRestrictions);
            optionalItems = ItemRevision.ToArray(srvSetItemLifeCycleStateResults.OptionalItems);
            return ItemRevision.ToArray(srvSetItemLifeCycleStateResults.PrimaryItems);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateAndCommitItemEffectivities(
            long[] itemRevisionIds,
            DateTime[] effectiveStarts,
            DateTime[] effectiveEnds,
            bool commitChanges)
        {
            // The three arrays are forwarded unchanged, and commitChanges decides whether the
            // service commits the new effectivities.
            return ItemRevision.ToArray(itemService.UpdateItemEffectivities(itemRevisionIds, effectiveStarts, effectiveEnds, commitChanges));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision UpdateAndCommitItemEffectivity(
            long itemRevisionId,
            DateTime effectiveStart,
            DateTime effectiveEnd,
            bool commitChanges)
        {
            // Wraps the single id and dates in one-element arrays, runs them through the batch
            // call, and returns element 0. An empty result would throw IndexOutOfRangeException.
            ItemRevision[] itemRevisions = ItemRevision.ToArray(
                itemService.UpdateItemEffectivities(new long[] { itemRevisionId }, new DateTime[] { effectiveStart }, new DateTime[] { effectiveEnd }, commitChanges));
            return itemRevisions[0];
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetRestorableItemsByItemMasterId(long itemMasterId)
        {
            // Lists the revisions of the master that the service reports as restorable; these are
            // candidates for RestoreItem.
            return ItemRevision.ToArray(itemService.GetRestorableItemRevisions(itemMasterId));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision RestoreItem(long newItemId, long restoreToItemId,
            long primaryFileLink, bool isPrimarySubComp, long[] secondaryFileLinks, long[] standardComponentFileLinks, long[] secSubCompFileLinks, bool restoreFilesOnly)
        {
            // All link arrays and flags are forwarded unchanged. restoreFilesOnly is interpreted
            // by the service, and the restored revision is wrapped.
            return new ItemRevision(itemService.RestoreItem(
                newItemId, restoreToItemId, primaryFileLink, isPrimarySubComp, secondaryFileLinks, standardComponentFileLinks, secSubCompFileLinks, restoreFilesOnly));
        }

        #region Get Items from File Methods
        /// <summary>
        /// This method is used to get all the items a file is associated to.
        /// </summary>
        /// <param name="fileId">The file revisionId to search items with</param>
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetItemsByFileId(long fileId)
        {
            return ItemRevision.ToArray(itemService.GetItemRevisionsByFileId(fileId));
        }

        /// <summary>
        /// This method is used to get all the items a file is associated to based on the link options 
        /// </summary>
        /// <param name="fileId">The file revisionId to search items with</param>
        /// <param name="linkTypeOptions">The link option to search items with</param>
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetItemsByFileIdAndLinkTypeOptions(long fileId, ItemFileLinkTypeOptions linkTypeOptions)
        {
            return ItemRevision.ToArray(itemService.GetItemRevisionsByFileIdAndLinkTypeOptions(fileId, linkTypeOptions));
        }

        /// <summary>
        /// This method is used to get all the items a attachmentfile is associated to.
        /// </summary>
        /// <param name="fileId">The attachment file revisionId to search items with</param>
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] GetItemsByAttachmentFileId(long fileId)
        {
            return ItemRevision.ToArray(itemService.GetItemRevisionsByAttachmentId(fileId));
        }
        #endregion

        #region Get/Set UseACL Flag
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool GetUseACLForItemLifeCycleStates()
        {
            // Reads the flag that decides whether item lifecycle states use an ACL.
            return itemService.GetUseACLForItemLifeCycleStates();
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetUseACLForItemLifeCycleStates(bool enabled)
        {
            itemService.SetUseACLForItemLifeCycleStates(enabled);
        }
        #endregion

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            // Forwards both arguments unchanged, and the service's rollback information is wrapped
            // whole.
            return new RollbackItemLifeCycleStatesInfo(itemService.RollbackItemLifeCycleStates(itemMasterIds, includeItemsInSameFile));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void CommitRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            // Takes the same two arguments as RollbackItemLifeCycleStates and returns nothing.
            itemService.CommitRollbackItemLifeCycleStates(itemMasterIds, includeItemsInSameFile);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UndoRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            // Also takes the same two arguments and returns nothing; it calls the service's undo
            // for the rollback.
            itemService.UndoRollbackItemLifeCycleStates(itemMasterIds, includeItemsInSameFile);
        }

        #region Package and Go methods
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Watermark GetWatermarkByItemIdAndFileId(long itemId, long fileId)
        {
            // Looks up the watermark stored for the item and file pair and wraps it without a null
            // check.
            Connectivity.Product.Objects.DWFWatermark srvWM = watermarkService.GetDWFWatermarkByItemAndFileId(itemId, fileId);
            return new Watermark(srvWM);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemBOMFileAssociation[] GetItemBOMFileAssociationsByDate(long parentItemIterationId, BOMType bomType, DateTime dateOfInterest, bool includeAttachments)
        {
            // The pack-and-go records are converted one by one below, into an array of the same
            // length and order. A null result would throw on Length.
            Connectivity.Product.Objects.ItemPackAndGoInfo[] srvBOMFileAssociations = itemService.GetItemPackAndGoInfo(parentItemIterationId, bomType, dateOfInterest, includeAttachments);

            ItemBOMFileAssociation[] bomFileAssociations = new ItemBOMFileAssociation[srvBOMFileAssociations.Length];
            for (int i = 0; i < srvBOMFileAssociations.Length; i++)
            {
                bomFileAssociations[i] = new ItemBOMFileAssociation(srvBOMFileAssociations[i]);
            }

            return bomFileAssociations;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateWatermarkDefinitions(Watermark[] watermarkDefinitions)
        {
            // A null definition array is sent as null; otherwise it is converted to product
            // watermarks first.
            Connectivity.Product.Objects.DWFWatermark[] srvWatermarks = null;
            if (watermarkDefinitions != null)
            {
                srvWatermarks = Watermark.FromArray(watermarkDefinitions);
            }
            watermarkService.UpdateDWFWatermarkDefinitions(srvWatermarks);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Watermark[] GetAllWatermarks()
        {
            // Returns every watermark definition, converted by Watermark.ToArray.
            return Watermark.ToArray(watermarkService.GetAllDWFWatermarkDefinitions());
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool GetEnableWatermarking()
        {
            // Reads the global switch for watermarking; SetEnableWatermarking below writes it.
            return watermarkService.GetEnableDWFWatermarking();
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetEnableWatermarking(bool enabled)
        {
            watermarkService.SetEnableDWFWatermarking(enabled);
        }
        #endregion

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public PropertyConstraint[] GetPropertyConstraintsByItemTypeId(long itemTypeId)
        {
            // Returns the property constraints the service computes as effective for the item
            // type.
            ArrayList srvPropCons = itemPropService.GetEffectivePropertyConstraints(itemTypeId);
            return PropertyConstraint.ToArray(srvPropCons);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public PropertyConstraintFailure[] GetPropertyConstraintFailuresByItemMasterIds(long[] masterIds)
        {
            // The same lookup that UpdateItem runs after its uncommitted update, but for any set
            // of master ids.
            ArrayList srvFails = itemPropService.GetPropertyConstraintFailures(masterIds);
            return PropertyConstraintFailure.ToArray(srvFails);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool GetRestrictLifeCycleStateChangeToChangeOrder()
        {
            // Reads the flag that restricts lifecycle state changes to change orders.
            return itemService.GetRestrictLifeCycleStateChangeToChangeOrder();
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetRestrictLifeCycleStateChangeToChangeOrder(bool restrictToChangeOrder)
        {
            itemService.SetRestrictLifeCycleStateChangeToChangeOrder(restrictToChangeOrder);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemsAndEffectivity[] GetItemEffectivityByItemIdsAndDate(long[] itemIds, DateTime dateOfInterest)
        {
            // The ids and date are forwarded, and each result is converted by
            // ItemsAndEffectivity.ToArray.
            return ItemsAndEffectivity.ToArray(itemService.GetItemEffectivityByItemIdsAndDate(itemIds, dateOfInterest));
        }

        #region Item Version Delete Methods
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemHistoryPurgeInfo[] GetItemMasterIdsForItemVersionDelete(ItemVersionDeleteType itemVersionDeleteType, out long totalItemIterationCount)
        {
            // Set first, then overwritten by the service through the out argument below.
            totalItemIterationCount = 0;
            // The web enum is cast to the product enum by numeric value, so the two enums must
            // keep matching underlying values or the wrong purge type is used.
            Connectivity.Product.Objects.ItemHistoryPurgeType srvPurgeType = (Connectivity.Product.Objects.ItemHistoryPurgeType)itemVersionDeleteType;
            return ItemHistoryPurgeInfo.ToArray(itemService.GetItemMasterIdsForItemHistoryPurge(srvPurgeType, out totalItemIterationCount));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevisionDeleteResult[] DeleteItemVersionsByMasterItemIds(ItemVersionDeleteType itemVersionDeleteType, long[] itemMasterIds)
        {
            // An empty or null id list is rejected with an invalid-parameters CoreException before
            // any purge runs.
            if (itemMasterIds == null || itemMasterIds.Length == 0)
            {
                throw new Connectivity.Core.Exceptions.CoreException(Connectivity.Core.Exceptions.CoreErrCodes.E_INVALIDPARAMS);
            }

            // Same numeric enum cast as GetItemMasterIdsForItemVersionDelete.
            Connectivity.Product.Objects.ItemHistoryPurgeType srvPurgeType = (Connectivity.Product.Objects.ItemHistoryPurgeType)itemVersionDeleteType;
            ArrayList itemDeleteResults = itemService.PurgeItemHistoryByItemMasterId(srvPurgeType, itemMasterIds);
            return ItemRevisionDeleteResult.ToArray(itemDeleteResults); 
        }
        #endregion
        #region Item LifeCycle States ACLs

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ACL GetItemLifeCycleStatesACL()
        {
            // A null ACL from the service is returned as null instead of being wrapped.
            Connectivity.Core.Objects.ACL srvAcl = itemService.GetItemLifeCycleStatesACL();
            ACL retAcl = null;
            if (srvAcl != null)
            {
                retAcl = new ACL(srvAcl);
            }
            return retAcl;
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateItemLifeCycleStatesACLAndSecurity(bool useACL, ACE[] entries)
        {
            // The entries are converted to server-side ACEs, then saved in one call together with
            // the useACL flag.
            Connectivity.Core.Objects.ACE[] srvEntries = ACE.ToSrvSideArray(entries);
            itemService.UpdateItemLifeCycleStatesACLAndSecurity(useACL, srvEntries);
        }
        #endregion

        /// <summary>
        /// Get the content source property definitions that are associated with the dependencies of the given file master Id.
        /// </summary>
        /// <param name="fileMasterId"></param>
        /// <param name="isReferenceDesignator"></param>
        /// <param name="allowSync"></param>
        /// <returns></returns>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ContentSourcePropertyDefinition[] GetContentSourcePropertyDefinitionsByFileMasterId(long fileMasterId, bool isReferenceDesignator, bool allowSync)
        {
            Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition[] defs = null;

            // If the dependency is a ref-des dependency we call GetRefDesContentSourcePropertyDefinitions,
            // else we call GetContentSourcePropertyDefinitions
            if (isReferenceDesignator)
            {
                defs = itemPropService.GetRefDesContentSourcePropertyDefinitions(fileMasterId, allowSync);
            }
            else
            {
                defs = itemPropService.GetContentSourcePropertyDefinitions(fileMasterId, allowSync);
            }

            // Both branches produce the same definition type, so one conversion to the web-layer
            // array serves either lookup.
            return Connectivity.Web.Services.Objects.v16.ContentSourcePropertyDefinition.ToArray(defs);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateItemRevisionNumbers(long[] itemIds, string[] revNumbers, string comment)
        {
            // Creates a fresh ItemRevisionService for this call instead of using the shared static
            // itemRevisionService that UpdateRevisionDefinitionAndNumbers uses.
            ArrayList itemArr = new ItemRevisionService().UpdateItemRevisionNumbers(itemIds, revNumbers, comment);
            return ItemRevision.ToArray(itemArr);
        }

        #region File/Item enablement
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public EnablementConfig GetEnablementConfiguration()
        {
            // The product configuration is converted to the web-layer type by an explicit cast.
            return (EnablementConfig)itemService.GetEnablementConfiguration();
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetEnablementConfiguration(EnablementConfig enableConfig)
        {
            // The web-layer configuration is passed to the service without an explicit conversion
            // step.
            itemService.SetEnablementConfiguration(enableConfig);
        }
        #endregion

        #region Restrict Assign Design Files
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool GetRestrictAssignDesignFiles()
        {
            // Reads the setting that restricts assigning design files.
            return itemService.GetRestrictAssignDesignFiles();
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetRestrictAssignDesignFiles(bool restrictAssDesFiles)
        {
            itemService.SetRestrictAssignDesignFiles(restrictAssDesFiles);
        }
        #endregion

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateRevisionDefinitionAndNumbers(long[] itemIds, long[] revDefIds, string[] revNumbers, string comment)
        {
            // Uses the shared static itemRevisionService. The four arguments are forwarded
            // unchanged and the ArrayList of updated revisions is converted.
            return ItemRevision.ToArray(itemRevisionService.UpdateRevisionDefinitionAndNumbers(itemIds, revDefIds, revNumbers, comment));
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision GetItemByItemNumberAndRevisionNumber(string itemNumber, string revisionNumber)
        {
            // The lookup may return null, and that null is returned directly instead of being
            // wrapped.
            Connectivity.Product.Objects.ItemRevision itemRev = itemService.GetItemRevisionByItemNumberAndRevisionNumber(itemNumber, revisionNumber);
            if (itemRev != null) {
                return new ItemRevision(itemRev);
            }
            else {
                return null;
            }   
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ItemRevision[] UpdateItemPropertyDefinitions(long[] masterIds, long[] addedPropDefIds, long[] removedPropDefIds, string comment)
        {
            // Property definitions are added and removed for the given masters through the
            // property service, and the affected revisions are returned.
            ArrayList itemArr = itemPropService.UpdateItemPropertyDefinitions(masterIds, addedPropDefIds, removedPropDefIds, comment);
            return ItemRevision.ToArray(itemArr);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateItemProperties(long[] itemRevIds, long[] propDefIds, object[] values)
        {
            // The three arrays are forwarded unchanged. values is object[], so each value keeps
            // its runtime type through XmlSerializer and the service.
            itemPropService.UpdateItemProperties(itemRevIds, propDefIds, values);
        }

        #region LifeCycle Transition JobType methods
        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateItemLifeCycleStateTransitionJobTypes(long fromStateId, long toStateId, string[] jobTypes)
        {
            // Stores the job type names for the transition from fromStateId to toStateId.
            itemService.UpdateItemLifeCycleStateTransitionJobTypes(fromStateId, toStateId, jobTypes);
        }

        [OperationContract()]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public StringArray[] GetJobTypesByItemLifeCycleStateTransitionIds(long[] fromStateIds, long[] toStateIds)
        {
            // The service returns a list of string lists, and StringArray.ToArray converts it for
            // the response.
            List<List<string>> job_types = itemService.GetJobTypesByItemLifeCycleStateTransitionIds(fromStateIds, toStateIds);
            return StringArray.ToArray(job_types);
        }
        #endregion
    }
}
