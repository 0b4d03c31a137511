/*
 * Exposes change order operations as a WCF SOAP service. Every operation converts wire-format
 * arguments into process-layer objects, calls one of two shared static process services, and wraps
 * the result back into wire types. Many process calls return data through ref or out locals that
 * start as null, and those parallel lists are handed on together, by position, to wire
 * constructors or ToArray helpers. Activity handling works in steps: StartChangeOrderActivity
 * begins an activity, and either commit operation finishes it. If a commit fails, the commit
 * cancels the activity itself before rethrowing, so a failed commit does not leave the activity
 * open. XmlSerializerFormat makes WCF use XmlSerializer instead of the data contract serializer,
 * which is why the wire types expose plain fields such as m_id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Connectivity.Web.Services;
using Connectivity.Process.Objects;
using Connectivity.Process.Services;
using Connectivity.Web.Vault.Services.v17;
using Connectivity.Web.Platform.Services.v17;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Web.Services.Utilities;
using Connectivity.Server.Common.Extensions;
using Connectivity.ConfigurationService;
using Connectivity.Product.Services;
using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// ChangeOrder WebService
    /// </summary>
    [XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Name = "ChangeOrderService", Namespace = "http://AutodeskDM/Services/ChangeOrderService/11/15/2011/")]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/ChangeOrderService/11/15/2011/")]
    public class ChangeOrderService
    {
        /// <summary>
        /// One process change order service is created when the type is initialised and shared by
        /// every request and every instance of this class. All operations except four are thin
        /// wrappers around it. Because the field is static, any state the service keeps is shared
        /// by concurrent calls.
        /// </summary>
        protected static Connectivity.Process.Services.ChangeOrderService changeOrderService = new Connectivity.Process.Services.ChangeOrderService();
        /// <summary>
        /// The second shared service is used only by the four property operations: listing and
        /// deleting association property definitions, deleting change order property definitions,
        /// and reading association properties.
        /// </summary>
        protected static Connectivity.Process.Services.ChangeOrderPropertyService propertyService = new Connectivity.Process.Services.ChangeOrderPropertyService();

        #region static member

        protected const string m_ServiceName = "ChangeOrderService";
        /// <summary>
        /// This signature component is built into UriUID and so into every SOAP Action and
        /// SoapHeader namespace. The ServiceContract and ServiceBehavior attributes above spell the
        /// same namespace as a literal string, so changing this constant without changing those
        /// literals would make the Actions disagree with the contract namespace.
        /// </summary>
        protected const string m_ServiceSignatureChange = "11/15/2011";
        /// <summary>
        /// This is the namespace prefix for every SoapHeader attribute and the base of every
        /// OperationContract Action. Each Action is this value followed directly by the operation
        /// name, and the trailing slash separates the two. It must stay const, because attribute
        /// arguments have to be compile-time constants.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/ChangeOrderService/" + m_ServiceSignatureChange + "/";

        #endregion

        #region Methods

        /// <summary>
        /// Returns an array of change orders in which the current user is a participant and which have not been completed.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "GetChangeOrderWorklistForCurrentUser")]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder[] GetChangeOrderWorklistForCurrentUser()
        {
            // No user id is passed in, so the current user is resolved inside the process call.
            // ToArray converts the whole returned collection to wire change orders in a single
            // step.
            return Connectivity.Web.Services.Objects.v16.ChangeOrder.ToArray(changeOrderService.GetChangeOrderWorklist());
        }

        /// <summary>
        /// Returns the ChangeOrder associated with the given change order number.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "GetChangeOrderByNumber")]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder GetChangeOrderByNumber(string changeOrderNumber)
        {
            // The number string reaches the process lookup unchanged, with no trimming or
            // validation here. The process result goes straight into the wire constructor.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                    changeOrderService.GetChangeOrderByNumber(changeOrderNumber));
        }

        /// <summary>
        /// Returns a group of objects related to the ChangeOrder associated with the given change order ID.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "GetChangeOrderGroupByChangeOrderId")]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderGroup GetChangeOrderGroupByChangeOrderId(long changeOrderId)
        {

            // These locals are output slots that the process service fills through ref. Each
            // starts as null, and the routing id starts as -1. Any slot the service leaves
            // untouched therefore reaches the ChangeOrderGroup constructor with that starting
            // value; for example, an untouched routing id arrives as -1.
            long[] itemRevisionIds = null;
            long[] fileIterIds = null;
            long[] attachmentIds = null;
            bool[] allowEdits = null;
            long defaultRoutingId = -1;
            Connectivity.Process.Objects.Routing defaultRouting = null;
            Connectivity.Process.Objects.ChangeOrderWorkflow defaultWorkflow = null;
            // The process call fills its ref slots in the order item revisions, file iterations,
            // attachments. The constructor below takes attachments before file iterations, so the
            // two argument lists must be matched by name, not copied position for position.
            Connectivity.Process.Objects.ChangeOrder changeOrder = changeOrderService.GetChangeOrderGroupById(
                changeOrderId, ref itemRevisionIds, ref fileIterIds, ref attachmentIds, ref allowEdits, ref defaultRoutingId,
                    ref defaultRouting, ref defaultWorkflow);

            // The change order and everything fetched with it are bundled into one wire object, so
            // the client receives the whole group from a single call.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrderGroup(changeOrder, itemRevisionIds, attachmentIds,
                fileIterIds, allowEdits, defaultRoutingId, defaultRouting, defaultWorkflow);
        }

        /// <summary>
        /// EXPOSURE: GetAssociationsByChangeOrderIDs
        /// Get Products/FileIterations associated to Change Orders.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAssociationsByChangeOrderIDs")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderEntitiesAssociation[] GetAssociationsByChangeOrderIDs(long[] changeOrderIds, string entityClassId)
        {

            // Both the id array and the entity class id string reach the process service
            // unchanged. Any filtering by entity class happens there, not in this method.
            Connectivity.Process.Objects.ChangeOrderEntitiesAssociation[] entityAsscArray = changeOrderService.GetAssociationsByChangeOrderIDs(changeOrderIds, entityClassId);
            // The static ToArray helper converts the process association array to wire objects.
            return Connectivity.Web.Services.Objects.v16.ChangeOrderEntitiesAssociation.ToArray(entityAsscArray);
        }

        /// <summary>
        /// Returns the revisions of a given ItemMaster which became associated to a ChangeOrder.
        /// Note that the ordering of revision-ChangeOrder index values does match the revision-ChangeOrder
        /// index ordering returned by the method ItemAssetService.GetItemRevisionsByMasterId
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "GetChangeOrderItemsByItemMasterId")]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderItemRevision[] GetChangeOrderItemsByItemMasterId(long itemMasterId)
        {
            // The list of indexes starts null and is replaced through ref by the process call.
            // ToArray receives it together with the items list from that same call to build each
            // wire revision, so both lists must always come from one call.
            System.Collections.ArrayList changeOrderIndexes = null;
            System.Collections.ArrayList items =
                        changeOrderService.GetChangeOrderItemRevisionsByItemMasterId(itemMasterId, ref changeOrderIndexes);
            return Connectivity.Web.Services.Objects.v16.ChangeOrderItemRevision.ToArray(items, changeOrderIndexes);
        }

        /// <summary>
        /// Returns the revisions of a given fileMaster which became associated to a ChangeOrder.
        /// Note that the ordering of fileIter-ChangeOrder index values does match the fileMaster-ChangeOrder index
        /// ordering returned by the methods fileAssetSvc.GetFileIterationsByMasterId.
        /// </summary>
        [OperationContract(Action = UriUID + "GetChangeOrderFilesByFileMasterId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderFileIteration[] GetChangeOrderFilesByFileMasterId(long fileMasterId)
        {
            // This follows the same pattern as the item variant, except that the process layer
            // returns typed arrays: an array of process change orders plus a long array of indexes
            // filled through ref.
            long[] changeOrderIndexes = null;
            Connectivity.Process.Objects.ChangeOrder[] changeOrders = changeOrderService.GetChangeOrderFileItersByFileMasterId(fileMasterId, ref changeOrderIndexes);
            // Both arrays go into ToArray together, so they must come from the same process call.
            return Connectivity.Web.Services.Objects.v16.ChangeOrderFileIteration.ToArray(changeOrders, changeOrderIndexes);
        }

        /// <summary>
        /// Add a new ChangeOrder
        /// </summary>
        [OperationContract(Action = UriUID + "AddChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder AddChangeOrder(long routingId, string changeOrderNumber, string title,
            string description, DateTime approveDeadline, long[] itemMasterIds, long[] attachmentIds, long[] fileMasterIds,
            Connectivity.Web.Services.Objects.v17.PropertyInstance[] properties,
            Connectivity.Web.Services.Objects.v17.AssociationPropertyItem[] assocProperties,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] comments,
            Connectivity.Web.Services.Objects.v16.ForumMessageEmail[] notifyEmails)
        {
            // Each optional wire array is converted only when it is present. A null input stays
            // null and reaches the process service as null, not as an empty array.
            Connectivity.Core.Objects.PropertyInstance[] coreProperties = null;
            if (properties != null)
            {
                coreProperties = Connectivity.Web.Services.Objects.v17.PropertyInstance.FromArray(properties);
            }

            // Association properties follow the same rule: they are converted only when supplied,
            // and otherwise passed on as null.
            Connectivity.Core.Objects.AssociationPropertyItem[] coreAssocProperties = null;
            if (assocProperties != null)
            {
                coreAssocProperties = Connectivity.Web.Services.Objects.v17.AssociationPropertyItem.FromArray(assocProperties);
            }

            // ForumMessageGroup.FromArray produces two outputs through ref: the forum messages and
            // an array of ArrayLists. Both are passed to the process service side by side, and
            // both stay null when no comments are sent.
            ForumMessage[] cfm = null;
            ArrayList[] alpfi = null;
            if (comments != null)
            {
                Connectivity.Web.Services.Objects.v16.ForumMessageGroup.FromArray(comments, ref cfm, ref alpfi);
            }

            // Notification emails are converted only when present; otherwise null is forwarded.
            ForumMessageEmail[] fme = null;
            if (notifyEmails != null)
            {
                fme = Connectivity.Web.Services.Objects.v16.ForumMessageEmail.FromArray(notifyEmails);
            }

            // The item, attachment and file master id arrays pass through without conversion,
            // because only the typed objects need mapping. The change order created by the process
            // layer is wrapped for the reply.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                changeOrderService.AddChangeOrder(routingId, changeOrderNumber,
                title, description, approveDeadline, itemMasterIds, attachmentIds,
                fileMasterIds, coreProperties, coreAssocProperties, cfm,
                alpfi, fme));
        }

        /// <summary>
        /// Add edit lock to a ChangeOrder
        /// </summary>
        [OperationContract(Action = UriUID + "EditChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder EditChangeOrder(long changeOrderId)
        {
            // This returns the change order as the process service reports it after the edit call,
            // so the client sees its state at that moment, not the state before the lock.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                changeOrderService.EditChangeOrder(changeOrderId));
        }

        /// <summary>
        /// Deletes change orders based on their IDs.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteChangeOrders")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void DeleteChangeOrders(long[] changeOrderIds)
        {
            // The whole id array goes to the process service in one call. This layer does not loop
            // over the ids.
            changeOrderService.DeleteChangeOrders(changeOrderIds);
        }
        /// <summary>
        /// Deletes a change order based on its ID.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void DeleteChangeOrder(long changeOrderId)
        {
            // The single id is wrapped in a one-element array and passed to the batch delete, so
            // single and batch deletes follow the same process rules. For example, id 42 becomes
            // the array { 42 }.
            changeOrderService.DeleteChangeOrders(new long[] { changeOrderId });
        }
        /// <summary>
        /// Deletes change orders based on their IDs, unconditionally.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteChangeOrdersUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void DeleteChangeOrdersUnconditional(long[] changeOrderIds)
        {
            // This uses a separate process entry point from the normal delete. This layer adds
            // nothing, so every difference between the two deletes lives in the process service.
            changeOrderService.DeleteChangeOrdersUnconditional(changeOrderIds);
        }

        /// <summary>
        /// Update a ChangeOrder
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder UpdateChangeOrder(long changeOrderId,
            string changeOrderNumber, string title, string description,
            DateTime approveDeadline, long[] addItemMasterIds, long[] delItemMasterIds,
            long[] addAttmtMasterIds, long[] delAttmtMasterIds, long[] addFileMasterIds,
            long[] delFileMasterIds, Connectivity.Web.Services.Objects.v17.PropertyInstance[] addProperties, long[] delPropDefIds,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            Connectivity.Web.Services.Objects.v16.ForumMessageEmail[] notifyEmails,
            Connectivity.Web.Services.Objects.v17.AssociationPropertyItem[] addAssocProperties,
            long[] delAssocPropIds, long routingId,
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] addMembers,
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] delMembers)
        {
            // As in AddChangeOrder, the property, association property, comment and email arrays
            // are converted only when they are non-null.
            Connectivity.Core.Objects.PropertyInstance[] coreProperties = null;
            if (addProperties != null)
            {
                coreProperties = Connectivity.Web.Services.Objects.v17.PropertyInstance.FromArray(addProperties);
            }

            Connectivity.Core.Objects.AssociationPropertyItem[] coreAssocProperties = null;
            if (addAssocProperties != null)
            {
                coreAssocProperties = Connectivity.Web.Services.Objects.v17.AssociationPropertyItem.FromArray(addAssocProperties);
            }

            ForumMessage[] cfm = null;
            ArrayList[] alpfi = null;
            if (addComments != null)
            {
                Connectivity.Web.Services.Objects.v16.ForumMessageGroup.FromArray(addComments, ref cfm, ref alpfi);
            }

            // The added and removed member lists are converted without a null check. Each
            // FromArray call splits a member list through ref into a node id list and a role id
            // list. The process service therefore receives four lists: added nodes, added roles,
            // removed nodes and removed roles.
            ArrayList addNodeIds = null;
            ArrayList addRoleIds = null;
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap.FromArray(
               addMembers, ref addNodeIds, ref addRoleIds);

            ArrayList delNodeIds = null;
            ArrayList delRoleIds = null;
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap.FromArray(
               delMembers, ref delNodeIds, ref delRoleIds);

            ForumMessageEmail[] fme = null;
            if (notifyEmails != null)
            {
                fme = Connectivity.Web.Services.Objects.v16.ForumMessageEmail.FromArray(notifyEmails);
            }
            // The argument order of this process call differs from this method's parameter order.
            // The association properties move after the emails, and the member lists appear as
            // four split lists at the end. Any new parameter must be placed by position in the
            // process signature, not by position in the web signature.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                changeOrderService.UpdateChangeOrder(changeOrderId, changeOrderNumber, title, description,
                approveDeadline, addItemMasterIds, delItemMasterIds, addAttmtMasterIds, delAttmtMasterIds,
                addFileMasterIds, delFileMasterIds, coreProperties, delPropDefIds, cfm, alpfi, fme, coreAssocProperties,
                delAssocPropIds, routingId, addNodeIds, addRoleIds, delNodeIds, delRoleIds));
        }

        /// <summary>
        /// Update change order property values.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateChangeOrderProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void UpdateChangeOrderProperties(long[] changeOrderIds, long[] propDefIds, object[] values)
        {
            // The three arrays are forwarded as received. Values is object[], so each value
            // reaches the process service as whatever the serializer produced, with no type
            // conversion at this layer.
            changeOrderService.UpdateChangeOrderProperties(
                changeOrderIds, propDefIds, values);
        }

        /// <summary>
        /// Remove edit lock from a ChangeOrder.
        /// </summary>
        [OperationContract(Action = UriUID + "UndoEditChangeOrder")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder UndoEditChangeOrder(long changeOrderId)
        {
            // The reply is the change order as it stands after the process layer removes the edit
            // lock.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                changeOrderService.UndoEditChangeOrder(changeOrderId));
        }

        /// <summary>
        /// Tell us that the client is starting a ChangeOrder activity.  This
        /// will move the ChangeOrder into the correct state, and initialize
        /// the activity.  Returns the ChangeOrder that we caused after
        /// doing the state transition.
        /// </summary>
        [OperationContract(Action = UriUID + "StartChangeOrderActivity")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder StartChangeOrderActivity(long changeOrderId, long activityId,
            long stateId, DateTime stateEntered)
        {
            // All four values go straight to the process method BeginChangeOrderActivity, which is
            // named differently from this operation. The client supplies the state id and the time
            // that state was entered together with the activity. The returned change order is
            // wrapped for the reply.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                changeOrderService.BeginChangeOrderActivity(changeOrderId, activityId,
                    stateId, stateEntered));
        }

        /// <summary>
        /// Complete a previously started ChangeOrder activity.  If this
        /// actvity causes the ChangeOrder to go into a new state, the state
        /// change will also occur.  If a failure happens during the activity,
        /// the activity is cancelled.
        /// </summary>
        [OperationContract(Action = UriUID + "CommitChangeOrderActivity")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder CommitChangeOrderActivity(long changeOrderId, long activityId,
            long stateId, DateTime stateEntered, Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            Connectivity.Web.Services.Objects.v16.ForumMessageEmail[] notifyEmails)
        {
            // Comment and email conversion sits inside the try block. A failure while converting
            // therefore triggers the cancel below, just as a failure in the process call does.
            try
            {
                ForumMessage[] cfm = null;
                ArrayList[] alpfi = null;
                if (addComments != null)
                {
                    Connectivity.Web.Services.Objects.v16.ForumMessageGroup.FromArray(addComments, ref cfm, ref alpfi);
                }

                ForumMessageEmail[] fme = null;
                if (notifyEmails != null)
                {
                    fme = Connectivity.Web.Services.Objects.v16.ForumMessageEmail.FromArray(notifyEmails);
                }

                // The plain commit passes DateTime.MinValue for the two trailing date arguments.
                // CommitChangeOrderCloseActivity fills those same slots from the caller's effStart
                // and effEnd.
                return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                    changeOrderService.CompleteChangeOrderActivity(changeOrderId, activityId,
                        stateId, stateEntered, cfm, alpfi, fme,
                        DateTime.MinValue, DateTime.MinValue));
            }
            catch (Exception)
            {
                // clear edit lock after error
                try
                {

                    // The cancel targets exactly the change order id and activity id that the
                    // commit was called with.
                    changeOrderService.CancelChangeOrderActivity(changeOrderId, activityId);
                }
                catch (Exception)
                {
                    // we already have an error
                    // so lets not worry about this one
                }

                // A bare throw rethrows the original exception with its stack trace intact. The
                // client therefore sees the commit failure, never an error from the cancel
                // attempt.
                throw;
            }
        }

        /// <summary>
        /// Complete a previously started ChangeOrder close activity.  If this
        /// actvity causes the ChangeOrder to go into a new state, the state
        /// change will also occur.  If a failure happens during the activity,
        /// the activity is cancelled.
        /// </summary>
        [OperationContract(Action = UriUID + "CommitChangeOrderCloseActivity")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder CommitChangeOrderCloseActivity(long changeOrderId, long activityId, long stateId,
            DateTime stateEntered, Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            Connectivity.Web.Services.Objects.v16.ForumMessageEmail[] notifyEmails, DateTime effStart, DateTime effEnd)
        {
            // This has the same commit-then-cancel-on-failure shape as CommitChangeOrderActivity.
            // The only difference is that effStart and effEnd reach the process call instead of
            // DateTime.MinValue.
            try
            {
                ForumMessage[] cfm = null;
                ArrayList[] alpfi = null;
                if (addComments != null)
                {
                    Connectivity.Web.Services.Objects.v16.ForumMessageGroup.FromArray(addComments, ref cfm, ref alpfi);
                }

                ForumMessageEmail[] fme = null;
                if (notifyEmails != null)
                {
                    fme = Connectivity.Web.Services.Objects.v16.ForumMessageEmail.FromArray(notifyEmails);
                }

                return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                    changeOrderService.CompleteChangeOrderActivity(changeOrderId, activityId,
                        stateId, stateEntered, cfm, alpfi, fme,
                        effStart, effEnd));
            }
            catch (Exception)
            {
                // clear edit lock after error
                try
                {
                    // The cancel uses the same id pair as the failed commit, and any exception it
                    // raises is discarded.
                    changeOrderService.CancelChangeOrderActivity(changeOrderId, activityId);
                }
                catch (Exception)
                {
                    // we already have an error
                    // so lets not worry about this one
                }

                // This rethrows the original failure with its stack trace preserved.
                throw;
            }
        }

        /// <summary>
        /// Tell us that the client is cancling a ChangeOrder activity.  This
        /// will only remove edit locks without performing the activity. If the
        /// ChangeOrder was in an edit state because it was in an 'Edit' activity,
        /// when this is called it will move the ChangeOrder to the beginning
        /// state of the Workflow.
        /// </summary>
        [OperationContract(Action = UriUID + "CancelChangeOrderActivity")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder CancelChangeOrderActivity(long changeOrderId, long activityId)
        {
            // This is the same process call that both commit operations make when they fail. Here
            // the change order it returns is wrapped and sent back to the client.
            return new Connectivity.Web.Services.Objects.v16.ChangeOrder(
                changeOrderService.CancelChangeOrderActivity(changeOrderId, activityId));
        }

        /// <summary>
        /// Updates the editable status for the specified ChangeOrder -> Item
        /// association. Returns an updated ChangeOrder structure as well
        /// as all related if the operation is successful.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateChangeOrderItemEditable")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [Obsolete("deprecated")]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderGroup UpdateChangeOrderItemEditable(long changeOrderId, long itemMasterId, bool allowEdit)
        {

            // These are the same output slots as in GetChangeOrderGroupByChangeOrderId. However,
            // this process call takes attachments before file iterations, so the order of the ref
            // arguments differs between the two methods while the constructor call stays the same.
            long[] itemRevisionIds = null;
            long[] fileIterIds = null;
            long[] attachmentIds = null;
            bool[] allowEdits = null;
            long defaultRoutingId = -1;
            Connectivity.Process.Objects.Routing defaultRouting = null;
            Connectivity.Process.Objects.ChangeOrderWorkflow defaultWorkflow = null;
            // The edit flag change and the refetch of the whole group happen in this one process
            // call. Its ref outputs then describe the group after the change.
            Connectivity.Process.Objects.ChangeOrder changeOrder = changeOrderService.SetChangeOrderItemEditable(
                changeOrderId, itemMasterId, allowEdit, ref itemRevisionIds, ref attachmentIds, ref fileIterIds, ref allowEdits, ref defaultRoutingId,
                    ref defaultRouting, ref defaultWorkflow);

            return new Connectivity.Web.Services.Objects.v16.ChangeOrderGroup(changeOrder, itemRevisionIds, attachmentIds,
                fileIterIds, allowEdits, defaultRoutingId, defaultRouting, defaultWorkflow);
        }

        /// <summary>
        /// For the Routing Work Flow. This method iterate all the persons, who are participants in routing system.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllChangeOrderParticipants")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderParticipant[] GetAllChangeOrderParticipants()
        {
            // ToArray converts every participant the process service returns. This operation takes
            // no arguments, so it applies no filtering.
            return Connectivity.Web.Services.Objects.v16.ChangeOrderParticipant.ToArray(changeOrderService.GetAllChangeOrderParticipants());
        }

        /// <summary>
        /// Gets all available ChangeOrder Routings based a particular workflow.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRoutingsByWorkflowId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.Routing[] GetRoutingsByWorkflowId(long workflowId)
        {
            // This operation maps to the process method GetRoutings and converts the returned
            // routings to wire objects.
            return Connectivity.Web.Services.Objects.v16.Routing.ToArray(changeOrderService.GetRoutings(workflowId));
        }

        /// <summary>
        /// Gets the roles that are available in a particular ChangeOrder Workflow.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRoutingRoleDefinitionsByWorkflowId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.RoutingRoleDef[] GetRoutingRoleDefinitionsByWorkflowId(long workflowId)
        {
            // The process call returns role definitions as three ArrayLists filled through ref.
            // RoutingRoleDef.ToArray builds the wire objects from all three together, so the lists
            // are read side by side.
            System.Collections.ArrayList roleIds = null;
            System.Collections.ArrayList sysNames = null;
            System.Collections.ArrayList names = null;
            changeOrderService.GetRoutingRoleDefs(workflowId, ref roleIds, ref sysNames, ref names);
            return Connectivity.Web.Services.Objects.v16.RoutingRoleDef.ToArray(roleIds, sysNames, names);
        }

        /// <summary>
        /// Returns the members of a routing.  In addition to the list of users returned, role definitions
        /// are also returned which tell the specific roles assigned to a particular user.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRoutingMembersByRoutingId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers GetRoutingMembersByRoutingId(long routingId)
        {
            // There are five output collections. memberIds and allRoleIds, which is an array of
            // lists, come first, followed by roleIds, sysNames and names, named like the three
            // lists in GetRoutingRoleDefinitionsByWorkflowId. All five are filled by the process
            // call and go into RoutingMembers by position.
            ArrayList memberIds = null;
            ArrayList[] allRoleIds = null;
            ArrayList roleIds = null;
            ArrayList sysNames = null;
            ArrayList names = null;

            changeOrderService.GetRoutingMembersByRoutingId(routingId, ref memberIds,
                ref allRoleIds, ref roleIds, ref sysNames, ref names);
            return new Connectivity.Web.Services.Objects.v16.RoutingMembers(memberIds,
                allRoleIds, roleIds, sysNames, names);
        }

        /// <summary>
        /// Returns the Memebers of a routing list, together with respective
        /// role definitions and the members' right on change orders.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "GetRoutingMembersByChangeOrderId")]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers GetRoutingMembersByChangeOrderId(long changeOrderId)
        {

            // These are the same five output collections as in GetRoutingMembersByRoutingId. Here
            // the process service looks the routing up from a change order id rather than a
            // routing id.
            ArrayList memberIds = null;
            ArrayList[] allRoleIds = null;
            ArrayList roleIds = null;
            ArrayList sysNames = null;
            ArrayList names = null;

            changeOrderService.GetRoutingMembersByChangeOrderId(changeOrderId,
                ref memberIds, ref allRoleIds, ref roleIds, ref sysNames, ref names);
            return new Connectivity.Web.Services.Objects.v16.RoutingMembers(memberIds, allRoleIds, roleIds,
                sysNames, names);
        }

        /// <summary>
        /// Adds new Routing List and Role Definition.Member is required, but roleId is optional.
        /// </summary>
        [OperationContract(Action = UriUID + "AddRouting")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.Routing AddRouting(long workflowId, string routingName,
            bool reqAllApproval, Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] members)
        {

            // Members are split into a node id list and a role id list before the process call.
            // The result is wrapped only when it is non-null, so a null routing from the process
            // layer reaches the client as null.
            ArrayList nodeIds = null;
            ArrayList roleIds = null;
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap.FromArray(members, ref nodeIds, ref roleIds);
            Connectivity.Process.Objects.Routing routing = changeOrderService.AddRouting(workflowId, routingName,
                reqAllApproval, nodeIds, roleIds);
            Connectivity.Web.Services.Objects.v16.Routing wsRouting = null;
            if (routing != null)
            {
                wsRouting = new Connectivity.Web.Services.Objects.v16.Routing(routing);
            }
            return wsRouting;
        }

        /// <summary>
        /// Deletes Routing and Role Definition.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteRouting")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void DeleteRouting(long routingId)
        {
            // The routing id goes straight to the process delete. Nothing is returned or checked
            // here.
            changeOrderService.DeleteRouting(routingId);
        }

        /// <summary>
        /// Sets the default ChangeOrder Routing for a ChangeOrderWorkflow.
        /// </summary>
        [OperationContract(Action = UriUID + "SetDefaultRouting")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SetDefaultRouting(long routingId)
        {
            // This only forwards the routing id. The process layer decides which workflow's
            // default routing it becomes.
            changeOrderService.SetDefaultRouting(routingId);
        }

        /// <summary>
        /// Update roup requireAll setting and active status.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "UpdateRouting")]
        public Connectivity.Web.Services.Objects.v16.Routing UpdateRouting(long routingId, bool reqAllApproval, bool active)
        {
            // As in AddRouting, a null process result is sent back as null rather than wrapped.
            Connectivity.Process.Objects.Routing routing = changeOrderService.UpdateRouting(routingId, reqAllApproval, active);
            Connectivity.Web.Services.Objects.v16.Routing wsRouting = null;
            if (routing != null)
            {
                wsRouting = new Connectivity.Web.Services.Objects.v16.Routing(routing);
            }
            return wsRouting;
        }

        /// <summary>
        /// Updates all Role Definitions for a particular Routing.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "UpdateRoutingMembers")]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers UpdateRoutingMembers(long routingId,
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] addMembers,
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] delMembers)
        {

            // Added and removed members are both applied in one AlterRoutingMembers call. That
            // call also fills the five output collections, so the reply reflects the membership
            // after the change without a second read.
            ArrayList addNodeIds = null;
            ArrayList addRoleIds = null;
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap.FromArray(addMembers, ref addNodeIds, ref addRoleIds);

            ArrayList delNodeIds = null;
            ArrayList delRoleIds = null;
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap.FromArray(
               delMembers, ref delNodeIds, ref delRoleIds);

            ArrayList memberIds = null;
            ArrayList[] allRoleIds = null;
            ArrayList roleIds = null;
            ArrayList sysNames = null;
            ArrayList names = null;
            changeOrderService.AlterRoutingMembers(routingId, addNodeIds,
                addRoleIds, delNodeIds, delRoleIds, ref memberIds,
                ref allRoleIds, ref roleIds, ref sysNames, ref names);

            return new Connectivity.Web.Services.Objects.v16.RoutingMembers(memberIds,
                allRoleIds, roleIds, sysNames, names);
        }

        /// <summary>
        /// Updates the Routing Members on a particular Change Order.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateChangeOrderRoutingMembers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.RoutingMembers UpdateChangeOrderRoutingMembers(long changeOrderId,
            long routingId, Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] addMembers,
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] delMembers)
        {

            // This has the same shape as UpdateRoutingMembers but is scoped to a change order,
            // with routingId as an extra argument. The process call is UpdateChangeOrderRouting.
            ArrayList addNodeIds = null;
            ArrayList addRoleIds = null;
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap.FromArray(addMembers, ref addNodeIds, ref addRoleIds);

            ArrayList delNodeIds = null;
            ArrayList delRoleIds = null;
            Connectivity.Web.Services.Objects.v16.RoutingRoleMap.FromArray(
               delMembers, ref delNodeIds, ref delRoleIds);

            ArrayList memberIds = null;
            ArrayList[] allRoleIds = null;
            ArrayList roleIds = null;
            ArrayList sysNames = null;
            ArrayList names = null;
            changeOrderService.UpdateChangeOrderRouting(changeOrderId, routingId,
                addNodeIds, addRoleIds, delNodeIds, delRoleIds, ref memberIds,
                ref allRoleIds, ref roleIds, ref sysNames, ref names);

            return new Connectivity.Web.Services.Objects.v16.RoutingMembers(memberIds,
                allRoleIds, roleIds, sysNames, names);
        }

        /// <summary>
        /// Adds new ChangeOrder Numbering Scheme to vault.
        /// </summary>
        [OperationContract(Action = UriUID + "AddNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme AddNumberingScheme(string name,
            string description, bool isDefault, int startNumber, int numberFieldLength, bool workgroupLabelFieldIncluded)
        {

            // The start number, field length and workgroup flag are passed in with the create
            // call.
            NumberingScheme scheme =
                changeOrderService.AddNumberingScheme(name, description, isDefault, startNumber, numberFieldLength, workgroupLabelFieldIncluded);

            // The number settings are read back from the process service by the new scheme's id.
            // The reply therefore carries the values the process layer holds after the create, not
            // simply the values the client sent.
            if (scheme != null)
            {
                // get the scheme properties aand return them
                int startNo, numDigits;
                // This local needs a distinct name, because C# does not allow a local variable to
                // reuse the name of the method parameter workgroupLabelFieldIncluded.
                bool workgroupLabelFieldIncluded2;
                changeOrderService.GetChangeOrderNumberSchemeProperties(scheme.Id,
                    out startNo, out numDigits, out workgroupLabelFieldIncluded2);

                return new Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme(scheme.Id, scheme.Name, scheme.Description,
                    scheme.IsDefault, scheme.IsInUse, startNo, numDigits, workgroupLabelFieldIncluded2);
            }
            // When the process service returns no scheme, the reply is null and no property lookup
            // is made.
            return null;
        }

        /// <summary>
        /// Updates the ChangeOrder Numbering Scheme.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void UpdateNumberingScheme(Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme scheme)
        {

            // The wire scheme's identity, name, description, default flag and in-use flag are
            // copied into a process NumberingScheme whose last constructor argument is null. The
            // start number, field length and workgroup flag are not part of that object.
            NumberingScheme changeOrderScheme = null;
            if (scheme != null)
            {
                //As of Vault 2010, the UPDATE only updates the schehme
                //NOT the scheme properties (start number, num digits.
                //To do this, you must use SetChangeOrderNumberSchemeProperties
                changeOrderScheme = new NumberingScheme(scheme.m_id, scheme.m_name, scheme.m_description, scheme.m_isDefault, scheme.m_isInUse, null);
            }

            changeOrderService.UpdateNumberingScheme(changeOrderScheme);
            // The number settings are written by a second, separate call after the scheme update.
            // This layer does not wrap the two calls together, so the second call runs only after
            // the first has returned.
            changeOrderService.SetChangeOrderNumberSchemeProperties(scheme.m_id, scheme.m_startNumber, scheme.m_numberFieldLength, scheme.m_workgroupLabelFieldIncluded);
        }

        /// <summary>
        /// Deletes a particular ChangeOrder Numbering Scheme.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void DeleteNumberingScheme(long numberingSchemeId)
        {
            changeOrderService.DeleteNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Sets multiple ChangeOrder Numbering Schemes to active which also sets
        /// the schemes to default mode and non-default mode.
        /// </summary>
        [OperationContract(Action = UriUID + "ActivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] ActivateNumberingSchemes(long[] numberingSchemeIdArray)
        {

            // The process call returns the affected schemes. Each scheme is then reread for its
            // number settings with one extra call per scheme; for example, three activated schemes
            // cost three more lookups.
            NumberingScheme[] schemes = changeOrderService.ActivateNumberingScheme(numberingSchemeIdArray);

            //get the updated schemes to return to the client
            Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] wsSchemes = null;
            // A null or empty process result returns null to the client, not an empty array.
            // Callers must treat a null reply as no schemes.
            if (schemes != null && schemes.Length > 0)
            {
                wsSchemes = new Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[schemes.Length];

                for (int i = 0; i < schemes.Length; i++)
                {
                    NumberingScheme updatedScheme = schemes[i];

                    // get the scheme properties aand return them
                    int startNo, numDigits;
                    bool workgroupLabelFieldIncluded;
                    changeOrderService.GetChangeOrderNumberSchemeProperties(updatedScheme.Id,
                        out startNo, out numDigits, out workgroupLabelFieldIncluded);

                    // Identity and flags come from the updated scheme, while the start number,
                    // digit count and workgroup flag come from the lookup just made.
                    wsSchemes[i] = new Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme(updatedScheme.Id, updatedScheme.Name,
                        updatedScheme.Description, updatedScheme.IsDefault, updatedScheme.IsInUse, startNo, numDigits, workgroupLabelFieldIncluded);
                }
            }
            return wsSchemes;
        }

        /// <summary>
        /// Sets multiple ChangeOrder Numbering Schemes to inactive which also sets
        /// the schemes to non-default mode.
        /// </summary>
        [OperationContract(Action = UriUID + "DeactivateNumberingSchemes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] DeactivateNumberingSchemes(long[] numberingSchemeIdArray)
        {

            // This uses the same read-back pattern as ActivateNumberingSchemes, with one property
            // lookup per scheme returned by the deactivate call.
            NumberingScheme[] schemes = changeOrderService.DeactivateNumberingScheme(numberingSchemeIdArray);

            //get the updated schemes to return to the client
            Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] wsSchemes = null;
            // A null or empty result again yields null rather than an empty array.
            if (schemes != null && schemes.Length > 0)
            {
                wsSchemes = new Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[schemes.Length];

                for (int i = 0; i < schemes.Length; i++)
                {
                    NumberingScheme updatedScheme = schemes[i];

                    // get the scheme properties aand return them
                    int startNo, numDigits;
                    bool workgroupLabelFieldIncluded;
                    changeOrderService.GetChangeOrderNumberSchemeProperties(updatedScheme.Id,
                        out startNo, out numDigits, out workgroupLabelFieldIncluded);

                    wsSchemes[i] = new Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme(updatedScheme.Id, updatedScheme.Name,
                        updatedScheme.Description, updatedScheme.IsDefault, updatedScheme.IsInUse, startNo, numDigits, workgroupLabelFieldIncluded);
                }
            }
            return wsSchemes;
        }

        /// <summary>
        /// Sets the default ChangeOrder Numbering Scheme.
        /// </summary>
        [OperationContract(Action = UriUID + "SetDefaultNumberingScheme")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SetDefaultNumberingScheme(long numberingSchemeId)
        {
            changeOrderService.SetDefaultNumberingScheme(numberingSchemeId);
        }

        /// <summary>
        /// Gets all of the ChangeOrder Numbering Schemes of a specified category.
        /// </summary>
        [OperationContract(Action = UriUID + "GetNumberingSchemesByType")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] GetNumberingSchemesByType(Connectivity.Core.Objects.NumSchmType category)
        {

            // This follows the same read-back loop as the activate and deactivate operations.
            // Scheme fields come from the list, and the number settings come from a lookup per
            // scheme.
            NumberingScheme[] schemes = changeOrderService.GetNumberingSchemes(category);
            Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[] wsSchemes = null;
            // When no scheme of the category exists, the reply is null, not a zero-length array.
            if (schemes != null && schemes.Length > 0)
            {
                wsSchemes = new Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme[schemes.Length];
                for (int i = 0; i < schemes.Length; i++)
                {
                    int startNum;
                    int numDigits;
                    bool workgroupLabelFieldIncluded;
                    NumberingScheme scheme = schemes[i];
                    changeOrderService.GetChangeOrderNumberSchemeProperties(
                        scheme.Id, out startNum, out numDigits, out workgroupLabelFieldIncluded);
                    wsSchemes[i] = new Connectivity.Web.Services.Objects.v16.ChangeOrderNumberingScheme(scheme.Id,
                        scheme.Name, scheme.Description, scheme.IsDefault, scheme.IsInUse,
                        startNum, numDigits, workgroupLabelFieldIncluded);
                }
            }

            return wsSchemes;
        }

        /// <summary>
        /// Returns the formatted change order number as a string.
        /// </summary>
        [OperationContract(Action = UriUID + "GetChangeOrderNumberBySchemeId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public string GetChangeOrderNumberBySchemeId(long schemeId)
        {
            // The formatted number is produced entirely by the process layer from the scheme id;
            // no formatting happens here.
            return changeOrderService.GetChangeOrderNumber(schemeId);
        }


        /// <summary>
        /// Gets all ChangeOrder -> Item associated property definitions.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllChangeOrderAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] GetAllChangeOrderAssociationPropertyDefinitions()
        {
            // This uses the property service rather than the change order service. The process
            // method GetItemPropertyDefinitions supplies the definitions that ToArray converts.
            return Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition.ToArray(propertyService.GetItemPropertyDefinitions());
        }

        /// <summary>
        /// Delete ChangeOrder -> Item associated property definitions.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteChangeOrderAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void DeleteChangeOrderAssociationPropertyDefinitions(long[] propertyDefIds)
        {
            // The deletion is delegated to the property service's item-association definition
            // delete, with the ids passed unchanged.
            propertyService.DeleteItemUserDefinedPropertyDefinitions(propertyDefIds);
        }

        /// <summary>
        /// Delete ChangeOrder property definitions.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteChangeOrderPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void DeleteChangeOrderPropertyDefinitions(long[] propertyDefIDs)
        {
            // This is a separate property service method from the association definition delete
            // above, again with the ids passed unchanged.
            propertyService.DeleteUserDefinedPropertyDefinitions(propertyDefIDs);
        }

        /// <summary>
        /// Gets all the ChangeOrder -> Item association properties for the specified AssociationPropDefIds and ChangeOrderIds.
        /// </summary>
        [OperationContract(Action = UriUID + "GetChangeOrderAssociationProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v17.AssociationPropertyItem[] GetChangeOrderAssociationProperties(
            long[] changeOrderIds, long[] propertyListIds, long[] itemListIds)
        {
            // The three id arrays pass unchanged to the property service. The results use the same
            // wire association type that AddChangeOrder and UpdateChangeOrder accept as input.
            return Connectivity.Web.Services.Objects.v17.AssociationPropertyItem.ToArray(propertyService.GetItemPropertiesByChangeOrderIdsAndItemIds(changeOrderIds, propertyListIds, itemListIds));
        }

        /// <summary>
        /// Returns an array of ChangeOrders that meet the search criteria.
        /// </summary>
        [OperationContract(Action = UriUID + "FindChangeOrdersBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder[] FindChangeOrdersBySearchConditions(Connectivity.Web.Services.Objects.v17.SearchCondition[] searchConditions,
            Connectivity.Web.Services.Objects.v16.SortCondition[] sortConditions, ref string bookmark, out Connectivity.Web.Services.Objects.v17.SearchStatus searchstatus)
        {
            // The search and sort conditions are converted inline as arguments. The bookmark is
            // passed by ref all the way to the process call, so the value the process layer writes
            // back is the value the client receives.
            Connectivity.Core.Objects.SearchStatus coreStatus;
            Connectivity.Web.Services.Objects.v16.ChangeOrder[] objectReturn =
                Connectivity.Web.Services.Objects.v16.ChangeOrder.ToArray(changeOrderService.FindChangeOrdersBySearchConditions(
                    Connectivity.Web.Services.Objects.v17.SearchCondition.FromArray(searchConditions),
                    Connectivity.Web.Services.Objects.v16.SortCondition.FromArray(sortConditions), ref bookmark, out coreStatus));


            // The out status is assigned only after the search returns. It is built from the
            // process layer's status value.
            searchstatus = new Connectivity.Web.Services.Objects.v17.SearchStatus(coreStatus);
            return objectReturn;
        }

        /// <summary>
        /// Returns a given ChangeOrder's ActivityHistory array.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "GetActivityHistoryByChangeOrderId")]
        public Connectivity.Web.Services.Objects.v16.ActivityHistory[] GetActivityHistoryByChangeOrderId(long changeOrderId)
        {
            // The activity history array from the process service is converted element by element
            // through ToArray.
            return Connectivity.Web.Services.Objects.v16.ActivityHistory.ToArray(changeOrderService.GetChangeOrderActivityHistory(changeOrderId));
        }


        /// <summary>
        /// Rollback the life cycle state of multiple items to the their old states
        /// (before the associated ChangeOrder was invlusded to change the state).
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "RollbackItemLifeCycleStates")]
        public Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(long changeOrderId, long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            // The item master ids and the same-file flag are forwarded as given. The process
            // result is wrapped in a RollbackItemLifeCycleStatesInfo for the client.
            return new Connectivity.Web.Services.Objects.v16.RollbackItemLifeCycleStatesInfo(changeOrderService.RollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile));
        }

        /// <summary>
        /// Commit the rollback item life cycle states process. This will generate a record
        /// in ItemVersion life cycle history.
        /// </summary>
        [OperationContract(Action = UriUID + "CommitRollbackItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void CommitRollbackItemLifeCycleStates(long changeOrderId, long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            // This takes the same item list and same-file flag as RollbackItemLifeCycleStates, so
            // a client can pass back the set it just rolled back.
            changeOrderService.CommitRollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile);
        }

        /// <summary>
        /// Undo the rollback item life cycle states process.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "UndoRollbackItemLifeCycleStates")]
        public void UndoRollbackItemLifeCycleStates(long[] itemMasterIds, bool alsoApplyToItemsInSameFile)
        {
            // This forwards the same kind of item list and flag to the process undo. Nothing is
            // returned.
            changeOrderService.UndoRollbackItemLifeCycleStates(itemMasterIds, alsoApplyToItemsInSameFile);
        }

        /// <summary>
        /// Returns all available life cycle definitions.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "GetAllLifeCycleDefinitions")]
        public Connectivity.Web.Services.Objects.v16.LifeCycleDef[] GetAllLifeCycleDefinitions()
        {
            // The process service returns an untyped ArrayList, which ToArray converts to wire
            // life cycle definitions.
            ArrayList lifeCycleDefs = changeOrderService.GetLifeCycleDefs();
            return Connectivity.Web.Services.Objects.v16.LifeCycleDef.ToArray(lifeCycleDefs);
        }


        /// <summary>
        /// Edit locks the specified item revisions.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "EditItemLifeCycleStates")]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] EditItemLifeCycleStates(long changeOrderId, long[] itemRevisionIds)
        {
            // The process result is an ArrayList of revisions. ToArray converts it to wire item
            // revisions for the reply.
            ArrayList itemRevisions = changeOrderService.EditItemLifeCycleStates(changeOrderId, itemRevisionIds);
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(itemRevisions);
        }

        /// <summary>
        /// Sets the lifecycle states of the specified items.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "UpdateItemLifeCycleStates")]
        public Connectivity.Web.Services.Objects.v16.ItemRevision[] UpdateItemLifeCycleStates(long changeOrderId, long[] itemIds, long lifeCycleState, bool applyToChildren, bool skipRevBump,
                                                                                        out Connectivity.Web.Services.Objects.v16.ProductRestrictions primaryRestrictions,
                                                                                        out Connectivity.Web.Services.Objects.v16.ProductRestrictions warnings,
                                                                                        out Connectivity.Web.Services.Objects.v16.ProductRestrictions optionalRestrictions,
                                                                                        out Connectivity.Web.Services.Objects.v16.ItemRevision[] optionalItems)
        {

            // One process call yields a results object, and its five parts are split here. The
            // primary items become the return value, and the primary restrictions, warnings,
            // optional restrictions and optional items go to the four out parameters, each
            // restriction set wrapped in its own ProductRestrictions.
            SetItemLifeCycleStateResults results = changeOrderService.SetItemLifeCycleStates(
                changeOrderId, itemIds, lifeCycleState, applyToChildren, skipRevBump);
            primaryRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.PrimaryRestrictions);
            warnings = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.Warnings);
            optionalRestrictions = new Connectivity.Web.Services.Objects.v16.ProductRestrictions(results.OptionalRestrictions);
            optionalItems = Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(results.OptionalItems);
            return Connectivity.Web.Services.Objects.v16.ItemRevision.ToArray(results.PrimaryItems);
        }

        /// <summary>
        /// Allows an application to commit the
        /// Life Cycle State raise during a given ChangeOrder
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        [OperationContract(Action = UriUID + "CommitItemLifeCycleStates")]
        public void CommitItemLifeCycleStates(long changeOrderId, Connectivity.Web.Services.Objects.v16.ItemRevision[] itemRevisions)
        {
            // The wire revisions are converted back to product revisions, the reverse of the
            // ToArray calls used when returning them. A client can therefore commit revisions it
            // received from UpdateItemLifeCycleStates.
            Connectivity.Product.Objects.ItemRevision[] productItemRevisions
                = Connectivity.Web.Services.Objects.v16.ItemRevision.FromArray(itemRevisions);
            changeOrderService.CommitItemLifeCycleStates(changeOrderId, productItemRevisions);
        }

        /// <summary>
        /// Allows an application to undo the life cycle state updates during a given ChangeOrder
        /// </summary>
        [OperationContract(Action = UriUID + "UndoItemLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void UndoItemLifeCycleStates(long changeOrderId, long[] itemIds)
        {
            // The change order id and item ids go to the process undo unchanged.
            changeOrderService.UndoItemLifeCycleStates(changeOrderId, itemIds);
        }

        /// <summary>
        /// Allows an application to ask for if the lifecycle state should be
        /// set to review before a change order can be released.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRequireReviewLifeCycleStateBeforeChangeOrderReview")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public bool GetRequireReviewLifeCycleStateBeforeChangeOrderReview()
        {
            // This reads a single flag from the process service.
            // SetRequireReviewLifeCycleStateBeforeChangeOrderReview below writes the same setting.
            return changeOrderService.GetRequireReviewLifeCycleStateBeforeChangeOrderReview();
        }

        /// <summary>
        /// Allows an application to set if the lifecycle state should be
        /// set to review before a change order can be released.
        /// </summary>
        [OperationContract(Action = UriUID + "SetRequireReviewLifeCycleStateBeforeChangeOrderReview")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SetRequireReviewLifeCycleStateBeforeChangeOrderReview(bool requireReview)
        {
            // This writes the flag that the getter above reads back.
            changeOrderService.SetRequireReviewLifeCycleStateBeforeChangeOrderReview(requireReview);
        }

        /// <summary>
        /// Returns all available, active ChangeOrder Workflows.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllActiveWorkflows")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.Workflow[] GetAllActiveWorkflows()
        {
            // The active workflows arrive as an untyped ArrayList and are converted by
            // Workflow.ToArray.
            ArrayList workflows = changeOrderService.GetAllActiveWorkflows();
            return Connectivity.Web.Services.Objects.v16.Workflow.ToArray(workflows);
        }

        /// <summary>
        /// Returns the default ChangeOrderWorkflow.
        /// </summary>
        [OperationContract(Action = UriUID + "GetDefaultWorkflow")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.Workflow GetDefaultWorkflow()
        {
            // The process default workflow is wrapped in a wire Workflow with no further
            // processing.
            ChangeOrderWorkflow workflow = changeOrderService.GetDefaultWorkflow();
            return new Connectivity.Web.Services.Objects.v16.Workflow(workflow);
        }

        /// <summary>
        /// Sets the default ChangeOrderWorkflow.
        /// </summary>
        [OperationContract(Action = UriUID + "SetDefaultWorkflow")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SetDefaultWorkflow(long workflowId)
        {
            // This only forwards the id; GetDefaultWorkflow above reads the setting back.
            changeOrderService.SetDefaultWorkflow(workflowId);
        }

        /// <summary>
        /// Gets the details of a ChangeOrder Workflow based on the workflowId.
        /// </summary>
        [OperationContract(Action = UriUID + "GetWorkflowInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.WorkflowInfo GetWorkflowInfo(long workflowId)
        {
            // State ids and state infos come back as two ArrayLists through ref and go into
            // WorkflowInfo together.
            ArrayList stateIds = null;
            ArrayList stateInfos = null;
            changeOrderService.GetWorkflowInfo(workflowId, ref stateIds, ref stateInfos);
            return new Connectivity.Web.Services.Objects.v16.WorkflowInfo(stateIds, stateInfos);
        }

        /// <summary>
        /// Gets the folder id of the markup folder used for change order
        /// snapshot creation.
        /// </summary>
        [OperationContract(Action = UriUID + "GetChangeOrderMarkupFolderId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public long GetChangeOrderMarkupFolderId()
        {
            // This returns the folder id exactly as the process service stores it.
            // SetChangeOrderMarkupFolderId below writes the same value.
            return changeOrderService.GetChangeOrderMarkupFolderId();
        }

        /// <summary>
        /// Sets the folder id of the markup folder used for change order
        /// snapshot creation.
        /// </summary>
        [OperationContract(Action = UriUID + "SetChangeOrderMarkupFolderId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SetChangeOrderMarkupFolderId(long folderId)
        {
            // This writes the folder id that the getter above reads.
            changeOrderService.SetChangeOrderMarkupFolderId(folderId);
        }
        /// <summary>
        /// Gets the Change Order markup folder configuration settings.
        /// </summary>
        [OperationContract(Action = UriUID + "GetChangeOrderMarkupFolderConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderMarkupFolderConfig GetChangeOrderMarkupFolderConfiguration()
        {
            // Unlike most results here, the process value is converted with a cast rather than
            // wrapped by a wire constructor.
            return (Connectivity.Web.Services.Objects.v16.ChangeOrderMarkupFolderConfig)changeOrderService.GetChangeOrderMarkupFolderConfiguration();
        }

        /// <summary>
        /// Sets the ChangeOrderMarkupFolderConfig settings.
        /// </summary>
        [OperationContract(Action = UriUID + "SetChangeOrderMarkupFolderConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void SetChangeOrderMarkupFolderConfiguration(Connectivity.Web.Services.Objects.v16.ChangeOrderMarkupFolderConfig config)
        {
            // The wire configuration object is passed straight to the process service without
            // conversion.
            changeOrderService.SetChangeOrderMarkupFolderConfiguration(config);
        }

        /// <summary>
        /// Add a comment.
        /// </summary>
        [OperationContract(Action = UriUID + "AddComment")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void AddComment(long changeOrderId, Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            Connectivity.Web.Services.Objects.v16.ForumMessageEmail[] notifyEmails)
        {
            // This uses the same optional conversion as the other comment-bearing operations.
            // Comments and emails are converted only when present, and the message array and
            // ArrayList array are passed on side by side.
            ForumMessage[] cfm = null;
            ArrayList[] alpfi = null;
            if (addComments != null)
            {
                Connectivity.Web.Services.Objects.v16.ForumMessageGroup.FromArray(addComments, ref cfm, ref alpfi);
            }

            ForumMessageEmail[] fme = null;
            if (notifyEmails != null)
            {
                fme = Connectivity.Web.Services.Objects.v16.ForumMessageEmail.FromArray(notifyEmails);
            }
            changeOrderService.AddComment(changeOrderId, cfm, alpfi, fme);
        }

        /// <summary>
        /// Add markup on a file.
        /// </summary>
        [OperationContract(Action = UriUID + "AddMarkup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void AddMarkup(long changeOrderId, long[] addFileIds,
            Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] addComments,
            Connectivity.Web.Services.Objects.v16.ForumMessageEmail[] notifyEmails)
        {
            // The file ids pass through unchanged. Comments and emails are converted only when
            // they are non-null, as in AddComment.
            ForumMessage[] cfm = null;
            ArrayList[] alpfi = null;
            if (addComments != null)
            {
                Connectivity.Web.Services.Objects.v16.ForumMessageGroup.FromArray(addComments, ref cfm, ref alpfi);
            }

            ForumMessageEmail[] fme = null;
            if (notifyEmails != null)
            {
                fme = Connectivity.Web.Services.Objects.v16.ForumMessageEmail.FromArray(notifyEmails);
            }

            changeOrderService.AddMarkup(changeOrderId, addFileIds, cfm, alpfi, fme);
        }

        /// <summary>
        /// All three arguments are forwarded unchanged to the process method of the same name, and
        /// its long array is returned as is.
        /// </summary>
        [OperationContract(Action = UriUID + "GetUnreleasedChildMasterIDsByItemMasterIDs")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public long[] GetUnreleasedChildMasterIDsByItemMasterIDs(long changeOrderId, long[] itemMasterIds, bool recursive)
        {
            return changeOrderService.GetUnreleasedChildMasterIDsByItemMasterIDs(changeOrderId, itemMasterIds, recursive);
        }

        /// <summary>
        /// Returns the change orders 
        /// </summary>
        [OperationContract(Action = UriUID + "GetChangeOrderLiteWorklistForCurrentUser")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrderLite[] GetChangeOrderLiteWorklistForCurrentUser()
        {
            // This is the lite counterpart of GetChangeOrderWorklistForCurrentUser. It takes no
            // user argument and converts the process results with ChangeOrderLite.ToArray.
            return Connectivity.Web.Services.Objects.v16.ChangeOrderLite.ToArray(changeOrderService.GetChangeOrderLiteWorklist());
        }

        /// <summary>
        /// Returns the change orders by the ids
        /// </summary>
        [OperationContract(Action = UriUID + "GetChangeOrdersByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v16.ChangeOrder[] GetChangeOrdersByIds(long[] changeOrderIds)
        {
            // The id array goes to the process service in one call, and the returned change orders
            // are converted together.
            return Connectivity.Web.Services.Objects.v16.ChangeOrder.ToArray(changeOrderService.GetChangeOrdersByIds(changeOrderIds));
        }

        /// <summary>
        /// Test if Vault message email is enabled.
        /// </summary>
        [OperationContract(Action = UriUID + "CheckMessageEmailEnabled")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public bool CheckMessageEmailEnabled()
        {
            // This returns the process service's flag unchanged.
            return changeOrderService.CheckMessageEmailEnabled();
        }

        /// <summary>
        /// Get email body for a specified change order.
        /// </summary>
        [OperationContract(Action = UriUID + "GetEmailBodyByChangeOrderId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public string GetEmailBodyByChangeOrderId(long changeOrderId, string changeOrderNumber, string stateName, bool excludeRelatedObjects)
        {
            // All four arguments are forwarded, and the body string is built entirely by the
            // process layer.
            return changeOrderService.GetEmailBodyByChangeOrderId(changeOrderId, changeOrderNumber, stateName, excludeRelatedObjects);
        }

        /// <summary>
        /// Check if the users and associated roles are allowed in the routing
        /// </summary>
        [OperationContract(Action = UriUID + "IsUserAllowedInRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public bool IsUserAllowedInRole(long routingId, Connectivity.Web.Services.Objects.v16.RoutingRoleMap[] members)
        {
            // The members are flattened into two lists, one element per member at the same index.
            // For example, members {user 5, roles [1,2]} and {user 9, roles [3]} give userList
            // [5,9] and roleList [[1,2],[3]].
            List<long> userList = new List<long>();
            List<List<long>> roleList = new List<List<long>>();
            foreach (Connectivity.Web.Services.Objects.v16.RoutingRoleMap member in members)
            {
                userList.Add(member.m_userId);
                // Each member's role ids are copied into a new list, so roleList holds one
                // independent list per member, aligned with that member's entry in userList.
                roleList.Add(new List<long>(member.m_roleIds));
            }

            return changeOrderService.IsUserAllowedInRole(routingId, userList, roleList);
        }

        /// <summary>
        /// Allows the UI to update the state change time transition job type
        /// values.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateChangeOrderStateTransitionJobTypes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public void UpdateChangeOrderStateTransitionJobTypes(long stateId, long activityId, string[] jobTypes)
        {
            // The state id, activity id and job type strings are forwarded unchanged to the
            // process update.
            changeOrderService.UpdateChangeOrderStateTransitionJobTypes(stateId, activityId, jobTypes);
        }

        /// <summary>
        /// Returns the job types associated with ChangeOrder state transition time.
        /// </summary>
        [OperationContract(Action = UriUID + "GetJobTypesByChangeOrderStateTransitionIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.Out)]
        public Connectivity.Web.Services.Objects.v17.StringArray[] GetJobTypesByChangeOrderStateTransitionIds(long[] stateIds, long[] activityIds)
        {
            // The process service returns a nested list of strings. StringArray.ToArray converts
            // it into an array of wire StringArray objects for the reply.
            List<List<string>> strings = changeOrderService.GetJobTypesByChangeOrderStateTransitionIds(stateIds, activityIds);
            return Connectivity.Web.Services.Objects.v17.StringArray.ToArray(strings);
        }

        #endregion
    }
}
