/*
 * Pack and Go command for items that builds on PackAndGoCommand, supplying its own help keyword
 * and a view model built from the selected item revisions. GetItemRevisions accepts both revision
 * objects and item UI objects, and it keeps one revision per item master, the one with the latest
 * creation date. OnUpdate enables the command only when every selected object is of one of those
 * two kinds and the active control is not an EditCreateForm in new mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Document.ViewModel;
using Connectivity.Explorer.Document.Views;
using Connectivity.Explorer.Item.ViewModel;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type=typeof(ItemRevisionExplorerObject))]
    public class PackAndGoItemsCommand : PackAndGoCommand
    {
        public PackAndGoItemsCommand()
        {
            m_dialogHelpKeyword = "ID_pspngitemref.htm";
        }

        protected override IPackAndGo GetViewModel(ExplorerCommandContext context)
        {
            return new PackAndGoItemImpl(GetItemRevisions(context));
        }

        public override void OnUpdate(Connectivity.Explorer.Framework.ExplorerCommandContext context, ref Connectivity.Explorer.Framework.ExplorerCommand.CommandState commandState)
        {
            try
            {
                commandState.Visible = true;
                commandState.Enabled = false;

                // Enabled was cleared first, so returning here, or an exception below, leaves the
                // command disabled.
                if (!ValidateSelection(context))
                    return;

                // Disabled while the active control is an EditCreateForm in NEW_MODE.
                if (context != null && context.ActiveControl != null && context.ActiveControl.Control != null
                    && context.ActiveControl.Control is EditCreateForm && ((EditCreateForm)context.ActiveControl.Control).Mode.Equals(ComponentMode.NEW_MODE))
                    return;

                commandState.Enabled = true;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of propagating out of the update.
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }

        /// <summary>
        /// Collects revisions from the selection, mapping each item UI object to its revision;
        /// objects of other types are ignored.
        /// </summary>
        private List<ItemRevisionExplorerObject> GetItemRevisions(ExplorerCommandContext context)
        {
            List<ItemRevisionExplorerObject> irObjs = new List<ItemRevisionExplorerObject>();

            ExplorerSelectionSet selectionSet = context.CurrentSelectionSet;
            if (selectionSet != null && selectionSet.Objects.Count > 0)
            {
                ItemRevisionExplorerObject irObj;

                foreach(object selObj in selectionSet.Objects)
                {
                    irObj = null;

                    if(selObj is ItemRevisionExplorerObject)
                    {
                        irObj = selObj as ItemRevisionExplorerObject;
                    }
                    else if(selObj is ItemUIObject)
                    {
                        irObj = (selObj as ItemUIObject).ItemRevision;
                    }

                    if(irObj != null)
                    {
                        ItemRevisionExplorerObject alreadyAdded = null;
                        // Linear search for a revision of the same master already collected.
                        // Example: revisions A.1 and A.2 of one master are selected in that order,
                        // with A.2 created later, so A.1 is added and then replaced by A.2. When
                        // the creation dates are equal, the first one stays.
                        foreach (ItemRevisionExplorerObject added in irObjs)                        
                        {
                            if (added.ItemRevision.MasterId == irObj.ItemRevision.MasterId)
                            {
                                alreadyAdded = added;
                                break;
                            }
                        }
                        if (alreadyAdded == null)
                        {
                            irObjs.Add(irObj);
                        }
                        // only need the latest revision
                        else if(alreadyAdded.ItemRevision.CreateDate < irObj.ItemRevision.CreateDate)
                        {
                            irObjs.Remove(alreadyAdded);
                            irObjs.Add(irObj);
                        }
                    }
                }
            }

            return irObjs;
        }

        /// <summary>
        /// True only for a non-empty selection made up solely of ItemRevisionExplorerObject or
        /// ItemUIObject instances; any other type fails validation.
        /// </summary>
        private bool ValidateSelection(ExplorerCommandContext context)
        {
            ExplorerSelectionSet selectionSet = context.CurrentSelectionSet;
            if (selectionSet != null && selectionSet.Objects != null && selectionSet.Objects.Count > 0)
            {
                // only allow selection of the either ItemRevisionExplorerObjects or ItemUIObjects
                foreach (IExplorerObject selObj in selectionSet.Objects)
                {
                    if (!(selObj is ItemRevisionExplorerObject) && !(selObj is ItemUIObject))
                        return false;
                }

                return true;
            }

            return false;
        }
    }
}
