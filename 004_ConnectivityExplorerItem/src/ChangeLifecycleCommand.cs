/*
 * Implements the explorer command that moves one or more selected item revisions to a new
 * lifecycle state. OnExecute loads the lifecycle definitions and keys the selection by master ID.
 * It gathers related child and parent revisions through BOM links and rejects selections with no
 * successor state in common. It then shows the edit dialog, limited to the shared successor
 * states. ProcessDialog applies the chosen state, settles any product restrictions with the user,
 * and appends the saved revisions to m_bulkItemRevisionList, which OnExecute then uses to refresh
 * the explorer and the associated file versions.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Connectivity.Common;
using Connectivity.Common.Utils;
using Connectivity.Application.VaultBase;

using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;

using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Request.Foundation.Shared.PropertyUtils;

using Connectivity.Request.Runtime;

using Connectivity.Services.Item;
using Connectivity.Services.Document;
using Connectivity.Services.LifeCyclesAndRevisions;



namespace Connectivity.Explorer.Item
{
	#region ChangeLifecycleCommand
	/// <summary>
	/// The command is attached to item revision objects and, only in the preview view, to custom
	/// entity objects.
	/// </summary>
	[AssociatedObjectType(Type=typeof(ItemRevisionExplorerObject))]
	[AssociatedObjectType(Type=typeof(CustomEntityExplorerObject), AppliesToPreviewViewOnly=true)]
	public class ChangeLifecycleCommand : ItemRevCommandBase
	{
		#region Private Data Members
		/// <summary>
		/// Set only by the constructors; the parameterless constructor leaves it false.
		/// </summary>
		private bool m_bBulkChange = false;
		/// <summary>
		/// Reloaded at the start of every OnExecute and used both for the transition check and for
		/// the states offered in the dialog.
		/// </summary>
		private List<LifeCycleDefinition> m_lifecycleStates;
		/// <summary>
		/// Keyed by MasterID, so two selected revisions of the same master collapse into one entry,
		/// the one seen last.
		/// </summary>
		private Dictionary<long, ItemRevision> m_selectedItemsHash;
		/// <summary>
		/// Holds the selected revisions and every revision reached from them through BOM links,
		/// keyed by master ID; entries are never overwritten, so the first revision stored for a
		/// master keeps its place.
		/// </summary>
		private Dictionary<long, ItemRevision> m_allRelatedItemsHash;
		/// <summary>
		/// Masters of unselected parents whose children have already been collected, so each such
		/// parent is queried at most once per execution.
		/// </summary>
		private List<long> m_unSelectedParentItemMasterIds;
		/// <summary>
		/// Filled by ProcessDialog with the revisions it saved; OnExecute clears it before each run
		/// and reads it afterwards to refresh the view.
		/// </summary>
		private List<ItemRevision> m_bulkItemRevisionList = new List<ItemRevision>();
		#endregion Private Data Members

		#region Constructors / Destructor
		public ChangeLifecycleCommand()
		{
		}
		public ChangeLifecycleCommand(bool bBulkChange)
		{
			this.m_bBulkChange = bBulkChange;
		}
		/// <summary>
		/// Convert.ToBoolean accepts "True" or "False" in any case, with surrounding white space;
		/// null gives false, and any other text throws FormatException.
		/// </summary>
		public ChangeLifecycleCommand(string param)
		{
			this.m_bBulkChange = Convert.ToBoolean(param);
		}
		#endregion Constructors / Destructor

		#region Public Methods
		public override void OnExecute(ExplorerCommandContext context)
		{
			// The outer catch sends anything the inner handlers let through to
			// ItemRestrictionUtility.HandleException, so no exception leaves the command.
			try
			{
                var itemDataMgr = GetItemDataMgr();
                try
                {
                    // A null result ends the command silently, while a thrown exception is
                    // reported first and then ends it.
                    m_lifecycleStates = ItemServices.Instance.GetLifeCycleDefinitions(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection);
                    if (m_lifecycleStates == null)
                    {
                        return;
                    }
                }
                catch (Exception e)
                {
                    ItemRestrictionUtility.HandleException(e);
                    return;
                }
                
                // The list is a field that ProcessDialog appends to, so without this clear the
                // revisions of an earlier run would be refreshed again.
                m_bulkItemRevisionList.Clear();
				List<ItemRevision> selectedItemRevisions = null;
                // A null or empty selection ends the command before any service call on the items
                // or any dialog.
                List<ItemRevisionExplorerObject> selectedItemRevExpObjects = GetItemRevsFromMultiSel(context, true, true);
                if (selectedItemRevExpObjects == null || selectedItemRevExpObjects.Count < 1)
                {
                    return;
                }
                // Null entries are skipped. If master 7 is selected twice, as revisions A and then
                // B, only B remains under key 7.
                m_selectedItemsHash = new Dictionary<long, ItemRevision>();
				foreach (var itemRevExpObj in selectedItemRevExpObjects)
				{
					if (itemRevExpObj != null)
					{
						m_selectedItemsHash[itemRevExpObj.ItemRevision.MasterID] = itemRevExpObj.ItemRevision;
					}
				}
				m_allRelatedItemsHash = new Dictionary<long, ItemRevision>();
				m_unSelectedParentItemMasterIds = new List<long>();
                {
                    // Collects the full revision history of every selected master; after a
                    // successful change these entities get their property cache cleared with
                    // RefreshAll.
                    List<Connectivity.Request.Foundation.Currency.IEntity> changedItems = new List<Connectivity.Request.Foundation.Currency.IEntity>();
                    foreach (var itemRevision in m_selectedItemsHash.Values)
                    {
                        List<ItemRevision> itemRevisionList = itemDataMgr.GetItemRevisionHistory(itemRevision);
                        foreach (ItemRevision ir in itemRevisionList)
                        {
                            changedItems.Add(ir);
                        }
                        // A selected master may already have been stored as a child or related
                        // item of an earlier selected revision; in that case its own BOM walk is
                        // skipped.
                        if (!m_allRelatedItemsHash.ContainsKey(itemRevision.MasterID))
                        {
                            m_allRelatedItemsHash[itemRevision.MasterID] = itemRevision;
                            Dictionary<long, ItemRevision> parentItemsHash = GetRelatedItemsBySelectedItem(itemRevision);
                            // Parent expansion runs only for a multi-selection. With one revision,
                            // only its children (added inside GetRelatedItemsBySelectedItem) are
                            // collected.
                            if (m_selectedItemsHash.Count > 1 && parentItemsHash != null && parentItemsHash.Count > 0)
                            {
                                GetRelatedItemsByParentItem(parentItemsHash);
                            }
                        }
                    }

                    try
                    {
                        // The transition check runs on the whole selection. If no successor state
                        // is shared, a restriction dialog is shown and the command stops.
                        List<ItemRevision> itemRevList = ItemRevisionExplorerObject.ToService(selectedItemRevExpObjects);
                        if (!CheckInvalidTransitionStatesMessage(itemRevList, m_lifecycleStates))
                        {
                            return;
                        }
                        // From here on, every cancel or failure path passes selectedItemRevisions
                        // to DeleteItemIterations.
                        selectedItemRevisions = GetEditableItemRevsForLifecycle(context, selectedItemRevExpObjects); 
                    }
                    catch (Exception e)
                    {
                        ItemRestrictionUtility.HandleException(e);
                        // Setting null routes a failure into the early return that follows.
                        selectedItemRevisions = null;
                    }
                    if (selectedItemRevisions == null || selectedItemRevisions.Count < 1)
                    {
                        return;
                    }
                    try
                    {
                        // The empty-string key carries the states the dialog may offer. Example:
                        // successors {2,3} and {3,4} for two revisions leave only state 3.
                        List<ILifeCycleState> possibleResults = CalculateValidLifeCycleTransitionStates(selectedItemRevisions, m_lifecycleStates);
                        Dictionary<string, List<ILifeCycleState>> restrictions = new Dictionary<string, List<ILifeCycleState>>();
                        restrictions.Add(string.Empty, possibleResults);

                        // cast selectedIterations
                        List<ILifeCycleControlled> lifeCyclesControlledIterations = new List<ILifeCycleControlled>(selectedItemRevisions.Count);
                        // Copied element by element because EditLifeCycleController takes
                        // List<ILifeCycleControlled>, and a List<ItemRevision> does not convert to
                        // it (generic lists are invariant).
                        foreach (ItemRevision revision in selectedItemRevisions)
                        {
                            lifeCyclesControlledIterations.Add(revision);
                        }

                        EditLifeCycleController editLifecycleController = new EditLifeCycleController(lifeCyclesControlledIterations, restrictions);
                        SetEffectivityController setEffectivityController = new SetEffectivityController(selectedItemRevisions);
                        DialogResult dialogResult;
                        // The using block disposes the form once the modal dialog closes; only the
                        // result is kept.
                        using (EditLifecycleForm dialog = new EditLifecycleForm(editLifecycleController, setEffectivityController))
                        {
                            dialogResult = dialog.ShowDialog();
                        }

                        if (DialogResult.OK == dialogResult)
                        {
                            // Effectivity dates are applied only when the user chose explicit
                            // effectivity and the selected state has EffectivityApplies. A
                            // non-zero return means ProcessDialog already showed restrictions and
                            // deleted its revisions, so the refresh is skipped.
                            if (ProcessDialog(selectedItemRevisions, editLifecycleController.SelectedLifeCycleState.Id,
                                              editLifecycleController.ApplyToChildren, editLifecycleController.SkipRevisionBump,
                                              (setEffectivityController.SetEffectivityExplicitly && editLifecycleController.SelectedLifeCycleState.EffectivityApplies), context) != 0)
                            {
                                return;
                            }
                            //###Make sure the newly created FileVersions are in context
                            foreach (ItemRevision rev in m_bulkItemRevisionList)
                            {
                                // For a new revision whose master was collected as related, its
                                // primary and normal file associations are refreshed and the
                                // explorer swaps the old revision object for the new one; any
                                // other revision is reported as a plain update with the flag set
                                // to true.
                                ItemRevision relatedItemRev = null;
                                if (m_allRelatedItemsHash.ContainsKey(rev.MasterID))
                                {
                                    relatedItemRev = m_allRelatedItemsHash[rev.MasterID];
                                }
                                if (relatedItemRev != null)
                                {
                                    List<long> relatedFileVersionIterationIDs = new List<long>();
                                    foreach (FileAssociation fa in relatedItemRev.GetFileAssociations(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Primary))
                                    {
                                        relatedFileVersionIterationIDs.Add(fa.FileIterationID);//###FileIterationID is FileVersionIterationID
                                    }
                                    foreach (FileAssociation fa in relatedItemRev.GetFileAssociations(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Normal))
                                    {
                                        relatedFileVersionIterationIDs.Add(fa.FileIterationID);//###FileIterationID is FileVersionIterationID
                                    }
                                    long[] relatedFileVersionIterationIDArray = relatedFileVersionIterationIDs.ToArray();
                                    // The file version states are refreshed on the server first
                                    // and then reloaded, so the FileExplorerObjects pushed to the
                                    // change list carry the new state.
                                    FileAssociationManager.Instance.RefreshFileVersionStateByIDs(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, relatedFileVersionIterationIDArray);
                                    List<FileVersion> relatedFileVersions = FileAssociationManager.Instance.GetFileVersionsByIDs(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, new List<long>(relatedFileVersionIterationIDArray));
                                    foreach (FileVersion fileVersion in relatedFileVersions)
                                    {
                                        context.ChangeList.OnUpdate(new FileExplorerObject(fileVersion.File), false);
                                    }

                                    context.ChangeList.OnUpdate(new ItemRevisionExplorerObject(rev), new ItemRevisionExplorerObject(relatedItemRev), false);
                                    // Removing the master means a second new revision of the same
                                    // master falls to the else branch instead of pairing again
                                    // with the old revision.
                                    m_allRelatedItemsHash.Remove(relatedItemRev.MasterID);
                                }
                                else
                                {
                                    context.ChangeList.OnUpdate(new ItemRevisionExplorerObject(rev), true);
                                }
                            }

                            // Clears the cached properties of the histories gathered before the
                            // dialog, so the property views reload them.
                            ClearPropertyCache cachereq = new ClearPropertyCache(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, changedItems, EClearType.RefreshAll);
                            RequestRuntimeManager.Instance.RequestExecutor.Execute(cachereq);
                        }
                        else
                        {
                            // The dialog was cancelled, so the revisions prepared for editing are
                            // discarded.
                            itemDataMgr.DeleteItemIterations(selectedItemRevisions);
                        }
                    }
                    catch (Exception e)
                    {
                        // The revisions are deleted before the error is reported, matching the
                        // cancel path.
                        itemDataMgr.DeleteItemIterations(selectedItemRevisions);
                        ItemRestrictionUtility.HandleException(e);
                    }
                }
                    
			}
			catch (Exception e)
			{
                ItemRestrictionUtility.HandleException(e);
			}
		}

		/// <summary>
		/// Visible is always set to true. Enabled becomes true only for a non-empty selection
		/// outside edit, create and advanced-find-during-edit modes; an early return leaves Enabled
		/// as the caller passed it.
		/// </summary>
		public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
		{
			commandState.Visible = true;
			List<ItemRevisionExplorerObject> itemRevisionExplorerObjects = GetItemRevsFromMultiSel(context, false, false);
            if (itemRevisionExplorerObjects == null || itemRevisionExplorerObjects.Count < 1 || IsEditingRev(context) || IsEditCreateMode(context) || IsAdvanceFindDuringEdit(context))
			{
				return;
			}
			commandState.Enabled = true;

			// if any rev is controlled by a change order, we will not support the change lifecycle
			foreach (ItemRevisionExplorerObject itemRevisionExplorerObject in itemRevisionExplorerObjects)
			{
				// A single revision controlled by a change order disables the command for the
				// whole selection.
				if (itemRevisionExplorerObject.ItemRevision.ControlledByChangeOrder)
				{
					commandState.Enabled = false;
					return;
				}
			}

		}

		#endregion Public Methods

		#region Private Methods
		/// <summary>
		/// Processes the input from the lifecycle dialog.
		/// </summary>
		/// <param name="itemRevisions">The ItemRevisions to process</param>
        /// <param name="iSelectedLifecycleID">The ID of the lifecycle state selected</param>
        /// <param name="bApplyToChildren">Whether or not to switch lifecycle on children as well</param>
		/// <param name="bSkipRevBump">Whether or not to skip rev bump</param>
		/// <param name="bSetEffectivityExplicit">Whether or not to set the effectivity explicitly</param>
		/// <param name="context"></param>
        /// <returns></returns>
		private int ProcessDialog(List<ItemRevision> itemRevisions, long iSelectedLifecycleID, bool bApplyToChildren, bool bSkipRevBump, bool bSetEffectivityExplicit, ExplorerCommandContext context)
		{
            // The wait cursor stays for the whole operation and is restored when the changer is
            // disposed, including when an exception escapes.
            using (CurrentCursorChanger cursor = new CurrentCursorChanger(Cursors.WaitCursor))
			{
				List<ItemRevision> newItemRevisions = null;
				List<ProductRestriction> unselected_restrictions = null;
				List<ProductRestriction> unit_restrictions = null;
				List<ProductRestriction> otherDependencyRestrictions = null;
				List<ItemRevision> otherDependencyItemRevisions = null;

				try
				{
					// Only iteration IDs are sent to the data manager; the new revisions come back
					// as the result and in the out lists.
					List<long> iterationIds = new List<long>(itemRevisions.Count);
					foreach (ItemRevision rev in itemRevisions)
					{
						iterationIds.Add(rev.IterationID);
					}

					// The effectivity start and end dates for every revision come from the first
					// revision; OnExecute ensures the list has at least one entry.
					ItemRevision revForEffectivityParam = itemRevisions[0];
					if (bSetEffectivityExplicit)
					{
						newItemRevisions = GetItemDataMgr().SetItemLifeCycleStatesAndEffectivity(iterationIds, iSelectedLifecycleID, bApplyToChildren, bSkipRevBump, revForEffectivityParam.EffectStartDate, revForEffectivityParam.EffectEndDate, out unselected_restrictions, out unit_restrictions, out otherDependencyRestrictions, out otherDependencyItemRevisions);
					}
					else
					{
						newItemRevisions = GetItemDataMgr().SetItemLifeCycleStates(iterationIds, iSelectedLifecycleID, bApplyToChildren, bSkipRevBump, out unselected_restrictions, out unit_restrictions, out otherDependencyRestrictions, out otherDependencyItemRevisions);
					}

					// Restrictions on unselected items block the change: they are shown as an
					// error, the revisions passed in are deleted, and -1 tells OnExecute to skip
					// the refresh.
					if ((unselected_restrictions != null) && (unselected_restrictions.Count > 0))
					{
						ShowRestrictionsDialog(unselected_restrictions, false);
						GetItemDataMgr().DeleteItemIterations(itemRevisions);
						return -1;
					}

					// Unit restrictions open a Yes/No/Cancel question that asks whether dependent
					// items should be changed too.
					if ((unit_restrictions != null) && (unit_restrictions.Count > 0))
					{
                        DialogResult result = ShowRestrictionsDialog(unit_restrictions, true);
                        if (DialogResult.Yes == result)
						{
							// Choosing Yes still fails if the dependencies themselves carry
							// restrictions; then both the new and the dependency revisions are
							// deleted and -1 is returned.
							if ((otherDependencyRestrictions != null) && (otherDependencyRestrictions.Count > 0))
							{
								ShowRestrictionsDialog(otherDependencyRestrictions, false);
								List<ItemRevision> deleteivs = new List<ItemRevision>(newItemRevisions);
								deleteivs.AddRange(otherDependencyItemRevisions);
								GetItemDataMgr().DeleteItemIterations(deleteivs);
								return -1;
							}
							// Dependency revisions are merged in without repeats (List.Contains
							// compares with Equals), then saved together and recorded for the
							// refresh.
							List<ItemRevision> ivsToUpdate = new List<ItemRevision>(newItemRevisions.Count);
							ivsToUpdate.AddRange(newItemRevisions);
							if (otherDependencyItemRevisions != null)
							{
								foreach (ItemRevision ir in otherDependencyItemRevisions)
								{
									if (!ivsToUpdate.Contains(ir))
									{
										ivsToUpdate.Add(ir);
									}
								}
							}
							GetItemDataMgr().UpdateItems(ivsToUpdate);
							m_bulkItemRevisionList.AddRange(ivsToUpdate);

						}
						else if (DialogResult.No == result)
						{
							// update the iterations that are valid
							List<ItemRevision> ivsToUpdate = new List<ItemRevision>(newItemRevisions.Count);
							// No saves only the selected revisions and discards the dependency
							// revisions.
							ivsToUpdate.AddRange(newItemRevisions);
							GetItemDataMgr().UpdateItems(ivsToUpdate);
							m_bulkItemRevisionList.AddRange(ivsToUpdate);
							// and the invalid...
							GetItemDataMgr().DeleteItemIterations(otherDependencyItemRevisions);

						}
						else
						{
							// Cancel, or any other result, deletes both lists but still falls
							// through to return 0; nothing is added to m_bulkItemRevisionList, so
							// OnExecute has nothing to refresh.
							List<ItemRevision> ivsToDelete = new List<ItemRevision>(newItemRevisions.Count);
							ivsToDelete.AddRange(newItemRevisions);
							ivsToDelete.AddRange(otherDependencyItemRevisions);
							GetItemDataMgr().DeleteItemIterations(ivsToDelete);
						}
					}
					else
					{
						// Without unit restrictions, the new revisions and the dependency
						// revisions are saved in one call.
						List<ItemRevision> ivsToUpdate = new List<ItemRevision>(newItemRevisions.Count);
						ivsToUpdate.AddRange(newItemRevisions);
						ivsToUpdate.AddRange(otherDependencyItemRevisions);
						GetItemDataMgr().UpdateItems(ivsToUpdate);
						m_bulkItemRevisionList.AddRange(ivsToUpdate);
					}
				}
				catch (Exception)
				{
					// Created revisions are removed on a best-effort basis: failures during
					// deletion are swallowed so they do not hide the original error.
					if (newItemRevisions != null)
					{
						List<ItemRevision> deleteivs = new List<ItemRevision>(newItemRevisions);
						deleteivs.AddRange(otherDependencyItemRevisions);
						try
						{
							GetItemDataMgr().DeleteItemIterations(deleteivs);
						} 
						catch 
						{
						}
					} 
					// The bare throw keeps the original stack trace; OnExecute's catch then
					// deletes the selected revisions and reports the error.
					throw;
				}               
			}
			// 0 means the caller should refresh, even when the unit question was cancelled.
			return 0;
		}

		/// <summary>
		/// Returns the dialog's result, which ProcessDialog checks only for the warning form, where
		/// it is Yes, No or something else.
		/// </summary>
		protected DialogResult ShowRestrictionsDialog(List<ProductRestriction> restrictions, bool isWarning)
		{
			// The lifecycle cache is refreshed before formatting, so the state names written into
			// the messages are current.
			ItemUI.RefreshLifeCycleCache();
			ArrayList ralist = FormatRestriction(restrictions);
			RestrictionsDialog rdlg = new RestrictionsDialog(ralist);
			rdlg.ItemsDisplay = true;
			rdlg.ShowDetails = true;
			if (isWarning)
			{
				// there are dependent items not selected.  Do you want to update then too?
				rdlg.SetMessagesExplicit(Resource.IDS_BULK_WARNING_TITLE, Resource.IDS_BULK_WARNING_INFO, Resource.IDS_BULK_RESTRICTION_WARNING, Resource.IDS_BULK_WARNING_LISTING);
				rdlg.Type = RestrictionsDialog.DialogType.Question;
				rdlg.Buttons = RestrictionsDialog.ButtonConfiguration.YesNoCancel;
			}
			else
			{
				// The message set depends only on the first restriction's code; a list that starts
				// with a compliance restriction gets the compliance texts, which include the WIP
				// state name.
				ProductRestriction restriction = restrictions[0];
				if (restriction.Code == ProductRestriction.ProductRestrictionCode.BulkValidCompliance)
				{
					string wipState = ItemUI.ItemStateName(ItemUI.LifeCycleDef_WIP_StateId);
					rdlg.SetMessagesExplicit(Resource.IDS_COMPLIANCE_RESTRICTION_TITLE, String.Format(Resource.IDS_ITEM_COMPLIANCE_RESTRICTION_INFO, wipState), Resource.IDS_COMPLIANCE_RESTRICTION_WARNING, Resource.IDS_GENERAL_OP_LIST);
				} 
				else
				{
					rdlg.SetMessagesExplicit(Resource.IDS_BULK_RESTRICTION_TITLE, Resource.IDS_BULK_RESTRICTION_INFO, Resource.IDS_BULK_RESTRICTION_WARNING, Resource.IDS_GENERAL_OP_LIST);
				}
			}

			return rdlg.ShowDialog();
		}

		/// <summary>
		/// This method formats the given list of restrictions for the restriction dialog.
		/// The formatting is mostly just transforming the restrictions into the XXXX: YYYY
		/// format, but it also collapses restrictions so that they are all grouped in one
		/// message if they pertain to the same thing.  
		/// </summary>
		/// <param name="restrictions">The restrictions to format.</param>
		/// <returns>An ArrayList of IRestrictionReasonPairs.</returns>
		public static ArrayList FormatRestriction(List<ProductRestriction> restrictions)
		{
			// Holds one RestrictionReasonPair per distinct restriction text, built from the
			// dictionary below.
			ArrayList ralist = new ArrayList();
			// Maps each restriction text to its accumulated reasons, joined with
			// Environment.NewLine.
			Dictionary<string, string> restrictionHashTable = new Dictionary<string, string>();

			foreach (ProductRestriction restriction in restrictions)
			{
				string curRestriction;
				string curReason;

				// Format the restriction.
				FormatRestrictionText(out curRestriction, out curReason, restriction);

				// If we have this restriction already, we need to glob it 
				// together with the other reasons under the restriction.
				if (restrictionHashTable.ContainsKey(curRestriction))
				{
					// The entry is removed here and added again with the merged text further down,
					// because Add throws on a key that already exists.
					string prevReason = restrictionHashTable[curRestriction];

					// Found. New Reason. Copy it.
					restrictionHashTable.Remove(curRestriction);

					// Check if this restriction info is already in the dialog 
					// message because a particular message can appear multiple times
					// in the dialog.
					// Check of it is already in the message box.  If so...
					// don't add it twice!
					string[] prevReasonList = prevReason.Split(Environment.NewLine.ToCharArray());
					bool mustAdd = true;
					foreach (string curstr in prevReasonList)
					{
						// Reasons are compared without regard to case. Example: reasons "Locked",
						// "locked", "Old" under "Item 100" end as "Locked" and "Old" on two lines.
						if ((String.Compare(curReason, curstr, true) == 0) ||
							(String.Compare(curReason, curstr + '\r', true) == 0))
						{
							mustAdd = false;
							break;
						}
					}
					if (mustAdd == false)
					{
						curReason = prevReason;
					}
					else
					{
						//Insert a carriage return after every time 
						curReason = prevReason + Environment.NewLine + curReason;
					}
				}

				// On first sight the text is stored as is; afterwards this stores the merged text
				// under the same key.
				restrictionHashTable.Add(curRestriction, curReason);
			}

			// At this point, we should have all the restrictions and reasons in 
			// the restriction HashTable with the reasons globbed together under
			// each restriction.
			foreach (KeyValuePair<string, string> items in restrictionHashTable)
			{
				// The dictionary's enumeration order decides the order of rows in the dialog.
				ralist.Add(new RestrictionsDialog.RestrictionReasonPair(items.Key,
					items.Value));
			}
			return ralist;
		}

		/// <summary>
		/// This method formats the given ProductRestriction into a simple human readable
		/// restriction and reason that can be placed on the restriction dialog.
		/// 
		/// XXXX: YYYY
		///      -Where XXXX is a restriction (ie File 'abc.ext is checked out')
		///      and YYYY is the reason for the restriction (ie Item 8957 is checked out...')
		///      that is meant to alert the user as to what is wrong for a list they are about
		///      to edit.
		/// </summary>
		/// <param name="restriction">The restriction formatted</param>
		/// <param name="reason">The reason for the restriction</param>
		/// <param name="pr">The ProductRestriction to format</param>
        private static void FormatRestrictionText(out string restriction, out string reason, ProductRestriction pr)
		{      
			// Used only by the compliance case, to put each failure on its own indented line.
			string newLine = Environment.NewLine;

			// Each case casts Params to object[] and reads fixed positions, so the array must hold
			// the positions its code reads. The revision format cases use fixed resource texts
			// with no parameters.
			switch (pr.Code)
			{
				case ProductRestriction.ProductRestrictionCode.FileLocked:
					// Position 0 goes into the restriction text and position 1 into the reason
					// text.
					object[] strArray = (object[])pr.Params;
					restriction = Resource.IDS_PR_FILE;
					restriction = String.Format(restriction, strArray[0]);
					reason = Resource.IDS_PR_CHECKED_OUT;
					reason = String.Format(reason, strArray[1]);
					break;
				case ProductRestriction.ProductRestrictionCode.FileNotLatestIteration:
					restriction = Resource.IDS_PR_FILE;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					reason = Resource.IDS_PR_OLD_VERSION;
					break;
				case ProductRestriction.ProductRestrictionCode.ChildInPreventingLifecycleState:
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					reason = Resource.IDS_PR_CHILD_STATE;
					break;
				case ProductRestriction.ProductRestrictionCode.InvalidTransition:
                    object[] itemStrArray = (object[])pr.Params;
                    restriction = Resource.IDS_PR_ITEM;
                    restriction = String.Format(restriction, itemStrArray[0]);
					reason = Resource.IDS_PR_INVALID_TRANSITION;
					break;
                case ProductRestriction.ProductRestrictionCode.UnitInvalid:
                    object[] itemStrArray1 = (object[])pr.Params;
                    restriction = Resource.IDS_PR_ITEM;
                    restriction = String.Format(restriction, itemStrArray1[0]);
                    reason = Resource.IDS_PR_UNIT_INVALID;
                    break;
				case ProductRestriction.ProductRestrictionCode.LinkPreventsLifecycleChange:
                    object[] objArray = (object[])pr.Params;
                    restriction = Resource.IDS_PR_ITEM;
                    restriction = String.Format(restriction, objArray[0]);
					reason = Resource.IDS_PR_LINK_PREVENTS;
					reason = String.Format(reason, objArray[2]);
					break;
				case ProductRestriction.ProductRestrictionCode.ItemLocked:
                    object[] strArray2 = (object[])pr.Params;
                    restriction = Resource.IDS_PR_ITEM;
                    restriction = String.Format(restriction, strArray2[0]);
					reason = Resource.IDS_PR_ITEM_LOCKED;
					reason = String.Format(reason, strArray2[2]);
					break;
				case ProductRestriction.ProductRestrictionCode.NonObsoleteParent:
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					reason = Resource.IDS_PR_PARENT_STATE;
					break;
				case ProductRestriction.ProductRestrictionCode.MustReleaseToPromote:
                    object[] itemStrArray2 = (object[])pr.Params;
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, itemStrArray2[0]);
                    reason = Resource.IDS_PR_PROMOTE_OR_UPDATE;
					reason = String.Format(reason, itemStrArray2[2]);
					break;
				case ProductRestriction.ProductRestrictionCode.BulkPrevReleased:
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					reason = Resource.IDS_PR_PREV_RELEASED_BULK;
					// Position 2 is unboxed as a long and turned into a lifecycle name; an unknown
					// ID gives an empty name.
					string lifecycleStr = GetLifecycleFromID((long)((object[])pr.Params)[2]);
					reason = String.Format(reason, lifecycleStr);
					break;
                case ProductRestriction.ProductRestrictionCode.RevFormatInUseOnPromote:
                    restriction = Resource.IDS_PR_FORMAT;
                    reason = Resource.IDS_PR_REV_FORMAT_IN_USE;
                    break;
                case ProductRestriction.ProductRestrictionCode.RevFormatBulkPromoteSame:
                    restriction = Resource.IDS_PR_FORMAT;
                    reason = Resource.IDS_PR_REV_FORMAT_SAME;
                    break;
                case ProductRestriction.ProductRestrictionCode.RevFormatNonExistent:
                    restriction = Resource.IDS_PR_FORMAT;
                    reason = Resource.IDS_PR_REV_FORMAT_NON_EXISTENT;
                    break;
				case ProductRestriction.ProductRestrictionCode.ItemIterationInObsolete:
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					string stateStrObsolete = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
					reason = String.Format(Resource.IDS_PR_ITEM_STATE_IN_OBSOLETE, stateStrObsolete);
					break;
				case ProductRestriction.ProductRestrictionCode.MustToObsolete:
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					string stateStrObsoleteMust = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
					reason = String.Format(Resource.IDS_PR_ITEM_STATE_MUST_OBSOLETE, stateStrObsoleteMust, ((object[])pr.Params)[3]);
					break;
				case ProductRestriction.ProductRestrictionCode.ItemIterationInPreventingLifecycleState:
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					string stateStrWip = ItemUI.ItemStateName(ItemUI.LifeCycleDef_WIP_StateId);
					reason = String.Format(Resource.IDS_ITEM_PR_STATE_WIP, stateStrWip, ((object[])pr.Params)[3]);
					break;
				case ProductRestriction.ProductRestrictionCode.ItemMarkedForDeletion:
					restriction = Resource.IDS_PR_ITEM;
					restriction = String.Format(restriction, ((object[])pr.Params)[0]);
					reason = String.Format(Resource.IDS_ITEM_PR_CONTROLLED_BY_CO, ((object[])pr.Params)[2]);
					break;
				case ProductRestriction.ProductRestrictionCode.BulkValidCompliance :
					// dupList records property IDs already given a heading, so later failures on
					// the same property add only an indented line.
					List<long> dupList = new List<long>();
					Dictionary<long, string> allPropDefs = new Dictionary<long, string>();
					string constName = string.Empty;
					reason = string.Empty;
					restriction = string.Empty;

					List<long> itemMasterIds = new List<long>(1);
					// Position 0 is unboxed as the master ID whose constraint failures are looked
					// up.
					itemMasterIds.Add((long)((object[])pr.Params)[0]);

					ItemDataMgr mgr = ItemDataMgr.Instance;
					// The item and user-defined property definitions are merged into one
					// ID-to-name map; for an ID present in both lists, the item definition's name
					// wins.
					foreach (PropertyDefinition pd in mgr.PropertyManager.GetItemPropertyDefinitions())
					{
						if (!allPropDefs.ContainsKey(pd.Id))
						{
							allPropDefs.Add(pd.Id, pd.DisplayName);
						}
					}
					foreach (PropertyDefinition pd in mgr.PropertyManager.GetUserDefinedPropertyDefinitions())
					{
						if (!allPropDefs.ContainsKey(pd.Id))
						{
							allPropDefs.Add(pd.Id, pd.DisplayName);
						}
					}

					// Example: failures on property 5 (constraints A, B) and property 9 (C) give a
					// heading for 5, then "    A" and "    B", then a heading for 9 and "    C".
					// Failures whose constraint is not found are skipped.
					foreach (ConstraintFailure failure in ItemServices.Instance.GetPropConstraintFailuresByMasterIds(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, itemMasterIds))
					{
						PropertyConstraint constraint = PropConstraintMgr.Instance.GetConstraintById(failure.PropConstraintID);
						if (constraint != null)
						{
							long propDefId = constraint.PropDefID;
							string constraintReason = ItemUI.ConstraintDisplay(constraint);

							if (dupList.IndexOf(propDefId) == -1)
							{
								// first time we have seen this property
								dupList.Add(propDefId);

								constName = propDefId.ToString();
								// An unknown ID makes the user-defined definition cache clear and
								// reload; if the ID is still missing, the numeric ID is used as
								// the name.
								if (!allPropDefs.ContainsKey(propDefId))
								{
									// there embeded UDPs which are not aggragated.
									mgr.PropertyManager.ClearUserDefinedPropertyDefinitions();
									foreach (PropertyDefinition pd in mgr.PropertyManager.GetUserDefinedPropertyDefinitions())
									{
										if (!allPropDefs.ContainsKey(pd.Id))
										{
											allPropDefs.Add(pd.Id, pd.DisplayName);
										}
									}
								}
								if (allPropDefs.ContainsKey(propDefId))
								{
									constName = allPropDefs[propDefId];
								}

								string propComplianceInfo = Resource.IDS_ITEM_NOT_COMPLIANCE_POLICY;
								propComplianceInfo = String.Format(propComplianceInfo, constName);
								// The first heading starts the text, and each later heading is
								// placed on a new line.
								if (reason.Length == 0)
								{
									reason = propComplianceInfo + newLine + "    " + constraintReason;
								}
								else
								{
									reason = reason + newLine + propComplianceInfo + newLine + "    " + constraintReason;
								}
							}
							else
							{
								reason = reason + newLine + "    " + constraintReason;
							}
							// The restriction text is taken from each resolved failure in turn, so
							// the last one wins; with no resolved failure, both texts stay empty.
							restriction = Resource.IDS_PR_ITEM;
							restriction = String.Format(restriction, failure.ItemNum);
						}

					}
					break;
                case ProductRestriction.ProductRestrictionCode.InvalidTransitionBeforeEffectivityStartDate:
                    restriction = Resource.IDS_PR_ITEM;
                    restriction = String.Format(restriction, ((object[])pr.Params)[0]);
                    reason = Resource.IDS_PR_EFFECTIVITY_START;
                    break;
				// Codes without a case get generic unknown-restriction texts instead of throwing.
				default:
                    restriction = Resource.IDS_PR_UNKNOWN_RESTRICTION;
                    reason = Resource.IDS_PR_UNKNOWN_REASON;
                    break;
			}

		}

		/// <summary>
		/// If an item iteration is preventing lifecycling, this method will figure out what state
		/// it is in and will create a human readable, localized string to stash in the restrictions
		/// dialog for the user.
		/// </summary>
		/// <param name="pr">The ProductRestriction needing the string.</param>
		/// <returns>A formatted string containing the state.</returns>
		public static string GetLifecycleFromItemNumber(ProductRestriction pr)
		{
			// Returned unchanged when anything fails, including a missing revision, since reading
			// LifecycleID from null throws inside the try.
			string lifecycleStr = string.Empty;
			try
			{
				// Position 0 of Params is cast to string as the item number.
				ItemRevision rev = ItemServices.Instance.GetLatestItemRevisionByItemNumber(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, (string)((object[])pr.Params)[0]);
				lifecycleStr = GetLifecycleFromID(rev.LifecycleID);
			} 
			catch 
			{
				return lifecycleStr;
			}
			return lifecycleStr;
		}

		/// <summary>
		/// This method gets the human readable, localized version of a lifecycle name
		/// from a lifecycle ID.
		/// </summary>
		/// <param name="id">The ID for the lifecycle.</param>
		/// <returns>A human readable string containing the name of the lifecycle.</returns>
		public static string GetLifecycleFromID(long id)
		{
			// Stays empty when the fetch fails or no definition has the ID.
			string lifecycleStr = string.Empty;
			List<LifeCycleDefinition> lifecycleList;
			List<LifeCycleDefinition> managedLifecycleList = new List<LifeCycleDefinition>();
			try
			{
				// The definitions are fetched again on every call, with no caching.
				lifecycleList = ItemServices.Instance.GetLifeCycleDefinitions(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection);
				foreach (LifeCycleDefinition lfcd in lifecycleList)
				{
					managedLifecycleList.Add(lfcd);
				}
			}
			catch 
			{
				return lifecycleStr;
			}

			// Linear scan; the first definition with a matching Id supplies the name.
			foreach (LifeCycleDefinition lifecycle in managedLifecycleList)
			{
				if (lifecycle.Id == id)
				{
					lifecycleStr = lifecycle.Name;
					break;
				}
			}
			return lifecycleStr;
		}

        /// <summary>
        /// Returns whether the revisions share at least one successor state. Example: state 1 with
        /// successors {2,3}, and a revision in state -1 that allows every definition, intersect to
        /// {2,3}, giving true.
        /// </summary>
        private bool CheckInvalidTransitionStates(List<ItemRevision> itemRevList, List<LifeCycleDefinition> lifecycleDefinitionList)
		{
			List<long> validStates = null;
			List<long> newStates = null;
			for (int i = 0; i < itemRevList.Count; i++)
			{
                ItemRevision rev = itemRevList.ToArray()[i];
				long currentStateID = rev.LifecycleID;
				LifeCycleDefinition tmpLifeCycleDefinitionList = null;
				//find the lifecycle from the stateID
				foreach (LifeCycleDefinition lifeCycleDefinition in lifecycleDefinitionList)
				{
					//if we found the right lifecycle, break out of the for-loop
					if (lifeCycleDefinition.Id == currentStateID)
					{
						tmpLifeCycleDefinitionList = lifeCycleDefinition;
						break;
					}
				}

				List<long> successorIDs = new List<long>();
				// A state ID that matches no definition, and is not -1, contributes an empty
				// successor set, which makes the result false.
				if (tmpLifeCycleDefinitionList != null)
				{
					successorIDs.AddRange(tmpLifeCycleDefinitionList.SuccessorStateIDs);
				}
				else if (currentStateID == -1)
				{
					// State -1 counts every definition as a possible next state.
					foreach (LifeCycleDefinition lcd in lifecycleDefinitionList)
					{
						successorIDs.Add(lcd.Id);
					}
				}

                // The first revision seeds the set, and each later one keeps only the IDs also
                // found in its own successors.
                if (i == 0)
				{
					validStates = new List<long>(successorIDs);
				}
				else
				{
					newStates = new List<long>();
					foreach (long s in successorIDs)
					{
						if (validStates.Contains(s))
						{
							newStates.Add(s);
						}
					}
					validStates = newStates;
				}
			}

			// An empty intersection means no single target state fits every revision.
			if (validStates.Count < 1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Shows one or more restriction pairs as error details; the dialog is disposed once it
		/// closes.
		/// </summary>
		private void DisplayRestrictions(ArrayList errorList)
		{
			RestrictionsDialog restrictionDialog = new RestrictionsDialog(errorList);
			// The item list is displayed only when there is more than one entry.
			restrictionDialog.ItemsDisplay = (errorList.Count > 1);

			string captionStr;
			string infoStr;
			string restrictionStr;
			string reasonStr;

			// With one entry, the singular message is formatted with that pair's restriction text.
			if (errorList.Count == 1)
			{
				captionStr = Resource.IDS_ITEM_CHANGESTATE_RESTRICTION_CAPTION;
				RestrictionsDialog.IRestrictionReasonPair rrPair = errorList[0] as RestrictionsDialog.IRestrictionReasonPair;
				infoStr = String.Format(Resource.IDS_ITEM_CHANGESTATE_RESTRICTION_MESSAGE_ITEM, rrPair.Restriction);
			}
			else
			{
				captionStr = Resource.IDS_ITEM_CHANGESTATE_RESTRICTION_CAPTION;
				infoStr = Resource.IDS_ITEM_CHANGESTATE_RESTRICTION_MESSAGE_PLURAL;
			}

			restrictionStr = string.Empty;
			reasonStr = string.Empty;

			restrictionDialog.SetMessagesExplicit(captionStr, infoStr, restrictionStr, reasonStr);


			restrictionDialog.ShowDetails = true;

			restrictionDialog.ShowDialog();
			restrictionDialog.Dispose();
		}

        protected bool CheckInvalidTransitionStatesMessage(List<ItemRevision> itemRevList, List<LifeCycleDefinition> lifecycleDefinitionList)
		{
            // The pair's restriction text is empty, so the singular message is formatted with an
            // empty string.
            bool isValidTrans = CheckInvalidTransitionStates(itemRevList, lifecycleDefinitionList);
			if (!isValidTrans)
			{
				string restrictionStr = string.Empty;
				string reasonStr = Resource.IDS_ITEM_CHANGESTATE_RESTRICTION_REASON_INFO;
				ArrayList errorList = new ArrayList();
				errorList.Add(new RestrictionsDialog.RestrictionReasonPair(restrictionStr, reasonStr));
				DisplayRestrictions(errorList);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Recursively walks parents found for selected revisions. It adds selected parents and
		/// their own relatives, and it adds the children of unselected parents without following
		/// those parents further up.
		/// </summary>
		private void GetRelatedItemsByParentItem(Dictionary<long, ItemRevision> parentItemsHash)
		{
			// The walk is only for multi-selections, matching the guard in OnExecute.
			if (parentItemsHash == null || parentItemsHash.Count == 0 || m_selectedItemsHash.Count <= 1)
			{
				return;
			}

			foreach (long key in parentItemsHash.Keys)
			{
				// This check ends the recursion: a selected master is stored before its own
				// parents are walked, so meeting it again is a no-op.
				if (m_allRelatedItemsHash.ContainsKey(key))
				{
					// already been added
				}
				else if (m_selectedItemsHash.ContainsKey(key))
				{
					// this rev IS in the selected list, so collect its own related items
					ItemRevision selectedItemRev = m_selectedItemsHash[key];
					m_allRelatedItemsHash[key] = selectedItemRev;
					Dictionary<long, ItemRevision> relatedParentItemsHash = GetRelatedItemsBySelectedItem(selectedItemRev);
					if (relatedParentItemsHash != null && relatedParentItemsHash.Count > 0)
					{
						GetRelatedItemsByParentItem(relatedParentItemsHash);
					}
				}
				else if (m_unSelectedParentItemMasterIds.Contains(key))
				{
					// we have already processed this master, no need to redo it...
				}
				else
				{
					// Errors are swallowed and the master is not marked as processed, so it is
					// tried again if it shows up as a parent later.
					try
					{
						List<ItemIterationDependency> childList = new List<ItemIterationDependency>();
						// The BOM is read as of the current time, skipping pending edits, for the
						// parent's stored iteration.
						BOMLinkAndRevisions bomLinkAndDetailedRevs = ItemServices.Instance.GetAllBOMLinksAndRevisionsByDate(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, parentItemsHash[key].IterationID, DateTime.Now, BOMLinkAndRevisions.BOMType.All, BOMLinkAndRevisions.BOMViewEditOptions.BypassEdits);
						bomLinkAndDetailedRevs.GetAllChildLinks(parentItemsHash[key].IterationID, childList);
						AddChildItemsToHash(childList);
						// Marked only after its children were added successfully.
						m_unSelectedParentItemMasterIds.Add(key);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Adds the revision's BOM children to m_allRelatedItemsHash and returns its parents keyed
		/// by master, or null when the input is null, the BOM read fails, or there are no parents.
		/// </summary>
		private Dictionary<long, ItemRevision> GetRelatedItemsBySelectedItem(ItemRevision selectedItemRev)
		{
			if (selectedItemRev == null)
			{
				return null;
			}

			List<ItemIterationDependency> childList = new List<ItemIterationDependency>();
			List<ItemIterationDependency> parentList = new List<ItemIterationDependency>();

			BOMLinkAndRevisions.BOMViewEditOptions viewEditOpt = BOMLinkAndRevisions.BOMViewEditOptions.BypassEdits;
			BOMLinkAndRevisions bomLinkAndDetailedRevs;
			try
			{
                // Reads the BOM as of the current time with pending edits bypassed; any failure
                // makes the method return null before anything is added.
                bomLinkAndDetailedRevs = GetItemDataMgr().GetAllBOMLinksAndRevisionsByDate(selectedItemRev, DateTime.Now, BOMLinkAndRevisions.BOMType.All, viewEditOpt, true, false);
				bomLinkAndDetailedRevs.GetAllChildLinks(selectedItemRev.IterationID, childList);
				bomLinkAndDetailedRevs.GetAllParentLinks(selectedItemRev.IterationID, parentList);
			}
			catch
			{
				return null;
			}

			//get all child items and store in the hash table
			AddChildItemsToHash(childList);
			//get all parent items and store it in the hash table
			if (parentList.Count == 0)
			{
				return null;
			}
			// With the list reversed and the first entry per master kept, the last parent link in
			// the original order wins. Example: links to iterations 11 then 12 of master 4 keep
			// 12.
			parentList.Reverse();
			Dictionary<long, ItemRevision> parentItemsHash = new Dictionary<long, ItemRevision>();
			foreach (ItemIterationDependency iterationDependency in parentList)
			{
				ItemRevision itemRev = null;
				try
				{
					itemRev = GetItemDataMgr().GetItemRevisionByIterationID(iterationDependency.ParentItemIterationID);
				}
				catch
				{
				}
				// Parents whose fetch failed are skipped without notice.
				if (itemRev != null && !parentItemsHash.ContainsKey(itemRev.MasterID))
				{
					parentItemsHash[itemRev.MasterID] = itemRev;
				}
			}           
			return parentItemsHash;
		}

		/// <summary>
		/// Fetches each child revision and stores it under its master unless that master is already
		/// present, so selected revisions stored earlier keep their place.
		/// </summary>
		private void AddChildItemsToHash(List<ItemIterationDependency> childList)
		{
			if (childList == null || childList.Count == 0)
			{
				return;
			}
			List<long> childIterationIDs = new List<long>();
			foreach (ItemIterationDependency iterationDependency in childList)
			{
				// An ID is remembered only after its revision was added, so repeats of an ID whose
				// fetch failed or whose master was already present are fetched again.
				if (childIterationIDs.Contains(iterationDependency.ChildItemIterationID))
				{
					// the API call had multiples, so don't refetch.
					continue;
				}
				ItemRevision itemRev = null;
				try
				{
					itemRev = GetItemDataMgr().GetItemRevisionByIterationID(iterationDependency.ChildItemIterationID);
				}
				catch
				{
				}
				if (itemRev != null && !m_allRelatedItemsHash.ContainsKey(itemRev.MasterID))
				{
					m_allRelatedItemsHash[itemRev.MasterID] = itemRev;
					childIterationIDs.Add(iterationDependency.ChildItemIterationID);
				}
			}
		}

        /// <summary>
        /// Based on the itemRevs' states, calculates all possible transition states for lifecycle
        /// </summary>
        public static List<ILifeCycleState> CalculateValidLifeCycleTransitionStates(List<ItemRevision> selectedRevisions, List<LifeCycleDefinition> lifecycleStates)
        {
            // Returns the intersection of all revisions' successor states as state objects,
            // ordered as in lifecycleStates. Example: successors {3,2} and {2,3,4} with list order
            // 2,3,4 give [2,3].
            List<long> dependentStatesIDs = new List<long>();
            List<long> newIDs = new List<long>();

            for (int i = 0; i < selectedRevisions.Count; i++)
            {
                ILifeCycleControlled revision = selectedRevisions[i];
                long currentStateID = revision.LifecycleID;

                // State -1 allows every defined state.
                if (currentStateID == -1)
                {
                    if (i == 0)
                    {
                        dependentStatesIDs = new List<long>();
                        foreach (var cls in lifecycleStates)
                        {
                            dependentStatesIDs.Add(cls.Id);
                        }
                    }
                    else
                    {
                        // For a later revision in state -1, intersecting with all defined IDs
                        // leaves the running set unchanged.
                        newIDs = new List<long>();
                        foreach (var cls in lifecycleStates)
                        {
                            if (dependentStatesIDs.Contains(cls.Id))
                            {
                                newIDs.Add(cls.Id);
                            }
                        }
                        dependentStatesIDs = newIDs;
                    }
                }
                else
                {
                    ILifeCycleState tmpLifeCycleDefinitionList = null;
                    //find the lifecycle from the stateID
                    foreach (ILifeCycleState lifeCycleDefinition in lifecycleStates)
                    {
                        //if we found the right lifecycle, break out of the for-loop
                        if (lifeCycleDefinition.Id == currentStateID)
                        {
                            tmpLifeCycleDefinitionList = lifeCycleDefinition;
                            break;
                        }
                    }

                    if (i == 0)
                    {
                        // Expects every state ID other than -1 to appear in lifecycleStates; in
                        // OnExecute the earlier transition check stops selections whose state ID
                        // is unknown.
                        dependentStatesIDs = new List<long>(tmpLifeCycleDefinitionList.SuccessorStateIDs);
                    }
                    else
                    {
                        newIDs = new List<long>();
                        foreach (long s in tmpLifeCycleDefinitionList.SuccessorStateIDs)
                        {
                            if (dependentStatesIDs.Contains(s))
                            {
                                newIDs.Add(s);
                            }
                        }
                        dependentStatesIDs = newIDs;
                    }
                }
            }

            // Building the result by walking lifecycleStates fixes the order shown in the dialog,
            // and the Contains check keeps duplicate definitions out.
            List<ILifeCycleState> dependentValidStates = new List<ILifeCycleState>(dependentStatesIDs.Count);
            //order the states that you have accrued
            foreach (ILifeCycleState lifeState in lifecycleStates)
            {
                //if it is valid and not already in the list, add it
                if (dependentStatesIDs.Contains(lifeState.Id) && !dependentValidStates.Contains(lifeState))
                {
                    dependentValidStates.Add(lifeState);
                }
            }
            return dependentValidStates;
        }

		#endregion Private Methods

	}
	#endregion ChangeLifecycleCommand
}
