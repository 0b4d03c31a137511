/*
 * Creates a new item revision in the default category of the ITEM entity group and lets the user
 * fill it in through an EditCreateForm in NEW mode. The data manager creates the revision before
 * the form opens. Confirming the form saves the revision through UpdateItem and adds it to the
 * explorer change list, and cancelling deletes it again. Failures, including a missing data
 * manager, are shown through Library.ShowError. OnUpdate shows and enables the command only when
 * the navigation selection holds a single ItemMaster.
 */
using System;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Common;
using Autodesk.DataManagement.Client.Framework.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
using Connectivity.Request.Foundation.Requests.Categories;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    public class CreateItemCommand : ExplorerCommand
    {
        ItemRevision m_itemRevision;
        private ItemDataMgr m_itemDataMgr;
        public CreateItemCommand() : base()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                m_itemDataMgr = GetItemDataMgr();

                if (m_itemDataMgr == null)
                {
                    // A missing data manager becomes an exception so that the catch below reports
                    // it.
                    throw new Exception();
                }
                //Get the default category in Item Entity Group.
                long categoryID = -1;
                GetDefaultCategory getDefaultCategoryRequest = new GetDefaultCategory(ConnectionManager.Instance.Connection, "ITEM");
                RequestRuntimeManager.Instance.RequestExecutor.Execute(getDefaultCategoryRequest);
                // If the request returns no category, categoryID stays -1, and that value is
                // passed to CreateItemRevision.
                if (getDefaultCategoryRequest.Result != null)
                {
                    categoryID = getDefaultCategoryRequest.Result.ID;
                }

                ItemRevision newItemRevision = m_itemDataMgr.CreateItemRevision(categoryID);

                // A null revision ends the command without opening the form.
                if (newItemRevision == null)
                {
                    return;
                }

                PropertyProvider provider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject));

                // Refreshes the cached item-revision property provider, if there is one, before
                // the form is built.
                if (provider != null)
                {
                    provider.ReloadDefinitions();
                }

                EditCreateForm itemNewForm = new EditCreateForm();
                itemNewForm.ExplorerDataModel = m_itemDataMgr;
                itemNewForm.SetMode(ComponentMode.NEW_MODE);

                itemNewForm.SetItemRevision(new ItemRevisionExplorerObject(newItemRevision));

                if (DialogResult.OK == itemNewForm.ShowDialog())
                {
                    // Send New Item to Data Manager.
                    m_itemDataMgr.UpdateItem(itemNewForm.GetItemRevision());
                    // The change list is notified only when the explorer has a view control, but
                    // the save through UpdateItem happens either way.
                    if (ExplorerApp.Application.ExplorerForm.ViewControl != null)
                    {
                        context.ChangeList.OnAddition(itemNewForm.GetItemRevision(), null);
                    }
                }
                else
                {
                    // Cancelling deletes the revision created above. ItemDataMgr.Instance is the
                    // same object that GetItemDataMgr returned.
                    ItemDataMgr.Instance.DeleteItemIteration(itemNewForm.GetItemRevision().ItemRevision);
                }

                // The form is disposed only on this path, because an exception skips this line.
                itemNewForm.Dispose();
            }
            catch (Exception ex)
            {
                if (m_itemRevision != null && m_itemDataMgr != null)
                {
                    m_itemDataMgr.DeleteItemIteration(m_itemRevision);
                }

                Library.ShowError(ex, null);
            }
        }


        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            ExplorerSelectionSet currentSelectionSet = context.NavSelectionSet;

            if (currentSelectionSet == null)
            {
                return;
            }

            // Any selection other than a single ItemMaster returns here without changing
            // commandState.
            if (currentSelectionSet.GetSingleSelection(typeof(ItemMaster)) == null)
            {
                return;
            }
            commandState.Visible = true;
            commandState.Enabled = true;
        }

        private ItemDataMgr GetItemDataMgr()
        {
            return ItemDataMgr.Instance;
        }
    }
}
