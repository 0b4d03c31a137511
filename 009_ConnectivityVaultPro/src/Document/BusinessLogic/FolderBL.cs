using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.DataAccess;
using Connectivity.Document.Objects;
using FileDAO = Connectivity.Document.DataAccess.Files;
using Connectivity.Core.Behaviors.Util;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Server.Common.Currency;
using System;
using System.Collections;
using System.Linq;
using Connectivity.Core.Util;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    /// <summary>
    /// Folder business logic on top of Document Manager.
    /// </summary>
    internal class FolderBL
    {
        
        /// <summary>
        /// Base document folder logic that does the actual add; this class layers behaviors and
        /// categories on top.
        /// </summary>
        Connectivity.Document.BusinessLogic.FolderBL m_docFolderBL = new Connectivity.Document.BusinessLogic.FolderBL();
        BehaviorBL              m_behaviorBL         = new BehaviorBL();

        /// <summary>
        /// Add a ditto file (same BOM and content as the passed-in file) and its behaviors in one transaction, used by Check In By Ref file operation with behaviors.
        /// A ditto file is not added in ref transaction.
        /// If we use SetBehaviorsFromEntity(), a globale attribute can be overwriten by incoming default value.
        /// if we use CopyEntityBehaviorsFromStringList(), WorklowState, WorkflowDef won't be copied.
        /// So we have to hack SetBehaviorsFromEntity(): copy the collection storage values before SetBehaviorsFromEntityI and reset after it returns;
        /// also force  WorklowState and WorkflowDef copying.
        /// </summary>
        /// <param name="folderId">folder id</param>
        /// <param name="filename">file name</param>
        /// <param name="comment">comment</param>
        /// <param name="lastWrite">last modified time</param>
        /// <param name="associations">file associations</param>
        /// <param name="bom">bom</param>
        /// <param name="fileClass">file class</param>
        /// <param name="hidden">is hidden</param>
        /// <param name="uploadTicket">upload ticket</param>
        /// <param name="copyBehaviorsFromFile">file whose behaviors are copied</param>
        /// <returns>File</returns>
        public File AddUploadedFileWithBehaviors(long folderId, string filename,
                               string comment, DateTime lastWrite, FileAssociationParam[] associations, BOM bom,
                               FileClassification fileClass, bool hidden, UploadTicket uploadTicket, File copyBehaviorsFromFile)
        {
            // Fails before any file is added so no file is left without behaviors.
            if (copyBehaviorsFromFile == null)//file to copy behaviors from must be valid
                throw new CoreException(CoreErrCodes.NULL_INVALID_PARAM);            

            // The file is added first because the behavior copy below needs its new iteration id.
            File addedFile = m_docFolderBL.AddUploadedFile(folderId, filename, comment, lastWrite, associations, bom, fileClass, hidden, uploadTicket);

            // Default property data come from the upload ticket content source properties.
            EntityPropertyData addDefaultPropData = new EntityPropertyData(EntityClass.FileIteration, addedFile.FileIterationId, true, uploadTicket.ContentSourceProperties);

            // Copies behaviors from the source file, letting the default property data apply.
            EntityBehaviorChanges behCh = m_behaviorBL.SetEntityBehaviorsFromEntity((Entity)addedFile, (Entity)copyBehaviorsFromFile, true, addDefaultPropData);

            //Fixed 10103718 -  DL-VF:Check-in by Reference copies the Base values of the UDPs, not the overriden values
            new UserDefinedPropertyBL().CopyUserDefinedProperties(copyBehaviorsFromFile.FileIterationId, addedFile.FileIterationId);

            // Post-add step gets the file by ref and may replace the returned instance.
            Vault_FolderExtension._Post_AddFile(ref addedFile, bom, behCh, addDefaultPropData);
            return addedFile;
        }         
        
        /// <summary>
        /// Add Folder.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parentId"></param>
        /// <param name="isLibrary"></param>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public Folder AddFolder(string name, long parentId, bool isLibrary, long categoryId)
        {
            Connectivity.Document.Objects.Folder f = m_docFolderBL.AddFolder(name, parentId, isLibrary);

            // The folder gets a default category on add; a second call is made only when a
            // different category was asked for.
            if (f.CategoryDefId != categoryId)
            {
                CategoryBL categoryBL = new CategoryBL();

                // The category change returns the updated folders, and the single entry replaces
                // the one from the add.
                ArrayList folders = categoryBL.SetEntityCategory(EntityClass.Folder, new long[] { f.FolderId }, new long[] { categoryId }, true, null);
                f = folders[0] as Connectivity.Document.Objects.Folder;
            }
            return f;
        }

        /// <summary>
        /// Updates the folder category.
        /// </summary>
        /// <param name="folderIds">The folder ids.</param>
        /// <param name="categoryIds">The category ids.</param>
        public ArrayList UpdateFolderCategories(long[] folderIds, long[] categoryIds)
        {
            // Unlike AddFolder, this passes false for the flag marking the folders as new.
            return new CategoryBL().SetEntityCategory(EntityClass.Folder, folderIds, categoryIds, false, null);
        }
    }
}
