/*
 * Marks grid cells of the ItemLinked property as clickable ("hot") when their value reads "True",
 * adds an extra line to their tooltip, and runs GoToAssociatedItemCommand when such a cell is
 * clicked.
 */
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using System.Windows.Forms;


namespace Connectivity.Explorer.Item
{
    public class ItemHotCellHandler : IHotCellHandler
    {
        public string GetHotCellToolTip(IExplorerObject explorerObject, PropertyDefinition propDef, object currentValue, string currentToolTip)
        {
            string newToolTip = currentToolTip;

            // The value's string form must equal "True" exactly, so a boolean true matches, while
            // null, false or a lowercase "true" string leave the tooltip unchanged. IsHotCell uses
            // the same test.
            if (propDef.SystemName == "ItemLinked" && currentValue != null && currentValue.ToString() == "True")
            {
                newToolTip += "\n" + Resource.IDS_CTRL_CLICK_ITEM_MESSAGE;
            }

            return newToolTip;
        }

        public bool IsHotCell(IExplorerObject row, PropertyDefinition propDef, object currentValue)
        {
            bool isHotCell = false;

            if (propDef.SystemName == "ItemLinked" && currentValue != null && currentValue.ToString() == "True")
            {
                isHotCell = true;
            }
            return isHotCell;
        }

        public void OnHotCellClicked(IExplorerObject row, PropertyDefinition propDef, object currentValue)
        {
            ExplorerCommand cmd = new GoToAssociatedItemCommand();
            cmd.Execute();
        }
    }
}
