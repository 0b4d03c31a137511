using System;
using System.Collections.Generic;
using System.Collections;

namespace VaultBCP.Vault
{
    using Connectivity.Core.Objects;
    using VaultBCP.Serialization;
    using static VaultBCP.Serialization.File;
    using Connectivity.Document.Objects;
    using Connectivity.Document.Services;
    using File = Connectivity.Document.Objects.File;

    public partial class ImportUtil
    {
        /// <summary>
        /// Helper to enable us to enumerate files and do LINQ-ey stuff
        /// </summary>
        public class Files : IEnumerable<File>
        {
            /// <summary>
            /// Number of vault iterations loaded for the file. It is zero when the path was not
            /// found.
            /// </summary>
            public int Count { get { return _fileIterations.Count; } }

            // Is the tip checked out
            public Boolean CheckedOut;

            private List<File> _fileIterations = new List<File>();

            /// <summary>
            /// Loads every iteration under the tip's master id. It stays empty and not checked out
            /// when nothing exists at the path.
            /// </summary>
            public Files(Context ctx, string filePath)
            {
                // Get the latest ones
                File tipIteration = ctx.FileService.FindLatestFilesByPaths(new String[] { filePath })[0] as File;

                if (tipIteration == null)
                    return;

                CheckedOut = tipIteration.CheckedOut;
                // Save off all the previous iterations in order
                ArrayList files = ctx.FileService.GetFilesByMasterId(tipIteration.MasterId);
                File[] c = (File[])files.ToArray(typeof(File));
                _fileIterations = new List<File>(c);
            }

            public IEnumerator<File> GetEnumerator()
            {
                return _fileIterations.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _fileIterations.GetEnumerator();
            }
        }

        /// <summary>
        /// Steps through the vault iterations of a file in order. Each vault iteration must match
        /// the next package iteration; any miss permanently marks the file as changed.
        /// </summary>
        public class FileIterator
        {
            private File _tipIteration;
            // Index is iteration number - 1
            private File[] _fileIterations;
            private long _current;

            public File ExistingIteration;

            // If the iterator is changed then this is set to true and cannot be undone
            private Boolean _isChanged;

            public FileIterator(Context ctx, string filePath)
            {
                // Get the latest ones
                _tipIteration = ctx.FileService.FindLatestFilesByPaths(new String[] { filePath })[0] as File;
                if (_tipIteration == null)
                    return;

                // Save off all the previous iterations in order
                // Because an arraylist a built it will have a bunch of empty spaces
                _fileIterations = new File[_tipIteration.MaxCkInIterationNumber];

                ArrayList files = ctx.FileService.GetFilesByMasterId(_tipIteration.MasterId);

                foreach (File iter in files)
                {
                    if (iter.IterationNumber <= iter.MaxCkInIterationNumber)
                        _fileIterations[iter.IterationNumber - 1] = iter;
                }

                // Check if the Tip Iteration is modified.
                if (_tipIteration.CheckedOut)
                    _isChanged = true;
            }

            public Boolean CanAddHistory
            {
                // It is safe to add a historic iteration if every single iteration in the
                // vault matches an iteration in vault and the tip has not been modified
                get { return Done && !_isChanged; }
            }

            /// <summary>
            /// Done once every checked-in slot has been visited, or at once when the file does not
            /// exist.
            /// </summary>
            public Boolean Done
            {
                get { return _tipIteration == null || _current > _tipIteration.MaxCkInIterationNumber - 1; }
            }

            public static Boolean BCPFileIterAndDOCFileAreTheSame(IIteration iterationInfo, File existingIteration)
            {
                return iterationInfo.Match(existingIteration);
            }

            /// <summary>
            /// Consumes one vault slot per call. A purged slot or a mismatch returns null and sets
            /// _isChanged, which CanAddHistory never clears.
            /// </summary>
            public File Next(IIteration iterationInfo)
            {
                if (Done)
                    return null;

                ExistingIteration = _fileIterations[_current++];

                if (ExistingIteration != null)
                {
                    if (BCPFileIterAndDOCFileAreTheSame(iterationInfo, ExistingIteration))
                    {
                        return ExistingIteration;
                    }
                }

                // Null means they are not the same so the iterator has changed; history addition is not going to be safe.
                _isChanged = true;
                return null;
            }
        }
    }
}
