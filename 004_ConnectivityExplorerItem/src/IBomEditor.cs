/*
 * Editing operations on a bill of materials: adding item revisions, deleting, and setting quantity
 * for a BomSelectionContext, plus item-number and change-order actions and reading child
 * revisions.
 */
namespace Connectivity.Explorer.Item
{
    #region Using Directives

    using System.Collections.Generic;
    using Connectivity.Services.Document;
    using Connectivity.Services.Item;

    #endregion

    public interface IBomEditor
    {
        #region Methods

        void AddItems(BomSelectionContext bomSelectionContext, List<ItemRevision> itemRevs);
        void DeleteItem(BomSelectionContext bomSelectionContext);
        void SetQuantity(BomSelectionContext bomSelectionContext, double qty);
        void ChangeItemNumber();
        void AddToChangeOrder();
        List<ItemRevision> GetChildItemRevisions();
        #endregion
    }
}
