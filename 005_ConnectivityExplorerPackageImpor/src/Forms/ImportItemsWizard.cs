/*
 * Holds the state of one run of the import wizard and reads the chosen data file into a preview.
 * CheckFileAndRead checks DataFileFormat, then calls ParseDataFile to fill PreviewInfo from the
 * file at FileName. For CSV and TDL formats it rejects a preview with no rows. FileName and
 * DataFileFormat must be set before that call. The selection, mapping and summary fields are
 * public state that callers read and write across the wizard steps. When m_removeTempItems is set,
 * ProcessTempItems runs DeleteTempItems under a modal progress dialog; that handler marks every
 * entry of ItemInfoList as Ignore and sends the list to ERP.UpdateItemsAndBOM.
 */
using System;
using System.Collections.Generic;

using System.IO;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport.Server;
using Connectivity.Common;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    public class ImportItemsWizard
    {
        #region Data memebers

        private string m_fileName = string.Empty;

        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        
        /// <summary>
        /// Defaults to CSV_LEVEL. CheckFileAndRead accepts only the four CSV and TDL values, plus
        /// DWF and XML.
        /// </summary>
        public DataFileFormat DataFileFormat = DataFileFormat.CSV_LEVEL;

        /// <summary>
        /// Both selected IDs start at -1 until a caller stores a selection.
        /// </summary>
        public int DataSystemIDSelected = -1;

        public int ImportJobIDSelected = -1;

        public PreviewInfo PreviewInfo;

        public MappingInfo MappingInfo;

        public List<DataSystem> DataSystems;

        public DataSystem SelectedSystem;

        public List<Job> ImportJobs;

        public Summary WizardSummary;

        // to delete flag.
        public bool m_removeTempItems = false;

        public List<ItemInfo> ItemInfoList;

        public BOMItemInfo BOMItemInfo;

        public bool IsUDPExisting = false;        

        #endregion

        #region Constructor
        public ImportItemsWizard()
        {
            PSEnumNames SchemEnumNames = new PSEnumNames();
        }
        #endregion

        /// <summary>
        /// Throws GenericERPException with File_Format_Error for any other format value. It throws
        /// File_Format_Error_Empty_File_Or_No_Items when a CSV or TDL parse leaves PreviewInfo null
        /// or with LinesCount 0.
        /// </summary>
        public void CheckFileAndRead()
        {   
            try
            {
                if (DataFileFormat == DataFileFormat.CSV_LEVEL || DataFileFormat == DataFileFormat.CSV_PARENT
                    || DataFileFormat == DataFileFormat.TDL_LEVEL || DataFileFormat == DataFileFormat.TDL_PARENT)
                {
                    ParseDataFile();

                    // An empty FileName makes ParseDataFile return without touching PreviewInfo,
                    // so a preview that is still null also ends here.
                    if (PreviewInfo == null || (PreviewInfo != null && PreviewInfo.LinesCount == 0))
                    {
                        throw new GenericERPException(GenericERPExceptionCode.File_Format_Error_Empty_File_Or_No_Items);
                    }
                }
                else if (DataFileFormat == DataFileFormat.DWF || DataFileFormat == DataFileFormat.XML)
                {
                    ParseDataFile();
                    // DWF and XML input skips the empty-preview check and discards any earlier
                    // MappingInfo.
                    MappingInfo = null;
                }
                else
                {
                    throw new GenericERPException(GenericERPExceptionCode.File_Format_Error);
                }
            }
            catch (Exception e1)
            {
                throw e1;
            }
        }
       
        /// <summary>
        /// Reads the file once through GetPreviewInfoFromFile, then copies one row per string array
        /// into PreviewInfo.DataList. DWF and XML files supply UDP rows; the other formats supply
        /// property rows. An empty FileName returns at once and leaves PreviewInfo as it was.
        /// </summary>
        private void ParseDataFile()
        {
            if (StringUtils.IsNullOrEmpty(m_fileName))
            {
                return;
            }

            FileInfo fileInfo = new FileInfo(m_fileName);
            using (System.IO.FileStream fileStream = fileInfo.OpenRead())
            {
                // get preview info
                this.PreviewInfo = ERP.GetPreviewInfoFromFile(fileStream, this.DataFileFormat);

                // get details depend on file type.
                if (this.DataFileFormat == DataFileFormat.DWF || this.DataFileFormat == DataFileFormat.XML)
                {
                    // can have extended part infor, can have no extendedpart info
                    if (PreviewInfo != null && PreviewInfo.ItemUDPs != null && PreviewInfo.ItemUDPs.Length > 0)
                    {
                        // Set only when at least one UDP row exists; a DWF or XML file without
                        // UDPs leaves this flag untouched.
                        PreviewInfo.IsUDPsExistingForDWFAndXMLFile = true;

                        foreach (string[] udpsValue in PreviewInfo.ItemUDPs)
                        {
                            // Each array is copied into its own List<string>, so later edits to a
                            // DataList row do not write back into ItemUDPs.
                            PreviewInfo.DataList.Add(new List<string>(udpsValue));
                        }                  
                    }
                }
                else
                {
                    if (PreviewInfo != null && PreviewInfo.ItemProperties != null && PreviewInfo.ItemProperties.Length > 0)
                    {
                        // a list cache
                        foreach (string[] propertiesValue in PreviewInfo.ItemProperties)
                        {
                            PreviewInfo.DataList.Add(new List<string>(propertiesValue));
                        }
                    }
                }

                // LinesCount is taken from DataList after the appends. For example, three property
                // rows appended to an empty DataList give LinesCount 3.
                if (PreviewInfo != null)
                {
                    // fix line no
                    PreviewInfo.ResetLineNo();

                    // record real line count
                    PreviewInfo.LinesCount = PreviewInfo.DataList.Count;
                }
            }
        }

        #region Process tmp items

        /// <summary>
        /// Does nothing unless m_removeTempItems is set, and clears the flag on every call. A
        /// second call without the flag being set again does no work.
        /// </summary>
        public void ProcessTempItems()
        {
            if (m_removeTempItems)
            {
                ImportExportItemsData Parameters = new ImportExportItemsData();
                Parameters.Exception = null;

                using (CommonProgressDlg progressDlg = new CommonProgressDlg(Resource.ProgressBarTitle, Resource.ProgressBar_SetMessage_DELETING, true))
                {
                    progressDlg.AllowCancel = false;
                    Parameters.ProgressBarReporter = progressDlg;

                    // DeleteTempItems is attached as the DoWork handler and receives Parameters
                    // through Argument. Both must be in place before ShowDialog.
                    progressDlg.DoWork += new System.ComponentModel.DoWorkEventHandler(DeleteTempItems);

                    // start it
                    progressDlg.Argument = Parameters;
                    progressDlg.ShowDialog();
                }
            }

            // reset
            m_removeTempItems = false;
        }


        /// <summary>
        /// If the argument is not ImportExportItemsData or has no progress reporter, marks the
        /// event cancelled and returns. Otherwise gives every item in ItemInfoList a fresh
        /// ResolutionInfo with method Ignore, then sends the list to ERP.UpdateItemsAndBOM with a
        /// null second argument.
        /// </summary>
        void DeleteTempItems(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ImportExportItemsData ee = e.Argument as ImportExportItemsData;

            if (ee == null || ee.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }

            if (ItemInfoList != null && ItemInfoList.Count > 0)
            {
                foreach (ItemInfo tempItem in ItemInfoList)
                {
                    tempItem.Resolution = new ResolutionInfo();
                    tempItem.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                }

                try
                {
                    ERP.UpdateItemsAndBOM(ItemInfoList, null);
                    // The list is cleared only after the update returns. An exception from the
                    // update is caught and discarded, leaving ItemInfoList in place with every
                    // entry now set to Ignore.
                    ItemInfoList.Clear();
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
