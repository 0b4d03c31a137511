/*
 * Exposes property-definition management over SOAP: creating, reading, updating, enabling and
 * deleting property and association property definitions, plus reading property values and
 * compliance failures for entities. Each operation follows the same path. It converts incoming
 * wire objects from the v16 object namespace into core objects, calls one static core
 * PropertyService instance that every request shares, and wraps the core result back into a wire
 * type. The only shared state is that static core service, so call order between operations
 * matters only as far as the core service enforces it. Every operation declares an inbound
 * SecurityHeader SOAP header in the same namespace as the contract.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using Connectivity.Core.Services;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Security;
using Connectivity.Core.Objects;
using Connectivity.Web.FileStores;

using Connectivity.Web.Services.Exceptions;
using Connectivity.Web.Services.Security;
using Connectivity.Server.Common.Extensions;
using ObjConv = Connectivity.Web.Services.Objects.v16;

namespace Connectivity.Web.Services.v16
{		
	/// <summary>
	/// XmlSerializerFormat makes the contract use XmlSerializer for message bodies, so the wire
	/// types are shaped by XmlSerializer rules. ServiceContract and ServiceBehavior both name the
	/// same namespace that UriUID holds, so types, actions and the header share one namespace. The
	/// ASP.NET compatibility setting Allowed lets the service run whether or not the host turns
	/// compatibility mode on.
	/// </summary>
	[XmlSerializerFormat]
	[ServiceContract(Name = "PropertyService", 
		Namespace = "http://AutodeskDM/Services/Property/1/20/2011/")]
	[ServiceBehavior(Namespace="http://AutodeskDM/Services/Property/1/20/2011/")]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class PropertyService
	{
		/*-----------------------------------------------------------------------------------------*/
		
		protected const string m_ServiceName = "Property";

        /// <summary>
        /// Holds the same text as the trailing path segment of the contract namespace, tying this
        /// service to that signature of the contract.
        /// </summary>
        protected const string m_ServiceSignatureChange = "1/20/2011";

		/*-----------------------------------------------------------------------------------------*/
		/* Core Services objects used by Web Service */

        protected static Connectivity.Core.Services.PropertyService m_propertyService = new Connectivity.Core.Services.PropertyService();

        /// <summary>
        /// Each operation's SOAP Action is this namespace followed by the method name, for example
        /// UriUID + "DeletePropertyDefinitions". Changing this string changes every action URI
        /// clients must send, so existing client proxies would stop matching.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Property/1/20/2011/";

        /*-----------------------------------------------------------------------------------------*/
		/* Services Operations */

        [OperationContract(Action = UriUID + "AddPropertyDefinition")]
        [SoapHeader("SecurityHeader", 
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In, 
			Namespace = UriUID)]
		public ObjConv.PropertyDefinitionInfo AddPropertyDefinition(
			string displayName,
			ObjConv.DataType dataType,
			bool isBasicSearchEnabled,
			bool isActive,
			object defaultValue,
			string[] mappedEntityClassIds,
            ObjConv.EntityClassContentSourcePropertyDefinitions[] entityClassCtntSrcPropDefs,
            ObjConv.PropertyConstraint[] baseConstraints,
			object[] listValues)
		{
			// Converts the wire mappings between entity classes and content source property
			// definitions into the core list type that the core add call expects.
			List<Core.Objects.EntityClassContentSourcePropertyDefinitions> coreEntityClassCtntSrcPropDefs = 
				ObjConv.EntityClassContentSourcePropertyDefinitions.ToSrvObjList(entityClassCtntSrcPropDefs);

			// Base constraints are converted the same way, with the converter shared with
			// UpdateSystemPropertyDefinition.
			List<Core.Objects.PropertyConstraint> coreBaseConstraints = 
				ObjConv.PropertyConstraint.ToSrvObjList(baseConstraints);

			// List values are not type-converted; each object is copied into a new list as it came
			// off the wire.
			List<object> coreListValues = new List<object>();
			// A null listValues array becomes an empty list rather than null, so the core call
			// always receives a list instance.
			if (listValues != null)
			{
				coreListValues.AddRange(listValues);
			}

			// The system name is never taken from the caller: a new GUID in "D" format, 32 hex
			// digits in hyphen-separated groups of 8-4-4-4-12, is made on every call. Two calls
			// with the same displayName therefore get different system names.
			string systemName = Guid.NewGuid().ToString("D");

			// dataType, defaultValue and mappedEntityClassIds are passed through without
			// conversion; only the mapping and constraint arrays were converted above.
			Core.Objects.PropertyDefinitionInfo coreResult =
				m_propertyService.AddPropertyDefinition(
				systemName,
				displayName,
				dataType,
				isBasicSearchEnabled,
				isActive,
				defaultValue,
				mappedEntityClassIds,
				coreEntityClassCtntSrcPropDefs, 
				coreBaseConstraints,
				coreListValues);

			// The core result is wrapped in a new wire PropertyDefinitionInfo before it is
			// returned to the client.
			return new ObjConv.PropertyDefinitionInfo(coreResult);
		}

        [OperationContract(Action = UriUID + "AddAssociationPropertyDefinition")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.AssociationPropertyDefinitionInfo AddAssociationPropertyDefinition(
			string displayName,
			ObjConv.DataType dataType,
			bool isActive,
			object defaultValue,
			object[] listValues)
		{
			// Same null-to-empty handling as in AddPropertyDefinition: a missing listValues array
			// becomes an empty list.
			List<object> coreListValues = new List<object>();
			if (listValues != null)
			{
				coreListValues.AddRange(listValues);
			}

            // As with ordinary definitions, the association definition's system name is a fresh
            // GUID string and is never supplied by the client.
            string systemName = Guid.NewGuid().ToString("D");

			// The last argument is a fixed literal, so clients of this operation cannot choose
			// that value.
			Core.Objects.AssociationPropertyDefinitionInfo coreResult =
				m_propertyService.AddAssociationPropertyDefinition(
                systemName,
                displayName,
				dataType,
				isActive,
				defaultValue,
                coreListValues,
                "COI");

			// Wraps the core association definition info in its wire counterpart.
			return new ObjConv.AssociationPropertyDefinitionInfo(coreResult);
		}
		
        [OperationContract(Action = UriUID + "GetPropertyDefinitionsByEntityClassId")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyDefinition[] GetPropertyDefinitionsByEntityClassId(
            string entityClassId)
		{
			// Returns every property definition for the given entity class via the core
			// GetAllPropertyDefinitions call; no filtering happens in this layer.
			List<Core.Objects.PropertyDefinition> coreResult =
				m_propertyService.GetAllPropertyDefinitions(entityClassId);

			// Uses ToArray, while FindPropertyDefinitionsBySystemNames below uses ToArrayAllowNull
			// for its result.
			return ObjConv.PropertyDefinition.ToArray(coreResult);
		}

        [OperationContract(Action = UriUID + "GetAllAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.AssociationPropertyDefinition[] GetAllAssociationPropertyDefinitions()
        {
            // The class argument is hard-coded to AssociationPropClassEnum.Property, so this
            // operation cannot return association definitions of any other class.
            List<Core.Objects.AssociationPropertyDefinition> coreResult =
                m_propertyService.GetAllAssociationPropertyDefinitions(AssociationPropClassEnum.Property);
            return ObjConv.AssociationPropertyDefinition.ToArray(coreResult);
        }

        [OperationContract(Action = UriUID + "GetPropertyDefinitionsUsageCounts")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.LongArray GetPropertyDefinitionsUsageCounts(
			long[] propertyDefinitionId)
		{
			// The core result is turned into a long array with ToArray, then wrapped, because the
			// operation returns the LongArray wire type rather than a bare array.
			long[] coreResult =
                m_propertyService.GetPropertyDefinitionsUsageCounts(propertyDefinitionId).ToArray();

			// Same wrapping as GetPropertyDefinitionsUsageCounts, with the association variant of
			// the core call.
			return new ObjConv.LongArray(coreResult);
		}

        [OperationContract(Action = UriUID + "GetAssociationPropertyDefinitionsUsageCounts")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.LongArray GetAssociationPropertyDefinitionsUsageCounts(
            long[] propertyDefinitionIds)
        {
            // Ids are forwarded as received; any checking of empty or unknown ids is left to the
            // core service.
            long[] coreResult =
                m_propertyService.GetAssociationPropertyDefinitionsUsageCounts(propertyDefinitionIds).ToArray();

            return new ObjConv.LongArray(coreResult);
        }

        [OperationContract(Action = UriUID + "FindPropertyDefinitionsBySystemNames")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyDefinition[] FindPropertyDefinitionsBySystemNames(
			string entityClassId,
			string[] propDefSystemNames)
		{
			// Looks up definitions of one entity class by their system names, for example names
			// created by the GUID step in the add operations.
			List<Core.Objects.PropertyDefinition> coreResult =
				m_propertyService.FindPropertyDefinitionsBySystemNames(
				entityClassId,
				propDefSystemNames);

			// Converts with ToArrayAllowNull rather than the ToArray used by the other definition
			// lookups.
			return ObjConv.PropertyDefinition.ToArrayAllowNull(coreResult);
		}

        [OperationContract(Action = UriUID + "GetSystemNamesByTriplicates")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.PropertyDefMigrationMapPair[] GetSystemNamesByTriplicates(string[] triplicates)
        {
            // Despite the operation name, the core call maps each old triplicate key to its new
            // property definition system name, returning the pairs.
            List<Core.Objects.PropertyDefMigrationMapPair> coreResult =
                m_propertyService.FindNewPropDefSystemNamesByOldTriplicates(triplicates);

            // Here the pairs are converted with ToArray, whereas GetAllTripleSysNamePairs uses
            // ToArrayAllowNull for the same pair type.
            return ObjConv.PropertyDefMigrationMapPair.ToArray(coreResult);
       }

        [OperationContract(Action = UriUID + "GetAllTripleSysNamePairs")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.PropertyDefMigrationMapPair[] GetAllTripleSysNamePairs()
        {
            // Returns the full old-triplicate to new-system-name mapping, with no input filter.
            List<Core.Objects.PropertyDefMigrationMapPair> coreResult =
                m_propertyService.FindAllNewPropDefSystemNamesByOldTriplicates();

            // ToArrayAllowNull is used on this pair list, unlike the filtered lookup above.
            return ObjConv.PropertyDefMigrationMapPair.ToArrayAllowNull(coreResult);
        }

        [OperationContract(Action = UriUID + "GetAllAssociationPropertyDefinitionInfos")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.AssociationPropertyDefinitionInfo[] GetAllAssociationPropertyDefinitionInfos()
        {
            // Reads every association definition info with no class filter, unlike
            // GetAllAssociationPropertyDefinitions, which fixes the class to Property.
            List<Core.Objects.AssociationPropertyDefinitionInfo> coreResult =
                m_propertyService.GetAllAssociationPropertyDefinitionInfos();

            return ObjConv.AssociationPropertyDefinitionInfo.ToArray(coreResult);
        }
         

        [OperationContract(Action = UriUID + "GetPropertyDefinitionInfosByEntityClassId")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyDefinitionInfo[] GetPropertyDefinitionInfosByEntityClassId(
            string entityClassId,
            long[] propertyDefIds)
		{
			// Starts as null but is always assigned by one of the two branches below before use.
			List<Core.Objects.PropertyDefinitionInfo> coreResult = null;

			// A null or empty id array selects all definition infos for the class; any non-empty
			// array selects by id. For example, an empty array and null both return everything for
			// the class, while {5, 7} asks the core service for just those two ids.
			if (propertyDefIds == null || propertyDefIds.Length == 0)
			{
				coreResult = 
				  m_propertyService.GetAllPropertyDefinitionInfos(entityClassId);
			}
			else
			{
				coreResult = 
					m_propertyService.GetPropertyDefinitionInfosByIds(entityClassId, propertyDefIds);
			}

			return ObjConv.PropertyDefinitionInfo.ToArray(coreResult);
		}

        [OperationContract(Action = UriUID + "GetAssociationPropertyDefinitionInfosByIds")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.AssociationPropertyDefinitionInfo[] GetAssociationPropertyDefinitionInfosByIds(
            long[] propertyDefIds)
        {
            // Ids are forwarded unchanged; unlike GetPropertyDefinitionInfosByEntityClassId, an
            // empty array gets no special handling here.
            List<Core.Objects.AssociationPropertyDefinitionInfo> coreResult = 
                m_propertyService.GetAssociationPropertyDefinitionInfosByIds(propertyDefIds);

            return ObjConv.AssociationPropertyDefinitionInfo.ToArray(coreResult);
        }

        [OperationContract(Action = UriUID + "GetPropertyDefinitionsByContentSourceIdAndMoniker")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.PropertyDefinition[] GetPropertyDefinitionsByContentSourceIdAndMoniker(
            long contentSourceId,
            string ctntSrcPropDefMoniker)
        {
            // The operation name says "ByContentSourceIdAndMoniker", but the core call returns the
            // definitions mapped to the content source property definition identified by that
            // source id and moniker.
            List<Core.Objects.PropertyDefinition> coreResult =
                m_propertyService.GetPropertyDefinitionInfosMappedToContentSourcePropertyDefinitions(
                contentSourceId,
                ctntSrcPropDefMoniker);

            return ObjConv.PropertyDefinition.ToArray(coreResult);
        }

        [OperationContract(Action = UriUID + "UpdatePropertyDefinition")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyDefinitionInfo UpdatePropertyDefinition(
			long propertyDefId,
			string displayName,
			bool isBasicSearchEnabled,
			bool isActive,
			object defaultValue,
			string[] mappedEntityClassIds)
		{
			// Updates only the scalar fields and entity class mapping of a definition;
			// constraints, list values and content source mappings are not passed, so use
			// UpdatePropertyDefinitionInfo to change those.
			Core.Objects.PropertyDefinitionInfo coreResult = 
				m_propertyService.UpdatePropertyDefinition(
				propertyDefId,
				displayName,
				isBasicSearchEnabled,
				isActive,
				defaultValue,
				mappedEntityClassIds);

			return new ObjConv.PropertyDefinitionInfo(coreResult);
		}

        [OperationContract(Action = UriUID + "UpdateAssociationPropertyDefinition")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinition(
            long propertyDefId,
            string displayName,
            bool isActive,
            object defaultValue)
        {
            Core.Objects.AssociationPropertyDefinitionInfo coreResult =
                m_propertyService.UpdateAssociationPropertyDefinition(
                propertyDefId,
                displayName,
                isActive,
                defaultValue);

            return new ObjConv.AssociationPropertyDefinitionInfo(coreResult);
        }

        [OperationContract(Action = UriUID + "UpdatePropertyDefinitionInfo")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyDefinitionInfo UpdatePropertyDefinitionInfo(
            ObjConv.PropertyDefinition propDef,
			ObjConv.EntityClassContentSourcePropertyDefinitions[] eClsCtntSrcPropDefs,
			ObjConv.PropertyConstraint[] constraints,
			object[] listValues)
		{
            // Rather than converting each argument separately, the four parts are placed into the
            // wire object's fields so that ToSrvObject converts them together into one core info
            // object.
            ObjConv.PropertyDefinitionInfo srvObject = new ObjConv.PropertyDefinitionInfo(){ 
                m_propDef = propDef,
                m_eClsCtntSrcPropDefs = eClsCtntSrcPropDefs,
                m_constraints = constraints,
                m_listValues = listValues
            };

            Core.Objects.PropertyDefinitionInfo coreObject =
                ObjConv.PropertyDefinitionInfo.ToSrvObject(srvObject);

            // The core service receives the whole info object and returns the updated state, which
            // is wrapped for the client.
            Core.Objects.PropertyDefinitionInfo coreResult =
				m_propertyService.UpdatePropertyDefinitionInfo(
                coreObject);

			return new ObjConv.PropertyDefinitionInfo(coreResult);
		}

        [OperationContract(Action = UriUID + "UpdateAssociationPropertyDefinitionInfo")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinitionInfo(
            ObjConv.AssociationPropertyDefinition AssocPropDef,
            object[] listValues)
        {
            // Same pattern as UpdatePropertyDefinitionInfo: the association definition and its
            // list values are set on a wire object and converted in one ToSrvObject call.
            ObjConv.AssociationPropertyDefinitionInfo srvObject = new ObjConv.AssociationPropertyDefinitionInfo()
            {
                m_propDef = AssocPropDef,
                m_listValues = listValues
            };

            Core.Objects.AssociationPropertyDefinitionInfo coreObject =
                ObjConv.AssociationPropertyDefinitionInfo.ToSrvObject(srvObject);

            Core.Objects.AssociationPropertyDefinitionInfo coreResult =
                m_propertyService.UpdateAssociationPropertyDefinitionInfo(
                coreObject);

            // Returns a wrapped copy of the core result, not the srvObject built from the client's
            // input.
            return new ObjConv.AssociationPropertyDefinitionInfo(coreResult);
        }


        [OperationContract(Action = UriUID + "UpdateSystemPropertyDefinition")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.PropertyDefinitionInfo UpdateSystemPropertyDefinition(
            long propertyDefId,
            string displayName,
            bool isBasicSearchEnabled,
            ObjConv.EntityClassContentSourcePropertyDefinitions[] entityClassCtntSrcPropDefs,
            ObjConv.PropertyConstraint[] constraints)
        {
            // For system definitions, only display name, basic-search flag, content source
            // mappings and constraints can be passed; active state, default value and list values
            // are not part of this call.
            List<Core.Objects.EntityClassContentSourcePropertyDefinitions> coreEntityClassCtntSrcPropDefs =
                ObjConv.EntityClassContentSourcePropertyDefinitions.ToSrvObjList(entityClassCtntSrcPropDefs);

            // Uses the same constraint converter as AddPropertyDefinition before forwarding the
            // list to the core update.
            List<Core.Objects.PropertyConstraint> coreConstraints =
                ObjConv.PropertyConstraint.ToSrvObjList(constraints);

            Core.Objects.PropertyDefinitionInfo coreResult =
                m_propertyService.UpdateSystemPropertyDefinition(
                propertyDefId,
                displayName,
                isBasicSearchEnabled,
                coreEntityClassCtntSrcPropDefs,
                coreConstraints);

            return new ObjConv.PropertyDefinitionInfo(coreResult);
        }

        /// <summary>
        /// Enables or disables basic search for each property definition ID.
        /// </summary>
        [OperationContract(Action = UriUID + "EnableBasicSearchForPropertyDefinitions")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public void EnableBasicSearchForPropertyDefinitions(
            long[] propertyDefIds,
            bool enable)
        {
            // A single enable flag is applied to the whole id array; the call forwards both
            // arguments unchanged and returns nothing.
            m_propertyService.EnableBasicSearchForPropertyDefinitions(
                propertyDefIds,
                enable);
        }

        [OperationContract(Action = UriUID + "EnablePropertyDefinitions")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public void EnablePropertyDefinitions(
			long[] propertyDefIds,
			bool enable)
		{
            // Although the operation is named Enable, it calls the core
            // ActivatePropertyDefinitions, with one flag for all given ids.
            m_propertyService.ActivatePropertyDefinitions(
                propertyDefIds,
                enable);
		}

        [OperationContract(Action = UriUID + "EnableAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public void EnableAssociationPropertyDefinitions(
            long[] propertyDefIds,
            bool enable)
        {
            // Same as EnablePropertyDefinitions but routed to the association activation call in
            // the core service.
            m_propertyService.ActivateAssociationPropertyDefinitions(
                propertyDefIds,
                enable);
        }

        [OperationContract(Action = UriUID + "UpdateContentSourcePropertyDefinitionMappingPriorities")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public void UpdateContentSourcePropertyDefinitionMappingPriorities(
			string[] entityClassIds,
			long[] propDefIds,
			long[] ctntSrcIds,
			string[] ctntSrcPropDefMonikers,
            ObjConv.MappingDir[] mapDirs,
            int[] priorities)
		{
			// Only mapDirs needs converting; the other five arrays are forwarded as received. A
			// null mapDirs stays null.
			Core.Objects.MappingDirectionEnum[] coreMapDirs = null;

			if (mapDirs != null)
			{
				coreMapDirs =
					new Core.Objects.MappingDirectionEnum[mapDirs.Length];

				// Each wire MappingDir is cast by its numeric value into the core
				// MappingDirectionEnum, so the two enums must keep matching underlying numbers. A
				// value defined only on the wire side still casts without an exception, because C#
				// enum casts do not check that the value is defined.
				for (int i = 0; i < mapDirs.Length; i++)
				{
					coreMapDirs[i] = (Core.Objects.MappingDirectionEnum)mapDirs[i];
				}
			}

            m_propertyService.UpdateContentSourcePropertyDefinitionMappingPriorities(
                entityClassIds,
                propDefIds,
                ctntSrcIds,
                ctntSrcPropDefMonikers,
                coreMapDirs,
                priorities);
		}

        [OperationContract(Action = UriUID + "DeletePropertyDefinitions")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public void DeletePropertyDefinitions(
			long[] propertyDefIds)
		{
            // Deletes the given definitions by calling the core service;
            // GetDeletePropertyDefinitionsRestrictions can be called first to learn what would
            // block the delete.
            m_propertyService.DeletePropertyDefinitions(
                propertyDefIds);
		}


        [OperationContract(Action = UriUID + "GetDeletePropertyDefinitionsRestrictions")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public ObjConv.PropertyRestriction[] GetDeletePropertyDefinitionsRestrictions(
            long[] propertyDefIds)
        {
            // The core call returns a single PropertyRestrictions object, which ToClientSideArray
            // turns into the wire array the client receives.
            Core.Objects.PropertyRestrictions coreResult =
                m_propertyService.GetDeletePropertyDefinitionsRestrictions(
                propertyDefIds);

            return ObjConv.PropertyRestriction.ToClientSideArray(coreResult);
        }




        [OperationContract(Action = UriUID + "DeleteAssociationPropertyDefinitions")]
        [SoapHeader("SecurityHeader",
            typeof(SecurityHeader),
            Direction = SoapHeaderDirection.In,
            Namespace = UriUID)]
        public void DeleteAssociationPropertyDefinitions(
            long[] propertyDefIds)
        {
            // Association definitions are deleted through their own core call, separate from
            // DeletePropertyDefinitions.
            m_propertyService.DeleteAssociationPropertyDefinitions(
                propertyDefIds);
        }

        [OperationContract(Action = UriUID + "GetProperties")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyInstance[] GetProperties(
            string entityClassId,
			long[] entityIds,
			long[] propertyDefIds)
		{
			// Reads property values for the given entities, limited to the listed definition ids,
			// through the three-argument core GetProperties.
			List<Core.Objects.PropertyInstance> coreResult =
				m_propertyService.GetProperties(entityClassId, entityIds, propertyDefIds);

			return ObjConv.PropertyInstance.ToArray(coreResult);
		}

        [OperationContract(Action = UriUID + "GetPropertiesByEntityIds")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyInstance[] GetPropertiesByEntityIds(
            string entityClassId,
			long[] entityIds)
		{
			// Uses the two-argument core GetProperties, without the definition-id filter that
			// GetProperties passes.
			List<Core.Objects.PropertyInstance> coreResult =
				m_propertyService.GetProperties(entityClassId, entityIds);

			return ObjConv.PropertyInstance.ToArray(coreResult);
		}

        [OperationContract(Action = UriUID + "GetPropertyComplianceFailuresByEntityIds")]
        [SoapHeader("SecurityHeader",
			typeof(SecurityHeader),
			Direction = SoapHeaderDirection.In,
			Namespace = UriUID)]
		public ObjConv.PropertyComplianceFailure[] GetPropertyComplianceFailuresByEntityIds(
            string entityClassId,
			long[] entityIds,
            bool filterPending)
		{
			// filterPending is forwarded unchanged to the core GetAllPropertyComplianceFailures;
			// its effect is decided by the core service.
			List<Core.Objects.PropertyComplianceFailure> coreResult =
				m_propertyService.GetAllPropertyComplianceFailures(entityClassId, entityIds, filterPending);

			return ObjConv.PropertyComplianceFailure.ToArray(coreResult);
		}
	}
}
