/*
 * Marks the selected first-level row of an item's bill of materials as having a static quantity,
 * from within the item edit form. OnUpdate walks the active control down to the visible
 * ItemRevBomControl and sets the command's visible, checked and enabled state from the BOM view's
 * mode and the selected node. OnExecute repeats the same walk and flags the row against the root
 * item. It then pushes a copy of the row through the BOM editor's quantity-change event so the
 * grid shows the static quantity. Once a row is static the command shows checked and disabled, so
 * it offers no way back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{    
    public class BOMStaticQtyCommand : ExplorerCommand
    {
        public BOMStaticQtyCommand()
            : base()
        {
            
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            //set Static for BOM quantity
            try
            {
                // Any other active control or form ends the command quietly, with no error shown.
                EditCreateForm.EditCreateFormControlObject editCreateFormControlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
                if (editCreateFormControlObject == null)
                {
                    return;
                }
                EditCreateForm editForm = editCreateFormControlObject.Control as EditCreateForm;
                if (editForm == null)
                {
                    return;
                }
                if (editForm.TabControl.VisibleControl is ItemRevBomControl)
                {
                    ItemRevBomControl bomCtrl = (ItemRevBomControl)editForm.TabControl.VisibleControl;
                    ItemUIObject selectedUIObj = (ItemUIObject)bomCtrl.SelectedTreeListNode.Tag;
                    if (selectedUIObj == null)
                    {
                        return;
                    }
                    TreeList item_tree = bomCtrl.TreeList;
                    if (item_tree == null)
                    {
                        return;
                    }
                    // The first visible node is taken as the BOM root, and BOMSetIsStatic receives
                    // it together with the selected row.
                    TreeListNode rootNode = item_tree.GetNodeByVisibleIndex(0);
                    if (rootNode == null)
                    {
                        return;
                    }
                    ItemUIObject rootItemUI = (ItemUIObject)rootNode.Tag;
                    ItemDataMgr item_dataMgr = GetItemDataMgr();
                    if(item_dataMgr == null)
                    {
                        // A missing data manager aborts before anything is changed; the catch
                        // below shows the error to the user.
                        throw new Exception();
                    }
                    BOMHelper.BOMSetIsStatic(rootItemUI, selectedUIObj, true);

                    // The new UI object carries the selected row's revision, quantity, order,
                    // root, occurrence path and reference designator in edit mode, with true
                    // passed in the fourth position; it goes to the editor's refresh.
                    ItemUIObject newUIObj = new ItemUIObject(selectedUIObj.ItemRevision, selectedUIObj.BaseQty, selectedUIObj.BOMOrder, true, selectedUIObj.RootIID, selectedUIObj.OccurrencePath, selectedUIObj.RefDesId, ComponentMode.EDIT_MODE);
                    List<ItemUIObject> newItemUIObjs = new List<ItemUIObject>();
                    newItemUIObjs.Add(newUIObj);
                    //display static bom qty
                    editForm.TabControl.BomControl.IsDirty = true;
                    // The editor is cast to BomUIMgr; any other editor type throws here, and the
                    // catch reports it.
                    BomUIMgr bomUIMgr = (BomUIMgr)editForm.TabControl.BomControl.BomEditor;
                    bomUIMgr.FireQtyChangeEvent(newItemUIObjs);
                    
                }
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            // Starts hidden, disabled and unchecked, so every early return leaves the command off.
            commandState.Visible = false;
            commandState.Enabled = false;
            commandState.Checked = false;

            EditCreateForm.EditCreateFormControlObject editCreateFormControlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (editCreateFormControlObject == null)
            {
                return;
            }
            EditCreateForm editForm = editCreateFormControlObject.Control as EditCreateForm;
            if (editForm == null)
            {
                return;
            }
            if (editForm.TabControl.VisibleControl is ItemRevBomControl)
            {
                ItemRevBomControl bomCtrl = (ItemRevBomControl)editForm.TabControl.VisibleControl;
                // Qualifies only in edit or new mode, with the tree showing the latest revision
                // and outside compare mode.
                if (bomCtrl.Mode == ComponentMode.EDIT_MODE || bomCtrl.Mode == ComponentMode.NEW_MODE)
                {
                    if (bomCtrl.IsTreeDisplayed && !bomCtrl.CompareMode
                        && bomCtrl.IsLatetestRevisionDisplayed)
                    {
                        //display commands for root and first level nodes
                        ItemUIObject selectedUIObj = (ItemUIObject)bomCtrl.SelectedTreeListNode.Tag;
                        if (selectedUIObj != null)
                        {
                            commandState.Visible = true;
                            if (selectedUIObj.IsStatic)
                            {
                                commandState.Checked = true;
                                commandState.Enabled = false;
                            }
                            else
                            {
                                commandState.Checked = false;
                                commandState.Enabled = true;
                            }

                            // Level 1 means a direct child of the root; the root and deeper rows
                            // stay visible but disabled.
                            if ((1 != bomCtrl.SelectedTreeListNode.Level))
                            {
                                commandState.Enabled = false;
                            }
                        }                        
                    }
                }
            }

        }

        private ItemDataMgr GetItemDataMgr()
        {
            return ItemDataMgr.Instance;
        }
    }
}
