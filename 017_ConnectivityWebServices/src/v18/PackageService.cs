using System.ServiceModel;
using Connectivity.Server.Common.Extensions;
using Connectivity.Core.Exceptions;
using System.IO;

namespace Connectivity.Web.Services.v18
{
    /// <summary>
    /// This Web Service provides operations to create packages for Import and Export Purpose and the functions to upload and download packages
    /// in the Vault data folder.
    /// </summary> 
    [XmlSerializerFormat]
    [ServiceContract(Name = "PackageService", Namespace = UriUID)]
    [ServiceBehavior(Namespace = UriUID)]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class PackageService
    {
        /// <summary>
        /// Define the Service static object
        /// </summary>
        protected static Connectivity.Package.Services.PackageService m_erpService = new Connectivity.Package.Services.PackageService();
        /// <summary>
        /// Define the Service Name
        /// </summary>
        protected const string m_ServiceName = "Package";
        /// <summary>
        /// Defines the service signature change
        /// </summary>
        protected const string m_ServiceSignatureChange = "1/28/2013";
        /// <summary>
        /// Specify the namespace of the web service
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

        #region Internal function to convert the Stream(to be used at the web service Client End)
        /// <summary>
        /// Function to convert file Stream to byte array at the service end and send it to the client    
        /// </summary>
        /// <param name="fileStream">Parameter of type System.IO.Stream, which has the file contents</param>
        /// <param name="fileContents">This is an out parameter, contains the converted byte array</param>
        private void ConvertFileStreamToByteArray(System.IO.Stream fileStream, out byte[] fileContents)
        {
            // The whole stream is copied into one array sized from Length, so the stream must be
            // seekable and its length must fit in an int; a stream longer than int.MaxValue bytes
            // cannot be held here.
            fileContents = new byte[fileStream.Length];
            int pos = 0;
            // The stream is read in blocks of at most 32768 bytes; for example a 100000-byte
            // stream is read as three full blocks of 32768 and a last block of 1696.
            int blockSize = 32768;
            while (pos < fileStream.Length)
            {
                // Near the end the block is shrunk to the bytes still missing, so a Read never
                // asks for more than the array has room for past pos.
                if (fileStream.Length - pos < blockSize)
                {
                    blockSize = (int)fileStream.Length - pos;
                }
                // Read may return fewer bytes than asked for, so pos advances by the count
                // actually read and the loop keeps going until the array is full.
                pos += fileStream.Read(fileContents, pos, blockSize);
            }
            // The stream is closed here, so the caller hands it over and must not use it after
            // this call.
            fileStream.Close();
        }

        #endregion

        #region Methods for dealing with client/server database transfer related issues.

        /// <summary>
        /// Gets the connection and queue setting from the external database used for Import and Export purposes.
        /// </summary>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown when there is an error while getting the setting values.</exception>
        /// <returns>Returns the MSMQSettings content.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract] 
        public Connectivity.Web.Services.Objects.v16.MSMQSettingsContent GetMSMQConfiguration() 
        {                
            // The server settings are wrapped in the web-facing settings type so the package-layer
            // type is not exposed through the contract.
            return new Connectivity.Web.Services.Objects.v16.MSMQSettingsContent(m_erpService.GetMSMQConfiguration());
        }

        /// <summary>
        /// Sets the connection and queue setting related to the external database to be used for Import and Export purposes.
        /// </summary>
        /// <param name="config">The MSMQSettingsContent that is to be set in the database tables.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown when the Setting Name is not Valid</exception>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract] 
        public void SetMSMQConfiguration(Connectivity.Web.Services.Objects.v16.MSMQSettingsContent config) 
        {
            // A null config from the client stays null and is passed through unchanged; whether
            // null is accepted is decided by the package service.
            Connectivity.Package.Util.MSMQSettingsContent serverConfig = null;

            if (config != null)
            {
                // Every field, the password included, is copied into the package-layer settings
                // type; the argument order has to match that constructor.
                serverConfig = new Connectivity.Package.Util.MSMQSettingsContent(config.Url,
                                                                       config.PhysicalDir,
                                                                       config.OutgoingQueue,
                                                                       config.IncomingQueue,
                                                                       config.DeadQueue,
                                                                       config.User,
                                                                       config.Password,
                                                                       config.MachineName);
            }
            
            // Validation of the setting names happens in the package service, which throws
            // PackageException for an invalid one.
            m_erpService.SetMSMQConfiguration(serverConfig);
        }

        /// <summary>
        /// Tests the MSMQ settings and their configurations for connectivity.
        /// </summary>
        /// <param name="config">The MSMQSetting content parameter from the client</param>
        /// <returns>returns true if the connection is valid, false otherwise.</returns>
        [OperationContract]
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        public bool TestMSMQConfiguration(Connectivity.Web.Services.Objects.v16.MSMQSettingsContent config) 
        {
            // Same null handling as SetMSMQConfiguration: a null config is passed on as null
            // instead of being rejected here.
            Connectivity.Package.Util.MSMQSettingsContent serverConfig = null;

            if (config != null)
            {
                serverConfig = new Connectivity.Package.Util.MSMQSettingsContent(config.Url,
                                                                       config.PhysicalDir,
                                                                       config.OutgoingQueue,
                                                                       config.IncomingQueue,
                                                                       config.DeadQueue,
                                                                       config.User,
                                                                       config.Password,
                                                                       config.MachineName);
            }
            // Only the test result is returned; nothing is stored by this call.
            return m_erpService.TestMSMQConfiguration(serverConfig);
        }
        #endregion

        #region Methods for obtaining import and export systems.

        /// <summary>
        /// Checks if the current user has permission for an export operation.
        /// </summary>
        /// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with code CoreErrCodes.E_INVALIDSIGNOUT if the security token has expired</exception>
        /// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with code CoreErrCodes.E_ERPUSERHASNOEXPORTPERMISSION if the User doesn't have exoprt permissions</exception>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public void CheckExportPermissions() 
        {
            // This returns normally when the user may export and reports a missing permission or
            // an expired token only by throwing.
            m_erpService.CheckExportPermissions();
        }

        /// <summary>
        /// Checks if the current user has permission for an import operation.
        /// </summary>
        /// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with code CoreErrCodes.E_INVALIDSIGNOUT if the security token has expired</exception>
        /// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with code CoreErrCodes.E_ERPUSERHASNOIMPORTPERMISSION if the User doesn't have import permissions</exception>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public void CheckImportPermissions() 
        {
            // This returns normally when the user may import and reports a missing permission or
            // an expired token only by throwing.
            m_erpService.CheckImportPermissions();
        }

        /// <summary>
        /// Gets a list of all the import systems.
        /// </summary>
        /// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with code CoreErrCodes.E_INVALIDSIGNOUT if the security token has expired</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with code ERPServiceErrCodes.E_COULDNTGETIMPORTSYSTEMS on an exception</exception>
        /// <returns>List of all import systems</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.DataSystem[] GetAllImportSystems() 
        {
            // The package-layer list is converted into the web DataSystem array that the contract
            // returns.
            return (Objects.v16.DataSystem.ToArray(m_erpService.GetAllImportSystems()));
        }

        /// <summary>
        /// Gets a list of all the export systems.
        /// </summary>
        /// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with code CoreErrCodes.E_INVALIDSIGNOUT if the security token has expired</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with code ERPServiceErrCodes.E_COULDNTGETEXPORTSYSTEMS on an exception</exception>
        /// <returns>List of all export systems</returns>
        [OperationContract]
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.DataSystem[] GetAllExportSystems() 
        {
            return (Objects.v16.DataSystem.ToArray(m_erpService.GetAllExportSystems()));
        }

        /// <summary>
        /// Gets the import jobs for the current user based on the datasystem instance.
        /// </summary>
        /// <param name="sys">The datasystem instance whose import jobs need to be retrieved.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTGETIMPORTJOBS if there is an error obtaining the import jobs.</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with code ERPServiceErrCodes.E_USERDOESNTBELONGTODATASYSTEM if the user doesn't belong to the Datasystem</exception>
        /// <returns> Returns an array of import jobs</returns>
        [OperationContract]
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v18.ERPJob[] GetImportJobsByDataSystem(Connectivity.Web.Services.Objects.v16.DataSystem sys) 
        {
            Connectivity.Package.Objects.DataSystem serverSys = null;

            if (sys != null)
            {                
                // The client data system is mapped to the server type only when one is given; a
                // null sys is passed on as null.
                serverSys = Connectivity.Web.Services.Objects.v16.DataSystem.ToServerDataSystem(sys);
            }
            // Jobs are returned only for a data system the user belongs to; otherwise the package
            // service throws.
            return (Objects.v18.ERPJob.ToArray(m_erpService.GetImportJobsByDataSystem(serverSys)));
        }
        #endregion

        #region Methods for package opeartions.

        /// <summary>
        /// Creates a package from a physical file on the filesystem.
        /// </summary>
        /// <param name="fileFormat">The format of the data file being uploaded;.</param>
        /// <param name="mappingInfo">The MappingInfo containing the mapping information needed for creating the items and BOM</param>
        /// <param name="fileContents">The contents of the file.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTCREATEPACKAGE if the BOM could not be created.</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_PKGCOULDNOTBECREATED if the BOM could not be created.</exception>
        /// <returns>ItemsAndBOM.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract] 
        public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromFile(Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat, 
            Connectivity.Web.Services.Objects.v16.MappingInfo mappingInfo, byte[] fileContents) 
        {
            Connectivity.Package.Objects.MappingPair[] mappingPair = null;
            Connectivity.Package.Objects.MappingInfo mapInfo = null;  
            // The whole upload arrives in one request; a null fileContents makes the MemoryStream
            // constructor throw before any mapping work is done.
            System.IO.Stream fileStream = new System.IO.MemoryStream(fileContents);

             // Mapping is optional: with no MappingInfo or no pairs, mapInfo stays null and the
             // package service decides whether the file format needs it.
             if (mappingInfo != null && mappingInfo.MappingPair != null)
            {
                mappingPair = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
            }

            // mappingPair is only set in the block above, so this test and the one above both fail
            // when the client sends no pairs.
            if (mappingPair != null)
            {
                mapInfo = new Connectivity.Package.Objects.MappingInfo(mappingPair);
            }

           // The in-memory stream is handed to the package service, which parses it in the given
           // format.
           Connectivity.Package.Objects.PkgItemsAndBOM pkgItemsAndBOM = m_erpService.CreateItemsAndBOMFromFile(fileStream, 
               fileFormat, mapInfo);

            return new Web.Services.Objects.v16.PkgItemsAndBOM(pkgItemsAndBOM);
        }

        /// <summary>
        /// Create a package from a job by uploading the file part and processing the file to create the items and BOM.
        /// </summary>
        /// <param name="fileFormat">The format of the data file being uploaded.</param>
        /// <param name="mappingInfo">The MappingPair list, containing the mapping information.</param>
        /// <param name="uploadIdentifier">The GUID for the file identifier.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTCREATEPACKAGE if the BOM could not be created.</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_PKGCOULDNOTBECREATED if the BOM could not be created.</exception>
        /// <returns>Returns the items and BOM.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]        
        public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromUploadedFile(Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat, 
            Connectivity.Web.Services.Objects.v16.MappingInfo mappingInfo, System.Guid uploadIdentifier) 
        {
             Connectivity.Package.Objects.MappingPair[] mappingPair = null;
             Connectivity.Package.Objects.MappingInfo mapInfo = null;  

             // Same optional mapping handling as CreateItemsAndBOMFromFile.
             if (mappingInfo != null && mappingInfo.MappingPair != null)
             {
                 mappingPair = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
             }

             if (mappingPair != null)
             {
                 mapInfo = new Connectivity.Package.Objects.MappingInfo(mappingPair);
             }

            // The file is found by the GUID that UploadFilePart returned, so every part must have
            // been uploaded before this call.
            Connectivity.Package.Objects.PkgItemsAndBOM pkgItemsAndBOM = m_erpService.CreateItemsAndBOMFromUploadedFile(uploadIdentifier, fileFormat, mapInfo);
            return new Web.Services.Objects.v16.PkgItemsAndBOM(pkgItemsAndBOM);
        }

        /// <summary>
        /// Updates the items and BOM.
        /// This method returns a new instance of an object of class ItemsAndBOM with all the updated information.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="bom">The bom.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTUPDATEITEMSANDBOM on any exceptions</exception>
        /// <returns>Returns the updated new BOM</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract] 
       public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM UpdateItemsAndBOM(Connectivity.Web.Services.Objects.v16.ItemInfo[] items, 
           Connectivity.Web.Services.Objects.v16.BOMItemInfo bom) 
       {

            // The items are always converted; what happens with a null array depends on
            // ItemInfo.FromArray.
            Connectivity.Package.Objects.ItemInfo[] itemInfos = Connectivity.Web.Services.Objects.v16.ItemInfo.FromArray(items);
            Connectivity.Package.Objects.BOMItemInfo[] bomItemInfos = null;
            Connectivity.Package.Objects.BOMItemInfo bomItemInfo = null;
            // Every BOM built from client data starts with restriction status 0, because the
            // client type carries no restriction status.
            Connectivity.Package.Objects.RestrictionStatus restStatus = (Connectivity.Package.Objects.RestrictionStatus)0;

            // With no bom, null is passed on and only the items are updated.
            if (bom != null)
            {
               // Only the direct child list is converted here; any deeper nesting is handled by
               // BOMItemInfo.FromArray.
               bomItemInfos = Connectivity.Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
               bomItemInfo = new Connectivity.Package.Objects.BOMItemInfo(bomItemInfos, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, restStatus, bom.DetailID);
            }
           
            Connectivity.Package.Objects.PkgItemsAndBOM pkgItemsAndBOM = m_erpService.UpdateItemsAndBOM(itemInfos, 
                bomItemInfo);
            
            // The result is a new object with the updated values, not the objects the client sent.
            return new Web.Services.Objects.v16.PkgItemsAndBOM(pkgItemsAndBOM);
       }

        /// <summary>
        /// Commits the items and BOM to the Database. Returns a flag indicating whether this operation was a success or not.
        /// This returns a true of all the commits were a success, else it returns an array of ItemsAndBOM objects indicating the rejected objects..
        /// </summary>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTCOMMITITEMSANDBOM on a general exception.</exception>
        /// <param name="items">The items to be commited.</param>
        /// <param name="bom">The bom to be commited.</param>
        /// <param name="sys">The data system details.</param>
        /// <param name="job">The job to be commited if any.</param>
        /// <returns>ItemsAndBom if all the commits were a success, else it returns an array with 
        /// hte rejected objects, so that they can be send back to the client for modification and then it can retry again.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract] 
       public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CommitItemsAndBOM(Connectivity.Web.Services.Objects.v16.ItemInfo[] items, 
           Connectivity.Web.Services.Objects.v16.BOMItemInfo bom, Connectivity.Web.Services.Objects.v16.DataSystem sys, 
           Connectivity.Web.Services.Objects.v18.ERPJob job) 
       {
            Connectivity.Package.Objects.ItemInfo[] itemInfos = Connectivity.Web.Services.Objects.v16.ItemInfo.FromArray(items);
             // Unlike UpdateItemsAndBOM, bom is not checked for null here, so it has to be
             // present.
             Connectivity.Package.Objects.BOMItemInfo[] bomItemInfos = Connectivity.Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
             // The restriction status is reset to 0, the same as in the other BOM conversions.
             Connectivity.Package.Objects.RestrictionStatus restStatus = (Connectivity.Package.Objects.RestrictionStatus)0;
             Connectivity.Package.Objects.BOMItemInfo bomItemInfo = new Connectivity.Package.Objects.BOMItemInfo(bomItemInfos, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, restStatus, bom.DetailID);            
             Connectivity.Package.Objects.DataSystem spDataSystem = null;
             Connectivity.Package.Objects.Job spJob = null;

             // The data system and the job are optional; when they are missing, null is passed to
             // the commit.
             if (sys != null)
             {
                spDataSystem = Connectivity.Web.Services.Objects.v16.DataSystem.ToServerDataSystem(sys);
             }

             if (job != null)
             {                 
                 // The job is rebuilt field by field; the argument order has to match the Job
                 // constructor.
                 spJob = new Connectivity.Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType, job.Description, job.PackageUri, job.Items, job.CreateDateTime);
             }

            // Rejected items come back in the result so the client can correct them and commit
            // again.
            Connectivity.Package.Objects.PkgItemsAndBOM pkgItemsAndBOM = m_erpService.CommitItemsAndBOM(itemInfos, 
                bomItemInfo, spDataSystem, spJob);

            return new Web.Services.Objects.v16.PkgItemsAndBOM(pkgItemsAndBOM);
       }
      
        /// <summary>
        /// Gets the items and BOMs from a array of item IDs at the server end and sends it to the Client.
        /// </summary>
        /// <param name="itemIDs">The collection of the item IDs to be exported</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTGETITEMSANDBOMSFROMITEMIDS on any exceptions</exception>
        /// <returns>Returns the list of ItemsAndBOM Objects</returns>
       [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
       [OperationContract] 
        public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM GetItemsAndBOMsFromItemIds(long[] itemIDs) 
        {
            // The ID array goes straight to the package service; empty or null arrays are handled
            // there.
            Connectivity.Package.Objects.PkgItemsAndBOM pkgItemsAndBOM = m_erpService.GetItemsAndBOMsFromItemIds(itemIDs);

            return new Web.Services.Objects.v16.PkgItemsAndBOM(pkgItemsAndBOM);
        }

        /// <summary>
        /// Interface function to add a package to the Data folder from the service end
        /// The function takes as input parameters - the list of items, their bom information, fileFormat to specify ,If fileFormat is 
        /// PIPEDELIMITED then it uses the mapping information that is passed as a parameter, else ignores the mapping info.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="bom">The bom.</param>
        /// <param name="fileFormat">The file format.</param>
        /// <param name="mappingInfo">The mapping info.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTCREATEPACKAGE if there is an exception</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_MAPPINGINFONOTENOUGH if the mapping info is not enough</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_INVALIDFILEFORMAT if the file format is not PIPEDELIMITED or XML</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_PKGCOULDNOTBECREATED if the package could not be created</exception>
        /// <returns>Returns the URI of the created package</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.PackageContent AddPackageFromItemsAndBOM(Connectivity.Web.Services.Objects.v16.ItemInfo[] items, 
            Connectivity.Web.Services.Objects.v16.BOMItemInfo bom, Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat, 
            Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo) 
        {

            Connectivity.Package.Objects.ItemInfo[] itemInfos = null;
            Connectivity.Package.Objects.BOMItemInfo bomItemInfo = null;
            Connectivity.Package.Objects.MappingPair[] mappingInfoPair = null;

            // ConvertPackageObjs reads bom.PkgChildbomInfo without a null check, so bom must not
            // be null.
            ConvertPackageObjs(items, out itemInfos, bom, out bomItemInfo, mappingInfo, out mappingInfoPair);
            // packageName is passed by ref and filled by the package service; the empty string is
            // only its initial value.
            string packageName = "";
            // The mapping pairs are used only for PIPEDELIMITED output; other formats ignore them.
            Connectivity.Package.Util.PackageContent pkgContent = m_erpService.AddPackageFromItemsAndBOM(ref packageName, itemInfos, bomItemInfo, fileFormat, mappingInfoPair);

            return new Web.Services.Objects.v16.PackageContent(pkgContent);
        }

        /// <summary>
        /// Interface function to download a package to the Data folder from the service end
        /// The function takes as input parameters - the list of items, their bom information, fileFormat to specify ,If fileFormat is 
        /// PIPEDELIMITED then it uses the mapping information that is passed as a parameter, else ignores the mapping info.
        /// </summary>
        /// <param name="items">List of items that are to be downloaded.</param>
        /// <param name="bom">Bill of material for the item.</param>
        /// <param name="fileFormat">Parameter to identify the file format (PIPEDELIMITED, XML)</param>
        /// <param name="mappingInfo">Mapping info in case of PIPEDELIMITED file format</param>
        /// <param name="fileContents">The content of the downloaded file.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTCREATEPACKAGE if there is an exception</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_MAPPINGINFONOTENOUGH if the mapping info is not enough</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_INVALIDFILEFORMAT if the file format is not PIPEDELIMITED or XML</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_PKGCOULDNOTBECREATED if the package could not be created</exception>
        /// <returns>Returns the name of the created package</returns>
        [OperationContract]
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        public string DownloadPackage(Connectivity.Web.Services.Objects.v16.ItemInfo[] items, Connectivity.Web.Services.Objects.v16.BOMItemInfo bom, 
            Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat, Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo,
            out byte[] fileContents) 
        {
            Connectivity.Package.Objects.ItemInfo[] itemInfos = null;
            Connectivity.Package.Objects.BOMItemInfo bomItemInfo = null;
            Connectivity.Package.Objects.MappingPair[] mappingInfoPair = null;

            // The same conversion as AddPackageFromItemsAndBOM, so bom must not be null here
            // either.
            ConvertPackageObjs(items, out itemInfos, bom, out bomItemInfo, mappingInfo, out mappingInfoPair);
            string packageName = "";
            // The package service sets packageName through the ref argument, and that name is what
            // the method returns.
            Stream downloadStream = m_erpService.DownloadPackage(ref packageName, itemInfos, bomItemInfo, fileFormat, mappingInfoPair);
            // The whole package is loaded into memory and the stream is closed by the conversion.
            ConvertFileStreamToByteArray(downloadStream, out fileContents);

            return packageName;
        }

        /// <summary>
        /// Convert the Package Objects(to avoid exceposing the Pacakge.Objects to the web service
        /// </summary>
        /// <param name="items">List of items that are to be downloaded.</param>
        /// <param name="itemInfos">Item Info from the Server end.</param>
        /// <param name="bom">Bill of material at the client end.</param>
        /// <param name="bomItemInfo">Bill of material at the server end</param>
        /// <param name="mappingInfo">Mapping info in case of PIPEDELIMITED file format</param>
        /// <param name="mappingInfoPair">Mapping info pair in case of PIPEDELIMITED file format</param>
        private void ConvertPackageObjs(Connectivity.Web.Services.Objects.v16.ItemInfo[] items, out Connectivity.Package.Objects.ItemInfo[] itemInfos,
            Connectivity.Web.Services.Objects.v16.BOMItemInfo bom,
            out Connectivity.Package.Objects.BOMItemInfo bomItemInfo, Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo, out Connectivity.Package.Objects.MappingPair[] mappingInfoPair)
        {
            // The rest of the conversion runs only after the items have been converted.
            itemInfos = Connectivity.Web.Services.Objects.v16.ItemInfo.FromArray(items);
            Connectivity.Package.Objects.BOMItemInfo[] bomItemInfos = Connectivity.Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
            // Restriction status 0 again, since the client BOM type does not carry one.
            Connectivity.Package.Objects.RestrictionStatus restStatus = (Connectivity.Package.Objects.RestrictionStatus)0;
            bomItemInfo = new Connectivity.Package.Objects.BOMItemInfo(bomItemInfos, bom.ItemIndex, bom.Quantity,
                bom.Level, bom.Succeed, restStatus, bom.DetailID);

            // Out parameters must be assigned on every path, so the mapping pairs default to null
            // when the client sends none.
            mappingInfoPair = null;
            if (mappingInfo != null)
            {
                mappingInfoPair = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo);
            }
        }

        /// <summary>
        /// Interface function to add a package to the Data folder from the service end.
        /// </summary>
        /// <param name="fileContents">The file contents.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTADDPACKAGE if there is an exception</exception>
        /// <returns>Returns the URI of the created package</returns>        
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.PackageContent AddPackage(byte[] fileContents) 
        {
            System.IO.Stream pkgStream = null;

            // A null upload is not rejected here; a null stream is passed on and the package
            // service raises the error.
            if (fileContents != null)
            {
                pkgStream = new System.IO.MemoryStream(fileContents);
            }
            
            Connectivity.Package.Util.PackageContent packageContent = m_erpService.AddPackage(pkgStream);
            return new Web.Services.Objects.v16.PackageContent(packageContent);
        }

        /// <summary>
        /// Function used to add a package to the Data folder at the service end, the functionality, uploading the file is done first
        /// </summary>
        /// <param name="uploadIdentifier"> The GUID of the upload file part that is to be added as a 
        /// package to the vault data folder, this function takes the               
        /// uploaded file and renames it to a unique Id, adds the unique id to the DB and also copies the file to 
        /// the data folder in the vault.</param>        
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTADDPACKAGE if there is an exception</exception>
		/// <returns>Returns a PackageContent instance containing the details of the file that has been uploaded to the server</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.PackageContent AddUploadedPackage(System.Guid uploadIdentifier) 
        {
            // The parts sent with this GUID are combined into a package by the package service.
            Connectivity.Package.Util.PackageContent pkgContent = m_erpService.AddUploadedPackage(uploadIdentifier);

            return new Web.Services.Objects.v16.PackageContent(pkgContent);
        }

        /// <summary>
        /// Upload a part of the package to the external data folder.
        /// </summary>
        /// <param name="uploadIdentifier">The unique GUID of the upload process that we want to use.  Leave as blank if starting a new upload.</param>
        /// <param name="filePart">Part of the file.  Can be any byte stream.  We recommend it being in a 1MB size.</param>
        /// <returns>Returns the GUID of the upload attempt.</returns>
        [OperationContract]
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        public System.Guid UploadFilePart(System.Guid uploadIdentifier, byte[] filePart)
        {
            // A null filePart makes the MemoryStream constructor throw before the package service
            // is called.
            MemoryStream filePartStream = new MemoryStream(filePart);
            // uploadIdentifier is passed by ref: on the first part the client sends an empty GUID
            // and the package service returns the one to use for every later part.
            m_erpService.UploadFilePart(filePartStream, ref uploadIdentifier);

            // The client has to send this returned GUID with the next part and with
            // AddUploadedPackage.
            return uploadIdentifier;
        }

        /// <summary>
        /// Deletes the package from the Data folder, takes the name of the package as a parameter.
        /// </summary>
        /// <param name="name">The name of the package to be deleted.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_FILENOTFOUND if there is an exception</exception>
        [OperationContract]
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        public void DeletePackage(string name) 
        {
            // A missing package is reported by the package service as E_FILENOTFOUND.
            m_erpService.DeletePackage(name);
        }

        /// <summary>
        /// Get all the packages in the Data folder as an Array, this function takes no parameters
        /// </summary>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTGETALLPACKAGES if there is an exception</exception>
        /// <returns>Returns a list of Package URIs in the Vault</returns>
        [OperationContract]
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.PackageContent[] GetAllPackages() 
        {
            System.Collections.Generic.List<Connectivity.Package.Util.PackageContent> pkgContentList = m_erpService.GetAllPackages();
            // The list is converted into the web PackageContent array.
            return Connectivity.Web.Services.Objects.v16.PackageContent.ToArray(pkgContentList);
        }

        /// <summary>
        /// Function to download the file from the Vault Data folder. Takes the name of the file as a parameter.
        /// </summary>
        /// <param name="name">Name of the package to be downloaded.</param>
        /// <param name="fileContents">The content of the downloaded file.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_FILENOTFOUND if there is an exception</exception>
        /// <returns>Returns the details of the downloaded package</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.PackageContent DownloadFile(string name, out byte[] fileContents) 
        {
            // The package descriptor carries an open stream, which is read below.
            Connectivity.Package.Util.PackageContent package = m_erpService.DownloadFile(name);
            // The whole file is loaded into memory and package.Stream is closed before the
            // descriptor is returned, so the returned content must not rely on that stream.
            ConvertFileStreamToByteArray(package.Stream, out fileContents);

            return new Web.Services.Objects.v16.PackageContent(package);
        }

        /// <summary>
        /// Downloads the file part.
        /// </summary>
        /// <param name="name">The name of the package that needs to be downloaded.</param>
        /// <param name="firstByte">The first byte.</param>
        /// <param name="lastByte">The last byte.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_FILENOTFOUND if the file was not found</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the firstByte value is less than zero</exception>
        /// <returns>Returns the part of the file specified in bytes.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public byte[] DownloadFilePart(string name, long firstByte, long lastByte) 
        {
            {
                byte[] fileContents = null;

                // The range is cut by the package service; a negative firstByte gives
                // ArgumentOutOfRangeException, and the using statement disposes the part stream.
                using (System.IO.Stream fileStream = m_erpService.DownloadFilePart(name, firstByte, lastByte))
                {
                    // The array is sized from the length of the part stream, not from lastByte
                    // minus firstByte, so a range that runs past the end of the file gives a
                    // shorter array.
                    fileContents = new byte[fileStream.Length];
                    int position = 0;
                    // A smaller block size is used here than in ConvertFileStreamToByteArray; for
                    // example a 2500-byte part is read as 1024, 1024 and 452 bytes.
                    int blockSize = 1024;

                    while (position < fileStream.Length)
                    {
                        if (fileStream.Length - position < blockSize)
                        {
                            blockSize = (int)fileStream.Length - position;
                        }

                        // Short reads are allowed; position advances by the bytes actually read.
                        position += fileStream.Read(fileContents, position, blockSize);
                    }

                    return fileContents;
                }
            }
        }

        /// <summary>
        /// SendEmail method to send email to a recipient from a mail account.Takes the recipient, sender, email body, subject, optional attachments etc.
        /// as parameters.
        /// </summary>
        /// <param name="recipient">Recipient of the email, the email address to which the email has to be sent to.</param>
        /// <param name="sender">Sender of the email, the email id of the sender as we as the account from which the 
        /// email has to be sent.</param>
        /// <param name="subject">Subject of the email.</param>
        /// <param name="body">Body of the email.</param>
        /// <param name="attachments">Attachments to the email.(optional parameter)</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_ATTACHMENTSDOESNTMATCH if attachments is null and file content is not null</exception>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public void SendEmail(string recipient, string sender, string subject, string body,
            string[] attachments, byte[][] fileContents) 
        {
            // A null array counts as zero entries, so null attachments with null contents means a
            // mail with no attachments.
            int count = fileContents != null ? fileContents.Length : 0;
            // Names and contents are matched by index, so the two arrays must have the same
            // length; a mismatch is rejected before anything is sent.
            if ((attachments != null ? attachments.Length : 0) != count)
            {
                throw new Connectivity.Package.Util.PackageException(ERPServiceErrCodes.E_ATTACHMENTSDOESNTMATCH);
            }

            Connectivity.Core.Util.EmailAttachment[] mailAttachment = null;
            // With no attachments, null is passed on rather than an empty array.
            if (count > 0)
            {
                mailAttachment = new Connectivity.Core.Util.EmailAttachment[count];

                for (int pos = 0; pos < count; pos++)
                {
                    // A null entry inside fileContents makes the MemoryStream constructor throw.
                    System.IO.Stream fileAttachmentStream = new System.IO.MemoryStream(fileContents[pos]);
                    string attachmentName = attachments[pos];
                    // Each attachment gets its name from the matching position in attachments.
                    mailAttachment[pos] = new Connectivity.Core.Util.EmailAttachment(fileAttachmentStream, attachmentName);
                }                
            }
            m_erpService.SendEmail(recipient, sender, subject, body, mailAttachment);
        }
        #endregion

        #region Methods for data preview opeartions.

        /// <summary>
        /// Gets a data summary from file like the number of items and type of items, default category and the list of items parsed.
        /// </summary>
        /// <param name="fileFormat">The format of the data in the file.</param>
        /// <param name="fileContent">the content of the uploaded file.</param>
        /// <exception cref="PackageException">Propogates all the exceptions from the Packadge Class backe to the calling code.</exception>
        /// <exception cref="CoreException">Propogates all the exceptions from the Core Class backe to the calling code.</exception>
        /// <returns>The PreviewInfo.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.PreviewInfo GetPreviewInfoFromFile(Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat, byte[] fileContent) 
        {
            // The whole file arrives in the request; a null fileContent throws in the MemoryStream
            // constructor.
            Stream fileStream = new MemoryStream(fileContent);
            return new Web.Services.Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromFile(fileStream, fileFormat));
        }  
    
        /// <summary>
        /// Gets a preview summary of the items and BOM from an uploaded file.
        /// </summary>
        /// <param name="fileFormat">The format of the download data.</param>
        /// <param name="uploadIdentifier">The unique GUID of the uploaded file.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_UNABLETOGETJOBPREVIEW if the request could not be performed.</exception>
		/// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with CoreErrCodes.E_COULDNOTGETITEMATTRIBUTES if there is an error obtaining the item attributes.</exception>
		/// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with CoreErrCodes.E_COULDNOTGETITEMPROPERTIES if there is an error obtaining the item properties.</exception>
        /// <returns>Returns the PreviewInfo.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.PreviewInfo GetPreviewInfoFromUploadedFile(Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat, System.Guid uploadIdentifier) 
        {
            // The preview reads the file uploaded with this GUID through UploadFilePart; note that
            // the argument order here differs from the web method's signature.
            return new Web.Services.Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromUploadedFile(uploadIdentifier, fileFormat));
        }

        /// <summary>
        /// Gets a preview summary of the items and BOM from an import job that has been uploaded to the server.
        /// </summary>
        /// <param name="job">The job object generated when the request was posted to the server.</param>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTGETIMPORTJOBSPREVIEW if there an error while retrieving the preview information.</exception>
		/// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with CoreErrCodes.E_COULDNOTGETITEMATTRIBUTES if there is an error obtaining the item attributes.</exception>
		/// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with CoreErrCodes.E_COULDNOTGETITEMPROPERTIES if there is an error obtaining the item properties.</exception>
        /// <returns>Returns the PreviewInfo.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public Connectivity.Web.Services.Objects.v16.PreviewInfo GetPreviewInfoFromJob(Connectivity.Web.Services.Objects.v18.ERPJob job) 
        {
            Connectivity.Package.Objects.Job spJob = null;
            if (job != null)
            {
                // The job is rebuilt the same way as in CommitItemsAndBOM; a null job is passed on
                // as null.
                spJob = new Connectivity.Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType, job.Description, job.PackageUri, job.Items, job.CreateDateTime);
            }

            return new Web.Services.Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromJob(spJob));
        }

        #endregion

        #region Special functions

        /// <summary>
        /// Exports items and BOM together.
        /// This function call has the same effect as combining all the following function calls into one call from client:-
        /// AddPackageFromItemsAndBOM()
        /// DownloadFilePart()
        /// DownloadPackage()
        /// </summary>
        /// <param name="items">The item list.</param>
        /// <param name="bom">The bill of materials.</param>
        /// <param name="sys">Details of the export system.</param>
        /// <param name="mappingInfo">Mapping pair if any, will be null in case of XML files.</param>
        /// <exception cref="Connectivity.Core.Exceptions.CoreException">Thrown with CoreErrCodes.E_BOMALLOWSNULL if the bill of materials is null.</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_PKGCOULDNOTBECREATED if the BOM could not be created.</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_MAPPINGINFONOTENOUGH if the mapping info is not enough.</exception>
        /// <exception cref="Connectivity.Package.Util.PackageException">Thrown with ERPServiceErrCodes.E_COULDNOTEXPORTCOMPLETEPKG if the export could not finish properly.</exception>
        /// <returns>Returns the result of the export operation</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract]
        public bool ExportItemsAndBOM(Connectivity.Web.Services.Objects.v16.ItemInfo[] items, 
            Connectivity.Web.Services.Objects.v16.BOMItemInfo bom, 
            Connectivity.Web.Services.Objects.v16.DataSystem sys, 
            Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo) 
        {
            // A null BOM is rejected first.
            if (bom == null)
            {
                throw new CoreException(CoreErrCodes.E_BOMALLOWSNULL);
            }

            Connectivity.Package.Objects.ItemInfo[] itemInfos = Web.Services.Objects.v16.ItemInfo.FromArray(items);
            // The child entries are copied into childBOMInfoList, but that list is not read again
            // in this method.
            System.Collections.ArrayList childBOMInfoList = new System.Collections.ArrayList();
            // A null PkgChildbomInfo adds nothing.
            for (int i = 0; bom.PkgChildbomInfo != null && i < bom.PkgChildbomInfo.Length; i++)
            {
                childBOMInfoList.Add(bom.PkgChildbomInfo[i]);
            }            
            Connectivity.Package.Objects.BOMItemInfo[] bomItemInfos = Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
            Connectivity.Package.Objects.RestrictionStatus restStatus = (Connectivity.Package.Objects.RestrictionStatus)0;
            // The BOM carries restriction status 0, the same as in the other conversions.
            Connectivity.Package.Objects.BOMItemInfo bomItemInfo = new Connectivity.Package.Objects.BOMItemInfo(bomItemInfos, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, restStatus, bom.DetailID);

            Connectivity.Package.Objects.DataSystem serverSys = null;
            if (sys != null)
            {
                serverSys = Connectivity.Web.Services.Objects.v16.DataSystem.ToServerDataSystem(sys);
            }

            // The pairs stay null for XML exports, which do not use a mapping.
            Connectivity.Package.Objects.MappingPair[] pairs = null;
            if (mappingInfo != null)
            {
                pairs = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo);
            }

            // The package service builds, downloads and exports the package in one call and
            // returns true or false.
            return m_erpService.ExportItemsAndBOM(itemInfos, bomItemInfo, serverSys, pairs);
        }

        /// <summary>
        /// Gets the items and BOM from the import job.
        /// The call has the same effect as combining the following function calls into one :-
        /// DownloadJob()
        /// UploadFilePart()
        /// CreateItemsAndBOMFromFile()
        /// </summary>
        /// <param name="job">The import job for which the items and BOM is to be fetched.</param>
        /// <param name="mappingInfo">The mapping information list.</param>
        /// <exception cref="PackageException">Thrown with code ERPServiceErrCodes.E_COULDNOTCREATEITEMSANDBOMFROMJOB if any error occurs.</exception>
        /// <returns>List of items and BOM.</returns>
        [SoapHeaderAttribute("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Direction = SoapHeaderDirection.In)]
        [OperationContract] 
        public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromJob(Connectivity.Web.Services.Objects.v18.ERPJob job,
            Connectivity.Web.Services.Objects.v16.MappingInfo mappingInfo) 
        {
            Connectivity.Package.Objects.Job spJob = null;
            if (job != null)
            {
                // A null job is passed on as null; whether that is rejected is decided by the
                // package service.
                spJob = new Connectivity.Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name,
                    job.JobType, job.Description, job.PackageUri,
                                     job.Items, job.CreateDateTime);
            }

            Connectivity.Package.Objects.MappingPair[] mapPair = null;
            Connectivity.Package.Objects.MappingInfo mapInfo = null;

            // Here the MappingInfo is built in the same block that converts the pairs, so mapInfo
            // is non-null exactly when mapPair is.
            if (mappingInfo != null && mappingInfo.MappingPair != null)
            {
                mapPair = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
                mapInfo = new Connectivity.Package.Objects.MappingInfo(mapPair);
            }

            // Both branches do the same thing, since mapInfo is already null whenever mapPair is
            // null.
            if (mapPair != null)
            {
                return new Web.Services.Objects.v16.PkgItemsAndBOM(m_erpService.CreateItemsAndBOMFromJob(spJob, mapInfo));
            }
            else
            {
                return new Web.Services.Objects.v16.PkgItemsAndBOM(m_erpService.CreateItemsAndBOMFromJob(spJob, null));
            }
        }
        
        #endregion
    }
}
