/*
 * Exposes revision definitions and revision sequences as a SOAP service for version 16 of the API.
 * Each operation hands its arguments unchanged to one shared core RevisionService instance. It
 * then wraps the result in a wire type (RevisionInfo, RevisionDefinition, RevisionSequence,
 * StringArray or BehaviorDeleteRestriction), or returns id arrays and void results directly.
 * XmlSerializerFormat makes WCF use XmlSerializer, so the Xml attributes on those wire types
 * decide the message shape. Every operation declares the SecurityHeader SOAP header in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;

using Connectivity.Server.Common.Extensions;
using Connectivity.Web.Services.Objects.v16;
using CoreBehaviors = Connectivity.Core.Behaviors.Objects;
using CoreServices = Connectivity.Core.Services;
using RevisionDefinition = Connectivity.Web.Services.Objects.v17.RevisionDefinition;

namespace Connectivity.Web.Services.v16
{
    /// <summary>
    /// Contract name and namespace come from UriUID, so clients must use that namespace.
    /// </summary>
    [ServiceContract(Name = "RevisionService", Namespace = UriUID)]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class RevisionService
    {
        protected const string m_ServiceName = "Revision";
        protected const string m_ServiceSignatureChange = "1/20/2011";
        /// <summary>
        /// Concatenates the service name and the signature-change constant into the namespace URI.
        /// Each operation's SOAP action is this URI plus the operation name, so changing either
        /// constant changes every action a client must send.
        /// </summary>
        public const string UriUID = "http://" + "AutodeskDM" + "/" + "Services" + "/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// Created once when the type loads and shared by every request and instance; no locking is
        /// done at this layer.
        /// </summary>
        protected static CoreServices.RevisionService m_revisionService = new CoreServices.RevisionService();

        #region Methods

        #region SoapMethods

        [OperationContract(Action = UriUID + "GetAllRevisionDefinitionInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public RevisionInfo GetAllRevisionDefinitionInfo()
        {
            // The core result is wrapped in a new RevisionInfo for the wire.
            var coreRetVal = m_revisionService.GetAllRevisionDefinitionInfo();
            return new RevisionInfo(coreRetVal);
        }

        [OperationContract(Action = UriUID + "GetRevisionDefinitionInfoByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public RevisionInfo GetRevisionDefinitionInfoByIds(long[] revDefIds)
        {
            // The id array goes to the core unchanged, with no null or empty check here.
            var coreRetVal = m_revisionService.GetRevisionDefinitionInfoByIds(revDefIds);
            return new RevisionInfo(coreRetVal);
        }

        [OperationContract(Action = UriUID + "AddRevisionDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public RevisionDefinition AddRevisionDefinition(string name, string descr, char separator, long primarySeqId, long secondarySeqId, long tertiarySeqId, string[] comments)
        {
            // All seven arguments pass through in the same order, and the created core definition
            // comes back wrapped as a RevisionDefinition.
            var coreRetVal = m_revisionService.AddRevisionDefinition(name, descr, separator, primarySeqId, secondarySeqId, tertiarySeqId, comments);
            return new RevisionDefinition(coreRetVal);
        }

        [OperationContract(Action = UriUID + "UpdateRevisionDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public RevisionDefinition UpdateRevisionDefinition(long revDefId, string name, string descr, char delimiter, long primarySeqId, long secondarySeqId, long tertiarySeqId, string[] comments)
        {
            // Same pattern as AddRevisionDefinition with the target id first; delimiter takes the
            // argument position that separator has there.
            var coreRetVal = m_revisionService.UpdateRevisionDefinition(revDefId, name, descr, delimiter, primarySeqId, secondarySeqId, tertiarySeqId, comments);
            return new RevisionDefinition(coreRetVal);
        }

        [OperationContract(Action = UriUID + "AddRevisionSequence")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public RevisionSequence AddRevisionSequence(string name, string[] labels, int startIndex)
        {
            // Labels and start index go to the core unchanged, and the new sequence is wrapped as
            // a RevisionSequence.
            var coreRetVal = m_revisionService.AddRevisionSequence(name, labels, startIndex);
            return new RevisionSequence(coreRetVal);
        }

        [OperationContract(Action = UriUID + "UpdateRevisionSequence")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public RevisionSequence UpdateRevisionSequence(long revSeqenceId, string name, string[] labels, int startIndex)
        {
            var coreRetVal = m_revisionService.UpdateRevisionSequence(revSeqenceId, name, labels, startIndex);
            return new RevisionSequence(coreRetVal);
        }

        [OperationContract(Action = UriUID + "DeleteRevisionSequences")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteRevisionSequences(long[] revSeqIds)
        {
            // Returns nothing, so any failure reaches the caller only as an exception from the
            // core call.
            m_revisionService.DeleteRevisionSequences(revSeqIds);
        }

        [OperationContract(Action = UriUID + "GetRevisionDefinitionIdsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public long[] GetRevisionDefinitionIdsByMasterIds(long[] masterIds)
        {
            // The ids come straight back from the core without a wrapper type.
            return m_revisionService.GetRevisionDefinitionIdsByMasterIds(masterIds);
        }

        [OperationContract(Action = UriUID + "GetNextRevisionNumbersByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public StringArray[] GetNextRevisionNumbersByMasterIds(long[] masterIds, long[] revDefIds)
        {
            var coreRetVal = m_revisionService.GetNextRevisionNumbersByMasterIds(masterIds, revDefIds);
            // GetLength(0) is the number of rows in the core's array of string arrays. Each row
            // becomes one StringArray at the same index; for example, a core result of two rows
            // gives a two-element reply.
            StringArray[] retVal = new StringArray[coreRetVal.GetLength(0)];

            for (int i = 0; i < coreRetVal.GetLength(0); i++)
            {
                retVal[i] = new StringArray(coreRetVal[i]);
            }

            return retVal;
        }

        [OperationContract(Action = UriUID + "AddRevisionDefinitionAndSequence")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public RevisionInfo AddRevisionDefinitionAndSequence(string defName, string defDescription, char delimiter, string seqName, string[] labels, int startIndex)
        {
            // The operation name differs from the core method it calls. AddRevisionInfo takes the
            // definition and sequence fields together, and its result is wrapped as one
            // RevisionInfo.
            var coreRetVal = m_revisionService.AddRevisionInfo(defName, defDescription, delimiter, seqName, labels, startIndex);
            return new RevisionInfo(coreRetVal);
        }
        
        [OperationContract(Action = UriUID + "GetRevisionDefinitionDeleteRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public BehaviorDeleteRestriction[] GetRevisionDefinitionDeleteRestrictionsById(long revDefId)
        {
            List<CoreBehaviors.BehaviorDeleteRestriction> coreRetVal = m_revisionService.GetRevisionDefinitionDeleteRestrictionsById(revDefId);
            // The core returns a generic list, and BehaviorDeleteRestriction.ToArray turns it into
            // the wire array.
            return BehaviorDeleteRestriction.ToArray(coreRetVal);
        }

        [OperationContract(Action = UriUID + "DeleteRevisionDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.InOut)]
        public void DeleteRevisionDefinition(long revDefId)
        {
            // Takes a single id, unlike DeleteRevisionSequences, which takes an array.
            m_revisionService.DeleteRevisionDefinition(revDefId);
        }

        #endregion SoapMethods

        #endregion
    }
}
