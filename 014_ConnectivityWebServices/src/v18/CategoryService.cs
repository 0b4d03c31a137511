/*
 * Exposes category operations as a SOAP service contract that serializes with XmlSerializer and
 * exchanges a security header in both directions on every operation. Each operation forwards its
 * arguments to one shared core category service. Service enums and arrays are converted into core
 * objects on the way in, and core results are wrapped in service-layer objects on the way out. The
 * class holds no per-call state of its own beyond that shared core instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml.Serialization;

using Connectivity.Server.Common.Extensions;

using DA = Connectivity.Core;
using SDA = Connectivity.Core.Services;
using DAO = Connectivity.Core.Objects;
using BAO = Connectivity.Core.Behaviors.Objects;
using SO = Connectivity.Web.Services.Objects.v18;


namespace Connectivity.Web.Services.v18
{
    [ServiceContract(Name = "CategoryService", Namespace = CategoryService.UriUID)]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = CategoryService.UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class CategoryService
    {
        /// <summary>
        /// Combined with the signature-change constant to form UriUID, so editing either one
        /// changes the namespace that clients must use.
        /// </summary>
        protected const string m_ServiceName = "Category"; //service name (also used as part of a Uri)
        protected const string m_ServiceSignatureChange = "1/28/2013";  //Uri signature (date of last signature change in m/d/yyyy format)
        /// <summary>
        /// Joins the service name and the signature constant with slashes, adding a trailing slash
        /// that keeps the namespace distinct from every other service namespace. The contract and
        /// behavior attributes both use this value.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/"; //must append an additional "/" at the end to make it unique from all other services (and all interfaces in all services/clients)
        /// <summary>
        /// Created once when the type is initialized and shared by every instance and every
        /// concurrent request, so any state inside the core service is shared as well.
        /// </summary>
        protected static SDA.CategoryService m_categoryService = new SDA.CategoryService();

        /// <summary>
        /// Adds a category to the given entity class. Color, description and assignment type reach
        /// the core call unchanged, and only the returned core category is converted.
        /// </summary>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.Category AddCategory(string entityClassId, string systemName, string displayName, int color, 
                                                     string description, SO.BehaviorAssignmentType assignmentType)
        {
            BAO.Category retVal = null;
           
            retVal = m_categoryService.AddCategory(entityClassId, systemName, displayName, color, description, assignmentType);

            // The wrapper is built even when the core call returns null; how that is handled
            // depends on the Objects.v17.Category constructor.
            return new Objects.v17.Category(retVal);
        }
        /// <summary>
        /// Updates behavior assignment types
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="behaviorClassName"></param>
        /// <param name="behaviorIds"></param>
        /// <param name="behaviorAssignTypes"></param>
        /// <param name="disableAllThenApply">passed it to Service's SetCategoryBehaviorAssignmentTypes method</param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void UpdateCategoryBehaviorAssignmentTypes(long categoryId, string behaviorClassName, SO.AllowNoBehavior allowNoBehavior, long[] behaviorIds, SO.BehaviorAssignmentType[] behaviorAssignTypes, bool disableAllThenApply)
        {
            // The cast converts allowNoBehavior by its underlying numeric value, so the service
            // and core enums must keep matching values. The assignment type array goes through
            // BehaviorAssignTypesToDaObjects before the core call.
            m_categoryService.UpdateCategoryBehaviorAssignmentTypes(categoryId, behaviorClassName, (BAO.AllowNoBehavior)allowNoBehavior, behaviorIds,
                SO.BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes), disableAllThenApply);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void UpdateCategoriesBehaviorAssignmentTypes(string behaviorClassName, long behaviorId, long[] categoryIds, SO.BehaviorAssignmentType[] behaviorAssignTypes)
        {
            // Applies one behavior across several categories, converting the assignment types the
            // same way before the core call.
            m_categoryService.UpdateCategoriesBehaviorAssignmentTypes(behaviorClassName, behaviorId, categoryIds,
                SO.BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes));
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void UpdateCategoriesPropertyDefinitionAssignmentTypes(long propDefId, long[] categoryIds, SO.BehaviorAssignmentType[] behaviorAssignTypes, Objects.v17.PropertyConstraint[] catOverrideConstraints)
        {
            // Both arrays are converted before the core call. The core method takes the
            // constraints ahead of the assignment types, which is the reverse of this operation's
            // parameter order.
            BAO.BehaviorAssignmentType[] assignTypes = SO.BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes);
            List<DAO.PropertyConstraint> overridePropConstraints = Objects.v17.PropertyConstraint.ToSrvObjList(catOverrideConstraints);

            m_categoryService.UpdateCategoriesPropertyDefinitionAssignmentTypes(propDefId, categoryIds, overridePropConstraints, assignTypes);
        }

        /// <summary>
        /// Updates category ruleset configuration for an entity class.
        /// </summary>
        /// <param name="entityClassId"></param>
        /// <param name="ruleSetCfg"></param>
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.CategoryRuleSetCfg UpdateCategoryRuleSetConfiguration(string entityClassId, Objects.v17.CategoryRuleSetCfg ruleSetCfg)
        {
            BAO.CategoryRuleSetCfg retVal = null;

            // ruleSetCfg is dereferenced directly, so a null configuration throws before the core
            // service is reached.
            retVal = m_categoryService.UpdateCategoryRuleSetConfiguration(entityClassId, ruleSetCfg.ToSrvObject());

            return new Objects.v17.CategoryRuleSetCfg(retVal);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.Category GetCategoryById(Int64 categoryId)
        {
            BAO.Category retVal = m_categoryService.GetCategoryById(categoryId);

            return new Objects.v17.Category(retVal);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.Category[] GetCategoriesByEntityClassId(string entityClassId, bool getAssignableOnly)
        {
            // Returns the categories of one entity class, optionally limited to assignable ones.
            // The array form comes from Category.ToArray over the core list.
            List<BAO.Category> svcobjs = m_categoryService.GetCategories(entityClassId, getAssignableOnly);

            return Objects.v17.Category.ToArray(svcobjs);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.CategoryCfg GetCategoryConfigurationById(Int64 categoryId, string[] behClassNames)
        {
            BAO.CategoryCfg retVal = m_categoryService.GetCategoryConfigurationById(categoryId, behClassNames);

            return new Objects.v17.CategoryCfg(retVal);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.CategoryCfg[] GetCategoryConfigurationsByBehaviorNames(string entityClassId, bool getAssignableOnly, string[] behClassNames)
        {
            List<BAO.CategoryCfg> retVal = m_categoryService.GetCategoryConfigurationsByBehaviorNames(entityClassId, getAssignableOnly, behClassNames);

            return Objects.v17.CategoryCfg.ToArray(retVal);
        }


        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public int[] GetAllCategoryColors()
        {
            // Returns the core service's integer array with no wrapping, because an int array
            // serializes directly.
            return m_categoryService.GetAllCategoryColors();
        }


        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public long[] GetCategoryIdsByEntityMasterIds(string entityClassId, long[] entityMasterIds)
        {
            // Only each pair's ValueId is kept, in the order the core list gives, duplicates
            // included. For example, pairs with ValueId 7, 7 and 12 yield [7, 7, 12].
            List<BAO.IdPair> idPairs = m_categoryService.GetCategoryIdsFromEntityIds(entityClassId, entityMasterIds);

            // A null core result becomes an empty array rather than null.
            if (idPairs == null)
            {
                return new long[] { };
            }
            List<long> retVals = new List<long>();

            for (int n = 0; n < idPairs.Count; n++)
            {
                retVals.Add(idPairs[n].ValueId);
            }

             return retVals.ToArray();
        }


        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.CategoryRuleSetCfg GetCategoryRuleSetConfiguration(string entityClassId)
        {
            BAO.CategoryRuleSetCfg retVal = null;

            retVal =  m_categoryService.GetCategoryRuleSetConfiguration(entityClassId);

            // Reads the rule-set configuration of one entity class and wraps it in the same type
            // that UpdateCategoryRuleSetConfiguration accepts and returns.
            return new Objects.v17.CategoryRuleSetCfg(retVal);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.BehaviorDeleteRestriction[] GetCategoryDeleteRestrictionsById(Int64 categoryId)
        {
            List<BAO.BehaviorDeleteRestriction> daobjs = m_categoryService.GetCategoryDeleteRestrictionsById(categoryId);

            return Objects.v17.BehaviorDeleteRestriction.ToArray(daobjs);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.CategoryCfg CopyCategoryConfiguration(long categoryId, string displayName, int color,
                                                         string description, SO.BehaviorAssignmentType assignmentType)
        {
            BAO.CategoryCfg retVal = null;

            // The source category is identified by categoryId. The remaining arguments go to the
            // core copy unchanged, and the configuration it returns is wrapped.
            retVal = m_categoryService.CopyCategoryConfiguration(categoryId, displayName, color, description, assignmentType);

            return new Objects.v17.CategoryCfg(retVal);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public Objects.v17.Category UpdateCategory(long catDefId, string displayName, int color,
                                                         string description, SO.BehaviorAssignmentType assignmentType)
        {
            BAO.Category retVal = null;

            // catDefId identifies the category being updated, and the core result is wrapped the
            // same way as in AddCategory.
            retVal = m_categoryService.UpdateCategory(catDefId, displayName, color, description, assignmentType);

            return new Objects.v17.Category(retVal);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public long[] ApplyCategoryRules(long[] masterIds)
        {
            // Master ids are passed straight through, and the core service's resulting id array is
            // returned without conversion.
            return m_categoryService.ApplyCategoryRules(masterIds);
        }

        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        [OperationContract]
        public void DeleteCategory(long categoryId)
        {
            // Nothing is returned, so a failed delete is visible to the caller only if the core
            // service throws.
            m_categoryService.DeleteCategory(categoryId);
        }
    }
}
