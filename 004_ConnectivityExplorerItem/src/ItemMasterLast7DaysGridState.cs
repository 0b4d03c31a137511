/*
 * Defines item master grid states. Each class derives from ItemMasterGridState, and its Reset
 * calls the base reset and then adds one server-side SearchCondition to ServerFilters. One class
 * limits results to items whose ModDate falls within the last seven days. The others match
 * CategoryName against the display name of a category looked up by system name: Assembly, Part,
 * Document, Electrical or Electrical Project. Each class also has a SERVICE_NAME constant.
 */
using System;

using Connectivity.Request.Foundation.Currency;
using static Connectivity.Explorer.Framework.GridState;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    class ItemMasterLast7DaysGridState : ItemMasterGridState
    {
        public const string SERVICE_NAME = "Item Master Grid(Last7Days)";

        public override void Reset()
        {
            // The base reset runs first, so the filter added below comes after anything the base
            // reset sets up and is not cleared by it.
            base.Reset();

            SearchCondition searchConditionRecent = new SearchCondition();
            searchConditionRecent.PropertyKey = "ModDate";
            searchConditionRecent.Type = Connectivity.Request.Foundation.Currency.SearchType.LastNDays;
            // The day count is passed as the string "7" with the LastNDays type; a different
            // window would only change this string.
            searchConditionRecent.Value = "7";
            ServerFilters.Add(searchConditionRecent);
        }
    }

    public class ItemMasterShowAllAssemblyItemsGridState : ItemMasterGridState
    {
        public const string SERVICE_NAME = "Item Master Grid(Assembly Items)";

        public override void Reset()
        {
            base.Reset();

            SearchCondition searchCondition = new SearchCondition();
            searchCondition.PropertyKey = "CategoryName";
            searchCondition.Type = SearchType.Contains;
            // The category is found by its fixed system name, but the filter uses the category's
            // Name, so the filter follows whatever display name the category currently has.
            Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory assemblyCategory = Item.Admin.ItemCategories.GetCategoryBySystemName("Assembly");
            // If no category has that system name, the condition is still added, with an empty
            // value.
            searchCondition.Value = (assemblyCategory != null ? assemblyCategory.Name : String.Empty);
            ServerFilters.Add(searchCondition);
        }
    }



    public class ItemMasterShowAllPartItemsGridState : ItemMasterGridState
    {
        public const string SERVICE_NAME = "Item Master Grid(Part Items)";

        public override void Reset()
        {
            base.Reset();

            SearchCondition searchCondition = new SearchCondition();
            searchCondition.PropertyKey = "CategoryName";
            searchCondition.Type = SearchType.Contains;
            // Same pattern as the assembly filter, using the system name "Part"; a missing
            // category gives an empty value.
            Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory partCategory = Item.Admin.ItemCategories.GetCategoryBySystemName("Part");
            searchCondition.Value = (partCategory != null ? partCategory.Name : String.Empty);
            ServerFilters.Add(searchCondition);
        }
    }

    public class ItemMasterShowAllDocumentItemsGridState : ItemMasterGridState
    {
        public const string SERVICE_NAME = "Item Master Grid(Document Items)";

        public override void Reset()
        {
            base.Reset();

            SearchCondition searchCondition = new SearchCondition();
            searchCondition.PropertyKey = "CategoryName";
            searchCondition.Type = SearchType.Contains;
            // Same lookup-then-filter pattern, using the system name "Document".
            Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory documentCategory = Item.Admin.ItemCategories.GetCategoryBySystemName("Document");
            searchCondition.Value = (documentCategory != null ? documentCategory.Name : String.Empty);
            ServerFilters.Add(searchCondition);

        }
    }

    public class ItemMasterShowAllElectricalItemsGridState : ItemMasterGridState
    {
        public const string SERVICE_NAME = "Item Master Grid(Electrical Items)";

        public override void Reset()
        {
            base.Reset();

            SearchCondition searchCondition = new SearchCondition();
            searchCondition.PropertyKey = "CategoryName";
            // Contains is used rather than an exact match, so if one category's name contains
            // another's, for example Electrical inside Electrical Project, this filter can also
            // return items of the longer-named category.
            searchCondition.Type = SearchType.Contains;
            Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory electricalCategory = Item.Admin.ItemCategories.GetCategoryBySystemName("Electrical");
            searchCondition.Value = (electricalCategory != null ? electricalCategory.Name : String.Empty);
            ServerFilters.Add(searchCondition);

        }
    }

    public class ItemMasterShowAllElectricalProjectItemsGridState : ItemMasterGridState
    {
        public const string SERVICE_NAME = "Item Master Grid(Electrical Project Items)";

        public override void Reset()
        {
            base.Reset();

            SearchCondition searchCondition = new SearchCondition();
            searchCondition.PropertyKey = "CategoryName";
            searchCondition.Type = SearchType.Contains;
            // Same pattern, using the system name "Electrical Project".
            Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory electricalProjectCategory = Item.Admin.ItemCategories.GetCategoryBySystemName("Electrical Project");
            searchCondition.Value = (electricalProjectCategory != null ? electricalProjectCategory.Name : String.Empty);
            ServerFilters.Add(searchCondition);

        }
    }
}
