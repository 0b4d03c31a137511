/*
 * Exposes category operations as a SOAP service under a fixed XML namespace, with XmlSerializer
 * formatting so the v17 wire objects set the message shapes. Each operation follows one path:
 * convert web arguments to core types where needed, call the one core CategoryService held in a
 * static field, then wrap the core result in the matching v17 object or array. All service
 * instances and concurrent requests share that core service, so any state it holds is shared
 * across requests. Every operation declares an incoming SecurityHeader in the same namespace as
 * the contract.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;

using Connectivity.Server.Common.Exceptions;
using Connectivity.Server.Common.Extensions;
using ServerExtensions = Connectivity.Server.Common.Extensions;

using Connectivity.Core.Services;

using Connectivity.Web.Services.Objects.v17;
using SrvErrors = Connectivity.Server.Common.Exceptions.ServerExceptionConstantsSchema;

namespace Connectivity.Web.Services.v17
{
    #region Category Service
    [ServiceContract(Name = "CategoryService", Namespace = "http://AutodeskDM/Services/Category/11/15/2011/")]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/Category/11/15/2011/")]
    [XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class CategoryService
    {
        #region Constants
        /// <summary>
        /// Created once, when the class is first used, and shared by every request and every
        /// operation, so replacing it affects the whole service.
        /// </summary>
        protected static Connectivity.Core.Services.CategoryService m_categoryService = new Connectivity.Core.Services.CategoryService();

        protected const string m_ServiceName = "Category";
        protected const string m_ServiceSignatureChange = "11/15/2011";

        /// <summary>
        /// Must match the namespace literal on the contract attributes. It also prefixes every
        /// operation's SOAP action and is the namespace of the security header, so clients must
        /// build their action names from this exact value.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Category/11/15/2011/";
        #endregion

        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        [OperationContract(Action = UriUID + "AddCategory")]
        public Category AddCategory(string entityClassId, string systemName, string displayName,
                int color, string description, BehaviorAssignmentType assignmentType)
        {
            Connectivity.Core.Behaviors.Objects.Category srvObj = null;

            // The web assignment type goes straight to the core call, and the category the core
            // creates is wrapped as a v17 Category for the response.
            srvObj = m_categoryService.AddCategory(entityClassId, systemName, displayName,
                    color, description, assignmentType);
            
            return new Category(srvObj);
        }

        [OperationContract(Action = UriUID + "UpdateCategoryBehaviorAssignmentTypes")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public void UpdateCategoryBehaviorAssignmentTypes(long categoryId, string behaviorClassName,
            AllowNoBehavior allowNoBehavior, long[] behaviorIds,
            BehaviorAssignmentType[] behaviorAssignTypes, bool disableAllThenApply)
        {
            // The web assignment types are converted through BehaviorClassAssignment before the
            // core call. AllowNoBehavior is cast by numeric value, so the web and core enums must
            // keep the same member values. The disableAllThenApply flag is forwarded unchanged.
            Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] srvTypes =
                   BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes);

            m_categoryService.UpdateCategoryBehaviorAssignmentTypes(categoryId, behaviorClassName,
                                        (Connectivity.Core.Behaviors.Objects.AllowNoBehavior)allowNoBehavior, behaviorIds,
                                        srvTypes, disableAllThenApply);
        }

        [OperationContract(Action = UriUID + "UpdateCategoriesBehaviorAssignmentTypes")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public void UpdateCategoriesBehaviorAssignmentTypes(string behaviorClassName, long behaviorId,
                                long[] categoryIds, BehaviorAssignmentType[] behaviorAssignTypes)
        {
            // This uses the same conversion as the single-category update, but here one behavior
            // id is applied across many category ids.
            Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] srvTypes =
            BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes);

            m_categoryService.UpdateCategoriesBehaviorAssignmentTypes(behaviorClassName, behaviorId,
                                categoryIds, srvTypes);
        }

        [OperationContract(Action = UriUID + "UpdateCategoriesPropertyDefinitionAssignmentTypes")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public void UpdateCategoriesPropertyDefinitionAssignmentTypes(long propDefId, long[] categoryIds,
                        BehaviorAssignmentType[] behaviorAssignTypes, 
                        Connectivity.Web.Services.Objects.v17.PropertyConstraint[] catOverrideConstraints)
        {
            Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] srvTypes =
                         BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes);

            // The override constraints are converted to a core list first. The core call takes the
            // constraints before the assignment types, the reverse of this method's parameter
            // order, so keep that argument order when editing the call.
            List<Connectivity.Core.Objects.PropertyConstraint> srvOverrideConstr =
                 Connectivity.Web.Services.Objects.v17.PropertyConstraint.ToSrvObjList(catOverrideConstraints);

            m_categoryService.UpdateCategoriesPropertyDefinitionAssignmentTypes(propDefId, categoryIds,
                                        srvOverrideConstr, srvTypes);
        }

        [OperationContract(Action = UriUID + "UpdateCategoryRuleSetConfiguration")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public CategoryRuleSetCfg UpdateCategoryRuleSetConfiguration(string entityClassId,
                                                            CategoryRuleSetCfg ruleSetCfg)
        {
            Connectivity.Core.Behaviors.Objects.CategoryRuleSetCfg srvObj = null;
            // ruleSetCfg must not be null, because ToSrvObject is called on it before the core is
            // reached. The configuration the core returns is what goes back to the client, not the
            // one that was passed in.
            srvObj = m_categoryService.UpdateCategoryRuleSetConfiguration(entityClassId, ruleSetCfg.ToSrvObject());
            return new CategoryRuleSetCfg(srvObj);
        }

        [OperationContract(Action = UriUID + "GetCategoryById")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public Category GetCategoryById(long categoryId)
        {
            // Loads one category by id and wraps it for the response.
            Connectivity.Core.Behaviors.Objects.Category srvObj = m_categoryService.GetCategoryById(categoryId);
            return new Category(srvObj);
        }

        [OperationContract(Action = UriUID + "GetCategoriesByEntityClassId")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public Category[] GetCategoriesByEntityClassId(string entityClassId, bool getAssignableOnly)
        {
            // getAssignableOnly is passed to the core unchanged, and the returned list is
            // converted as a whole by Category.ToArray.
            List<Connectivity.Core.Behaviors.Objects.Category> srvObjs = m_categoryService.GetCategories(entityClassId, getAssignableOnly);
            return Category.ToArray(srvObjs);
        }

        [OperationContract(Action = UriUID + "GetCategoryConfigurationById")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public CategoryCfg GetCategoryConfigurationById(long categoryId, string[] behClassNames)
        {
            // The core configuration for the category and the requested behavior class names is
            // wrapped in a v17 CategoryCfg.
            Connectivity.Core.Behaviors.Objects.CategoryCfg srvObj = m_categoryService.GetCategoryConfigurationById(categoryId, behClassNames);
            return new CategoryCfg(srvObj);
        }

        [OperationContract(Action = UriUID + "GetCategoryConfigurationsByBehaviorNames")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public CategoryCfg[] GetCategoryConfigurationsByBehaviorNames(string entityClassId,
                                    bool getAssignableOnly, string[] behClassNames)
        {
            // The entity class, assignable filter and behavior class names are all passed to the
            // core unchanged, and the list is converted by CategoryCfg.ToArray.
            List<Connectivity.Core.Behaviors.Objects.CategoryCfg> srvObjs =
                                m_categoryService.GetCategoryConfigurationsByBehaviorNames(
                                entityClassId, getAssignableOnly, behClassNames);
            return CategoryCfg.ToArray(srvObjs);
        }

        [OperationContract(Action = UriUID + "GetAllCategoryColors")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public int[] GetAllCategoryColors()
        {
            // Plain ints need no wire type, so the core result is returned unchanged.
            return m_categoryService.GetAllCategoryColors();
        }

        [OperationContract(Action = UriUID + "GetCategoryIdsByEntityMasterIds")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public long[] GetCategoryIdsByEntityMasterIds(string entityClassId, long[] entityMasterIds)
        {
            // The core returns id pairs, and only the ValueId of each pair is sent back, in the
            // order the core lists the pairs.
            List<Connectivity.Core.Behaviors.Objects.IdPair> catIdPairs = m_categoryService.GetCategoryIdsFromEntityIds(entityClassId, entityMasterIds);

            // A null core result becomes an empty array, so clients always receive an array.
            if (catIdPairs == null)
                return new long[0];

            // The result has one entry per returned pair, not per requested master id. For
            // example, pairs with ValueId 7 and 9 give [7, 9] even if three master ids were
            // passed.
            List<long> catIds = new List<long>();
            for (int catN = 0; catN < catIdPairs.Count; catN++)
            {
                catIds.Add(catIdPairs[catN].ValueId);
            }

            return catIds.ToArray();
        }

        [OperationContract(Action = UriUID + "GetCategoryRuleSetConfiguration")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public CategoryRuleSetCfg GetCategoryRuleSetConfiguration(string entityClassId)
        {
            Connectivity.Core.Behaviors.Objects.CategoryRuleSetCfg srvObj = null;
            // Reads the rule set configuration for the entity class and wraps it in the same v17
            // type that UpdateCategoryRuleSetConfiguration accepts.
            srvObj = m_categoryService.GetCategoryRuleSetConfiguration(entityClassId);
            return new CategoryRuleSetCfg(srvObj);
        }

        [OperationContract(Action = UriUID + "GetCategoryDeleteRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public BehaviorDeleteRestriction[] GetCategoryDeleteRestrictionsById(long categoryId)
        {
            // This only reads the restrictions; DeleteCategory does not call it. The list is
            // converted by BehaviorDeleteRestriction.ToArray.
            List<Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction> srvDelRestrs = m_categoryService.GetCategoryDeleteRestrictionsById(categoryId);
            return BehaviorDeleteRestriction.ToArray(srvDelRestrs);
        }

        [OperationContract(Action = UriUID + "CopyCategoryConfiguration")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public CategoryCfg CopyCategoryConfiguration(long categoryId, string displayName,
                int color, string description, BehaviorAssignmentType assignmentType)
        {
            Connectivity.Core.Behaviors.Objects.CategoryCfg srvObj = null;
            // The copy takes its display name, colour, description and assignment type from the
            // arguments, and the new configuration the core returns is wrapped for the response.
            srvObj = m_categoryService.CopyCategoryConfiguration(categoryId, displayName, color,
                                                            description, assignmentType);

            return new CategoryCfg(srvObj);

        }

        [OperationContract(Action = UriUID + "UpdateCategory")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public Category UpdateCategory(long catDefId, string displayName,
                        int color, string description, BehaviorAssignmentType assignmentType)
        {
            Connectivity.Core.Behaviors.Objects.Category srvObj = null;

            // catDefId selects the category to change, and the updated category from the core is
            // returned.
            srvObj = m_categoryService.UpdateCategory(catDefId, displayName, color, description, assignmentType);

            return new Category(srvObj);
        }

        [OperationContract(Action = UriUID + "ApplyCategoryRules")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public long[] ApplyCategoryRules(long[] masterIds)
        {
            // The master ids go straight to the core, and the ids it returns are passed back
            // unchanged.
            return m_categoryService.ApplyCategoryRules(masterIds);
        }

        [OperationContract(Action = UriUID + "DeleteCategory")]
        [SoapHeader("SecurityHeader", typeof(ServerExtensions.SecurityHeader), Namespace = CategoryService.UriUID, Direction = ServerExtensions.SoapHeaderDirection.In)]
        public void DeleteCategory(long categoryId)
        {
            // Deletion is left entirely to the core service. Nothing is returned, so a failure
            // reaches the client only as an exception.
            m_categoryService.DeleteCategory(categoryId);
        }
    }//END: CategoryService
    #endregion
}
