/*
 * SOAP operations for creating, reading, updating, enabling and deleting property definitions and
 * association property definitions, plus usage counts, content-source mapping priorities,
 * migration name pairs and property values. Each operation converts its web-layer arguments into
 * core types, makes a call on the one static core PropertyService, and wraps the result in
 * versioned web objects from the v16, v17 or v18 namespaces. The contract uses XmlSerializer
 * formatting, and every operation declares an inbound SecurityHeader SOAP header. Because the core
 * service instance is static, every request made through this class uses that same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using Connectivity.Web.Services;
using Connectivity.Web.Services.Objects;
using Connectivity.Core.Services;
using System.ServiceModel.Activation;
using Connectivity.Core.Objects;
using Connectivity.Server.Common.Extensions;
using System.Threading; //  Property Service contract implementation

namespace Connectivity.Web.Services.v18
{
    /// <summary>
    /// The behavior and the contract share the namespace UriUID, which is built from m_ServiceName
    /// and m_ServiceSignatureChange; changing either constant changes the namespace clients must
    /// bind to.
    /// </summary>
    [ServiceBehavior(Namespace = UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Name = "PropertyService", Namespace = UriUID)]
    [XmlSerializerFormat()]
    public class PropertyService
    {
        #region Fields
        /// <summary>
        /// Created once when the type is initialized and shared by all operations and all requests.
        /// </summary>
        protected static Connectivity.Core.Services.PropertyService m_propertyService = new Connectivity.Core.Services.PropertyService();
        protected const string m_ServiceName = "Property";
        /// <summary>
        /// Only feeds UriUID; editing it changes the contract namespace seen by clients.
        /// </summary>
        protected const string m_ServiceSignatureChange = "1/28/2013";
        public const string UriUID = @"http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";
        #endregion

        #region AddPropertyDefinition
        /// <summary>
        /// Converts the mapping and constraint arrays to server lists, copies the list values into
        /// a new list, and returns the created definition wrapped as a v18 info.
        /// </summary>
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo AddPropertyDefinition(string systemName, string displayName, Connectivity.Web.Services.Objects.v18.DataType dataType,
                                                                                     bool isBasicSearchEnabled, bool isActive, object defaultValue, string[] mappedEntityClassIds,
                                                                                     Connectivity.Web.Services.Objects.v18.EntityClassContentSourcePropertyDefinitions[] entityClassCtntSrcPropDefs,
                                                                                     Connectivity.Web.Services.Objects.v17.PropertyConstraint[] baseConstraints, Object[] listValues)
        {
            List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> eClsCtntSrcPropDefs = Connectivity.Web.Services.Objects.v18.EntityClassContentSourcePropertyDefinitions.ToSrvObjList(entityClassCtntSrcPropDefs);
            List<Connectivity.Core.Objects.PropertyConstraint> constraints = Connectivity.Web.Services.Objects.v17.PropertyConstraint.ToSrvObjList(baseConstraints);
            // Passes an empty list rather than null when the client sent no list values.
            List<Object> lv = new List<Object>();
            if (listValues != null)
                lv.AddRange(listValues); //Null is not allowed for List.AddRange()

            Connectivity.Core.Objects.PropertyDefinitionInfo propDefInfo = m_propertyService.AddPropertyDefinition(systemName, displayName, dataType, isBasicSearchEnabled, isActive, defaultValue, mappedEntityClassIds, eClsCtntSrcPropDefs, constraints, lv);
            // A null core result is returned as null here instead of being passed to the
            // constructor, which throws on null.
            return (propDefInfo == null ? null : new Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo(propDefInfo));
        }
        #endregion

        #region AddAssociationPropertyDefinition
        /// <summary>
        /// Creates an association property definition; the relClass enum is reduced to one of two
        /// string codes before the core call.
        /// </summary>
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo AddAssociationPropertyDefinition(string systemName, string displayName, Connectivity.Web.Services.Objects.v18.DataType dataType, bool isActive,
                                                                                                                    object defaultValue, Object[] listValues, Connectivity.Web.Services.Objects.v18.RelClass relClass)
        {

            List<Object> lv = new List<Object>();
            if (listValues != null)
                lv.AddRange(listValues); //Null is not allowed for List.AddRange()
            // Only RelClass.ItemBOMAssoc changes the code to "IBL"; every other enum value keeps
            // "COI".
            string relClassString = "COI"; //set to COI by default
            if (relClass == Connectivity.Web.Services.Objects.v18.RelClass.ItemBOMAssoc)
                relClassString = "IBL";
            Connectivity.Core.Objects.AssociationPropertyDefinitionInfo resultPropertyDefinition = m_propertyService.AddAssociationPropertyDefinition(systemName, displayName, dataType,
                                                                                                                               isActive, defaultValue, lv, relClassString);
            // Wrapped without a null check, so the core call must return an object for the
            // response to be built.
            return new Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo(resultPropertyDefinition);
        }
        #endregion

        #region GetPropertyDefinitionsByEntityClassId
        [SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinition[] GetPropertyDefinitionsByEntityClassId(string entityClassId)
        {
            // Reads definitions for one entity class through the core GetAllPropertyDefinitions,
            // then converts them with the v18 ToArray.
            List<Connectivity.Core.Objects.PropertyDefinition> srvPropDefList = m_propertyService.GetAllPropertyDefinitions(entityClassId);
            return Connectivity.Web.Services.Objects.v18.PropertyDefinition.ToArray(srvPropDefList);
        }
        #endregion

        #region GetAssociationPropertyDefinitionsByType
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] GetAssociationPropertyDefinitionsByType(Connectivity.Web.Services.Objects.v18.AssociationPropClass aspc)
        {
            // Only ItemBOMLink maps to ItemBOMLinkAssocProp; any other web value is sent to the
            // core as Unknown.
            Connectivity.Core.Objects.AssociationPropClassEnum aspcC = Connectivity.Core.Objects.AssociationPropClassEnum.Unknown;
            if (aspc == Connectivity.Web.Services.Objects.v18.AssociationPropClass.ItemBOMLink)
                aspcC = Connectivity.Core.Objects.AssociationPropClassEnum.ItemBOMLinkAssocProp;
            List<Connectivity.Core.Objects.AssociationPropertyDefinition> srvAssocPropDef = m_propertyService.GetAllAssociationPropertyDefinitions(aspcC);
            return Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition.ToArray(srvAssocPropDef);
        }
        #endregion

        #region GetAllAssociationPropertyDefinitions
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] GetAllAssociationPropertyDefinitions()
        {
            // Passes null as the class filter, where GetAssociationPropertyDefinitionsByType
            // always passes an enum value.
            List<Connectivity.Core.Objects.AssociationPropertyDefinition> srvAssocPropDef = m_propertyService.GetAllAssociationPropertyDefinitions(null);
            return Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition.ToArray(srvAssocPropDef);
        }
        #endregion

        #region GetPropertyDefinitionsUsageCounts
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.LongArray GetPropertyDefinitionsUsageCounts(long[] propertyDefinitionId)
        {
            // The core result is copied into an array and wrapped in a v17 LongArray for the
            // response.
            long[] result = m_propertyService.GetPropertyDefinitionsUsageCounts(propertyDefinitionId).ToArray();
            return new Connectivity.Web.Services.Objects.v17.LongArray(result);
        }
        #endregion

        #region GetAssociationPropertyDefinitionsUsageCounts
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v17.LongArray GetAssociationPropertyDefinitionsUsageCounts(long[] propertyDefinitionIds)
        {
            // Same shape as GetPropertyDefinitionsUsageCounts, but for association property
            // definition IDs.
            long[] result = m_propertyService.GetAssociationPropertyDefinitionsUsageCounts(propertyDefinitionIds).ToArray();
            return new Connectivity.Web.Services.Objects.v17.LongArray(result);
        }

        #endregion

        #region FindPropertyDefinitionsBySystemNames
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinition[] FindPropertyDefinitionsBySystemNames(string entityClassId, string[] propDefSystemNames)
        {
            // Looks up definitions by system name within one entity class, and converts them with
            // ToArrayAllowNull rather than the ToArray used elsewhere in this class.
            List<Connectivity.Core.Objects.PropertyDefinition> srvPropDefs = m_propertyService.FindPropertyDefinitionsBySystemNames(entityClassId, propDefSystemNames);
            return Connectivity.Web.Services.Objects.v18.PropertyDefinition.ToArrayAllowNull(srvPropDefs);
        }
        #endregion

        #region GetSystemNamesByTriplicates
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair[] GetSystemNamesByTriplicates(string[] triplicates)
        {
            // Each triplicate string is passed to the core, which returns migration pairs; these
            // are converted to v16 pairs.
            List<Connectivity.Core.Objects.PropertyDefMigrationMapPair> srvTriples = m_propertyService.FindNewPropDefSystemNamesByOldTriplicates(triplicates);
            return Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair.ToArray(srvTriples);
        }

        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair[] GetAllTripleSysNamePairs()
        {
            // Takes no filter and returns every pair, converted with ToArrayAllowNull instead of
            // ToArray.
            List<Connectivity.Core.Objects.PropertyDefMigrationMapPair> srvTriples = m_propertyService.FindAllNewPropDefSystemNamesByOldTriplicates();
            return Connectivity.Web.Services.Objects.v16.PropertyDefMigrationMapPair.ToArrayAllowNull(srvTriples);
        }
        #endregion

        #region GetAllAssociationPropertyDefinitionInfos
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo[] GetAllAssociationPropertyDefinitionInfos()
        {
            // Returns all association definition infos, converted with the v17 ToArray.
            List <Connectivity.Core.Objects.AssociationPropertyDefinitionInfo> propDefsInfo = m_propertyService.GetAllAssociationPropertyDefinitionInfos();
            return Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo.ToArray(propDefsInfo);
        }
        #endregion

        #region GetPropertyDefinitionInfosByEntityClassId
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo[] GetPropertyDefinitionInfosByEntityClassId(string entityClassId, long[] propertyDefIds)
        {

            List<Connectivity.Core.Objects.PropertyDefinitionInfo> propDefsInfo = null;
            // Chooses the core query from the ID array. For example, propertyDefIds of null or {}
            // fetches every info for the class, while {5, 9} fetches only those two IDs within the
            // class.
            if (propertyDefIds == null || propertyDefIds.Length == 0)
            {
                propDefsInfo = m_propertyService.GetAllPropertyDefinitionInfos(entityClassId);
            }
            else // propertyDefIds array has contents
            {
                propDefsInfo = m_propertyService.GetPropertyDefinitionInfosByIds(entityClassId, propertyDefIds);
            }
            // The v18 ToArray returns null when the core list is null or empty, so clients may
            // receive no array at all.
            return Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo.ToArray(propDefsInfo);
        }
        #endregion

        #region GetAssociationPropertyDefinitionInfosByIds
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo[] GetAssociationPropertyDefinitionInfosByIds(long[] propertyDefIds)
        {
            List<Connectivity.Core.Objects.AssociationPropertyDefinitionInfo> propDefsInfo = m_propertyService.GetAssociationPropertyDefinitionInfosByIds(propertyDefIds);
            return Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo.ToArray(propDefsInfo);
        }
        #endregion

        #region GetPropertyDefinitionsByContentSourceIdAndMoniker
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinition[] GetPropertyDefinitionsByContentSourceIdAndMoniker(long contentSourceId, string ctntSrcPropDefMoniker)
        {
            // Despite its name, the core call returns plain property definitions, so the result is
            // converted to v18 PropertyDefinition rather than to infos.
            List<Connectivity.Core.Objects.PropertyDefinition> propDefs = m_propertyService.GetPropertyDefinitionInfosMappedToContentSourcePropertyDefinitions(contentSourceId, ctntSrcPropDefMoniker);
            return Connectivity.Web.Services.Objects.v18.PropertyDefinition.ToArray(propDefs);
        }
        #endregion

        #region UpdatePropertyDefinition
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo UpdatePropertyDefinition(long propertyDefId, string displayName, bool isBasicSearchEnabled, bool isActive, object defaultValue, string[] mappedEntityClassIds)
        {
            // The update uses only scalar fields and mapped entity class IDs; constraints and
            // mappings are left to UpdatePropertyDefinitionInfo and
            // UpdateSystemPropertyDefinition.
            Connectivity.Core.Objects.PropertyDefinitionInfo resultPropDefInfo = m_propertyService.UpdatePropertyDefinition(propertyDefId, displayName, isBasicSearchEnabled, isActive, defaultValue, mappedEntityClassIds);
            // A null core result makes the v18 constructor throw XmlSerializeException.
            return new Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo(resultPropDefInfo);
        }
        #endregion

        #region UpdateAssociationPropertyDefinition
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinition(long propertyDefId, string displayName, bool isActive, object defaultValue)
        {
            Connectivity.Core.Objects.AssociationPropertyDefinitionInfo resultAddedPropDefInfo = m_propertyService.UpdateAssociationPropertyDefinition(propertyDefId, displayName, isActive, defaultValue);
            return new Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo(resultAddedPropDefInfo);
        }
        #endregion

        #region UpdatePropertyDefinitionInfo
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo UpdatePropertyDefinitionInfo(Connectivity.Web.Services.Objects.v18.PropertyDefinition propDef, Connectivity.Web.Services.Objects.v18.EntityClassContentSourcePropertyDefinitions[] eClsCtntSrcPropDefs, Connectivity.Web.Services.Objects.v17.PropertyConstraint[] constraints, Object[] listValues)
        {

            // Builds a web info from the separate arguments so that the same ToSrvObject
            // conversion used for whole objects can be reused.
            Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo webPropertyDefInfo = new Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo()
            {
                m_propDef = propDef,
                m_eClsCtntSrcPropDefs = eClsCtntSrcPropDefs,
                m_constraints = constraints,
                m_listValues = listValues
            };
            // The ID comes from propDef.m_ID; if propDef is null, ToSrvObject returns null and
            // that null is passed to the core update.
            Connectivity.Core.Objects.PropertyDefinitionInfo srvPropertyDefInfo = Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo.ToSrvObject(webPropertyDefInfo);

            // The core result is wrapped directly, so a null return throws XmlSerializeException
            // in the constructor.
            Connectivity.Core.Objects.PropertyDefinitionInfo resultPropDefInfo = m_propertyService.UpdatePropertyDefinitionInfo(srvPropertyDefInfo);
            return new Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo(resultPropDefInfo);
        }
        #endregion

        #region UpdateAssociationPropertyDefinitionInfo
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinitionInfo(Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition AssocPropDef, Object[] listValues)
        {

            // Same pattern as UpdatePropertyDefinitionInfo, using the v17 association info with
            // only a definition and list values.
            Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo webAssocPropertyDefInfo = new Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo()
            {
                m_propDef = AssocPropDef,
                m_listValues = listValues
            };
            // The v17 ToSrvObject turns the assembled web info into the core association info
            // passed to the update.
            Connectivity.Core.Objects.AssociationPropertyDefinitionInfo srvAssocPropertyDefInfo = Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo.ToSrvObject(webAssocPropertyDefInfo);

            Connectivity.Core.Objects.AssociationPropertyDefinitionInfo resultAssocPropDefInfo = m_propertyService.UpdateAssociationPropertyDefinitionInfo(srvAssocPropertyDefInfo);
            // Wrapped without a null check, as in the other update operations.
            return new Connectivity.Web.Services.Objects.v17.AssociationPropertyDefinitionInfo(resultAssocPropDefInfo);
        }
        #endregion

        #region UpdateSystemPropertyDefinition
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo UpdateSystemPropertyDefinition(long propertyDefId, string displayName, bool isBasicSearchEnabled, Connectivity.Web.Services.Objects.v18.EntityClassContentSourcePropertyDefinitions[] entityClassCtntSrcPropDefs, Connectivity.Web.Services.Objects.v17.PropertyConstraint[] constraints)
        {
            // Converts the mapping and constraint arrays to server lists before the
            // system-definition update; unlike UpdatePropertyDefinition, this call takes no
            // isActive, default value or entity-class arguments.
            List<Connectivity.Core.Objects.EntityClassContentSourcePropertyDefinitions> eClsCtntSrcPropDefs = Connectivity.Web.Services.Objects.v18.EntityClassContentSourcePropertyDefinitions.ToSrvObjList(entityClassCtntSrcPropDefs);
            List<Connectivity.Core.Objects.PropertyConstraint> srvPropConstrNames2Vals = Connectivity.Web.Services.Objects.v17.PropertyConstraint.ToSrvObjList(constraints);
            Connectivity.Core.Objects.PropertyDefinitionInfo resultPropDefInfo = m_propertyService.UpdateSystemPropertyDefinition(propertyDefId, displayName, isBasicSearchEnabled, eClsCtntSrcPropDefs, srvPropConstrNames2Vals);
            return new Connectivity.Web.Services.Objects.v18.PropertyDefinitionInfo(resultPropDefInfo);
        }
        #endregion

        #region EnableBasicSearchForPropertyDefinitions
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void EnableBasicSearchForPropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            // A single flag applies to every ID in the array.
            m_propertyService.EnableBasicSearchForPropertyDefinitions(propertyDefIds, enable);
        }
        #endregion

        #region EnablePropertyDefinitions
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void EnablePropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            // The web name says Enable, but the core call is ActivatePropertyDefinitions; enable
            // is passed through as the activation flag.
            m_propertyService.ActivatePropertyDefinitions(propertyDefIds, enable);
        }
        #endregion

        #region EnableAssociationPropertyDefinitions
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void EnableAssociationPropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            // Mirrors EnablePropertyDefinitions for association property definitions through
            // ActivateAssociationPropertyDefinitions.
            m_propertyService.ActivateAssociationPropertyDefinitions(propertyDefIds, enable);
        }
        #endregion

        #region UpdateContentSourcePropertyDefinitionMappingPriorities
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public void UpdateContentSourcePropertyDefinitionMappingPriorities(string[] entityClassIds, long[] propDefIds, long[] ctntSrcIds, string[] ctntSrcPropDefMonikers, Connectivity.Web.Services.Objects.v18.MappingDir[] mapDirs, int[] priorities)
        {
            // Stays null when mapDirs is null, so the core receives null rather than an empty
            // array.
            MappingDirectionEnum[] mappingDirections = null;
            if (mapDirs != null)
            {
                mappingDirections = new MappingDirectionEnum[mapDirs.Length];
                for (int i = 0; i < mapDirs.Length; i++)
                {
                    // The cast keeps the underlying numeric value and ignores the name, so each
                    // web MappingDir value must have the same number as its core
                    // MappingDirectionEnum member.
                    mappingDirections[i] = ((Core.Objects.MappingDirectionEnum)mapDirs[i]);
                }
            }
            // The six arrays are passed as given; this method does not check their lengths against
            // each other.
            m_propertyService.UpdateContentSourcePropertyDefinitionMappingPriorities(entityClassIds, propDefIds, ctntSrcIds, ctntSrcPropDefMonikers, mappingDirections, priorities);
        }
        #endregion

        #region DeletePropertyDefinitions
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeletePropertyDefinitions(long[] propertyDefIds)
        {
            // Pass-through; no restriction check is made here before the core delete.
            m_propertyService.DeletePropertyDefinitions(propertyDefIds);
        }
        #endregion

        #region GetDeletePropertyDefinitionsRestrictions
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.PropertyRestriction[] GetDeletePropertyDefinitionsRestrictions(long[] propertyDefIds)
        {
            // Returns the core restrictions for the given IDs, reshaped by ToClientSideArray into
            // a v18 array.
            Connectivity.Core.Objects.PropertyRestrictions propRestrictions = m_propertyService.GetDeletePropertyDefinitionsRestrictions(propertyDefIds);
            return Connectivity.Web.Services.Objects.v18.PropertyRestriction.ToClientSideArray(propRestrictions);
        }
        #endregion

        #region DeleteAssociationPropertyDefinitions
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteAssociationPropertyDefinitions(long[] propertyDefIds)
        {
            // Pass-through to the core delete for association property definitions.
            m_propertyService.DeleteAssociationPropertyDefinitions(propertyDefIds);
        }
        #endregion

        #region GetProperties
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v17.PropertyInstance[] GetProperties(string entityClassId, long[] entityIds, long[] propertyDefIds)
        {
            // This overload limits the result to the given property definition IDs for the listed
            // entities.
            List<Connectivity.Core.Objects.PropertyInstance> srvPropInsts = m_propertyService.GetProperties(entityClassId, entityIds, propertyDefIds);
            return Connectivity.Web.Services.Objects.v17.PropertyInstance.ToArray(srvPropInsts);
        }
        #endregion

        #region GetPropertiesByEntityIds
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.PropertyInstance[] GetPropertiesByEntityIds(string entityClassId, long[] entityIds)
        {
            // Calls the core overload without definition IDs, unlike GetProperties.
            List<Connectivity.Core.Objects.PropertyInstance> srvPropInsts = m_propertyService.GetProperties(entityClassId, entityIds);
            return Connectivity.Web.Services.Objects.v17.PropertyInstance.ToArray(srvPropInsts);
        }
        #endregion

        #region GetPropertyComplianceFailuresByEntityIds
        [OperationContract]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.PropertyComplianceFailure[] GetPropertyComplianceFailuresByEntityIds(string entityClassId, long[] entityIds, bool filterPending)
        {
            // filterPending is passed unchanged to the core query, and the failures are converted
            // with the v18 ToArray.
            List<Connectivity.Core.Objects.PropertyComplianceFailure> srvPropComplFailures = m_propertyService.GetAllPropertyComplianceFailures(entityClassId, entityIds, filterPending);
            return Connectivity.Web.Services.Objects.v18.PropertyComplianceFailure.ToArray(srvPropComplFailures);
        }
        #endregion
    }
}
