/*
 * Operation codes for item commands. RestoreItemCommand passes RestoreItem as an int to
 * ItemRestrictionUtility.HandleException, so the values follow declaration order from zero, and
 * inserting or reordering members changes them.
 */
namespace Connectivity.Explorer.Item
{
    public enum ProductOperations
    {
        ChangeItemRevisionNumber,
        DeleteItem,
        EditItem,
        UpdateItem,
        PromoteItem,
        ChangeItemNumber,
        DeletePropertyDefinition,
        MapPropertyDefinition,
        UpdateItemType,
        ChangeItemLifeCycle,
        WarnLifeCycle,
        CreateChangeOrder,
        EditEffectivity,
        RestoreItem,
        GeneralOperation,
        InsertBoms,
        DetachFiles,
        AddPropertyDefinition,
        RollbackItem,
        AttachItem,
        SelectReplacementItem,
        BOMCompare,
        AddOrRemoveProperty
    }
}
