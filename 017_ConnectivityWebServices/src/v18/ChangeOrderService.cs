/*
 * Publishes change-order operations as a WCF service contract that uses XmlSerializer formatting,
 * and forwards each call to one of two static process-layer services. Most operations follow one
 * path: wire objects from the v16, v17 and v18 object namespaces are converted into process or
 * core objects with FromArray, the process service does the work, and its result is wrapped back
 * into wire objects through a constructor or ToArray. Process calls that return several values
 * fill locals passed by ref, and those locals are then combined into one composite wire object.
 * Workflow activities are started, then committed or cancelled, and the commit operations cancel
 * the activity themselves when committing fails. Numbering schemes are read with a second call per
 * scheme, which supplies the numeric settings the scheme object does not carry.
 */
#pragma warning disable 1591

namespace Connectivity.Web.Services.v18 {
    using System.Diagnostics;
    using System.Collections;
    using System.Collections.Generic;
    using System.Web.Services;
    
    using System;
    using System.Xml.Serialization;
    using Connectivity.Server.Common.Extensions;
    using Connectivity.Web.Services.Objects.v18;
    using ChangeOrderMarkupFolderConfig = Connectivity.Web.Services.Objects.v16.ChangeOrderMarkupFolderConfig;
    using ChangeOrderNumberingScheme = Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme;
    using ForumMessageEmail = Connectivity.Web.Services.Objects.v16.ForumMessageEmail;
    using ItemRevision = Connectivity.Web.Services.Objects.v16.ItemRevision;
    using ProductRestrictions = Connectivity.Web.Services.Objects.v16.ProductRestrictions;
    using RoutingRoleMap = Connectivity.Web.Services.Objects.v16.RoutingRoleMap;
    using ActivityHistory = Connectivity.Web.Services.Objects.v16.ActivityHistory;
    using AssociationPropertyDefinition = Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition;
    using AssociationPropertyItem = Connectivity.Web.Services.Objects.v16.AssociationPropertyItem;
    using ChangeOrderEntitiesAssociation = Connectivity.Web.Services.Objects.v16.ChangeOrderEntitiesAssociation;
    using ChangeOrderFileIteration = Connectivity.Web.Services.Objects.v16.ChangeOrderFileIteration;
    using ChangeOrderGroup = Connectivity.Web.Services.Objects.v16.ChangeOrderGroup;
    using ChangeOrderItemRevision = Connectivity.Web.Services.Objects.v16.ChangeOrderItemRevision;
    using ChangeOrderParticipant = Connectivity.Web.Services.Objects.v16.ChangeOrderParticipant;
    using ForumMessageGroup = Connectivity.Web.Services.Objects.v16.ForumMessageGroup;
    using LifeCycleDef = Connectivity.Web.Services.Objects.v16.LifeCycleDef;
    using PropertyInstance = Connectivity.Web.Services.Objects.v16.PropertyInstance;
    using RollbackItemLifeCycleStatesInfo = Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo;
    using RoutingMembers = Connectivity.Web.Services.Objects.v16.RoutingMembers;
    using RoutingRoleDef = Connectivity.Web.Services.Objects.v16.RoutingRoleDef;
    using SearchStatus = Connectivity.Web.Services.Objects.v16.SearchStatus;
    using SearchCondition = Connectivity.Web.Services.Objects.v17.SearchCondition;
    using Connectivity.Process.Services;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    
    /// <summary>
    /// The contract namespace here and in ServiceBehavior is the same string as UriUID, so a change
    /// to one must be made to all three or clients bound to the old namespace stop matching.
    /// XmlSerializerFormat makes the public fields of the v16 and v18 wire types, such as m_id and
    /// m_userId, part of the message shape. With compatibility mode set to Allowed, the service
    /// runs whether or not ASP.NET compatibility is switched on for the host.
    /// </summary>
    [System.ServiceModel.ServiceContract(Namespace="http://AutodeskDM/Services/ChangeOrder/1/28/2013/", Name="ChangeOrderService")]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode=System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceBehavior(Namespace="http://AutodeskDM/Services/ChangeOrder/1/28/2013/")]
    [System.ServiceModel.XmlSerializerFormat()]
    public class ChangeOrderService {
        
        /// <summary>
        /// Static, so a single process-service instance is created when the type initializes and is
        /// shared by every request and every instance of this class.
        /// </summary>
        protected static Connectivity.Process.Services.ChangeOrderService changeOrderService = new Connectivity.Process.Services.ChangeOrderService();
        /// <summary>
        /// Second shared process service, used only by the association-property and
        /// property-definition operations. The rest go through changeOrderService.
        /// </summary>
        protected static Connectivity.Process.Services.ChangeOrderPropertyService propertyService = new ChangeOrderPropertyService();
        /// <summary>
        /// Service name and signature string. The signature string is also the last path segment of
        /// UriUID.
        /// </summary>
        protected const string m_ServiceName = "ChangeOrder";
        protected const string m_ServiceSignatureChange = "1/28/2013";
        /// <summary>
        /// Public copy of the contract namespace that other code can refer to. It must stay equal
        /// to the namespace strings in the class attributes.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/ChangeOrder/1/28/2013/";
        
        /// <summary>
        /// Returns the whole worklist for the calling user, each process change order wrapped in a
        /// v18 ChangeOrder by ChangeOrder.ToArray. GetChangeOrderLiteWorklistForCurrentUser returns
        /// the lighter form of the same list.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder[] GetChangeOrderWorklistForCurrentUser() {
            return ChangeOrder.ToArray(changeOrderService.GetChangeOrderWorklist());
        }
        
        /// <summary>
        /// Looks up by the human-readable number, not by id. The process result goes straight into
        /// the v18 ChangeOrder constructor, so what a missing number produces depends on that
        /// constructor and on the process service.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction=SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder GetChangeOrderByNumber(string changeOrderNumber) {
            return new Connectivity.Web.Services.Objects.v18.ChangeOrder(changeOrderService.GetChangeOrderByNumber(changeOrderNumber));
        }

        /// <summary>
        /// Builds the full group view of one change order. Besides its return value, the process
        /// call fills seven ref outputs, and all of them are passed on to the ChangeOrderGroup
        /// constructor.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderGroup GetChangeOrderGroupByChangeOrderId(long changeOrderId) {
            // Each output starts as null so the process call can replace it. The constructor
            // receives whatever the call leaves here.
            long[] entityClsIds = null, attmtMasterIds = null, fileMasterIds = null;
            bool[] fileAssociationIsLatest = null;
            // -1 is the starting value before the process call sets the comments folder id. If the
            // call leaves it alone, -1 reaches ChangeOrderGroup.
            long commentsFolderId = -1;
            Connectivity.Process.Objects.Routing routing = null;
            Connectivity.Process.Objects.ChangeOrderWorkflow workflow = null;

            // The ref argument order here (entity class ids, file master ids, attachment ids)
            // differs from the constructor's order (entity class ids, attachment ids, file master
            // ids). The names are matched by hand, so keep the two lists aligned when editing.
            return new ChangeOrderGroup(changeOrderService.GetChangeOrderGroupById(changeOrderId,
                ref entityClsIds, ref fileMasterIds, ref attmtMasterIds, ref fileAssociationIsLatest,
                ref commentsFolderId, ref routing, ref workflow), entityClsIds, attmtMasterIds, fileMasterIds, fileAssociationIsLatest,
                commentsFolderId, routing, workflow);
        }
        
        /// <summary>
        /// Returns the links from the given change orders to entities of a single entity class,
        /// chosen by entityClassId. The process associations are converted one to one by ToArray.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderEntitiesAssociation[] GetAssociationsByChangeOrderIDs(long[] changeOrderIds, string entityClassId) {
            Connectivity.Process.Objects.ChangeOrderEntitiesAssociation[] assocList
                = changeOrderService.GetAssociationsByChangeOrderIDs(changeOrderIds, entityClassId);
            return ChangeOrderEntitiesAssociation.ToArray(assocList);
        }

        /// <summary>
        /// Returns the change-order revision records that refer to an item master, together with
        /// the change-order numbers.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderItemRevision[] GetChangeOrderItemsByItemMasterId(long itemMasterId)
        {
            // Filled by the process call with the change-order numbers. ToArray pairs them with
            // the revision list, so the two lists are read side by side.
            ArrayList coNumArray = null;

            ArrayList changeOrderItemRevisionList = changeOrderService.GetChangeOrderItemRevisionsByItemMasterId(itemMasterId, ref coNumArray);

            return ChangeOrderItemRevision.ToArray(changeOrderItemRevisionList, coNumArray);
        }


        /// <summary>
        /// Returns the change orders that reference a file master. The process call also supplies a
        /// folder id list, which ToArray pairs with the change orders to build each
        /// ChangeOrderFileIteration.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderFileIteration[] GetChangeOrderFilesByFileMasterId(long fileMasterId) {
            long[] folderIds = null;
            Connectivity.Process.Objects.ChangeOrder[] changeOrderFileItersList
                = changeOrderService.GetChangeOrderFileItersByFileMasterId(fileMasterId, ref folderIds);
            return ChangeOrderFileIteration.ToArray(changeOrderFileItersList, folderIds);
        }
        
        /// <summary>
        /// Creates a change order in one call. Each optional wire array is converted only when
        /// present, and a null array is passed to the process service as null, not as an empty
        /// array.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder AddChangeOrder(
            long routingId, 
            string changeOrderNumber, 
            string title, 
            string description, 
            DateTime approveDeadline, 
            long[] itemMasterIds, 
            long[] attachmentIds, 
            long[] fileMasterIds, 
            Connectivity.Web.Services.Objects.v16.PropertyInstance[] properties, 
            Connectivity.Web.Services.Objects.v16.AssociationPropertyItem[] assocProperties, 
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] comments,
            ForumMessageEmail[] notifyEmails
            ) {

            // Property instances are converted to core objects. codes stays null when the client
            // sent none.
            Connectivity.Core.Objects.PropertyInstance[] codes = null;
            if (properties != null)
            {
                codes = PropertyInstance.FromArray(properties);
            }

            // Association properties are converted in the same way, and assocCodes stays null when
            // none were sent.
            Connectivity.Core.Objects.AssociationPropertyItem[] assocCodes = null;
            if (assocProperties != null)
            {
                assocCodes = AssociationPropertyItem.FromArray(assocProperties);
            }


            // ForumMessageGroup.FromArray fills two outputs by ref: the message array and a
            // parallel array of ArrayLists. Both are always passed together to the process
            // service.
            Connectivity.Process.Objects.ForumMessage[] addComments = null;
            ArrayList[] addCommentsWsArrays = null;
            if (comments != null)
            {
                ForumMessageGroup.FromArray(comments, ref addComments, ref addCommentsWsArrays);
            }

            // Notification emails are converted only when present. Otherwise the process service
            // receives null for them.
            Connectivity.Process.Objects.ForumMessageEmail[] emails = null;
            if (notifyEmails != null)
            {
                emails = ForumMessageEmail.FromArray(notifyEmails);
            }

            // The converted values are passed in the order the process AddChangeOrder expects. The
            // new process change order is then wrapped in a v18 ChangeOrder for the reply.
            return new ChangeOrder(changeOrderService.AddChangeOrder(
                    routingId,
                    changeOrderNumber, 
                    title, 
                    description, 
                    approveDeadline, 
                    itemMasterIds, 
                    attachmentIds, 
                    fileMasterIds,
                codes,
                assocCodes,
                    addComments,
                    addCommentsWsArrays,
                    emails
                    ));
            
        }
        
        /// <summary>
        /// Calls the process EditChangeOrder for the given id and returns the resulting change
        /// order. UndoEditChangeOrder reverses it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder EditChangeOrder(long changeOrderId) {
            return new ChangeOrder(changeOrderService.EditChangeOrder(changeOrderId));
        }

        /// <summary>
        /// Deletes several change orders with one process call.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteChangeOrders(long[] changeOrderIds)
        {
            changeOrderService.DeleteChangeOrders(changeOrderIds);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteChangeOrder(long changeOrderId)
        {
            // A single id is wrapped in a one-element array so that single and batch deletion
            // share the same process path. For example, id 42 becomes { 42 }.
            changeOrderService.DeleteChangeOrders(new long[] {changeOrderId});
        }

        /// <summary>
        /// Batch deletion through a separate process method, DeleteChangeOrdersUnconditional, kept
        /// apart from DeleteChangeOrders.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteChangeOrdersUnconditional(long[] changeOrderIds)
        {
            changeOrderService.DeleteChangeOrdersUnconditional(changeOrderIds);
        }

        /// <summary>
        /// Applies a set of paired add and delete lists in one call: items, attachments, files,
        /// properties, association properties, comments, emails and routing members. The updated
        /// change order is returned.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder UpdateChangeOrder(
            long changeOrderId,
            string changeOrderNumber, 
            string title, 
            string description, 
            DateTime approveDeadline,
            long[] addItemMasterIds,
            long[] delItemMasterIds,
            long[] addAttmtMasterIds,
            long[] delAttmtMasterIds,
            long[] addFileMasterIds,
            long[] delFileMasterIds,
            Connectivity.Web.Services.Objects.v16.PropertyInstance[] addProperties,
            long[] delPropDefIds,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails,
            Connectivity.Web.Services.Objects.v16.AssociationPropertyItem[] addAssocProperties,
            long[] delAssocPropIds,
            
            //from routing man
            long routingId,
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] addMembers,
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] delMembers
            
            ) {
            
            // Property and association conversions follow AddChangeOrder: each is converted only
            // when present, and null reaches the process layer as null.
            Connectivity.Core.Objects.PropertyInstance[] addCodes = null;
            if (addProperties != null)
            {
                addCodes = PropertyInstance.FromArray(addProperties);
            }

            Connectivity.Core.Objects.AssociationPropertyItem[] addAssocCodes = null;
            if (addAssocProperties != null)
            {
                addAssocCodes = AssociationPropertyItem.FromArray(addAssocProperties);
            }

            // As in AddChangeOrder, comments turn into a message array plus a parallel ArrayList
            // array, and both are forwarded.
            Connectivity.Process.Objects.ForumMessage[] addCommentsWs = null;
            ArrayList[] addCommentsArray = null;
            if (addComments != null)
            {
                ForumMessageGroup.FromArray(addComments, ref addCommentsWs, ref addCommentsArray);
            }

            //from routing man
            ArrayList addMemberUserIds = null;
            ArrayList addMemberRoleIds = null;
            // RoutingRoleMap.FromArray splits each member map into a user id list and a role id
            // list. Unlike the property and comment conversions, this call has no null guard here.
            RoutingRoleMap.FromArray(addMembers, ref addMemberUserIds, ref addMemberRoleIds);

            ArrayList delMemberUserIds = null;
            ArrayList delMemberRoleIds = null;
            // Members to remove are split the same way into their own user and role lists.
            RoutingRoleMap.FromArray(delMembers, ref delMemberUserIds, ref delMemberRoleIds);
            
            Connectivity.Process.Objects.ForumMessageEmail[] emails = null;
            if (notifyEmails != null)
            {
                emails = ForumMessageEmail.FromArray(notifyEmails);
            }

            // Argument order must match the process UpdateChangeOrder exactly. The routing id and
            // the four member lists come last.
            return new ChangeOrder(changeOrderService.UpdateChangeOrder(changeOrderId,
                    changeOrderNumber, 
                    title, 
                    description, 
                    approveDeadline,
                    addItemMasterIds,
                    delItemMasterIds,
                    addAttmtMasterIds,
                    delAttmtMasterIds,
                    addFileMasterIds,
                    delFileMasterIds,
                    addCodes,
                    delPropDefIds,
                    addCommentsWs,
                    addCommentsArray,
                    emails,
                    addAssocCodes,
                    delAssocPropIds,
                    
                    routingId,
                    addMemberUserIds,
                    addMemberRoleIds,
                    delMemberUserIds,
                    delMemberRoleIds
                    ));
        }
        
        /// <summary>
        /// Sets property values on several change orders in one call. propDefIds and values go to
        /// the process layer as they are, with no conversion.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateChangeOrderProperties(long[] changeOrderIds,
            long[] propDefIds,
            object[] values)
        {
            changeOrderService.UpdateChangeOrderProperties(changeOrderIds, propDefIds, values);
        }

        /// <summary>
        /// Calls the process UndoEditChangeOrder and returns the change order it gives back. It
        /// reverses EditChangeOrder.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder UndoEditChangeOrder(long changeOrderId) {
            return new ChangeOrder(changeOrderService.UndoEditChangeOrder(changeOrderId));
        }
        
        /// <summary>
        /// First step of an activity. The process BeginChangeOrderActivity is called with the state
        /// and the time that state was entered. The activity is then finished with
        /// CommitChangeOrderActivity or CommitChangeOrderCloseActivity, or abandoned with
        /// CancelChangeOrderActivity.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder StartChangeOrderActivity(
            long changeOrderId,
            long activityId,
            long stateId,
            DateTime stateEntered
            ) {

            return new ChangeOrder(changeOrderService.BeginChangeOrderActivity(changeOrderId,
                                                                               activityId,
                                                                               stateId,
                                                                               stateEntered));
        }

        /// <summary>
        /// Completes a started activity and attaches any comments and emails.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder CommitChangeOrderActivity(
            long changeOrderId,
            long activityId,
            long stateId,
            DateTime stateEntered,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails
            ) {
            // Conversion and completion both happen inside the try, so a failure in either one
            // triggers the cancellation below.
            try
            {
                Connectivity.Process.Objects.ForumMessage[] addCommentsWS = null;
                ArrayList[] addCommentsArray = null;
                if (addComments != null)
                {
                    ForumMessageGroup.FromArray(addComments, ref addCommentsWS, ref addCommentsArray);
                }

                Connectivity.Process.Objects.ForumMessageEmail[] emails = null;
                if (notifyEmails != null)
                {
                    emails = ForumMessageEmail.FromArray(notifyEmails);
                }

                // DateTime.MinValue is passed for both effectivity dates. Only
                // CommitChangeOrderCloseActivity supplies real start and end dates.
                return new ChangeOrder(changeOrderService.CompleteChangeOrderActivity(changeOrderId,
                                                                                     activityId,
                                                                                     stateId,
                                                                                     stateEntered,
                                                                                     addCommentsWS, 
                                                                                     addCommentsArray, 
                                                                                     emails, DateTime.MinValue, DateTime.MinValue));
            }
            catch (Exception)
            {                
                // The cancel runs in its own try so that a failure while cancelling is dropped and
                // cannot hide the exception that caused it.
                try
                {
                    changeOrderService.CancelChangeOrderActivity(changeOrderId, activityId); // In case of exceptions, reset the ChangeOrder back to activity is begun state.
                }
                catch (Exception)
                {
                }
                // A bare throw rethrows the original exception with its stack trace, so the client
                // sees the completion failure and not the result of the cancel.
                throw;
            }            
        }

        /// <summary>
        /// Same as CommitChangeOrderActivity, except that the caller's effStart and effEnd are
        /// passed through as effectivity dates in place of DateTime.MinValue.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder CommitChangeOrderCloseActivity(
            long changeOrderId,
            long activityId,
            long stateId,
            DateTime stateEntered,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails,
            DateTime effStart,
            DateTime effEnd
            ) {
            try
            {
                Connectivity.Process.Objects.ForumMessage[] addCommentsWS = null;
                ArrayList[] addCommentsArray = null;
                if (addComments != null)
                {
                    ForumMessageGroup.FromArray(addComments, ref addCommentsWS, ref addCommentsArray);
                }

                Connectivity.Process.Objects.ForumMessageEmail[] emails = null;
                if (notifyEmails != null)
                {
                    emails = ForumMessageEmail.FromArray(notifyEmails);
                }

                // Completion is the same as in CommitChangeOrderActivity, but the effectivity
                // dates come from the caller.
                return new ChangeOrder(changeOrderService.CompleteChangeOrderActivity(changeOrderId,
                                                                                     activityId,
                                                                                     stateId,
                                                                                     stateEntered,
                                                                                     addCommentsWS,
                                                                                     addCommentsArray,
                                                                                     emails, effStart, effEnd));
            }
            catch (Exception)
            {
                // On failure the activity is cancelled, the cancel's own errors are dropped, and
                // the original exception is rethrown, as in CommitChangeOrderActivity.
                try
                {
                    changeOrderService.CancelChangeOrderActivity(changeOrderId, activityId); // In case of exceptions, reset the ChangeOrder back to activity is begun state.
                }
                catch (Exception)
                {
                }
                throw;
            }
        }

        /// <summary>
        /// Abandons a started activity and returns the change order from the process layer. The
        /// commit operations also call this process method when committing fails.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder CancelChangeOrderActivity(
            long changeOrderId,
            long activityId
            ) {

            return new ChangeOrder(changeOrderService.CancelChangeOrderActivity(changeOrderId,
                                                                               activityId));
        }
    
        /// <summary>
        /// Marked Obsolete. Sets whether an item on the change order may be edited and returns the
        /// refreshed group view, built with the same seven ref outputs as
        /// GetChangeOrderGroupByChangeOrderId.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        [Obsolete("deprecated")]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderGroup UpdateChangeOrderItemEditable(
            long changeOrderId,
            long itemMasterId,
            bool allowEdit) {

            // As in GetChangeOrderGroupByChangeOrderId, these outputs start as null, or -1 for the
            // folder id, and the process call fills them.
            long[] entityClsIds = null, attmtMasterIds = null, fileMasterIds = null;
            bool[] fileAssociationIsLatest = null;
            long commentsFolderId = -1;
            Connectivity.Process.Objects.Routing routing = null;
            Connectivity.Process.Objects.ChangeOrderWorkflow workflow = null;

            // Here the ref order (attachment ids, then file master ids) matches the constructor's
            // order. GetChangeOrderGroupByChangeOrderId uses a different ref order for its process
            // call.
            return new ChangeOrderGroup(changeOrderService.SetChangeOrderItemEditable(changeOrderId,
                itemMasterId, allowEdit,
                ref entityClsIds, ref attmtMasterIds,
                ref fileMasterIds, ref fileAssociationIsLatest, ref commentsFolderId, ref routing,
                ref workflow), entityClsIds, attmtMasterIds, fileMasterIds, fileAssociationIsLatest,
                commentsFolderId, routing, workflow);
        }

        /// <summary>
        /// Returns the participants from the process GetAllChangeOrderParticipants, converted to
        /// wire objects.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderParticipant[] GetAllChangeOrderParticipants()
        {
            return ChangeOrderParticipant.ToArray(changeOrderService.GetAllChangeOrderParticipants());
        }

        /// <summary>
        /// Lists the routings defined for one workflow, each wrapped in a v18 Routing.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.Routing[] GetRoutingsByWorkflowId(long workflowId)
        {
            return Routing.ToArray(changeOrderService.GetRoutings(workflowId));
        }


        /// <summary>
        /// Returns the role definitions of a workflow. The process call fills three lists, and
        /// ToArray combines them into RoutingRoleDef objects.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.RoutingRoleDef[] GetRoutingRoleDefinitionsByWorkflowId(long workflowId)
        {
            ArrayList definitionList = null;
            ArrayList roleList = null;
            ArrayList roleIdList = null;

            // The three lists start as null and are filled by the process call before ToArray
            // reads them.
            changeOrderService.GetRoutingRoleDefs(workflowId, ref definitionList, ref roleList, ref roleIdList);

            return RoutingRoleDef.ToArray(definitionList, roleList, roleIdList);
        }


        /// <summary>
        /// Assembles the membership of a routing from five lists filled by the process call. Users
        /// come as a single list, and user roles come as an array of lists.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers GetRoutingMembersByRoutingId(long routingId)
        {
            ArrayList userList = null;
            ArrayList[] userRoleList = null;
            ArrayList custRoutingRolesList = null;
            ArrayList roleDefsList = null;
            ArrayList activeRoutingRolesList = null;

            changeOrderService.GetRoutingMembersByRoutingId(routingId, ref userList,
                ref userRoleList, ref custRoutingRolesList,
                ref roleDefsList, ref activeRoutingRolesList);

            return new RoutingMembers(userList, userRoleList, custRoutingRolesList,
                roleDefsList, activeRoutingRolesList);
        }


        /// <summary>
        /// Same five-list assembly as GetRoutingMembersByRoutingId, but keyed by change order. The
        /// process layer decides which routing that change order uses.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers GetRoutingMembersByChangeOrderId(long changeOrderId)
        {
            ArrayList userList = null;
            ArrayList[] userRoleList = null;
            ArrayList custRoutingRolesList = null;
            ArrayList roleDefsList = null;
            ArrayList activeRoutingRolesList = null;

            changeOrderService.GetRoutingMembersByChangeOrderId(changeOrderId, ref userList,
                ref userRoleList, ref custRoutingRolesList,
                ref roleDefsList, ref activeRoutingRolesList);

            return new RoutingMembers(userList, userRoleList, custRoutingRolesList,
                roleDefsList, activeRoutingRolesList);
        }

        
        /// <summary>
        /// Creates a routing for a workflow with its initial members and approval rule.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.Routing AddRouting(long workflowId, string routingName, bool reqAllApproval, RoutingRoleMap[] members)
        {
            ArrayList addingList = null;
            ArrayList addingRolesList = null;
            // The member maps are split into parallel user and role lists, the form the process
            // AddRouting accepts.
            RoutingRoleMap.FromArray(members, ref addingList, ref addingRolesList);
            Connectivity.Process.Objects.Routing tmp = changeOrderService.AddRouting(workflowId, routingName, reqAllApproval, addingList, addingRolesList);

            Connectivity.Web.Services.Objects.v18.Routing ret = null;
            // A null process result gives a null reply, not an empty Routing.
            if (tmp != null)
                ret = new Routing(tmp);

            return ret;
        }

        /// <summary>
        /// Removes a routing by id. Nothing is returned.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteRouting(long routingId)
        {
            changeOrderService.DeleteRouting(routingId);
        }

        /// <summary>
        /// Makes the given routing the default.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetDefaultRouting(long routingId)
        {
            changeOrderService.SetDefaultRouting(routingId);
        }

        /// <summary>
        /// Changes the approval rule and the active flag of a routing. As with AddRouting, a null
        /// process result gives null.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.Routing UpdateRouting(long routingId, bool reqAllApproval, bool active)
        {
            Connectivity.Process.Objects.Routing tmp = changeOrderService.UpdateRouting(routingId, reqAllApproval, active);

            Connectivity.Web.Services.Objects.v18.Routing ret = null;
            if (tmp != null)
                ret = new Routing(tmp);

            return ret;
        }

        /// <summary>
        /// Adds and removes members on a routing in one process call. The routing's membership
        /// after the change is returned in the same five-list form as GetRoutingMembersByRoutingId.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers UpdateRoutingMembers(long routingId, RoutingRoleMap[] addMembers, RoutingRoleMap[] delMembers)
        {
            ArrayList usersList = null;
            ArrayList rolesList = null;
            RoutingRoleMap.FromArray(addMembers, ref usersList, ref rolesList);
            ArrayList delUsersList = null;
            ArrayList delRolesList = null;
            // Add and delete maps are each split into separate user and role lists before the
            // call.
            RoutingRoleMap.FromArray(delMembers, ref delUsersList, ref delRolesList);

            ArrayList usersListOut = null;
            ArrayList[] rolesListOut = null;
            ArrayList custRoutingRolesList = null;
            ArrayList roleDefsList = null;
            ArrayList activeRoutingRolesList = null;

            // The first five arguments are inputs. The five ref arguments come back filled and
            // hold the membership after the change.
            changeOrderService.AlterRoutingMembers(routingId, usersList, rolesList, delUsersList, delRolesList,
                ref usersListOut, ref rolesListOut, ref custRoutingRolesList,
                ref roleDefsList, ref activeRoutingRolesList);

            return new RoutingMembers(usersListOut, rolesListOut, custRoutingRolesList,
                roleDefsList, activeRoutingRolesList);
        }

        /// <summary>
        /// Like UpdateRoutingMembers, but the process UpdateChangeOrderRouting also receives the
        /// change order id, so the change targets that change order's routing.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers UpdateChangeOrderRoutingMembers(long changeOrderId, long routingId, 
            RoutingRoleMap[] addMembers, RoutingRoleMap[] delMembers)
        {
            ArrayList usersList = null;
            ArrayList rolesList = null;
            RoutingRoleMap.FromArray(addMembers, ref usersList, ref rolesList);
            ArrayList delUsersList = null;
            ArrayList delRolesList = null;
            RoutingRoleMap.FromArray(delMembers, ref delUsersList, ref delRolesList);

            ArrayList usersListOut = null;
            ArrayList[] rolesListOut = null;
            ArrayList custRoutingRolesList = null;
            ArrayList roleDefsList = null;
            ArrayList activeRoutingRolesList = null;

            // The inputs and the five ref outputs follow the same layout as in
            // UpdateRoutingMembers.
            changeOrderService.UpdateChangeOrderRouting(changeOrderId, routingId, usersList, rolesList, delUsersList, delRolesList,
                ref usersListOut, ref rolesListOut, ref custRoutingRolesList,
                ref roleDefsList, ref activeRoutingRolesList);

            return new RoutingMembers(usersListOut, rolesListOut, custRoutingRolesList,
                roleDefsList, activeRoutingRolesList);
        }

        /// <summary>
        /// Adds a new numbering scheme
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="isDefault"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme AddNumberingScheme(string name, string description, bool isDefault,
            int startNumber, int numberFieldLength, bool workgroupLabelFieldIncluded)
        {
            // The process call creates the scheme. The returned scheme object does not carry start
            // number, field length or the workgroup label flag, so they are read separately below.
            Connectivity.Process.Objects.NumberingScheme numberingScheme = changeOrderService.AddNumberingScheme(name, description, isDefault,
                startNumber, numberFieldLength, workgroupLabelFieldIncluded);

            if (numberingScheme != null)
            {
                int retStartNumber;
                int retNumberFieldLength;
                bool retWorkgroupLabelFieldIncluded;

                // A second read by the new scheme's id, so the reply reflects the stored values.
                // For example, a scheme created with startNumber 100 reports whatever 100 was
                // stored as.
                changeOrderService.GetChangeOrderNumberSchemeProperties(numberingScheme.Id, out retStartNumber, out retNumberFieldLength, out retWorkgroupLabelFieldIncluded);

                return new ChangeOrderNumberingScheme(numberingScheme.Id,
                    numberingScheme.Name, numberingScheme.Description,
                    numberingScheme.IsDefault, numberingScheme.IsInUse, retStartNumber, retNumberFieldLength, retWorkgroupLabelFieldIncluded);
            }
            else return null;
        }

        /// <summary>
        /// Updates a numbering scheme by a given numbering scheme id
        /// </summary>
        /// <param name="scheme"> Updated numbering scheme</param>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateNumberingScheme(ChangeOrderNumberingScheme scheme)
        {
            Connectivity.Process.Objects.NumberingScheme numberingScheme = null;
            if (scheme != null)
            {
                // Only id, name, description, default and in-use flags go into the process object,
                // with null as the last constructor argument. The numeric settings are written by
                // the separate call below.
                numberingScheme = new Connectivity.Process.Objects.NumberingScheme(scheme.m_id, scheme.m_name, scheme.m_description, scheme.m_isDefault, scheme.m_isInUse, null);
            }

            changeOrderService.UpdateNumberingScheme(numberingScheme);

            // Runs after the scheme update, and writes start number, field length and workgroup
            // flag from the wire object's public fields.
            changeOrderService.SetChangeOrderNumberSchemeProperties(scheme.m_id, scheme.m_startNumber, scheme.m_numberFieldLength, scheme.m_workgroupLabelFieldIncluded);
        }


        /// <summary>
        /// Deletes a numbering scheme by a given numbering scheme id.
        /// </summary>
        /// <param name="numberingSchemeId">Unique identifer of the numbering scheme</param>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteNumberingScheme(long numberingSchemeId)
        {
            // Removes a numbering scheme by id through the process layer.
            changeOrderService.DeleteNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Activates a list of numbering schemes by an array of given gumbering scheme ids
        /// </summary>
        /// <param name="numberingSchemeIdArray"> An array of numbering scheme ids</param>
        /// <returns> An array numbering scheme object</returns>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] ActivateNumberingSchemes(long[] numberingSchemeIdArray)
        {
            // Activates the listed schemes. The process layer returns the affected schemes, which
            // are then filled with their numeric settings.
            Connectivity.Process.Objects.NumberingScheme[] numSchList = changeOrderService.ActivateNumberingScheme(numberingSchemeIdArray);
            ChangeOrderNumberingScheme[] apsList = null;

            // A null or empty process result gives null, not an empty array.
            if ((numSchList != null) && (numSchList.Length > 0))
            {
                apsList = new ChangeOrderNumberingScheme[numSchList.Length];

                for (int i = 0; i < numSchList.Length; i++)
                {
                    Connectivity.Process.Objects.NumberingScheme numSch = numSchList[i];

                    int startNumber;
                    int numberFieldLength;
                    bool workgroupLabelFieldIncluded;

                    // One extra process call per scheme: activating 3 schemes makes 1 call to
                    // activate plus 3 property reads.
                    changeOrderService.GetChangeOrderNumberSchemeProperties(numSch.Id, out startNumber, out numberFieldLength, out workgroupLabelFieldIncluded);

                    apsList[i] = new ChangeOrderNumberingScheme(numSch.Id,
                        numSch.Name, numSch.Description, numSch.IsDefault, numSch.IsInUse, startNumber, numberFieldLength, workgroupLabelFieldIncluded);
                }
            }
            // The result has one entry per process scheme, in the same order.
            return apsList;
        }

        /// <summary>
        /// Deactivates a list of numbering schemes by an array of given numbering scheme ids
        /// </summary>
        /// <param name="numberingSchemeIdArray"> An array of numbering scheme ids</param>
        /// <returns> An array numbering scheme object</returns>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] DeactivateNumberingSchemes(long[] numberingSchemeIdArray)
        {
            // Mirror of ActivateNumberingSchemes. Null or empty gives null, and each scheme costs
            // one extra property read.
            Connectivity.Process.Objects.NumberingScheme[] numSchList = changeOrderService.DeactivateNumberingScheme(numberingSchemeIdArray);
            ChangeOrderNumberingScheme[] dpsList = null;

            if ((numSchList != null) && (numSchList.Length > 0))
            {
                dpsList = new ChangeOrderNumberingScheme[numSchList.Length];

                for (int i = 0; i < numSchList.Length; i++)
                {
                    Connectivity.Process.Objects.NumberingScheme numSch = numSchList[i];

                    int startNumber;
                    int numberFieldLength;
                    bool workgroupLabelFieldIncluded;

                    changeOrderService.GetChangeOrderNumberSchemeProperties(numSch.Id, out startNumber, out numberFieldLength, out workgroupLabelFieldIncluded);

                    dpsList[i] = new ChangeOrderNumberingScheme(numSch.Id,
                        numSch.Name, numSch.Description, numSch.IsDefault, numSch.IsInUse, startNumber, numberFieldLength, workgroupLabelFieldIncluded);
                }
            }
            return dpsList;
        }

        /// <summary>
        /// Sets a default numbering scheme by a given numbering scheme id.
        /// </summary>
        /// <param name="numberingSchemeId">Unique identifer of the numbering scheme</param>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetDefaultNumberingScheme(long numberingSchemeId)
        {
            // Marks one scheme as the default through the process layer.
            changeOrderService.SetDefaultNumberingScheme(numberingSchemeId);
        }


        /// <summary>
        /// Gets a list of change order numbering scheme objects by a given type.
        /// </summary>
        /// <param name="category">Type of the numbering schemes to retrieve</param>
        /// <returns>An array of change order numbering scheme objects</returns>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] GetNumberingSchemesByType(Connectivity.Core.Objects.NumSchmType category)
        {
            // Lists the schemes of one category and fills each with its numeric settings. As with
            // activation, an empty result returns null and N schemes cost N + 1 process calls.
            Connectivity.Process.Objects.NumberingScheme[] numSchList = changeOrderService.GetNumberingSchemes(category);
            ChangeOrderNumberingScheme[] wsNumSchList = null;
            if ((numSchList != null) && (numSchList.Length > 0))
            {
                wsNumSchList = new ChangeOrderNumberingScheme[numSchList.Length];
                for (int i = 0; i < numSchList.Length; i++)
                {
                    Connectivity.Process.Objects.NumberingScheme numSch = numSchList[i];

                    int startNumber;
                    int numberFieldLength;
                    bool workgroupLabelFieldIncluded;

                    changeOrderService.GetChangeOrderNumberSchemeProperties(numSch.Id, out startNumber, out numberFieldLength, out workgroupLabelFieldIncluded);

                    wsNumSchList[i] = new ChangeOrderNumberingScheme(numSch.Id, 
                        numSch.Name, numSch.Description, numSch.IsDefault, numSch.IsInUse, startNumber, numberFieldLength, workgroupLabelFieldIncluded);
                }
            }
            return wsNumSchList;
        }

        /// <summary>
        /// Returns the change order number
        /// </summary>
        /// <param name="schemeId">Numbering scheme id</param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public String GetChangeOrderNumberBySchemeId(long schemeId)
        {
            // Forwards to the process GetChangeOrderNumber with the scheme id and returns the
            // string it produces.
            return changeOrderService.GetChangeOrderNumber(schemeId);
        }


        //from CODPS
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] GetAllChangeOrderAssociationPropertyDefinitions()
        {
            // Association property definitions come from the property service's item property
            // definitions.
            return AssociationPropertyDefinition.ToArray(propertyService.GetItemPropertyDefinitions());
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteChangeOrderAssociationPropertyDefinitions(
            long[] propertyDefIds)
        {
            // Association definitions are deleted through the property service's item user-defined
            // definition delete.
            propertyService.DeleteItemUserDefinedPropertyDefinitions(propertyDefIds);
        }


        /// <summary>
        /// Deletes change order property definitions
        /// </summary>
        /// <param name="propertyDefIDs">Array of property IDs</param>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeleteChangeOrderPropertyDefinitions(
            long[] propertyDefIDs)
        {
            // Change-order (non-association) definitions go through the plain user-defined
            // definition delete instead.
            propertyService.DeleteUserDefinedPropertyDefinitions(propertyDefIDs);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.AssociationPropertyItem[] GetChangeOrderAssociationProperties(
            long[] changeOrderIds,
            long[] propertyListIds,
            long[] itemListIds)
        {
            // Returns association properties filtered by change order, property list and item list
            // ids. All three arrays are forwarded unchanged.
            return AssociationPropertyItem.ToArray(propertyService.GetItemPropertiesByChangeOrderIdsAndItemIds(changeOrderIds, propertyListIds, itemListIds));
        }

        //from QS
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder[] FindChangeOrdersBySearchConditions(Connectivity.Web.Services.Objects.v17.SearchCondition[] searchConditions,
            Connectivity.Web.Services.Objects.v18.SortCondition[] sortConditions, ref string bookmark, out Connectivity.Web.Services.Objects.v16.SearchStatus searchstatus)
        {
            // The core search status is received here and converted to the v16 wire type after the
            // search.
            Connectivity.Core.Objects.SearchStatus innerSearchstatus;

            // Search conditions are converted from v17 and sort conditions from v18 into process
            // objects. bookmark is passed by ref, so the process layer can move it forward and the
            // client gets the new value for the next page.
            Connectivity.Web.Services.Objects.v18.ChangeOrder[] retChangeOrders
                = ChangeOrder.ToArray(changeOrderService.FindChangeOrdersBySearchConditions(
                        SearchCondition.FromArray(searchConditions),
                        SortCondition.FromArray(sortConditions),
                        ref bookmark,
                        out innerSearchstatus));

            // Runs after the search, because innerSearchstatus is only assigned by the process
            // call's out parameter.
            searchstatus = new SearchStatus(innerSearchstatus);

            return retChangeOrders;
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ActivityHistory[] GetActivityHistoryByChangeOrderId(long changeOrderId)
        {
            // Returns the activity history of one change order, converted entry by entry.
            return ActivityHistory.ToArray(changeOrderService.GetChangeOrderActivityHistory(changeOrderId));
        }


        // rollback methods
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(long changeOrderId, long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            // Rolls back the lifecycle states of the given item masters. With
            // alsoApplyToItemsInSameFile set, the process layer also applies it to items sharing a
            // file. A RollbackItemLifeCycleStatesInfo result is returned.
            return new RollbackItemLifeCycleStatesInfo(changeOrderService.RollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile));
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void CommitRollbackItemLifeCycleStates(long changeOrderId, long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            // Commits a rollback started with RollbackItemLifeCycleStates, using the same item ids
            // and flag.
            changeOrderService.CommitRollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UndoRollbackItemLifeCycleStates(long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            // Reverses a rollback, with the same item ids and flag as the rollback call.
            changeOrderService.UndoRollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.LifeCycleDef[] GetAllLifeCycleDefinitions()
        {
            // Lifecycle definitions come back as an untyped ArrayList, and ToArray converts them.
            ArrayList definitionList = changeOrderService.GetLifeCycleDefs();

            return LifeCycleDef.ToArray(definitionList);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] EditItemLifeCycleStates(long changeOrderId, long[] itemRevisionIds)
        {

            // Calls the process EditItemLifeCycleStates for the given revisions in a change order.
            // The affected item revisions are returned.
            ArrayList itemList = changeOrderService.EditItemLifeCycleStates(changeOrderId, itemRevisionIds);
            return ItemRevision.ToArray(itemList);
        }

        // Update Item revision Lifecycle states
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateItemLifeCycleStates(long changeOrderId, long[] itemIds, long lifeCycleState, bool applyToChildren, bool skipRevBump, 
            out ProductRestrictions primaryRestrictions, out ProductRestrictions warnings,
            out ProductRestrictions optionalRestrictions, out ItemRevision[] optionalItems) 
        {
            // One process call returns every result, and the lines below split it into the return
            // value and four out parameters.
            Connectivity.Product.Objects.SetItemLifeCycleStateResults res = changeOrderService.SetItemLifeCycleStates(changeOrderId, itemIds, lifeCycleState, applyToChildren, skipRevBump);

            primaryRestrictions = new ProductRestrictions(res.PrimaryRestrictions);
            warnings = new ProductRestrictions(res.Warnings);
            optionalRestrictions = new ProductRestrictions(res.OptionalRestrictions);
            // Primary restrictions, warnings and optional restrictions become ProductRestrictions.
            // Optional and primary items become ItemRevision arrays, with primary items as the
            // return value.
            optionalItems = ItemRevision.ToArray(res.OptionalItems);

            return ItemRevision.ToArray(res.PrimaryItems);
        }

        // Commit the Lifecycle state of the item revisions in a CO
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void CommitItemLifeCycleStates(long changeOrderId, Connectivity.Web.Services.Objects.v16.ItemRevision[] itemRevisions)
        {
            // The wire revisions are converted back to product revisions before the commit.
            Connectivity.Product.Objects.ItemRevision[] revisions = Connectivity.Web.Services.Objects.v16.ItemRevision.FromArray(itemRevisions);
            changeOrderService.CommitItemLifeCycleStates(changeOrderId, revisions);
        }

        // Undo the Lifecycle state of the item revisions in a CO
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UndoItemLifeCycleStates(long changeOrderId, long[] itemIds)
        {
            // Reverses lifecycle-state changes on the given items within the change order.
            changeOrderService.UndoItemLifeCycleStates(changeOrderId, itemIds);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool GetRequireReviewLifeCycleStateBeforeChangeOrderReview()
        {
            // Reads the setting that decides whether a review lifecycle state is required before
            // change-order review.
            return changeOrderService.GetRequireReviewLifeCycleStateBeforeChangeOrderReview();
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetRequireReviewLifeCycleStateBeforeChangeOrderReview(bool requireReview)
        {
            // Writes the same setting that GetRequireReviewLifeCycleStateBeforeChangeOrderReview
            // reads.
            changeOrderService.SetRequireReviewLifeCycleStateBeforeChangeOrderReview(requireReview);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.Workflow[] GetAllActiveWorkflows()
        {

            // Active workflows come as an ArrayList and are converted to v16 Workflow objects.
            ArrayList workflows = changeOrderService.GetAllActiveWorkflows();
            return Connectivity.Web.Services.Objects.v16.Workflow.ToArray(workflows);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.Workflow GetDefaultWorkflow()
        {
            // The default workflow is always wrapped, even when the process layer returns null, so
            // what the client receives then depends on the Workflow constructor.
            Connectivity.Process.Objects.ChangeOrderWorkflow workflow = changeOrderService.GetDefaultWorkflow();
            return new Connectivity.Web.Services.Objects.v16.Workflow(workflow);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetDefaultWorkflow(long workflowId)
        {
            changeOrderService.SetDefaultWorkflow(workflowId);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.WorkflowInfo GetWorkflowInfo(long workflowId)
        {
            ArrayList workflowRoleDefinitions = null;
            ArrayList lifecycleStates = null;

            // Fills the role definitions and lifecycle states of a workflow, and both are wrapped
            // in one WorkflowInfo.
            changeOrderService.GetWorkflowInfo(workflowId, ref workflowRoleDefinitions, ref lifecycleStates);

            return new Connectivity.Web.Services.Objects.v16.WorkflowInfo(workflowRoleDefinitions, lifecycleStates);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public long GetChangeOrderMarkupFolderId()
        {
            // Returns the markup folder id from the process layer. SetChangeOrderMarkupFolderId
            // stores it.
            return changeOrderService.GetChangeOrderMarkupFolderId();
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetChangeOrderMarkupFolderId(long folderId)
        {
            changeOrderService.SetChangeOrderMarkupFolderId(folderId);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public ChangeOrderMarkupFolderConfig GetChangeOrderMarkupFolderConfiguration()
        {
            // The process result is cast to the v16 ChangeOrderMarkupFolderConfig that this
            // contract exposes.
            return (ChangeOrderMarkupFolderConfig)changeOrderService.GetChangeOrderMarkupFolderConfiguration();
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void SetChangeOrderMarkupFolderConfiguration(ChangeOrderMarkupFolderConfig config)
        {
            // The wire config object goes to the process layer without a FromArray-style
            // conversion.
            changeOrderService.SetChangeOrderMarkupFolderConfiguration(config);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void AddComment(
            long changeOrderId,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails
            )
        {
            // Comments and emails go through the same optional conversion as AddChangeOrder. The
            // process AddComment adds them to an existing change order.
            Connectivity.Process.Objects.ForumMessage[] addCommentsWS = null;
            ArrayList[] addCommentsArray = null;
            if (addComments != null)
            {
                ForumMessageGroup.FromArray(addComments, ref addCommentsWS, ref addCommentsArray);
            }

            Connectivity.Process.Objects.ForumMessageEmail[] emails = null;
            if (notifyEmails != null)
            {
                emails = ForumMessageEmail.FromArray(notifyEmails);
            }

            changeOrderService.AddComment(changeOrderId, addCommentsWS, addCommentsArray, emails);
        }


        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void AddMarkup(
            long changeOrderId,
            long[] addFileIds,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            ForumMessageEmail[] notifyEmails
            )
        {
            // Markup files are added together with comments and emails. The file ids are forwarded
            // as they are, and comments and emails are converted only when present.
            Connectivity.Process.Objects.ForumMessage[] addCommentsWS = null;
            ArrayList[] addCommentsArray = null;
            if (addComments != null)
            {
                ForumMessageGroup.FromArray(addComments, ref addCommentsWS, ref addCommentsArray);
            }

            Connectivity.Process.Objects.ForumMessageEmail[] emails = null;
            if (notifyEmails != null)
            {
                emails = ForumMessageEmail.FromArray(notifyEmails);
            }

            changeOrderService.AddMarkup(changeOrderId, addFileIds, addCommentsWS, addCommentsArray, emails);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Int64[] GetUnreleasedChildMasterIDsByItemMasterIDs(long changeOrderId, long[] itemMasterIds, bool recursive)
        {
            // Returns the child item master ids not yet released, for the given items in a change
            // order. recursive is forwarded to the process call.
            return changeOrderService.GetUnreleasedChildMasterIDsByItemMasterIDs(changeOrderId, itemMasterIds, recursive);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrderLite[] GetChangeOrderLiteWorklistForCurrentUser()
        {
            // Lighter version of the worklist, returned as v18 ChangeOrderLite objects.
            return ChangeOrderLite.ToArray(changeOrderService.GetChangeOrderLiteWorklist());
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ChangeOrder[] GetChangeOrdersByIds(long[] changeOrderIds)
        {
            // Fetches several change orders by id with one process call.
            return ChangeOrder.ToArray(changeOrderService.GetChangeOrdersByIds(changeOrderIds));
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool CheckMessageEmailEnabled()
        {
            // Reports whether message email is enabled, as the process layer decides.
            return changeOrderService.CheckMessageEmailEnabled();
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public String GetEmailBodyByChangeOrderId(long changeOrderId, String changeOrderNumber, String stateName, Boolean excludeRelatedObjects)
        {
            // Returns the email body the process layer builds for a change order. The number and
            // state name come from the caller, not from a lookup here.
            return changeOrderService.GetEmailBodyByChangeOrderId(changeOrderId, changeOrderNumber, stateName, excludeRelatedObjects);
        }

#pragma warning restore 1591

        /// <summary>
        /// Requires a non-null members array, because foreach over null throws. Each member's
        /// m_roleIds must also be non-null, or the List constructor throws ArgumentNullException.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool IsUserAllowedInRole(long routingId, RoutingRoleMap[] members)
        {
            // Returns if user is allowed in the role given for the routing id.
            List<long> userIds = new List<long>();
            // userIds and roleIds are parallel, so entry i in both belongs to the same member. For
            // example, members {user 5, roles [1,2]} and {user 7, roles [3]} become userIds [5,7]
            // and roleIds [[1,2],[3]].
            List<List<long>> roleIds = new List<List<long>>();
            foreach (RoutingRoleMap member in members)
            {
                userIds.Add(member.m_userId);
                roleIds.Add(new List<long>(member.m_roleIds)); // explicitly create a list from array, for compatibility with WCF
            }
            // The routing id and both parallel lists go to the process layer, which returns the
            // boolean answer.
            return changeOrderService.IsUserAllowedInRole(routingId, userIds, roleIds);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void UpdateChangeOrderStateTransitionJobTypes(long stateId, long activityId, string[] jobTypes)
        {
            // Sets the job type names attached to a state transition, identified by state id and
            // activity id.
            changeOrderService.UpdateChangeOrderStateTransitionJobTypes(stateId, activityId, jobTypes);
        }

        [System.ServiceModel.OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.StringArray[] GetJobTypesByChangeOrderStateTransitionIds(long[] stateIds, long[] activityIds)
        {
            // The process result is a list of string lists, one inner list per transition.
            // StringArray.ToArray turns it into an array type the XmlSerializer can write.
            System.Collections.Generic.List<System.Collections.Generic.List<string>> states = changeOrderService.GetJobTypesByChangeOrderStateTransitionIds(stateIds, activityIds);
            return Connectivity.Web.Services.Objects.v16.StringArray.ToArray(states);
        }
        #pragma warning disable 1591
    }
}

#pragma warning restore 1591
