/*
 * Publishes category operations as a SOAP web service. Each operation converts its wire-format
 * arguments to the server's own types, forwards the call to one shared core category service, and
 * wraps the result in the matching wire-format object. Enum arguments cross over by a plain cast,
 * so the web and server enums must keep the same underlying values. Arrays and lists go through
 * static conversion helpers on the wire types. The class keeps no per-request state; the only
 * shared state is the static core service instance that every call reuses.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Server.Common.Extensions;
using Connectivity.Web.Services.Objects.v16;
using BehaviorAssignmentType = Connectivity.Web.Services.Objects.v16.BehaviorAssignmentType;
using ServerBehaviorAssignmentType = Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType;
using AllowNoBehavior = Connectivity.Web.Services.Objects.v16.AllowNoBehavior;
using PropertyConstraint = Connectivity.Web.Services.Objects.v16.PropertyConstraint;
using BehaviorDeleteRestriction = Connectivity.Web.Services.Objects.v16.BehaviorDeleteRestriction;
using Category = Connectivity.Web.Services.Objects.v16.Category;
using CategoryCfg = Connectivity.Web.Services.Objects.v16.CategoryCfg;
using CategoryRuleSetCfg = Connectivity.Web.Services.Objects.v16.CategoryRuleSetCfg;
using BehaviorClassAssignment = Connectivity.Web.Services.Objects.v16.BehaviorClassAssignment;
using SecurityHeader = Connectivity.Server.Common.Extensions.SecurityHeader;



namespace Connectivity.Web.Services.v16
{
    #region CategoryService
    /// <summary>
    /// XmlSerializerFormat makes WCF serialize parameters and results with XmlSerializer instead of
    /// DataContractSerializer, so every wire type used here must be one XmlSerializer can handle.
    /// Contract and behavior both take their namespace from UriUID, so the two stay in step.
    /// </summary>
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = CategoryService.UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Name = "CategoryService", Namespace = CategoryService.UriUID)]
    public class CategoryService
    {
        #region Fields

        protected const String m_ServiceName = "Category";
        protected const String m_ServiceSignatureChange = "1/20/2011";
        /// <summary>
        /// This namespace is also the prefix of every operation's SOAP Action (for example UriUID +
        /// "DeleteCategory"), so changing it changes every action string that clients send.
        /// </summary>
        public const String UriUID = "http://AutodeskDM/Services/Category/1/20/2011/";
        /// <summary>
        /// A single instance, created by the static initializer before the type is first used,
        /// serves all requests on all threads, so any state it holds is shared by concurrent calls.
        /// </summary>
        protected static Connectivity.Core.Services.CategoryService m_categoryService = new
                                                Connectivity.Core.Services.CategoryService();
        #endregion

        #region WebMethods

        /// <summary>
        /// Every operation is marked to take a SecurityHeader inbound in this service's namespace,
        /// but no method body reads that header itself.
        /// </summary>
        [OperationContract(Action = UriUID + "AddCategory")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Category AddCategory(String entityClassId, String displayName, Int32 color, String description, BehaviorAssignmentType assignmentType )
        {
            // The moniker is never supplied by the client. Each call makes a fresh GUID in "D"
            // format (32 hex digits split by hyphens into groups of 8-4-4-4-12), so two adds with
            // the same display name still get different monikers.
            String moniker = Guid.NewGuid().ToString("D");
            Core.Behaviors.Objects.Category srvCat = null;

            // The cast maps the web enum to the server enum by underlying value, with no range
            // check, so an undefined value passes straight through to the core service.
            srvCat = m_categoryService.AddCategory(entityClassId, moniker, displayName, color, description, (ServerBehaviorAssignmentType)assignmentType);

            return new Category(srvCat);
        }

        [OperationContract(Action = UriUID + "CopyCategoryConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public CategoryCfg CopyCategoryConfiguration(Int64 categoryId, String displayName, Int32 color,
                                                     String description, BehaviorAssignmentType assignmentType)
        {
            Core.Behaviors.Objects.CategoryCfg srvCatCfg = null;
            // Only the source category id and the new display values are forwarded. The result is
            // a full configuration object rather than a bare Category.
            srvCatCfg = m_categoryService.CopyCategoryConfiguration(categoryId, displayName, color, description, (ServerBehaviorAssignmentType)assignmentType);

            return new CategoryCfg(srvCatCfg);
        }

        [OperationContract(Action = UriUID + "UpdateCategory")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Category UpdateCategory(Int64 catDefId, String displayName, Int32 color, String description, BehaviorAssignmentType assignmentType)
        {
            Core.Behaviors.Objects.Category srvCat = null;
            // The same enum cast as in AddCategory applies. catDefId is the only key; the display
            // values and assignment type replace what the core service stores for it.
            srvCat = m_categoryService.UpdateCategory(catDefId, displayName, color, description, (ServerBehaviorAssignmentType)assignmentType);

            return new Category(srvCat);
        }

        [OperationContract(Action = UriUID + "UpdateCategoryBehaviorAssignmentTypes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void UpdateCategoryBehaviorAssignmentTypes(Int64 categoryId, String behaviorClassName,
                                                          AllowNoBehavior allowNoBehavior, Int64[] behaviorIds,
                                                          BehaviorAssignmentType[] behaviorAssignTypes,
                                                          Boolean disableAllThenApply)
        {
            // behaviorIds pass through unchanged, while the assignment types are converted by the
            // helper. The two arrays are handed over side by side, so any matching by index is
            // left to the core service. disableAllThenApply is forwarded as given.
            m_categoryService.UpdateCategoryBehaviorAssignmentTypes(categoryId, behaviorClassName,
                                 (Core.Behaviors.Objects.AllowNoBehavior)allowNoBehavior, behaviorIds, BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes),
                                 disableAllThenApply);
        }

        [OperationContract(Action = UriUID + "UpdateCategoriesBehaviorAssignmentTypes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void UpdateCategoriesBehaviorAssignmentTypes(String behaviorClassName, Int64 behaviorId,
                                                            Int64[] categoryIds,
                                                            BehaviorAssignmentType[] behaviorAssignTypes)
        {
            // Here a single behavior is applied across many categories, the reverse of
            // UpdateCategoryBehaviorAssignmentTypes.
            m_categoryService.UpdateCategoriesBehaviorAssignmentTypes(behaviorClassName, behaviorId, categoryIds,
                BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes));
        }

        [OperationContract(Action = UriUID + "UpdateCategoriesPropertyDefinitionAssignmentTypes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void UpdateCategoriesPropertyDefinitionAssignmentTypes(Int64 propDefId,
            Int64[] categoryIds, BehaviorAssignmentType[] behaviorAssignTypes,
            PropertyConstraint[] catOverrideConstraints)
        {
            // Both conversions run before the core call, so if either throws, this method has
            // changed nothing. The core method takes the constraints before the assignment types,
            // which is the reverse of this method's parameter order.
            ServerBehaviorAssignmentType[] srvAssignTypes = BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes);
            List<Core.Objects.PropertyConstraint> srvConstraints = PropertyConstraint.ToSrvObjList(catOverrideConstraints);
            m_categoryService.UpdateCategoriesPropertyDefinitionAssignmentTypes(propDefId, categoryIds, srvConstraints, srvAssignTypes);
        }

        [OperationContract(Action = UriUID + "UpdateCategoryRuleSetConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public CategoryRuleSetCfg UpdateCategoryRuleSetConfiguration(String entityClassId, CategoryRuleSetCfg ruleSetCfg)
        {
            Core.Behaviors.Objects.CategoryRuleSetCfg srvRuleSetCfg = null;
            // ToSrvObject is called on the argument itself, so a null ruleSetCfg throws
            // NullReferenceException here before the core service is reached.
            srvRuleSetCfg = m_categoryService.UpdateCategoryRuleSetConfiguration(entityClassId, ruleSetCfg.ToSrvObject());

            return new CategoryRuleSetCfg(srvRuleSetCfg);
        }

        [OperationContract(Action = UriUID + "GetCategoriesByEntityClassId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Category[] GetCategoriesByEntityClassId(String entityClassId, Boolean getAssignableOnly)
        {
            // The core method is named GetCategories. getAssignableOnly is forwarded as-is to
            // narrow the list.
            List<Core.Behaviors.Objects.Category> srvCats = m_categoryService.GetCategories(entityClassId, getAssignableOnly);
            return Category.ToArray(srvCats);
        }

        [OperationContract(Action = UriUID + "GetCategoryById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Category GetCategoryById(Int64 categoryId)
        {
            Core.Behaviors.Objects.Category srvCat = m_categoryService.GetCategoryById(categoryId);
            // Any null handling for an unknown id rests with the core service and the Category
            // constructor; this method adds no check of its own.
            return new Category(srvCat);
        }

        [OperationContract(Action = UriUID + "GetCategoryConfigurationById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public CategoryCfg GetCategoryConfigurationById(Int64 categoryId, String[] behClassNames)
        {
            // behClassNames limits which behavior classes the core service includes in the
            // returned configuration.
            Core.Behaviors.Objects.CategoryCfg srvCatCfg = m_categoryService.GetCategoryConfigurationById(categoryId, behClassNames);

            return new CategoryCfg(srvCatCfg);
        }

        [OperationContract(Action = UriUID + "GetCategoryConfigurationsByBehaviorNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public CategoryCfg[] GetCategoryConfigurationsByBehaviorNames(String entityClassId, Boolean getAssignableOnly, String[] behClassNames)
        {
            List<Core.Behaviors.Objects.CategoryCfg> srvCatCfgs = m_categoryService.GetCategoryConfigurationsByBehaviorNames(entityClassId, getAssignableOnly, behClassNames);
            return CategoryCfg.ToArray(srvCatCfgs);
        }

        [OperationContract(Action = UriUID + "GetAllCategoryColors")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Int32[] GetAllCategoryColors()
        {
            // The core array is returned as is, with no copy or conversion.
            return m_categoryService.GetAllCategoryColors();
        }

        [OperationContract(Action = UriUID + "GetCategoryIdsByEntityMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Int64[] GetCategoryIdsByEntityMasterIds(String entityClassId, Int64[] entityMasterIds)
        {
            // The core service returns id pairs, and only each pair's ValueId is kept.
            List<Connectivity.Core.Behaviors.Objects.IdPair> srvPairList = m_categoryService.GetCategoryIdsFromEntityIds(entityClassId, entityMasterIds);
            // A null pair list becomes an empty array, so clients never receive null from this
            // operation.
            if (srvPairList == null) { return new Int64[0]; }

            List<Int64> catIds = new List<long>();
            // The output follows the order of the pair list, and duplicates are kept. For example,
            // pairs with ValueId 3, 5 and 3 yield {3, 5, 3}. Which master id each category came
            // from is not returned.
            for (Int32 x = 0; x < srvPairList.Count; x++)
            {
                catIds.Add(srvPairList[x].ValueId);
            }
            return catIds.ToArray();
        }

        [OperationContract(Action = UriUID + "GetCategoryRuleSetConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public CategoryRuleSetCfg GetCategoryRuleSetConfiguration(String entityClassId)
        {
            Core.Behaviors.Objects.CategoryRuleSetCfg srvRuleSetCfg = null;
            // This is the read counterpart of UpdateCategoryRuleSetConfiguration. The rule set is
            // looked up by entity class, not by category.
            srvRuleSetCfg = m_categoryService.GetCategoryRuleSetConfiguration(entityClassId);

            return new CategoryRuleSetCfg(srvRuleSetCfg);
        }

        [OperationContract(Action = UriUID + "GetCategoryDeleteRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public BehaviorDeleteRestriction[] GetCategoryDeleteRestrictionsById(Int64 categoryId)
        {
            // The restriction list comes back in server types and is turned into a wire array by
            // the static ToArray helper.
            List<Core.Behaviors.Objects.BehaviorDeleteRestriction> srvBehDelResList = m_categoryService.GetCategoryDeleteRestrictionsById(categoryId);

            return BehaviorDeleteRestriction.ToArray(srvBehDelResList);
        }

        [OperationContract(Action = UriUID + "DeleteCategory")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteCategory(Int64 categoryId)
        {
            // Nothing here consults GetCategoryDeleteRestrictionsById first; any restriction check
            // is up to the core service.
            m_categoryService.DeleteCategory(categoryId);
        }

        [OperationContract(Action = UriUID + "ApplyCategoryRules")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Int64[] ApplyCategoryRules(Int64[] masterIds)
        {
            // The master ids are forwarded unchanged, and the core service's id array is returned
            // directly.
            return m_categoryService.ApplyCategoryRules(masterIds);
        }

        #endregion
    }
    #endregion
}
