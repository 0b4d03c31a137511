/*
 * Adds or removes the selected explorer objects of the active control for a change order, with one
 * command instance per direction. OnUpdate asks the control, through its
 * QueryExplorerObjectCheckState delegate, whether any selected object can still move in this
 * command's direction. OnExecute applies ChangeExplorerObjectCheckState to each selected object
 * and hands the control only the objects whose state changed, so it can refresh them. Both methods
 * do nothing unless the active control implements IAddRelatedItemsActiveControl and has a
 * selection set.
 */
using System;
using System.Collections.Generic;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// check/uncheck IExplorerObjects in BomViewControl/PreviewCOControl/AddWhereUsedObjectsForm.
    /// </summary>
    public class BomViewCheckUncheckCommand : ExplorerCommand
    {
        /// <summary>
        /// True for the check (ADD) command and false for the uncheck (REMOVE) command; the
        /// parameterless constructor leaves it false.
        /// </summary>
        private bool m_check;

        public BomViewCheckUncheckCommand(){}

        /// <param name="checkParam">
        /// true: if checkParam is "true" (case-insensitive).
        /// false: if checkParam is null or "false".
        /// </param>
        public BomViewCheckUncheckCommand(string checkParam)
        {
            m_check = System.Convert.ToBoolean(checkParam);
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            if (!(context.ActiveControl is AddRelatedItemsUtils.IAddRelatedItemsActiveControl))
            {
                return;
            }

            AddRelatedItemsUtils.IAddRelatedItemsActiveControl activeControl = (AddRelatedItemsUtils.IAddRelatedItemsActiveControl)context.ActiveControl;
            if (activeControl.SelectionSet == null)
            {
                return;
            }
            ItemRevision.AddToCOTypes addToCOType = m_check ?
                                        ItemRevision.AddToCOTypes.ADD :
                                        ItemRevision.AddToCOTypes.REMOVE;

            // Collects only the objects the delegate reports as changed. If none change, an empty
            // list rather than null is passed below, because null would ask the control to rebuild
            // its whole data source.
            IList<IExplorerObject> updatedExplorerObjects = new List<IExplorerObject>();
            foreach (IExplorerObject explorerObject in activeControl.SelectionSet.Objects)
            {
                // if the object is changed, update the node image
                if (activeControl.ChangeExplorerObjectCheckState.Invoke(explorerObject, addToCOType))
                {
                    updatedExplorerObjects.Add(explorerObject);
                }
            }

            activeControl.UpdateDataSourceAfterChangeCheckType(updatedExplorerObjects);
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // Hidden and disabled by default, so every early return below leaves the command off.
            commandState.Visible = false;
            commandState.Enabled = false;
            if (!(context.ActiveControl is AddRelatedItemsUtils.IAddRelatedItemsActiveControl))
            {
                return;
            }

            AddRelatedItemsUtils.IAddRelatedItemsActiveControl activeControl = (AddRelatedItemsUtils.IAddRelatedItemsActiveControl)context.ActiveControl;
            if (activeControl.SelectionSet == null)
            {
                return;
            }

            commandState.Visible = true;
            // Flags are reset for each object. Enabled becomes true at the first object that
            // reports the state this command can change, and the loop stops there. For example,
            // for the check command with selection [A checked, B unchecked], A is skipped and B
            // enables it.
            foreach (IExplorerObject explorerObject in activeControl.SelectionSet.Objects)
            {
                bool hasChecked = false;
                bool hasUnchecked = false;
                activeControl.QueryExplorerObjectCheckState.Invoke(explorerObject, ref hasChecked, ref hasUnchecked);

                if (m_check)
                {
                    //Enable this menu only there is single unchecked.
                    if (!hasUnchecked)
                    {
                        continue;
                    }
                    commandState.Enabled = hasUnchecked;
                    break;
                }
                else
                {
                    //Enable this menu only there is single checked.
                    if (!hasChecked)
                    {
                        continue;
                    }
                    commandState.Enabled = hasChecked;
                    break;
                }
            }
        }
    }
}
