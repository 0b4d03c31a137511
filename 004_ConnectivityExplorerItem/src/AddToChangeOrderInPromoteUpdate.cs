/*
 * Adds selected item revisions, plus unreleased child items reported by the change-order service,
 * to a change order the user picks in a search dialog. OnExecute collects the eligible revisions
 * from the selection and shows any restriction problems in one dialog. It then puts the chosen
 * change order into edit, rewrites its item list with UpdateChangeOrder, and clears the
 * ControlledByChangeOrder property on the affected iterations. Finally it marks the selected local
 * objects as controlled and tells the BOM editor. If anything throws after EditChangeOrder, the
 * catch block undoes the edit, and OnUpdate enables the command only when a selected item can
 * still be added.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using Autodesk.DataManagement.Client.Framework.Currency;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Common.Utils;
using Connectivity.Explorer.ChangeOrderObjects;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Services.ChangeOrder;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Item
{
	/// <summary>
    /// Adds the selected item revisions to a change order
	/// </summary>
    [AssociatedObjectType(Type = typeof(ItemUIObject))]
	public class AddToChangeOrderInPromoteUpdate : ExplorerCommand
	{
		/// <summary>
		/// Change order chosen in the search dialog; it is replaced by the results of
		/// EditChangeOrder and UpdateChangeOrder, and the catch block reads it to undo the edit.
		/// </summary>
		private Connectivity.Services.ChangeOrder.ChangeOrder				m_changeOrder	= null;
		private ChangeOrderMgr		m_CODataMgr;
		
		public AddToChangeOrderInPromoteUpdate()
		{
		}
		public override void OnExecute(ExplorerCommandContext context)
		{
			// Fetched on every execution; without a manager the command stops with an exception
			// before any dialog is shown.
			m_CODataMgr = GetCODataMgr();
			if(m_CODataMgr == null)
				throw new Exception();

			if(context.CurrentSelectionSet == null || context.CurrentSelectionSet.Objects.Count == 0)
				return;

            IBomEditor bomEditor;

            // The BOM editor comes from whichever wizard page is active: the preview page if its
            // control object is active, otherwise the control is treated as the review page.
            if (context.ActiveControl as PreviewItemsPage.PreviewPageControlObject != null)
            {
                PreviewItemsPage previewPage = (PreviewItemsPage)context.ActiveControl.Control;
                bomEditor = previewPage.ItemBOMControl.BomEditor;
            }
            else
            {
                ReviewItemsPage reviewPage = (ReviewItemsPage)context.ActiveControl.Control;
                bomEditor = reviewPage.ItemBOMControl.BomEditor;
            }

			// Set only after EditChangeOrder has succeeded, so the catch block undoes an edit only
			// when one was made.
			bool alreadyEditedCO = false;

			try
			{
				AdvancedSearchForm adSearchFrm = new AdvancedSearchForm(true, false);
				adSearchFrm.MultiSelect = false;
				adSearchFrm.SetInitialSearchProvider(ExplorerApp.PropertyManager.GetProviderCache(typeof(ChangeOrderExplorerObject)));
                // Double-clicking a result closes the dialog with OK, so it counts the same as
                // pressing OK.
                adSearchFrm.SearchResultDblClicked += new AdvancedSearchForm.SearchResultDblClickHandler(OnSearchResultDoubleClicked);
				
				if (adSearchFrm.ShowDialog() != DialogResult.OK)
					return;
				
				using (CurrentCursorChanger coc = new CurrentCursorChanger(Cursors.WaitCursor))
				{
					// MultiSelect is off, so the first selected object is the single chosen change
					// order.
					m_changeOrder = (adSearchFrm.SelectionSet.Objects[0] as ChangeOrderExplorerObject).ChangeOrder;
					if(m_changeOrder == null) return;
				
					IList<IExplorerObject> itemUIObjects = new List<IExplorerObject>();
					List<long> coItemMasterIds = new List<long>();
					List<long> coItemIterationIds = new List<long>();
					List<ItemUIObject> localItemUIObjectList = new List<ItemUIObject>();

					IList<ExceptionRestriction> restrictionList = new List<ExceptionRestriction>();
					
					ExceptionRestriction vr = null;

					ExplorerSelectionSet selectionSet = context.CurrentSelectionSet;
					if(selectionSet != null && selectionSet.Objects != null)
					{
						foreach (ItemUIObject obj in selectionSet.Objects)
						{
							ItemRevisionExplorerObject ir = obj.ItemRevision;
							// Released revisions qualify only when the review page is active;
							// elsewhere only unreleased ones do, and a restriction found below
							// overrides either case.
							bool doNeedAddIR = ((ir.ItemRevision.Status != ItemRevision.RevisionStatus.Released) 
													|| (context.ActiveControl as ReviewItemsPage.ReviewPageControlObject != null));
							
							vr = ItemRestrictionUtility.CheckItemRestriction(ir.ItemRevision);
							
							// Restricted revisions are skipped and gathered so that all of them
							// are reported together in one dialog after the loop.
							if (vr != null)
							{
								restrictionList.Add(vr);
								doNeedAddIR = false;
							}

                            if (doNeedAddIR)
							{
								coItemMasterIds.Add(obj.ItemRevision.ItemRevision.MasterId);
								coItemIterationIds.Add(obj.ItemRevision.ItemRevision.IterationID);
								localItemUIObjectList.Add(obj);
							}
						}

						if (restrictionList.Count > 0)
						{
							RestrictionsDialog restrictDlg = ItemRestrictionUtility.GenerateRestrictionForm(restrictionList, (long)ProductOperations.CreateChangeOrder, true, true);
							restrictDlg.ShowDialog();
						}

                        if (coItemMasterIds.Count > 0)
                        {
                            // Asks the service for unreleased child masters of the selected
                            // masters for this change order. Example: selected masters {10, 11}
                            // and a result of {11, 20, 21} give Except = {20, 21}, so the list
                            // sent to the server becomes {10, 11, 20, 21}.
                            List<long> masterIdsToAdd = 
                                COServices.Instance.GetUnreleasedChildMasterIDsByItemMasterIDs(
                                ConnectionManager.Instance.Connection,
                                m_changeOrder.Id,
                                coItemMasterIds,
                                true);
                            // Add only masters that are not in the CO list
                            IEnumerable<long> collidingMasterIds = new List<long>(masterIdsToAdd).Except(coItemMasterIds);
                            coItemMasterIds.AddRange(collidingMasterIds);                            
                             
                            // The update below is made on the change order returned here, and from
                            // this point a failure rolls the edit back in the catch block.
                            m_changeOrder = m_CODataMgr.EditChangeOrder(m_changeOrder.Id);
                            alreadyEditedCO = true;

                            // Keeps the number, title, description and deadline. It sends the
                            // combined master list and empty lists for the other collections,
                            // copies the current message emails into a new list, and passes -1 as
                            // the routing id when there is no routing.
                            m_changeOrder = m_CODataMgr.UpdateChangeOrder(m_changeOrder.Id, m_changeOrder.Number, 
                                m_changeOrder.Title, m_changeOrder.Description, m_changeOrder.ApprovalDeadline, 
                                coItemMasterIds, new List<long>(), new List<long>(), new List<long>(), new List<long>(),
                                new List<long>(), new List<PropertyItem>(), new List<long>(), 
                                new List<AssociationPropertyItem>(), new List<long> (),
                                m_changeOrder.MsgBoard(ConnectionManager.Instance.Connection).NewAddServerState, 
                                new List<MessageEmail>(m_changeOrder.MsgBoard(ConnectionManager.Instance.Connection).MessageEmails), 
                                m_changeOrder.Routing != null ? m_changeOrder.Routing.Id : -1L, 
                                new List<RoutingRoleMap>(), new List<RoutingRoleMap>());
                            
                            // The emails were handed to the update above, so they are removed from
                            // the message board afterwards.
                            m_changeOrder.MsgBoard(ConnectionManager.Instance.Connection).ClearMessageEmails();

                            // Every master the service returned, including ones that were also
                            // selected, adds its tip iteration so that its property is cleared
                            // too; masters without a tip revision are skipped.
                            foreach (long masterId in masterIdsToAdd)
                            {
                                ItemRevision tipRevision = ItemDataMgr.Instance.GetTipItemRevisionByMasterID(masterId);
                                if (tipRevision != null)
                                    coItemIterationIds.Add(tipRevision.IterationID);
                            }

                            // Failures here are swallowed inside ClearCOItemProperties and do not
                            // undo the change order update.
                            ClearCOItemProperties(coItemIterationIds);
                            // Change local state of Manage Explorer
                            foreach (ItemUIObject localItem in localItemUIObjectList)
                            {
                                // Only the selected objects get the local flag; child items added
                                // through the service are not in this list. Both the UI object and
                                // its revision are reported to the change list so each view
                                // refreshes.
                                localItem.ItemRevision.ItemRevision.ServerState.ControlledByChangeOrder = true;
                                context.ChangeList.OnUpdate(localItem, true);
                                context.ChangeList.OnUpdate(localItem.ItemRevision, true);
                            }

                            // The BOM editor is told only after the server update and the local
                            // changes have completed.
                            bomEditor.AddToChangeOrder();
                        }
					}
				}
				
			}
			catch (Exception ex)
			{
				// Errors from the undo are ignored so that the original exception is the one shown
				// to the user.
				if (alreadyEditedCO)
				{
					try
					{
						m_CODataMgr.UndoEditChangeOrder(m_changeOrder.Id);
					}
					catch{}
				}
				Library.ShowError(ex, null);
			}
		}

        /// <summary>
        /// Clears the ControlledByChangeOrder property for the given iterations through the item
        /// property manager; any exception is discarded so the caller continues.
        /// </summary>
        private void ClearCOItemProperties(List<long> itemIterationIds) 
        {
            try
            {
                List<string> propNames = new List<string>();
                propNames.Add("ControlledByChangeOrder");
                ItemDataMgr.Instance.PropertyManager.ClearItemsProeprties(itemIterationIds, propNames);
            }
            catch { }
        }

		/// <summary>
		/// The command is always visible. It is enabled when at least one selected item is
		/// unreleased, or the review page is active, and its revision is not yet controlled by a
		/// change order; null entries are skipped.
		/// </summary>
		public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
		{

			commandState.Visible = true;
			commandState.Enabled = false;

			if(context.CurrentSelectionSet == null || context.CurrentSelectionSet.Objects.Count == 0) 
				return; 
			
			bool enabled = false;
			foreach (ItemUIObject obj in context.CurrentSelectionSet.Objects)
			{
				if (obj == null)
					continue;

				if (((obj.ItemRevision.ItemRevision.Status != ItemRevision.RevisionStatus.Released) || (context.ActiveControl as ReviewItemsPage.ReviewPageControlObject != null))
					&& obj != null)
				{
					ItemRevisionExplorerObject ir = obj.ItemRevision;
					if (ir != null && !ir.ItemRevision.ControlledByChangeOrder && !ir.ItemRevision.ControlledByChangeOrder)
						enabled = true;
				}
			}
			commandState.Enabled = enabled;
		}


        #region local methods
        /// <summary>
        /// Sets DialogResult to OK on the sending dialog and closes it, which makes ShowDialog in
        /// OnExecute return OK; senders that are not an ExplorerDialog are ignored.
        /// </summary>
        private void OnSearchResultDoubleClicked(object sender, IExplorerObject explorerObject)
        {
            ExplorerDialog dlg = sender as ExplorerDialog;
            if (dlg != null)
            {
                dlg.DialogResult = DialogResult.OK;
                dlg.Close();
            }
        }

		private ChangeOrderMgr GetCODataMgr() 
		{
			return ChangeOrderMgr.Instance;
		}
        #endregion
	}
}
