// Stand-in for the server core's Connectivity.Core.Behaviors.BusinessLogic.CategoryBL, the call of the bulk
// copy program (035): a category's display name is checked before a category is made.
using Connectivity.Core.Exceptions;

namespace Connectivity.Core.Behaviors.BusinessLogic
{
    public partial class CategoryBL
    {
        /// <summary>A display name must hold more than white space; else InvalidName.</summary>
        public void ValidateCategoryDisplayName(string displayName)
        {
            if (string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, displayName ?? "");
        }
    }
}
