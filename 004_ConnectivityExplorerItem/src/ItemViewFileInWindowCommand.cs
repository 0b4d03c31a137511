/*
 * Subclasses ViewInWindowCommand only to pass the fixed base arguments false and true.
 */
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{            
    public class ItemViewFileInWindowCommand : ViewInWindowCommand
    {
        public ItemViewFileInWindowCommand() : base(false, true) { }
    }
}
