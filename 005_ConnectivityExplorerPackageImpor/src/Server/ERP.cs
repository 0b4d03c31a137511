/*
 * Provides static calls to the package import and export web service, and each call passes the
 * current Vault connection. Most methods follow one path: local wrappers become service proxies
 * through ToProxyClass or ToProxyArray, with null optional arguments sent as null. The service is
 * then called, and a non-null reply is wrapped in a local type such as PkgItemsAndBOM,
 * PreviewInfo, DataSystem or MSMQSettingsContent. Three methods turn DataFileFormat into the
 * service FileFormat with the same table but different fallbacks. The file-based calls upload
 * first and then use the returned Guid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Package.ImportExport.Objects;

namespace Connectivity.Explorer.Package.ImportExport.Server
{
	public class ERP
	{
		public ERP()
		{
		}

		/// <summary>
		/// Checks if the user is allowed to Export.
		/// </summary>
		public static void CheckExportPermissions()
		{
				// Sends the current connection to the service's export check; the method returns
				// no value of its own.
				Proxies.Package.PackageServiceMethods.CheckExportPermissions(Connection);
		}

		/// <summary>
		/// Checks if the user is allowed to Import.
		/// </summary>
		public static void CheckImportPermissions()
		{
				// Same as the export check, but for importing.
				Proxies.Package.PackageServiceMethods.CheckImportPermissions(Connection);
		}

		/// <summary>
		/// Each of the bom, sys and job wrappers is converted only when it is non-null, so any of
		/// them may be left out. The items list is always passed through ItemInfo.ToProxyArray. A
		/// null reply from the service returns null instead of an empty package.
		/// </summary>
		public static PkgItemsAndBOM CommitItemsAndBOM(List<ItemInfo> items, BOMItemInfo bom, DataSystem sys, Job job)
		{
			PkgItemsAndBOM retVal = null;
			Autodesk.Connectivity.WebServices.PkgBOM proxyBOM = null;
			Autodesk.Connectivity.WebServices.DataSys proxySYS = null;
			Autodesk.Connectivity.WebServices.ERPJob proxyJob = null;

			if (bom != null)
			{
				proxyBOM = bom.ToProxyClass();
			}

			if (sys != null)
			{
				proxySYS = sys.ToProxyClass();
			}

			if (job != null)
			{
				proxyJob = job.ToProxyClass();
			}

			Autodesk.Connectivity.WebServices.PkgItemsAndBOM serverRet = Proxies.Package.PackageServiceMethods.CommitItemsAndBOM(Connection,
				 ItemInfo.ToProxyArray(items), proxyBOM, proxySYS, proxyJob);

			if (serverRet != null)
			{
				retVal = new PkgItemsAndBOM(serverRet);
			}
			return retVal;
		}

		/// <summary>
		/// Uploads the stream first and then builds the package from the upload Guid in a second
		/// service call. The Guid is not returned, so the upload cannot be reused by a later call.
		/// </summary>
		public static PkgItemsAndBOM CreateItemsAndBOMFromFile(System.IO.FileStream fileStream, DataFileFormat format, MappingInfo mappingInfo)
		{
			Guid fileUploadIdentifier = Proxies.Package.PackageServiceMethods.UploadFile(Connection, fileStream);
			return CreateItemsAndBOMFromGuid(fileUploadIdentifier, format, mappingInfo);
		}

		/// <summary>
		/// Builds items and a BOM from a file already uploaded under uploadIdentifier, for example
		/// the Guid kept on a PreviewInfo from GetPreviewInfoFromFile.
		/// </summary>
		public static PkgItemsAndBOM CreateItemsAndBOMFromGuid(Guid uploadIdentifier, DataFileFormat format, MappingInfo mappingInfo)
		{
			PkgItemsAndBOM retVal = null;

			Autodesk.Connectivity.WebServices.PkgItemsAndBOM serverRet = null;
			// GENERIC_CSV is the fallback here only when format matches none of the cases below;
			// the other two mapping switches fall back to DWF.
			Autodesk.Connectivity.WebServices.FileFormat serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_CSV;

			// Level and parent variants map to separate service formats; for example, CSV_PARENT
			// becomes GENERIC_CSV_PARENTS and TDL_LEVEL becomes GENERIC_TDL.
			switch (format)
			{
				case DataFileFormat.DWF:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.DWF;
					break;
				case DataFileFormat.CSV_LEVEL:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_CSV;
					break;
				case DataFileFormat.CSV_PARENT:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_CSV_PARENTS;
					break;
				case DataFileFormat.TDL_LEVEL:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_TDL;
					break;
				case DataFileFormat.TDL_PARENT:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_TDL_PARENTS;
					break;
				case DataFileFormat.XML:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_XML;
					break;
				case DataFileFormat.OTHER:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.OTHER;
					break;
			}

			// mappingInfo goes straight to the static MappingInfo.ToProxyClass without a null
			// check here.
			serverRet = Proxies.Package.PackageServiceMethods.CreateItemsAndBOMFromUploadedFile(Connection,
				 serverState, MappingInfo.ToProxyClass(mappingInfo), uploadIdentifier);

			if (serverRet != null)
			{
				retVal = new PkgItemsAndBOM(serverRet);
			}
			return retVal;
		}

		/// <summary>
		/// Returns the service's boolean unchanged. A null bom or system is sent as null, and the
		/// mapping list goes through MappingPair.ToProxyArray.
		/// </summary>
		public static bool ExportItemsAndBOM(List<ItemInfo> items, BOMItemInfo bom, DataSystem system, List<MappingPair> mappingInfo)
		{
			bool retVal = false;

			Autodesk.Connectivity.WebServices.PkgBOM proxyBOM = null;
			Autodesk.Connectivity.WebServices.DataSys proxySystem = null;

			if (bom != null)
			{
				proxyBOM = bom.ToProxyClass();
			}

			if (system != null)
			{
				proxySystem = system.ToProxyClass();
			}

			retVal = Proxies.Package.PackageServiceMethods.ExportItemsAndBOM(Connection,
				 ItemInfo.ToProxyArray(items), proxyBOM, proxySystem, MappingPair.ToProxyArray(mappingInfo));
			return retVal;
		}

		/// <summary>
		/// Two service calls run in order: AddPackageFromItemsAndBOM builds the package on the
		/// server and returns its name and URL. DownloadFile then fetches that file by its Name
		/// only and writes it to fullPathWithFilename.
		/// </summary>
		public static void DownloadPackage(List<ItemInfo> items, BOMItemInfo bom, DataFileFormat format, List<MappingPair> pairs, string fullPathWithFilename)
		{

			Autodesk.Connectivity.WebServices.PkgBOM proxyBOM = null;

			if (bom != null)
			{
				proxyBOM = bom.ToProxyClass();
			}

			// UTF-8 is kept for DWF, XML and OTHER, which leave the encoding unchanged in the
			// switch below.
			System.Text.Encoding useEncoding = System.Text.Encoding.UTF8;


			Autodesk.Connectivity.WebServices.FileFormat serverState = Autodesk.Connectivity.WebServices.FileFormat.DWF;

			// Along with the file format, this picks the encoding the download is written in. Both
			// CSV formats use the platform's Encoding.Default, and both TDL formats use
			// Encoding.Unicode, which is UTF-16 little-endian.
			switch (format)
			{
				case DataFileFormat.DWF:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.DWF;
					break;
				case DataFileFormat.CSV_LEVEL:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_CSV;
					useEncoding = System.Text.Encoding.Default;
					break;
				case DataFileFormat.CSV_PARENT:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_CSV_PARENTS;
					useEncoding = System.Text.Encoding.Default;
					break;
				case DataFileFormat.TDL_LEVEL:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_TDL;
					useEncoding = System.Text.Encoding.Unicode;
					break;
				case DataFileFormat.TDL_PARENT:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_TDL_PARENTS;
					useEncoding = System.Text.Encoding.Unicode;
					break;
				case DataFileFormat.XML:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_XML;
					break;
				case DataFileFormat.OTHER:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.OTHER;
					break;
			}


			//calling the Genrate Package web service
			Autodesk.Connectivity.WebServices.FileNameAndURL fileURLNameStruct
				= Proxies.Package.PackageServiceMethods.AddPackageFromItemsAndBOM(Connection,
				ItemInfo.ToProxyArray(items), proxyBOM, serverState, MappingPair.ToProxyArray(pairs));

			//download the file to the given path
			Proxies.Package.PackageServiceMethods.DownloadFile(Connection,
				fileURLNameStruct.Name, fullPathWithFilename, useEncoding);
		}

		/// <summary>
		/// iterIds must not be null, since ToArray is called on it before the service call.
		/// </summary>
		public static PkgItemsAndBOM GetItemsAndBOMsFromItemIds(List<long> iterIds)
		{
			PkgItemsAndBOM retVal = null;

			Autodesk.Connectivity.WebServices.PkgItemsAndBOM serverRet = Proxies.Package.PackageServiceMethods.GetItemsAndBOMsFromItemIds(Connection, iterIds.ToArray());
			if (serverRet != null)
			{
				retVal = new PkgItemsAndBOM(serverRet);
			}
			return retVal;
		}

		/// <summary>
		/// A null reply returns null. An empty reply returns an empty list, unlike
		/// DataSystem.ToArray, which returns null for an empty array. The list keeps the server's
		/// order.
		/// </summary>
		public static List<DataSystem> GetAllExportSystems()
		{
			List<DataSystem> retVal = null;
			Autodesk.Connectivity.WebServices.DataSys[] serverRet = Proxies.Package.PackageServiceMethods.GetAllExportSystems(Connection);

			int i;
			if (serverRet != null)
			{
				retVal = new List<DataSystem>(serverRet.Length);

				for (i = 0; i < serverRet.Length; i++)
				{
					retVal.Add(new DataSystem(serverRet[i]));
				}
			}
			return retVal;
		}

		/// <summary>
		/// A null system is sent to the service as null, not rejected. A non-null reply is
		/// converted by Job.ToArray.
		/// </summary>
		public static List<Job> GetImportJobsByDataSystem(DataSystem system)
		{
			List<Job> retVal = null;
			Autodesk.Connectivity.WebServices.ERPJob[] serverRet = null;
			Autodesk.Connectivity.WebServices.DataSys proxySys = null;

			if (system != null)
			{
				proxySys = system.ToProxyClass();
			}

			serverRet = Proxies.Package.PackageServiceMethods.GetImportJobsByDataSystem(Connection, proxySys);
			if (serverRet != null)
			{
				retVal = Job.ToArray(serverRet);
			}
			return retVal;
		}

		/// <summary>
		/// Same null and empty handling as GetAllExportSystems, but for import systems.
		/// </summary>
		public static List<DataSystem> GetAllImportSystems()
		{
			List<DataSystem> retVal = null;
			Autodesk.Connectivity.WebServices.DataSys[] serverRet = Proxies.Package.PackageServiceMethods.GetAllImportSystems(Connection);

			int i;
			if (serverRet != null)
			{
				retVal = new List<DataSystem>(serverRet.Length);

				for (i = 0; i < serverRet.Length; i++)
				{
					retVal.Add(new DataSystem(serverRet[i]));
				}
			}
			return retVal;
		}

		/// <summary>
		/// Wraps the service's MSMQ settings, or returns null if the service returns none.
		/// </summary>
		public static MSMQSettingsContent GetMSMQConfiguration()
		{
			MSMQSettingsContent retVal = null;
			Autodesk.Connectivity.WebServices.MSMQSettings serverRet = Proxies.Package.PackageServiceMethods.GetMSMQConfiguration(Connection);
			if (serverRet != null)
			{
				retVal = new MSMQSettingsContent(serverRet);
			}
			return retVal;
		}

		/// <summary>
		/// A null config is sent as null instead of being converted.
		/// </summary>
		public static void SetMSMQConfiguration(MSMQSettingsContent config)
		{
			Autodesk.Connectivity.WebServices.MSMQSettings proxyConfig = null;
			if (config != null)
			{
				proxyConfig = config.ToProxyClass();
			}
			Proxies.Package.PackageServiceMethods.SetMSMQConfiguration(Connection, proxyConfig);
		}

		/// <summary>
		/// Converts config the same way as SetMSMQConfiguration and returns the service's boolean
		/// unchanged.
		/// </summary>
		public static bool TestMSMQConfiguration(MSMQSettingsContent config)
		{
			bool retVal = false;
			Autodesk.Connectivity.WebServices.MSMQSettings proxyConfig = null;

			if (config != null)
			{
				proxyConfig = config.ToProxyClass();
			}
			retVal = Proxies.Package.PackageServiceMethods.TestMSMQConfiguration(Connection, proxyConfig);
			return retVal;
		}

		/// <summary>
		/// Sends the edited items and optional BOM, and wraps the service's reply, or returns null
		/// when there is none.
		/// </summary>
		public static PkgItemsAndBOM UpdateItemsAndBOM(List<ItemInfo> items, BOMItemInfo bom)
		{
			PkgItemsAndBOM retVal = null;

			Autodesk.Connectivity.WebServices.PkgBOM proxyBOM = null;
			if (bom != null)
			{
				proxyBOM = bom.ToProxyClass();
			}
			Autodesk.Connectivity.WebServices.PkgItemsAndBOM serverRet = Proxies.Package.PackageServiceMethods.UpdateItemsAndBOM(Connection,
				ItemInfo.ToProxyArray(items), proxyBOM);

			if (serverRet != null)
			{
				retVal = new PkgItemsAndBOM(serverRet);
			}
			return retVal;
		}

		/// <summary>
		/// attachmentFullPathNames must not be null because ToArray is called on it; an empty list
		/// sends an empty array.
		/// </summary>
		public static void SendEmail(string recipient, string sender, string subject, string body, List<string> attachmentFullPathNames)
		{
			Proxies.Package.PackageServiceMethods.SendEmail(Connection, recipient, sender, subject, body, attachmentFullPathNames.ToArray());
		}

		public static PreviewInfo GetPreviewInfoFromFile(System.IO.FileStream fileStream, DataFileFormat format)
		{
			// DWF is the fallback format when format matches none of the cases below.
			Autodesk.Connectivity.WebServices.FileFormat serverState = Autodesk.Connectivity.WebServices.FileFormat.DWF;

			switch (format)
			{
				case DataFileFormat.DWF:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.DWF;
					break;
				case DataFileFormat.CSV_LEVEL:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_CSV;
					break;
				case DataFileFormat.CSV_PARENT:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_CSV_PARENTS;
					break;
				case DataFileFormat.TDL_LEVEL:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_TDL;
					break;
				case DataFileFormat.TDL_PARENT:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_TDL_PARENTS;
					break;
				case DataFileFormat.XML:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.GENERIC_XML;
					break;
				case DataFileFormat.OTHER:
					serverState = Autodesk.Connectivity.WebServices.FileFormat.OTHER;
					break;
			}
			// The upload happens after format mapping, and the preview is then requested by the
			// upload's Guid.
			Guid fileUploadIdentifier = Proxies.Package.PackageServiceMethods.UploadFile(Connection, fileStream);

			Autodesk.Connectivity.WebServices.Preview previewServerClass = Proxies.Package.PackageServiceMethods.GetPreviewInfoFromUploadedFile(
				 Connection, fileUploadIdentifier, serverState);

			PreviewInfo retVal = null;
			if (previewServerClass != null)
			{
				retVal = new PreviewInfo(previewServerClass);
				// The upload Guid is kept on the preview so that CreateItemsAndBOMFromGuid can
				// build from the same upload without sending the file again.
				retVal.FileUploadGuid = fileUploadIdentifier;
			}
			return retVal;
		}

		/// <summary>
		/// A null job is sent as null, and a null preview from the service returns null.
		/// </summary>
		public static PreviewInfo GetPreviewInfoFromJob(Job job)
		{
			PreviewInfo retVal = null;
			Autodesk.Connectivity.WebServices.Preview proxyPreview = null;
			Autodesk.Connectivity.WebServices.ERPJob proxyJob = null;

			if (job != null)
			{
				proxyJob = job.ToProxyClass();
			}
			proxyPreview = Proxies.Package.PackageServiceMethods.GetPreviewInfoFromJob(Connection, proxyJob);

			if (proxyPreview != null)
			{
				retVal = new PreviewInfo(proxyPreview);
			}
			return retVal;
		}

		public static PkgItemsAndBOM CreateItemsAndBOMFromJob(Job job, MappingInfo mappingInfo)
		{
			PkgItemsAndBOM retVal = null;

			Autodesk.Connectivity.WebServices.PkgItemsAndBOM proxyPackage = null;
			Autodesk.Connectivity.WebServices.ERPJob proxyJob = null;

			if (job != null)
			{
				proxyJob = job.ToProxyClass();
			}

			// A null mapping is sent as null without calling MappingInfo.ToProxyClass; otherwise
			// the mapping is converted first.
			if (mappingInfo != null)
			{
				proxyPackage = Proxies.Package.PackageServiceMethods.CreateItemsAndBOMFromJob(Connection, proxyJob,
					 MappingInfo.ToProxyClass(mappingInfo));
			}
			else
			{
				proxyPackage = Proxies.Package.PackageServiceMethods.CreateItemsAndBOMFromJob(Connection, proxyJob,
					 null);
			}

			if (proxyPackage != null)
			{
				retVal = new PkgItemsAndBOM(proxyPackage);
			}
			return retVal;
		}

		/// <summary>
		/// Returns the connection to the data server.
		/// </summary>																		  
		protected static Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.Connection Connection
		{
			get
			{
				// Read on every call, so each service request uses whatever connection
				// ConnectionManager holds at that moment, and nothing is cached in this class.
				return Application.VaultBase.ConnectionManager.Instance.Connection;
			}

		}
	}
}
