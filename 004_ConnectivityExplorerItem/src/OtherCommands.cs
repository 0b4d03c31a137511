/*
 * Explorer commands used on the item edit form: one opens the ERP administration dialog, one
 * pastes clipboard text into the focused text box on the General tab, one enables revision
 * comparison from the BOM tab, and one changes a BOM component's quantity. OnUpdate sets Visible
 * and Enabled from the command context's active control, mostly by drilling from an
 * EditCreateFormControlObject down to the edit form's visible tab. OnExecute does the work and,
 * where it catches errors, reports them with ShowError instead of letting them escape.
 */
using System;
using System.Windows.Forms;

using Connectivity.Common.Utils;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using Connectivity.Explorer.Item.Admin;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Ties the command to item revision explorer objects.
    /// </summary>
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    public class ErpIntegrationCommand : ExplorerCommand
    {

        public ErpIntegrationCommand() 
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            // The wait cursor stays up while the modal dialog is open and is restored when the
            // using block ends, even after an error.
            using (new CurrentCursorChanger(Cursors.WaitCursor))
            {
                try
                {
                    ERPAdministrationDialog administrationDialog = new ERPAdministrationDialog();
                    administrationDialog.ShowDialog();
                }
                catch (Exception ex)
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex);
                }
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // Always visible and enabled; no check against the selection is made.
            commandState.Visible = true;
            commandState.Enabled = true;
        }

    }


    public class EditPasteCommand : ExplorerCommand
    {

        public EditPasteCommand()
        {
        }

        /// <summary>
        /// Pastes only when the General tab is showing. It follows ActiveControl through nested
        /// ContainerControls to the innermost focused control and pastes only if that is a
        /// TextBoxBase. Any other case returns silently.
        /// </summary>
        public override void OnExecute(ExplorerCommandContext context)
        {

            try
            {
                EditCreateForm.EditCreateFormControlObject ctrl = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
                if (null == ctrl)
                {
                    return;
                }

                EditCreateForm editForm = ctrl.Control as EditCreateForm;
                if (null == editForm)
                {
                    return;
                }

                ContainerControl visibleCtrl = editForm.TabControl.VisibleControl as ContainerControl;
                if (visibleCtrl is GeneralControl)
                {
                    Control myControl = visibleCtrl.ActiveControl;
                    while (myControl is ContainerControl)
                        myControl = ((ContainerControl)myControl).ActiveControl;
                    if (myControl is TextBoxBase)
                        ((TextBoxBase)myControl).Paste();
                }
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex);
            }
        }

        /// <summary>
        /// Hidden unless the General tab is visible. Enabled only when the clipboard holds text and
        /// the innermost focused control is a TextBoxBase that is not read-only.
        /// </summary>
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = false;
            commandState.Enabled = false;

            EditCreateForm.EditCreateFormControlObject ctrl = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (null == ctrl)
            {
                return;
            }

            EditCreateForm editForm = ctrl.Control as EditCreateForm;
            if (null == editForm)
            {
                return;
            }

            ContainerControl visibleCtrl = editForm.TabControl.VisibleControl as ContainerControl;
            // for visible only on General Tab
            if (visibleCtrl is GeneralControl)
            {
                commandState.Visible = true;
                // get data in the clipboard
                IDataObject myIData = Clipboard.GetDataObject();

                // determine if the data in the clip board is text
                if (myIData == null || !myIData.GetDataPresent(DataFormats.Text))
                {
                    return;
                }
                // determine what control is on focus
                Control focusControl = visibleCtrl.ActiveControl;
                while (focusControl is ContainerControl)
                {
                    focusControl = ((ContainerControl)focusControl).ActiveControl;
                }
                // determine if this control is an editable text box
                if (focusControl is TextBoxBase && !((TextBoxBase)focusControl).ReadOnly)
                {
                    commandState.Enabled = true;
                }
            }
        }
    }



    
    public class CompareItemRevisionsCommand : ExplorerCommand
    {

        public CompareItemRevisionsCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            // No comparison logic of its own; execution is left to the base command.
            base.OnExecute(context);
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // Always visible. Enabled only when the BOM tab is showing for an existing revision
            // (any mode but NEW_MODE) that has an ItemRevision.
            commandState.Visible = true;
            commandState.Enabled = false;

            EditCreateForm.EditCreateFormControlObject ctrl = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (null == ctrl)
            {
                return;
            }

            EditCreateForm editForm = ctrl.Control as EditCreateForm;
            if (null == editForm)
            {
                return;
            }

            ItemRevBomControl visibleCtrl = editForm.TabControl.VisibleControl as ItemRevBomControl;
            if (visibleCtrl != null && visibleCtrl.Mode != ComponentMode.NEW_MODE)
            {
                if (visibleCtrl.ItemRevision != null)
                    commandState.Enabled = true;
            }
        }
    }

    public class BOMChangeQtyCommand : ItemRevCommandBase
    {

        public BOMChangeQtyCommand()
        { }

        /// <summary>
        /// Changes the quantity of the selected BOM component. It acts only when the selection's
        /// parent is the root revision (equal Ids), so only direct children of the root can be
        /// changed. The dialog opens pre-filled with the current quantity, and SetQuantity is
        /// called only when the user confirms with OK.
        /// </summary>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                EditCreateForm form = GetForm(context);
                if (form == null)
                {
                    return;
                }

                IBomEditor bomEditor = form.TabControl.BomControl.BomEditor;
                BomSelectionContext bomSelectContext = form.TabControl.BomControl.Context;

                if (bomEditor == null || bomSelectContext == null)
                {
                    return;
                }

                // Only work on the root object. no components of comps allowed
                Services.Item.ItemRevision itemRevision = bomSelectContext.SelectionParent;
                Services.Item.ItemRevision itemRevRoot = bomSelectContext.Root;

                if (itemRevision == null || itemRevRoot == null)
                {
                    return;
                }

                if (itemRevision.Id != itemRevRoot.Id)
                {
                    return;
                }

                double existingQty = bomSelectContext.SelectedItemQty;

                // from the selected Item Bom Component in the BOM Grid
                BOMChangeQtyForm bomQtyForm = new BOMChangeQtyForm(existingQty);

                if (bomQtyForm == null)
                {
                    return;
                }

                if (bomQtyForm.ShowDialog() == DialogResult.OK)
                {
                    double newQty = bomQtyForm.GetNewQty();

                    // Call the bom editor
                    bomEditor.SetQuantity(bomSelectContext, newQty);
                }
                // Disposing releases the dialog's icon handle (see BOMChangeQtyForm).
                bomQtyForm.Dispose();
            }
            catch (Exception ex)
            {

                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            // Always visible; enablement is left to the base class helper EnableBomEdit.
            commandState.Enabled = EnableBomEdit(context, false, true);
        }
    }
}
