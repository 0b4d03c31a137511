/*
 * Carries the data for a job that adds sheets to a sheet set, in two directions. The first
 * constructor builds a new, not yet queued job from a file version, file name, sheet set name, DWF
 * name prefix and two XML strings. The second rebuilds the same values from an IJob handed over by
 * the job framework. The Params getter writes the six values under the ParamName_ keys and the
 * wrapping constructor reads them back under the same keys, so a job built one way and rebuilt the
 * other keeps its fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using Autodesk.Connectivity.JobProcessor.Extensibility;

namespace Connectivity.Services.Job
{
    // Add sheets to sheet set job
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AddSheetsJob : IJob
    {
        #region Constants

        /// <summary>
        /// Every job type this class builds or accepts starts with this string; the wrapping
        /// constructor compares only this many leading characters, so any extension suffix is
        /// ignored there.
        /// </summary>
        public const string AddSheetsPrefix        = "Autodesk.Vault.AddSheets";

        /// <summary>
        /// Keys shared by the Params getter and the wrapping constructor; renaming one stops jobs
        /// queued under the old key from being read back.
        /// </summary>
        public const string ParamName_FileVersionId     = "FileVersionId";
        public const string ParamName_FileName          = "FileName";
        public const string ParamName_SheetSetName      = "SheetSetName";
        public const string ParamName_DwfNamePrefix     = "DwfNamePrefix";
        public const string ParamName_SheetsIdsXml      = "SheetsIdsXml";
        public const string ParamName_PublishOptionXml  = "PublishOptionXml";

        #endregion

        #region Constructors
        // construct non-queued job
        public AddSheetsJob(string vaultName, long fileVersionId, string fileName, string sheetSetName, string dwfNamePrefix,
                            string sheetsIdsXml, string publishOptionXml)
        {
            // job type may end in ".ext" where "ext" equals document's file extension so that
            // set of DwfWorker components that process different document types may sign up
            // for appropriate jobs

            string fileExt = System.IO.Path.GetExtension(fileName) ?? string.Empty;

            // save attributes
            _id = -1;
            _vaultName = vaultName;

            _fileVersionId   = fileVersionId;
            _fileName        = fileName;
            _sheetSetName    = sheetSetName;
            _dwfNamePrefix   = dwfNamePrefix;
            _sheetsIdsXml    = sheetsIdsXml;
            _publishOptionXml= publishOptionXml;

            // Path.GetExtension keeps the dot and gives an empty string when the name has none, so
            // "Plan.DWG" yields "Autodesk.Vault.AddSheets.dwg" and "Plan" yields the bare prefix;
            // lowercasing makes the type independent of the file name's case.
            _jobType         = AddSheetsPrefix + fileExt.ToLower();
            _description     = string.Format(Resource.addSheetsJobDescription, _fileName );
            // New jobs start at priority 10; the Priority setter can change it.
            _priority        = 10;
        }

        // wrap IJob
        public AddSheetsJob(IJob job)
        {
            // Only the first AddSheetsPrefix.Length characters are compared, case-insensitively,
            // so "autodesk.vault.addsheets.DWG" passes and any other job type is rejected before
            // parameters are read.
            string temp = job.JobType.Substring(0, AddSheetsPrefix.Length); // skip ".ext" if any in jobtype

            if (string.Compare(temp, AddSheetsPrefix, true) != 0)
                throw new JobFrameworkException(Resource.errorJobTypeError);

            // A missing key or a FileVersionId that Convert.ToInt64 cannot parse throws inside
            // this block and comes out as a JobFrameworkException with the parameter error text;
            // the original exception is dropped.
            try
            {
                _id             = job.Id;
                _vaultName      = job.VaultName;
              
                _fileVersionId  = Convert.ToInt64(job.Params[ParamName_FileVersionId]);
                _fileName       = job.Params[ParamName_FileName];
                _sheetSetName   = job.Params[ParamName_SheetSetName];
                _dwfNamePrefix  = job.Params[ParamName_DwfNamePrefix];
                _sheetsIdsXml   = job.Params[ParamName_SheetsIdsXml];
                _publishOptionXml= job.Params[ParamName_PublishOptionXml];

                // Job type, description and priority are taken as stored, not rebuilt from the
                // file name.
                _jobType        = job.JobType;
                _description    = job.Description;
                _priority       = job.Priority;            
            }
            catch
            {
                throw new JobFrameworkException(Resource.errorJobParamError);
            }
        }
        #endregion

        #region Properties
        public long FileversionId
        {
            get { return _fileVersionId;}
        }
        public string FileName
        {
            get { return _fileName; }
        }
        public string SheetSetName
        {
            get { return _sheetSetName; }
        }
        public string DwfNamePrefix
        {
            get { return _dwfNamePrefix; }
        }
        public string SheetIdsXml
        {
            get { return _sheetsIdsXml; }
        }
        public string PublishOptionXml
        {
            get { return _publishOptionXml; }
        }

        #endregion

        #region IJob Members

        // return ID for a reserved job
        public long Id
        {
            get { return _id; }
        }

        public string VaultName
        {
            get { return _vaultName; }
        }

        public string JobType
        {
            get { return _jobType; }
        }

        public string Description
        {
            get { return _description; }
        }

        public int Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// Builds a new dictionary on each read, so changes to it do not reach the job's fields;
        /// the long id is written as its decimal string, which the wrapping constructor parses back
        /// with Convert.ToInt64.
        /// </summary>
        public Dictionary<string, string> Params
        {
            get
            {
                Dictionary<string, string> JobParams = new Dictionary<string, string>();
                JobParams.Add(ParamName_FileVersionId, _fileVersionId.ToString() );
                JobParams.Add(ParamName_FileName, _fileName);
                JobParams.Add(ParamName_SheetSetName, _sheetSetName);
                JobParams.Add(ParamName_DwfNamePrefix, _dwfNamePrefix);
                JobParams.Add(ParamName_SheetsIdsXml, _sheetsIdsXml);
                JobParams.Add(ParamName_PublishOptionXml, _publishOptionXml);
                return JobParams;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// -1 for a job built from values, the server's id for a wrapped one.
        /// </summary>
        long        _id;
        string      _vaultName;

        long        _fileVersionId;
        string      _fileName;
        string      _sheetSetName;
        string      _dwfNamePrefix;
        string      _sheetsIdsXml;
        string      _publishOptionXml;

        string      _jobType;
        string      _description;
        int         _priority;
        #endregion
        
    }
}
