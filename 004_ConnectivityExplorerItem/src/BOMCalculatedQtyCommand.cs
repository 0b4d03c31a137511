/*
 * Turns a static quantity on a BOM row back into a calculated one, from the BOM tab of the item
 * edit form. OnUpdate shows the command only while an editable, latest-revision BOM tree is
 * displayed outside compare mode. It marks the command checked when the selected row is already
 * calculated, and enables it only for a static row directly under the top of the tree. OnExecute
 * clears the static flag through BOMHelper, marks the BOM dirty and fires a quantity-change event
 * on the BOM editor for a new copy of the row.
 */
using System;
using Autodesk.DataManagement.Client.Framework;
using Autodesk.DataManagement.Client.Framework.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Explorer.Framework;
using Connectivity.Application.VaultBase; 
using System.Collections.Generic;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
	public class BOMCalculatedQtyCommand : ExplorerCommand
	{
        public BOMCalculatedQtyCommand()
            : base()
		{
		}

		#region Public Overrides
		
		/// <summary>
		/// Each early exit is a silent return when the form, the BOM tab or a selection is missing.
		/// Any exception raised inside the try, including the one thrown when no ItemDataMgr
		/// instance exists, is caught and shown by Library.ShowError instead of reaching the
		/// command framework.
		/// </summary>
		public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                EditCreateForm.EditCreateFormControlObject controlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
                if (controlObject == null)
                {
                    return;
                }

                EditCreateForm form = controlObject.Control as EditCreateForm;
                if (form == null) return;

                if( form.TabControl.VisibleControl is ItemRevBomControl )
                {
                    ItemRevBomControl bomControl = (ItemRevBomControl)form.TabControl.VisibleControl;
                    ItemUIObject selectedItemUIObject = (ItemUIObject)bomControl.SelectedTreeListNode.Tag;
                    if (selectedItemUIObject == null)
                    {
                        return;
                    }

                    DevExpress.XtraTreeList.TreeList tree = bomControl.TreeList;
                    if (tree == null) return;

                    // The node at visible index 0 is used as the parent of the selected row.
                    // OnUpdate enables the command only for level-1 rows, which sit directly under
                    // a top-level node.
                    DevExpress.XtraTreeList.Nodes.TreeListNode parentNode = tree.GetNodeByVisibleIndex(0);
                    if (parentNode == null) return;

                    ItemUIObject parentItemUIObject = (ItemUIObject)parentNode.Tag;

                    ItemDataMgr itemDataMgr = GetItemDataMgr();
                    if (itemDataMgr == null)
                        throw new Exception();

                    // Passing false clears the static flag on the link between the parent and the
                    // selected row, so its quantity is no longer held static.
                    BOMHelper.BOMSetIsStatic(parentItemUIObject, selectedItemUIObject, false);

                    // The quantity-change event receives a new EDIT_MODE ItemUIObject that copies
                    // the selected row's revision, base quantity, BOM order, root, occurrence path
                    // and reference designator. It is wrapped in a one-element list because the
                    // event takes a list.
                    ItemUIObject newItemUIObject = new ItemUIObject(selectedItemUIObject.ItemRevision, selectedItemUIObject.BaseQty, selectedItemUIObject.BOMOrder, false, selectedItemUIObject.RootIID, selectedItemUIObject.OccurrencePath, selectedItemUIObject.RefDesId, ComponentMode.EDIT_MODE );
                    List<ItemUIObject> boxedItemUIObjectList = new List<ItemUIObject>();
                    boxedItemUIObjectList.Add( newItemUIObject );

                    // The BOM control is marked dirty before the event fires, so the form records
                    // unsaved BOM changes.
                    form.TabControl.BomControl.IsDirty = true;

                    // Retrieve the Object implementing the IBomEditor interface
                    BomUIMgr bomEditor = (BomUIMgr)form.TabControl.BomControl.BomEditor;
                    bomEditor.FireQtyChangeEvent( boxedItemUIObjectList );
                }
            }
            catch (Exception e)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(e, null);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // All three flags start false, so any early return below leaves the command hidden,
            // disabled and unchecked.
            commandState.Visible = false;
            commandState.Enabled = false;
            commandState.Checked = false;

            EditCreateForm.EditCreateFormControlObject controlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (controlObject == null)
            {
                return;
            }

            EditCreateForm form = controlObject.Control as EditCreateForm;
            if (form == null)
            {
                return;
            }

            if (form.TabControl.VisibleControl is ItemRevBomControl)
            {
                ItemRevBomControl bomControl = (ItemRevBomControl)form.TabControl.VisibleControl;
                if (bomControl.Mode == ComponentMode.EDIT_MODE || bomControl.Mode == ComponentMode.NEW_MODE)
                {
                    if (bomControl.IsTreeDisplayed && !bomControl.CompareMode && bomControl.IsLatetestRevisionDisplayed )
                    {
                        ItemUIObject selectedItemUIObject = (ItemUIObject)bomControl.SelectedTreeListNode.Tag;
                        if (selectedItemUIObject != null)
                        {
                            commandState.Visible = true;
                            // Checked mirrors a calculated row. A static row shows unchecked and
                            // can be run, while a calculated row shows checked and is disabled
                            // because it is already in that state.
                            if (selectedItemUIObject.IsStatic)
                            {
                                commandState.Checked = false;
                                commandState.Enabled = true;
                            }
                            else
                            {
                                commandState.Checked = true;
                                commandState.Enabled = false;
                            }
                            // Only rows at tree level 1 stay enabled. Example: a static row at
                            // level 2 is shown unchecked but disabled.
                            if (1 != bomControl.SelectedTreeListNode.Level)
                                commandState.Enabled = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the shared ItemDataMgr singleton; OnExecute treats a null result as an error.
        /// </summary>
        private ItemDataMgr GetItemDataMgr()
        {
            return ItemDataMgr.Instance;
        }

        #endregion
    }
}
