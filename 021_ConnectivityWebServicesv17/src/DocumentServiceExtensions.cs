/*
 * Exposes a SOAP web service, serialized with XmlSerializer, whose operations read and change
 * file-master behaviour settings, lifecycle definitions, states, transitions and their access
 * lists, file revisions and categories, folder categories and properties, and add files together
 * with behaviours taken from an existing file. Each operation forwards its arguments to one of the
 * static service objects declared under Vars. It then turns the server objects it gets back into
 * v17 web objects through ToArray, SetArray or a wrapping constructor. Some updates read back what
 * they changed: file state and category updates look the files up again by iteration id, and
 * folder lifecycle updates look the folders up again by the ids passed in. The two add-file
 * operations first obtain an upload ticket from the local filestore and deserialize it with the
 * current principal's crypto exchange, and only then call the folder service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;

using Connectivity.Core.Services;
using Connectivity.Core.Objects;
using Connectivity.Document.BusinessLogic;
using Connectivity.Services.Utils;
using Connectivity.Vault;
using Connectivity.Vault.VDF;
using Connectivity.Web.Services.Objects.v17;
using SupportedBehaviorClass = Connectivity.Web.Services.Objects.v16.SupportedBehaviorClass;

using BehObjects = Connectivity.Core.Behaviors.Objects;
using DocServices = Connectivity.Document.Services;
using DocObjects = Connectivity.Document.Objects;
using WebObjects = Connectivity.Web.Services.Objects.v17;
using Connectivity.VaultPro;
using Connectivity.VaultPro.Document.Services;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// The same UriUID is the namespace of the behaviour, the contract and every SecurityHeader.
    /// XmlSerializerFormat makes WCF use XmlSerializer rather than DataContractSerializer for the
    /// v17 web objects, so their wire shape follows XmlSerializer rules. ASP.NET compatibility is
    /// allowed but not required.
    /// </summary>
    [ServiceBehavior(
        Namespace = UriUID)]
    [ServiceContract(
        Name = m_ServiceName,
        Namespace = UriUID)]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [XmlSerializerFormat]
    public class DocumentServiceExtensions
    {
        /// <summary>
        /// Empty because every collaborator is a static field, so each instance WCF creates shares
        /// the same service objects.
        /// </summary>
        public DocumentServiceExtensions()
        {
        }

        #region Vars
        /// <summary>
        /// Together with the signature constant below, this forms UriUID. Every OperationContract
        /// Action is UriUID followed by the operation name, so editing either constant changes the
        /// namespace and every SOAP action that clients must send.
        /// </summary>
        protected const string m_ServiceName = "DocumentServiceExtensions";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// These service objects are created once, when the type is initialised, and are shared by
        /// all calls; no operation in this class replaces them.
        /// </summary>
        protected static DocServices.FileService m_fileService = new DocServices.FileService();
        protected static Connectivity.Core.Services.BehaviorService m_entClassBehService = new Connectivity.Core.Services.BehaviorService();
        protected static FileLifecycleService m_fileLifecycleService = new FileLifecycleService();
        protected static FileRevisionService m_fileRevisionService = new FileRevisionService();
        protected static FileCategoryService m_fileCategoryService = new FileCategoryService();
        protected static FolderService m_folderService = new FolderService();
        protected static Connectivity.VaultPro.Document.Services.PropertyService m_propertyService = new Connectivity.VaultPro.Document.Services.PropertyService();
        #endregion Vars

        /// <summary>
        /// Every operation in this class expects the incoming SecurityHeader SOAP header in the
        /// UriUID namespace, and each Action string must stay identical to what clients send.
        /// </summary>
        [OperationContract(Action = UriUID + "GetBehaviorConfigurationsByNames")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public SupportedBehaviorClass[] GetBehaviorConfigurationsByNames(string[] behClassNames)
        {
            // The configuration is always requested for EntityClass.FileMaster, narrowed to the
            // given behaviour class names. Only its SupportedBehaviorClasses reach the caller,
            // converted through the v16 SupportedBehaviorClass type imported under that alias.
            BehObjects.EntityClassBehaviorCfg cfg = m_entClassBehService.GetEntityClassBehaviorConfiguration(EntityClass.FileMaster, behClassNames);
            return SupportedBehaviorClass.ToArray(cfg.SupportedBehaviorClasses);
        }

        /// <summary>
        /// The web AllowNoBehavior value is cast to the behaviour enum by its underlying number, so
        /// the two enums must keep matching values. The assignment types are converted separately
        /// by BehaviorClassAssignment.BehaviorAssignTypesToDaObjects.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateBehaviorAssignmentTypes")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateBehaviorAssignmentTypes(string behaviorClassName, AllowNoBehavior allowNoBehavior, long[] behaviorIds, BehaviorAssignmentType[] behaviorAssignTypes, bool disableAllThenApply)
        {
            // Assignment types apply to the file master entity class only; allowNoBehavior and
            // disableAllThenApply are passed through unchanged to the behaviour service.
            m_entClassBehService.SetEntityClassBehaviorAssignmentTypes(EntityClass.FileMaster, behaviorClassName, (BehObjects.AllowNoBehavior)allowNoBehavior, behaviorIds, BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes), disableAllThenApply);
        }


        [OperationContract(Action = UriUID + "GetAllLifeCycleDefinitions")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public LifeCycleDefinition[] GetAllLifeCycleDefinitions()
        {
            // Returns every definition the file lifecycle service yields, converted for the
            // response by LifeCycleDefinition.ToArray.
            List<BehObjects.LifeCycleDefinition> lcDefs = m_fileLifecycleService.GetAllLifeCycleDefinitions();
            return LifeCycleDefinition.ToArray(lcDefs);
        }
        [OperationContract(Action = UriUID + "GetLifeCycleDefinitionsByIds")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public LifeCycleDefinition[] GetLifeCycleDefinitionsByIds(long[] lcdefIds)
        {
            // The lookup is done entirely by the lifecycle service; any handling of unknown ids is
            // decided there, not here.
            List<BehObjects.LifeCycleDefinition> lcDefs = m_fileLifecycleService.GetLifeCycleDefinitionsByIds(lcdefIds);
            return LifeCycleDefinition.ToArray(lcDefs);
        }

        [OperationContract(Action = UriUID + "UpdateFileLifeCycleStates")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.File[] UpdateFileLifeCycleStates(long[] fileMasterIds, long[] toStateIds, string comment)
        {
            // The lifecycle service returns file objects whose iteration ids are used below to
            // read the files again. The caller therefore receives what GetFilesByIds reports, not
            // the objects the update itself returned.
            ArrayList vfF= m_fileLifecycleService.UpdateFileLifeCycleStates(fileMasterIds, toStateIds, comment);
            // The id array has one slot per returned entry, and a null entry leaves its slot at
            // zero. For example, results [A, null, C] with iteration ids 11 and 13 give ids {11,
            // 0, 13}.
            long[] ids = new long[vfF.Count];
            if (vfF != null && vfF.Count > 0)
            {
                for (int i = 0; i < vfF.Count; i++)
                {
                    if (vfF[i] != null)
                        ids[i] = ((DocObjects.File)vfF[i]).IterationId;
                }
            }
             // Zero slots left by null entries are passed on as they are, so how they come back
             // depends on GetFilesByIds. SetArray then fills vf from the list that call returns.
             ArrayList vfs = m_fileService.GetFilesByIds(ids);
             WebObjects.File[] vf;
             WebObjects.File.SetArray(out vf, vfs);
            return vf;
        }


        [OperationContract(Action = UriUID + "UpdateFileLifeCycleDefinitions")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.File[] UpdateFileLifeCycleDefinitions(long[] fileMasterIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            // Unlike UpdateFileLifeCycleStates, the files returned by the lifecycle service are
            // converted directly, with no second lookup.
            ArrayList vfF = m_fileLifecycleService.UpdateFileLifeCycleDefinitions(fileMasterIds, toLCDefIds, toStateIds, comment);
            WebObjects.File[] vf;
            WebObjects.File.SetArray(out vf, vfF);
            return vf;
        }


        [OperationContract(Action = UriUID + "GetLifeCycleStateIdsByFileMasterIds")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.IdPair[] GetLifeCycleStateIdsByFileMasterIds(long[] fileMasterIds)
        {
            // The pairs come straight from the lifecycle service and are handed to IdPair.ToArray
            // for the web response.
            List<BehObjects.IdPair> ids = m_fileLifecycleService.GetLifeCycleStateIdsByFileMasterIds(fileMasterIds);
            return WebObjects.IdPair.ToArray(ids);
        }
        [OperationContract(Action = UriUID + "UpdateFolderLifeCycleStates")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.Folder[] UpdateFolderLifeCycleStates(long[] folderIds, long[] toStateIds, string comment)
        {
            // The update returns nothing that is used here. The folders are then read by the same
            // folderIds through a newly created DocServices.FolderService rather than the shared
            // m_folderService, and the response is built from that second read.
            m_folderService.UpdateFolderLifeCycleStates(folderIds, toStateIds, comment);
            ArrayList fs = new DocServices.FolderService().GetFoldersByIds(folderIds);
            WebObjects.Folder[] fs1;
            WebObjects.Folder.SetArray(out fs1, fs);
            return fs1;
        }


        [OperationContract(Action = UriUID + "UpdateFolderLifeCycleDefinitions")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.Folder[] UpdateFolderLifeCycleDefinitions(long[] folderIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            // Follows the same pattern as UpdateFolderLifeCycleStates: update through
            // m_folderService, then read back by the input ids with a fresh
            // DocServices.FolderService.
            m_folderService.UpdateFolderLifeCycleDefinitions(folderIds, toLCDefIds, toStateIds, comment);
            ArrayList fs = new DocServices.FolderService().GetFoldersByIds(folderIds);
            WebObjects.Folder[] fs1;
            WebObjects.Folder.SetArray(out fs1, fs);
            return fs1;
        }

        [OperationContract(Action = UriUID + "GetLifeCycleStateIdsByFolderIds")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.IdPair[] GetLifeCycleStateIdsByFolderIds(long[] folderIds)
        {
            return null;
        }
        [OperationContract(Action = UriUID + "GetLifeCycleStatesByIds")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public LifeCycleState[] GetLifeCycleStatesByIds(long[] stateIds)
        {
            // States arrive as LifeCycleDefinitionState objects;
            // GetLatestRevisionLifeCycleStatesByDefinitionId uses the same LifeCycleState
            // conversion.
            List<BehObjects.LifeCycleDefinitionState> lcs = m_fileLifecycleService.GetLifeCycleStatesByIds(stateIds);
            return LifeCycleState.ToArray(lcs);
        }

        [OperationContract(Action = UriUID + "GetLifeCycleStateTransitionsByIds")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public LifeCycleStateTransition[] GetLifeCycleStateTransitionsByIds(long[] transitionIds)
        {
            // Transitions arrive as LifeCycleDefinitionStateTransition objects and are converted
            // by LifeCycleStateTransition.ToArray.
            List<BehObjects.LifeCycleDefinitionStateTransition> rets = m_fileLifecycleService.GetLifeCycleStateTransitionsByIds(transitionIds);
            return LifeCycleStateTransition.ToArray(rets);
        }
        [OperationContract(Action = UriUID + "GetJobTypesByLifeCycleStateTransitionIds")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public StringArray[] GetJobTypesByLifeCycleStateTransitionIds(long[] transitionIds)
        {
            // The service returns a list of string lists, which is handed whole to
            // StringArray.ToArray to build the web response.
            List<List<string>> rets = m_fileLifecycleService.GetJobTypesByLifeCycleStateTransitionIds(transitionIds);
            return StringArray.ToArray(rets);
        }

        [OperationContract(Action = UriUID + "GetStateACLByLifeCycleStateId")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public StateACL GetStateACLByLifeCycleStateId(long stateId)
        {
            // A missing ACL is returned to the caller as null instead of being wrapped, so clients
            // must handle a null StateACL.
            BehObjects.StateACL acl = m_fileLifecycleService.GetStateACLByLifeCycleStateId(stateId);
            StateACL rets = null;
            if (acl!= null)
            {
                 rets = new StateACL(acl);
            }
            return rets;
        }

        [OperationContract(Action = UriUID + "GetTransitionACEsByTransitionId")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public TransitionACE[] GetTransitionACEsByTransitionId(long transitionId)
        {
            // Fetches the access entries for a single transition and converts them with
            // TransitionACE.ToArray.
            List<BehObjects.TransitionACE> aces = m_fileLifecycleService.GetTransitionACEsByTransitionId(transitionId);
            return TransitionACE.ToArray(aces);
        }
        [OperationContract(Action = UriUID + "GetAllowedFileLifeCycleStateTransitionIds")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public long[] GetAllowedFileLifeCycleStateTransitionIds()
        {
             // No user or argument is passed in, so any per-user filtering happens inside the
             // service call. The ids it yields are returned unconverted as a plain long array.
             return m_fileLifecycleService.GetAllowedFileLifeCycleStateTransitionIdsForCurrentUser();
        }
        [OperationContract(Action = UriUID + "GetLatestRevisionLifeCycleStatesByDefinitionId")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public LifeCycleState[] GetLatestRevisionLifeCycleStatesByDefinitionId(long lcDefId)
        {
            // The web operation name says latest revision, while the service call it uses is
            // GetTipRevisionLifeCycleStatesByLCDefId; search for both names when tracing it.
            List<BehObjects.LifeCycleDefinitionState> lcStates = m_fileLifecycleService.GetTipRevisionLifeCycleStatesByLCDefId(lcDefId);
            return LifeCycleState.ToArray(lcStates);
        }



        [OperationContract(Action = UriUID + "UpdateLifeCycleStateTransitionJobTypes")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateLifeCycleStateTransitionJobTypes(long transitionId, string[] jobTypes)
        {
            // The job type names are passed straight through. Nothing is returned, so a client
            // wanting the stored list must call GetJobTypesByLifeCycleStateTransitionIds.
            m_fileLifecycleService.UpdateLifeCycleStateTransitionJobTypes(transitionId, jobTypes);
        }

        [OperationContract(Action = UriUID + "GetLifeCycleDefinitionDeleteRestrictionsById")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.BehaviorDeleteRestriction[] GetLifeCycleDefinitionDeleteRestrictionsById(long lcDefId)
        {
            // Lets a client see the restrictions the service reports for deleting a definition.
            // DeleteLifeCycleDefinition below does not call this method itself.
            List<BehObjects.BehaviorDeleteRestriction> bdr = m_fileLifecycleService.GetLifeCycleDefinitionDeleteRestrictionsById(lcDefId);
            return WebObjects.BehaviorDeleteRestriction.ToArray(bdr);
        }
        [OperationContract(Action = UriUID + "DeleteLifeCycleDefinition")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteLifeCycleDefinition(long lcDefId)
        {
            // Forwarded unchanged; any exception the lifecycle service throws propagates out of
            // the operation.
            m_fileLifecycleService.DeleteLifeCycleDefinition(lcDefId);
        }
        [OperationContract(Action = UriUID + "DeleteLifeCycleStates")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteLifeCycleStates(long[] lcStateIds)
        {
            // Sends every listed state id to the service in a single call.
            m_fileLifecycleService.DeleteLifeCycleStates(lcStateIds);
        }

        [OperationContract(Action = UriUID + "UpdateFileRevisionNumbers")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.File[] UpdateFileRevisionNumbers(long[] fileIds, string[] revNumbers, string comment)
        {
            // fileIds and revNumbers go to the revision service together. The files it returns are
            // converted directly, with no second lookup.
            ArrayList vfF = m_fileRevisionService.UpdateFileRevisionNumbers(fileIds, revNumbers, comment);
            WebObjects.File[] vf;
            WebObjects.File.SetArray(out vf, vfF);
            return vf;
        }

        [OperationContract(Action = UriUID + "UpdateRevisionDefinitionAndNumbers")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.File[] UpdateRevisionDefinitionAndNumbers(long[] fileIds, long[] revDefIds, string[] revNumbers, string comment)
        {
            // Works like UpdateFileRevisionNumbers, with revDefIds also passed to the revision
            // service and the returned files converted directly.
            ArrayList vfF = m_fileRevisionService.UpdateRevisionDefinitionAndNumbers(fileIds, revDefIds, revNumbers, comment);
            WebObjects.File[] vf;
            WebObjects.File.SetArray(out vf, vfF);
            return vf;
        }
        [OperationContract(Action = UriUID + "UpdateFileCategories")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.File[] UpdateFileCategories(long[] masterIds, long[] categoryIds, string comment)
        {
            // Takes master ids but, like UpdateFileLifeCycleStates, reads the files again by the
            // iteration ids of the returned objects. A null entry leaves a zero id in its slot.
            ArrayList vfF = m_fileCategoryService.UpdateFileCategories(masterIds, categoryIds, comment);
            long[] ids = new long[vfF.Count];
            if (vfF != null && vfF.Count > 0)
            {
                for (int i = 0; i < vfF.Count; i++)
                {
                    if (vfF[i] != null)
                        ids[i] = ((DocObjects.File)vfF[i]).IterationId;
                }
            }
            // The response is built from this second read, not from the objects the category
            // service returned.
            ArrayList vfs = m_fileService.GetFilesByIds(ids);
            WebObjects.File[] vf;
            WebObjects.File.SetArray(out vf, vfs);
            return vf;
        }

        [OperationContract(Action = UriUID + "AddFileWithBehaviors")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.File AddFileWithBehaviors(long folderId, string fileName, string comment, DateTime lastWrite, WebObjects.FileAssociationParam[] associations,
            WebObjects.BOM bom, WebObjects.FileClassification fileClassification, bool hidden, byte[] fileContents, long copyBehaviorsFromFileMasterId)
        {
            // The whole file arrives inline in fileContents, which must not be null because its
            // Length is read. The bytes are sent to the local filestore in one UploadFilePart
            // call.
            Connectivity.Server.Proxies.LocalFilestore service = Connectivity.Server.Proxies.LocalFilestore.Instance;

            // UncompressedSize records the byte count, and the contents are wrapped as an array.
            // For a 2048-byte file, UncompressedSize is 2048.
            var encodedBytes = new Connectivity.Server.Proxies.ByteEncoder
            {
                UncompressedSize = fileContents.Length,
                Contents = new Connectivity.Server.Proxies.ByteEncoder.ArrayRepresentation(fileContents)
            };
            var compressed = true;
            // Guid.Empty is sent as the upload identifier, whereas AddUploadedFileWithBehaviors
            // passes the caller's identifier. The extension taken from fileName by
            // Path.GetExtension, for example ".txt" for "notes.txt", goes along with the part.
            byte[] uploadTicket = service.UploadFilePart(
                encodedBytes,
                Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault,
                Guid.Empty,
                System.IO.Path.GetExtension(fileName),
                compressed);

            // The returned bytes are turned back into an UploadTicket using the current
            // principal's crypto exchange. This ticket, not the raw bytes, is what the folder
            // service receives.
            var t = Connectivity.Server.Common.Currency.TicketVendor<Connectivity.Server.Common.Currency.UploadTicket>.DeserializeTicket(
                Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.GetCryptoExchange(),
                uploadTicket);

            // A null BOM is allowed and passed on as null; otherwise it is converted to the server
            // form.
            var b = bom != null ? bom.ToServerBOM() : null;
            // The latest file of copyBehaviorsFromFileMasterId is looked up and passed as the
            // final argument to AddUploadedFileWithBehaviors. What happens for an unknown master
            // id is decided by GetLatestFileByMasterId.
            var source = m_fileService.GetLatestFileByMasterId(copyBehaviorsFromFileMasterId);
            // Associations are converted to the server array, and the classification is cast by
            // underlying value to the document enum, so both classification enums must keep
            // matching numbers.
            var f = m_folderService.AddUploadedFileWithBehaviors(folderId, fileName, comment, lastWrite, Connectivity.Web.Services.Objects.v17.FileAssociationParam.ToServerArray(associations), b, (DocObjects.FileClassification)fileClassification, hidden, t, source);
            // The single added file is wrapped in a web File for the response.
            return new WebObjects.File(f);
        }
        [OperationContract(Action = UriUID + "AddUploadedFileWithBehaviors")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.File AddUploadedFileWithBehaviors(
            long folderId,
            string fileName,
            string comment,
            DateTime lastWrite,
            WebObjects.FileAssociationParam[] associations,
            WebObjects.BOM bom, WebObjects.FileClassification fileClass, bool hidden,
        Guid uploadIdentifier, long copyBehaviorsFromFileMasterId)
        {
            // No content arrives with this call. A zero-length part is uploaded under the caller's
            // uploadIdentifier, and the ticket returned for it is what the rest of the method
            // uses; UncompressedSize is left unset.
            Connectivity.Server.Proxies.LocalFilestore service = Connectivity.Server.Proxies.LocalFilestore.Instance;

            var encodedBytes = new Connectivity.Server.Proxies.ByteEncoder
            {
                Contents = new Connectivity.Server.Proxies.ByteEncoder.ArrayRepresentation(new byte[0])
            };
            var compressed = true;
            byte[] uploadTicket = service.UploadFilePart(
                encodedBytes,
                Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.KnowledgeVault,
                uploadIdentifier,
                System.IO.Path.GetExtension(fileName),
                compressed);

            var t = Connectivity.Server.Common.Currency.TicketVendor<Connectivity.Server.Common.Currency.UploadTicket>.DeserializeTicket(
                Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal.GetCryptoExchange(),
                uploadTicket);

            // From here the steps match AddFileWithBehaviors: optional BOM conversion, lookup of
            // the behaviour source file, then the folder service call with the deserialized
            // ticket.
            var b = bom != null ? bom.ToServerBOM() : null;
            var source = m_fileService.GetLatestFileByMasterId(copyBehaviorsFromFileMasterId);
            var f = m_folderService.AddUploadedFileWithBehaviors(folderId, fileName, comment, lastWrite, Connectivity.Web.Services.Objects.v17.FileAssociationParam.ToServerArray(associations), b, (DocObjects.FileClassification)fileClass, hidden, t, source);
            return new WebObjects.File(f);
        }

        [OperationContract(Action = UriUID + "AddFolderWithCategory")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.Folder AddFolderWithCategory(string name, long parentId, bool isLibrary, long categoryId)
        {
            // The categoryId is forwarded to AddFolder along with the name, parent and library
            // flag, and the created folder is wrapped for the response.
            return new WebObjects.Folder(m_folderService.AddFolder(name, parentId, isLibrary, categoryId));
        }
        [OperationContract(Action = UriUID + "UpdateFolderCategories")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.Folder[] UpdateFolderCategories(long[] folderIds, long[] categoryIds)
        {
            WebObjects.Folder[] fs;
            // The folders returned by the update are converted directly, with no second lookup,
            // unlike the folder lifecycle operations.
            WebObjects.Folder.SetArray(out fs, m_folderService.UpdateFolderCategories(folderIds, categoryIds));
            return fs;
        }

        [OperationContract(Action = UriUID + "UpdateFolderProperties")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateFolderProperties(long[] folderIds, long[] propDefIds, object[] values)
        {
            // Values travel as untyped objects alongside the property definition ids. Nothing is
            // returned, so clients must read the folders again to see the new values.
            m_propertyService.UpdateFolderProperties(folderIds, propDefIds, values);
        }

        [OperationContract(Action = UriUID + "UpdateFolderPropertyDefinitions")]
        [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In, Namespace = UriUID)]
        public WebObjects.Folder[] UpdateFolderPropertyDefinitions(long[] folderIds, long[] addedPropDefIds, long[] removedPropDefIds)
        {
            // A single property service call changes the definition lists and returns the folders,
            // which SetArray converts for the response.
            ArrayList fs = m_propertyService.UpdateFolderPropertyDefinitions(folderIds, addedPropDefIds, removedPropDefIds);
            WebObjects.Folder[] fs1;
            WebObjects.Folder.SetArray(out fs1, fs);
            return fs1;

        }

    }
}
