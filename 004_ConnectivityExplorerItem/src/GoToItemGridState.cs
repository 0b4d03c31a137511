/*
 * Grid state whose Reset keeps the base reset and then appends the EntityIcon, Number and
 * Title(Item,CO) columns in that order.
 */
using static Connectivity.Explorer.Framework.GridState;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    public class GoToItemGridState : BaseGridState
    {
        public GoToItemGridState()
            : base()
        {

        }


        public override void Reset()
        {
            base.Reset();

            Columns.Add("EntityIcon");
            Columns.Add("Number");
            Columns.Add("Title(Item,CO)");
        }
    }   
}
