/*
 * An explorer command that lets the user change the number of the item revision shown in a
 * create/edit form. OnUpdate always makes the command visible, but enables it only when the first
 * selected object is an item revision and the active control is a create/edit form in new or edit
 * mode. OnExecute takes the first selected revision, rejects it with an error unless it is the
 * latest version, and opens the change-number dialog for it. On OK it refreshes the number shown
 * in the form. Failures are passed to the restriction handler together with the change-number
 * permission id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Explorer.Framework;
using System.Windows.Forms;
using Connectivity.Services.Item;
using Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Item
{
    public class ChangeItemNumberInCreateEditCommand : ExplorerCommand
    {
        #region private member attribute 
        //whether new iteration has been created for preserving of original item.
        private bool m_newIterationCreated = false;

        //permission id passed to the restriction handler for change item number.
        private const long CHANGE_ITEM_NUMBER_PERMISSION = 5L;
        #endregion

        public ChangeItemNumberInCreateEditCommand()
            : base()
        { }

        #region overrides method
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                #region get relative objects
                ExplorerSelectionSet selections = context.CurrentSelectionSet;
                if (null == selections)
                    return;

                ActiveControlObject controlObject = context.ActiveControl;
                if (null == controlObject)
                    return;
                EditCreateForm editCreateForm = controlObject.Control as EditCreateForm;
                if (null == editCreateForm)
                    return;

                ItemRevisionExplorerObject itemRevisionExplorerObject = null;
                // The selection is converted to a typed array, and only its first entry is used
                // from here on.
                ItemRevisionExplorerObject[] arrItemRevisionExplorerObjects = (ItemRevisionExplorerObject[])selections.Objects.ToArray(typeof(ItemRevisionExplorerObject));
                if (null == arrItemRevisionExplorerObjects)
                    return;
                itemRevisionExplorerObject = arrItemRevisionExplorerObjects[0];
                #endregion

                #region permission check
                // An earlier revision cannot be renumbered, so the user sees an error and the
                // command stops before any dialog opens.
                if (!ItemDataMgr.Instance.IsLatestVersion(itemRevisionExplorerObject.ItemRevision, true))
                {
                    string message = Resource.IDS_EDIT_PREVREV_ERROR;
                    string title = Resource.IDS_ERROR;
                    Library.ShowError(message, title);
                    return;
                }

                #endregion                
                // The dialog and DeleteItemIterations both take a list, so the single revision is
                // wrapped in a list of capacity one.
                List<ItemRevision> lstItemRevision = new List<ItemRevision>(1);
                lstItemRevision.Add(itemRevisionExplorerObject.ItemRevision);
                
                #region collect item information
                
                if (null == lstItemRevision[0])
                    return;
                #endregion
                #region change item number

                try
                {
                    ChangeItemNumberForm changeItemNumberForm = new ChangeItemNumberForm(lstItemRevision);
                    DialogResult dialogResult = changeItemNumberForm.ShowDialog();
                    
                    if (DialogResult.OK == dialogResult)
                    {
                        // The form shows the explorer object's Name once the dialog returns OK;
                        // any other result leaves the form's number unchanged.
                        editCreateForm.SetDisplayNumber(itemRevisionExplorerObject.Name); 
                    }
                  
                }
                catch (Exception ex)
                {
                    // Iterations are deleted only while this flag is set, before the exception is
                    // handed on.
                    if (m_newIterationCreated)
                    {
                        ItemDataMgr.Instance.DeleteItemIterations(lstItemRevision);
                    }
                    // This inner catch covers dialog failures so that cleanup can run first; the
                    // outer catch handles failures while reading the selection, the control or the
                    // version.
                    ItemRestrictionUtility.HandleException(ex, CHANGE_ITEM_NUMBER_PERMISSION);
                }
                #endregion  
            }
            catch (Exception exp)
            {
                ItemRestrictionUtility.HandleException(exp, CHANGE_ITEM_NUMBER_PERMISSION);
            }

        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            // Visibility is set before any check, so the command stays shown even when it is not
            // enabled.
            commandState.Visible = true;
            
            ExplorerSelectionSet selections = context.CurrentSelectionSet;
            // Every early return below leaves Enabled at whatever value the caller passed in.
            if (selections == null || selections.Objects.Count < 1)
            {
                return;
            }

            ItemRevisionExplorerObject itemRevisionExplorerObject = selections.Objects[0] as ItemRevisionExplorerObject;
            if (null == itemRevisionExplorerObject)
                return;

            EditCreateForm.EditCreateFormControlObject editCreateFormControlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (null == editCreateFormControlObject)
                return;

            EditCreateForm parentControl = editCreateFormControlObject.Control as EditCreateForm;
            if (null == parentControl)
                return;

            // Only new and edit modes reach the line that enables the command; any other form mode
            // returns first.
            if (parentControl.Mode != ComponentMode.NEW_MODE && parentControl.Mode != ComponentMode.EDIT_MODE)
            {
                return;
            }

            commandState.Enabled = true;

        }
        #endregion

    }
}
