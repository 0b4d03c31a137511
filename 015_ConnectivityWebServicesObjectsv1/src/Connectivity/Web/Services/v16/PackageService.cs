/*
 * Exposes package, item/BOM, job, MSMQ-settings and email operations as WCF service calls. Each
 * operation converts its v16 wire objects into the server-side Package types, forwards the call to
 * one shared static back-end service, and wraps the result back into a v16 object. Byte arrays
 * that arrive are wrapped in MemoryStreams before forwarding, and streams that come back are
 * drained into byte arrays by chunked read loops. Large files can be sent in pieces through
 * UploadFilePart, whose returned Guid is the kind of identifier the "Uploaded" operations take,
 * and read back in byte ranges through DownloadFilePart. Every BOM root built here gets a
 * Suspended restriction status, whatever the client sent.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.ServiceModel;
using Connectivity.Web.Services.Util;

namespace Connectivity.Web.Services.v16
{
  using System;

  /// <summary>
  /// XmlSerializerFormat makes WCF use XmlSerializer rather than DataContractSerializer, so the
  /// XmlElement, XmlArray and XmlArrayItem attributes on the parameters below shape the wire
  /// format. The namespace string here has to match UriUID and the prefix of every operation
  /// Action.
  /// </summary>
  [System.ServiceModel.ServiceContractAttribute(Name = "PackageService", Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/")]
  [System.ServiceModel.XmlSerializerFormat()]
  [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
  [System.ServiceModel.ServiceBehavior(Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/")]
  public class PackageService
  {

		/// <summary>
		/// One back-end instance is created by the static initializer and shared by every instance
		/// of this class and every request. Whatever state that object keeps is therefore seen by
		/// all callers at once.
		/// </summary>
		protected static Connectivity.Package.Services.PackageService m_erpService = new Connectivity.Package.Services.PackageService();

    /// <summary>
    /// This is a constant, so its value is compiled into any code that reads it, and changing it
    /// means that code must be rebuilt.
    /// </summary>
    protected const string m_ServiceName = "PackageService";
    protected const string m_ServiceSignatureChange = "1/20/2011";
    /// <summary>
    /// This matches the Namespace in the ServiceContract and ServiceBehavior attributes and the
    /// prefix of each Action. All of them must change together, or clients will see a contract that
    /// does not line up.
    /// </summary>
    public const string UriUID = "http://AutodeskDM/Services/PackageService/1/20/2011/";

		/// <summary>
		/// Reads the whole stream into a new array sized to its Length and then closes the stream,
		/// so the caller hands over ownership and must not use the stream afterwards. The stream
		/// must support Length, and reading starts at the stream's current position.
		/// </summary>
		private void ConvertFileStreamToByteArray(System.IO.Stream fileStream, out byte[] fileContents)
		{
			// The array is sized once from Length. This relies on the stream reporting its full
			// remaining size before any bytes are read.
			fileContents = new byte[fileStream.Length];
			int fileReadOffset = 0;
			// The chunk size caps each Read call. It does not limit the total size, which comes
			// from the stream's Length alone.
			int readBufferSize = 32768; // 32 KB

			// The loop advances by the count that Read actually returns rather than by the
			// requested size, because Read may return fewer bytes than asked for.
			while (fileReadOffset < fileStream.Length)
			{
				// This shrinks the last request so it never asks for bytes past the end of the
				// array. For a Length of 70000, the requests are 32768, 32768 and then 4464.
				if ((fileStream.Length - fileReadOffset) < readBufferSize)
				{
					readBufferSize = (int)(fileStream.Length - fileReadOffset);
				}
				// Read fills the array from fileReadOffset onward, so successive chunks land next
				// to each other without any copying.
				fileReadOffset += fileStream.Read(fileContents, fileReadOffset, readBufferSize);
			}

			// The stream is closed only after the loop, and only on the normal path. If Read
			// throws, the stream stays open.
			fileStream.Close();
		}

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetMSMQConfiguration")]
    [return: System.ServiceModel.MessageParameter(Name = "MSMQSettingsContent")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.MSMQSettingsContent GetMSMQConfiguration()
    {
      // The back-end settings object is wrapped straight into the v16 wire type, with no other
      // change.
      return new Connectivity.Web.Services.Objects.v16.MSMQSettingsContent(m_erpService.GetMSMQConfiguration());
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/SetMSMQConfiguration")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public void SetMSMQConfiguration([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "MSMQSettingsContent")] Connectivity.Web.Services.Objects.v16.MSMQSettingsContent config)
    {
			// The value starts as null so that a null config reaches the back end as null instead
			// of causing an exception here.
			Connectivity.Package.Util.MSMQSettingsContent mSMQSettingsContent = null;
			if (config != null)
			{
				// The eight fields are passed by position, so their order must match the
				// Package.Util constructor's parameter order. The password travels in the same
				// object as the other settings.
				mSMQSettingsContent = new Connectivity.Package.Util.MSMQSettingsContent(config.Url, config.PhysicalDir, config.OutgoingQueue,
															config.IncomingQueue, config.DeadQueue, config.User, config.Password, config.MachineName);
			}
			// The back end receives either the converted settings or null. How it treats null is
			// up to the back end.
			m_erpService.SetMSMQConfiguration(mSMQSettingsContent);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/TestMSMQConfiguration")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "Result")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public bool TestMSMQConfiguration([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "MSMQSettingsContent")] Connectivity.Web.Services.Objects.v16.MSMQSettingsContent config)
    {
			// This uses the same null-preserving conversion as SetMSMQConfiguration. The settings
			// are only passed along to be tested, and nothing is stored by this method.
			Connectivity.Package.Util.MSMQSettingsContent mSMQSettingsContent = null;
			if (config != null)
			{
				mSMQSettingsContent = new Connectivity.Package.Util.MSMQSettingsContent(config.Url, config.PhysicalDir, config.OutgoingQueue,
														config.IncomingQueue, config.DeadQueue, config.User, config.Password, config.MachineName);
			}
			// The back end's boolean is returned unchanged as the "Result" element.
			return m_erpService.TestMSMQConfiguration(mSMQSettingsContent);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/CheckExportPermissions")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public void CheckExportPermissions()
    {
			// There is no return value, so any outcome has to be signalled by the back end
			// throwing. The exception then goes back to the client as a fault.
			m_erpService.CheckExportPermissions();
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/CheckImportPermissions")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public void CheckImportPermissions()
    {
			m_erpService.CheckImportPermissions();
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetAllImportSystems")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "Systems")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.DataSystem[] GetAllImportSystems()
    {
      // DataSystem.ToArray turns the back end's collection into the v16 array that is serialised
      // under "Systems".
      return Connectivity.Web.Services.Objects.v16.DataSystem.ToArray(m_erpService.GetAllImportSystems());
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetAllExportSystems")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "Systems")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.DataSystem[] GetAllExportSystems()
    {
      return Connectivity.Web.Services.Objects.v16.DataSystem.ToArray(m_erpService.GetAllExportSystems());
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetImportJobsByDataSystem")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "Jobs")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.ERPJob[] GetImportJobsByDataSystem(Connectivity.Web.Services.Objects.v16.DataSystem sys)
    {
			// A null system is passed through as null instead of being converted. Here the static
			// form of ToServerDataSystem is used, while CommitItemsAndBOM calls the instance form.
			Connectivity.Package.Objects.DataSystem dsSys = sys != null ? Connectivity.Web.Services.Objects.v16.DataSystem.ToServerDataSystem(sys) : null;
			return Connectivity.Web.Services.Objects.v16.ERPJob.ToArray(m_erpService.GetImportJobsByDataSystem(dsSys));
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/CreateItemsAndBOMFromFile")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PkgItemsAndBOM")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromFile([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileFormat")] Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat,
                                        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "mappingInfo")] Connectivity.Web.Services.Objects.v16.MappingInfo mappingInfo,
                                         [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileContents")] byte[] fileContents)
    {
			// Both values stay null unless the client sends a MappingInfo that has a non-null
			// MappingPair array. In that case the back end receives a null mapping.
			Connectivity.Package.Objects.MappingPair[] mappingPairs = null;
			Connectivity.Package.Objects.MappingInfo mapInfo = null;
			
			// The MemoryStream wraps the posted array without copying it, and the stream is never
			// disposed here. A null fileContents makes the MemoryStream constructor throw
			// ArgumentNullException before the back end is called.
			System.IO.Stream fileStream = new System.IO.MemoryStream(fileContents);
			// Both checks are needed, because a MappingInfo element can arrive with no pairs
			// inside it.
			if (mappingInfo != null && mappingInfo.MappingPair != null)
			{
				mappingPairs = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
			}
			// A MappingInfo is built only when conversion gave a non-null array. If FromArray
			// returned null, the back end would get null rather than an empty MappingInfo.
			if (mappingPairs != null)
			{
				mapInfo = new Connectivity.Package.Objects.MappingInfo(mappingPairs);
			}

			// The file format enum from the v16 namespace is passed as is, without conversion.
			Connectivity.Package.Objects.PkgItemsAndBOM pkgItemsAndBOM = m_erpService.CreateItemsAndBOMFromFile(fileStream, fileFormat, mapInfo);

			return new Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM(pkgItemsAndBOM);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/CreateItemsAndBOMFromUploadedFile")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PkgItemsAndBOM")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromUploadedFile([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileFormat")] Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat, 
																  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "mappingInfo")] Connectivity.Web.Services.Objects.v16.MappingInfo mappingInfo, 
																  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "uploadIdentifier")] System.Guid uploadIdentifier)
    {
			// This uses the same mapping rules as CreateItemsAndBOMFromFile, but the file itself
			// is named by an upload identifier instead of arriving inline.
			Connectivity.Package.Objects.MappingPair[] mappingPairs = null;
			Connectivity.Package.Objects.MappingInfo mapInfo = null;
			
			if (mappingInfo != null && mappingInfo.MappingPair != null)
			{
				mappingPairs = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
			}
			if (mappingPairs != null)
			{
				mapInfo = new Connectivity.Package.Objects.MappingInfo(mappingPairs);
			}

			// The identifier is expected to come from earlier UploadFilePart calls that built up
			// the file on the server.
			Connectivity.Package.Objects.PkgItemsAndBOM pkgItemsAndBOM = m_erpService.CreateItemsAndBOMFromUploadedFile(uploadIdentifier, fileFormat, mapInfo);

			return new Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM(pkgItemsAndBOM);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/UpdateItemsAndBOM")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PkgItemsAndBOM")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM UpdateItemsAndBOM(
                                    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "PkgItemInfos")] Connectivity.Web.Services.Objects.v16.ItemInfo[] items,
                                    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "PkgChildBOMInfo")] Connectivity.Web.Services.Objects.v16.BOMItemInfo bom)
    {
			// Unlike the BOM, the items array is converted without a null check here, so its null
			// handling is whatever ItemInfo.FromArray does.
			Connectivity.Package.Objects.ItemInfo[] pkgItems = Connectivity.Web.Services.Objects.v16.ItemInfo.FromArray(items);
			Connectivity.Package.Objects.BOMItemInfo[] pkgBom = null;
			Connectivity.Package.Objects.BOMItemInfo pkgBOMDetail = null;
			// The restriction status always starts as Suspended. No status field is read from the
			// incoming BOM.
			Connectivity.Package.Objects.RestrictionStatus pkgBOMStatus = Connectivity.Package.Objects.RestrictionStatus.Suspended;
			// When bom is null, pkgBom and pkgBOMDetail both stay null, and the back end is called
			// with only items.
			if (bom != null)
			{
				pkgBom = Connectivity.Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
				// Only the root is rebuilt here. Its children are converted by
				// BOMItemInfo.FromArray, and the fields go to the constructor in a fixed
				// positional order.
				pkgBOMDetail = new Connectivity.Package.Objects.BOMItemInfo(pkgBom, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, pkgBOMStatus, bom.DetailID);
			}

			// The back end returns the updated items and BOM, which are wrapped into the v16
			// PkgItemsAndBOM.
			return new Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM(m_erpService.UpdateItemsAndBOM(pkgItems, pkgBOMDetail));
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/CommitItemsAndBOM")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PkgItemsAndBOM")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CommitItemsAndBOM(
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "PkgItemInfos")] Connectivity.Web.Services.Objects.v16.ItemInfo[] items,
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "PkgChildBOMInfo")] Connectivity.Web.Services.Objects.v16.BOMItemInfo bom,
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "sys")] Connectivity.Web.Services.Objects.v16.DataSystem sys, 
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "job")] Connectivity.Web.Services.Objects.v16.ERPJob job)
    {
			// This method requires bom to be non-null, because its fields are read on the next
			// lines without a check. The sys and job arguments may be null.
			Connectivity.Package.Objects.ItemInfo[] pkgItems = Connectivity.Web.Services.Objects.v16.ItemInfo.FromArray(items);
			// The child entries are converted first, because the BOMItemInfo constructor on the
			// line after takes them as its first argument.
			Connectivity.Package.Objects.BOMItemInfo[] pkgBom = Connectivity.Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
			Connectivity.Package.Objects.RestrictionStatus pkgBOMStatus = Connectivity.Package.Objects.RestrictionStatus.Suspended;
			// This builds the root the same way as UpdateItemsAndBOM and ConvertPackageObjs, with
			// a forced Suspended status and the client's index, quantity, level, succeed flag and
			// detail ID.
			Connectivity.Package.Objects.BOMItemInfo pkgBOMDetail = new Connectivity.Package.Objects.BOMItemInfo(pkgBom, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, pkgBOMStatus, bom.DetailID);
			// This uses the instance form of ToServerDataSystem, and a null system is passed on as
			// null.
			Connectivity.Package.Objects.DataSystem dsSys = sys != null ? sys.ToServerDataSystem() : null;
			Connectivity.Package.Objects.Job pkgJob = null;
			if (job != null)
			{
				// The nine job fields are copied by position into the server Job. The same mapping
				// appears in GetPreviewInfoFromJob and CreateItemsAndBOMFromJob, so the three
				// copies must be kept in step.
				pkgJob = new Connectivity.Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType,
											job.Description, job.PackageUri, job.Items, job.CreateDateTime);
			}
			// The items, BOM, system and job all go to the back end in one call, and its result is
			// wrapped for the reply.
			return new Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM(m_erpService.CommitItemsAndBOM(pkgItems, pkgBOMDetail, dsSys, pkgJob));
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetItemsAndBOMsFromItemIds")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PkgItemsAndBOM")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM GetItemsAndBOMsFromItemIds([System.Xml.Serialization.XmlElementAttribute("ids", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)] [System.ServiceModel.MessageParameterAttribute(Name = "itemIDs")] long[] itemIDs)
    {
		    // The ids are passed straight through, and the element is nullable on the wire. What a
		    // null or empty array returns is up to the back end.
		    return new Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM(m_erpService.GetItemsAndBOMsFromItemIds(itemIDs));
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/AddPackageFromItemsAndBOM")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PackageContent")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PackageContent AddPackageFromItemsAndBOM(
                                    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "items")] Connectivity.Web.Services.Objects.v16.ItemInfo[] items,
                                    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "bom")] Connectivity.Web.Services.Objects.v16.BOMItemInfo bom,
                                    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileFormat")] Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat,
                                    [System.ServiceModel.MessageParameterAttribute(Name = "mappingInfo")] Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo)
    {
			// These three values are filled in by ConvertPackageObjs through out parameters. They
			// are not set anywhere else in this method.
			Connectivity.Package.Objects.ItemInfo[] itemInfos;
			Connectivity.Package.Objects.BOMItemInfo bomItemInfo;
			Connectivity.Package.Objects.MappingPair[] mappingInfoPair;
			// ConvertPackageObjs reads bom's fields directly, so this operation needs a non-null
			// bom, while a null mappingInfo becomes null.
			ConvertPackageObjs(items, out itemInfos, bom, out bomItemInfo, mappingInfo, out mappingInfoPair);
			// The package name starts as an empty string and is passed by ref, so the back end can
			// set it. This method does not return that name, only the PackageContent.
			string packageName = "";
			Connectivity.Package.Util.PackageContent packageContent = m_erpService.AddPackageFromItemsAndBOM(ref packageName, itemInfos, bomItemInfo, fileFormat, mappingInfoPair);

			return new Connectivity.Web.Services.Objects.v16.PackageContent(packageContent);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/DownloadPackage")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "Name")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public string DownloadPackage([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "items")] Connectivity.Web.Services.Objects.v16.ItemInfo[] items,
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "bom")] Connectivity.Web.Services.Objects.v16.BOMItemInfo bom,
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileFormat")] Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat,
                                  [System.ServiceModel.MessageParameterAttribute(Name = "mappingInfo")] Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo, 
																	[System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "FileContents")] out byte[] fileContents)
    {
			Connectivity.Package.Objects.ItemInfo[] itemInfos;
			Connectivity.Package.Objects.BOMItemInfo bomItemInfo;
			Connectivity.Package.Objects.MappingPair[] mappingInfoPair;
			ConvertPackageObjs(items, out itemInfos, bom, out bomItemInfo, mappingInfo, out mappingInfoPair);
			string packageName = "";
			// The back end sets packageName through ref and returns the package as a stream. That
			// stream is drained into fileContents on the next statement.
			System.IO.Stream fileStream = m_erpService.DownloadPackage(ref packageName, itemInfos, bomItemInfo, fileFormat, mappingInfoPair);
			
			// The helper reads the whole package into memory and closes the stream. It must run
			// before returning, because fileContents is an out parameter that needs a value.
			ConvertFileStreamToByteArray(fileStream, out fileContents);
			
			// The reply carries the name the back end set, under "Name", and the package bytes in
			// the FileContents out element.
			return packageName;
    }

		/// <summary>
		/// This holds the conversion shared by AddPackageFromItemsAndBOM and DownloadPackage:
		/// items, the BOM root with its children, and an optional mapping array, each turned into
		/// its Package.Objects form.
		/// </summary>
		private void ConvertPackageObjs(Connectivity.Web.Services.Objects.v16.ItemInfo[] items, out Connectivity.Package.Objects.ItemInfo[] itemInfos,
										Connectivity.Web.Services.Objects.v16.BOMItemInfo bom, out Connectivity.Package.Objects.BOMItemInfo bomItemInfo,
										Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo, out Connectivity.Package.Objects.MappingPair[] mappingInfoPair)
		{
			// Items are converted without a null check of their own here, so how a null array is
			// handled depends on ItemInfo.FromArray.
			itemInfos = Connectivity.Web.Services.Objects.v16.ItemInfo.FromArray(items);
			// This requires a non-null bom. Unlike UpdateItemsAndBOM, there is no branch here that
			// leaves the BOM null.
			Connectivity.Package.Objects.BOMItemInfo[] pkgBom = Connectivity.Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
			// The status is forced to Suspended, just as in every other place in this class that
			// builds a BOM root.
			Connectivity.Package.Objects.RestrictionStatus pkgBOMStatus = Connectivity.Package.Objects.RestrictionStatus.Suspended;
			bomItemInfo = new Connectivity.Package.Objects.BOMItemInfo(pkgBom, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, pkgBOMStatus, bom.DetailID);
			// Out parameters must be assigned on every path, so this one is set to null first and
			// replaced only when a mapping array was sent.
			mappingInfoPair = null;
			if (mappingInfo != null)
			{
				mappingInfoPair = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo);
			}
		}

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/AddPackage")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PackageContent")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PackageContent AddPackage([System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "FileContents")] byte[] fileContents)
    {
			// A null or missing FileContents is passed to the back end as a null stream, instead
			// of letting MemoryStream throw. This differs from CreateItemsAndBOMFromFile, which
			// does not check for null.
			System.IO.Stream stream = null; 
			if (fileContents != null)
			{
				stream = new System.IO.MemoryStream(fileContents);
			}

			// The back end stores the package from the stream and describes it in a
			// PackageContent, which is wrapped for the reply.
			Connectivity.Package.Util.PackageContent packageContent = m_erpService.AddPackage(stream);

			return new Connectivity.Web.Services.Objects.v16.PackageContent(packageContent);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/AddUploadedPackage")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PackageContent")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PackageContent AddUploadedPackage([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "uploadIdentifier")] System.Guid uploadIdentifier)
    {
		  // The identifier names a file built from earlier UploadFilePart calls, so those calls
		  // must finish before this one.
		  Connectivity.Package.Util.PackageContent packageContent = m_erpService.AddUploadedPackage(uploadIdentifier);

		  return new Connectivity.Web.Services.Objects.v16.PackageContent(packageContent);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/UploadFilePart")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "uploadIdentifier")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public System.Guid UploadFilePart([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "uploadIdentifier")] System.Guid uploadIdentifier, [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "filePart")] byte[] filePart)
    {
			// A null filePart makes the MemoryStream constructor throw ArgumentNullException, so
			// each part must carry data.
			System.IO.MemoryStream filePartStream = new System.IO.MemoryStream(filePart);
			// The identifier is passed by ref, so the back end can replace it, for example when it
			// starts a new upload. The value it leaves is what the client must send with later
			// parts.
			m_erpService.UploadFilePart(filePartStream, ref uploadIdentifier);
			return uploadIdentifier;
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/DeletePackage")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public void DeletePackage([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "Name")] string name)
    {
		// The name goes to the back end unchecked, so any rule about null or unknown names is
		// enforced there.
		m_erpService.DeletePackage(name);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetAllPackages")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "Packages")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PackageContent[] GetAllPackages()
    {
		  // The back end returns a generic List, which PackageContent.ToArray turns into the v16
		  // array serialised under "Packages".
		  System.Collections.Generic.List<Connectivity.Package.Util.PackageContent> packageContents = m_erpService.GetAllPackages();
		  return Connectivity.Web.Services.Objects.v16.PackageContent.ToArray(packageContents);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/DownloadFile")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PackageContent")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PackageContent DownloadFile([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "Name")] string name,
																	  [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "FileContents")] out byte[] fileContents)
    {
			// This relies on the back end returning a PackageContent whose Stream is already open
			// and readable.
			Connectivity.Package.Util.PackageContent packageContent = m_erpService.DownloadFile(name);
			
			// The stream is drained and closed before the PackageContent is wrapped, so the v16
			// object is built from content whose stream is already closed.
			ConvertFileStreamToByteArray(packageContent.Stream, out fileContents);
			
			// The file bytes go back in the FileContents out element, and the wrapped description
			// is the return value.
			return new Connectivity.Web.Services.Objects.v16.PackageContent(packageContent);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/DownloadFilePart")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "FileContents")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public byte[] DownloadFilePart([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)] [System.ServiceModel.MessageParameterAttribute(Name = "Name")] string name,
								   [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "FirstByte")] long firstByte,
								   [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "LastByte")] long lastByte)
    {
			byte[] fileContents = null;
			
			// The using block disposes the range stream even if a Read throws, unlike the shared
			// helper, which closes only on success.
			using (System.IO.Stream fileStream = m_erpService.DownloadFilePart(name, firstByte, lastByte))
			{
				// The array is sized from the length of the returned stream. The byte range the
				// back end actually returns is not checked against firstByte and lastByte here.
				fileContents = new byte[fileStream.Length];
				int fileReadOffset = 0;
				// This uses smaller chunks than the 32 KB helper. The total read is the same, but
				// it takes more Read calls.
				int readBufferSize = 1024; // 1KB
				while (fileReadOffset < fileStream.Length)
				{
					if ((fileStream.Length - fileReadOffset) < readBufferSize)
					{
						// This trims the last request to what remains. For a 2500-byte part, the
						// requests are 1024, 1024 and then 452.
						readBufferSize = (int)(fileStream.Length - fileReadOffset);
					}
					// The offset advances by the bytes actually read, so short reads are completed
					// on later passes.
					fileReadOffset += fileStream.Read(fileContents, fileReadOffset, readBufferSize);
				}
			}

			return fileContents;
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/SendEmail")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public void SendEmail([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "recipient")] string recipient,
                          [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "sender")] string sender,
                          [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "subject")] string subject,
                          [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "body")] string body,
                          [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)] [System.ServiceModel.MessageParameterAttribute(Name="attachments")] string[] attachments,
                          [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true)] [System.Xml.Serialization.XmlArrayItemAttribute(DataType = "base64Binary")] [System.ServiceModel.MessageParameterAttribute(Name = "fileContents")] byte[][] fileContents)
    {
      // A null array counts as length zero on either side. Two nulls therefore pass, while two
      // names with one content array, or content arrays with null names, throw before any stream
      // is made.
      if ((attachments != null ? attachments.Length : 0) != (fileContents != null ? fileContents.Length : 0))
        // Number of attachments doesn't match number of attachment file contents.
        throw new Connectivity.Package.Util.PackageException(Connectivity.Core.Exceptions.ERPServiceErrCodes.EmailBadAttachmentCount);

      Connectivity.Core.Util.EmailAttachment[] mailAttachments = null;
      // The count comes from fileContents. The check above has already made the names array the
      // same length, so attachments[i] is valid in the loop.
      int numOfAttachments = fileContents != null ? fileContents.Length : 0;
      if (numOfAttachments > 0)
      {
        mailAttachments = new Connectivity.Core.Util.EmailAttachment[numOfAttachments];
        for (int i = 0; i < numOfAttachments; i++)
        {
          // Each attachment's bytes are wrapped without copying. Those streams are handed to
          // EmailAttachment and are not disposed here.
          System.IO.Stream attachedFileStream = new System.IO.MemoryStream(fileContents[i]);
          // Names and contents are paired by index, so the client must send both arrays in the
          // same order.
          string fileName = attachments[i];
          mailAttachments[i] = new Connectivity.Core.Util.EmailAttachment(attachedFileStream, fileName);
        }
      }

      // With no attachments, mailAttachments stays null instead of becoming an empty array, and
      // the back end gets null.
      m_erpService.SendEmail(recipient, sender, subject, body, mailAttachments);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetPreviewInfoFromFile")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PreviewInfo")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PreviewInfo GetPreviewInfoFromFile([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileFormat")] Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat,
                                                                            [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileContent")] byte[] fileContent)
    {
      // The posted bytes are wrapped in a stream for the back end. A null fileContent makes the
      // MemoryStream constructor throw here.
      System.IO.Stream filePartStream = new System.IO.MemoryStream(fileContent);
      return new Connectivity.Web.Services.Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromFile(filePartStream, fileFormat));
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetPreviewInfoFromUploadedFile")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PreviewInfo")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PreviewInfo GetPreviewInfoFromUploadedFile([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "fileFormat")] Connectivity.Web.Services.Objects.v16.DataFileFormat fileFormat,
                                                                                          [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "uploadIdentifier")] System.Guid uploadIdentifier)
    {
      // This has the same preview path as GetPreviewInfoFromFile, but the file is named by an
      // upload identifier from UploadFilePart.
      return new Connectivity.Web.Services.Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromUploadedFile(uploadIdentifier, fileFormat));
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/GetPreviewInfoFromJob")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PreviewInfo")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PreviewInfo GetPreviewInfoFromJob([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "job")] Connectivity.Web.Services.Objects.v16.ERPJob job)
    {
			// A null job is passed to the back end as null. A non-null job is rebuilt with the
			// same nine-field mapping used in CommitItemsAndBOM.
			Connectivity.Package.Objects.Job pkgJob = null;
			if (job != null)
			{
				pkgJob = new Connectivity.Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType,
											job.Description, job.PackageUri, job.Items, job.CreateDateTime);
			}
			// The back end's preview result is wrapped into the v16 PreviewInfo type for the
			// "PreviewInfo" element.
			return new Connectivity.Web.Services.Objects.v16.PreviewInfo(m_erpService.GetPreviewInfoFromJob(pkgJob));
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/ExportItemsAndBOM")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "Success")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public bool ExportItemsAndBOM([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "PkgItemInfos")] Connectivity.Web.Services.Objects.v16.ItemInfo[] items,
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "PkgChildBOMInfo")] Connectivity.Web.Services.Objects.v16.BOMItemInfo bom,
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "sys")] Connectivity.Web.Services.Objects.v16.DataSystem sys,
                                  [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "mappingInfo")] Connectivity.Web.Services.Objects.v16.MappingPair[] mappingInfo)
    {
		// Unlike UpdateItemsAndBOM, export refuses a missing BOM and throws a CoreException with
		// the DataNeededForExport code before any conversion.
		if (bom == null)
		{
			throw new Connectivity.Core.Exceptions.CoreException(Connectivity.Core.Exceptions.CoreErrCodes.DataNeededForExport);
		}

		// Items are converted after the BOM check, so a missing BOM fails before the items are
		// looked at.
		Connectivity.Package.Objects.ItemInfo[] pkgItems = Connectivity.Web.Services.Objects.v16.ItemInfo.FromArray(items);
		// This list of child BOM entries is built but never read. A null bom.PkgChildbomInfo
		// adds nothing to it.
		ArrayList arrayList = new ArrayList();
		for (int i = 0; bom.PkgChildbomInfo != null && i < bom.PkgChildbomInfo.Length; i++) 
		{
			arrayList.Add(bom.PkgChildbomInfo[i]);
		}
		// The children are converted straight from bom.PkgChildbomInfo and do not depend on the
		// ArrayList built above.
		Connectivity.Package.Objects.BOMItemInfo[] pkgBom = Connectivity.Web.Services.Objects.v16.BOMItemInfo.FromArray(bom.PkgChildbomInfo);
		// The exported root is also given a Suspended status, whatever status the client sent.
		Connectivity.Package.Objects.RestrictionStatus pkgBOMStatus = Connectivity.Package.Objects.RestrictionStatus.Suspended;
		Connectivity.Package.Objects.BOMItemInfo pkgBOMDetail = new Connectivity.Package.Objects.BOMItemInfo(pkgBom, bom.ItemIndex, bom.Quantity, bom.Level, bom.Succeed, pkgBOMStatus, bom.DetailID);
		// This uses the static form of ToServerDataSystem, and a null system is passed on as null.
		Connectivity.Package.Objects.DataSystem dsSys = sys != null ? Connectivity.Web.Services.Objects.v16.DataSystem.ToServerDataSystem(sys): null;
			Connectivity.Package.Objects.MappingPair[] mappingPair = null;
			// A missing mapping array leaves mappingPair null, so the back end exports without a
			// mapping.
			if(mappingInfo!=null)
			{
				mappingPair = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo);
			}
			
			// The back end's boolean is returned unchanged as the "Success" element.
			return m_erpService.ExportItemsAndBOM(pkgItems, pkgBOMDetail, dsSys, mappingPair);
    }

    [System.ServiceModel.OperationContractAttribute(Action = "http://AutodeskDM/Services/PackageService/1/20/2011/CreateItemsAndBOMFromJob")]
    [return: System.ServiceModel.MessageParameterAttribute(Name = "PkgItemsAndBOM")]
    [Connectivity.Server.Common.Extensions.SoapHeader("SecurityHeader", typeof(Connectivity.Server.Common.Extensions.SecurityHeader), Namespace = "http://AutodeskDM/Services/PackageService/1/20/2011/", Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.From)]
    public Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM CreateItemsAndBOMFromJob([System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "job")] Connectivity.Web.Services.Objects.v16.ERPJob job, [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.ServiceModel.MessageParameterAttribute(Name = "mappingInfo")] Connectivity.Web.Services.Objects.v16.MappingInfo mappingInfo)
    {
			// The job is rebuilt with the same positional field copy used in CommitItemsAndBOM and
			// GetPreviewInfoFromJob, or left null if none was sent.
			Connectivity.Package.Objects.Job pkgJob = null;
			if (job != null)
			{
				pkgJob = new Connectivity.Package.Objects.Job(job.ID, job.MessageID, job.Title, job.Name, job.JobType,
											job.Description, job.PackageUri, job.Items, job.CreateDateTime);
			}
			Connectivity.Package.Objects.MappingPair[] mapInfoPairs = null;
			Connectivity.Package.Objects.MappingInfo mapInfo = null;
			// Both the pairs and the MappingInfo are set only inside this block. Without a
			// MappingInfo that carries pairs, both stay null.
			if(mappingInfo!=null && mappingInfo.MappingPair != null)
			  {
			    mapInfoPairs = Connectivity.Web.Services.Objects.v16.MappingPair.FromArray(mappingInfo.MappingPair);
          mapInfo = new Connectivity.Package.Objects.MappingInfo(mapInfoPairs);
			  }
		  // When FromArray gives a non-null array, mapInfo is passed. Otherwise null is passed,
		  // even though mapInfo may have been built from a null array. With no mapping sent, both
		  // paths pass null.
		  if (mapInfoPairs != null)
        return new Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM(m_erpService.CreateItemsAndBOMFromJob(pkgJob, mapInfo));
		  else
        return new Connectivity.Web.Services.Objects.v16.PkgItemsAndBOM(m_erpService.CreateItemsAndBOMFromJob(pkgJob, null));
    }
  }
}
