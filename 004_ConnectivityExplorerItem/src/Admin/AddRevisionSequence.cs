/*
 * A modal dialog that collects a name, a text file of revision values and a one-character
 * delimiter for a new revision sequence. Browse parses the chosen file into m_valuesList and
 * checks the delimiter against it. OK checks everything again in a fixed order: name, file,
 * delimiter text, parse, delimiter, then name clash with the caller's schemes. Both paths share
 * m_valuesList, which must be cleared before each parse. On success DialogResult becomes OK and
 * the caller reads ListValues, SequenceName and Delimiter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Explorer.Foundation;
using Connectivity.Common;
using Connectivity.Explorer.Framework;

using VDF = Autodesk.DataManagement.Client.Framework;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// Summary description for AddRevisionSequence.
    /// </summary>
    public class AddRevisionSequence : ExplorerDialog
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox m_nameText;
        private System.Windows.Forms.TextBox m_fileNameText;
        private System.Windows.Forms.Button m_browseButton;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_helpButton;
        /// <summary>
        /// Schemes supplied by the caller; only read, to reject a new name that matches an existing
        /// one regardless of case.
        /// </summary>
        private List<RevisionScheme> m_revSchemes;
        //used to save file values
        private ArrayList m_valuesList;
        /// <summary>
        /// Set only after a browse whose parse and delimiter check both pass, and never reset; when
        /// false at OK time the file is cleared and parsed once more before closing.
        /// </summary>
        private bool m_bAlreadyProcessed;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox m_changeLimiterText;


        /// <summary>
        /// The caller passes the existing schemes; the values list starts empty and is filled only
        /// by ProcessTextFile.
        /// </summary>
        public AddRevisionSequence(List<RevisionScheme> revSchemes)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_valuesList = new ArrayList();
            m_revSchemes = revSchemes;
            m_bAlreadyProcessed = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal, not from the finalizer
            // path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRevisionSequence));
            this.m_nameText = new System.Windows.Forms.TextBox();
            this.m_fileNameText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_browseButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.m_changeLimiterText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_nameText
            // 
            resources.ApplyResources(this.m_nameText, "m_nameText");
            this.m_nameText.Name = "m_nameText";
            this.m_helpProviderDialog.SetShowHelp(this.m_nameText, ((bool)(resources.GetObject("m_nameText.ShowHelp"))));
            // 
            // m_fileNameText
            // 
            resources.ApplyResources(this.m_fileNameText, "m_fileNameText");
            this.m_fileNameText.Name = "m_fileNameText";
            this.m_helpProviderDialog.SetShowHelp(this.m_fileNameText, ((bool)(resources.GetObject("m_fileNameText.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.m_helpProviderDialog.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.m_helpProviderDialog.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // m_browseButton
            // 
            resources.ApplyResources(this.m_browseButton, "m_browseButton");
            this.m_browseButton.Name = "m_browseButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_browseButton, ((bool)(resources.GetObject("m_browseButton.ShowHelp"))));
            this.m_browseButton.Click += new System.EventHandler(this.m_browseButton_Click);
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.m_helpProviderDialog.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // m_changeLimiterText
            // 
            resources.ApplyResources(this.m_changeLimiterText, "m_changeLimiterText");
            this.m_changeLimiterText.Name = "m_changeLimiterText";
            this.m_helpProviderDialog.SetShowHelp(this.m_changeLimiterText, ((bool)(resources.GetObject("m_changeLimiterText.ShowHelp"))));
            // 
            // AddRevisionSequence
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_changeLimiterText);
            this.Controls.Add(this.m_fileNameText);
            this.Controls.Add(this.m_nameText);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_browseButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_addRevisionScheme.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "AddRevisionSequence";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.AddRevisionSequence_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void m_browseButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog flDialog = new OpenFileDialog();
            flDialog.Multiselect = false;
            flDialog.Filter = Resource.IDS_REVISIONSEQ_FILTER;
            flDialog.FilterIndex = 0;
            if (flDialog.ShowDialog() == DialogResult.OK)
            {                
                // ProcessTextFile appends and treats any value already in the list as a duplicate,
                // so without this clear a second browse of the same file would fail on its first
                // line.
                m_valuesList.Clear();
                if (ProcessTextFile(flDialog.FileName))
                {
                    //if File name is correct add it to the UI
                    m_fileNameText.Text = flDialog.FileName;
                    //if delimiter check is passed then set the bAlreadyProced to True
                    if (!CheckInvalidDelimiter(false))
                    {
                        m_bAlreadyProcessed = true;
                    }
                }                
            }

        }

        /// <summary>
        /// parse the text file and add each line as a revision value. shows an error if the file is empty or invalid
        /// </summary>
        /// <param name="fullFileName"></param>
        /// <returns></returns>
        private bool ProcessTextFile(string fullFileName)
        {
            StreamReader sReader = null;
            string lineInfo = string.Empty;
            try
            {
                // Reads with Encoding.Default, the platform default encoding, one line at a time.
                sReader = new StreamReader(fullFileName, Encoding.Default);
                while ((lineInfo = sReader.ReadLine()) != null)
                {
                 
                    //trim spaces in the start and end of the line (incase the text file has spaces)
                    char[] trimChars = new char[] { ' ' };
                    // Only spaces are trimmed, not tabs: "  B " becomes "B", and a line of spaces
                    // becomes empty and is skipped.
                    lineInfo = lineInfo.TrimStart(trimChars);
                    lineInfo = lineInfo.TrimEnd(trimChars);
                    if (lineInfo.Length > 0)
                    {
                        char[] allChars = lineInfo.ToCharArray();
                        //check if all chars in the file are valid
                        foreach (char ch in allChars)
                        {
                            // Letters, digits, whitespace, punctuation and separators are allowed;
                            // a symbol such as '+' or '$' rejects the whole file.
                            if ((char.IsLetterOrDigit(ch) || char.IsWhiteSpace(ch) || char.IsPunctuation(ch) || char.IsSeparator(ch)) == false)
                            {
                                Library.ShowError(Resource.IDS_ERROR_PARSINGFILE, Resource.IDS_REVSEQ_ERROR);
                                return false;
                            }
                        }
                        // ArrayList.Contains uses string equality, so the check is case-sensitive:
                        // "A" and "a" are both accepted, a second "A" is not.
                        if (m_valuesList.Contains(lineInfo))
                        {
                           // duplicate found show error
                            Library.ShowError(Resource.IDS_REVISION_SEQ_DUPLICATE, Resource.IDS_REVSEQ_ERROR);
                            return false;
                            
                        }
                        m_valuesList.Add(lineInfo);
                    }
                }
                
                    
                // A file that is empty or holds only blank lines leaves nothing to add and is
                // reported as a parse error.
                if (m_valuesList.Count == 0)
                {
                    Library.ShowError(Resource.IDS_ERROR_PARSINGFILE, Resource.IDS_REVSEQ_ERROR);
                    return false;
                }
            }
            catch
            {
                // Any read failure, such as a missing or locked file, returns false without a
                // message; the list keeps whatever was added before the failure.
                return false;
            }
            finally
            {
                if (sReader != null)
                {
                    sReader.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Each failed check shows its own message and returns, leaving the dialog open for
        /// correction.
        /// </summary>
        private void m_okButton_Click(object sender, System.EventArgs e)
        {
            if (m_nameText.Text.Trim().Length == 0)
            {
                Library.ShowError(Resource.IDS_REVISIONSCHEME_NAME_EMPTY, Resource.IDS_REVSEQ_ERROR);
                return;
            }

            // Checked before parsing so a typed path that does not exist gets a file-name message
            // rather than a silent parse failure.
            if (!ValidateFile(m_fileNameText.Text))
            {
                Library.ShowError(Resource.IDS_REV_SEQ_INVALID_FILENAME, Resource.IDS_REVSEQ_ERROR);
                return;
            }
            if (m_changeLimiterText.Text.Trim().Length == 0)
            {
                Library.ShowError(Resource.IDS_REV_SEQ_NULL_DELIMITER, Resource.IDS_REVSEQ_ERROR);
                return;
            }
            //reset the revision values
            m_valuesList.Clear();
            //check if file is empty. Assign Revision values
            if (!ProcessTextFile(m_fileNameText.Text))
            {
                return;
            }
            // True means invalid; the check has already shown its message because silent is false.
            if (CheckInvalidDelimiter(false))
            {
                return;
            }
            //check if duplicate exists
            List<RevisionScheme> foundScheme = m_revSchemes.Where(rev => rev.Name.ToLower().Equals(m_nameText.Text.Trim().ToLower())).ToList();
            // Both sides are trimmed and lowercased, so an existing "Standard" blocks "standard ".
            if (foundScheme.Count > 0)
            {
                Library.ShowError(Resource.IDS_REVISIONSCHEME_ALREADY_PRESENT, Resource.IDS_REVSEQ_ERROR);
                return;
            }
            // Reached only when browse did not complete both checks, for example when the path was
            // typed by hand.
            if (!m_bAlreadyProcessed)
            {
                m_valuesList.Clear();                
                    //check if file is empty. Assign Revision values
                    if (!ProcessTextFile(m_fileNameText.Text))
                    {
                        return;
                    }                
            }
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Returns the live list, in file order, holding space-trimmed, distinct values from the
        /// last parse.
        /// </summary>
        public System.Collections.ArrayList ListValues
        {
            get
            {
                return m_valuesList;
            }
        }

        /// <summary>
        /// Trimmed, matching the form used in the duplicate-name check.
        /// </summary>
        public string SequenceName
        {
            get
            {
                return m_nameText.Text.Trim();
            }
        }
        
        /// <summary>
        /// Gives the delimiter field a default of "." when the dialog loads.
        /// </summary>
        private void AddRevisionSequence_Load(object sender, EventArgs e)
        {
            //set default to .
            m_changeLimiterText.Text = ".";
        }

        /// <summary>
        /// An empty path is false; a path the FileInfo constructor rejects throws and is caught as
        /// false; a directory path gives Exists false.
        /// </summary>
        private bool ValidateFile(string fileName)
        {
            if (fileName.Length == 0)
            {
                return false;
            }
            try
            {
                FileInfo chkFile = new FileInfo(fileName);                    
                return chkFile.Exists;
                    
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when the delimiter is invalid; silent only suppresses the message, and both
        /// callers pass false.
        /// </summary>
        private bool CheckInvalidDelimiter(bool silent)
        {
            //Digits are not allowed as delimiter
            string[] invalidValues = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            ArrayList valuesList = new ArrayList(invalidValues);
            Boolean found = false;
            // Any length other than exactly one character is invalid, with no message; the text is
            // not trimmed here, so " ." counts as two characters.
            if (m_changeLimiterText.Text.Length != 1) 
            {
                return true;
            }
            //first check valuefield
            if (valuesList.Contains(m_changeLimiterText.Text))
            {
                // A digit is rejected as a delimiter: "5" is found here and the value scan is
                // skipped.
                found = true;
            }
            if (!found)
            {
                //now check the list of field values in revision sequence
                if (m_valuesList.Count > 0)
                {
                    foreach (string rsValue in m_valuesList)
                    {
                        // With delimiter "." and values "A" and "B.1", "B.1" contains "." and
                        // makes the delimiter invalid.
                        if (rsValue.IndexOf(m_changeLimiterText.Text) != -1)
                        {
                            //the value contains the delimiter
                            found = true;
                            break;
                        }
                    }
                }
                
            }
            if (found && !silent)
            {
                //delimiter is invalid, show error message
                Library.ShowError(Resource.IDS_INVALID_DELIMITER, Resource.IDS_INVALID_DELIMITER_ERROR);
            }
            return found;
        }

        /// <summary>
        /// Returns the raw field text; after a successful OK it is exactly one non-digit character
        /// absent from every value.
        /// </summary>
        public string Delimiter 
        {
            get
            {
                return m_changeLimiterText.Text;
            }
        }

        /// <summary>
        /// Opens the dialog's help through the inherited ShowHelp.
        /// </summary>
        private void m_helpButton_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }
    }
}
