/*
 * Offers revision updates for files addressed by iteration ids. Each method resolves the iteration
 * ids to master ids through FileBL, then hands both id arrays to the shared RevisionBL and returns
 * its ArrayList unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Connectivity.Document.Objects;
using Connectivity.Document.BusinessLogic;
using Connectivity.Core.Behaviors;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Objects;
using Connectivity.Core.Util;

namespace Connectivity.VaultPro.Document.Services
{
	[Connectivity.Core.DataAccess.Service]
	public class FileRevisionService : ContextBoundObject
	{
		/// <summary>
		/// One RevisionBL instance is created per service and shared by both methods.
		/// </summary>
		private RevisionBL m_revisionBL = new RevisionBL();

        public FileRevisionService()
        {        
        }
        
        #region UpdateFileRevisionNumbers

		public ArrayList UpdateFileRevisionNumbers(long[] iterationIds, string[] revNumbers, string comment)
		{
            List<long> masterIds = new List<long>();
			FileBL fBL = new FileBL();
            // The master ids line up with iterationIds and revNumbers only if GetFilesByIds
            // returns one file per id in the same order.
            File[] filesFromIds = fBL.GetFilesByIds(iterationIds);
            foreach (File fle in filesFromIds)
            {
                masterIds.Add(fle.MasterId);
            }

            return m_revisionBL.SetRevisionNumbers(masterIds.ToArray(), iterationIds, EntityClass.FileMaster, revNumbers, comment);
		}
        #endregion

        #region UpdateRevisionDefinitionAndNumbers

        /// <summary>
        /// Works like UpdateFileRevisionNumbers, but also passes a revision definition id for each
        /// entry.
        /// </summary>
        public ArrayList UpdateRevisionDefinitionAndNumbers(long[] iterationIds, long[] revDefIds, string[] revNumbers, 
            string comment)
        {
            List<long> masterIds = new List<long>();
            FileBL fBL = new FileBL();
            File[] filesFromIds = fBL.GetFilesByIds(iterationIds);
            foreach (File fle in filesFromIds)
            {
                masterIds.Add(fle.MasterId);
            }

            return m_revisionBL.SetRevisionDefinitionAndNumbers(masterIds.ToArray(), iterationIds, EntityClass.FileMaster, revDefIds, revNumbers, comment);
        }
        #endregion
	}
}
