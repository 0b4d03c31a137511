/*
 * Exposes behavior configuration as a SOAP service contract that uses XmlSerializer formatting.
 * Each operation forwards to one shared Core BehaviorService. The read operation wraps the
 * supported behavior classes of the returned configuration in v16 web objects. The update
 * operation casts or converts the client enums and assignment types before delegating.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v17
{
    using Connectivity.Web.Services.Objects.v17;
    using SupportedBehaviorClass = Connectivity.Web.Services.Objects.v16.SupportedBehaviorClass;

    [ServiceContract(Name = "BehaviorService", Namespace = BehaviorService.UriUID)]
    [System.ServiceModel.XmlSerializerFormat]
    [System.ServiceModel.ServiceBehavior(Namespace = BehaviorService.UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
   public class BehaviorService
    {
        /// <summary>
        /// Static, so every request shares this single Core instance, created at type
        /// initialization.
        /// </summary>
        protected static Connectivity.Core.Services.BehaviorService m_behaviorService = new Connectivity.Core.Services.BehaviorService();

        protected const string m_ServiceName = "Behavior";
        protected const string m_ServiceSignatureChange = @"11/15/2011";
        /// <summary>
        /// Used as the contract namespace, as the service namespace and as the prefix of every
        /// operation Action. Changing any part of it changes the SOAP actions clients must send.
        /// </summary>
        public const string UriUID = @"http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + @"/";

        [OperationContract(Action = BehaviorService.UriUID + "GetBehaviorConfigurationsByNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public SupportedBehaviorClass[] GetBehaviorConfigurationsByNames(string entityClassId, string[] behClassNames)
        {
            // behClassNames is passed through unchanged; Core chooses which behavior classes to
            // return for the entity class.
            Core.Behaviors.Objects.EntityClassBehaviorCfg entityClassBehaviorCfg = m_behaviorService.GetEntityClassBehaviorConfiguration(entityClassId, behClassNames);
            // Only the SupportedBehaviorClasses part of the configuration reaches the client.
            return SupportedBehaviorClass.ToArray(entityClassBehaviorCfg.SupportedBehaviorClasses);
        }

        [OperationContract(Action = BehaviorService.UriUID + "UpdateBehaviorAssignmentTypes")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateBehaviorAssignmentTypes(string entityClassId, string behaviorClassName, AllowNoBehavior allowNoBehavior, long[] behaviorIds, BehaviorAssignmentType[] behaviorAssignTypes, bool disableAllThenApply)
        {
            // The client assignment types are converted to data-layer objects and passed in the
            // same order as behaviorIds. allowNoBehavior and disableAllThenApply are passed on unchanged.
            m_behaviorService.SetEntityClassBehaviorAssignmentTypes(
                entityClassId,
                behaviorClassName,
                (Core.Behaviors.Objects.AllowNoBehavior)allowNoBehavior,
                behaviorIds,
                BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes),
                disableAllThenApply
            );
        }

    }
}
