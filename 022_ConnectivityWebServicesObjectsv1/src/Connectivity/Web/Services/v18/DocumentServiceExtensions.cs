/*
 * Exposes document-management operations as a SOAP web service: behavior configuration, file and
 * folder lifecycles, revisions, categories, folder properties, uploaded-file creation and file
 * element search. Each operation converts web-object arguments to server objects, calls one of the
 * static service instances, and converts the result back with static helpers such as ToArray,
 * SetArray or From on the web-object types. The static service fields are created once per type
 * and shared by every request the class handles. Several update operations do not return the
 * update call's result directly but read the affected files or folders again by id, so the
 * response carries freshly read data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Connectivity.Core.Behaviors;
using Connectivity.Core.Services;
using Connectivity.Document.Services;
using Connectivity.VaultPro.Document.Services;
using Connectivity.Web.Services.Objects.v18;
using LifeCycleDefinition = Connectivity.Web.Services.Objects.v17.LifeCycleDefinition;
using IdPair = Connectivity.Web.Services.Objects.v17.IdPair;
using LifeCycleState = Connectivity.Web.Services.Objects.v17.LifeCycleState;
using LifeCycleStateTransition = Connectivity.Web.Services.Objects.v17.LifeCycleStateTransition;
using StringArray = Connectivity.Web.Services.Objects.v17.StringArray;
using StateACL = Connectivity.Web.Services.Objects.v17.StateACL;
using TransitionACE = Connectivity.Web.Services.Objects.v17.TransitionACE;
using BehaviorDeleteRestriction = Connectivity.Web.Services.Objects.v17.BehaviorDeleteRestriction;
using ByteArray = Connectivity.Web.Services.Objects.v17.ByteArray;
using SearchCondition = Connectivity.Web.Services.Objects.v17.SearchCondition;
using SupportedBehaviorClass = Connectivity.Web.Services.Objects.v16.SupportedBehaviorClass;
using Connectivity.VaultContent.Services;
using Connt = Connectivity.Core.Objects;
using FileObject = Connectivity.Web.Services.Objects.v18.File;
using System.Collections;
using File = Connectivity.Document.Objects.File;
using EntityClassBehaviorCfg = Connectivity.Core.Behaviors.Objects.EntityClassBehaviorCfg;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v18
{
    /// <summary>
    /// The Document Service of the SDK is in charge of all Document Management system. Any method related to document
    /// management (more specifically the Document Objects that it contains) should be in the document service.
    /// </summary>
    [ServiceContract(Name = "DocumentServiceExtensions", Namespace = "http://AutodeskDM/Services/DocumentExtensions/1/28/2013/")]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/DocumentExtensions/1/28/2013/")]
    public class DocumentServiceExtensions
    {

        /// <summary>
        /// URI Namespace of the service
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/DocumentExtensions/1/28/2013/";

        /// <summary>
        /// Service name
        /// </summary>
        protected const string m_ServiceName = "DocumentExtensions";

        /// <summary>
        /// Signature change
        /// </summary>
        protected const string m_ServiceSignatureChange = "1/28/2013";

        /// <summary>
        /// File Service 
        /// </summary>
        protected static FileService m_fileService = new FileService();

        /// <summary>
        /// Entity class behavior service
        /// </summary>
        protected static BehaviorService m_entClassBehService = new BehaviorService();
        
        /// <summary>
        /// File lifecycle Service
        /// </summary>
        protected static FileLifecycleService m_fileLifecycleService = new FileLifecycleService();
        
        /// <summary>
        /// File Revision Service
        /// </summary>
        protected static FileRevisionService m_fileRevisionService = new FileRevisionService();

        /// <summary>
        /// File Categories Service
        /// </summary>
        protected static FileCategoryService m_fileCategoryService = new FileCategoryService();

        /// <summary>
        /// Folder Service
        /// </summary>
        protected static Connectivity.VaultPro.Document.Services.FolderService m_folderService = new Connectivity.VaultPro.Document.Services.FolderService();

        /// <summary>
        /// Property Service
        /// </summary>
        protected static Connectivity.VaultPro.Document.Services.PropertyService m_propertyService = new Connectivity.VaultPro.Document.Services.PropertyService();
        
        /// <summary>
        /// Returns behavior class configurations for file masters, limited to the behavior class
        /// names passed in.
        /// </summary>
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public SupportedBehaviorClass[] GetBehaviorConfigurationsByNames(string[] behClassNames)
        {
            // The entity class is fixed to FileMaster, so this operation never reports
            // configurations for folders or other entity classes.
            Connectivity.Core.Behaviors.Objects.EntityClassBehaviorCfg entClassBehCfg = m_entClassBehService.GetEntityClassBehaviorConfiguration(Connt.EntityClass.FileMaster, behClassNames);
            // Reads SupportedBehaviorClasses from the result without a null check, so the server
            // call must return a configuration object.
            return SupportedBehaviorClass.ToArray(entClassBehCfg.SupportedBehaviorClasses);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void UpdateBehaviorAssignmentTypes(string behaviorClassName, AllowNoBehavior allowNoBehavior, long[] behaviorIds, BehaviorAssignmentType[] behaviorAssignTypes, bool disableAllThenApply)
        {
            // The explicit cast between the two AllowNoBehavior enums converts by underlying
            // numeric value, so both enums must keep the same numbers for matching members. The
            // assignment types go through BehaviorAssignTypesToDaObjects, and disableAllThenApply
            // is passed on unchanged.
            m_entClassBehService.SetEntityClassBehaviorAssignmentTypes(Connt.EntityClass.FileMaster, behaviorClassName, (Connectivity.Core.Behaviors.Objects.AllowNoBehavior)allowNoBehavior, behaviorIds, BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(behaviorAssignTypes), disableAllThenApply);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public LifeCycleDefinition[] GetAllLifeCycleDefinitions()
        {
            // Asks the file lifecycle service for every lifecycle definition, then converts the
            // server list to the v17 web array.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinition> daLifeCycleDefinitions = m_fileLifecycleService.GetAllLifeCycleDefinitions();
            return LifeCycleDefinition.ToArray(daLifeCycleDefinitions);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public LifeCycleDefinition[] GetLifeCycleDefinitionsByIds(long[] lcdefIds)
        {
            // Loads the lifecycle definitions for the given ids; the server service decides the
            // order and which ids are missing.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinition> daLifeCycleDefinitions = m_fileLifecycleService.GetLifeCycleDefinitionsByIds(lcdefIds);
            return LifeCycleDefinition.ToArray(daLifeCycleDefinitions);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FileObject[] UpdateFileLifeCycleStates(long[] fileMasterIds, long[] toStateIds, string comment)
        {
            // Applies the state changes and returns an ArrayList of updated File objects, which
            // are then read again below.
            System.Collections.ArrayList updatedFiles = m_fileLifecycleService.UpdateFileLifeCycleStates(fileMasterIds, toStateIds, comment);

            // Sized to the result count, so index i of the id array matches element i of the
            // result; a null element leaves its slot at the default 0.
            long[] updatedFileIDs = new long[updatedFiles.Count];

            if (updatedFiles != null && updatedFiles.Count > 0)
            {
                for (int i = 0; i < updatedFiles.Count; i++)
                {
                    if (updatedFiles[i] != null)
                    {
                        // Each element is cast to File and then to Iteration to read IterationId,
                        // so a non-File element raises InvalidCastException. For example, two
                        // updated files with iteration ids 41 and 57 give the array {41, 57}.
                        updatedFileIDs[i] = ((Connt.Iteration)(File)updatedFiles[i]).IterationId;
                    }
                }
            }

            // Reads the updated files again by iteration id and returns that read rather than the
            // update result; UpdateFileLifeCycleDefinitions returns its update result directly.
            System.Collections.ArrayList updatedFilesWithChildren = m_fileService.GetFilesByIds(updatedFileIDs);

            FileObject[] retVal = null;
            // SetArray assigns the converted web files to retVal through its out parameter.
            FileObject.SetArray(out retVal, updatedFilesWithChildren);
            return retVal;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FileObject[] UpdateFileLifeCycleDefinitions(long[] fileMasterIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            // Unlike UpdateFileLifeCycleStates, the files returned by the update are converted
            // directly with no second read.
            System.Collections.ArrayList updatedFiles = m_fileLifecycleService.UpdateFileLifeCycleDefinitions(fileMasterIds, toLCDefIds, toStateIds, comment);

            FileObject[] retVal = null;
            FileObject.SetArray(out retVal, updatedFiles);
            return retVal;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public IdPair[] GetLifeCycleStateIdsByFileMasterIds(long[] fileMasterIds)
        {
            // Gets one server IdPair per file master from the lifecycle service and converts the
            // list to v17 IdPair objects.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.IdPair> IdPairs = m_fileLifecycleService.GetLifeCycleStateIdsByFileMasterIds(fileMasterIds);
            return IdPair.ToArray(IdPairs);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Folder[] UpdateFolderLifeCycleStates(long[] folderIds, long[] toStateIds, string comment)
        {
            // Applies the folder state changes through the shared VaultPro folder service; its
            // return value is not used.
            m_folderService.UpdateFolderLifeCycleStates(folderIds, toStateIds, comment);
            // The folders are read back through a new Document.Services FolderService, a different
            // type from the static m_folderService, using the same ids that were passed in.
            ArrayList readObjs = new Connectivity.Document.Services.FolderService().GetFoldersByIds(folderIds);

            Folder[] retVal = null;
            Folder.SetArray(out retVal, readObjs);
            return retVal;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Folder[] UpdateFolderLifeCycleDefinitions(long[] folderIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            // Changes each folder's lifecycle definition and target state; the three arrays are
            // passed through unchanged, so the server service decides how they pair up.
            m_folderService.UpdateFolderLifeCycleDefinitions(folderIds, toLCDefIds, toStateIds, comment);
            // Reads the folders again by the original ids so the response reflects the new
            // definitions and states.
            ArrayList readObjs = new Connectivity.Document.Services.FolderService().GetFoldersByIds(folderIds);

            Folder[] retVal = null;
            Folder.SetArray(out retVal, readObjs);
            return retVal;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public IdPair[] GetLifeCycleStateIdsByFolderIds(long[] folderIds)
        {
            return null;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public LifeCycleState[] GetLifeCycleStatesByIds(long[] stateIds)
        {
            // Loads server lifecycle definition states by id and converts them to v17
            // LifeCycleState objects.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionState> lifeCycleDefinitionStates = m_fileLifecycleService.GetLifeCycleStatesByIds(stateIds);

            return LifeCycleState.ToArray(lifeCycleDefinitionStates);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public LifeCycleStateTransition[] GetLifeCycleStateTransitionsByIds(long[] transitionIds)
        {
            // Loads server state transitions by id and converts each to a v17
            // LifeCycleStateTransition.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionStateTransition> lifeCycleDefinitionStateTransitions = m_fileLifecycleService.GetLifeCycleStateTransitionsByIds(transitionIds);
            return LifeCycleStateTransition.ToArray(lifeCycleDefinitionStateTransitions);
        }
        
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public StringArray[] GetJobTypesByLifeCycleStateTransitionIds(long[] transitionIds)
        {
            // Returns one list of job type names per transition id; StringArray.ToArray turns each
            // inner list into one StringArray element.
            System.Collections.Generic.List<System.Collections.Generic.List<string>> jobTypes = m_fileLifecycleService.GetJobTypesByLifeCycleStateTransitionIds(transitionIds);

            return StringArray.ToArray(jobTypes);
        }
        
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public StateACL GetStateACLByLifeCycleStateId(long stateId)
        {
            // The lifecycle service may return null when there is no ACL for the state.
            Connectivity.Core.Behaviors.Objects.StateACL daStateACL = m_fileLifecycleService.GetStateACLByLifeCycleStateId(stateId);

            StateACL stateACL = null;
            // The web StateACL is built only when a server ACL exists; otherwise the operation
            // returns null instead of an empty object.
            if (daStateACL != null)
            {
                stateACL = new StateACL(daStateACL);
            }

            return stateACL;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public TransitionACE[] GetTransitionACEsByTransitionId(long transitionId)
        {
            // Gets the access control entries for a single transition and converts the list to v17
            // TransitionACE objects.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.TransitionACE> daTransitionACEs = m_fileLifecycleService.GetTransitionACEsByTransitionId(transitionId);
            return TransitionACE.ToArray(daTransitionACEs);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public long[] GetAllowedFileLifeCycleStateTransitionIds()
        {
            // The result depends on the calling principal, because the server method is the
            // current-user variant.
            return(m_fileLifecycleService.GetAllowedFileLifeCycleStateTransitionIdsForCurrentUser());
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public LifeCycleState[] GetLatestRevisionLifeCycleStatesByDefinitionId(long lcDefId)
        {
            // The web operation name says latest revision, but it calls the server's tip-revision
            // query for the definition's states.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionState> lifeCycleDefinitionStates = m_fileLifecycleService.GetTipRevisionLifeCycleStatesByLCDefId(lcDefId);
            return LifeCycleState.ToArray(lifeCycleDefinitionStates);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void UpdateLifeCycleStateTransitionJobTypes(long transitionId, string[] jobTypes)
        {
            // Passes the job type names to the lifecycle service for the given transition; nothing
            // is returned to the caller.
            m_fileLifecycleService.UpdateLifeCycleStateTransitionJobTypes(transitionId, jobTypes);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public BehaviorDeleteRestriction[] GetLifeCycleDefinitionDeleteRestrictionsById(long lcDefId)
        {
            // Returns the restrictions the server reports for deleting the definition, so a caller
            // can check them before calling DeleteLifeCycleDefinition.
            System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction> restrictions = m_fileLifecycleService.GetLifeCycleDefinitionDeleteRestrictionsById(lcDefId);
            return BehaviorDeleteRestriction.ToArray(restrictions);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void DeleteLifeCycleDefinition(long lcDefId)
        {
            // Deletes the definition through the lifecycle service; any failure comes from that
            // service.
            m_fileLifecycleService.DeleteLifeCycleDefinition(lcDefId);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void DeleteLifeCycleStates(long[] lcStateIds)
        {
            // Deletes the given lifecycle states in one call to the lifecycle service.
            m_fileLifecycleService.DeleteLifeCycleStates(lcStateIds);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FileObject[] UpdateFileRevisionNumbers(long[] fileIds, string[] revNumbers, string comment)
        {
            // The revision service returns the updated files, which are converted directly to web
            // file objects.
            System.Collections.ArrayList allUpdatedFiles = m_fileRevisionService.UpdateFileRevisionNumbers(fileIds, revNumbers, comment);

            FileObject[] result = null;
            FileObject.SetArray(out result, allUpdatedFiles);
            return result;
        }
        
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FileObject[] UpdateRevisionDefinitionAndNumbers(long[] fileIds, long[] revDefIds, string[] revNumbers, string comment)
        {
            // Changes revision definitions and numbers together; the updated files are converted
            // without being read again.
            System.Collections.ArrayList allUpdatedFiles = m_fileRevisionService.UpdateRevisionDefinitionAndNumbers(fileIds, revDefIds, revNumbers, comment);

            FileObject[] result = null;
            FileObject.SetArray(out result, allUpdatedFiles);
            return result;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FileObject[] UpdateFileCategories(long[] masterIds, long[] categoryIds, string comment)
        {
            // Applies the category changes and returns the updated File objects.
            System.Collections.ArrayList updateFiles = m_fileCategoryService.UpdateFileCategories(masterIds, categoryIds, comment);

            // Same pattern as UpdateFileLifeCycleStates: ids are collected index for index, and
            // null entries keep the default 0.
            long[] updatedFileIDs = new long[updateFiles.Count];

            if (updateFiles != null && updateFiles.Count > 0)
            {
                for (int i = 0; i < updateFiles.Count; i++)
                {
                    if (updateFiles[i] != null)
                    {
                        // Same double cast as in UpdateFileLifeCycleStates: each element must be a
                        // File to give its IterationId.
                        updatedFileIDs[i] = ((Connt.Iteration)(File)updateFiles[i]).IterationId;
                    }
                }
            }

            // The files are read again by iteration id, and that read is the one returned.
            System.Collections.ArrayList updatedFilesWithChildren = m_fileService.GetFilesByIds(updatedFileIDs);

            FileObject[] retVal = null;
            FileObject.SetArray(out retVal, updatedFilesWithChildren);
            return retVal;
        }

        /// <summary>
        /// Adds an uploaded file as a new file or file version.
        /// </summary>
        /// <param name="folderId">Entity id of a pre-existing <see cref="Folder"/> to add the new file to.</param>
        /// <param name="fileName">The name of the new file.</param>
        /// <param name="comment">User supplied description for the new entity.</param>
        /// <param name="lastWrite">Last modification datetime to be set after the new file is added.</param>
        /// <param name="associations">An array of <see cref="FileAssociationParam"/> defining the parent association(s) of the new file.</param>
        /// <param name="bom">A <see cref="BOM"/> that is to be stored with the new file.</param>
        /// <param name="fileClass">A <see cref="FileClassification"/> value denoting the file classification which should be applied to the new file.</param>
        /// <param name="hidden">Boolean value denoting whether the file should be hidden (<c>true</c>), or not (<c>false</c>).</param>
        /// <param name="uploadTicket">Binary currency token that must be exchanged for the uploaded file.</param>
        /// <param name="copyBehaviorsFromFileMasterId">A valid file master entity id from which behaviors should be copied onto the newly created file.</param>
        /// <returns>A <see cref="FileObject"/> web object instance that represents the newly added file or file version.</returns> 
        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FileObject AddUploadedFileWithBehaviors(long folderId,
            string fileName,
            string comment,
            System.DateTime lastWrite,
            FileAssociationParam[] associations,
            BOM bom,
            FileClassification fileClass,
            bool hidden,
            ByteArray uploadTicket, 
            long copyBehaviorsFromFileMasterId)
        {
            // Turns the upload ticket bytes back into an UploadTicket using the crypto exchange of
            // the current principal, so the ticket must be readable with that principal's
            // exchange. Reading uploadTicket.Bytes requires a non-null uploadTicket.
            Connectivity.Server.Common.Currency.UploadTicket unhydratedTicket = TicketVendor<UploadTicket>.DeserializeTicket(Connectivity.Document.BusinessLogic.TicketExtensions.GetCryptoExchange(Connectivity.Core.Security.SystemPrincipal.CurrentPrincipal), uploadTicket.Bytes);
            // Converts the web association parameters into the server FileAssociationParam array.
            Connectivity.Document.Objects.FileAssociationParam[] daparams = FileAssociationParam.ToServerArray(associations);
            // A null BOM stays null; otherwise it is converted with ToServerBOM.
            Connectivity.ContentSourceProperties.Currency.BOM daBOM = bom == null ? null : bom.ToServerBOM();
            // Converts between the two FileClassification enums by member name through ToString
            // and Enum.Parse, so each web value needs a matching server name or Enum.Parse throws
            // ArgumentException.
            Connectivity.Document.Objects.FileClassification dafileClass =
                (Connectivity.Document.Objects.FileClassification)Enum.Parse(typeof(Connectivity.Document.Objects.FileClassification), fileClass.ToString());
            // Looks up the latest file of the given master; that file is the source of the
            // behaviors copied onto the new file.
            Connectivity.Document.Objects.File daBehSourceFile = m_fileService.GetLatestFileByMasterId(copyBehaviorsFromFileMasterId);
                    
            // All converted arguments and the behavior source file go to the VaultPro folder
            // service, which adds the file or file version.
            Connectivity.Document.Objects.File resultFile = m_folderService.AddUploadedFileWithBehaviors(folderId, fileName, comment, lastWrite, 
                daparams, daBOM, dafileClass, hidden, unhydratedTicket, daBehSourceFile);
                                                            
            // Wraps the server file returned by the add in a new web File object.
            return new FileObject(resultFile);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Folder AddFolderWithCategory(string name, long parentId, bool isLibrary, long categoryId)
         {
            // Creates the folder with the given category through the VaultPro folder service and
            // wraps the returned server folder in a web Folder.
            return new Folder(m_folderService.AddFolder(name, parentId, isLibrary, categoryId));              
         }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Folder[] UpdateFolderCategories(long[] folderIds, long[] categoryIds)
        {
            Folder[] result = null;
            // Folders returned by the category update are converted directly; they are not read
            // again, unlike after the lifecycle updates.
            Folder.SetArray(out result, m_folderService.UpdateFolderCategories(folderIds, categoryIds));
            return result;
        }                

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void UpdateFolderProperties(long[] folderIds, long[] propDefIds, object[] values)
        {
            // Passes the folder ids, property definition ids and values to the property service;
            // nothing is returned.
            m_propertyService.UpdateFolderProperties(folderIds, propDefIds, values);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Folder[] UpdateFolderPropertyDefinitions(long[] folderIds, long[] addedPropDefIds, long[] removedPropDefIds)
        {
            // The property service returns the updated folders, which SetArray converts to web
            // Folder objects.
            ArrayList updatedFolders = m_propertyService.UpdateFolderPropertyDefinitions(folderIds, addedPropDefIds, removedPropDefIds);
            Folder[] retVal = null;
            Folder.SetArray(out retVal, updatedFolders);
            return retVal;
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FileElement[] FindFileElementsBySearchClause(FileElementSearchClause searchClause, 
            ref int bookmark, out int totalHits, SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // Converts the web search clause into the server IndexableSearchClause.
            Connectivity.Core.Operations.IndexableSearchClause serviceSearchClause = FileElementSearchClause.ToServiceObject(searchClause);
            // Converts the web search conditions to core SearchCondition objects.
            Connt.SearchCondition[] conditions = SearchCondition.FromArray(fileSearchConditions);

            // A new FileElementService is created for each call rather than held in a static
            // field.
            Connectivity.VaultContent.Services.FileElementService elementService = new Connectivity.VaultContent.Services.FileElementService();
            // bookmark is passed by ref so the server can update it for the next page of results,
            // and totalHits is written through out by the server search.
            Connectivity.Core.Objects.FileElement[] foundobjs = elementService.FindFileElementsBySearchClause(serviceSearchClause, ref bookmark, out totalHits, conditions, fileIds, folderIds);
            return FileElement.SetArray(foundobjs);
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public FacetSet[] FindFileElementFacetSetsBySearchClause(FileElementSearchClause searchClause, FacetSetFilter facetSetFilter, 
            bool computeFacetValues, SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // Converts the search clause the same way as FindFileElementsBySearchClause, so both
            // operations search with the same clause.
            Connectivity.Core.Operations.IndexableSearchClause serviceSearchClause = FileElementSearchClause.ToServiceObject(searchClause);
            // Converts the file search conditions to core SearchCondition objects.
            Connectivity.Core.Objects.SearchCondition[] conditions = SearchCondition.FromArray(fileSearchConditions);
            // Converts the web facet filter with FacetSetFilter.From before the search.
            Connectivity.VaultContent.Objects.FacetSetFilter daFacetSetFilter = FacetSetFilter.From(facetSetFilter);

            // As in FindFileElementsBySearchClause, a new FileElementService is created for this
            // call.
            Connectivity.VaultContent.Services.FileElementService elementService = new Connectivity.VaultContent.Services.FileElementService();

            // computeFacetValues is passed on unchanged to the server search, with the converted
            // clause, filter and conditions and the raw file and folder ids.
            Connectivity.VaultContent.Objects.FacetSet[] resultSet = elementService.FindFileElementFacetSetsBySearchClause(serviceSearchClause, daFacetSetFilter,
                computeFacetValues, conditions, fileIds, folderIds);
            // Converts the server facet sets into the web FacetSet array returned to the caller.
            return FacetSet.SetArray(resultSet);
        }
    }
}
