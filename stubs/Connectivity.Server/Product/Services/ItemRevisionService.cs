// Stand-in for the server core's Connectivity.Product.Services.ItemRevisionService: giving items another
// revision number (and revision scheme) by hand; the item gets a new revision with that number.
using System.Collections;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Product.Objects;

namespace Connectivity.Product.Services
{
    public partial class ItemRevisionService
    {
        /// <summary>Each item gets a new committed revision with the number given; a number the item already
        /// had, or one that is empty, is refused.</summary>
        public ArrayList UpdateItemRevisionNumbers(long[] itemIds, string[] revNumbers, string comment)
        {
            if (itemIds == null || revNumbers == null || itemIds.Length != revNumbers.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS);
            ArrayList result = new ArrayList();
            for (int i = 0; i < itemIds.Length; i++)
            {
                ItemRevision tip = Items.TipOrThrow(Items.Iteration(itemIds[i]).ItemId);
                if (Items.OpenEdit(tip.ItemId) != null)
                    throw Items.Restriction(ProductRestrictionCodes.ItemLocked, tip.ItemNumber);
                if (string.IsNullOrEmpty(revNumbers[i]))
                    throw Items.Restriction(ProductRestrictionCodes.ItemRevisionFormatDoesNotExist, tip.ItemNumber, revNumbers[i]);
                if (string.Equals(tip.RevisionNumber, revNumbers[i], System.StringComparison.OrdinalIgnoreCase))
                    throw Items.Restriction(ProductRestrictionCodes.ItemRevisionFormatCurrentAndNewTheSame, tip.ItemNumber, revNumbers[i]);
                if (Items.History(tip.ItemId).Any(h => string.Equals(h.RevisionNumber, revNumbers[i], System.StringComparison.OrdinalIgnoreCase)))
                    throw Items.Restriction(ProductRestrictionCodes.ItemRevisionFormatAlreadyInUse, tip.ItemNumber, revNumbers[i]);
                ItemRevision made = Items.NewIteration(tip, true, revNumbers[i]);
                Items.Iterations.Update(made.ItemIterationId, it => it.Comment = comment);
                result.Add(Items.Iteration(made.ItemIterationId));
            }
            return result;
        }

        /// <summary>As UpdateItemRevisionNumbers; the revision schemes named are those of the one built-in
        /// scheme of this stand-in (letters, or numbers), so only the numbers change.</summary>
        public ArrayList UpdateRevisionDefinitionAndNumbers(long[] itemIds, long[] revDefIds, string[] revNumbers, string comment)
        {
            if (revDefIds == null || itemIds == null || revDefIds.Length != itemIds.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS);
            return UpdateItemRevisionNumbers(itemIds, revNumbers, comment);
        }
    }
}
