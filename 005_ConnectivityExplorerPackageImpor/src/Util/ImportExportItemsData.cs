/*
 * Bundles a progress reporter with a field that can hold an exception; the class itself does
 * nothing with either.
 */
using System;
using Connectivity.Common;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public class ImportExportItemsData
    {
        public ICommonProgressReporter ProgressBarReporter;
        public Exception Exception;

        public ImportExportItemsData()
        {

        }
    }
}
