/*
 * Prepares and runs a setup tool. It fills the shared argument store with defaults: SQL server
 * name, EULA file and path, product names and the install root folder. Unless the EDM_UI setting
 * or passive or quiet mode rules it out, it shows a chain of wizard dialogs. It then picks a
 * command group for the first listed product and runs the object the factory returns for it. The
 * resulting error code becomes the process exit code.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Management;

namespace ScriptTool
{
    class ScriptMain
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
          // The constructor does all the work, and the process normally ends inside it through
          // Environment.Exit.
          new ScriptMain(args);      
        }

        ScriptMain()
        { }

        public ScriptMain(string[] args)
        {


            Application.EnableVisualStyles();
            // A non-empty SETUP_FOLDER overrides BSBase.SetupFolder; the same value, even when
            // empty, is stored as EULA_PATH below.
            string setup_folder = TalnoVel.Arguments.Instance.GetValue(String.Empty, "SETUP_FOLDER");
            if (setup_folder != String.Empty)
                TalnoVel.BSBase.SetupFolder = setup_folder;

            string sqlName = TalnoVel.Arguments.Instance.GetValue(String.Empty, "SQLSERVERNAME");
            // When no SQL server name was given, the local machine name is used.
            if (sqlName == String.Empty)
                TalnoVel.Arguments.Instance.Add("SQLSERVERNAME", Environment.MachineName);

            TalnoVel.ErrorCodes ret = 0;
            TalnoVel.Arguments.Instance.Add("RD_AGREE", "0");
            TalnoVel.Arguments.Instance.Add("EULA_COUNTRY", "United States");
            // EDM_LANGUAGE from the SETUP section names the EULA file; when it is empty, the fixed
            // file name below is used.
            string strLicense = TalnoVel.Arguments.Instance.GetValue("SETUP", "EDM_LANGUAGE");
            if (strLicense.Length > 0)
                TalnoVel.Arguments.Instance.Add("EULA", strLicense);
            else
                TalnoVel.Arguments.Instance.Add("EULA", "US Canada.rtf");

            TalnoVel.Arguments.Instance.Add("EULA_PATH", setup_folder);


            //get the valtDirectory if it is not empty 
            strLicense = TalnoVel.Arguments.Instance.GetValue(null, "VAULTROOTDIR");
            // A non-empty VAULTROOTDIR replaces EDM_ROOTDIR through SetValue, so the Program Files
            // fallback below is skipped.
            if (strLicense.Length > 0)
                TalnoVel.Arguments.Instance.SetValue("EDM_ROOTDIR", strLicense);

              //set the default IISWEBSITEID 
            TalnoVel.Utility.GetIISWEBSITEID();

            strLicense = TalnoVel.Arguments.Instance.GetValue("SETUP", "SETUP_PRODUCT_NAME");
            TalnoVel.Arguments.Instance.Add("SETUP_PRODUCT_NAME", strLicense);

            strLicense = TalnoVel.Arguments.Instance.GetValue("SETUP", "SETUP_PRODUCT_DIR");
            TalnoVel.Arguments.Instance.Add("SETUP_PRODUCT_DIR", strLicense);

            Boolean bPassiveMode = TalnoVel.Utility.PassiveMode();
            Boolean bQuietMode = TalnoVel.Utility.QuietMode();

                  string product = TalnoVel.Arguments.Instance.GetValue(String.Empty, "EDM_ROOTDIR");
            // For example, on 64-bit Windows with ProgramFiles(x86) set to C:\Program Files (x86),
            // EDM_ROOTDIR becomes C:\Program Files (x86)\Autodesk.
            if (product.Length < 1)
            {
                if (TalnoVel.OperatingSystemInfo.Is64BitWindows())
                {
                    product = Environment.GetEnvironmentVariable("ProgramFiles(x86)");  
                }
                else
                {
                    product = Environment.GetEnvironmentVariable("ProgramFiles");  
                }

                if (product.Length < 1)
                    product = "c:\\Program files\\Autodesk";
                else
                    product += "\\Autodesk";

                TalnoVel.Arguments.Instance.Add("EDM_ROOTDIR", product);
            }

            strLicense = TalnoVel.Arguments.Instance.GetValue("SETUP", "EDM_UI");
            // Dialogs appear only when EDM_UI contains "yes" in any letter case and neither
            // passive nor quiet mode is on.
            if (strLicense.ToLower().IndexOf("yes") > -1 && !bPassiveMode && !bQuietMode)
            {
                if (ret != 0)
                    return;

                ret = ProgessDialog(TalnoVel.DiagUI.Welcome);
            }

            // A non-zero code from the welcome chain, such as the user-exit code after Cancel,
            // ends the process before the command group runs.
            if (ret != 0)
                Environment.Exit((int)ret);

            // The handler is attached only after the welcome dialogs, so exceptions raised during
            // them do not reach it.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            string sProduct = TalnoVel.Arguments.Instance.GetValue(String.Empty, "EDM_PRODUCTS");
            // For "A;B" the first product "A" decides the command group when COMMAND_GROUP is not
            // supplied; an empty list yields one empty name.
            string[] sProducts = sProduct.Split(';');
            string commandGroup = TalnoVel.Arguments.Instance.GetValue(String.Empty, "COMMAND_GROUP");
            if (commandGroup == string.Empty || commandGroup == null)
            commandGroup = Connectivity.Install.Configuration.ProductConfiguration.GetConfiguration().ProductCommandGroup(sProducts[0]);

            TalnoVel.BSBase myBase = BaseFactory.GetBaseObject(commandGroup);
            // The code returned by Run is the exit code, unless the final dialog below replaces
            // it.
            ret = myBase.Run();
            if (ret == 0 && strLicense.ToLower().IndexOf("yes") > -1 && !bPassiveMode && !bQuietMode)
            {
                ret = 0;
                ret = ProgessDialog(TalnoVel.DiagUI.Final);
                // A cancelled final dialog returns from the constructor without Environment.Exit,
                // so Main finishes normally.
                if (ret == TalnoVel.ErrorCodes.ERROR_INSTALL_USEREXIT)
                    return;
            }

            Environment.Exit((int)ret);
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The dialog title comes from the "Exception" resource string.
            TalnoVel.Utility.ShowExceptionMessage(e.Exception, ScriptTool.Resources.GetString("Exception"));
        }

        /// <summary>
        /// Shows the dialog for ui, then follows the chain: after OK or Retry it recurses on the
        /// step the dialog put in its ui property, and the result of that call is returned. Unknown
        /// steps return 0 and end the chain.
        /// </summary>
        private TalnoVel.ErrorCodes ProgessDialog(TalnoVel.DiagUI ui)
        {
            TalnoVel.ErrorCodes ret = 0;
            ScriptTool.Forms.EDMUI Dialog;
            switch (ui)
            {
                case TalnoVel.DiagUI.Welcome:
                    Dialog = new ScriptTool.Forms.Welcome();
                    break;
                case TalnoVel.DiagUI.License: 
                    Dialog = new ScriptTool.Forms.License();
                    break;
                case TalnoVel.DiagUI.FindPath:
                    Dialog = new ScriptTool.Forms.FindPath();
                    break;
                case TalnoVel.DiagUI.Shortcut:
                    Dialog = new ScriptTool.Forms.EDMShortcut();
                    break;
                case TalnoVel.DiagUI.RemoteSQL: 
                    Dialog = new ScriptTool.Forms.RemoteSQL();
                    break;
                case TalnoVel.DiagUI.Confirm:
                    Dialog = new ScriptTool.Forms.Confirm();
                    break;
                case TalnoVel.DiagUI.Final: 
                    Dialog = new ScriptTool.Forms.Final();
                    break;
                default:
                    ret = 0; 
                    return ret;
            }

            Dialog.ShowDialog();
            if (Dialog.DialogResult == DialogResult.OK || Dialog.DialogResult == DialogResult.Retry)
            {
                ret = ProgessDialog(Dialog.ui);
            }
            // A Cancel at any depth returns the user-exit code, and each caller passes that code
            // upward.
            if (Dialog.DialogResult == DialogResult.Cancel)
                ret = TalnoVel.ErrorCodes.ERROR_INSTALL_USEREXIT;				// error user cancelled a dialog during the FTI

            return ret;
        }





    }



}
