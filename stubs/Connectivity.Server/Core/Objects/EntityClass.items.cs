// Stand-in for the server core's Connectivity.Core.Objects.EntityClass (see EntityClass.cs): the base ids
// of the classes of the change order services (change orders and their forum messages).
namespace Connectivity.Core.Objects
{
    public partial class EntityClass
    {
        public const string ChangeOrder = "CO";
        /// <summary>The association of a change order with an item (its association properties).</summary>
        public const string ChangeOrderItem = "COI";

        public static partial class Base
        {
            public const string ChangeOrder = EntityClass.ChangeOrder;
            public const string ForumMessage = "FRMMSG";
        }
    }
}
