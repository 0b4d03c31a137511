/*
 * Base class for item commands, holding the checks their OnUpdate methods use to enable themselves
 * and the helpers their OnExecute methods use to collect revisions. Selection helpers read
 * CurrentSelectionSet, accept ItemRevisionExplorerObject or ItemUIObject entries, can fall back to
 * ViewSelectionSet and can swap old revisions for the server tip. They finish in SaveItemRevision,
 * which may prompt to save a dirty edit/create form and makes them return null if declined. Form
 * and BOM checks reach the EditCreateForm through the active control. The data manager is always
 * the ItemDataMgr singleton.
 */
using System;
using System.Collections.Generic;

using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using ItemService = Connectivity.Services.Item.ItemServices;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Item
{
    public abstract class ItemRevCommandBase : ExplorerCommand
    {
        /// <summary>
        /// True only for exactly one selected object that is an ItemRevisionExplorerObject or an
        /// ItemUIObject.
        /// </summary>
        protected bool EnableSingleItemRev(ExplorerSelectionSet currSelSet)
        {
            if (currSelSet == null || (currSelSet.Objects.Count != 1))
                return false;

            Connectivity.Explorer.Framework.IExplorerObject dataObj = currSelSet.GetSingleSelection();
            if (dataObj == null)
                return false;

            return (((dataObj is ItemRevisionExplorerObject) || (dataObj is ItemUIObject)));
        }

        /// <summary>
        /// Same test as EnableSingleItemRev, but an ItemMaster is also accepted.
        /// </summary>
        protected bool EnableSingleItem(ExplorerSelectionSet currSelSet)
        {
            if (currSelSet == null || (currSelSet.Objects.Count != 1))
                return false;

            Connectivity.Explorer.Framework.IExplorerObject dataObj = currSelSet.GetSingleSelection();
            if (dataObj == null)
                return false;

            return (((dataObj is ItemRevisionExplorerObject) || 
                     (dataObj is ItemUIObject) ||
                     (dataObj is ItemMaster)) );
        }

        /// <summary>
        /// Only the first selected object's exact runtime type is tested, so subclasses fail and
        /// later objects are ignored; a selection of an ItemUIObject followed by any other object
        /// returns true.
        /// </summary>
        protected bool EnableMultiItemRev(ExplorerSelectionSet currSelSet)
        {
            if (currSelSet == null || (currSelSet.Objects.Count < 1))
                return false;

            Type tmpType = currSelSet.Objects[0].GetType();
            return(tmpType == typeof(ItemRevisionExplorerObject) || tmpType == typeof(ItemUIObject));
        }

        /// <summary>
        /// True when the active control is an edit/create form in new or edit mode; a read-only
        /// form or no form gives false.
        /// </summary>
        protected bool IsEditCreateMode(ExplorerCommandContext context)
        {
            EditCreateForm frm = GetForm(context);
            if (frm == null)
                return false;
            return ((frm.Mode == ComponentMode.NEW_MODE) ||
                    (frm.Mode == ComponentMode.EDIT_MODE));
        }

        /// <summary>
        /// True only for an edit/create form opened read-only, as OpenItemCommand does.
        /// </summary>
        protected bool IsReadOnlyMode(ExplorerCommandContext context)
        {
            EditCreateForm frm = GetForm(context);
            if (frm == null)
                return false;
            return (frm.Mode == ComponentMode.OPEN_READONLY_MODE);  
        }

        protected bool IsPreviewMode(ExplorerCommandContext context)
        {
            // Walks from the active panel to its preview tab control to the visible BOM control; a
            // missing link at any step gives false.
            ExplorerPanel currentPanel = context.ActiveControl as ExplorerPanel;
            if (currentPanel == null)
                return false;
            ItemPreviewTabControl tabControl = currentPanel.ExplorerControl as ItemPreviewTabControl;
            if (tabControl == null)
                return false;
            ItemRevBomControl itemRevBomControl = tabControl.VisibleControl as ItemRevBomControl;
            if(itemRevBomControl == null)
                return false;
            return itemRevBomControl.Mode == ComponentMode.PREVIEW_MODE;
        }

        protected bool IsAdvanceFindDuringEdit(ExplorerCommandContext context)
        {
            // True only while an Advanced Find form is active and EditItemCommand has raised
            // IsCurrentlyEditing.
            AdvancedSearchForm frm = context.ActiveControl as AdvancedSearchForm;
            if (frm == null)
                return false;
            return (ItemDataMgr.Instance.IsCurrentlyEditing);
        }

        protected bool IsEditingRev(ExplorerCommandContext context)
        {
            return IsEditingRev(context, false);
        }

        /// <summary>
        /// Reports whether any selected revision shares a master with the revision in the active
        /// edit/create form. With checkSingleSel the match counts only if the selection holds
        /// exactly one revision. For form master 7 and selected masters 7 and 9, the result is true
        /// without the flag and false with it.
        /// </summary>
        protected bool IsEditingRev(ExplorerCommandContext context, bool checkSingleSel)
        {
            EditCreateForm frm = GetForm(context);
            if (frm == null)
                return false;
            // Neither tip replacement nor a save prompt is requested, so this check makes no
            // server call for tips and never asks to save.
            List<ItemRevisionExplorerObject> selRevs = GetItemRevsFromMultiSel(context, false, false);
            if (selRevs == null || (selRevs.Count < 1))
                return false;
            ItemRevisionExplorerObject currRev = frm.GetItemRevision();
            foreach (ItemRevisionExplorerObject item in selRevs)
            {
                if(item.ItemRevision.MasterID == currRev.ItemRevision.MasterID)
                    return (checkSingleSel ? selRevs.Count == 1: true);
            }
            return false;
        }

        protected ItemRevisionExplorerObject GetItemRevFromSingleSel(ExplorerCommandContext context, bool EnforceLatestRev, bool checkSave)
        {
            return GetItemRevFromSingleSel(context, EnforceLatestRev, checkSave, false);
        }

        /// <summary>
        /// Returns the single selected revision, taking an ItemUIObject's ItemRevision. With
        /// allowMainviewSelection the current selection need not hold exactly one object, and if it
        /// yields nothing the main view's single selection is tried, where only an
        /// ItemRevisionExplorerObject is accepted. SaveItemRevision runs even when no revision was
        /// found, and a declined save turns the result into null.
        /// </summary>
        protected ItemRevisionExplorerObject GetItemRevFromSingleSel(ExplorerCommandContext context, bool EnforceLatestRev, bool checkSave, bool allowMainviewSelection)
        {
            ItemRevisionExplorerObject returnObj = null;

            ExplorerSelectionSet currentSelSet = context.CurrentSelectionSet;
            Connectivity.Explorer.Framework.IExplorerObject singleSelObject = null;

            if (!allowMainviewSelection)
            {
                // Without the main view fallback, anything but exactly one selected object returns
                // null at once, before any save prompt.
                if (currentSelSet == null || (currentSelSet.Objects.Count != 1))
                    return returnObj;
            }
            if (currentSelSet != null)
            {
                singleSelObject = currentSelSet.GetSingleSelection();
                if (singleSelObject is ItemRevisionExplorerObject)
                {
                    returnObj = (ItemRevisionExplorerObject)singleSelObject;
                }
                else if (singleSelObject is ItemUIObject)
                {
                    returnObj = ((ItemUIObject)singleSelObject).ItemRevision;
                }
            }
            if (returnObj == null)
            {
                if (!allowMainviewSelection)
                    return returnObj;
                currentSelSet = context.ViewSelectionSet;
                if (currentSelSet == null || (currentSelSet.Objects.Count != 1))
                    return returnObj;
                singleSelObject = currentSelSet.GetSingleSelection();
                if (singleSelObject is ItemRevisionExplorerObject)
                {
                    returnObj = (ItemRevisionExplorerObject)singleSelObject;
                }
            }
            // EnforceLatestRev replaces an older revision with a freshly fetched tip of the same
            // master; a null returnObj is left as it is.
            if (EnforceLatestRev && returnObj != null && !GetItemDataMgr().IsLatestVersion(returnObj.ItemRevision, true))
            {
                returnObj = new ItemRevisionExplorerObject(ItemService.Instance.GetTipItemRevision(ConnectionManager.Instance.Connection, returnObj.ItemRevision.MasterID));
            }

            // checkSingleSelection is false here, so a dirty form raises no prompt when the
            // selection includes its revision's master.
            bool retVal = SaveItemRevision(context, checkSave, false);
            if (!retVal)
                return null;
            return returnObj;
        }

        protected List<ItemRevisionExplorerObject> GetItemRevsFromMultiSel(ExplorerCommandContext context, bool EnforceLatestRev, bool checkSave)
        {
            return GetItemRevsFromMultiSel(context, EnforceLatestRev, checkSave, false);
        }

        /// <summary>
        /// Collects every selected revision from a multi-selection, taking an ItemUIObject's
        /// ItemRevision and skipping other types. It can swap each for its tip and drops entries
        /// the list already Contains. An empty result triggers the main view fallback when allowed,
        /// which adds ItemRevisionExplorerObjects without that duplicate test. Returns an empty
        /// list when nothing qualifies and null when the save prompt is declined.
        /// </summary>
        protected List<ItemRevisionExplorerObject> GetItemRevsFromMultiSel(ExplorerCommandContext context, bool EnforceLatestRev, bool checkSave, bool allowMainviewSelection)
        {
            List<ItemRevisionExplorerObject> returnList = new List<ItemRevisionExplorerObject>();

            ExplorerSelectionSet currentSelSet = context.CurrentSelectionSet;

            if (!allowMainviewSelection)
            {
                if (currentSelSet == null || (currentSelSet.Objects.Count < 1))
                    return returnList;
            }

            ItemDataMgr itemDataMgr = GetItemDataMgr();

            if (currentSelSet != null)
            {
                ItemRevisionExplorerObject tmpObj;
                foreach (Connectivity.Explorer.Framework.IExplorerObject item in currentSelSet.Objects)
                {
                    tmpObj = null;
                    if (item is ItemUIObject)
                    {
                        tmpObj = ((ItemUIObject)item).ItemRevision;
                    }
                    else if (item is ItemRevisionExplorerObject)
                    {
                        tmpObj = item as ItemRevisionExplorerObject;
                    }
                    if (tmpObj != null)
                    {
                        // Tip replacement comes before the Contains test, so the replacement
                        // object is the one compared and stored.
                        if (EnforceLatestRev && !itemDataMgr.IsLatestVersion(tmpObj.ItemRevision, true))
                        {
                            tmpObj = new ItemRevisionExplorerObject(ItemService.Instance.GetTipItemRevision(ConnectionManager.Instance.Connection, tmpObj.ItemRevision.MasterID));
                        }
                        if (!returnList.Contains(tmpObj))
                        {
                            returnList.Add(tmpObj);
                        }
                    }
                }
            }

            if (returnList.Count == 0)
            {
                if (!allowMainviewSelection)
                    return returnList;
                currentSelSet = context.ViewSelectionSet;
                if (currentSelSet == null || (currentSelSet.Objects.Count < 1))
                    return returnList;
                ItemRevisionExplorerObject tmpObj;
                for (int iCtr = 0; iCtr < currentSelSet.Objects.Count; iCtr++)
                {
                    tmpObj = currentSelSet.Objects[iCtr] as ItemRevisionExplorerObject;
                    if (tmpObj != null)
                    {
                        if (EnforceLatestRev && !itemDataMgr.IsLatestVersion(tmpObj.ItemRevision, true))
                        {
                            tmpObj = new ItemRevisionExplorerObject(ItemService.Instance.GetTipItemRevision(ConnectionManager.Instance.Connection, tmpObj.ItemRevision.MasterID));
                        }
                        returnList.Add(tmpObj);
                    }
                }
            }

            // checkSingleSelection is true here, so a dirty form raises no prompt only when the
            // selection is a single revision of the form's master.
            bool retVal = SaveItemRevision(context, checkSave, true);
            if (!retVal)
                return null;
            return returnList;
        }

        /// <summary>
        /// Drops duplicate entries, then asks the item service to open lifecycle-state edits for
        /// the remaining revision IDs and returns the revisions it gives back. A null list, or one
        /// left empty after filtering, returns null.
        /// </summary>
        protected List<ItemRevision> GetEditableItemRevsForLifecycle(ExplorerCommandContext context,
                                                                     List<ItemRevisionExplorerObject> itemRevList)
        {
            if (itemRevList == null)
                return null;

            //Remove duplicates as there is a problem when attempting to edit two items with the 
            //same master id and different revisions within the same command. 
            List<ItemRevisionExplorerObject> tmpList = new List<ItemRevisionExplorerObject>();
            foreach (ItemRevisionExplorerObject item in itemRevList)
            {
                if (!tmpList.Contains(item))
                {
                    tmpList.Add(item);
                }
            }
            if (tmpList == null || tmpList.Count == 0)
                return null;

            List<long> revIds = new List<long>(tmpList.Count);
            for (int ctr = 0; ctr < tmpList.Count; ctr++)
            {
                revIds.Add(tmpList[ctr].ItemRevision.RevisionID);
            }

            return ItemService.Instance.EditItemLifeCycleStates(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, revIds);            
        }
        
        /// <summary>
        /// Produces the revisions to edit. When isSelectedEditingRev is false, every entry is sent
        /// to EditItemRevisions. When it is true in edit/create mode with more than one entry, the
        /// form's revision is kept as it is at index 0 and only entries with other masters are
        /// opened for edit. For form master 7 and selected masters 7, 9 and 12 this gives the form
        /// revision, edited 9, edited 12. Otherwise the input comes back unchanged; null or empty
        /// input returns null.
        /// </summary>
        protected List<ItemRevisionExplorerObject> GetEditableItemRevs(ExplorerCommandContext context,
                                                                       List<ItemRevisionExplorerObject> itemRevList,
                                                                       bool isSelectedEditingRev)
        {
            if (itemRevList == null || (itemRevList.Count < 1))
                return null;

            List<ItemRevisionExplorerObject> returnItemList = itemRevList;
            if (!isSelectedEditingRev)
            {
                List<ItemRevision> serviceEditItems = ItemRevisionExplorerObject.ToService(itemRevList);
                returnItemList = ItemRevisionExplorerObject.ToExplorer(ItemDataMgr.Instance.EditItemRevisions(serviceEditItems));
            }
            else if (isSelectedEditingRev && IsEditCreateMode(context) && returnItemList.Count > 1)
            {
                ItemRevisionExplorerObject selRevObj = GetForm(context).GetItemRevision();
                List<ItemRevisionExplorerObject> tmpList = new List<ItemRevisionExplorerObject>();
                foreach (ItemRevisionExplorerObject item in returnItemList)
                {
                    if (item.ItemRevision.MasterID != selRevObj.ItemRevision.MasterID)
                        tmpList.Add(item);
                }
                List<ItemRevision> serviceEditItems = ItemRevisionExplorerObject.ToService(tmpList);
                tmpList = ItemRevisionExplorerObject.ToExplorer(ItemDataMgr.Instance.EditItemRevisions(serviceEditItems));
                List<ItemRevisionExplorerObject> returnList = new List<ItemRevisionExplorerObject>();
                returnList.Add(selRevObj);
                // InsertRange at index 1 places the newly edited revisions after the form's
                // revision.
                returnList.InsertRange(1, tmpList);
                returnItemList = returnList;
            }
            return returnItemList;
        }

        protected ItemDataMgr GetItemDataMgr()
        {          
            return ItemDataMgr.Instance;
        }   

        /// <summary>
        /// Finds the BOM editor either from an explorer panel hosting an ItemPreviewTabControl or,
        /// when the active control is not a panel, from the open edit/create form. Returns null
        /// unless both the BOM editor and its selection context exist.
        /// </summary>
        protected BomUIMgr GetBomUIMgr(ExplorerCommandContext context)
        {
            BomUIMgr bomEditor = null;
            ItemPreviewTabControl tabCtrl = null;

            ExplorerPanel currentPanel = context.ActiveControl as ExplorerPanel;
            if (currentPanel != null)
            {
                // An exact type comparison, so a subclass of ItemPreviewTabControl is not
                // accepted.
                Type tmpType = currentPanel.ExplorerControl.GetType();

                if (tmpType == typeof(ItemPreviewTabControl))
                {
                    tabCtrl = currentPanel.ExplorerControl as ItemPreviewTabControl;
                }
            }
            else
            {
                EditCreateForm form = GetForm(context);
                if (form != null)
                {
                    tabCtrl = form.TabControl;
                }
            }
            if (tabCtrl != null)
            {
                BomUIMgr tmpMgr = (BomUIMgr)tabCtrl.BomControl.BomEditor;
                BomSelectionContext tmpCntxt = tabCtrl.BomControl.Context;
                if (tmpMgr != null && (tmpCntxt != null))
                {
                    bomEditor = tmpMgr;
                }
            }
            return bomEditor;
        }

        protected EditCreateForm GetForm(ExplorerCommandContext context)
        {
            EditCreateForm.EditCreateFormControlObject frmControl = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (frmControl == null)
                return null;
            // The direct cast expects the control held by an EditCreateFormControlObject to be an
            // EditCreateForm.
            return (EditCreateForm)frmControl.Control;
        }

        /// <summary>
        /// Decides whether a BOM row edit is allowed for one selected row in an editable BOM tree.
        /// To add a row, the root or a direct child of the root must be selected; deeper rows are
        /// refused. To delete a row or change a quantity, the selected row's parent must have the
        /// root's Id. With neither flag, passing the form checks is enough.
        /// </summary>
        protected bool EnableBomEdit(ExplorerCommandContext context, bool checkAddRow, bool checkDelRowOrChangeQty)
        {
            if (context.CurrentSelectionSet == null || 
                context.CurrentSelectionSet.Objects == null ||
                context.CurrentSelectionSet.Objects.Count != 1)
                return false;

            EditCreateForm frm = GetForm(context);
            if (frm == null)
                return false;

            if (!DisplayEditBomMenu(frm))
                return false;

            BomSelectionContext bomContext = frm.TabControl.BomControl.Context;

            if (checkAddRow)
            {
                // Selecting the root allows adding; a row whose parent is not the root does not; a
                // direct child of the root falls through to true.
                if (bomContext.Root == bomContext.Selection)
                    return true;
                else if (bomContext.SelectionParent != bomContext.Root)
                    return false;
            }
            else if (checkDelRowOrChangeQty)
            {                
                ItemRevision  selParent = bomContext.SelectionParent;
                ItemRevision  root = bomContext.Root;

                if (selParent == null || root == null)
                    return false;

                // Compares by Id rather than by object reference.
                if (selParent.Id == root.Id)
                {
                    return true;
                }
                else
                    return false;
            }
            return true;

        }

        /// <summary>
        /// When checkSave is set and a dirty edit or create form is open, asks to save. Returns
        /// false if the user declines or a BOM cell edit fails, in which case callers abort.
        /// </summary>
        private bool SaveItemRevision(ExplorerCommandContext context, bool checkSave, bool checkSingleSelection)
        {
            bool retVal = true;
            if (checkSave)
            {
                if (IsEditCreateMode(context))
                {
                    // Reaches the form through the active control's Control property, which
                    // IsEditCreateMode has just found in edit or new mode.
                    EditCreateForm frm = context.ActiveControl.Control as EditCreateForm;
                    ItemRevisionExplorerObject itemRevExplorer = frm.GetItemRevision();   
                    bool isDirty = false;
                    if (checkSingleSelection)
                    {
                        // With checkSingleSelection the prompt is skipped only when the selection
                        // is one revision of the form's master; a larger selection including it
                        // still counts as dirty. Without the flag, any selection that includes
                        // that master skips the prompt.
                        isDirty = frm.TabControl.IsDirty() && (!IsEditingRev(context) || !IsEditingRev(context, true));
                    }
                    else
                    {
                        isDirty = frm.TabControl.IsDirty() && !IsEditingRev(context);
                    }
                    if (isDirty)
                    {
                        string msg = Resource.IDS_SAVE_CHANGE_BEFORE_PROCEED;
                        string title = Resource.IDS_AUTODESK_PS_TITLE;
                        DialogResult result = Library.ShowMessage(msg, title, Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.YesNo);
                        
                        // Any answer other than Yes aborts the caller without saving.
                        if (result != DialogResult.Yes)
                        {
                            return false;
                        }
                        
                        frm.SaveEdit();
                        // As in Save and Close, a failed BOM cell edit keeps the form open unsaved.
                        if (frm.TabControl.BomControl.EditError)
                        {
                            return false;
                        }
                        // Saving follows EditItemCommand's OK path: General tab properties are
                        // copied onto the revision, then UpdateItem stores it.
                        GeneralControl genCtrl = frm.TabControl.GeneralControl;
                        genCtrl.UpdateItemPropertiesForEditableRev(itemRevExplorer.ItemRevision);
                        GetItemDataMgr().UpdateItem(itemRevExplorer);

                        // After the update a fresh editable copy is taken and loaded into the
                        // form, so editing continues on it.
                        ItemRevision tmpRev = ItemDataMgr.Instance.EditItemRevision(itemRevExplorer.ItemRevision);                        
                        frm.SetItemRevision(new ItemRevisionExplorerObject(tmpRev));

                        // Refresh Data in General Control
                        frm.RefreshGeneralData(tmpRev);

                        frm.TabControl.GeneralControl.RefreshData();

                        // Marks the BOM control clean now that its changes were saved.
                        frm.TabControl.BomControl.IsDirty = false;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// True only when the visible tab is the BOM control with reference designators not shown,
        /// in edit or new mode, with a BOM selection context and the tree displayed; every other
        /// case returns false.
        /// </summary>
        protected bool DisplayEditBomMenu(EditCreateForm form)
        {
            if (form == null)
                return false;

            ItemRevBomControl bomCtrl = form.TabControl.VisibleControl as ItemRevBomControl;

            if (bomCtrl != null)
            {
                if (!bomCtrl.ShowRefDesChecked)
                {
                    if (!(bomCtrl.Mode == ComponentMode.EDIT_MODE || bomCtrl.Mode == ComponentMode.NEW_MODE))
                        return false;
                    BomSelectionContext bomContext = form.TabControl.BomControl.Context;
                    if (bomContext == null)
                        return false;
                    if (!bomCtrl.IsTreeDisplayed)
                        return false;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
    }
}
