/*
 * Static helpers that turn item data from the server connection into display strings for the item
 * explorer, and that check an item revision against its property constraints. Category names,
 * editability and constraint checks each build a request object, pass it to the shared request
 * executor, and then read its Result. Lifecycle state names come from a static dictionary.
 * RefreshLifeCycleCache fills it, and ItemStateName reads it, filling it on first use. Lookups
 * that find nothing fall back to the localized unknown or empty strings. IsPropertyEditable and
 * IsValidRevision catch nothing, so request errors pass to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Autodesk.DataManagement.Client.Framework.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

using Connectivity.Services.Item;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Foundation;
using Connectivity.Request.Foundation;
using Connectivity.Request.Foundation.Currency;

using Connectivity.Services.LifeCyclesAndRevisions;

namespace Connectivity.Explorer.Item
{
    public class ItemUI
    {
        /// <summary>
        /// These fixed state ids 0 to 3 carry the same numbers as the LifeCycle enum members below.
        /// </summary>
        public static readonly long LifeCycleDef_WIP_StateId = 0L;
        public static readonly long LifeCycleDef_InReview_StateId = 1L;
        public static readonly long LifeCycleDef_Released_StateId = 2L;
        public static readonly long LifeCycleDef_Obsolete_StateId = 3L;

        /// <summary>The item lifecycle states by id.</summary>
        public enum LifeCycle
        {
            WorkInProgress = 0,
            InReview = 1,
            Released = 2,
            Obsoleted = 3
        }
        /// <summary>
        /// Keyed by LifeCycleDefinition.Id. It stays null until the first refresh and is then
        /// reused, and RefreshLifeCycleCache locks on this same instance.
        /// </summary>
        private static Dictionary<long, LifeCycleDefinition> m_lifeCycleIdToLocalizedName;

        public static string ItemCategoryName(int categoryId)
        {
            EntityCategory cat = null;
            try
            {
                // The category list is requested again on every call and nothing is cached, so
                // each display of a category name costs a server request.
                GetAvailableCategories request = new GetAvailableCategories(ConnectionManager.Instance.Connection, "ITEM");
                RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
                List<EntityCategory> choices = request.Result;

                // Find returns null when no category has this ID, and the check below then turns
                // that into the unknown string.
                cat = choices.Find(delegate(EntityCategory c) { return c.ID == categoryId; });
            }
            catch (Exception e)
            {
                // The error is shown to the user and not rethrown; cat stays null, so the method
                // still returns the unknown string.
                Library.ShowError(e, null);
            }

            // A category that is found but has a null Name is also reported as unknown.
            if (cat != null && cat.Name != null)
                return cat.Name;
            else
                return Resource.IDS_UNKNOWN;
        }

        public static void RefreshLifeCycleCache()
        {
            // The dictionary is created on first use only; later refreshes empty and refill the
            // same instance.
            if (ItemUI.m_lifeCycleIdToLocalizedName == null)
            {
                ItemUI.m_lifeCycleIdToLocalizedName = new Dictionary<long, LifeCycleDefinition>();
            }
            lock (ItemUI.m_lifeCycleIdToLocalizedName)
            {
                // Cleared before fetching, so definitions that no longer exist do not linger. If
                // the fetch fails, the cache stays empty and every state name reads as unknown
                // until the next refresh.
                ItemUI.m_lifeCycleIdToLocalizedName.Clear();
                List<LifeCycleDefinition> lifeCycleDefinitions = null;
                try
                {
                    lifeCycleDefinitions = ItemServices.Instance.GetLifeCycleDefinitions(ConnectionManager.Instance.Connection);
                }
                catch (Exception)
                {
                    lifeCycleDefinitions = new List<LifeCycleDefinition>();
                }
                foreach (LifeCycleDefinition lifeCycleDefinition in lifeCycleDefinitions)
                {
                    // The indexer is used instead of Add, so a duplicate Id keeps the last
                    // definition instead of throwing.
                    ItemUI.m_lifeCycleIdToLocalizedName[lifeCycleDefinition.Id] = lifeCycleDefinition;
                }
            }
        }

        public static string ItemStateName(long itemState)
        {
            // Only the first call loads the cache; afterwards it changes only when
            // RefreshLifeCycleCache is called explicitly.
            if (ItemUI.m_lifeCycleIdToLocalizedName == null)
            {
                RefreshLifeCycleCache();
            }
            // For example, itemState 2 with a loaded definition whose Id is 2 returns that
            // definition's Name, while an id that was never loaded returns the unknown string.
            if (m_lifeCycleIdToLocalizedName.ContainsKey(itemState))
            {
                return m_lifeCycleIdToLocalizedName[itemState].Name;
            }

            return Resource.IDS_UNKNOWN;
        }

        public static string ItemEffectivity(LifeCycleControlledEffectivity itemEffectivity)
        {
            // Each of the five effectivity values maps to its own localized label; any other value
            // yields the unknown string.
            if(itemEffectivity == LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_CURRENT) //EFFECTIVE
                return Resource.IDS_EFFECTIVE_DISPLAY;
            else if (itemEffectivity == LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_EXPIRED) //EXPIRED
                return Resource.IDS_EXPIRED_DISPLAY;
            else if (itemEffectivity == LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_INACTIVE) //NOT EFFECTIVE
                return Resource.IDS_NOTEFFECTIVE_DISPLAY;
            else if (itemEffectivity == LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_PENDING) //PENDING
                return Resource.IDS_PENDING_DISPLAY;
            else if (itemEffectivity == LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_SUPERSEDED) //SUPERSEDED
                return Resource.IDS_SUPERSEDED_DISPLAY;
            else
                return Resource.IDS_UNKNOWN;
        }

        /// <summary>
        /// The output is the localized yes or no, which ItemIsProductBool turns back into a bool.
        /// </summary>
        public static string ItemIsProduct(bool bIsProduct)
        {
            if (bIsProduct)
            {
                return Resource.IDS_YES;
            }
            return Resource.IDS_NO;
        }

        public static bool ItemIsProductBool(string isProduct)
        {
            // The input must equal the localized yes exactly. Any other text, including the
            // localized no, gives false, and a null string throws NullReferenceException.
            if (isProduct.CompareTo(Resource.IDS_YES) == 0)
            {
                return true;
            }
            return false;
        }
        
        #region Get Display Value
        /// <summary>
        /// Formats a property value for display by its data type, and returns an empty string for
        /// null values and for values that fail to convert.
        /// </summary>
        public static string GetDisplayValue(object value, PropertyDefinition.EDataType datatype)
        {
            try
            {
                if (value != null)
                {
                    string displayVal = string.Empty;
                    switch (datatype)
                    {
                        case PropertyDefinition.EDataType.Timestamp:
                            // Timestamps are shown with the "d" short date pattern of the current
                            // culture, so the time of day is dropped.
                            DateTime datetimeValue = Convert.ToDateTime(value);
                            displayVal = datetimeValue.ToString("d");
                            break;
                        case PropertyDefinition.EDataType.Boolean:
                            // Convert.ToBoolean accepts a bool, a number (nonzero is true) or the
                            // text "True"/"False". Other text throws, which ends in the catch
                            // below.
                            bool isYes = Convert.ToBoolean(value);
                            if (isYes)
                                displayVal = Resource.IDS_YES;
                            else
                                displayVal = Resource.IDS_NO;
                            break;
                        default:
                            // Every other data type uses the value's own ToString.
                            displayVal = value.ToString();
                            break;
                    }
                    return displayVal;
                }
                else
                    return string.Empty;
            }
            catch
            {
                // A conversion failure, for example the text "abc" passed as a Timestamp, yields
                // an empty string instead of an exception.
                return string.Empty;
            }
        }

        #endregion Get Display Value

        #region Constraint Display
        /// <summary>
        /// Builds a localized sentence that describes one property constraint; it returns an empty
        /// string when there is nothing to describe.
        /// </summary>
        public static string ConstraintDisplay(PropertyConstraint constraint)
        {
            string RestrictionMsg = string.Empty;
            object value = constraint.ConstraintValue;
            if (value == null)
                return RestrictionMsg;
            // Upper-cased so that the case-sensitivity values compare against the enum member
            // names regardless of case; "AllUpperCase" becomes "ALLUPPERCASE" and matches.
            string constraintValue = value.ToString().ToUpper();
            switch (constraint.ConstraintType)
            {
                case PropertyConstraintType.MinLength:
                    // The limit cases insert the original value, not the upper-cased copy.
                    RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_MINLENGTH, constraint.ConstraintValue.ToString());
                    break;
                case PropertyConstraintType.MaxLength:
                    RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_MAXLENGTH, constraint.ConstraintValue.ToString());
                    break;
                case PropertyConstraintType.CaseSensitivity:
                    if (constraintValue == CaseSensitivityConstraint.CaseSensitivity.ALLUPPERCASE.ToString())
                    {
                        RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_CASE, Resource.IDS_ITEM_CONSTRAINT_UPPERCASE);
                    }
                    else if (constraintValue == CaseSensitivityConstraint.CaseSensitivity.ALLLOWERCASE.ToString())
                    {
                        RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_CASE, Resource.IDS_ITEM_CONSTRAINT_LOWERCASE);
                    }
                    else if (constraintValue == CaseSensitivityConstraint.CaseSensitivity.FIRSTCAPSATSTART.ToString())
                    {
                        RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_CASE, Resource.IDS_ITEM_CONSTRAINT_SENTENCECASE);
                    }
                    else if (constraintValue == CaseSensitivityConstraint.CaseSensitivity.ALLFIRSTCAPS.ToString())
                    {
                        RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_CASE, Resource.IDS_ITEM_CONSTRAINT_NAMECASE);
                    }
                    // A case-sensitivity value that matches none of the four names leaves the
                    // message empty.
                    break;
                case PropertyConstraintType.MinValue:
                    RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_MINVALUE, constraint.ConstraintValue.ToString());
                    break;
                case PropertyConstraintType.MaxValue:
                    RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_MAXVALUE, constraint.ConstraintValue.ToString());
                    break;
                case PropertyConstraintType.MinDate:
                    RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_MINDATE, constraint.ConstraintValue.ToString());
                    break;
                case PropertyConstraintType.MaxDate:
                    RestrictionMsg = string.Format(Resource.IDS_CONSTRAINT_RESTRICTION_MAXDATE, constraint.ConstraintValue.ToString());
                    break;
                case PropertyConstraintType.ValueRequired:
                    RestrictionMsg = Resource.IDS_CONSTRAINT_VALUE_REQUIRED;
                    break;
                case PropertyConstraintType.ListOfValues:
                    RestrictionMsg = Resource.IDS_CONSTRAINT_RESTRICTION_LISTOFVALUES;
                    break;
                // Constraint types with no branch here produce an empty message.
                default:
                    break;
            }
            return RestrictionMsg;
        }
        #endregion Constraint Display
        
        #region Is Property Editable
        /// <summary>
        /// Checks to see if the given property can be edited based on which Property Providers defines the value
        /// </summary>
        /// <param name="providerSysName">String containing the system name of the source property provider, null for local property ie:  .AddressProviderDynamic</param>
        /// <param name="propDef">PropertyDefinition for the property to be checked</param>
        /// <returns>Boolean value which is true if the property is editable</returns>
        public static bool IsPropertyEditable(string providerSysName, PropertyDefinition propDef)
        {
            // A null or empty provider means a local property, which counts as editable without a
            // server call.
            if (string.IsNullOrEmpty(providerSysName))
            {
                return true;
            }

            // For a provider-defined property, the server decides; Result is read after Execute
            // has run the request.
            IsPropertyInstanceEditable IsPropInstEditableRequest = new IsPropertyInstanceEditable(ConnectionManager.Instance.Connection, "ITEM", providerSysName, propDef);

            RequestRuntimeManager.Instance.RequestExecutor.Execute(IsPropInstEditableRequest);

            return IsPropInstEditableRequest.Result;
        }
        #endregion Is Property Editable

        /// <summary>
        /// Collects every constraint violation of the revision into errText and returns false if
        /// there is at least one.
        /// </summary>
        static public bool IsValidRevision(ItemRevisionExplorerObject itemRev, out string errText)
        {
            EntityCategory Cat = FoundationRequestWrapper.GetCategoryFromId(itemRev.ItemRevision.CategoryId);
            // Each restriction message goes on its own line, indented three spaces under the line
            // that names its property.
            string Delim = Environment.NewLine + "   ";

            bool Ret = true;
            errText = String.Empty;

            // The revision's UDP properties are gathered here, together with Title and
            // Description, which are added just below.
            List<ItemProperty> SomeProperties = itemRev.UDPs.GetPropertyList();
            List<PropertyItem> RevisionsPropertyItems = new List<PropertyItem>();

            //Have to bring these in manually since they are not UDP's.
            PropertyDefinition PropDefinition = itemRev.PropertyProvider.GetPropertyDefinition("Title(Item,CO)");
            // Title and Description go first, so their errors are listed before any UDP errors.
            RevisionsPropertyItems.Add(new PropertyItem(itemRev.ItemRevision.IterationID, PropDefinition, itemRev.ItemRevision.Title));

            PropDefinition = itemRev.PropertyProvider.GetPropertyDefinition("Description(Item,CO)");
            RevisionsPropertyItems.Add(new PropertyItem(itemRev.ItemRevision.IterationID, PropDefinition, itemRev.ItemRevision.Description));

            foreach (ItemProperty RevPropIter in SomeProperties)
            {
                RevisionsPropertyItems.Add(RevPropIter.PropertyItem);
            }

            StringBuilder Errors = new StringBuilder();

            foreach (PropertyItem PropIter in RevisionsPropertyItems)
            {
                // A property whose definition is not found by id is skipped without any error.
                PropertyDefinition PropDef2 = FoundationRequestWrapper.GetPropertyDefinitionFromId("ITEM", PropIter.PropertyDefinitionID);
                if (PropDef2 != null)
                {
					StringBuilder SubError = new StringBuilder();
                    bool HaveSubError = false;
                    TestForConstraintViolation TestForConstraintViolationRequest = new TestForConstraintViolation(PropDef2, Cat, PropIter.Value, false);
                    Connectivity.Common.RequestRuntimeManager.Instance.RequestExecutor.Execute(TestForConstraintViolationRequest);
                    // Result.Result false marks a violation, and RestrictionMessage carries the
                    // reason.
                    if (!TestForConstraintViolationRequest.Result.Result)
                    {
                        HaveSubError = true;
                        SubError.Append(Delim + TestForConstraintViolationRequest.Result.RestrictionMessage);
                    }
                    if (HaveSubError)
                    {
                        // The name shown to the user comes from the revision's own property
                        // provider, not from the definition looked up above.
                        PropertyDefinition PropDef = itemRev.PropertyProvider.GetPropertyDefinition(PropIter.PropertyDefinitionID);
                        string cName = String.Format(Resource.IDS_ITEM_NOT_COMPLIANCE_POLICY, PropDef.DisplayName);

                        // A newline separates the blocks of different properties, giving for
                        // example "Title message", an indented restriction, then the next
                        // property's message.
                        if (Errors.Length > 0)
                            Errors.Append(Environment.NewLine);

                        Errors.Append(cName);
                        Errors.Append(SubError.ToString());
                        Ret = false;

                    } //HaveSubError                    

                } //(null != PropDef2)
          
            } //End for each loop            
            
            // errText is empty exactly when no violation was found and the method returns true.
            errText = Errors.ToString();
            return Ret;
        }
    }
}
