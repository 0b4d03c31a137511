using System;
using System.Collections;
using Connectivity.Core.DataAccess;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.Objects;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Extensions.BusinessLogic;
using Connectivity.Server.Common.Currency;
using Connectivity.Core.Behaviors.BusinessLogic;

namespace Connectivity.VaultPro.Document.Services
{
    /// <summary>
    /// Service entry points. Each folder change runs inside a DeferredExtension scope that is
    /// disposed when the call returns, including when it throws.
    /// </summary>
    [Service]
    public class FolderService : ContextBoundObject
    {
        /// <summary>
        /// For LWDTU.
        /// Adds a folder
        /// </summary>
        public Folder AddFolder(string name, long parentId, bool isLibrary, long categoryId)
        {
            Folder folder;
            using (DirectorExtentions.DeferredExtension())
            {
                folder = m_folderBL.AddFolder(name, parentId, isLibrary, categoryId);
            }
            return folder;
        }
        /// <summary>
        /// For LWDTU.
        /// Updates the category on a list of folders.
        /// </summary>
        public ArrayList UpdateFolderCategories(long[] folderIds, long[] categoryIds)
        {
            ArrayList folders;
            using (DirectorExtentions.DeferredExtension())
            {
                folders = m_folderBL.UpdateFolderCategories(folderIds, categoryIds);
            }
            return folders;
        }
        /// <summary>
        /// For LWDTU.
        /// Add a file being uploaded to a folder.
        /// </summary>
        public File AddUploadedFileWithBehaviors(long folderId, string filename, string comment, DateTime lastWrite,
                    FileAssociationParam[] associations, BOM bom, FileClassification fileClass,
                    bool hidden, UploadTicket uploadTicket, File copyBehaviorsFromFile)
        {
            // Association params are adjusted for the target folder and file name before the add,
            // because the add consumes them. This call runs inside a deferred extension scope,
            // like the other operations here.
            File file;
            using (DirectorExtentions.DeferredExtension())
            {
                Connectivity.Document.DataAccess.Dependencies.UpdateAssociationParamsByFolderId(associations, filename, folderId);

                file = m_folderBL.AddUploadedFileWithBehaviors(folderId, filename, comment, lastWrite, associations, bom, fileClass,
                                                hidden, uploadTicket, copyBehaviorsFromFile);
            }
            return file;
        }
        /// <summary>
        /// For LWDTU.
        /// Update the life cycle definition on a list of folders.
        /// </summary>
        public ArrayList UpdateFolderLifeCycleDefinitions(long[] folderIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            ArrayList folders;
            using (DirectorExtentions.DeferredExtension())
            {
                folders = m_lifecycleBL.UpdateEntityLifeCycleDefinitions(folderIds, Connectivity.Core.Objects.EntityClass.Folder, toLCDefIds, toStateIds, comment);
            }
            return folders;
        }

        /// <summary>
        /// For LWDTU.
        /// Moves folders to other states of their life cycle (toStateIds[i] for folderIds[i]), by the transitions' rules.
        /// </summary>
        public ArrayList UpdateFolderLifeCycleStates(long[] folderIds, long[] toStateIds, string comment)
        {
            ArrayList folders;
            var toStates = new System.Collections.Generic.Dictionary<long, long>();
            for (int i = 0; i < folderIds.Length; i++)
                toStates[folderIds[i]] = toStateIds[i];
            using (DirectorExtentions.DeferredExtension())
            {
                folders = Connectivity.Core.Behaviors.Util.IEntityClassUtil.GetIEntityClass(Connectivity.Core.Objects.EntityClass.Folder).EditEntities(
                    folderIds, null, comment, EditRequirement.Full, new LifeCycleStateEditEntities(toStates));
            }
            return folders;
        }

        private Connectivity.VaultPro.Document.BusinessLogic.FolderBL m_folderBL = new Connectivity.VaultPro.Document.BusinessLogic.FolderBL();
        private LifeCycleBL m_lifecycleBL = new LifeCycleBL();
    }

}
