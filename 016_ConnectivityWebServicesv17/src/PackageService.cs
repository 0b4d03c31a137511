/*
 * Exposes a SOAP service contract that adapts version-16 web-service data objects to and from a
 * server-side package API. Each operation converts its incoming arguments into server objects,
 * often only when they are non-null. It then calls the one static API instance and wraps the
 * result in a v16 object. Streams returned by the server are copied into byte arrays so they can
 * travel in the reply. Large files can move in pieces: UploadFilePart passes each part and an
 * upload identifier to the server and returns the identifier it ends with, which the "Uploaded"
 * operations accept, while DownloadFilePart returns one byte range at a time. The only state is
 * the static API instance shared by every request.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Activation;
using System.Transactions;
using System.IO;

using Connectivity.Server.Common.Extensions;

using CPCErpService   = Connectivity.Package.Services;
using CPCMappingPair  = Connectivity.Package.Objects.MappingPair;
using CPCPackageServiceAPI = Connectivity.Package.Services.PackageService;

using CoreException   = Connectivity.Core.Exceptions.CoreException;
using CoreErrCodes    = Connectivity.Core.Exceptions.CoreErrCodes;

using V16MappingPair = Connectivity.Web.Services.Objects.v16.MappingPair;

using PackageException   = Connectivity.Package.Util.PackageException;
using PackageErrCodeList = Connectivity.Core.Exceptions.ERPServiceErrCodes;

using TextFile    = System.IO.File;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// XmlSerializerFormat makes the service use XmlSerializer rather than the data-contract
    /// serializer, so the v16 objects are shaped on the wire by their XML serialization attributes.
    /// Allowed compatibility lets the service run with or without ASP.NET compatibility mode. The
    /// namespace here is the same literal used as the prefix of every Action URI below, so clients
    /// bind against it and all of them must change together.
    /// </summary>
    [XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/PackageService/11/15/2011/")]
    [ServiceContract(Namespace = "http://AutodeskDM/Services/PackageService/11/15/2011/", Name = "PackageService")]
    public class PackageService
    {
        #region Public Members

        /// <summary>
        /// Created once when the type is initialized and shared by every instance of this class, so
        /// every request handled by this service goes through the same API object.
        /// </summary>
        protected static CPCPackageServiceAPI m_erpService = new CPCPackageServiceAPI();

        // These are used by the KeyGeneration API
        protected const string m_ServiceName = "PackageService";
        protected const string m_ServiceSignatureChange = "11/15/2011";

        /// <summary>
        /// Repeats the contract namespace for code that needs it as a value. Because it is a public
        /// const, its value is compiled into referencing assemblies, which must be rebuilt if it
        /// changes.
        /// </summary>
        public const string UriUID = @"http://AutodeskDM/Services/PackageService/11/15/2011/";

        /// <summary>
        /// Copies a stream whole into a new array sized from the stream's Length, so the stream
        /// must report a length. The copy reads in chunks of at most 32768 bytes and advances by
        /// the count each Read actually returns, because Read may deliver fewer bytes than asked.
        /// The stream is closed at the end, so the caller hands over ownership and must not use it
        /// afterwards.
        /// </summary>
        private void ConvertFileStreamToByteArray(Stream fileStream, out byte[] fileContents)
        {
            fileContents = new byte[fileStream.Length];
            int currentPos = 0;
            // Upper bound for one Read call. It shrinks only for the final, shorter chunk.
            int remainingLen = 32768;

            while (currentPos < fileStream.Length)
            {
                // Clamps the last request to the bytes still missing. Example: Length 70000 gives
                // reads of 32768 and 32768, then remainingLen becomes 70000 − 65536 = 4464.
                if (fileStream.Length - currentPos < remainingLen)
                {
                    remainingLen = (int)(fileStream.Length - currentPos);
                }
                // Advancing by the returned count, not by remainingLen, keeps currentPos accurate
                // when a read comes back short.
                currentPos += fileStream.Read(fileContents, currentPos, remainingLen);
            }

            // Closing here is what releases server-side streams for DownloadPackage and
            // DownloadFile, since neither caller closes them.
            fileStream.Close();
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetMSMQConfiguration")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.MSMQSettingsContent GetMSMQConfiguration()
        {
            // Wraps the server's settings object in its v16 counterpart for serialization.
            return new Objects.v16.MSMQSettingsContent(m_erpService.GetMSMQConfiguration());
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/SetMSMQConfiguration")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public void SetMSMQConfiguration(Objects.v16.MSMQSettingsContent config)
        {
            // A null config is passed through as null instead of being rejected. Otherwise every
            // field, including User and Password, is copied by position into the server settings
            // type, so the constructor argument order must match.
            Package.Util.MSMQSettingsContent convertedConfig = null;
            if (config != null)
            {
                convertedConfig = new Package.Util.MSMQSettingsContent(config.Url, config.PhysicalDir, config.OutgoingQueue, 
                config.IncomingQueue, config.DeadQueue, config.User, config.Password, config.MachineName);
            }
            m_erpService.SetMSMQConfiguration(convertedConfig);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/TestMSMQConfiguration")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public bool TestMSMQConfiguration(Objects.v16.MSMQSettingsContent config)
        {
            // Uses the same field-by-field conversion as SetMSMQConfiguration. A field added to
            // the settings must be added in both places, or the test would check different values
            // than the ones saved.
            Package.Util.MSMQSettingsContent convertedConfig = null;
            if (config != null)
            {
                convertedConfig = new Package.Util.MSMQSettingsContent(config.Url, config.PhysicalDir, config.OutgoingQueue,
                config.IncomingQueue, config.DeadQueue, config.User, config.Password, config.MachineName);
            }

            // Returns the server's verdict unchanged. Any failure beyond a false result can reach
            // the client only as an exception fault.
            return (m_erpService.TestMSMQConfiguration(convertedConfig));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/CheckExportPermissions")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public void CheckExportPermissions()
        {
            // The method returns nothing, so the outcome of the server's permission check reaches
            // the client only if that call throws.
            m_erpService.CheckExportPermissions();
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/CheckImportPermissions")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public void CheckImportPermissions()
        {
            // Same pattern as the export check: the client learns the outcome only through an
            // exception.
            m_erpService.CheckImportPermissions();
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetAllImportSystems")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.DataSystem[] GetAllImportSystems()
        {
            // Converts the server's collection into a v16 array for the reply.
            return Objects.v16.DataSystem.ToArray(m_erpService.GetAllImportSystems());
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetAllExportSystems")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.DataSystem[] GetAllExportSystems()
        {
            return Objects.v16.DataSystem.ToArray(m_erpService.GetAllExportSystems());
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetImportJobsByDataSystem")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.ERPJob[] GetImportJobsByDataSystem(Objects.v16.DataSystem sys)
        {
            // A null data system is passed to the server as null rather than being converted.
            Package.Objects.DataSystem convertedSystem = (sys != null) ? Objects.v16.DataSystem.ToServerDataSystem(sys) : null;

            return Objects.v16.ERPJob.ToArray(m_erpService.GetImportJobsByDataSystem(convertedSystem));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/CreateItemsAndBOMFromFile")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromFile(Objects.v16.DataFileFormat fileFormat, Objects.v16.MappingInfo mappingInfo, Byte[] fileContents)
        {
            // Parses an uploaded file into items and a BOM. MemoryStream throws
            // ArgumentNullException on a null array, so fileContents is required, and the stream
            // is built before the mapping checks. fileFormat goes to the server unchanged.
            Package.Objects.MappingPair[] convertedMappingPair  = null;
            Package.Objects.MappingInfo convertedMappingInfo  = null;
            Stream fileStream = new MemoryStream(fileContents);
            
            // Mapping is optional. Without a MappingInfo or its pair array, the server gets a null
            // mapping.
            if ((mappingInfo != null) && (mappingInfo.MappingPair != null))
            {
                convertedMappingPair = Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
            }

            // The wrapper is built only if conversion produced an array, so a null result from
            // FromArray also leads to a null mapping.
            if (convertedMappingPair != null)
            {
                convertedMappingInfo = new Package.Objects.MappingInfo(convertedMappingPair);
            }

            Package.Objects.PkgItemsAndBOM itemsAndBOM = m_erpService.CreateItemsAndBOMFromFile(fileStream, fileFormat, convertedMappingInfo);
            return new Objects.v16.PkgItemsAndBOM(itemsAndBOM);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/CreateItemsAndBOMFromUploadedFile")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromUploadedFile(Objects.v16.DataFileFormat fileFormat, Objects.v16.MappingInfo mappingInfo, Guid uploadIdentifier)
        {
            // Same as CreateItemsAndBOMFromFile, except the file is named by the upload identifier
            // from earlier UploadFilePart calls instead of arriving in the request.
            Package.Objects.MappingPair[] convertedMappingPair = null;
            Package.Objects.MappingInfo convertedMappingInfo = null;

            if ((mappingInfo != null) && (mappingInfo.MappingPair != null))
            {
                convertedMappingPair = Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
            }

            if (convertedMappingPair != null)
            {
                convertedMappingInfo = new Package.Objects.MappingInfo(convertedMappingPair);
            }

            Package.Objects.PkgItemsAndBOM itemsAndBOM = m_erpService.CreateItemsAndBOMFromUploadedFile(uploadIdentifier, fileFormat, convertedMappingInfo);
            return new Objects.v16.PkgItemsAndBOM(itemsAndBOM);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/UpdateItemsAndBOM")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PkgItemsAndBOM UpdateItemsAndBOM(Objects.v16.ItemInfo[] items, Objects.v16.BOMItemInfo bom)
        {
            // Items are converted with no null check. The bom is optional here, and a null bom
            // reaches the server as null.
            Package.Objects.ItemInfo[] convertedItems = Objects.v16.ItemInfo.FromArray(items);
            Package.Objects.BOMItemInfo[] subItems = null;
            Package.Objects.BOMItemInfo convertedBom = null;
            // A new, default RestrictionStatus is always attached, so the client cannot set
            // restriction status through this call.
            Package.Objects.RestrictionStatus restrictionStatus = new Package.Objects.RestrictionStatus();
            if (bom != null)
            {
                // Converts the child BOM entries. The root is rebuilt around them below.
                subItems = Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
                // The argument order (children, index, quantity, level, succeed, restriction,
                // detail id) must match the server constructor. The same construction appears in
                // CommitItemsAndBOM, ConvertPackageObjs and ExportItemsAndBOM.
                convertedBom = new Package.Objects.BOMItemInfo(subItems, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, restrictionStatus, bom.DetailID);
            }

            return new Objects.v16.PkgItemsAndBOM(m_erpService.UpdateItemsAndBOM(convertedItems, convertedBom));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/CommitItemsAndBOM")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PkgItemsAndBOM CommitItemsAndBOM(Objects.v16.ItemInfo[] items, Objects.v16.BOMItemInfo bom, Objects.v16.DataSystem sys, Objects.v16.ERPJob job)
        {
            Package.Objects.ItemInfo[] convertedItems = Objects.v16.ItemInfo.FromArray(items);
            // Unlike UpdateItemsAndBOM, this method reads bom's members without a null check, so a
            // non-null bom is required.
            Package.Objects.BOMItemInfo[] subItems = Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
            Package.Objects.RestrictionStatus restrictionStatus = new Package.Objects.RestrictionStatus();
            Package.Objects.BOMItemInfo convertedBom = new Package.Objects.BOMItemInfo(subItems, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, restrictionStatus, bom.DetailID);
            // Uses the instance form of ToServerDataSystem, while other methods call the static
            // form. Either way, a null system is passed to the server as null.
            Package.Objects.DataSystem convertedSystem = (sys != null) ? sys.ToServerDataSystem() : null;
            Package.Objects.Job convertedJob = null;

            if (job != null)
            {
                // Copies the job field by field into the server Job. The same copy appears in
                // GetPreviewInfoFromJob and CreateItemsAndBOMFromJob, so all three must change
                // together.
                convertedJob = new Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType,
                job.Description, job.PackageUri, job.Items, job.CreateDateTime);
            }
            // All four converted arguments go to the server in one call, and its result is
            // returned wrapped.
            Package.Objects.PkgItemsAndBOM commitedItemsAndBOM = m_erpService.CommitItemsAndBOM(convertedItems, convertedBom, convertedSystem, convertedJob);

            return new Objects.v16.PkgItemsAndBOM(commitedItemsAndBOM);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetItemsAndBOMsFromItemIds")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PkgItemsAndBOM GetItemsAndBOMsFromItemIds(Int64[] itemIDs)
        {
            // The id array is passed to the server unchanged, including when it is null or empty.
            return new Objects.v16.PkgItemsAndBOM(m_erpService.GetItemsAndBOMsFromItemIds(itemIDs));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/AddPackageFromItemsAndBOM")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PackageContent AddPackageFromItemsAndBOM(Objects.v16.ItemInfo[] items, Objects.v16.BOMItemInfo bom, Objects.v16.DataFileFormat fileFormat, Objects.v16.MappingPair[] mappingInfo)
        {
            Package.Objects.ItemInfo[] convertedItems;
            Package.Objects.BOMItemInfo convertedBom;
            Package.Objects.MappingPair[] convertedMappingInfo;
            // Shared conversion. It requires a non-null bom, while items and mapping follow the
            // helper's rules.
            ConvertPackageObjs(items, out convertedItems, bom, out convertedBom, mappingInfo, out convertedMappingInfo);

            // Starts empty and is passed by ref, so the server may replace it. Only the returned
            // PackageContent is sent back to the client.
            String fileUri = "";
            
            Package.Util.PackageContent downloadPackageFile = m_erpService.AddPackageFromItemsAndBOM(ref fileUri, convertedItems, convertedBom, fileFormat, convertedMappingInfo);
            return (new Objects.v16.PackageContent(downloadPackageFile));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/DownloadPackage")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public string DownloadPackage(Objects.v16.ItemInfo[] items, Objects.v16.BOMItemInfo bom, Objects.v16.DataFileFormat fileFormat, Objects.v16.MappingPair[] mappingInfo, out byte[] fileContents)
        {
            Package.Objects.ItemInfo[] convertedItems;
            Package.Objects.BOMItemInfo convertedBom;
            Package.Objects.MappingPair[] convertedMappingInfo;
            ConvertPackageObjs(items, out convertedItems, bom, out convertedBom, mappingInfo, out convertedMappingInfo);

             //Calling the BSL to get the file
            String fileUri="";
            // The server fills fileUri through ref and returns the package as a stream.
            Stream fileStream = m_erpService.DownloadPackage(ref fileUri, convertedItems, convertedBom, fileFormat, convertedMappingInfo);

            // Copies the stream into the out array and closes it. The reply therefore carries the
            // bytes and the server's URI together.
            ConvertFileStreamToByteArray(fileStream, out fileContents);
            // Returns the URI as the server left it, or "" if the server never assigned it.
            return fileUri;

        }

        /// <summary>
        /// Shared conversion for the package operations. Items are converted as given, and the bom
        /// is required because its members are read directly. The root BOM is rebuilt with a new
        /// default RestrictionStatus. A null mapping array stays null. Every out parameter is
        /// assigned on every normal path.
        /// </summary>
        private void ConvertPackageObjs(Objects.v16.ItemInfo[] items, out Package.Objects.ItemInfo[] itemInfos, Objects.v16.BOMItemInfo bom, out Package.Objects.BOMItemInfo bomItemInfo, Objects.v16.MappingPair[] mappingInfo, out Package.Objects.MappingPair[] mappingInfoPair)
        {
            itemInfos = Objects.v16.ItemInfo.FromArray(items);

            Package.Objects.BOMItemInfo[] subItems = Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);

            Package.Objects.RestrictionStatus restrictionStatus = new Package.Objects.RestrictionStatus();
            bomItemInfo = new Package.Objects.BOMItemInfo(subItems, bom.ItemIndex,
                                                      bom.Quantity, bom.Level, bom.Succeed, restrictionStatus, bom.DetailID);

            // An out parameter must be assigned before the method returns, so it is set to null
            // first for the case with no mapping.
            mappingInfoPair=null;
            if (mappingInfo != null)
            {
                mappingInfoPair = Objects.v16.MappingPair.FromArray(mappingInfo);
            }
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/AddPackage")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PackageContent AddPackage(Byte[] fileContents)
        {
            // A null fileContents becomes a null stream handed to the server. This differs from
            // CreateItemsAndBOMFromFile and GetPreviewInfoFromFile, where a null array throws
            // while the stream is built.
            Stream fileStream=null;

            if (fileContents != null)
            {
                 fileStream = new MemoryStream(fileContents);
            }

            Package.Util.PackageContent packageFile = m_erpService.AddPackage(fileStream);
            return (new Objects.v16.PackageContent(packageFile));

        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/AddUploadedPackage")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PackageContent AddUploadedPackage(Guid uploadIdentifier)
        {
            // Finishes a chunked upload. The identifier is the one UploadFilePart returned.
            Package.Util.PackageContent packageFile = m_erpService.AddUploadedPackage(uploadIdentifier);
            return (new Objects.v16.PackageContent(packageFile));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/UploadFilePart")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Guid UploadFilePart(Guid uploadIdentifier, byte[] filePart)
        {
            // MemoryStream requires a non-null filePart. The stream is not disposed here, so its
            // lifetime is left to the server call.
            Stream filePartStream = new MemoryStream(filePart);
            
            // The identifier is passed by ref, so the server can assign or change it.
            m_erpService.UploadFilePart(filePartStream, ref uploadIdentifier);

            // Returns the identifier as the server left it, which is the value to send with the
            // next part and with the final Uploaded operation.
            return uploadIdentifier;
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/DeletePackage")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public void DeletePackage(String name)
        {
            // call the API, delete the file
            m_erpService.DeletePackage(name);
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetAllPackages")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PackageContent[] GetAllPackages()
        {
            // The server returns a List, which the v16 ToArray converts for serialization.
            List<Package.Util.PackageContent> packages = m_erpService.GetAllPackages();

            return (Objects.v16.PackageContent.ToArray(packages));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/DownloadFile")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PackageContent DownloadFile(String name, out byte[] fileContents)
        {
             //Calling the BSL to get the file
            Package.Util.PackageContent packageFile = m_erpService.DownloadFile(name);
            // Copies and closes the server's stream before the v16 wrapper is built, so the
            // wrapper is created from packageFile after its Stream has been closed.
            ConvertFileStreamToByteArray(packageFile.Stream, out fileContents);
            return new Objects.v16.PackageContent(packageFile);
            
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/DownloadFilePart")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public byte[] DownloadFilePart(String name, Int64 firstByte, Int64 lastByte)
        {
            // Returns one byte range of a named file. The server's result is cast to Stream, and
            // the using block disposes it even if a read throws. The array is sized from the part
            // stream's Length, not from firstByte and lastByte.
            byte[] fileContents = null;
            using (Stream fileStream = ((Stream)(m_erpService.DownloadFilePart(name, firstByte, lastByte))))
            {
                fileContents = new byte[fileStream.Length];
                int currentPos = 0;
                // Chunk size for this copy, smaller than the 32768 used by
                // ConvertFileStreamToByteArray. Example: a 2500-byte part is read as 1024, 1024,
                // then 452 bytes.
                int remainingLen = 1024;

                while (currentPos < fileStream.Length)
                {
                    if (fileStream.Length - currentPos < remainingLen)
                    {
                        remainingLen = (int)(fileStream.Length - currentPos);
                    }
                    // Advances by the bytes actually read, as in ConvertFileStreamToByteArray, so
                    // short reads do not leave gaps.
                    currentPos += fileStream.Read(fileContents, currentPos, remainingLen);
                }
            }

            return fileContents;
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/SendEmail")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public void SendEmail(String recipient, String sender, String subject, String body, String[] attachments, Byte[][] fileContents)
        {
            // Names and contents are paired by index. When names are given, the contents must
            // exist and have the same count, or the call fails before anything is sent. Example: 2
            // names with 1 content array throws AttachmentError. Contents without names are
            // allowed.
            if (attachments != null && (fileContents == null || attachments.Length != fileContents.Length))
            {
                throw new PackageException(PackageErrCodeList.AttachmentError);
            }
            Connectivity.Core.Util.EmailAttachment[] emailAttachments=null;
            // Empty or null contents give a count of 0, so emailAttachments stays null and the
            // mail is sent with no attachments.
            int count = (fileContents != null) ? fileContents.Length : 0;
            if (count > 0)
            {
                emailAttachments = new Connectivity.Core.Util.EmailAttachment[count];
                for (int index = 0; index < count; index++)
                {
                    // Each content array needs to be non-null, or MemoryStream throws. The streams
                    // are handed to EmailAttachment and are not disposed here.
                    Stream fileStream = new MemoryStream(fileContents[index]);
                    // With no names supplied, each attachment gets a null file name.
                    string fileName = (attachments != null) ? attachments[index] : null;

                    emailAttachments[index] = new Connectivity.Core.Util.EmailAttachment(fileStream, fileName);
                }
            }

            // Recipient, sender, subject and body are passed through without checks.
            m_erpService.SendEmail(recipient, sender, subject, body, emailAttachments);
        }

        /// <summary>
        /// Gets info used for generating the a preview from a file.
        /// </summary>
        /// <param name="fileFormat">Format of the file.</param>
        /// <param name="fileContent">The byte array content of the file.</param>
        /// <returns>PreviewInfo.</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetPreviewInfoFromFile")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PreviewInfo GetPreviewInfoFromFile(Objects.v16.DataFileFormat fileFormat, Byte[] fileContent)
        {
            // MemoryStream throws on a null fileContent, so the file bytes are required.
            // fileFormat is passed through unchanged.
            Stream fileStream = new MemoryStream(fileContent);
            return new Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromFile(fileStream, fileFormat));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetPreviewInfoFromUploadedFile")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PreviewInfo GetPreviewInfoFromUploadedFile(Objects.v16.DataFileFormat fileFormat, Guid uploadIdentifier)
        {
            // The file is named by the identifier from earlier UploadFilePart calls instead of
            // arriving in the request.
            return new Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromUploadedFile(uploadIdentifier, fileFormat));
        }

        /// <summary>
        /// Gets info used for generating the a preview from a job.
        /// </summary>
        /// <param name="job">Job that is/needs to be downloaded locally.</param>
        /// <returns>PreviewInfo.</returns>
        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/GetPreviewInfoFromJob")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PreviewInfo GetPreviewInfoFromJob(Objects.v16.ERPJob job)
        {
            // A null job is passed to the server as null. Otherwise it is copied field by field,
            // as in CommitItemsAndBOM.
            Package.Objects.Job convertedJob = null;
            if (job != null)
            {
                convertedJob=new Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType,
               job.Description, job.PackageUri, job.Items, job.CreateDateTime);
            }
            return new Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromJob(convertedJob));

        }

        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/ExportItemsAndBOM")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        //return type is the bsl return type.
        public bool ExportItemsAndBOM(Objects.v16.ItemInfo[] items, Objects.v16.BOMItemInfo bom, Objects.v16.DataSystem sys, Objects.v16.MappingPair[] mappingInfo)
        {
            // Only bom is checked up front. A null PkgChildbomInfo adds nothing to the list in
            // the loop below.
            if (bom == null)
            {
                throw new CoreException(CoreErrCodes.ArguementNull);
            }
            // Items are converted as given, with no null check of their own.
            Package.Objects.ItemInfo[] convertedItems = Objects.v16.ItemInfo.FromArray(items);

            ArrayList itemList = new ArrayList();
            for (int i = 0; bom.PkgChildbomInfo != null && i < bom.PkgChildbomInfo.Length; i++)
            {
                itemList.Add(bom.PkgChildbomInfo[i]);
            }

            // Children are converted from the same array the loop above walked.
            Package.Objects.BOMItemInfo[] subItems = Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
                

            Package.Objects.RestrictionStatus restrictionStatus = new Package.Objects.RestrictionStatus();
            // Rebuilt like the other BOM conversions, with a new default RestrictionStatus.
            Package.Objects.BOMItemInfo convertedBom = new Package.Objects.BOMItemInfo(subItems, bom.ItemIndex,
                                                                      bom.Quantity, bom.Level, bom.Succeed, restrictionStatus, bom.DetailID);
            

            // A null system stays null.
            Package.Objects.DataSystem convertedSys = (sys != null) ? Objects.v16.DataSystem.ToServerDataSystem(sys) : null;

            //Convert WS mappingpair to server mappingpair
            Package.Objects.MappingPair[] convertedMappingInfo = null;
            // A null mapping array stays null rather than becoming empty.
            if (mappingInfo != null)
            {
                convertedMappingInfo = Objects.v16.MappingPair.FromArray(mappingInfo);
            }

            // Returns the server's boolean result unchanged.
            return m_erpService.ExportItemsAndBOM(convertedItems, convertedBom, convertedSys, convertedMappingInfo);
        }

        /// <summary>
        /// Create an items and BOM format with the mapping info
        /// </summary>
        /// <param name="job">Job that is/needs to be downloaded locally.</param>
        /// <param name="mappingInfo">The tags used with ERP systems and WS platform</param>
        /// <returns>PkgItemsAndBOM.</returns> 
        [OperationContract(Action = "http://AutodeskDM/Services/PackageService/11/15/2011/CreateItemsAndBOMFromJob")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = @"http://AutodeskDM/Services/PackageService/11/15/2011/")]
        public Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromJob(Objects.v16.ERPJob job, Objects.v16.MappingInfo mappingInfo)
        {
            // A null job is passed to the server as null rather than rejected.
            Package.Objects.Job convertedJob = null;
            if (job != null)
            {
                convertedJob = new Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType,
               job.Description, job.PackageUri, job.Items, job.CreateDateTime);
            }

            Package.Objects.MappingPair[] convertedMappingPair = null;
            Package.Objects.MappingInfo convertedMappingInfo = null;

            // Mapping is optional, and the same two-step null handling is used as in
            // CreateItemsAndBOMFromFile.
            if ((mappingInfo != null) && (mappingInfo.MappingPair != null))
            {
                convertedMappingPair = Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);   
            }

            if (convertedMappingPair != null)
            {
                 convertedMappingInfo = new Package.Objects.MappingInfo(convertedMappingPair);
            }

            // When no pairs were converted, convertedMappingInfo is already null. In that case
            // both branches call the server with a null mapping, and either way the result is
            // wrapped in a v16 object.
            return (convertedMappingPair != null) ? new Objects.v16.PkgItemsAndBOM(m_erpService.CreateItemsAndBOMFromJob(convertedJob, convertedMappingInfo)) :
                                                    new Objects.v16.PkgItemsAndBOM(m_erpService.CreateItemsAndBOMFromJob(convertedJob, null));
        }

        #endregion

    }

}
