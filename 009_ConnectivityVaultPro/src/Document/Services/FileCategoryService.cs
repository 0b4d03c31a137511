/*
 * Exposes one service call that sets categories on file masters. It goes through a per-instance
 * CategoryBL and runs inside a deferred extension scope that is disposed as soon as the call
 * returns.
 */
using System;
using System.Collections;
using Connectivity.Server.Common;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Database;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Util;
using Connectivity.VaultPro.Document.BusinessLogic;

namespace Connectivity.VaultPro.Document.Services
{
    [global::Connectivity.Core.DataAccess.Service]
    public class FileCategoryService : System.ContextBoundObject
    {
        private CategoryBL m_CategoryBL = new CategoryBL();

        public System.Collections.ArrayList UpdateFileCategories(long[] masterIds, long[] categoryIds, string comment)
        {
            using (Core.DataAccess.DirectorExtentions.DeferredExtension())
            {
                // The ids are forwarded unchanged, and the ArrayList from SetEntityCategory is
                // returned as is.
                return m_CategoryBL.SetEntityCategory(EntityClass.FileMaster, masterIds, categoryIds, false, comment);
            }
        }
    }
}
