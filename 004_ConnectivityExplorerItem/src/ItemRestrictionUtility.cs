/*
 * Turns item restrictions and item client exceptions into messages for the user. HandleException
 * is the entry point. An ItemClientException goes to ShowErrorForm. Any other exception is parsed
 * into ExceptionRestriction objects and, when there are some, passed to GenerateRestrictionForm.
 * That method builds a RestrictionsDialog from the pairs made by GetRestrictionReasonPairs, then
 * lets SetMessagesByOperation pick the dialog's title and texts from the operation code.
 * GetRestrictionReasonPairs maps each restriction to a heading and a reason through
 * GenerateRestrictionAndReason and merges entries that share a heading. CheckItemRestriction
 * builds a change-order restriction on the client, with the same parameter layout that
 * GenerateRestrictionAndReason reads.
 */
namespace Connectivity.Explorer.Item
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Autodesk.DataManagement.Client.Framework.Currency;
    using Autodesk.DataManagement.Client.Framework.Forms;
    using Autodesk.DataManagement.Client.Framework.Library;

    using Connectivity.Application.VaultBase;
    using Connectivity.Explorer.Document;
    using Connectivity.Explorer.Framework;
    using Connectivity.Services.Item;
    using Connectivity.Services.ChangeOrder;

    using RestrictionsDialog = Connectivity.Explorer.Framework.RestrictionsDialog;

    /// <summary>
    /// Implementation of ItemRestrictionUtil
    /// </summary>
    public class ItemRestrictionUtility
    {
        /// <summary>How an exception is translated into restriction messages (the operation it came from).</summary>
        public enum ExceptionTranslationExceptionType
        {
            /// <summary>
            /// The single member holds the numeric value of ProductOperations.ChangeItemLifeCycle.
            /// Cast to long and passed as an opCode, it makes SetMessagesByOperation choose the
            /// bulk restriction title, info and listing texts.
            /// </summary>
            TranslateLifeCycleException = ProductOperations.ChangeItemLifeCycle
        }

        /// <summary>
        /// Operation code that allows an administrator to override delete restrictions.
        /// </summary>
        private const long AdminDeleteOverrideOperation = 223L;

        #region public method

        /// <summary>
        /// Method to handle exceptions that might be thrown in to the user.
        /// </summary>
        /// <param name="ex">
        /// Exception thrown from not checked in property EE layer.
        /// </param>
        /// <param name="opCode">
        /// Value of operation which is needed to display approriate message for
        /// the user. Can set to -1 in case for no detail operation message.
        /// </param>
        public static void HandleException(Exception ex, long opCode = -1)
        {
            // Parsing happens before the type check, so it runs for every exception. The parsed
            // list is only used on the path for exceptions that are not ItemClientException.
            IList<ExceptionRestriction> restrictions = ExceptionParser.GetRestrictions(ex);

            // Item client exceptions carry their own restriction code. They are shown as a plain
            // message box, not a restrictions dialog, whatever the parsed list holds.
            if (ex is ItemClientException)
            {
                // The opCode is passed along unchanged; the message chosen there depends only on
                // the exception's Code.
                ItemRestrictionUtility.ShowErrorForm((ItemClientException)ex, opCode);
            }
            else
            {
                // With no parsed restrictions there is nothing to list, so the exception falls
                // back to the library's generic error display.
                if (restrictions.Count == 0)
                {
                    Library.ShowError(ex);
                }
                else
                {
                    // Both flags are true here, so the dialog lists the items and opens with its
                    // details part shown. An opCode that matches no case in SetMessagesByOperation
                    // gets the general title and texts.
                    RestrictionsDialog messageForm = GenerateRestrictionForm(restrictions, opCode, true, true);
                    // GenerateRestrictionForm returns null only for a null or empty list. This
                    // branch is reached with at least one restriction, so a dialog exists to show.
                    messageForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Method to show error message returned from EE.
        /// </summary>
        /// <param name="ex">
        /// Exception thrown from not checked in property EE layer.
        /// </param>
        public static void ShowErrorForm(ItemClientException ex, long opCode)
        {
            // Only GENERIC_CLIENT_ERROR and FILE_CLOAKED_ERROR produce a message below; for any
            // other code the switch matches no case and the method returns without showing
            // anything.
            ItemClientException.ClientRestrictionCode clientRestrictionCode = ex.Code;
            string title = Resource.IDS_ERR_UNKNOWN;
            string message = Resource.IDS_PR_UNKNOWN_REASON;

            switch (clientRestrictionCode)
            {
                case ItemClientException.ClientRestrictionCode.GENERIC_CLIENT_ERROR:
                    title = Resource.IDS_PROMOTE_RESTRICTIONS_DIALOG_TITLE;
                    message = Resource.IDS_PR_UNKNOWN_REASON;
                    // The generic case uses an informational message box with the promote dialog
                    // title, while the cloaked-file case below uses the error display.
                    Library.ShowMessage(message, title);
                    break;
                case ItemClientException.ClientRestrictionCode.FILE_CLOAKED_ERROR:
                    title = Resource.IDS_FILE_CLOAKED_DIALOG_TITLE;
                    message = Resource.IDS_FILE_CLOAKED_DIALOG_REASON;
                    Library.ShowError(message, title);
                    break;
            }
        }

        /// <summary>
        /// Create a restriction form with the specified restrictions and the op code
        /// </summary>
        /// <param name="restrictions">Restrictions</param>
        /// <param name="opCode">Op code</param>
        /// <param name="forceDisplay">Force the display of the messages box.</param>
        /// <param name="showDetailsOnLoad">Determines whether the listing part of form will be displayed</param>
        /// <returns>The Restriction form object</returns>
        public static RestrictionsDialog GenerateRestrictionForm(IList<ExceptionRestriction> restrictions, long opCode, bool forceDisplay, bool showDetailsOnLoad)
        {
            // A null or empty list yields null instead of a dialog. Callers other than
            // HandleException must check the result before showing it.
            if (restrictions == null)
            {
                return null;
            }

            if (restrictions.Count == 0)
            {
                return null;
            }

            // Headings and reasons are built and merged first, and the dialog is then constructed
            // from the finished list of pairs.
            ArrayList restrictionReasonPairs = GetRestrictionReasonPairs(restrictions);

            RestrictionsDialog resForm = new RestrictionsDialog(restrictionReasonPairs);
            // forceDisplay goes to ItemsDisplay and showDetailsOnLoad goes to ShowDetails;
            // HandleException passes true for both.
            resForm.ItemsDisplay = forceDisplay;
            resForm.ShowDetails = showDetailsOnLoad;

            // Titles and texts are set last, after the pairs and display flags. For a delete
            // operation this call may also turn on the dialog's override option.
            SetMessagesByOperation(resForm, opCode);
            return resForm;
        }

        /// <summary>
        /// Given a list of restrictions, this function processes them and outputs a list
        /// of pairs (1 pair per object on the list) that contain individual messages explaining
        /// each restriction.
        /// This function will ignore any restriction not related to Items.
        /// </summary>
        /// <param name="restrictions">List of render restrictions</param>
        /// <returns>A list of RestrictionsDialog.RestrictionReasonPair</returns>
        public static ArrayList GetRestrictionReasonPairs(IList<ExceptionRestriction> restrictions)
        {
            // The result is an untyped ArrayList of RestrictionsDialog.RestrictionReasonPair. A
            // null input returns it empty rather than null, so callers can enumerate it without a
            // null check.
            ArrayList restrictionReasonPairs = new ArrayList();
            if (restrictions == null)
            {
                return restrictionReasonPairs;
            }

            // Keyed by heading. Restrictions that format to the same heading, for example several
            // about the same item name, end up as one pair whose reason text joins their reasons.
            Dictionary<string, string> messages = new Dictionary<string, string>();

            // Runs once per call, before any restriction is converted, so the state-name lookups
            // made in GenerateRestrictionAndReason come after the refresh.
            ItemUI.RefreshLifeCycleCache();

            bool reasonExists;
            string reason, heading;
            string[] tmpReasons;
            foreach (ExceptionRestriction restriction in restrictions)
            {
                // Reset on each pass so a match found for the previous restriction does not carry
                // over.
                reasonExists = false;
                // Codes not known to the switch still produce a heading and reason (the unknown
                // texts), so every restriction in the list adds or merges into an entry.
                GenerateRestrictionAndReason(restriction, out heading, out reason);
                if (messages.ContainsKey(heading))
                {
                    // The old entry is removed here and re-added below, because Dictionary.Add
                    // throws on a key that already exists.
                    string value = messages[heading];
                    messages.Remove(heading);
                    // The stored text is split on '\n' so that each earlier reason can be compared
                    // to the new one on its own. A piece counts as a match if it equals the
                    // reason, or if the reason equals the piece followed by '\r'.
                    tmpReasons = value.Split('\n');
                    foreach (string tmpReason in tmpReasons)
                    {
                        if (reason.Equals(tmpReason) || reason.Equals(tmpReason + '\r'))
                        {
                            reasonExists = true;
                            break;
                        }
                    }

                    // Example: reasons "A" and then "A" again under one heading keep the text "A".
                    // A later "B" makes it "A", two newlines, "B", so merged reasons are separated
                    // by a blank line.
                    if (reasonExists)
                    {
                        reason = value;
                    }
                    else
                    {
                        reason = value + Environment.NewLine + Environment.NewLine + reason;
                    }
                }

                // Reached for both new and merged headings. In the merged case the key was removed
                // above, so this Add does not collide.
                messages.Add(heading, reason);
            }

            // Dictionary's enumerator implements IDictionaryEnumerator, so this cast succeeds.
            // Each key and value becomes one pair, with the heading first and the reason second.
            IDictionaryEnumerator myEnumerator = (IDictionaryEnumerator)messages.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                restrictionReasonPairs.Add(new RestrictionsDialog.RestrictionReasonPair((string)myEnumerator.Key, (string)myEnumerator.Value));
            }

            return restrictionReasonPairs;
        }

        #endregion

        #region private method

        /// <summary>
        /// Receives a render restriction and generates the messages for a popup to be shown to the user.
        /// </summary>
        /// <param name="res">The Render restriction</param>
        /// <param name="restrictionRef">Restriction result</param>
        /// <param name="reasonRef">Reason result</param>
        private static void GenerateRestrictionAndReason(ExceptionRestriction res, out string restrictionRef, out string reasonRef)
        {
            // The outputs are assigned once, after the switch, from these locals. Every case,
            // including the default, sets both of them.
            string tmpRestriction = null;
            string tmpReason = null;
            string stateName;

            // RestrictionCode is cast to ProductRestrictionCodes. Each case reads fixed positions
            // in res.Params, so a restriction must carry at least as many parameters as its case
            // indexes; ItemStateMustBeObsolete, for example, reads Params[3] and needs four. Most
            // headings fill an item, file or component template with one parameter, and a few
            // cases use a parameter directly as the heading.
            switch ((ProductRestrictionCodes)res.RestrictionCode)
            {
                case ProductRestrictionCodes.FileCheckedOut:
                    tmpRestriction = Resource.IDS_PR_FILE;
                    // Params[0] fills the file heading template, and the reason is fixed text with
                    // no parameters.
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_CHECKED_OUT;
                    break;
                case ProductRestrictionCodes.FileOldVersion:
                    tmpRestriction = Resource.IDS_PR_FILE;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_OLD_VERSION;
                    break;
                case ProductRestrictionCodes.ItemChildPreventsState:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_CHILD_STATE;
                    break;
                case ProductRestrictionCodes.ItemChangeOrderLinkPreventsDeletion:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_CO_PREVENTS_DELETE;
                    break;
                case ProductRestrictionCodes.ItemInvalidStateTransition:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_INVALID_TRANSITION;
                    break;
                case ProductRestrictionCodes.ItemInvalidUnitOfMeasure:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_UNIT_INVALID;
                    break;
                case ProductRestrictionCodes.ItemLinkPreventsDeletion:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    // The reason template is filled from Params[2], so this code needs at least
                    // three parameters, while Params[1] is not read.
                    tmpReason = Resource.IDS_PR_LINK_PREVENTS;
                    tmpReason = string.Format(tmpReason, res.Params[2]);
                    break;
                case ProductRestrictionCodes.ItemLocked:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_ITEM_LOCKED;
                    // As with the link case above, the heading uses Params[0] and the reason uses
                    // Params[2].
                    tmpReason = string.Format(tmpReason, res.Params[2]);
                    break;
                case ProductRestrictionCodes.ItemParentPreventsState:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_PARENT_STATE;
                    break;
                case ProductRestrictionCodes.ItemPartOfOngoingPromoteOrUpdate:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_PROMOTE_OR_UPDATE;
                    tmpReason = string.Format(tmpReason, res.Params[2]);
                    break;
                case ProductRestrictionCodes.ItemPreviouslyReleased:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_PREV_RELEASED;
                    break;
                case ProductRestrictionCodes.ItemRevisionFormatAlreadyInUse:
                    // The three revision-format cases use the same fixed heading and read no
                    // parameters. In GetRestrictionReasonPairs they therefore merge into a single
                    // pair.
                    tmpRestriction = Resource.IDS_PR_FORMAT;
                    tmpReason = Resource.IDS_PR_REV_FORMAT_IN_USE;
                    break;
                case ProductRestrictionCodes.ItemRevisionFormatCurrentAndNewTheSame:
                    tmpRestriction = Resource.IDS_PR_FORMAT;
                    tmpReason = Resource.IDS_PR_REV_FORMAT_SAME;
                    break;
                case ProductRestrictionCodes.ItemRevisionFormatDoesNotExist:
                    tmpRestriction = Resource.IDS_PR_FORMAT;
                    tmpReason = Resource.IDS_PR_REV_FORMAT_NON_EXISTENT;
                    break;
                case ProductRestrictionCodes.ItemStateCantBeObsolete:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    // The state name comes from ItemUI's obsolete state id, not from the
                    // restriction's parameters.
                    stateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
                    tmpReason = string.Format(Resource.IDS_PR_ITEM_STATE_IN_OBSOLETE, stateName);
                    break;
                case ProductRestrictionCodes.ItemStateMustBeObsolete:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    stateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
                    // The reason template takes the looked-up state name first and Params[3]
                    // second; Params[1] and Params[2] are not read.
                    tmpReason = string.Format(Resource.IDS_PR_ITEM_STATE_MUST_OBSOLETE, stateName, res.Params[3]);
                    break;
                case ProductRestrictionCodes.ItemStateMustBeWIP:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    stateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_WIP_StateId);
                    // Same shape as the obsolete case above, but the name is looked up from the
                    // WIP state id.
                    tmpReason = string.Format(Resource.IDS_ITEM_PR_STATE_WIP, stateName, res.Params[3]);
                    break;
                case ProductRestrictionCodes.ItemControlledByChangeOrder:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    // CheckItemRestriction builds this code with Params[0] as the item number and
                    // Params[1] as the change-order number, which stays empty when no open change
                    // order was found.
                    tmpReason = string.Format(Resource.IDS_PR_ITEM_CONTROLLED_BY_CO, res.Params[1]);
                    break;
                case ProductRestrictionCodes.ItemNoItemToReplaceAfterExpiration:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_NO_ITEM_REPLACEMENT;
                    break;
                case ProductRestrictionCodes.ItemNotRestorable:
                    tmpRestriction = Resource.IDS_ITEM_RESTORE_ITEM;
                    tmpRestriction = String.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ITEM_NOT_RESTORABLE;
                    break;
                case ProductRestrictionCodes.ItemEquivalencyConflict:
                    tmpRestriction = Resource.IDS_ITEM_RESTORE_ITEM;
                    tmpRestriction = String.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ITEM_EQUIVALENCY_CONFLICT;
                    break;
                case ProductRestrictionCodes.ItemDestinationWasSource:
                    // The heading is Params[0] as given, with no template around it.
                    tmpRestriction = res.Params[0];
                    tmpReason = Resource.IDS_ITEM_REPLACEMENT_ERROR_INFO;
                    break;
                case ProductRestrictionCodes.ItemBOMLinkCircularReference:
                    // This case takes the heading from Params[1], while ItemCircularDependency
                    // below takes it from Params[0], although both use the same reason text.
                    tmpRestriction = res.Params[1];
                    tmpReason = Resource.IDS_ITEMCIRCULARDEPENDENCY_RESTRICTION_INFO;
                    break;
                case ProductRestrictionCodes.ItemPromoteOfPhantomOrReference:
                    tmpRestriction = Resource.IDS_PR_FILE;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_PROMOTE_PHANTOM_OR_REF;
                    break;
                case ProductRestrictionCodes.ItemEffectivityStartMustBeImmediateOrFuture:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_PR_EFFECTIVITY_START;
                    break;
                case ProductRestrictionCodes.FileLinkedWithItemCantBeDatach:
                    tmpRestriction = Resource.IDS_PR_FILE;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_FILEDETACH_ITEMLINK_PREVENTS;
                    break;
                case ProductRestrictionCodes.ItemNoStateToRollbackTo:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_NO_STATE_TO_ROLLBACK_TO;
                    break;
                case ProductRestrictionCodes.ItemNoRollbackBecauseOfAssociatedCO:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_CLOSED_CANCELED_CHANGEORDER_RESTRICTION_INFO;
                    break;
                case ProductRestrictionCodes.ItemEffectivityStartOfChildGreaterThanParent:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_CHILD_EFF_GREATER_THAN_PARENT;
                    // Params[0] appears in both the heading and the reason, and Params[2] is the
                    // reason's second argument.
                    tmpReason = string.Format(tmpReason, res.Params[0], res.Params[2]);
                    break;
                case ProductRestrictionCodes.ItemNoRollbackBeforeCO:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_NO_ROLLBACK_BEFORE_CO;
                    break;
                case ProductRestrictionCodes.ItemIsObsolete:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    stateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
                    tmpReason = string.Format(Resource.IDS_ITEMSTATUEINOBSOLETE_RESTRICTION_INFO, stateName);
                    break;
                case ProductRestrictionCodes.ItemCantPromoteConfigurationFactory:
                    tmpRestriction = Resource.IDS_PR_FILE;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ITEMCANTPROMOTECONFIGURATIONFACTORY_RESTRICTION_INFO;
                    break;
                case ProductRestrictionCodes.BOMCompareCircularDependency:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_BOM_COMPARE_CIRCULAR;
                    // The reason template receives Params[1] and then Params[0], the reverse of
                    // their order in res.Params.
                    tmpReason = string.Format(tmpReason, res.Params[1], res.Params[0]);
                    break;
                case ProductRestrictionCodes.ItemCantPromoteDesignDocument:
                    tmpRestriction = Resource.IDS_BLANK;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_CANT_PROMOTE_DESIGN_DOCUMENT;
                    break;
                case ProductRestrictionCodes.ItemNotEditable:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ITEM_NOT_EDITABLE;
                    break;
                case ProductRestrictionCodes.DuplicateItemNumber:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = String.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_EDITITEMNUMBERFORM_ITEMNUMBEREXIST_MESSAGE_INFO;
                    break;
                case ProductRestrictionCodes.AutoFieldNumberUsedUp:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = String.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_EDITITEMNUMBERFORM_RANGEUSEDUP_MESSAGE_INFO;
                    break;
                case ProductRestrictionCodes.BadNumberingSchemeId:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = String.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_EDITITEMNUMBERFORM_SCHEMENOTSUPPORT_MESSAGE_INFO;
                    break;
                case ProductRestrictionCodes.NumberingSchemeNotActive:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = String.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_EDITITEMNUMBERFORM_SCHEMENOTACTIVE_MESSAGE_INFO;
                    break;
                case ProductRestrictionCodes.ItemStandardComponentsMustHaveEquivalenceValue:
                    tmpRestriction = Resource.IDS_PR_COMPONENT;
                    // Unlike most cases, the component heading is filled from Params[2] rather
                    // than Params[0].
                    tmpRestriction = string.Format(tmpRestriction, res.Params[2]);
                    tmpReason = Resource.IDS_STANDARD_COMPONENT_EQUIVALENCE_VALUE;
                    break;
                case ProductRestrictionCodes.ItemRootItemRevisionCantBeInsertedToBom:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ROOTITEMREVISION_NOT_INSERT;
                    break;
                case ProductRestrictionCodes.ItemRootParentCantBeInsertedToBom:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ROOTPARENT_NOT_INSERT;
                    break;
                case ProductRestrictionCodes.ItemRootDirectChildCantBeInsertedToBom:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ROOT_DIRECTCHILD_NOT_INSERT;
                    break;
                case ProductRestrictionCodes.ItemExistingPropertyCantBeAdded:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_ADD_EXISTING_PROPERTY_WARNING_MSG;
                    break;
                case ProductRestrictionCodes.ItemCircularDependency:
                    tmpRestriction = res.Params[0];
                    tmpReason = Resource.IDS_ITEMCIRCULARDEPENDENCY_RESTRICTION_INFO;
                    break;
                case ProductRestrictionCodes.ItemOpenForEditting:
                    tmpRestriction = res.Params[0];
                    tmpReason = Resource.IDS_ITEMWASOPEN_RESTRICTION_INFO;
                    break;
                case ProductRestrictionCodes.ItemStateInObsolete:
                    tmpRestriction = res.Params[0];
                    stateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
                    tmpReason = string.Format(Resource.IDS_ITEMSTATUEINOBSOLETE_RESTRICTION_INFO, stateName);
                    break;
                case ProductRestrictionCodes.LifecyleControlledByCO:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_LIFECYCLE_CO_CONTROLLED;
                    break;
                case ProductRestrictionCodes.RevisionNumberUsedUp:
                    tmpRestriction = Resource.IDS_PR_ITEM;
                    tmpRestriction = string.Format(tmpRestriction, res.Params[0]);
                    tmpReason = Resource.IDS_RevisionNumberUsedUp;
                    break;
                case ProductRestrictionCodes.CustomRestriction:
                    // Custom restrictions carry their own texts. Params[0] is shown as the heading
                    // and Params[1] as the reason, both unformatted.
                    tmpRestriction = res.Params[0];
                    tmpReason = res.Params[1];
                    break;

                case ProductRestrictionCodes.ItemWasDeleted:
                    tmpRestriction = String.Format(Resource.IDS_PR_ITEM, res.Params[0]);
                    tmpReason = Resource.IDS_REPLACEDITEM_NOTEXISTS;
                    break;
                case ProductRestrictionCodes.ProjectLinkDeleteRestriction:
                    tmpRestriction = String.Format(Resource.IDS_PR_ITEM, res.Params[0]);
                    // Project and custom-entity link restrictions share this reason template,
                    // filled from Params[2].
                    tmpReason = string.Format(Resource.deleteItemHasLinkRestriction, res.Params[2]);
                    break;
                case ProductRestrictionCodes.CustomEntityLinkDeleteRestriction:
                    tmpRestriction = String.Format(Resource.IDS_PR_ITEM, res.Params[0]);
                    tmpReason = string.Format(Resource.deleteItemHasLinkRestriction, res.Params[2]);
                    break;
                // Any code not listed, including values outside the enum, gets the same unknown
                // heading and reason, so all such restrictions merge into one pair.
                default:
                    // Prevent unexpected exceptions
                    tmpRestriction = Resource.IDS_PR_UNKNOWN_RESTRICTION;
                    tmpReason = Resource.IDS_PR_UNKNOWN_REASON;
                    break;
            }

            // These are the only writes to the out parameters, and they come after every case has
            // set both locals.
            restrictionRef = tmpRestriction;
            reasonRef = tmpReason;
        }

        /// <summary>
        /// Set the message strings
        /// </summary>
        /// <param name="resForm">The Restriction form</param>
        /// <param name="opCode">Op Code</param>
        private static void SetMessagesByOperation(RestrictionsDialog resForm, long opCode)
        {
            // title, message, subMessage and listingMessage are set in every case, and subMessage
            // is always empty. The override texts start empty and change only in the delete case.
            string title = null;
            string message = null;
            string subMessage = null;
            string listingMessage = null;
            string overrideText = string.Empty;
            string overrideQuestion = string.Empty;

            // opCode is cast straight to ProductOperations. A value that matches no case falls to
            // the default, which shows the general title with the change-order restriction info
            // text.
            switch ((ProductOperations)opCode)
            {
                case ProductOperations.ChangeItemNumber:
                    title = Resource.IDS_CHANGE_NUMBER_RESTRICTION_TITLE;
                    message = Resource.IDS_CHANGE_NUMBER_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_BULK_RESTRICTION_LISTING;
                    break;
                case ProductOperations.ChangeItemRevisionNumber:
                    title = Resource.IDS_CHANGE_REVISION_NUMBER_RESTRICTION_TITLE;
                    message = Resource.IDS_CHANGE_REVISION_NUMBER_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_BULK_RESTRICTION_LISTING;
                    break;
                case ProductOperations.DeleteItem:
                    title = Resource.IDS_DELETE_RESTRICTIONS_DIALOG_TITLE;
                    message = Resource.IDS_DELETE_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_UPDATE_ITEM_LIST;
                    // The current connection's user is checked against
                    // AdminDeleteOverrideOperation. Only when it is allowed does the dialog get
                    // override text, a question and HasOverride, so DeleteItem is the only
                    // operation here that can offer an override.
                    if (DeleteUtil.IsUserAllowed(ConnectionManager.Instance.Connection.UserID, AdminDeleteOverrideOperation))
                    {
                        overrideText = Resource.IDS_DELETE_OVERRIDE_TEXT;
                        overrideQuestion = Resource.IDS_DELETE_OVERRIDE_QUESTION;
                        resForm.HasOverride = true;
                    }
                    break;
                case ProductOperations.EditItem:
                    title = Resource.IDS_EDIT_ITEM_RESTRICTION_TITLE;
                    message = Resource.IDS_EDIT_ITEM_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_BULK_RESTRICTION_LISTING;
                    break;
                case ProductOperations.UpdateItem:
                    title = Resource.IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE;
                    message = Resource.IDS_UPDATE_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_UPDATE_ITEM_LIST;
                    break;
                case ProductOperations.PromoteItem:
                    title = Resource.IDS_PROMOTE_RESTRICTIONS_DIALOG_TITLE;
                    message = Resource.IDS_PROMOTE_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_PROMOTE_FILE_LIST;
                    break;
                case ProductOperations.DeletePropertyDefinition:
                    title = Resource.IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_TITLE;
                    message = Resource.IDS_GLOBALPROPERTYDIALOG_DELETE_RESTRICTION_TEXT;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GLOBALPROPERTYDIALOG_RESTRICTION_WARNING_TITLE;
                    break;
                case ProductOperations.AddPropertyDefinition:
                    title = Resource.IDS_GLOBALPROPERTYDIALOG_ADD_RESTRICTION_TITLE;
                    // Adding a property definition reuses the same warning text that the
                    // ItemExistingPropertyCantBeAdded restriction shows as its reason.
                    message = Resource.IDS_ADD_EXISTING_PROPERTY_WARNING_MSG;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GLOBALPROPERTYDIALOG_RESTRICTION_WARNING_TITLE;
                    break;
                case ProductOperations.MapPropertyDefinition:
                    title = Resource.IDS_MAPFROMCADDIALOG_RESTRICITON_TITLE;
                    message = Resource.IDS_MAPFROMCADDIALOG_RESTRICITON_TEXT;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_MAPFROMCADDIALOG_RESTRICITON_WARNING_TITLE;
                    break;
                case ProductOperations.UpdateItemType:
                    title = Resource.IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_TITLE;
                    message = Resource.IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_TEXT;
                    subMessage = string.Empty;
                    // The listing text is the same resource as the main message for this
                    // operation.
                    listingMessage = Resource.IDS_MAPTOITEMTYPEDIALOG_RESTRICITON_TEXT;
                    break;
                case ProductOperations.ChangeItemLifeCycle:
                    title = Resource.IDS_BULK_RESTRICTION_TITLE;
                    message = Resource.IDS_BULK_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_BULK_RESTRICTION_LISTING;
                    break;
                case ProductOperations.WarnLifeCycle:
                    title = Resource.IDS_BULK_WARNING_TITLE;
                    message = Resource.IDS_BULK_WARNING_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_BULK_WARNING_LISTING;
                    break;
                case ProductOperations.CreateChangeOrder:
                    title = Resource.IDS_ADD_ITEM_TITLE;
                    message = Resource.IDS_EDIT_CHANGEORDER_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GENERAL_OP_LIST;
                    break;
                case ProductOperations.InsertBoms:
                    title = Resource.IDS_ADD_ITEM_TITLE;
                    message = Resource.IDS_EDIT_ITEM_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GENERAL_OP_LIST;
                    break;
                case ProductOperations.RestoreItem:
                    title = Resource.IDS_ITEM_RESTORE_RESTRICTION_CAPTION;
                    message = Resource.IDS_RESTORE_ITEM_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GENERAL_OP_LIST;
                    break;
                case ProductOperations.EditEffectivity:
                    title = Resource.IDS_EDIT_EFFECTIVITY_RESTRICTION_TITLE;
                    message = Resource.IDS_EDIT_EFFECTIVITY_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_EDIT_EFFECTIVITY_RESTRICTION_LISTING;
                    break;
                case ProductOperations.DetachFiles:
                    title = Resource.IDS_DETACH_FILE_TITLE;
                    // Detach, rollback, create change order and the default case all reuse
                    // IDS_EDIT_CHANGEORDER_RESTRICTION_INFO as the main message.
                    message = Resource.IDS_EDIT_CHANGEORDER_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GENERAL_OP_LIST;
                    break;
                case ProductOperations.RollbackItem:
                    title = Resource.IDS_ROLLBACK_ITEM_TITLE;
                    message = Resource.IDS_EDIT_CHANGEORDER_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GENERAL_OP_LIST;
                    break;
                case ProductOperations.AttachItem:
                    title = Resource.IDS_ATTACH_ITEM_RESTRICTION_TITLE;
                    message = Resource.IDS_EDIT_ITEM_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_BULK_RESTRICTION_LISTING;
                    break;
                case ProductOperations.SelectReplacementItem:
                    title = Resource.IDS_SELECT_REPLACEMENTITEM_TITLE;
                    message = Resource.IDS_REPLACE_ITEM_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GENERAL_OP_LIST;
                    break;
                case ProductOperations.BOMCompare:
                    title = Resource.BOM_COMPARE_RESTRICTION_TITLE;
                    message = Resource.BOM_COMPARE_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_ITEM_OP_LIST;
                    break;
                case ProductOperations.AddOrRemoveProperty:
                    title = Resource.ITEM_ADD_REMOVE_PROP_RESTRICTION__TITLE;
                    message = Resource.ITEM_ADD_REMOVE_PROP_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_BULK_RESTRICTION_LISTING;
                    break;
                default:
                    title = Resource.IDS_GENERAL_OP_TITLE;
                    message = Resource.IDS_EDIT_CHANGEORDER_RESTRICTION_INFO;
                    subMessage = string.Empty;
                    listingMessage = Resource.IDS_GENERAL_OP_LIST;
                    break;
            }

            // The override strings are empty for every operation except a delete that the user is
            // allowed to override.
            resForm.SetMessagesExplicitWithOverride(title, message, subMessage, listingMessage, overrideText, overrideQuestion);
        }

        #region Helper methods

        /// <summary>
        /// Function to get name of Item LifeCycle from LifeCycle Id.
        /// </summary>
        /// <param name="id">lifecycle id</param>
        /// <returns>lifecycle name</returns>
        private static string GetLifecycleFromID(long id)
        {
            // Initialize LifeCycle name.
            string lifecycle = string.Empty;

            // Returns the empty string both when the definitions cannot be fetched and when no
            // definition has the given id.
            ItemDataMgr itemDataFramework = GetItemDataMgr();
            List<LifeCycleDefinition> lifecycleDefList = null;
            try
            {
                // Any exception from the fetch is swallowed and reported as an empty name.
                lifecycleDefList = itemDataFramework.GetLifeCycleDefinitions();
            }
            catch
            {
                return lifecycle;
            }

            // The first definition whose Id matches supplies the name, and the loop stops there.
            foreach (LifeCycleDefinition lifecycleDef in lifecycleDefList)
            {
                if (lifecycleDef.Id == id)
                {
                    lifecycle = lifecycleDef.Name;
                    break;
                }
            }

            return lifecycle;
        }

        /// <summary>
        /// Function to return Item DataMgr object
        /// </summary>
        /// <returns>Item DataMgr Object</returns>
        private static ItemDataMgr GetItemDataMgr()
        {
            ItemDataMgr itemDataFramework = null;

            try
            {
                // The view control is cast with 'as'. A view that is not an IExplorerDataProvider
                // leaves provider null, so the next call throws a NullReferenceException that the
                // catch below absorbs.
                IExplorerDataProvider provider = ExplorerApp.Application.ExplorerForm.ViewControl as IExplorerDataProvider;
                IExplorerDataModel dataModel = provider.DataModel(typeof(ItemDataMgr));
                if (dataModel != null)
                {
                    // A data model of another type also yields null through 'as', which leads to
                    // the fallback below.
                    itemDataFramework = dataModel as ItemDataMgr;
                }
            }
            catch
            {
                itemDataFramework = null;
            }
            finally
            {
                // A new ItemDataMgr is created whenever the explorer offers no usable one, so
                // every path that does not throw returns a non-null manager.
                if (itemDataFramework == null)
                {
                    itemDataFramework = new ItemDataMgr();
                }
            }

            return itemDataFramework;
        }

        /// <summary>
        /// Returns an ItemControlledByChangeOrder restriction when the revision is flagged
        /// ControlledByChangeOrder, and null otherwise, so callers must handle a null result.
        /// </summary>
        public static ExceptionRestriction CheckItemRestriction(ItemRevision itemRev)
        {
            ExceptionRestriction res = null;
            if (itemRev.ControlledByChangeOrder)
            {
                // Change-order revisions are looked up by the item's MasterID over the current
                // connection.
                List<ChangeOrderItemRevision> itemsInChangeOrder = COServices.Instance.GetChangeOrderItemRevisionsByItemId(ConnectionManager.Instance.Connection, itemRev.MasterID);
                string coNumber = string.Empty;
                if (itemsInChangeOrder != null)
                {
                    foreach (ChangeOrderItemRevision coRev in itemsInChangeOrder)
                    {
                        // The first change order whose state name is neither "Cancelled" nor
                        // "Closed" supplies the number. If none qualifies, or the lookup returns
                        // null, coNumber stays empty.
                        if (coRev.ChangeOrder.StateName != "Cancelled"
                            && coRev.ChangeOrder.StateName != "Closed")
                        {
                            coNumber = coRev.ChangeOrder.Number;
                            break;
                        }
                    }
                }
                // The order matters: GenerateRestrictionAndReason formats this code's heading from
                // Params[0] and its reason from Params[1], so the item number must come first and
                // the change-order number second.
                List<string> param = new List<string>();
                param.Add(itemRev.ItemNumber);
                param.Add(coNumber);
                res = new ExceptionRestriction((uint)ProductRestrictionCodes.ItemControlledByChangeOrder, param);
            }

            return res;
        }      
        #endregion Helper methods

        #endregion
    }
}
