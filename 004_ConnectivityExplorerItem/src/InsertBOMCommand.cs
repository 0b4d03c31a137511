/*
 * Adds item revisions chosen in an advanced search dialog as children of the BOM root being
 * edited. Before the dialog opens, OnExecute resolves the root's parent links into
 * m_RootItemRevParents. After the user confirms, it takes the current children into
 * m_newlyUpdatedList. IsRootItemRevParent and IsRootItemRevDirectChild read these two fields, so
 * they give meaningful answers only after that setup. Each selection is replaced by its latest
 * revision and rejected if it is the root itself, a parent of the root or already a child.
 * Rejections are listed in one restrictions dialog, and the remaining selections are added along
 * with the existing children.
 */
using System;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Services;
using Connectivity.Services.Item;
using Connectivity.Explorer.Framework;
using Connectivity.Common.Utils;
using Connectivity.Application.VaultBase;
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Currency;

using ConnectivityServices = Connectivity.Services;
using DataServicesSchema = Autodesk.Connectivity.WebServices;
using Connectivity.Common;

namespace Connectivity.Explorer.Item
{

    public class InsertBOMCommand : ItemRevCommandBase
    {
        #region Public Overrides

        // all Root level parents of a ItemRevision
        private List<ConnectivityServices.Item.ItemRevision> m_RootItemRevParents;
        /// <summary>
        /// Children already under the root when the dialog closes; the direct-child check compares
        /// against this list.
        /// </summary>
        private List<ConnectivityServices.Item.ItemRevision> m_newlyUpdatedList;

        public InsertBOMCommand() : base()
        {
        }

        /// <summary>
        /// Exceptions from the lookups, the dialog or AddItems go to
        /// ItemRestrictionUtility.HandleException for the InsertBoms operation.
        /// </summary>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                EditCreateForm form = GetForm(context);
                if (form == null) return;
                IBomEditor bomEditor = form.TabControl.BomControl.BomEditor;        
                BomSelectionContext bomContext = form.TabControl.BomControl.Context;
                if (bomContext == null) return;

                ItemDataMgr itemDataMgr = GetItemDataMgr();
                if (itemDataMgr == null)
                    throw new Exception();

                // Form the rootParentList
                m_RootItemRevParents = new List<ConnectivityServices.Item.ItemRevision>();
                // BOM links and revisions as of DateTime.Now across all BOM types; here they are
                // used only to find the root's parents.
                ConnectivityServices.Item.BOMLinkAndRevisions allBomLinks = itemDataMgr.GetAllBOMLinksAndRevisionsByDate(
                                                                         bomContext.Root,
                                                                         DateTime.Now,
                                                                         ConnectivityServices.Item.BOMLinkAndRevisions.BOMType.AllBoms,
                                                                         ConnectivityServices.Item.BOMLinkAndRevisions.BOMViewEditOptions.NONE,
                                                                         true,
                                                                         false);

                List<ConnectivityServices.Item.ItemIterationDependency> parentIIDLinkList = new List<ConnectivityServices.Item.ItemIterationDependency>();
                // Fills parentIIDLinkList with the parent links found for the root's iteration;
                // each link's parent iteration is then resolved to a revision.
                allBomLinks.GetAllParentLinks(bomContext.Root.IterationID, parentIIDLinkList);
                foreach (ConnectivityServices.Item.ItemIterationDependency parentIIDLink in parentIIDLinkList)
                {
                    m_RootItemRevParents.Add(ItemDataMgr.Instance.GetItemRevisionByIterationID(parentIIDLink.ParentItemIterationID));
                }
                // The dialog starts on the item revision search provider. Double-clicking a result
                // closes it with OK through OnSearchResultDoubleClicked.
                AdvancedSearchForm dlg = new AdvancedSearchForm(true, false);
                dlg.SetInitialSearchProvider(ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)));
                dlg.SearchResultDblClicked += new AdvancedSearchForm.SearchResultDblClickHandler(OnSearchResultDoubleClicked);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    using (new CurrentCursorChanger(Cursors.WaitCursor))
                    {
                        // Check for duplicates, parent relationships, and child relationships.
                        List<ExceptionRestriction> restrictions = new List<ExceptionRestriction>();
                        ExceptionRestriction restriction = null;
                        List<ConnectivityServices.Item.ItemRevision> validatedList = new List<ConnectivityServices.Item.ItemRevision>();
                        // This list is read after the dialog closes, so the direct-child check
                        // sees the tree as it is at that point.
                        m_newlyUpdatedList = bomEditor.GetChildItemRevisions(); // These are the items already in the tree

                        foreach (IExplorerObject explorerObject in dlg.SelectionSet.Objects)
                        {
                            ItemRevisionExplorerObject irEO = explorerObject as ItemRevisionExplorerObject;
                            // Whatever revision was picked, the latest revision of that item is
                            // what gets validated and inserted. A selection with no latest
                            // revision is skipped without a restriction.
                            ConnectivityServices.Item.ItemRevision itemRevision = ItemDataMgr.Instance.GetLatestRev(irEO.ItemRevision);
                            if (itemRevision == null)
                                continue;

                            bool itemIsValid = true;
                            // The three checks are independent, so one selection can add up to
                            // three restrictions, each carrying that item's number. The root check
                            // compares MasterID, and the other two compare ItemNumber.
                            if (itemRevision.MasterID == bomContext.Root.MasterID)
                            {
                                List<string> itemNumbers = new List<string>();
                                itemNumbers.Add(itemRevision.ItemNumber);
                                restriction = new ExceptionRestriction((long)ProductRestrictionCodes.ItemRootItemRevisionCantBeInsertedToBom, itemNumbers);
                                restrictions.Add(restriction);
                                itemIsValid = false;
                            }
                            if( IsRootItemRevParent(itemRevision) )
                            {
                                List<string> itemNumbers = new List<string>();
                                itemNumbers.Add(itemRevision.ItemNumber);
                                restriction = new ExceptionRestriction((long)ProductRestrictionCodes.ItemRootParentCantBeInsertedToBom, itemNumbers);
                                restrictions.Add(restriction);
                                itemIsValid = false;
                            }
                            if (IsRootItemRevDirectChild(itemRevision))
                            {
                                List<string> itemNumbers = new List<string>();
                                itemNumbers.Add(itemRevision.ItemNumber);
                                restriction = new ExceptionRestriction((long)ProductRestrictionCodes.ItemRootDirectChildCantBeInsertedToBom, itemNumbers);
                                restrictions.Add(restriction);
                                itemIsValid = false;
                            }

                            if (itemIsValid)
                            {
                                validatedList.Add(itemRevision);
                            }
                        }

                        // All rejections are shown together in a single restrictions dialog for
                        // InsertBoms, and the valid selections are still inserted afterwards.
                        if (restrictions.Count > 0)
                        {
                            RestrictionsDialog restrictionsDlg = ItemRestrictionUtility.GenerateRestrictionForm(restrictions, 
                                                                                                               (long)ProductOperations.InsertBoms,
                                                                                                               true, true);
                            restrictionsDlg.ShowDialog();
                        }
                        if (validatedList.Count > 0)
                        {
                            // The child list is fetched again and the validated revisions are
                            // appended, so AddItems receives the existing children first and the
                            // new ones last, in selection order. Example: children A and B plus
                            // valid picks C and D give A, B, C, D.
                            List<ConnectivityServices.Item.ItemRevision> sortedNewlyUpdatedItemRevList = bomEditor.GetChildItemRevisions();
                            sortedNewlyUpdatedItemRevList.AddRange(validatedList);
                            bomEditor.AddItems(bomContext, sortedNewlyUpdatedItemRevList); 
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ItemRestrictionUtility.HandleException(e, (long)ProductOperations.InsertBoms);
            }
        }

        public override void OnUpdate( ExplorerCommandContext context, ref CommandState commandState )
        {
            commandState.Visible = true;
            // Always visible; whether it is enabled comes from the base class's EnableBomEdit
            // check for this context.
            commandState.Enabled = EnableBomEdit( context, true, false );
        }

        private void OnSearchResultDoubleClicked(object sender, IExplorerObject explorerObject)
        {
            // The sender is the search dialog. Setting DialogResult to OK before closing makes
            // ShowDialog in OnExecute return OK, so a double-click acts like confirming the
            // selection.
            ExplorerDialog dlg = sender as ExplorerDialog;
            if (dlg != null)
            {
                dlg.DialogResult = DialogResult.OK;
                dlg.Close();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true and shows an error naming the item and its lifecycle state when the
        /// revision's lifecycle is Obsoleted; otherwise returns false without a message.
        /// </summary>
        private bool IsObsolete(ConnectivityServices.Item.ItemRevision itemRevision)
        {
            if (itemRevision.LifecycleID == (long)ItemUI.LifeCycle.Obsoleted)
            {
                string itemState = ItemUI.ItemStateName((int)itemRevision.LifecycleID);

                string message = string.Format(Resource.IDS_OBSOLETE_ITEM_NOT_INSERT, itemRevision.ItemNumber, itemState);
                string caption = Resource.IDS_INVALID_ITEM_CAPTION;

                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                itemRevision = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares by ItemNumber, so any revision of an item that is a parent of the root matches.
        /// Reads m_RootItemRevParents as built in OnExecute.
        /// </summary>
        private bool IsRootItemRevParent(ConnectivityServices.Item.ItemRevision itemRevision)
        {
            bool found = false;
            foreach (ConnectivityServices.Item.ItemRevision item in m_RootItemRevParents)
            {
                if (itemRevision.ItemNumber == item.ItemNumber)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Compares by ItemNumber against m_newlyUpdatedList, so any revision of an item already
        /// under the root counts as an existing child.
        /// </summary>
        private bool IsRootItemRevDirectChild(ConnectivityServices.Item.ItemRevision itemRevision)
        {
            bool found = false;
            foreach (ConnectivityServices.Item.ItemRevision item in m_newlyUpdatedList)
            {
                if (item.ItemNumber == itemRevision.ItemNumber)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }
        #endregion
    }
}
