/*
 * Exposes revision definitions and revision sequences as a WCF service that uses XmlSerializer
 * formatting. Each operation forwards its arguments to one static core revision service and wraps
 * the server result in the matching web object. It returns the result directly when it is already
 * an id array, and the delete operations return nothing. Beyond wrapping, the only reshaping is
 * turning the jagged array of next revision numbers into StringArray objects and converting the
 * delete restrictions. Every operation declares an incoming SecurityHeader SOAP header, and no
 * operation catches exceptions, so failures from the core service propagate to WCF.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using Connectivity.Core;
using Connectivity.Server.Common.Extensions;
using Connectivity.Web.Services.Objects.v17;
using Connectivity.Web.Services.v17;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// XmlSerializerFormat makes WCF serialize the web objects through their XmlType, XmlAttribute
    /// and XmlElement markup. ASP.NET compatibility is allowed but not required, so the service
    /// runs whether or not the host enables it.
    /// </summary>
    [ServiceContract(Namespace = UriUID, Name = "RevisionService")]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = UriUID)]
    [AspNetCompatibilityRequirementsAttribute(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class RevisionService
    {
        #region constant fields

        protected const string m_ServiceName = "Revision";
        protected const string m_ServiceSignatureChange = "11/15/2011";

        /// <summary>
        /// Used as the namespace of the contract, the behavior and every SOAP header. The action
        /// strings repeat the same prefix as literals, so changing this constant does not change
        /// them.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Revision/11/15/2011/";

        #endregion

        #region private field
        /// <summary>
        /// Created once when the type initializes and shared by every service instance and request.
        /// Every operation delegates to it, so any state it keeps is seen by all callers.
        /// </summary>
        protected static Connectivity.Core.Services.RevisionService m_revisionService = new Connectivity.Core.Services.RevisionService();

        #endregion

        #region web methods

        /// <summary>
        /// Returns the complete revision configuration from the core service wrapped in a single
        /// RevisionInfo.
        /// </summary>
        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/GetAllRevisionDefinitionInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]
        public RevisionInfo GetAllRevisionDefinitionInfo()
        {
            Connectivity.Core.Behaviors.Objects.RevisionConfiguration svrRevConfig = m_revisionService.GetAllRevisionDefinitionInfo();
            return new RevisionInfo(svrRevConfig);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/GetRevisionDefinitionInfoByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]
        public RevisionInfo GetRevisionDefinitionInfoByIds(long[] revDefIds)
        {
            // The id array is passed through unchanged, so null, empty or unknown ids are handled
            // entirely by the core service.
            Connectivity.Core.Behaviors.Objects.RevisionConfiguration svrRevConfig = m_revisionService.GetRevisionDefinitionInfoByIds(revDefIds);
            return new RevisionInfo(svrRevConfig);
        }

        /// <summary>
        /// The separator and the three sequence ids go to the core service as given. The server
        /// definition it returns is what gets wrapped and sent back.
        /// </summary>
        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/AddRevisionDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")] 
        public RevisionDefinition AddRevisionDefinition(string name, string descr, char separator, long primarySeqId, long secondarySeqId, long tertiarySeqId, string[] comments)

        {
            Connectivity.Core.Behaviors.Objects.RevisionDefinition svrRevDef = m_revisionService.AddRevisionDefinition(name,
                                                                                                                       descr, separator,
                                                                                                                       primarySeqId,
                                                                                                                       secondarySeqId,
                                                                                                                       tertiarySeqId,
                                                                                                                       comments);



            return new RevisionDefinition(svrRevDef);
        }

        /// <summary>
        /// Same argument order as AddRevisionDefinition, preceded by the id of the definition to
        /// change. The separator is named delimiter here but fills the same position.
        /// </summary>
        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/UpdateRevisionDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]
        public RevisionDefinition UpdateRevisionDefinition(long revDefId, string name, string descr, char delimiter, long primarySeqId, long secondarySeqId, long tertiarySeqId, string[] comments)

        {
           Connectivity.Core.Behaviors.Objects.RevisionDefinition  svrRevDef = m_revisionService.UpdateRevisionDefinition(revDefId, name,
                                                                                                             descr, delimiter,
                                                                                                             primarySeqId,
                                                                                                             secondarySeqId,
                                                                                                             tertiarySeqId,
                                                                                                             comments);
           return new RevisionDefinition(svrRevDef);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/AddRevisionSequence")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]

        public RevisionSequence AddRevisionSequence(string name, string[] labels, int startIndex)
        {
            Connectivity.Core.Behaviors.Objects.RevisionSequence svrRevSeq = m_revisionService.AddRevisionSequence(name, labels, startIndex);
            return new RevisionSequence(svrRevSeq);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/UpdateRevisionSequence")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]
        public RevisionSequence UpdateRevisionSequence(long revSeqenceId, string name, string[] labels, int startIndex)
        {
            Connectivity.Core.Behaviors.Objects.RevisionSequence svrRevSeq = m_revisionService.UpdateRevisionSequence(revSeqenceId, name, labels, startIndex);
            return new RevisionSequence(svrRevSeq);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/DeleteRevisionSequences")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]

        public void DeleteRevisionSequences(long[] revSeqIds)
        {
            m_revisionService.DeleteRevisionSequences(revSeqIds);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/GetRevisionDefinitionIdsByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]
        public Int64[] GetRevisionDefinitionIdsByMasterIds(long[] masterIds)
        {

            return m_revisionService.GetRevisionDefinitionIdsByMasterIds(masterIds);

        }

        /// <summary>
        /// Converts the jagged result row by row, keeping order. If the core returns [["B"], ["C",
        /// "D"]], the client gets two StringArray objects holding those rows.
        /// </summary>
        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/GetNextRevisionNumbersByMasterIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]
        public StringArray[] GetNextRevisionNumbersByMasterIds(long[] masterIds, long[] revDefIds)
        {
            string[][] nextNumbers = m_revisionService.GetNextRevisionNumbersByMasterIds(masterIds, revDefIds);

            // GetLength(0) on a jagged array is its number of rows, the same as Length.
            StringArray[] nextNumbersToSend = new StringArray[(nextNumbers.GetLength(0))];
            for (int i = 0; i < nextNumbers.GetLength(0); i++)
            {
                nextNumbersToSend[i] = new StringArray(nextNumbers[i]);
            }


            return nextNumbersToSend;

        }


        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/AddRevisionDefinitionAndSequence")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]

        public RevisionInfo AddRevisionDefinitionAndSequence(string defName, string defDescription, char delimiter, string seqName, string[] labels, int startIndex)
        {
            Connectivity.Core.Behaviors.Objects.RevisionConfiguration svrRevInfo = m_revisionService.AddRevisionInfo(
                                                                                                        defName,
                                                                                                        defDescription,
                                                                                                        delimiter,
                                                                                                        seqName,
                                                                                                        labels,
                                                                                                        startIndex);
            return new RevisionInfo(svrRevInfo);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/GetRevisionDefinitionDeleteRestrictionsById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]

        public BehaviorDeleteRestriction[] GetRevisionDefinitionDeleteRestrictionsById(long revDefId)
        {

            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction> restrictions = m_revisionService.GetRevisionDefinitionDeleteRestrictionsById(revDefId);

            return BehaviorDeleteRestriction.ToArray(restrictions);

        }

        [OperationContract(Action = "http://AutodeskDM/Services/Revision/11/15/2011/DeleteRevisionDefinition")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = "http://AutodeskDM/Services/Revision/11/15/2011/")]

        public void DeleteRevisionDefinition(long revDefId)
        {
            m_revisionService.DeleteRevisionDefinition(revDefId);

        }

        #endregion

    }

}
