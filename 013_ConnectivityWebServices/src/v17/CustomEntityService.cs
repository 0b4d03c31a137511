/*
 * Exposes custom entity definitions and custom entities as a SOAP contract. Every operation
 * delegates to one static Core CustomEntityService and converts arguments and results between web
 * objects and Core objects. The web objects come from v17, with ACE and SortCondition from v16.
 * Definition icons arrive as ByteArray and are decompressed into plain bytes before the Core call.
 * The two life-cycle updates re-read the entities after changing them, so their results show the
 * state after the update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Connectivity.Server.Common.Extensions;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace Connectivity.Web.Services.v17
{
    using Connectivity.Core.Services;
    using Connectivity.Web.Services.Objects.v17;
    using ACE = Connectivity.Web.Services.Objects.v16.ACE;
    using SortCondition = Connectivity.Web.Services.Objects.v16.SortCondition;

    [ServiceContract(Name = "CustomEntityService", Namespace = CustomEntityService.UriUID)]
    [System.ServiceModel.XmlSerializerFormat]
    [System.ServiceModel.ServiceBehavior(Namespace = CustomEntityService.UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
   public class CustomEntityService
    {
        protected const string m_ServiceName = "CustomEntity";
        protected const string m_ServiceSignatureChange = @"11/15/2011";
        /// <summary>
        /// Contract namespace and prefix of every operation Action; changing it changes what
        /// clients must send.
        /// </summary>
        public const string UriUID = @"http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + @"/";
        /// <summary>
        /// One Core service instance shared by all requests.
        /// </summary>
        private static Connectivity.Core.Services.CustomEntityService m_customEntityService = new Connectivity.Core.Services.CustomEntityService();

        #region Custom Entity Definition APIs

        /// <summary>
        /// The SecurityHeader SOAP header on this and every later operation is declared inbound
        /// only, under the contract namespace.
        /// </summary>
        [OperationContract(Action = CustomEntityService.UriUID + "AddCustomEntityDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntityDef AddCustomEntityDefinition(string name, string dispName, string dispNamePlural, ByteArray image, ACE[] acl)
        {
            // Stays null when no image is sent, and the Core call then receives null.
            byte[] imageValue = null;
            if (image != null)
            {
                using (Stream s = image.GetUncompressed())
                {
                    // The buffer is sized from the stream Length, so GetUncompressed must return a
                    // stream whose length is known.
                    imageValue = new byte[s.Length];
                    s.Read(imageValue, 0, imageValue.Length);
                }
            }

            // Converts the client ACL to Core entries before the Core call.
            var a = ACE.ToSrvSideArray(acl);
            return new CustomEntityDef(m_customEntityService.AddCustomEntityDefinition(name, dispName, dispNamePlural, imageValue, a));
        }

        [OperationContract(Action = CustomEntityService.UriUID + "UpdateCustomEntityDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntityDef UpdateCustomEntityDefinition(long custEntDefId, string dispName, string dispNamePlural, ByteArray image, ACE[] acl)
        {
            // Same image handling as AddCustomEntityDefinition: decompress when present, null
            // otherwise.
            byte[] imageValue = null;
            if (image != null)
            {
                using (Stream s = image.GetUncompressed())
                {
                    imageValue = new byte[s.Length];
                    s.Read(imageValue, 0, imageValue.Length);
                }
            }

            // The converted ACL goes to Core together with the new display names and image.
            var a = ACE.ToSrvSideArray(acl);
            return new CustomEntityDef(m_customEntityService.UpdateCustomEntityDefinition(custEntDefId, dispName, dispNamePlural, imageValue, a));
        }

        [OperationContract(Action = CustomEntityService.UriUID + "GetAllCustomEntityDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntityDef[] GetAllCustomEntityDefinitions()
        {
            // Every definition Core returns is wrapped through CustomEntityDef.ToArray.
            return CustomEntityDef.ToArray(m_customEntityService.GetAllCustomEntityDefinitions());
        }

        [OperationContract(Action = CustomEntityService.UriUID + "GetACEsByCustomEntityDefinitionId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public ACE[] GetACEsByCustomEntityDefinitionId(long custEntDefId)
        {
            // Core access entries for the definition are converted to v16 client ACEs.
            return ACE.ToClientSideArray(m_customEntityService.GetACEsByCustomEntityDefinitionId(custEntDefId));
        }

        [OperationContract(Action = CustomEntityService.UriUID + "GetCustomEntityDefinitionIcons")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public ByteArray[] GetCustomEntityDefinitionIcons(long[] custEntDefIds)
        {
            // Copies the ids into a List for the Core call. A null array throws
            // ArgumentNullException at this point.
            return ByteArray.ToArray(m_customEntityService.GetCustomEntityDefinitionIcons(new List<long>(custEntDefIds)));
        }

        [OperationContract(Action = CustomEntityService.UriUID + "DeleteCustomEntityDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteCustomEntityDefinition(long customEntityDefId)
        {
            // Forwards the id unchanged; the result comes from Core.
            m_customEntityService.DeleteCustomEntityDefinition(customEntityDefId);
        }

        #endregion

        #region Custom Entity APIs

        [OperationContract(Action = CustomEntityService.UriUID + "AddCustomEntity")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity AddCustomEntity(long custEntDefId, string name)
        {
            // The new Core entity is wrapped in a web CustomEntity for the reply.
            return new CustomEntity(m_customEntityService.AddCustomEntity(custEntDefId, name));
        }

        [OperationContract(Action = CustomEntityService.UriUID + "GetCustomEntitiesByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity[] GetCustomEntitiesByIds(long[] custEntDefIds)
        {
            return CustomEntity.ToArray(m_customEntityService.GetCustomEntitiesByIds(custEntDefIds));
        }

        [OperationContract(Action = CustomEntityService.UriUID + "FindCustomEntitiesBySearchConditions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity[] FindCustomEntitiesBySearchConditions(SearchCondition[] searchConditions, SortCondition[] sortConditions, ref string bookmark, out SearchStatus searchstatus)
        {
            // Web search and sort conditions are converted to Core arrays before the Core search.
            Core.Objects.SearchCondition[] srchConds = SearchCondition.FromArray(searchConditions);
            Core.Objects.SortCondition[]   sortConds = SortCondition.FromArray(sortConditions);

            Core.Objects.SearchStatus searchStatus;
            // bookmark is passed by ref straight through, so whatever value Core leaves in it goes
            // back to the client.
            List<Core.Objects.CustomEntity> customEntities = m_customEntityService.FindCustomEntitiesBySearchConditions(srchConds, sortConds, ref bookmark, out searchStatus);
            // The local searchStatus holds the Core value. The out parameter searchstatus gets its
            // web wrapper.
            searchstatus = new SearchStatus(searchStatus);
            return CustomEntity.ToArray(customEntities);
        }

        [OperationContract(Action = CustomEntityService.UriUID + "FindCustomEntitiesByNumbers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity[] FindCustomEntitiesByNumbers(string[] custEntNums)
        {
            // The numbers are passed as sent, and the Core result is wrapped through
            // CustomEntity.ToArray.
            return CustomEntity.ToArray(m_customEntityService.FindCustomEntitiesByNumbers(custEntNums));
        }

        [OperationContract(Action = CustomEntityService.UriUID + "UpdateCustomEntityProperties")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateCustomEntityProperties(long[] customEntityIds, long[] propDefIds, object[] values)
        {
            // The three arrays are passed on unchanged. How ids, property definition ids and
            // values pair up is up to Core.
            m_customEntityService.UpdateCustomEntityProperties(customEntityIds, propDefIds, values);
        }

        [OperationContract(Action = CustomEntityService.UriUID + "UpdateCustomEntityPropertyDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity[] UpdateCustomEntityPropertyDefinitions(long[] customEntityIds, long[] addedPropDefIds, long[] removedPropDefIds)
        {
            // Core returns an ArrayList here, so the out-based SetArray conversion is used instead
            // of ToArray.
            ArrayList custEntArr = m_customEntityService.UpdateCustomEntityPropertyDefinitions(customEntityIds, addedPropDefIds, removedPropDefIds);
            CustomEntity[] clientSideArr;
            CustomEntity.SetArray(out clientSideArr, custEntArr);
            return clientSideArr;
        }

        [OperationContract(Action = CustomEntityService.UriUID + "DeleteCustomEntities")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteCustomEntities(long[] customEntityIds)
        {
            // Both delete operations pass the ids through unchanged; they differ only in which
            // Core method they call.
            m_customEntityService.DeleteCustomEntities(customEntityIds);
        }

        [OperationContract(Action = CustomEntityService.UriUID + "DeleteCustomEntitiesUnconditional")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteCustomEntitiesUnconditional(long[] customEntityIds)
        {
            m_customEntityService.DeleteCustomEntitiesUnconditional(customEntityIds);
        }

        [OperationContract(Action = CustomEntityService.UriUID + "UpdateCustomEntityCategories")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity[] UpdateCustomEntityCategories(
            long[] customEntityIds, long[] categoryIds)
        {
            CustomEntity[] entities;
            // Core's result goes through the same SetArray conversion as
            // UpdateCustomEntityPropertyDefinitions.
            CustomEntity.SetArray(out entities, m_customEntityService.UpdateCustomEntityCategories(customEntityIds, categoryIds));
            return entities;
        }

        [OperationContract(Action = CustomEntityService.UriUID + "UpdateCustomEntity")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity UpdateCustomEntity(long customEntityId, string newName)
        {
            Connectivity.Core.Objects.CustomEntity custEntity = m_customEntityService.UpdateCustomEntity(customEntityId, newName);
            // Wraps the entity Core returns after the rename.
            return new CustomEntity(custEntity);
        }

        [OperationContract(Action = CustomEntityService.UriUID + "UpdateCustomEntityLifeCycleStates")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity[] UpdateCustomEntityLifeCycleStates(long[] customEntityIds, long[] toStateIds, string comment)
        {
            // The Core update returns nothing that is used. The entities are read again by the
            // same ids, so the reply shows their states after the change.
            m_customEntityService.UpdateCustomEntityLifeCycleStates(customEntityIds, toStateIds, comment);
            List<Connectivity.Core.Objects.CustomEntity> CustomEntityObjs = m_customEntityService.GetCustomEntitiesByIds(customEntityIds);
            return CustomEntity.ToArray(CustomEntityObjs);
        }

        [OperationContract(Action = CustomEntityService.UriUID + "UpdateCustomEntityLifeCycleDefinitions")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public CustomEntity[] UpdateCustomEntityLifeCycleDefinitions(long[] customEntityIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            // Same pattern as UpdateCustomEntityLifeCycleStates: update first, then fetch the
            // entities by id for the reply.
            m_customEntityService.UpdateCustomEntityLifeCycleDefinitions(customEntityIds, toLCDefIds, toStateIds, comment);
            List<Connectivity.Core.Objects.CustomEntity> CustomEntityObjs = m_customEntityService.GetCustomEntitiesByIds(customEntityIds);
            return CustomEntity.ToArray(CustomEntityObjs);
        }
        #endregion
    }
}
