/*
 * Runs a file restore behind a modal progress dialog and adapts the base restore workflow's
 * callbacks to drive that dialog. Restore packs its arguments into a thread-data object and opens
 * the dialog. The dialog's DoWork handler calls the base Restore and keeps any exception it
 * throws. Once the dialog closes, Restore either rethrows that exception or returns the result.
 * The progress hooks share m_progressReporter, m_progressCounter and m_fileCount, which Restore
 * must set before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Connectivity.Explorer.Document;
using Connectivity.Services.Document;
using File = Connectivity.Services.Document.File;
using Connectivity.Common;

namespace Connectivity.Explorer.Item
{
    public class RestoreItemUtil : RestoreFilesWorkflow
    {

        /// <summary>
        /// The progress hooks read this reporter, so they rely on Restore having pointed it at the
        /// open dialog first.
        /// </summary>
        private ICommonProgressReporter m_progressReporter = null;
        private CheckInWorkflow m_checkInWorkflow;

        /// <summary>
        /// Counts completed restore and download steps; progress is this count over three times
        /// m_fileCount.
        /// </summary>
        private int m_progressCounter;
        private int m_fileCount;
        /// <summary>
        /// Filled by the DoWork handler and rethrown by Restore after the dialog closes.
        /// </summary>
        private Exception m_restoreItemException;

        public RestoreItemUtil()
        {
            // Built once and handed out through GetCheckInWorkflow, so every restore on this
            // instance shares these check-in hooks.
            m_checkInWorkflow = new CheckInWorkflow();
            m_checkInWorkflow.CheckInErrorHandler = new CheckInWorkflow.CheckInErrorDelegate(DoCheckinErrorHandling);
            m_checkInWorkflow.PreProcessCheckinOperationHandler = new CheckInWorkflow.PreProcessCheckinOperationDelegate(PreProcessCheckinOperation);
            m_checkInWorkflow.PreProcessCheckinStepHandler = new CheckInWorkflow.PreProcessCheckinStepDelegate(PreProcessCheckinStep);
            m_checkInWorkflow.ProcessCheckinGetFileVersionDependencyHandler = new CheckInWorkflow.ProcessCheckinGetFileVersionDependencyDelegate(ProcessCheckinGetFileVersionDependency);
            m_checkInWorkflow.PostProcessCheckinStepHandler = new CheckInWorkflow.PostProcessCheckinStepDelegate(PostProcessCheckinStep);
            m_checkInWorkflow.PostProcessCheckinOperationHandler = new CheckInWorkflow.PostProcessCheckinOperationDelegate(PostProcessCheckinOperation);
            m_checkInWorkflow.ProcessEstablishOrderOfCheckInGetChildDepencenciesHandler = new CheckInWorkflow.ProcessEstablishOrderOfCheckInGetChildDepencenciesDelegate(ProcessEstablishOrderOfCheckInGetChildDepencencies);

            // The restore step hooks below update the dialog text and advance the shared progress
            // counter.
            RestoreErrorHandler = new RestoreErrorDelegate(RestoreErrorHandling);
            PreProcessRestoreOperationHandler = new PreProcessRestoreOperationDelegate(PreProcessRestoreOperation);
            PreProcessRestoreStepHandler = new PreProcessRestoreStepDelegate(PreProcessRestoreStep);
            PostProcessRestoreStepHandler = new PostProcessRestoreStepDelegate(PostProcessRestoreStep);
            PreProcessRestoreDownloadStepHandler = new PreProcessRestoreDownloadStepDelegate(PreProcessRestoreDownloadStep);
            PostProcessRestoreDownloadStepHandler = new PostProcessRestoreDownloadStepDelegate(PostProcessRestoreDownloadStep);

            GetCheckInWorkflowHandler = new GetCheckInWorkflowDelegate(GetCheckInWorkflow);
        }

        private void m_progressBar_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //perform the restore execution

            try
            {
                RestoreItemThreadData rtd = e.Argument as RestoreItemThreadData;

                // Without thread data or a reporter, no restore runs and ReturnValue stays null.
                if (rtd == null ||
                    rtd.ProgressBarReporter == null)
                {
                    e.Cancel = true;
                    return;
                }

                // Calls base.Restore explicitly; calling the override here would open another
                // progress dialog.
                rtd.ReturnValue = base.Restore(rtd.FilePathList, rtd.RestoreComment, rtd.UserID);
            }
            catch (Exception ex)// we catch the exception here so that it won't be swallowed by the dialog
            {
                // Kept instead of thrown so the failure outlives the dialog and reaches Restore's
                // caller.
                m_restoreItemException = ex;
            }
        }


        #region Overrides used for Item Restore
        public override List<FileVersion> Restore(List<FilePath> filePathList, string restoreComment, long userId)
        {
            //create the threadData structure to hold our parameters to the restore method
            RestoreItemThreadData rtd = new RestoreItemThreadData();

            rtd.FilePathList = filePathList;
            rtd.RestoreComment = restoreComment;
            rtd.UserID = userId;


            // filePathList must not be null, since its Count sets the progress denominator.
            m_fileCount = filePathList.Count;

            // Reset on each call so counts and errors from an earlier restore do not carry over.
            m_progressCounter = 0;
            m_restoreItemException = null;

            using (CommonProgressDlg cpd = new CommonProgressDlg())
            {
                rtd.ProgressBarReporter = cpd;
                m_progressReporter = cpd;

                // The title starts at zero percent; AdvanceProgressBar rewrites it with the
                // running percentage.
                cpd.Text = string.Format(Resource.IDS_ITEM_RESTORE_BAR_TITLE, "0");
                cpd.Text2 = string.Format(Resource.IDS_ITEM_RESTORE_PROGRESSBAR_TOTAL_FILES_LABEL, m_fileCount);
                cpd.Text3 = Resource.IDS_ITEM_RESTORE_ACCESS_BAR_LABEL_3;
                cpd.DoWork += new System.ComponentModel.DoWorkEventHandler(m_progressBar_DoWork);
                // add this since it does not support cancel
                cpd.AllowCancel = false;
                cpd.Argument = rtd;

                // runs the progress dialog on our main UI thread

                cpd.ShowDialog();
            }

            // This runs after the dialog is disposed, so the caller sees the restore failure on
            // the calling thread. The field is cleared at the start of each Restore, so only
            // this call's failure is rethrown.
            if (m_restoreItemException != null)
            {
                throw m_restoreItemException;
            }

            m_progressReporter = null;

            // This is null if DoWork cancelled because its argument or reporter was missing.
            return rtd.ReturnValue;
        }



        /// <summary>
        /// A check-in error is rethrown, so it leaves through whichever workflow call reported it.
        /// </summary>
        private void DoCheckinErrorHandling(Exception ex)
        {
            //anticipate the check-in errors
            throw ex;
        }

        private void PreProcessCheckinOperation(List<CheckInWorkflow.ItemWithChildren> orderedItemWithChildren)
        {
        }

        /// <summary>
        /// Returning false lets every check-in step go ahead.
        /// </summary>
        private bool PreProcessCheckinStep(CheckInWorkflow.ItemWithChildren itemWithChildren)
        {
            // we don't cancel the checkin.
            return false;
        }

        /// <summary>
        /// The dependency is passed on unchanged.
        /// </summary>
        private Services.Document.FileVersion.Dependency ProcessCheckinGetFileVersionDependency(Services.Document.FileVersion.Dependency fvd, CheckInWorkflow.ItemWithChildren itemWithChildren)
        {
            return fvd;
        }

        private void PostProcessCheckinStep(CheckInWorkflow.ItemWithChildren itemWithChildren, FileVersion newFileVersion)
        {
        }

        private void PostProcessCheckinOperation()
        {
        }
        
        private List<Services.Document.FileVersion.Dependency> ProcessEstablishOrderOfCheckInGetChildDepencencies(EnhancedHierarchyItem ehi)
        {
            // The tag is cast with as, so a tag that is not a FileVersion passes null to the
            // request wrapper.
            Services.Document.FileVersion fv = ehi.Tag as Services.Document.FileVersion;

            // Child dependencies are requested with the CheckedOutByUser attribute.
            return RequestWrapper.GetChildDependenciesRequestWrapper(fv,File.Attributes.CheckedOutByUser);
        }

        private void RestoreErrorHandling(ArrayList errorList)
        {
            // The whole error list is wrapped in one DocumentException with the
            // InvalidStateCheckIn code, so any restore error ends the restore.
            throw new DocumentException(DocumentExceptionCode.InvalidStateCheckIn, errorList);
        }

        private void PreProcessRestoreOperation(List<FilePath> filePathList)
        {
        }

        private void PreProcessRestoreStep(FilePath fp)
        {
            // Joins the folder and file name with '/', and the same separator is then passed to
            // FormatUserReadablePath.
            string fileFullName = fp.Folder.FullName + System.IO.Path.AltDirectorySeparatorChar + fp.File.Name;
            string text = string.Format(Resource.IDS_ITEM_RESTORE_BAR_LABEL, fileFullName);

            text = RequestWrapper.FormatUserReadablePath(text, System.IO.Path.AltDirectorySeparatorChar);

            // Keeps the current percentage and changes only the label text.
            m_progressReporter.ReportProgress(m_progressReporter.PercentageComplete, text);
        }

        private void AdvanceProgressBar()
        {
            m_progressCounter++;

            // Integer division truncates, so with 4 files the denominator is 12, one advance shows
            // 8 and six advances show 50.
            int overallProgress = (m_progressCounter * 100) / (m_fileCount * 3);
            string title = m_progressReporter.DialogTitle;
            // The percentage title is written only while steps remain; once the count reaches the
            // total, the dialog's existing title is kept.
            if (m_progressCounter < m_fileCount * 3)
            {
                title = string.Format(Resource.IDS_ITEM_RESTORE_BAR_TITLE, overallProgress.ToString());
            }
            // Text1 to Text3 are passed back unchanged, so only the percentage and title move.
            m_progressReporter.ReportProgress(overallProgress, title, m_progressReporter.Text1,
                m_progressReporter.Text2, m_progressReporter.Text3);
        }

        private void PostProcessRestoreStep(FilePath fp)
        {
            AdvanceProgressBar();
        }

        private void PreProcessRestoreDownloadStep(FilePathLocalPathPair fplp)
        {
            // The pair already holds a full path, so no folder is joined here as in
            // PreProcessRestoreStep.
            string filePath = fplp.Path;
            string text = string.Format(Resource.IDS_ITEM_RESTORE_BAR_LABEL, filePath);
            text = RequestWrapper.FormatUserReadablePath(text, System.IO.Path.AltDirectorySeparatorChar);

            // use title in progress dialog
            m_progressReporter.ReportProgress(m_progressReporter.PercentageComplete,
            m_progressReporter.DialogTitle, text, m_progressReporter.Text2, Resource.IDS_ITEM_RESTORE_PROGRESSBAR_LABEL_3);
        }

        private void PostProcessRestoreDownloadStep(FilePathLocalPathPair fplp)
        {
            AdvanceProgressBar();
        }

        private CheckInWorkflow GetCheckInWorkflow()
        {
            return m_checkInWorkflow;
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Carries Restore's arguments into DoWork through the dialog's Argument, and carries the
        /// result back through ReturnValue.
        /// </summary>
        private class RestoreItemThreadData
        {
            public List<FilePath> FilePathList = null;
            public string RestoreComment = null;
            public long UserID;
            public List<FileVersion> ReturnValue = null;
            public ICommonProgressReporter ProgressBarReporter = null;
        }
        #endregion
    }

}
