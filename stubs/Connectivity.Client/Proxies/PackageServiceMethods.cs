// Stands in for the client proxy of the server's PackageService (Connectivity.Proxies.Package):
// ERP permissions, data systems, the message-queue settings and file upload, answered from the
// in-memory vault. Building items and BOMs from a package and back is the server's import/export
// engine, which this stand-in does not have: those calls fail with the error the wizards report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;

namespace Connectivity.Proxies.Package
{
    public static class PackageServiceMethods
    {
        static VaultStore Store(Connection connection)
        {
            if (connection == null)
                throw new ServerException(300, "Not signed in.");
            return connection.Store;
        }

        static void CheckPermission(Connection connection, string permission)
        {
            StoredUser user = Store(connection).FindUser(connection.UserID);
            if (user == null || !(user.IsAdministrator || user.Permissions.Contains(permission)))
                throw new ServerException(303, "The user " + connection.UserName + " lacks the permission " + permission + ".");
        }

        static ServerException NoEngine(string operation)
        {
            return new ServerException(8000, operation + ": the stand-in server has no ERP import/export engine.");
        }

        public static void CheckImportPermissions(Connection connection) { CheckPermission(connection, "ItemImport"); }
        public static void CheckExportPermissions(Connection connection) { CheckPermission(connection, "ItemExport"); }

        public static DataSys[] GetAllImportSystems(Connection connection)
        {
            return Store(connection).DataSystems.Where(s => s.TargetTyp != SystemTargetType.EXPORT).ToArray();
        }

        public static DataSys[] GetAllExportSystems(Connection connection)
        {
            return Store(connection).DataSystems.Where(s => s.TargetTyp != SystemTargetType.IMPORT).ToArray();
        }

        /// <summary>The import jobs waiting for a data system (all of them for a null system).</summary>
        public static ERPJob[] GetImportJobsByDataSystem(Connection connection, DataSys system)
        {
            return Store(connection).ErpJobs
                .Where(j => j.Value.JobTyp == JobType.IMPORT && (system == null || j.Key == system.ID))
                .Select(j => j.Value).ToArray();
        }

        public static MSMQSettings GetMSMQConfiguration(Connection connection)
        {
            return Copy(Store(connection).MsmqSettings);
        }

        static MSMQSettings Copy(MSMQSettings s)
        {
            return s == null ? new MSMQSettings() : s.Copy();
        }

        public static void SetMSMQConfiguration(Connection connection, MSMQSettings settings)
        {
            CheckPermission(connection, "Administer");
            Store(connection).MsmqSettings = Copy(settings);
        }

        /// <summary>Whether the settings name a machine and its queues (there is no queue to reach here).</summary>
        public static bool TestMSMQConfiguration(Connection connection, MSMQSettings settings)
        {
            Store(connection);
            return settings != null && !string.IsNullOrEmpty(settings.MachName)
                && !string.IsNullOrEmpty(settings.InQueue) && !string.IsNullOrEmpty(settings.OutQueue);
        }

        /// <summary>Keeps the file's bytes on the server under a new id.</summary>
        public static Guid UploadFile(Connection connection, FileStream stream)
        {
            VaultStore store = Store(connection);
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            Guid id = Guid.NewGuid();
            store.Uploads[id] = copy.ToArray();
            return id;
        }

        public static Preview GetPreviewInfoFromUploadedFile(Connection connection, Guid uploadId, FileFormat format) { throw NoEngine("GetPreviewInfoFromUploadedFile"); }
        public static Preview GetPreviewInfoFromJob(Connection connection, ERPJob job) { throw NoEngine("GetPreviewInfoFromJob"); }
        public static PkgItemsAndBOM CreateItemsAndBOMFromUploadedFile(Connection connection, FileFormat format, Map map, Guid uploadId) { throw NoEngine("CreateItemsAndBOMFromUploadedFile"); }
        public static PkgItemsAndBOM CreateItemsAndBOMFromJob(Connection connection, ERPJob job, Map map) { throw NoEngine("CreateItemsAndBOMFromJob"); }
        public static PkgItemsAndBOM UpdateItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom) { throw NoEngine("UpdateItemsAndBOM"); }
        public static PkgItemsAndBOM CommitItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom, DataSys system, ERPJob job) { throw NoEngine("CommitItemsAndBOM"); }
        public static PkgItemsAndBOM GetItemsAndBOMsFromItemIds(Connection connection, long[] iterationIds) { throw NoEngine("GetItemsAndBOMsFromItemIds"); }
        public static bool ExportItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom, DataSys system, MapPair[] pairs) { throw NoEngine("ExportItemsAndBOM"); }
        public static FileNameAndURL AddPackageFromItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom, FileFormat format, MapPair[] pairs) { throw NoEngine("AddPackageFromItemsAndBOM"); }
        public static void DownloadFile(Connection connection, string name, string localPath, System.Text.Encoding encoding) { throw NoEngine("DownloadFile"); }
        public static void SendEmail(Connection connection, string recipient, string sender, string subject, string body, string[] attachments) { throw NoEngine("SendEmail"); }
    }
}
