using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Server.Common.Extensions;
using Connectivity.Core.Objects;

using System.ServiceModel.Dispatcher;
using System.Collections.Generic;
using Connectivity.Core;

namespace Connectivity.Web.Services.v17
{
    using Objects = Connectivity.Web.Services.Objects.v17;

    /// <summary>
    /// Methods for iProperty.
    /// </summary>
    [ServiceContract(Namespace = UriUID, Name = "PropertyService")]
    [ServiceBehavior(Namespace = UriUID, IncludeExceptionDetailInFaults = false)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [XmlSerializerFormat] 
    public class PropertyService
    {
        /// <summary>
        /// A single static core service instance is shared by every request this endpoint handles.
        /// Any state it holds is therefore shared across concurrent calls, and it is created once
        /// when the type is first used.
        /// </summary>
        protected static Connectivity.Core.Services.PropertyService m_propertyService = new Connectivity.Core.Services.PropertyService();

        // Constants
        protected const string m_ServiceName = "Property"; 
        /// <summary>
        /// Changing either constant changes the public contract. UriUID feeds the contract and
        /// behavior namespaces, every SOAP action and every security header namespace, so clients
        /// built against the current value would stop matching.
        /// </summary>
        protected const string m_ServiceSignatureChange = "11/15/2011"; 
        public const string UriUID = "http://AutodeskDM/Services/Property/11/15/2011/";

        /// <summary>
        /// Add property definition
        /// </summary>
        /// <param name="systemName">Property definition name - system name</param>
        /// <param name="displayName">Property definition display name</param>
        /// <param name="dataType">Data type</param>
        /// <param name="isBasicSearchEnabled">Index the property definition</param>
        /// <param name="isActive">Activate the property definition</param>
        /// <param name="defaultValue">Default value</param>
        /// <param name="mappedEntityClassIds">Entity class ids, this property definition is mapping to</param>
        /// <param name="entityClassCtntSrcPropDefs">Mapping info with content sources</param>
        /// <param name="baseConstraints">Constraints</param>
        /// <param name="listValues">List values</param>
        /// <returns>New property definition info</returns>
        [OperationContract(Action = UriUID + "AddPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction=SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinitionInfo AddPropertyDefinition(string systemName, string displayName, Objects.DataType dataType, bool isBasicSearchEnabled,
            bool isActive, object defaultValue, string[] mappedEntityClassIds, Objects.EntityClassContentSourcePropertyDefinitions[] entityClassCtntSrcPropDefs, Objects.PropertyConstraint[] baseConstraints, object[] listValues)
        {
            // Both client arrays are converted to core lists before the call. What happens with a
            // null array is decided by ToSrvObjList, not by this method.
            List<Core.Objects.EntityClassContentSourcePropertyDefinitions> entityClassCtntSrcPropDefArray = Objects.EntityClassContentSourcePropertyDefinitions.ToSrvObjList(entityClassCtntSrcPropDefs);
            List<Core.Objects.PropertyConstraint> baseConstraintArray = Objects.PropertyConstraint.ToSrvObjList(baseConstraints);
            // A null listValues becomes an empty list, so the core service never receives a null
            // list from this operation. The elements themselves are passed on as received, without
            // conversion.
            List<object> srvListValues = new List<object>();
            if (listValues != null)
            {
				srvListValues.AddRange(listValues);
            }
            Core.Objects.PropertyDefinitionInfo tmpPI = m_propertyService.AddPropertyDefinition(systemName, displayName, dataType, isBasicSearchEnabled, isActive,
                defaultValue, mappedEntityClassIds, entityClassCtntSrcPropDefArray, baseConstraintArray, srvListValues);
            // The core result is wrapped in the client-side type, so callers never receive core
            // objects directly.
            return new Objects.PropertyDefinitionInfo(tmpPI);
        }

        /// <summary>
        /// Add association property definition
        /// </summary>
        /// <param name="systemName">Property definition name - system name</param>
        /// <param name="displayName">Property definition display name</param>
        /// <param name="dataType">Data type</param>
        /// <param name="isActive">Activate the property definition</param>
        /// <param name="defaultValue">Default value</param>
        /// <param name="listValues">List values</param>
        /// <param name="relClass">Relation class, either "Item BOM Link" or "Component Occurrence".</param>
        /// <returns>New property definition info</returns>
        [OperationContract(Action = UriUID + "AddAssociationPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.AssociationPropertyDefinitionInfo AddAssociationPropertyDefinition(string systemName, string displayName, Objects.DataType dataType, bool isActive,
            object defaultValue, object[] listValues, Objects.RelClass relClass)
        {
            // Same rule as AddPropertyDefinition: a null listValues becomes an empty list, never
            // null.
            List<object> srvListValues = new List<object>();
            if (listValues != null)
            {
                srvListValues.AddRange(listValues);
            }
            // Any relation class other than ItemBOMAssoc falls through to "COI", including values
            // added to the enum later. Check this default before extending RelClass.
            string entityClsId = "COI";
            if (relClass == Objects.RelClass.ItemBOMAssoc)
            {
                // Only ItemBOMAssoc maps to "IBL". For example, ItemBOMAssoc gives "IBL" and every
                // other value gives "COI".
                entityClsId = "IBL";
            }
            Core.Objects.AssociationPropertyDefinitionInfo tmpPI = m_propertyService.AddAssociationPropertyDefinition(systemName, displayName, dataType, isActive, defaultValue,
                srvListValues, entityClsId);
            return new Objects.AssociationPropertyDefinitionInfo(tmpPI);
        }

        /// <summary>
        /// Get all property definitions by entity class id
        /// </summary>
        /// <param name="entityClassId">Entity class id</param>
        /// <returns>Array of property definitions</returns>
        [OperationContract(Action = UriUID + "GetPropertyDefinitionsByEntityClassId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinition[] GetPropertyDefinitionsByEntityClassId(string entityClassId)
        {
            List<Core.Objects.PropertyDefinition> tmpPIList = m_propertyService.GetAllPropertyDefinitions(entityClassId);
            // Each core definition is converted to its client-side type in a single pass.
            return Objects.PropertyDefinition.ToArray(tmpPIList);
        }

        /// <summary>
        /// Get all the association property definitions by type
        /// </summary>
        /// <param name="aspc">Relation class, either "Item BOM Link" or "Component Occurrence".</param>
        /// <returns>Array of association prooperty definitions</returns>
        [OperationContract(Action = UriUID + "GetAssociationPropertyDefinitionsByType")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] GetAssociationPropertyDefinitionsByType(Objects.AssociationPropClass aspc)
        {
            // Same fall-through as AddAssociationPropertyDefinition: every value other than
            // ItemBOMLink becomes RelCompOccurrence, so a new AssociationPropClass value would
            // silently be treated as a component occurrence.
            AssociationPropClassEnum tmpAssocPropCls = AssociationPropClassEnum.RelCompOccurrence;
            if (aspc == Objects.AssociationPropClass.ItemBOMLink)
            {
                tmpAssocPropCls = AssociationPropClassEnum.RelItemBOMLink;
            }
            List<Core.Objects.AssociationPropertyDefinition> tmpAPDList = m_propertyService.GetAllAssociationPropertyDefinitions(tmpAssocPropCls);
            return Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition.ToArray(tmpAPDList);
        }

        /// <summary>
        /// Gets all association property definitions. (Used to show all association property definitions in Admin Mode)
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] GetAllAssociationPropertyDefinitions()
        {
            // Passing null as the class, rather than one enum value, is the only thing that
            // separates this operation from GetAssociationPropertyDefinitionsByType. Keep the
            // argument null here.
            List<Core.Objects.AssociationPropertyDefinition> tmpAPDList = m_propertyService.GetAllAssociationPropertyDefinitions(null);
            return Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition.ToArray(tmpAPDList);
        }

        /// <summary>
        /// Get property definitions usage counts
        /// </summary>
        /// <param name="propertyDefinitionId">Property definition ids</param>
        /// <returns>List of property definition usage counts</returns>
        [OperationContract(Action = UriUID + "GetPropertyDefinitionsUsageCounts")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.LongArray GetPropertyDefinitionsUsageCounts(long [] propertyDefinitionId)
        {
            // The core result is copied into a plain array before it is wrapped in LongArray, the
            // type that goes on the wire.
            long [] usageCounts = m_propertyService.GetPropertyDefinitionsUsageCounts(propertyDefinitionId).ToArray();
            return new Objects.LongArray(usageCounts);
        }

        /// <summary>
        /// Get association property definitions usage counts
        /// </summary>
        /// <param name="propertyDefinitionIds">Property definition ids</param>
        /// <returns>A list of association property definition usage counts</returns>
        [OperationContract(Action = UriUID + "GetAssociationPropertyDefinitionsUsageCounts")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.LongArray GetAssociationPropertyDefinitionsUsageCounts(long[] propertyDefinitionIds)
        {
            // Same wrapping as GetPropertyDefinitionsUsageCounts, applied to association property
            // definitions.
            long[] propertyDefinitionUsageCounts = m_propertyService.GetAssociationPropertyDefinitionsUsageCounts(propertyDefinitionIds).ToArray();
            return new Objects.LongArray(propertyDefinitionUsageCounts);
        }

        /// <summary>
        /// Find Property Definitions By System Names
        /// </summary>
        /// <param name="entityClassId">entity class Id</param>
        /// <returns>List of Property Definitions</returns>
        [OperationContract(Action = UriUID + "FindPropertyDefinitionsBySystemNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinition[] FindPropertyDefinitionsBySystemNames(string entityClassId, string[] propDefSystemNames)
        {
            List<Core.Objects.PropertyDefinition> propDefList = m_propertyService.FindPropertyDefinitionsBySystemNames(entityClassId, propDefSystemNames);
            // This uses the AllowNull conversion, unlike GetPropertyDefinitionsByEntityClassId.
            // Swapping in ToArray changes how this result list is converted.
            return Objects.PropertyDefinition.ToArrayAllowNull(propDefList);
        }

        /// <summary>
        /// Get System names By Triplicates
        /// </summary>
        /// <param name="triplicates">Array of triplicates</param>
        /// <returns>List of Properties</returns>
        [OperationContract(Action = UriUID + "GetSystemNamesByTriplicates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair[] GetSystemNamesByTriplicates(string[] triplicates)
        {
            // Old triplicates are mapped to new system names. The client-facing name,
            // GetSystemNamesByTriplicates, differs from the core method it calls.
            List<Core.Objects.PropertyDefMigrationMapPair> propDefList = m_propertyService.FindNewPropDefSystemNamesByOldTriplicates(triplicates);
            return Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair.ToArray(propDefList);
        }

        /// <summary>
        /// Gets all triple sys name pairs.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllTripleSysNamePairs")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair[] GetAllTripleSysNamePairs()
        {
            List<Core.Objects.PropertyDefMigrationMapPair> propDefList = m_propertyService.FindAllNewPropDefSystemNamesByOldTriplicates();
            // This also uses the AllowNull conversion, while GetSystemNamesByTriplicates uses
            // ToArray. Keep the two distinct when editing either one.
            return Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair.ToArrayAllowNull(propDefList);
        }

        /// <summary>
        /// Gets all association property definition infos.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllAssociationPropertyDefinitionInfos")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.AssociationPropertyDefinitionInfo[] GetAllAssociationPropertyDefinitionInfos()
        {
            List<Core.Objects.AssociationPropertyDefinitionInfo> tmpInfoList = m_propertyService.GetAllAssociationPropertyDefinitionInfos();
            return Objects.AssociationPropertyDefinitionInfo.ToArray(tmpInfoList);
        }

        /// <summary>
        /// Get all property definition infos by entity class id
        /// </summary>
        /// <param name="entityClassId">Entity class id</param>
        /// <param name="propertyDefIds">Property definition ids</param>
        /// <returns>Array of property definition infos</returns>
        [OperationContract(Action = UriUID + "GetPropertyDefinitionInfosByEntityClassId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinitionInfo[] GetPropertyDefinitionInfosByEntityClassId(string entityClassId,long[] propertyDefIds)
        {
            List<Core.Objects.PropertyDefinitionInfo> tmpPropDefInfoList = null;

            // if no prop def ids are passed , retrieve all 
            if (propertyDefIds == null || propertyDefIds.Length == 0)
            {
                tmpPropDefInfoList = m_propertyService.GetAllPropertyDefinitionInfos(entityClassId);
            }
            else // otherwise , only get the prop def's in the array provided
            {
                // Ids are looked up within the given entity class, so both arguments take part in
                // the lookup.
                tmpPropDefInfoList = m_propertyService.GetPropertyDefinitionInfosByIds(entityClassId, propertyDefIds);
            }

            return Objects.PropertyDefinitionInfo.ToArray(tmpPropDefInfoList);
        }

        /// <summary>
        ///  Get Property Definition Infos By Ids
        /// </summary>
        /// <param name="propertyDefIds">Property definition ids</param>
        /// <returns>Arry of Association Property definition infos</returns>
        [OperationContract(Action = UriUID + "GetAssociationPropertyDefinitionInfosByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.AssociationPropertyDefinitionInfo[] GetAssociationPropertyDefinitionInfosByIds(long[] propertyDefIds)
        {
            List<Core.Objects.AssociationPropertyDefinitionInfo> tmpInfoList = m_propertyService.GetAssociationPropertyDefinitionInfosByIds(propertyDefIds);
            return Objects.AssociationPropertyDefinitionInfo.ToArray(tmpInfoList);
        }

        /// <summary>
        /// Get property tables that are mapped with a content source and specified content source property defintion
        /// </summary>
        /// <param name="contentSourceId">Content source id</param>
        /// <param name="ctntSrcPropDefMoniker">Content source property definition moniker</param>
        [OperationContract(Action = UriUID + "GetPropertyDefinitionsByContentSourceIdAndMoniker")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinition[] GetPropertyDefinitionsByContentSourceIdAndMoniker(long contentSourceId, string ctntSrcPropDefMoniker)
        {
            // The content source id and moniker together select the mapped definitions.
            List<Core.Objects.PropertyDefinition> propDefInfoList = m_propertyService.GetPropertyDefinitionInfosMappedToContentSourcePropertyDefinitions(contentSourceId, ctntSrcPropDefMoniker);
            return Objects.PropertyDefinition.ToArray(propDefInfoList);
        }

        /// <summary>
        /// Update property definition
        /// </summary>
        /// <param name="propertyDefId">Property definition id</param>
        /// <param name="displayName">Display name</param>
        /// <param name="isBasicSearchEnabled">Basic search enable</param>
        /// <param name="isActive">Active</param>
        /// <param name="defaultValue">Default value</param>
        /// <param name="mappedEntityClassIds">Mapping array of entity class ids</param>
        [OperationContract(Action = UriUID + "UpdatePropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinitionInfo UpdatePropertyDefinition(long propertyDefId, string displayName, 
			bool isBasicSearchEnabled, bool isActive, object defaultValue, string[] mappedEntityClassIds)
        {
            // Unlike UpdatePropertyDefinitionInfo, this operation sends only scalar fields and
            // entity class ids. It does not send content source mappings, constraints or list
            // values.
            Core.Objects.PropertyDefinitionInfo tmpPI = m_propertyService.UpdatePropertyDefinition(propertyDefId, displayName, isBasicSearchEnabled, isActive,
                defaultValue,mappedEntityClassIds);
            return new Objects.PropertyDefinitionInfo(tmpPI);
        }       

        /// <summary>
        /// Update Association Property Definition
        /// </summary>
        /// <param name="propertyDefId">Association Proterty Definition id</param>
        /// <param name="displayName">Display name</param>
        /// <param name="isActive">Active</param>
        /// <param name="defaultValue">Default value</param>
        /// <returns>Association Property Definition Info</returns>
        [OperationContract(Action = UriUID + "UpdateAssociationPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinition(long propertyDefId, string displayName, bool isActive, object defaultValue)
        {
            // Only the display name, active flag and default value are sent. List values go
            // through UpdateAssociationPropertyDefinitionInfo instead.
            Core.Objects.AssociationPropertyDefinitionInfo tmpPI = m_propertyService.UpdateAssociationPropertyDefinition(propertyDefId, displayName, isActive, defaultValue);
            return new Objects.AssociationPropertyDefinitionInfo(tmpPI);
        }

        /// <summary>
        /// Update Property Definition  Info
        /// </summary>
        /// <param name="propDef">Property Definition, to update</param>
        /// <param name="eClsCtntSrcPropDefs">Entity class content source definitions</param>
        /// <param name="constraints">Property constraints</param>
        /// <param name="listValues">List values for the list property definitions</param>
        [OperationContract(Action = UriUID + "UpdatePropertyDefinitionInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinitionInfo UpdatePropertyDefinitionInfo(Objects.PropertyDefinition propDef, Objects.EntityClassContentSourcePropertyDefinitions[] eClsCtntSrcPropDefs
            , Objects.PropertyConstraint[] constraints, object[] listValues)
        {
            // A client-side info object is filled in field by field so that the existing
            // ToSrvObject conversion can be reused, instead of converting each part separately.
            // Every field the conversion reads must be set here.
            Connectivity.Web.Services.Objects.v17.PropertyDefinitionInfo clientPropDef = new Connectivity.Web.Services.Objects.v17.PropertyDefinitionInfo();
            clientPropDef.m_propDef = propDef;
            clientPropDef.m_eClsCtntSrcPropDefs = eClsCtntSrcPropDefs;
            clientPropDef.m_constraints = constraints;
            clientPropDef.m_listValues = listValues;

            // tmpPI is the converted request and tmpPI1 is what the core service returns. Only
            // tmpPI1 is sent back to the client.
            Core.Objects.PropertyDefinitionInfo tmpPI = Connectivity.Web.Services.Objects.v17.PropertyDefinitionInfo.ToSrvObject(clientPropDef);
            Core.Objects.PropertyDefinitionInfo tmpPI1 = m_propertyService.UpdatePropertyDefinitionInfo(tmpPI);
            return new Connectivity.Web.Services.Objects.v17.PropertyDefinitionInfo(tmpPI1);
        }

        /// <summary>
        /// Update Association Property Definition Info
        /// </summary>
        /// <param name="AssocPropDef">Association Property Defintion, to update</param>
        /// <param name="listValues">List values for the list property definitions</param>
        [OperationContract(Action = UriUID + "UpdateAssociationPropertyDefinitionInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinitionInfo(Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition AssocPropDef, object[] listValues)
        {
            // Same approach as UpdatePropertyDefinitionInfo, but only the definition and the list
            // values are set. The association info carries no content source mappings or
            // constraints here.
            Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo clientPropDef = new Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo();
            clientPropDef.m_propDef = AssocPropDef;
            clientPropDef.m_listValues = listValues;

            // Conversion happens before the update call, so a failure in ToSrvObject stops the
            // operation before any change is made.
            Core.Objects.AssociationPropertyDefinitionInfo tmpPI = Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo.ToSrvObject(clientPropDef);
            Core.Objects.AssociationPropertyDefinitionInfo tmpPI1 = m_propertyService.UpdateAssociationPropertyDefinitionInfo(tmpPI);
            return new Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo(tmpPI1);
        }

        /// <summary>
        /// Update system property definition
        /// </summary>
        /// <param name="propertyDefId">Property definition id</param>
        /// <param name="displayName">Display name</param>
        /// <param name="isBasicSearchEnabled">Basic search enable</param>
        /// <param name="entityClassCtntSrcPropDefs">Entity class content source property definition array</param>
        /// <param name="constraints">Constraints</param>
        [OperationContract(Action = UriUID + "UpdateSystemPropertyDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyDefinitionInfo UpdateSystemPropertyDefinition(long propertyDefId, string displayName, 
			bool isBasicSearchEnabled, Objects.EntityClassContentSourcePropertyDefinitions[] entityClassCtntSrcPropDefs, Objects.PropertyConstraint[] constraints)
        {
			// The mappings and constraints are converted up front, in the same way as in
			// AddPropertyDefinition.
			List<Core.Objects.EntityClassContentSourcePropertyDefinitions> entityClassCtntSrcPropDefArray = Objects.EntityClassContentSourcePropertyDefinitions.ToSrvObjList(entityClassCtntSrcPropDefs);
			List<Core.Objects.PropertyConstraint> constraintArray = Objects.PropertyConstraint.ToSrvObjList(constraints);
			Core.Objects.PropertyDefinitionInfo tmpPI = m_propertyService.UpdateSystemPropertyDefinition(propertyDefId, displayName, isBasicSearchEnabled, entityClassCtntSrcPropDefArray, constraintArray);
            return new Objects.PropertyDefinitionInfo(tmpPI);
        }
		/// <summary>
		/// "Enable Basic Search for Property Definitions"
		/// </summary>
		[OperationContract(Action = UriUID + "EnableBasicSearchForPropertyDefinitions")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
		public void EnableBasicSearchForPropertyDefinitions(long[] propertyDefIds, bool enable)
		{
			// The flag is passed through unchanged, so one call can either turn basic search on or
			// off for every listed id.
			m_propertyService.EnableBasicSearchForPropertyDefinitions(propertyDefIds, enable);
		}
        /// <summary>
        /// Activates the prop defs.
        /// </summary>
        /// <param name="propertyDefIds">The property def ids.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        [OperationContract(Action = UriUID + "EnablePropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void EnablePropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            // The "Enable" operation maps to the core Activate call. The enable flag decides the
            // direction, so false deactivates.
            m_propertyService.ActivatePropertyDefinitions(propertyDefIds, enable);
        }

        /// <summary>
        /// Enables the association property definitions.
        /// </summary>
        /// <param name="propertyDefIds">The property def ids.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        [OperationContract(Action = UriUID + "EnableAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void EnableAssociationPropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            // Same pattern for association definitions: the enable flag selects activate or
            // deactivate.
            m_propertyService.ActivateAssociationPropertyDefinitions(propertyDefIds, enable);
        }

        /// <summary>
        /// Update content source property definition mapping priorities
        /// </summary>
        /// <param name="entityClassIds">Entity class ids</param>
        /// <param name="propDefIds">Property definition ids</param>
        /// <param name="ctntSrcIds">Content source ids</param>
        /// <param name="ctntSrcPropDefMonikers">Content source property monikers</param>
        /// <param name="mapDirs">Mapping directions</param>
        /// <param name="priorities">Priorities</param>
        [OperationContract(Action = UriUID + "UpdateContentSourcePropertyDefinitionMappingPriorities")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void UpdateContentSourcePropertyDefinitionMappingPriorities(string[] entityClassIds, long[] propDefIds, long[] ctntSrcIds, string[] ctntSrcPropDefMonikers,
            Objects.MappingDir[] mapDirs, int[] priorities)
        {
            // mappingDirs stays null when mapDirs is null and is passed on as null, not as an
            // empty array.
            Core.Objects.MappingDirectionEnum[] mappingDirs = null;
            if (mapDirs != null)
            {
                mappingDirs = new MappingDirectionEnum[mapDirs.Length];
                // Each client direction is converted to the core enum at the same index. The six
                // arrays are handed over as parallel arrays, so the positions must line up. For
                // example, with three mappings, mapDirs[2] and priorities[2] both describe the
                // third mapping.
                for (int i = 0; i < mapDirs.Length; i++)
                {
                    // This relies on an implicit conversion from Objects.MappingDir to
                    // MappingDirectionEnum. If that conversion were removed, this assignment would
                    // no longer compile.
                    mappingDirs[i] = (Core.Objects.MappingDirectionEnum)mapDirs[i];
                }
            }
            m_propertyService.UpdateContentSourcePropertyDefinitionMappingPriorities(entityClassIds, propDefIds, ctntSrcIds, ctntSrcPropDefMonikers, mappingDirs, priorities);
        }

        /// <summary>
        /// Delete given property definition info
        /// </summary>
        /// <param name="propertyDefIds">The property definition Ids</param>
        [OperationContract(Action = UriUID + "DeletePropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeletePropertyDefinitions(long[] propertyDefIds)
        {
            m_propertyService.DeletePropertyDefinitions(propertyDefIds);
        }
        /// <summary>
        /// Gets the delete roperty definitions restrictions.
        /// </summary>
        /// <param name="propertyDefIds">The property def ids.</param>
        [OperationContract(Action = UriUID + "GetDeletePropertyDefinitionsRestrictions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyRestriction[] GetDeletePropertyDefinitionsRestrictions(long[] propertyDefIds)
        {
            // The core service returns a single PropertyRestrictions object, which is flattened
            // here into a client-side array.
            Core.Objects.PropertyRestrictions srvPropRtns = m_propertyService.GetDeletePropertyDefinitionsRestrictions(propertyDefIds);
            return Connectivity.Web.Services.Objects.v17.PropertyRestriction.ToClientSideArray(srvPropRtns);
        }
        /// <summary>
        /// Delete selected association property definitions
        /// </summary>
        /// <param name="propertyDefIds">The property definition Ids</param>
        [OperationContract(Action = UriUID + "DeleteAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void      DeleteAssociationPropertyDefinitions(long[] propertyDefIds)
        {
            m_propertyService.DeleteAssociationPropertyDefinitions( propertyDefIds );
        }
        /// <summary>
        /// Get properties
        /// </summary>
        /// <param name="entityClassId">Entity class id</param>
        /// <param name="entityIds">Entity ids</param>
        /// <param name="propertyDefIds">Property definition ids, for which property instances are returned</param>
        [OperationContract(Action = UriUID + "GetProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyInstance[] GetProperties(string entityClassId, long[] entityIds, long[] propertyDefIds)
        {
            // This three-argument overload limits the result to the listed property definitions.
            List<Core.Objects.PropertyInstance> tmpPIList = m_propertyService.GetProperties(entityClassId,entityIds,propertyDefIds);
            return Objects.PropertyInstance.ToArray(tmpPIList);
        }

        /// <summary>
        /// Get All Properties
        /// </summary>
        /// <param name="entityClassId">Entity class id</param>
        /// <param name="entityIds">Entity ids</param>
        /// <returns>Array of properties</returns>
        [OperationContract(Action = UriUID + "GetPropertiesByEntityIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyInstance[] GetPropertiesByEntityIds(string entityClassId, long[] entityIds)
        {
            // The two-argument overload is used here, so no property definition filter is applied.
            List<Core.Objects.PropertyInstance> tmpPIList = m_propertyService.GetProperties(entityClassId, entityIds);
            return Objects.PropertyInstance.ToArray(tmpPIList);
        }

        /// <summary>
        /// Gets the property compliance failures by entity ids.
        /// </summary>
        /// <param name="entityClassId">The entity class id.</param>
        /// <param name="entityIds">The entity ids.</param>
        /// <param name="filterPending">if set to <c>true</c> [filter pending].</param>
        [OperationContract(Action = UriUID + "GetPropertyComplianceFailuresByEntityIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public Objects.PropertyComplianceFailure[] GetPropertyComplianceFailuresByEntityIds(
           string entityClassId,
           long[] entityIds,
           bool filterPending)
        {
            // filterPending is passed through unchanged. Any filtering happens in the core
            // service, not in this method.
            List<Core.Objects.PropertyComplianceFailure> tmpPFList = m_propertyService.GetAllPropertyComplianceFailures(entityClassId, entityIds, filterPending);

            return Objects.PropertyComplianceFailure.ToArray(tmpPFList);
        }
    }
    }
