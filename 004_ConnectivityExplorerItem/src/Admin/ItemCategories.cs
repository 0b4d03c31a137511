/*
 * Looks up an item entity category by its system name. It asks the request runtime for the
 * categories available to the ITEM entity class on the current connection, then picks one match
 * from the result.
 */
using Connectivity.Request.Foundation.Requests;
using Connectivity.Request.Runtime;
using Connectivity.Common;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

namespace Connectivity.Explorer.Item.Admin
{
    public class ItemCategories
    {
        public static EntityCategory GetCategoryBySystemName(string catSystemName)
        {
            GetAvailableCategories request = new GetAvailableCategories(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, "ITEM");
            RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            EntityCategory desiredCategory = null;
            // Find returns the first category whose SystemName matches exactly, case-sensitively,
            // or null when none matches.
            desiredCategory = request.Result.Find(delegate(EntityCategory c)
            {
                return c.SystemName.Equals(catSystemName);
            });
            return desiredCategory;
        }
    }
}
