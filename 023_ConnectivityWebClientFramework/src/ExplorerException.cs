/*
 * Carries a numeric error code, an optional wrapped exception, a message and a target page, which
 * ExplorerMessageBox.GetErrorMessage turns into the dialog text and the URL opened after it.
 */
namespace Connectivity.WebClient.Framework
{
	#region Namespaces

	using System;
    using Autodesk.DataManagement.Client.Framework.Vault.Library;

	#endregion
	public class ExplorerException : Exception
	{
		private int m_errCode;
		private string m_errMsg;
		private Exception m_ex;
		private bool m_redirectToDef;
        private RedirectIndex m_redirectToPage;
		
        public enum RedirectIndex
        {
            NONE =0,
            DEFAUITPAGE =1,
            ITEMLISTPAGE =2,
            FILELISTPAGE =3,
        }

		public ExplorerException(int code)
		{
			m_errCode = code;
		}
		
		/// <summary>
		/// The wrapped exception is kept in m_ex and read through Value; it is not passed to the
		/// base constructor, so InnerException stays null.
		/// </summary>
		public ExplorerException(int code, Exception ex)
		{
			m_errCode = code;
			m_ex = ex;
		}

        public ExplorerException(int code, bool redirectToDef)
        {
            m_errCode = code;
            this.RedirectToDef = redirectToDef;
        }
	
		public int ErrCode
		{
			get {return m_errCode;}
			set {m_errCode = value;}
		}
		
		public Exception Value
		{
			get {return m_ex;}
		}
		
		public string ErrMsg
		{
			get {return this.m_errMsg;}
			set {m_errMsg = value;}
		}

        public bool RedirectToDef
        {
            get { return this.m_redirectToDef; }

            // Setting true also sets RedirectToPage to DEFAUITPAGE, but setting false leaves the
            // page as it was, so the order of this and a RedirectToPage assignment matters.
            set 
            { 
                m_redirectToDef  = value;
                if (m_redirectToDef)
                {
                    this.m_redirectToPage = RedirectIndex.DEFAUITPAGE;                    
                }
            }
        }

        public RedirectIndex RedirectToPage
        {
            get {return m_redirectToPage;}
            set {m_redirectToPage = value;}

        }
	}
}
