using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace DWFGenerator.DWFLibrary.Utils
{
    /// <summary>
    /// Wraps a numeric status code with an optional name. It converts implicitly to and from long,
    /// so methods typed PublishResult can return a bare code.
    /// </summary>
    public class PublishResult
    {
        #region status
        /// <summary>	No operation. Value = -1.</summary> 
        public const long DWF_NO_OPERATION = -1; 
        /// <summary>	Publish DWF success. Value = 0.</summary> 
        public const long DWF_EXPORT_SUCCESS = 0; 
        /// <summary>	Publish DWF failed. Value = 1.</summary> 
        public const long DWF_EXPORT_FAILED = 1; 
        /// <summary>	Connect to application success. Value = 2.</summary> 
        public const long DWF_CONNECTED = 2;
        /// <summary>	Disconnect application success. Value = 4.</summary> 
        public const long DWF_DISCONNECTED = 4;
        /// <summary>	Disconnect failed due to GetActiveObject. Value = 8.</summary> 
        public const long DWF_DISCONNECT_GETACTIVE_FAILED = 8;
        /// <summary>	Disconnect failed to launch application. Value = 16.</summary> 
        public const long DWF_DISCONNECT_LAUNCH_FAILED = 16;
        /// <summary>	Initialize failed. Value = 32.</summary> 
        public const long DWF_INIT_FAILED = 32;
        /// <summary>	Quit application failed. Value = 64.</summary> 
        public const long DWF_EXIT_FAILED = 64;
        /// <summary>	Setting Publish DWF options success. Value = 128.</summary> 
        public const long DWF_OPTION_SETTING_SUCCESS = 128;
        /// <summary>	Setting Publish DWF options not support. Value = 256.</summary> 
        public const long DWF_OPTION_SETTING_NOT_SUPPORTED = 256;
        /// <summary>	Open drawing failed. Value = 512.</summary> 
        public const long DWF_OPEN_DOCUMENT_FAILED = 512;
        /// <summary>	Parametes have some errors. Value = 1024.</summary> 
        public const long DWF_PARAMETER_ERRORS = 1024;
        /// <summary> Restart Manager(ref: A9STND5 - 85) failed. Value = 8196. </summary> 
        public const long DWF_RESTART_FAILED = 8196;
        #endregion
        
        #region private member
	    private long m_status;  
	    private string m_name;  
        #endregion

        /// <summary>
        /// print debug message 
        /// </summary>
        /// <param name="e">the exception object to print</param>
        [Conditional("DEBUG")]
        public static void ErrorMessage(Exception e)
        {
            // Conditional("DEBUG") removes every call, arguments included, from callers compiled
            // without DEBUG, so those builds never show this message box.
            MessageBox.Show(e.Message, e.Source, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error); 
        }
        
        #region constructor and destructor
	    /// <summary>
	    /// The Name property stays null when this constructor is used.
	    /// </summary>
	    public PublishResult(long status)
	    {
		    m_status = status;
	    }
	
	    public PublishResult(long status, string name)
	    {
		    m_status = status;
		    m_name = name;
	    }

	    #endregion 

        
        #region operator overload
        /// <summary>
        /// This throws NullReferenceException when result is null, since Status is read from it.
        /// </summary>
        public static implicit operator long(PublishResult result)
        {
            return result.Status;
        }

        /// <summary>
        /// This yields a result with a null Name; for example, returning 1 from a method typed
        /// PublishResult gives a result whose Status is DWF_EXPORT_FAILED.
        /// </summary>
        public static implicit operator PublishResult(long status)
        {
            return new PublishResult(status);
        }

        #endregion

        #region public methods
        public long Status	{  get { return m_status; } }
        public string Name {  get { return m_name; } }
        
        #endregion
    }
}
