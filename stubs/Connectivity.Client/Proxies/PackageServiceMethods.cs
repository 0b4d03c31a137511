// Stands in for the client proxy of the server's PackageService (Connectivity.Proxies.Package):
// ERP permissions, data systems and their jobs, the message-queue settings, file upload and download,
// e-mail, and the import/export engine (PackageEngine), answered from the in-memory vault. What the
// server would send to an ERP system's queue or by mail is recorded in the vault (ErpMessages, SentEmails).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Core.Exceptions;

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

        public static Preview GetPreviewInfoFromUploadedFile(Connection connection, Guid uploadId, FileFormat format)
        {
            return PackageEngine.Preview(Upload(Store(connection), uploadId), format);
        }

        public static Preview GetPreviewInfoFromJob(Connection connection, ERPJob job)
        {
            return PackageEngine.Preview(Package(Store(connection), job), PackageEngine.FormatOf(job.Name));
        }

        public static PkgItemsAndBOM CreateItemsAndBOMFromUploadedFile(Connection connection, FileFormat format, Map map, Guid uploadId)
        {
            VaultStore store = Store(connection);
            return PackageEngine.Read(store, Upload(store, uploadId), format, map);
        }

        public static PkgItemsAndBOM CreateItemsAndBOMFromJob(Connection connection, ERPJob job, Map map)
        {
            VaultStore store = Store(connection);
            return PackageEngine.Read(store, Package(store, job), PackageEngine.FormatOf(job.Name), map);
        }

        /// <summary>Checks the items (and BOM, when given) again after the caller changed them (resolutions, units, types).</summary>
        public static PkgItemsAndBOM UpdateItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom)
        {
            PkgItemsAndBOM package = new PkgItemsAndBOM { PkgItemArray = items ?? new PkgItem[0], PkgBOM = bom };
            PackageEngine.Evaluate(Store(connection), package);
            return package;
        }

        public static PkgItemsAndBOM CommitItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom, DataSys system, ERPJob job)
        {
            CheckImportPermissions(connection);
            return PackageEngine.Commit(connection, items, bom);
        }

        public static PkgItemsAndBOM GetItemsAndBOMsFromItemIds(Connection connection, long[] iterationIds)
        {
            CheckExportPermissions(connection);
            return PackageEngine.ItemsOf(Store(connection), iterationIds);
        }

        /// <summary>
        /// Sends items and BOM to an ERP system: the package (XML) is kept on the server, an export job of
        /// the system records it and, for an MSMQ system, the message for its outgoing queue is recorded
        /// (the queue settings must name one).
        /// </summary>
        public static bool ExportItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom, DataSys system, MapPair[] pairs)
        {
            CheckExportPermissions(connection);
            VaultStore store = Store(connection);
            DataSys found = system == null ? store.DataSystems.FirstOrDefault(s => s.IsDfltSys) : store.DataSystems.FirstOrDefault(s => s.ID == system.ID);
            if (found == null || found.TargetTyp == SystemTargetType.IMPORT)
                throw new ServerException(ERPServiceErrCodes.DataSystemNotFound, "No ERP system to export to: " + (system == null ? "(default)" : system.Title));
            if (found.MsgingSysTyp == MessagingSystemType.MSMQ && string.IsNullOrEmpty(store.MsmqSettings.OutQueue))
                throw new ServerException(ERPServiceErrCodes.MSMQNotConfigured, "The message queue of " + found.Title + " is not configured.");
            string name = PackageEngine.NewName(FileFormat.GENERIC_XML);
            store.Packages[name] = PackageEngine.Write(store, items, bom, FileFormat.GENERIC_XML, pairs);
            ERPJob exported = store.AddErpJob(found, JobType.EXPORT, name, items == null ? 0 : items.Length, "Export to " + found.Title);
            if (found.MsgingSysTyp == MessagingSystemType.MSMQ)
                store.ErpMessages.Add(new ErpMessage { Queue = store.MsmqSettings.OutQueue, Label = exported.MsgId, PackageName = name, SystemId = found.ID });
            return true;
        }

        /// <summary>Writes the items and BOM as a package file kept on the server; its name and address are returned.</summary>
        public static FileNameAndURL AddPackageFromItemsAndBOM(Connection connection, PkgItem[] items, PkgBOM bom, FileFormat format, MapPair[] pairs)
        {
            CheckExportPermissions(connection);
            VaultStore store = Store(connection);
            string name = PackageEngine.NewName(format);
            store.Packages[name] = PackageEngine.Write(store, items, bom, format, pairs);
            return new FileNameAndURL { Name = name, URL = "PackageContent.aspx?uid=" + name, FileSize = store.Packages[name].Length };
        }

        /// <summary>Saves a package file to a local path: text in the encoding asked for, a DWF package as it is.</summary>
        public static void DownloadFile(Connection connection, string name, string localPath, System.Text.Encoding encoding)
        {
            byte[] content;
            if (name == null || !Store(connection).Packages.TryGetValue(name, out content))
                throw new ServerException(ERPServiceErrCodes.PackageNotFound, "No package " + name);
            if (PackageEngine.FormatOf(name) == FileFormat.DWF)
                File.WriteAllBytes(localPath, content);
            else
                File.WriteAllText(localPath, new System.Text.UTF8Encoding(false).GetString(content), encoding);
        }

        /// <summary>Sends a mail (recorded in the vault: there is no mail server here) with the local files attached.</summary>
        public static void SendEmail(Connection connection, string recipient, string sender, string subject, string body, string[] attachments)
        {
            VaultStore store = Store(connection);
            if (string.IsNullOrEmpty(recipient))
                throw new ServerException(CoreErrCodes.E_INVALIDPARAMS, "No recipient.");
            store.SentEmails.Add(new SentEmail
            {
                To = recipient, From = sender, Subject = subject, Body = body,
                Attachments = (attachments ?? new string[0]).Select(a => Path.GetFileName(a) + " (" + new FileInfo(a).Length + " bytes)").ToArray()
            });
        }

        static byte[] Upload(VaultStore store, Guid uploadId)
        {
            byte[] content;
            if (!store.Uploads.TryGetValue(uploadId, out content))
                throw new ServerException(ERPServiceErrCodes.PackageNotFound, "No upload " + uploadId);
            return content;
        }

        static byte[] Package(VaultStore store, ERPJob job)
        {
            byte[] content;
            if (job == null || job.Name == null || !store.Packages.TryGetValue(job.Name, out content))
                throw new ServerException(ERPServiceErrCodes.PackageNotFound, "No package of job " + (job == null ? null : job.Id));
            return content;
        }
    }
}
