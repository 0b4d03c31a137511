/*
 * Lets a control supply the DevExpress popup menu used as its context menu.
 */
namespace Connectivity.Explorer.Item
{
    #region Using Directives

    using DevExpress.XtraBars;

    #endregion

    public interface IContextMenuProvider
    {
        #region Methods

        PopupMenu GetContextMenu();

        #endregion
    }
}
