using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Server.Common.Extensions;

using Connectivity.Process.Objects;
using Connectivity.Process.Services;
using Connectivity.Core.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Services;
using Connectivity.Core.Utils;
using Connectivity.Vault;

using PropertyInstance = Connectivity.Web.Services.Objects.v16.PropertyInstance;
using AssociationPropertyItem = Connectivity.Web.Services.Objects.v16.AssociationPropertyItem;
using PropertyDefinitionInfo = Connectivity.Web.Services.Objects.v16.PropertyDefinitionInfo;
using PropertyDefinition = Connectivity.Web.Services.Objects.v16.PropertyDefinition;
using AssociationPropertyDefinition = Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition;
using AssociationPropertyDefinitionInfo = Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinitionInfo;
using DataType = Connectivity.Web.Services.Objects.v16.DataType;
using ChangeOrder = Connectivity.Web.Services.Objects.v16.ChangeOrder;
using ChangeOrderGroup = Connectivity.Web.Services.Objects.v16.ChangeOrderGroup;
using SearchCondition = Connectivity.Web.Services.Objects.v17.SearchCondition;
using SortCondition = Connectivity.Web.Services.Objects.v16.SortCondition;
using SearchStatus = Connectivity.Web.Services.Objects.v16.SearchStatus;
using ChangeOrderEntitiesAssociation = Connectivity.Web.Services.Objects.v16.ChangeOrderEntitiesAssociation;
using RoutingRoleDef = Connectivity.Web.Services.Objects.v16.RoutingRoleDef;
using RoutingMembers = Connectivity.Web.Services.Objects.v16.RoutingMembers;
using RoutingRoleMap = Connectivity.Web.Services.Objects.v16.RoutingRoleMap;
using ForumMessageEmail = Connectivity.Web.Services.Objects.v16.ForumMessageEmail;
using ForumMessageGroup = Connectivity.Web.Services.Objects.v16.ForumMessageGroup;
using ChangeOrderNumberingScheme = Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme;
using ActivityHistory = Connectivity.Web.Services.Objects.v16.ActivityHistory;
using RollbackItemLifeCycleStatesInfo = Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo;
using ItemRevision = Connectivity.Web.Services.Objects.v16.ItemRevision;
using ProductRestrictions = Connectivity.Web.Services.Objects.v16.ProductRestrictions;
using Routing = Connectivity.Web.Services.Objects.v16.Routing;
using LifeCycleDef = Connectivity.Web.Services.Objects.v16.LifeCycleDef;
using WorkflowInfo = Connectivity.Web.Services.Objects.v16.WorkflowInfo;
using Workflow = Connectivity.Web.Services.Objects.v16.Workflow;
using ChangeOrderMarkupFolderConfig = Connectivity.Web.Services.Objects.v16.ChangeOrderMarkupFolderConfig;
using StringArray = Connectivity.Web.Services.Objects.v16.StringArray;
using ChangeOrderItemRevision = Connectivity.Web.Services.Objects.v16.ChangeOrderItemRevision;
using ChangeOrderFileIteration = Connectivity.Web.Services.Objects.v16.ChangeOrderFileIteration;
using ChangeOrderParticipant = Connectivity.Web.Services.Objects.v16.ChangeOrderParticipant;
using ChangeOrderLite = Connectivity.Web.Services.Objects.v16.ChangeOrderLite;

namespace Connectivity.Web.Services.v16
{
    [ServiceContract(Name = "ChangeOrderService", Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
    [XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ChangeOrderService
    {
        #region Member Variables

        protected const string m_ServiceName = "ChangeOrderService";
        protected const string m_ServiceSignatureChange = "1/20/2011";
        public const string UriUID = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/";

        #endregion

        #region Service Variables

        /// <summary>
        /// Shared static instances are used by every request to this endpoint.
        /// </summary>
        protected static Connectivity.Process.Services.ChangeOrderService changeOrderService =
            new Connectivity.Process.Services.ChangeOrderService();
        protected static ChangeOrderPropertyService propertyService = new ChangeOrderPropertyService();
        protected static Connectivity.Core.Services.PropertyService corePropertyService = new Connectivity.Core.Services.PropertyService();

        #endregion

        #region Web Service Methods

        /// <summary>
        /// Retrieves all COs from the database
        /// </summary>
        /// <returns>Change orders</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAllChangeOrders")]
        public ChangeOrder[] GetAllChangeOrders()
        {
            // Every change order is converted into the service contract type in one pass.
            return ChangeOrder.ToArray(changeOrderService.GetChangeOrders());
        }

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderWorklistForCurrentUser")]
        public ChangeOrder[] GetChangeOrderWorklistForCurrentUser()
        {
            // The worklist is scoped to the caller by the process layer. No user id is passed.
            return ChangeOrder.ToArray(changeOrderService.GetChangeOrderWorklist());
        }
        /// <summary>
        /// Retrieves a change order from the database based on its change order number
        /// </summary>
        /// <param name="changeOrderNumber">Change order number</param>
        /// <returns>Change orders</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderByNumber")]
        public ChangeOrder GetChangeOrderByNumber(
            string changeOrderNumber)
        {
            return new ChangeOrder(changeOrderService.GetChangeOrderByNumber(changeOrderNumber));
        }

        /// <summary>
        /// Retrieves a change order group for the specified change order.
        /// </summary>
        /// <param name="changeOrderId">Id of the selected change order</param>
        /// <returns>Change order group</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderGroupByChangeOrderId")]
        public ChangeOrderGroup GetChangeOrderGroupByChangeOrderId(
            long changeOrderId)
        {
            long[] itemMasterIds = null;
            long[] itemIds = null;
            long[] attachmentIds = null;
            bool[] editable = null;
            // -1 is the starting value of the selected item id. The process call overwrites it
            // through the ref argument.
            long selectedItemId = -1;
            Connectivity.Process.Objects.Routing routing = null;
            ChangeOrderWorkflow coWf = null;
            // All group details come back through ref arguments in one call. They are then bundled
            // into a single ChangeOrderGroup.
            Connectivity.Process.Objects.ChangeOrder coNativeObj =
                changeOrderService.GetChangeOrderGroupById(changeOrderId, ref itemMasterIds,
                    ref attachmentIds, ref itemIds, ref editable, ref selectedItemId,
                    ref routing, ref coWf);

            return new ChangeOrderGroup(coNativeObj, itemMasterIds, itemIds, attachmentIds,
                editable, selectedItemId, routing, coWf);
        }

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAssociationsByChangeOrderIDs")]
        public ChangeOrderEntitiesAssociation[] GetAssociationsByChangeOrderIDs(
            long[] changeOrderIds, string entityClassId)
        {
            Connectivity.Process.Objects.ChangeOrderEntitiesAssociation[] nativeCoEntAssocArray =
                changeOrderService.GetAssociationsByChangeOrderIDs(changeOrderIds,
                    entityClassId);
            return ChangeOrderEntitiesAssociation.ToArray(nativeCoEntAssocArray);
        }

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderItemsByItemMasterId")]
        public ChangeOrderItemRevision[] GetChangeOrderItemsByItemMasterId(
            long itemMasterId)
        {
            ArrayList changeOrderIds = null;
            // Change order ids come back through the ref argument alongside the revisions and are
            // paired with them on conversion.
            ArrayList ret = changeOrderService.GetChangeOrderItemRevisionsByItemMasterId(itemMasterId,
                ref changeOrderIds);
            return ChangeOrderItemRevision.ToArray(ret, changeOrderIds);
        }

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderFilesByFileMasterId")]
        public ChangeOrderFileIteration[] GetChangeOrderFilesByFileMasterId(
            long fileMasterId)
        {
            long[] verNumArray = null;
            // Version numbers come back through the ref argument, parallel to the returned change
            // orders.
            Connectivity.Process.Objects.ChangeOrder[] coNativeArray =
                changeOrderService.GetChangeOrderFileItersByFileMasterId(fileMasterId,
                    ref verNumArray);

            return ChangeOrderFileIteration.ToArray(coNativeArray, verNumArray);
        }

        /// <summary>
        /// Adds a new change order
        /// </summary>
        /// <param name="routingId">Id of the routing associated with this change order</param>
        /// <param name="changeOrderNumber">Auto-generated or manual-entered change order number</param>
        /// <param name="title">Title of the change order</param>
        /// <param name="description">Description of the change order</param>
        /// <param name="approveDeadline">Approval deadline</param>
        /// <param name="itemMasterIds">Selected item IDs</param>
        /// <param name="attachmentIds">Selected attachment IDs</param>
        /// <param name="fileMasterIds">Selected resource IDs</param>
        /// <param name="properties">Property list</param>
        /// <param name="assocProperties">Association Property list</param>
        /// <param name="comments">Comments</param>
        /// <param name="notifyEmails">Contains information for emails</param>
        /// <returns>Newly created change order</returns> 
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/AddChangeOrder")]
        public ChangeOrder AddChangeOrder(long routingId,
            string changeOrderNumber, string title, string description, DateTime approveDeadline,
            long[] itemMasterIds,
            long[] attachmentIds, long[] fileMasterIds, PropertyInstance[] properties,
            AssociationPropertyItem[] assocProperties,
            ForumMessageGroup[] comments, ForumMessageEmail[] notifyEmails)
        {
            Connectivity.Core.Objects.PropertyInstance[] propInstArray = null;
            // Each optional collection stays null when the caller omits it, and null is forwarded
            // unchanged to the process layer.
            if (properties != null)
                propInstArray = PropertyInstance.FromArray(properties);

            Connectivity.Core.Objects.AssociationPropertyItem[] assocPropArray = null;
            if (assocProperties != null)
                assocPropArray = AssociationPropertyItem.FromArray(assocProperties);

            Connectivity.Process.Objects.ForumMessage[] nativeComments = null;
            ArrayList[] nativeAttachmentList = null;

            // Comments come out as two parallel outputs: the messages, and for each one an
            // attachment list.
            if (comments != null)
                ForumMessageGroup.FromArray(comments, ref nativeComments, ref nativeAttachmentList);

            Connectivity.Process.Objects.ForumMessageEmail[] nativeNotifyEmails = null;
            if (notifyEmails != null)
                nativeNotifyEmails = ForumMessageEmail.FromArray(notifyEmails);

            return new ChangeOrder(changeOrderService.AddChangeOrder(routingId,
                    changeOrderNumber, title, description, approveDeadline,
                    itemMasterIds, attachmentIds, fileMasterIds, propInstArray, assocPropArray,
                    nativeComments,
                    nativeAttachmentList, nativeNotifyEmails));
        }
        /// <summary>
        /// Edits an existing change order
        /// </summary> 
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/EditChangeOrder")]
        public ChangeOrder EditChangeOrder(long changeOrderId)
        {
            return new ChangeOrder(changeOrderService.EditChangeOrder(changeOrderId));
        }

        [OperationContract(
          Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeleteChangeOrders")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public void DeleteChangeOrders(long[] changeOrderIds)
        {
            changeOrderService.DeleteChangeOrders(changeOrderIds);
        }

        [OperationContract(
         Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeleteChangeOrder")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public void DeleteChangeOrder(long changeOrderId)
        {
            // The single delete wraps the id in a one-element array so it takes the same path as
            // the batch delete.
            changeOrderService.DeleteChangeOrders(new long[] {changeOrderId});
        }

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
        Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeleteChangeOrdersUnconditional")]
        public void DeleteChangeOrdersUnconditional(long[] changeOrderIds)
        {
            changeOrderService.DeleteChangeOrdersUnconditional(changeOrderIds);
        }

        /// <summary>
        /// Updates an existing change order
        /// </summary>
        /// <param name="changeOrderId">Id of the change order</param>
        /// <param name="changeOrderNumber">Auto-generated or manual-entered change order number</param>
        /// <param name="title">Title of the change order</param>
        /// <param name="description">Description of the change order</param>
        /// <param name="approveDeadline">Approval deadline</param>
        /// <param name="addItemMasterIds"></param>
        /// <param name="delItemMasterIds"></param>
        /// <param name="addAttmtMasterIds"></param>
        /// <param name="delAttmtMasterIds"></param>
        /// <param name="addFileMasterIds"></param>
        /// <param name="delFileMasterIds"></param>
        /// <param name="addProperties">Property list</param>
        /// <param name="delPropDefIds">Properties to be deleted</param>
        /// <param name="addComments">Comments to be added</param>
        /// <param name="notifyEmails">Contains information for emails</param>
        /// <param name="addAssocProperties">Association Porperty List</param>
        /// <param name="delAssocPropIds">Association Property list. The value will be null.</param>
        /// <param name="routingId">Routing id of the original change order</param>
        /// <param name="addMembers">New members or new member changes</param>
        /// <param name="delMembers">Members to be removed</param>
        /// <returns>Updated change order</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateChangeOrder")]
        public ChangeOrder UpdateChangeOrder(long changeOrderId,
            string changeOrderNumber,
            string title, string description,
            DateTime approveDeadline, long[] addItemMasterIds, long[] delItemMasterIds,
            long[] addAttmtMasterIds, long[] delAttmtMasterIds, long[] addFileMasterIds,
            long[] delFileMasterIds, PropertyInstance[] addProperties,
            long[] delPropDefIds,
            ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails, AssociationPropertyItem[] addAssocProperties,
            long[] delAssocPropIds,
            long routingId, RoutingRoleMap[] addMembers, RoutingRoleMap[] delMembers)
        {
            Connectivity.Core.Objects.PropertyInstance[] nativeProperties = null;
            if (addProperties != null)
                nativeProperties = PropertyInstance.FromArray(addProperties);

            Connectivity.Core.Objects.AssociationPropertyItem[] nativeAssocProperties = null;
            if (addAssocProperties != null)
                nativeAssocProperties = AssociationPropertyItem.FromArray(addAssocProperties);

            Connectivity.Process.Objects.ForumMessage[] nativeComments = null;
            ArrayList[] nativeAttachmentList = null;
            if (addComments != null)
                ForumMessageGroup.FromArray(addComments, ref nativeComments,
                    ref nativeAttachmentList);

            ArrayList nativeAddMembers = null;
            ArrayList nativeAddRoleIds = null;
            // Member maps are split into parallel lists of user ids and role ids, which the
            // process layer expects as separate arguments.
            RoutingRoleMap.FromArray(addMembers, ref nativeAddMembers,
                ref nativeAddRoleIds);

            ArrayList nativeDelMembers = null;
            ArrayList nativeDelRoleIds = null;
            // Members to remove are split into parallel user and role id lists in the same way as
            // the additions.
            RoutingRoleMap.FromArray(delMembers, ref nativeDelMembers,
                ref nativeDelRoleIds);

            Connectivity.Process.Objects.ForumMessageEmail[] nativeNotifyEmails = null;
            if (notifyEmails != null)
                nativeNotifyEmails = ForumMessageEmail.FromArray(notifyEmails);

            return
                new ChangeOrder(changeOrderService.UpdateChangeOrder(changeOrderId, changeOrderNumber, title,
                    description, approveDeadline,
                    addItemMasterIds,
                    delItemMasterIds, addAttmtMasterIds, delAttmtMasterIds, addFileMasterIds,
                    delFileMasterIds, nativeProperties, delPropDefIds, nativeComments,
                    nativeAttachmentList,
                    nativeNotifyEmails, nativeAssocProperties, delAssocPropIds,
                    routingId, nativeAddMembers,
                    nativeAddRoleIds,
                    nativeDelMembers, nativeDelRoleIds));
        }


        /// <summary>
        /// Updates change order property values
        /// </summary>
        /// <param name="changeOrderIds">Change order IDs</param>
        /// <param name="propDefIds">Property definition IDs</param>
        /// <param name="values">Property values</param>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateChangeOrderProperties")]
        public void UpdateChangeOrderProperties(long[] changeOrderIds,
            long[] propDefIds, object[] values)
        {
            changeOrderService.UpdateChangeOrderProperties(changeOrderIds, propDefIds, values);
        }

        /// <summary>
        /// Cancel an existing change order
        /// </summary>
        /// <param name="changeOrderId"></param>
        /// <returns></returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UndoEditChangeOrder")]
        public ChangeOrder UndoEditChangeOrder(long changeOrderId)
        {
            return new ChangeOrder(changeOrderService.UndoEditChangeOrder(changeOrderId));
        }


        /// <summary>
        /// Update an existing change order after specified activity is started
        /// </summary>

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/StartChangeOrderActivity")]
        public ChangeOrder StartChangeOrderActivity(long changeOrderId,
            long activityId, long stateId, DateTime stateEntered)
        {
            return new ChangeOrder(changeOrderService.BeginChangeOrderActivity(changeOrderId,
                activityId, stateId, stateEntered));
        }

        /// <summary>
        /// Update an existing change order after specified activity is completed or canceled
        /// </summary>

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/CommitChangeOrderActivity")]
        public ChangeOrder CommitChangeOrderActivity(long changeOrderId,
            long activityId, long stateId, DateTime stateEntered,
            ForumMessageGroup[] addComments, ForumMessageEmail[] notifyEmails)
        {
            // Conversion of comments and emails sits inside the try, so a failure while converting
            // the request also triggers the cancel of the activity.
            try
            {
                Connectivity.Process.Objects.ForumMessage[] nativeComments = null;
                ArrayList[] nativeAttachmentList = null;

                if (addComments != null)
                    ForumMessageGroup.FromArray(addComments, ref nativeComments,
                        ref nativeAttachmentList);

                Connectivity.Process.Objects.ForumMessageEmail[] nativeNotifyEmails = null;
                if (notifyEmails != null)
                    nativeNotifyEmails = ForumMessageEmail.FromArray(notifyEmails);

                // DateTime.MinValue for both effectivity dates marks this as an ordinary activity
                // commit. Only the close variant passes caller-supplied effectivity dates.
                return new ChangeOrder(changeOrderService.CompleteChangeOrderActivity(
                    changeOrderId,
                    activityId,
                    stateId, stateEntered, nativeComments, nativeAttachmentList,
                    nativeNotifyEmails, DateTime.MinValue, DateTime.MinValue));
            }
            catch (Exception)
            {
                // If completing the activity throws, the activity is cancelled before the error
                // goes back to the caller. The cancel is best-effort: its own failure is swallowed
                // so it cannot hide the original exception.
                try
                {
                    changeOrderService.CancelChangeOrderActivity(changeOrderId, activityId);
                }
                catch (Exception)
                {
                    // ignore any exceptions - we are just trying to cancel the CO locks
                }
                // Rethrows the original exception with its stack intact, so the caller sees why
                // the commit failed rather than anything from the cancel attempt.
                throw;
            }
        }

        /// <summary>
        /// Update an existing change order after specified closing activity is completed or canceled
        /// </summary>

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/CommitChangeOrderCloseActivity")]
        public ChangeOrder CommitChangeOrderCloseActivity(long changeOrderId,
            long activityId, long stateId, DateTime stateEntered,
            ForumMessageGroup[] addComments, ForumMessageEmail[] notifyEmails,
            DateTime effStart, DateTime effEnd)
        {
            // Same commit-then-cancel-on-failure pattern as CommitChangeOrderActivity. The only
            // difference is that the caller's effectivity start and end are forwarded.
            try
            {
                Connectivity.Process.Objects.ForumMessage[] nativeComments = null;
                ArrayList[] nativeAttachmentList = null;

                if (addComments != null)
                    ForumMessageGroup.FromArray(addComments, ref nativeComments,
                        ref nativeAttachmentList);

                Connectivity.Process.Objects.ForumMessageEmail[] nativeNotifyEmails = null;
                if (notifyEmails != null)
                    nativeNotifyEmails = ForumMessageEmail.FromArray(notifyEmails);

                return new ChangeOrder(changeOrderService.CompleteChangeOrderActivity(
                    changeOrderId,
                    activityId,
                    stateId, stateEntered, nativeComments, nativeAttachmentList,
                    nativeNotifyEmails, effStart, effEnd));
            }
            catch (Exception)
            {
                // Best-effort cancel after a failed close commit. Any exception from the cancel is
                // dropped and the original one is rethrown below.
                try
                {
                    changeOrderService.CancelChangeOrderActivity(changeOrderId, activityId);
                }
                catch (Exception)
                {
                    // ignore any exceptions - we are just trying to cancel the CO locks
                }
                throw;
            }
        }



        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/CancelChangeOrderActivity")]
        public ChangeOrder CancelChangeOrderActivity(long changeOrderId, long activityId)
        {
            return new ChangeOrder(changeOrderService.CancelChangeOrderActivity(changeOrderId,
                activityId));
        }

        /// <summary>
        /// Updates the Change Order editable value for specified item.
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <param name="itemMasterId">Selected item master id</param>
        /// <param name="allowEdit">Editable(true/false)</param>
        /// <returns>ChangeOrderGroup</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateChangeOrderItemEditable")]
        [Obsolete("deprecated")]
        public ChangeOrderGroup UpdateChangeOrderItemEditable(long changeOrderId,
            long itemMasterId, bool allowEdit)
        {
            long[] itemMasterIds = null;
            long[] itemIds = null;
            long[] attachmentIds = null;
            bool[] editable = null;
            // -1 is the starting value for the selected item, replaced by the process call.
            long selectedItemId = -1;
            Connectivity.Process.Objects.Routing routing = null;
            ChangeOrderWorkflow coWf = null;
            // The item's editable flag is changed and the refreshed group state comes back through
            // ref arguments in the same call.
            Connectivity.Process.Objects.ChangeOrder coNativeObj =
           changeOrderService.SetChangeOrderItemEditable(changeOrderId, itemMasterId, allowEdit,
                ref itemMasterIds,
                ref itemIds, ref attachmentIds, ref editable, ref selectedItemId,
                ref routing, ref coWf);

            return new ChangeOrderGroup(coNativeObj, itemMasterIds, itemIds, attachmentIds,
                editable, selectedItemId, routing, coWf);
        }

        /// <summary>
        /// Returns a list of change order participants.
        /// </summary>
        /// <returns>Change order participants</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAllChangeOrderParticipants")]
        public ChangeOrderParticipant[] GetAllChangeOrderParticipants()
        {
            return ChangeOrderParticipant.ToArray(changeOrderService.GetAllChangeOrderParticipants());
        }

        /// <summary>
        /// Returns a list of available routings
        /// </summary>
        /// <param name="workflowId">WorkflowId</param>
        /// <returns>List of routings</returns>
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetRoutingsByWorkflowId")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public Routing[] GetRoutingsByWorkflowId(long workflowId)
        {
            return Routing.ToArray(changeOrderService.GetRoutings(workflowId));
        }

        /// <summary>
        /// Returns a list of routing role definitions
        /// </summary>
        /// <returns>List of routing role definitions</returns> 
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetRoutingRoleDefinitionsByWorkflowId")]
        public RoutingRoleDef[] GetRoutingRoleDefinitionsByWorkflowId(long workflowId)
        {
            ArrayList roleDefIds = null;
            ArrayList userIds = null;
            ArrayList roleIds = null;

            changeOrderService.GetRoutingRoleDefs(workflowId, ref roleDefIds, ref userIds,
                ref roleIds);

            return RoutingRoleDef.ToArray(roleDefIds, userIds, roleIds);
        }

        /// <summary>
        /// Retrieves a list of routing members for the specified routing.
        /// </summary>
        /// <param name="routingId">Selected routing id</param>
        /// <returns>Routing members</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetRoutingMembersByRoutingId")]
        public RoutingMembers GetRoutingMembersByRoutingId(
            long routingId)
        {
            ArrayList userIds = null;
            ArrayList[] roleIdsArray = null;
            ArrayList atStartOfActivityMembers = null;
            ArrayList eligibleLifecycleDefIds = null;
            ArrayList eligibleLifecycleStateIds = null;

            changeOrderService.GetRoutingMembersByRoutingId(routingId,
                ref userIds, ref roleIdsArray,
                ref atStartOfActivityMembers, ref eligibleLifecycleDefIds,
                ref eligibleLifecycleStateIds);

            return new RoutingMembers(userIds, roleIdsArray, atStartOfActivityMembers,
                eligibleLifecycleDefIds, eligibleLifecycleStateIds);
        }

        /// <summary>
        /// Retrieves a list of routing members for the specified change order
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <returns>Routing members</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetRoutingMembersByChangeOrderId")]
        public RoutingMembers GetRoutingMembersByChangeOrderId(
            long changeOrderId)
        {
            ArrayList userIds = null;
            ArrayList[] roleIdsArray = null;
            ArrayList atStartOfActivityMembers = null;
            ArrayList eligibleLifecycleDefIds = null;
            ArrayList eligibleLifecycleStateIds = null;

            changeOrderService.GetRoutingMembersByChangeOrderId(changeOrderId,
                ref userIds, ref roleIdsArray,
                ref atStartOfActivityMembers, ref eligibleLifecycleDefIds,
                ref eligibleLifecycleStateIds);

            return new RoutingMembers(userIds, roleIdsArray, atStartOfActivityMembers,
                eligibleLifecycleDefIds, eligibleLifecycleStateIds);
        }

        /// <summary>
        /// Adds a new routing
        /// </summary>
        /// <param name="workflowId">WorkflowId</param>
        /// <param name="routingName">Name of the routing</param>
        /// <param name="reqAllApproval">All members approval</param>
        /// <param name="members">Routing members</param>
        /// <returns>New routing</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/AddRouting")]
        public Routing AddRouting(long workflowId, string routingName, bool reqAllApproval,
            RoutingRoleMap[] members)
        {
            ArrayList userIdsArray = null;
            ArrayList roleIdsArray = null;
            // Members are flattened into parallel user id and role id lists before the routing is
            // created.
            RoutingRoleMap.FromArray(members, ref userIdsArray, ref roleIdsArray);
            Connectivity.Process.Objects.Routing routing =
                changeOrderService.AddRouting(workflowId, routingName, reqAllApproval,
                    userIdsArray, roleIdsArray);

            Routing ret = null;
            // A null routing from the process layer comes back as null instead of a wrapper around
            // null.
            if (null != routing)
                ret = new Routing(routing);
            return ret;
        }

        /// <summary>
        /// Deletes a Routing
        /// </summary>
        /// <param name="routingId">Routing Id</param>
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeleteRouting")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public void DeleteRouting(long routingId)
        {
            changeOrderService.DeleteRouting(routingId);
        }

        /// <summary>
        /// Set the specified routing as a default routing.
        /// </summary>
        /// <param name="routingId">Routing id</param>
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/SetDefaultRouting")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public void SetDefaultRouting(long routingId)
        {
            changeOrderService.SetDefaultRouting(routingId);
        }

        /// <summary>
        /// Updates an existing routing
        /// </summary>
        /// <param name="routingId">Routing Id</param>
        /// <param name="reqAllApproval">All members approval</param>
        /// <param name="active">Active</param>
        /// <returns>Updated Routing</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateRouting")]
        public Routing UpdateRouting(long routingId, bool reqAllApproval, bool active)
        {
            Connectivity.Process.Objects.Routing routing =
                changeOrderService.UpdateRouting(routingId, reqAllApproval, active);

            Routing objRouting = null;
            // A null updated routing is returned as null.
            if (null != routing)
                objRouting = new Routing(routing);
            return objRouting;
        }

        /// <summary>
        /// Updates Routing Members
        /// </summary>
        /// <param name="routingId">Routing Id</param>
        /// <param name="addMembers">New members or new member changes</param>
        /// <param name="delMembers">Members to remove</param>
        /// <returns>Updated Routing Members</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateRoutingMembers")]
        public RoutingMembers UpdateRoutingMembers(long routingId, RoutingRoleMap[] addMembers,
            RoutingRoleMap[] delMembers)
        {
            ArrayList addUserIdsArray = null;
            ArrayList addRoleIdsArray = null;
            // Additions and removals are each flattened into parallel user and role id lists.
            RoutingRoleMap.FromArray(addMembers, ref addUserIdsArray, ref addRoleIdsArray);

            ArrayList delUserIdsArray = null;
            ArrayList delRoleIdsArray = null;
            RoutingRoleMap.FromArray(delMembers, ref delUserIdsArray, ref delRoleIdsArray);

            ArrayList atStartOfActivityMembers = null;
            ArrayList[] roleIdsArray = null;
            ArrayList lifecycleDefIds = null;
            ArrayList lifecycleStateIds = null;
            ArrayList userIds = null;

            // Applies additions and removals in one call and gets the resulting membership back
            // through ref arguments.
            changeOrderService.AlterRoutingMembers(routingId,
                addUserIdsArray, addRoleIdsArray, delUserIdsArray, delRoleIdsArray,
                ref atStartOfActivityMembers, ref roleIdsArray,
                ref lifecycleDefIds, ref lifecycleStateIds, ref userIds);

            return new RoutingMembers(atStartOfActivityMembers, roleIdsArray,
                lifecycleDefIds, lifecycleStateIds, userIds);
        }

        /// <summary>
        /// Updates Routing Members and creates a copy if needed
        /// </summary>
        /// <param name="changeOrderId">Id of the change order</param>
        /// <param name="routingId">Routing Id</param>
        /// <param name="addMembers">New members or new member changes</param>
        /// <param name="delMembers">Members to remove</param>
        /// <returns>Updated Routing Members</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateChangeOrderRoutingMembers")]
        public RoutingMembers UpdateChangeOrderRoutingMembers(long changeOrderId,
            long routingId,
            RoutingRoleMap[] addMembers, RoutingRoleMap[] delMembers)
        {
            ArrayList addUserIdsArray = null;
            ArrayList addRoleIdsArray = null;
            RoutingRoleMap.FromArray(addMembers, ref addUserIdsArray, ref addRoleIdsArray);

            ArrayList delUserIdsArray = null;
            ArrayList delRoleIdsArray = null;
            RoutingRoleMap.FromArray(delMembers, ref delUserIdsArray, ref delRoleIdsArray);

            ArrayList atStartOfActivityMembers = null;
            ArrayList[] roleIdsArray = null;
            ArrayList lifecycleDefIds = null;
            ArrayList lifecycleStateIds = null;
            ArrayList userIds = null;

            // Like UpdateRoutingMembers, but scoped to a change order. The process layer may work
            // on a copy of the routing instead of the shared one.
            changeOrderService.UpdateChangeOrderRouting(changeOrderId, routingId,
                addUserIdsArray, addRoleIdsArray, delUserIdsArray, delRoleIdsArray,
                ref atStartOfActivityMembers, ref roleIdsArray,
                ref lifecycleDefIds, ref lifecycleStateIds, ref userIds);

            return new RoutingMembers(atStartOfActivityMembers, roleIdsArray,
                lifecycleDefIds, lifecycleStateIds, userIds);
        }

        /// <summary>
        /// Adds a new numbering scheme
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        /// <param name="startNumber">Start counter</param>
        /// <param name="isDefault">Default</param>
        /// <param name="numberFieldLength">Number of digits for an auto-generated portion of the change order number</param>
        /// <param name="workgroupLabelFieldIncluded">Toggle for including the workgroup name as part of the manual-entered change order number</param>
        /// <returns>Change order numbering scheme property data object</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/AddNumberingScheme")]
        public ChangeOrderNumberingScheme AddNumberingScheme(string name, string description, bool isDefault, int startNumber, int numberFieldLength, bool workgroupLabelFieldIncluded)
        {

            // After creating the scheme, its counter settings are read back from the store instead
            // of echoing the arguments. The returned object then reflects what was actually saved.
            Connectivity.Process.Objects.NumberingScheme numberingScheme = changeOrderService.AddNumberingScheme(name, description, isDefault, startNumber, numberFieldLength, workgroupLabelFieldIncluded);

            if (numberingScheme != null)
            {
                int nativeStartNumber = 0;
                int numberFieldLength1 = 0;
                bool workgroupLabelFieldIncluded1 = false;
                changeOrderService.GetChangeOrderNumberSchemeProperties(numberingScheme.Id, out nativeStartNumber,
                    out numberFieldLength1, out workgroupLabelFieldIncluded1);
                return new ChangeOrderNumberingScheme(numberingScheme.Id, numberingScheme.Name,
                    numberingScheme.Description, numberingScheme.IsDefault, numberingScheme.IsInUse, nativeStartNumber,
                    numberFieldLength1, workgroupLabelFieldIncluded1);
            }

            // A null from the process layer is passed through as null rather than turned into an
            // error.
            return null;
        }
        /// <summary>
        /// Update a numbering scheme
        /// </summary>
        /// <param name="scheme">Change order numbering scheme  property data object to be updated</param>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateNumberingScheme")]
        public void UpdateNumberingScheme(ChangeOrderNumberingScheme scheme)
        {
            Connectivity.Process.Objects.NumberingScheme numberingScheme = null;
            if (scheme != null)
            {
                // The trailing null is cast to string to pick a specific constructor overload.
                numberingScheme = new Connectivity.Process.Objects.NumberingScheme(scheme.m_id,
                    scheme.m_name, scheme.m_description, scheme.m_isDefault, scheme.m_isInUse, (string)null);
            }

            changeOrderService.UpdateNumberingScheme(numberingScheme);

            // Counter settings are written in a second call after the scheme itself is updated.
            // The two steps are separate calls, not one operation.
            changeOrderService.SetChangeOrderNumberSchemeProperties(scheme.m_id, scheme.m_startNumber,
                scheme.m_numberFieldLength, scheme.m_workgroupLabelFieldIncluded);
        }

        /// <summary>
        /// Deletes a numbering scheme
        /// </summary>
        /// <param name="numberingSchemeId">Numbering scheme id</param>
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeleteNumberingScheme")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public void DeleteNumberingScheme(long numberingSchemeId)
        {
            changeOrderService.DeleteNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Activates numbering scheme
        /// </summary>
        /// <param name="numberingSchemeIdArray">List of numbering schemes to be activated</param>
        /// <returns>List of activated numbering schemes</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/ActivateNumberingSchemes")]
        public ChangeOrderNumberingScheme[] ActivateNumberingSchemes(long[] numberingSchemeIdArray)
        {
            Connectivity.Process.Objects.NumberingScheme[] numberingSchemeArray =
                changeOrderService.ActivateNumberingScheme(numberingSchemeIdArray);

            ChangeOrderNumberingScheme[] activatedNumberingSchemes = null;
            // A null or empty result from the process layer gives back null, not an empty array.
            if (numberingSchemeArray != null && numberingSchemeArray.Length > 0)
            {
                activatedNumberingSchemes = new ChangeOrderNumberingScheme[numberingSchemeArray.Length];
                for (int i = 0; i < numberingSchemeArray.Length; i++)
                {
                    Connectivity.Process.Objects.NumberingScheme numberingScheme = numberingSchemeArray[i];

                    int startNumber = 0;
                    int numberFieldLength = 0;
                    bool workgroupLabelFieldIncluded = false;
                    // Each scheme needs its own lookup of counter settings, so N schemes cost N
                    // extra calls.
                    changeOrderService.GetChangeOrderNumberSchemeProperties(numberingScheme.Id,
                        out startNumber, out numberFieldLength,
                        out workgroupLabelFieldIncluded);

                    activatedNumberingSchemes[i] = new ChangeOrderNumberingScheme(numberingScheme.Id, numberingScheme.Name,
                        numberingScheme.Description, numberingScheme.IsDefault,
                        numberingScheme.IsInUse, startNumber, numberFieldLength, workgroupLabelFieldIncluded);
                }
            }

            return activatedNumberingSchemes;
        }

        /// <summary>
        /// Deactivates numbering scheme
        /// </summary>
        /// <param name="numberingSchemeIdArray">List of numbering schemes to be deactivated</param>
        /// <returns>List of deactivated numbering schemes</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeactivateNumberingSchemes")]
        public ChangeOrderNumberingScheme[] DeactivateNumberingSchemes(
            long[] numberingSchemeIdArray)
        {
            Connectivity.Process.Objects.NumberingScheme[] numberingSchemeArray =
                changeOrderService.DeactivateNumberingScheme(numberingSchemeIdArray);

            ChangeOrderNumberingScheme[] deactivatedNumberingSchemes = null;
            // A null or empty result gives back null, matching ActivateNumberingSchemes.
            if (numberingSchemeArray != null && numberingSchemeArray.Length > 0)
            {
                deactivatedNumberingSchemes = new ChangeOrderNumberingScheme[numberingSchemeArray.Length];
                for (int i = 0; i < numberingSchemeArray.Length; i++)
                {
                    Connectivity.Process.Objects.NumberingScheme numberingScheme = numberingSchemeArray[i];

                    int startNumber = 0;
                    int numberFieldLength = 0;
                    bool workgroupLabelFieldIncluded = false;
                    // Counter settings are fetched per scheme, one call each.
                    changeOrderService.GetChangeOrderNumberSchemeProperties(numberingScheme.Id,
                        out startNumber, out numberFieldLength,
                        out workgroupLabelFieldIncluded);

                    deactivatedNumberingSchemes[i] = new ChangeOrderNumberingScheme(numberingScheme.Id, numberingScheme.Name,
                        numberingScheme.Description, numberingScheme.IsDefault,
                        numberingScheme.IsInUse, startNumber, numberFieldLength, workgroupLabelFieldIncluded);
                }
            }

            return deactivatedNumberingSchemes;
        }

        /// <summary>
        /// Set the specified scheme as the default
        /// </summary>
        /// <param name="numberingSchemeId">Numbering scheme id</param>
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/SetDefaultNumberingScheme")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public void SetDefaultNumberingScheme(long numberingSchemeId)
        {
            changeOrderService.SetDefaultNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Retrieves a list of numbering scheme data objects for the specified numbering scheme type
        /// </summary>
        /// <param name="category">Numbering scheme type(1-9)</param>
        /// <returns>Array of numbering scheme property data objects</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetNumberingSchemesByType")]
        public ChangeOrderNumberingScheme[] GetNumberingSchemesByType(NumSchmType category)
        {
            Connectivity.Process.Objects.NumberingScheme[] numberingSchemeArray =
                changeOrderService.GetNumberingSchemes(category);

            ChangeOrderNumberingScheme[] nativeNumScheArray = null;
            // No schemes of the requested type gives back null, not an empty array.
            if (numberingSchemeArray != null && numberingSchemeArray.Length > 0)
            {
                nativeNumScheArray = new ChangeOrderNumberingScheme[numberingSchemeArray.Length];
                for (int i = 0; i < numberingSchemeArray.Length; i++)
                {
                    Connectivity.Process.Objects.NumberingScheme numberingScheme = numberingSchemeArray[i];

                    int startNumber = 0;
                    int numberFieldLength = 0;
                    bool workgroupLabelFieldIncluded = false;
                    // Start number, field length and workgroup flag come from a separate
                    // per-scheme query.
                    changeOrderService.GetChangeOrderNumberSchemeProperties(numberingScheme.Id,
                        out startNumber, out numberFieldLength,
                        out workgroupLabelFieldIncluded);

                    nativeNumScheArray[i] = new ChangeOrderNumberingScheme(numberingScheme.Id, numberingScheme.Name,
                        numberingScheme.Description, numberingScheme.IsDefault,
                        numberingScheme.IsInUse, startNumber, numberFieldLength, workgroupLabelFieldIncluded);
                }
            }

            return nativeNumScheArray;
        }

        /// <summary>
        /// Retrieves a new change order number based on the selected numbering scheme id
        /// </summary>
        /// <param name="schemeId">Selected numbering scheme id</param>
        /// <returns>Change order number</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderNumberBySchemeId")]
        public string GetChangeOrderNumberBySchemeId(long schemeId)
        {
            return changeOrderService.GetChangeOrderNumber(schemeId);
        }

        /// <summary>
        /// Retrieves from the database all change order property definitions
        /// </summary>
        /// <returns>Array of change order property definitions</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAllChangeOrderPropertyDefinitionsExtended")]
        public PropertyDefinition[] GetAllChangeOrderPropertyDefinitionsExtended()
        {
            return PropertyDefinition.ToArray(propertyService.GetAllPropertyDefinitions());
        }

        /// <summary>
        /// Retrieves a list of change order item property extended definitions
        /// </summary>
        /// <returns>Array of change order item property extended definitions</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAllChangeOrderAssociationPropertyDefinitions")]
        public AssociationPropertyDefinition[] GetAllChangeOrderAssociationPropertyDefinitions()
        {
            return AssociationPropertyDefinition.ToArray(propertyService.GetItemPropertyDefinitions());
        }

        /// <summary>
        /// Retrieves a list of change order item property definitions
        /// </summary>
        /// <returns>Array of change order item property definitions</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAllChangeOrderPropertyDefinitions")]
        public PropertyDefinition[] GetAllChangeOrderPropertyDefinitions()
        {
            return PropertyDefinition.ToArray(propertyService.GetAllUserDefinedPropertyDefinitions());
        }


        /// <summary>
        /// Adds a new change order property definition
        /// </summary>
        /// <param name="propertyIdentifier">Name</param>
        /// <param name="dataType">Data type</param>
        /// <param name="defaultValue">Default value</param>
        /// <param name="valueList">Predefined list value</param>
        /// <param name="allowDuplicateNames">Allow duplicate names</param>
        /// <returns>PropertyDefinitionInfo data object</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/AddChangeOrderPropertyDefinition")]
        public PropertyDefinition AddChangeOrderPropertyDefinition(
            string propertyIdentifier, DataType dataType, object defaultValue, object[] valueList,
            bool allowDuplicateNames)
        {
            // The stored name gets a fresh GUID suffix, so two definitions with the same display
            // identifier never collide on name. The caller's propertyIdentifier is kept unchanged
            // as the display name. defaultValue, valueList and allowDuplicateNames are accepted by
            // the operation but not forwarded here.
            string name = propertyIdentifier + "-{" + System.Guid.NewGuid().ToString() +
                          "}";
            PropertyDefinitionInfo result = new PropertyDefinitionInfo(corePropertyService.AddPropertyDefinition(
                name, propertyIdentifier, dataType, true, true, null,
                new string[] {EntityClass.ChangeOrder}, null, null, null));
            return result.m_propDef;
        }


        /// <summary>
        /// Adds an association property definition
        /// </summary>
        /// <param name="propertyIdentifier"></param>
        /// <param name="dataType"></param>
        /// <param name="defaultValue"></param>
        /// <param name="valueList"></param>
        /// <param name="allowDuplicateNames"></param>
        /// <returns></returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/AddChangeOrderAssociationPropertyDefinitions")]
        public AssociationPropertyDefinition AddChangeOrderAssociationPropertyDefinitions(
            string propertyIdentifier, DataType dataType, object defaultValue, object[] valueList,
            bool allowDuplicateNames)
        {
            // The association definition's name is a bare new GUID, unique on every call. Only
            // propertyIdentifier carries the caller's text.
            string name = System.Guid.NewGuid().ToString();
            Connectivity.Core.Objects.AssociationPropertyDefinitionInfo resultInfo = corePropertyService.AddAssociationPropertyDefinition(name,
                propertyIdentifier, dataType, true, null, null,
                "COI");

            AssociationPropertyDefinitionInfo result =
               new AssociationPropertyDefinitionInfo(resultInfo);
            return result.m_propDef;
        }

        /// <summary>
        /// Deletes Change Order Association property definitions
        /// </summary>
        /// <param name="propertyDefIds">Array of property definition IDs</param>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeleteChangeOrderAssociationPropertyDefinitions")]
        public void DeleteChangeOrderAssociationPropertyDefinitions(long[] propertyDefIds)
        {
            propertyService.DeleteItemUserDefinedPropertyDefinitions(propertyDefIds);
        }

        /// <summary>
        /// Deletes change order property definitions
        /// </summary>
        /// <param name="propertyDefIDs">Array of property definition IDs</param>
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/DeleteChangeOrderPropertyDefinitions")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        public void DeleteChangeOrderPropertyDefinitions(long[] propertyDefIDs)
        {
            propertyService.DeleteUserDefinedPropertyDefinitions(propertyDefIDs);
        }

        /// <summary>
        /// Updates a change order property definition.
        /// Except for the Default Value, Order, Visible and Readonly properties of the property definition, editing any of the other properties 
        /// that make up a Property Definition causes the original definition to be deactivated (IsActive property = false) and the new modified
        /// property definition to be added as active.
        /// </summary>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateChangeOrderPropertyDefinition")]
        public void UpdateChangeOrderPropertyDefinition(PropertyDefinition pd)
        {
            Connectivity.Core.Objects.PropertyDefinition nativeDef = null;
            // Native conversion runs before the update. Per the summary, changing anything other
            // than default value, order, visibility or read-only adds a new active definition and
            // deactivates the old one.
            nativeDef = PropertyDefinition.ToSrvObj(pd);
            propertyService.UpdateUserDefinedPropertyDefinition(nativeDef);
        }


        #region Properties

        /// <summary>
        /// Retrieves the properties of the specified change orders
        /// </summary>
        /// <param name="changeOrderIds">List of change order IDs</param>
        /// <param name="propertyListIds">List of property IDs</param>
        /// <returns>Properties</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderProperties")]
        public PropertyInstance[] GetChangeOrderProperties(
            long[] changeOrderIds, long[] propertyListIds)
        {
            //Validate changeorderIds - no changeorderIds or null or changeorderIds without matching COs
            if (changeOrderIds == null || changeOrderIds.Length == 0)
            {
                throw new EncodableException(ProcessServiceErrCodes.BadChangeOrderId);
            }

            ArrayList CONames = changeOrderService.GetChangeOrdersByIds(changeOrderIds);
            // Every requested id must resolve to a change order. A count mismatch means at least
            // one id is unknown, and the whole request is rejected rather than returning partial
            // properties. Duplicate ids in the request can also cause a mismatch.
            if (CONames == null || CONames.Count != changeOrderIds.Length)
            {
                throw new EncodableException(ProcessServiceErrCodes.BadChangeOrderId);
            }

            return PropertyInstance.ToArray(
                propertyService.GetPropertiesByChangeOrderIds(
                    changeOrderIds, propertyListIds));
        }
       

        /// <summary>
        /// Returns change order associations
        /// </summary>
        /// <param name="changeOrderIds"></param>
        /// <param name="propertyListIds"></param>
        /// <param name="itemListIds"></param>
        /// <returns></returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderAssociationProperties")]
        public AssociationPropertyItem[] GetChangeOrderAssociationProperties(
            long[] changeOrderIds, long[] propertyListIds, long[] itemListIds)
        {
            return AssociationPropertyItem.ToArray(
                propertyService.GetItemPropertiesByChangeOrderIdsAndItemIds(
                    changeOrderIds, propertyListIds, itemListIds));
        }


        #endregion

        #region Search

        /// <summary>
        /// Retrieves from the database all change orders matching the search condition
        /// </summary>
        /// <param name="searchConditions">Search conditions</param>
        /// <param name="sortConditions">Sorting info on the search results</param>
        /// <param name="searchstatus">Search status</param>
        /// <param name="bookmark">Search results</param>
        /// <returns>Change orders matching the search conditions</returns> 
        /// <Note>initial search bookmark is an empty string "", subsequent search bookmark is last bookmark that
        /// was return from "SearchStatus"</Note>)
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/FindChangeOrdersBySearchConditions")]
        public ChangeOrder[] FindChangeOrdersBySearchConditions(
            SearchCondition[] searchConditions, SortCondition[] sortConditions,
            ref string bookmark, out SearchStatus searchstatus)
        {
            Connectivity.Core.Objects.SearchStatus searchStatus;
            // The bookmark is passed by ref and updated in place. The caller starts with an empty
            // string and passes back the value returned here to fetch the next page.
            ChangeOrder[] ret = ChangeOrder.ToArray(
                changeOrderService.FindChangeOrdersBySearchConditions(
                    SearchCondition.FromArray(searchConditions), SortCondition.FromArray(sortConditions),
                    ref bookmark, out searchStatus));

            // Wraps the native search status so paging state reaches the client in the service's
            // own contract type.
            searchstatus = new SearchStatus(searchStatus);

            return ret;
        }

        #endregion

        #region life cycle




        /// <summary>
        /// Returns an array of the history of the activities that were completed for the specified change order.
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param></param>
        /// <returns>ActivityHistory</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetActivityHistoryByChangeOrderId")]
        public ActivityHistory[] GetActivityHistoryByChangeOrderId(long changeOrderId)
        {
            return ActivityHistory.ToArray(
                changeOrderService.GetChangeOrderActivityHistory(changeOrderId));
        }

        /// <summary>
        /// Performs a rollback of itemmaster's life cycle state to previous state
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <param name="itemMasterIds">Selected item master id</param></param>
        /// <param name="alsoApplyToItemsInSameFile">True, if the rollback is applied to other items in the same file master</param>
        /// <returns>RollbackItemLifeCycleStatesInfo</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/RollbackItemLifeCycleStates")]
        public RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(
            long changeOrderId, long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            Connectivity.Process.Objects.RollbackItemLifeCycleStatesInfo nativeRollbackObj =
           changeOrderService.RollbackItemLifeCycleStates(itemMasterIds,
               alsoApplyToItemsInSameFile);
            return new RollbackItemLifeCycleStatesInfo(nativeRollbackObj);
        }

        /// <summary>
        /// Performs a commit rollback of item master's life cycle state
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <param name="itemMasterIds">Selected item master id</param></param>
        /// <param name="alsoApplyToItemsInSameFile">True, if the rollback is applied to other items in the same file master</param>
        /// <returns>None</returns> 
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/CommitRollbackItemLifeCycleStates")]
        public void CommitRollbackItemLifeCycleStates(
            long changeOrderId, long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            changeOrderService.CommitRollbackItemLifeCycleStates(
                itemMasterIds, alsoApplyToItemsInSameFile);
        }

        /// <summary>
        /// Undo a rollback of item master's life cycle state
        /// </summary>
        /// <param name="itemmasterIds">Selected item master id</param></param>
        /// <param name="alsoApplyToItemsInSameFile">True, if the rollback is applied to other items in the same file master</param>
        /// <returns>None</returns> 
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UndoRollbackItemLifeCycleStates")]
        public void UndoRollbackItemLifeCycleStates(
            long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            changeOrderService.UndoRollbackItemLifeCycleStates(
                itemMasterIds, alsoApplyToItemsInSameFile);
        }

        /// <summary>
        /// Returns an array of life cycle definitions.
        /// </summary>
        /// <param name="none"></param>
        /// <returns>LifeCycleDef</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAllLifeCycleDefinitions")]
        public LifeCycleDef[] GetAllLifeCycleDefinitions()
        {
            ArrayList defs = changeOrderService.GetLifeCycleDefs();
            return LifeCycleDef.ToArray(defs);
        }




        /// <summary>
        /// Returns an array of life cycle definitions.
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <param name="itemRevisionIds">Selected item revision id</param></param>
        /// <returns>ItemRevision</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/EditItemLifeCycleStates")]
        public ItemRevision[] EditItemLifeCycleStates(long changeOrderId, long[] itemRevisionIds)
        {
            ArrayList itemRevs = changeOrderService.EditItemLifeCycleStates(changeOrderId, itemRevisionIds);
            return ItemRevision.ToArray(itemRevs);
        }

        /// <summary>
        /// Returns an array of life cycle definitions.
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <param name="itemIds">Selected item revision id</param></param>
        /// <param name="lifeCycleState">LifeCycle State of item</param>
        /// <param name="primaryRestrictions">Restricted items</param>
        /// <param name="warnings">Options-unincluded generated items</param>
        /// <param name="optionalRestrictions">Restricted generated items</param>
        /// <param name="optionalItems">Options - included generated items</param>
        /// <returns>ItemRevision</returns>
        /// <Note>This will also move all options-selected generated items 
        /// to the same specified change order in the same fashion.</Note>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateItemLifeCycleStates")]
        public ItemRevision[] UpdateItemLifeCycleStates(long changeOrderId,
            long[] itemIds, long lifeCycleState, bool applyToChildren, bool skipRevBump,
            out ProductRestrictions primaryRestrictions,
            out ProductRestrictions warnings, 
            out ProductRestrictions optionalRestrictions,
            out ItemRevision[] optionalItems)
        {


            // One process call yields both the primary items and the generated optional items,
            // each with its own restrictions. All of them go out through the out parameters.
            Connectivity.Product.Objects.SetItemLifeCycleStateResults nativeRes =
                changeOrderService.SetItemLifeCycleStates(changeOrderId, itemIds, lifeCycleState, applyToChildren, skipRevBump);

            primaryRestrictions = new ProductRestrictions(nativeRes.PrimaryRestrictions);
            warnings = new ProductRestrictions(nativeRes.Warnings);
            optionalRestrictions = new ProductRestrictions(nativeRes.OptionalRestrictions);
            optionalItems = ItemRevision.ToArray(nativeRes.OptionalItems);
            
            // The primary items are the return value, and the optional items go out through
            // optionalItems.
            return ItemRevision.ToArray(nativeRes.PrimaryItems);
        }

        /// <summary>
        /// Returns an array of life cycle definitions.
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <param name="itemRevisions">List of item revisions with their new lifecycle states</param></param>
        /// <returns></returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/CommitItemLifeCycleStates")]
        public void CommitItemLifeCycleStates(long changeOrderId, ItemRevision[] itemRevisions)
        {
            // Item revisions carrying their new states are converted to native objects before the
            // commit.
            Connectivity.Product.Objects.ItemRevision[] itemRevArray = ItemRevision.FromArray(itemRevisions);
            changeOrderService.CommitItemLifeCycleStates(changeOrderId, itemRevArray);
        }

        /// <summary>
        /// Cancel the change order state transition.
        /// </summary>
        /// <param name="changeOrderId">Selected change order id</param>
        /// <param name="itemIds">Selected item id</param>
        /// <returns></returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UndoItemLifeCycleStates")]
        public void UndoItemLifeCycleStates(long changeOrderId, long[] itemIds)
        {
            changeOrderService.UndoItemLifeCycleStates(changeOrderId, itemIds);
        }

        /// <summary>
        /// get if dependency life cycle state will require to being reviewed 
        /// before the change order is approved and moved to Open for Markup
        /// </summary>
        /// <returns>Whether life cycle must be reviewed</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetRequireReviewLifeCycleStateBeforeChangeOrderReview")]
        public bool GetRequireReviewLifeCycleStateBeforeChangeOrderReview()
        {
            return changeOrderService.GetRequireReviewLifeCycleStateBeforeChangeOrderReview();
        }


        /// <summary>
        /// set if dependency life cycle state will require to being reviewed 
        /// before the change order is approved and moved to Open for Markup
        /// </summary>
        /// <param name="requireReview">Whether life cycle must be reviewed</param>
        /// <returns></returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/SetRequireReviewLifeCycleStateBeforeChangeOrderReview")]
        public void SetRequireReviewLifeCycleStateBeforeChangeOrderReview(bool requireReview)
        {
            changeOrderService.SetRequireReviewLifeCycleStateBeforeChangeOrderReview(requireReview);
        }

        #endregion

        #region Workflow

        /// <summary>
        /// Retrieves a list of active workflows.
        /// </summary>
        /// <returns></returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetAllActiveWorkflows")]
        public Workflow[] GetAllActiveWorkflows()
        {
            ArrayList wfs = changeOrderService.GetAllActiveWorkflows();
            return Workflow.ToArray(wfs);
        }

        /// <summary>
        /// Retrieves the current default change order workflow.
        /// </summary> 
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetDefaultWorkflow")]
        public Workflow GetDefaultWorkflow()
        {
            ChangeOrderWorkflow wf = changeOrderService.GetDefaultWorkflow();
            // The default workflow is always wrapped, even when the process layer returns null.
            return new Workflow(wf);
        }

        /// <summary>
        /// Sets the specified workflow as the default 
        /// </summary>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/SetDefaultWorkflow")]
        public void SetDefaultWorkflow(long workflowId)
        {
            changeOrderService.SetDefaultWorkflow(workflowId);
        }

        /// <summary>
        /// Retrieves a list of Activities for the specified workflow.
        /// </summary>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetWorkflowInfo")]
        public WorkflowInfo GetWorkflowInfo(long workflowId)
        {
            ArrayList activities = null;
            ArrayList fromActivities = null;
            // Activities and their from-activities come back as parallel lists through ref
            // arguments.
            changeOrderService.GetWorkflowInfo(workflowId, ref activities, ref fromActivities);
            return new WorkflowInfo(activities, fromActivities);
        }

        #endregion

        #region Markup Config


        /// <summary>
        /// This web api returns the folder id that was previously configured in SetChangeOrderMarkupFolderId
        /// or 0 if it has not been configured.
        /// </summary>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderMarkupFolderId")]
        public long GetChangeOrderMarkupFolderId()
        {
            // Returns 0 when no markup folder has been configured.
            return changeOrderService.GetChangeOrderMarkupFolderId();
        }

        /// <summary>
        /// This routine sets the folder to use for change order markups.
        /// </summary>
        /// <param name="folderId">identifier of the folder must be > 0</param>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/SetChangeOrderMarkupFolderId")]
        public void SetChangeOrderMarkupFolderId(long folderId)
        {
            changeOrderService.SetChangeOrderMarkupFolderId(folderId);
        }

        /// <summary>
        /// This retrieves the Change Order Markup Folder configuration bundle.  This should be called
        /// instead of individual web apis to get at the configuration as it will retrieve all of these
        /// values using a single server connection. 
        /// </summary>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderMarkupFolderConfiguration")]
        public ChangeOrderMarkupFolderConfig GetChangeOrderMarkupFolderConfiguration()
        {
            // Returns all markup folder settings in one call instead of one request per setting.
            return (ChangeOrderMarkupFolderConfig)changeOrderService.GetChangeOrderMarkupFolderConfiguration();
        }

        /// <summary>
        /// THis sets all of the Change Order Markup folder configuration items.  This should be called
        /// instead of making individual web service calls to setup these configurations since they all
        /// get sent within one server connection. 
        /// </summary>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/SetChangeOrderMarkupFolderConfiguration")]
        public void SetChangeOrderMarkupFolderConfiguration(ChangeOrderMarkupFolderConfig config)
        {
            // Sets all markup folder settings in one call.
            changeOrderService.SetChangeOrderMarkupFolderConfiguration(config);
        }
        #endregion

        #region AddComments

        /// <summary>
        /// This API can be used to add comments to a change order.
        /// </summary>
        /// <param name="changeOrderId">The change order id</param>
        /// <param name="addComments">The message</param>
        /// <param name="notifyEmails">Optional notification emails</param>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/AddComment")]
        public void AddComment(
            long changeOrderId,
            ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails)
        {
            Connectivity.Process.Objects.ForumMessage[] nativeComments = null;
            ArrayList[] nativeAttachmentList = null;

            if (addComments != null)
                ForumMessageGroup.FromArray(addComments, ref nativeComments, ref nativeAttachmentList);

            Connectivity.Process.Objects.ForumMessageEmail[] nativeNotifyEmails = null;
            if (notifyEmails != null)
                nativeNotifyEmails = ForumMessageEmail.FromArray(notifyEmails);

            // Comments and emails are optional, and null is forwarded when omitted.
            changeOrderService.AddComment(changeOrderId, nativeComments, nativeAttachmentList, nativeNotifyEmails);
        }

        /// <summary>
        /// This API can be used to add new markups to an existing change order
        /// </summary>
        /// <param name="changeOrderId">The change order id</param>
        /// <param name="addFileIds">id of a newly created child markup file master object</param>
        /// <param name="addComments">The message</param>
        /// <param name="notifyEmails">Optional notification emails</param>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/AddMarkup")]
        public void AddMarkup(
            long changeOrderId,
            long[] addFileIds,
            ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails)
        {
            Connectivity.Process.Objects.ForumMessage[] nativeComments = null;
            ArrayList[] nativeAttachmentList = null;

            if (addComments != null)
                ForumMessageGroup.FromArray(addComments, ref nativeComments, ref nativeAttachmentList);

            Connectivity.Process.Objects.ForumMessageEmail[] nativeNotifyEmails = null;
            if (notifyEmails != null)
                nativeNotifyEmails = ForumMessageEmail.FromArray(notifyEmails);

            // Markup file ids are added with the optional comments and notification emails in the
            // same process call.
            changeOrderService.AddMarkup(changeOrderId, addFileIds, nativeComments, nativeAttachmentList, nativeNotifyEmails);
        }

        #endregion

        /// <summary>
        /// Given a single change order, query active change order items for 
        /// items that are not-released and returns the nearest-latest revision of all child items
        /// starting from specified item masterIds.
        /// </summary>
        /// <param name="changeOrderId">Id of the change all items must belong to</param>
        /// <param name="itemMasterIds">Root-level items to start the search from</param>
        /// <param name="recursive">If scanning should be recursive</param>
        /// <returns>Master Ids of all child items.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetUnreleasedChildMasterIDsByItemMasterIDs")]
        public long[] GetUnreleasedChildMasterIDsByItemMasterIDs(long changeOrderId, long[] itemMasterIds, bool recursive)
        {
            return changeOrderService.GetUnreleasedChildMasterIDsByItemMasterIDs(changeOrderId, itemMasterIds, recursive);
        }

        /// <summary>
        /// Retrieves the change order worklist of the current user
        /// </summary>
        /// <returns>Matching Change orders with only the minimal info needed to support search</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrderLiteWorklistForCurrentUser")]
        public ChangeOrderLite[] GetChangeOrderLiteWorklistForCurrentUser() 
        {
            // The lite worklist carries only the fields needed for search, which keeps the
            // response smaller than the full worklist.
            return ChangeOrderLite.ToArray(changeOrderService.GetChangeOrderLiteWorklist());
        }

        /// <summary>
        /// Retrieves list of change orders by ids
        /// </summary>
        /// <returns>Change orders</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetChangeOrdersByIds")]
        public ChangeOrder[] GetChangeOrdersByIds(long[] changeOrderIds)
        {
            return ChangeOrder.ToArray(changeOrderService.GetChangeOrdersByIds(changeOrderIds));
        }

        /// <summary>
        /// Check if system setting and workflow setting are enabled for sending COI email to user.
        /// </summary>
        /// <returns>True if COI email is enabled.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/CheckMessageEmailEnabled")]
        public bool CheckMessageEmailEnabled()
        {
            return changeOrderService.CheckMessageEmailEnabled();
        }

        /// <summary>
        /// Get the Email Body for a change order Email message
        /// </summary> 
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetEmailBodyByChangeOrderId")]
        public String GetEmailBodyByChangeOrderId(long changeOrderId, string changeOrderNumber, string stateName, bool excludeRelatedObjects)
        {
            return changeOrderService.GetEmailBodyByChangeOrderId(changeOrderId, changeOrderNumber, stateName, excludeRelatedObjects);
        }

       [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/IsUserAllowedInRole")]
        public bool IsUserAllowedInRole(
            long routingId, RoutingRoleMap[] members)
        {
            List<long> userIds = new List<long>();
            List<List<long>> roleIds = new List<List<long>>();
            // Builds parallel lists: position i in roleIds holds the roles for userIds[i]. Each
            // role list is copied into a new List.
            foreach (var m in members)
            {
                userIds.Add(m.m_userId);
                roleIds.Add(new List<long>(m.m_roleIds));
            }

            return changeOrderService.IsUserAllowedInRole(routingId, userIds, roleIds);
        }

        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/UpdateChangeOrderStateTransitionJobTypes")]
        public void UpdateChangeOrderStateTransitionJobTypes(
            long stateId, long activityId, string[] jobTypes)
        {
            changeOrderService.UpdateChangeOrderStateTransitionJobTypes(stateId, activityId, jobTypes);
        }

        /// <summary>
        /// Fetch the jobtype array for each specified change order state transition ID
        /// </summary>
        /// <param name="stateIds">The change order state Id</param>
        /// <param name="activityIds">The change order activityIds</param>
        /// <returns>A list of list.  Each jobtype array within this list corresponds to the passed in (stateId, activityId) pair.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/")]
        [OperationContract(
            Action = "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/GetJobTypesByChangeOrderStateTransitionIds")]
        public StringArray[] GetJobTypesByChangeOrderStateTransitionIds(long[] stateIds, long[] activityIds)
        {
            // Each inner list matches the (stateId, activityId) pair at the same position in the
            // input arrays.
            List<List<string>> jobTypes = changeOrderService.GetJobTypesByChangeOrderStateTransitionIds(stateIds, activityIds);
            
            return StringArray.ToArray(jobTypes);
        }

        #endregion

    }
}
