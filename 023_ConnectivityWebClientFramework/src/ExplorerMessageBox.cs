/*
 * Reports errors and messages in an ASP.NET response by writing inline JavaScript that opens a
 * modal dialog or an alert. The Exception overloads all go through the private ShowPage, which
 * asks GetErrorMessage for the text and an optional return URL, builds the dialog address from
 * GetMsgBoxPath and GetIconName, then navigates to that URL or back in history. Each writer then
 * turns off response buffering and sets no-store caching.
 */
namespace Connectivity.WebClient.Framework
{
	#region Namespaces

	using System;
	using System.Web;
	using System.Configuration;
	using System.Diagnostics;
	using System.Web.Services.Protocols;
	using Autodesk.DataManagement.Client.Framework.Library;
	
	using Autodesk.Connectivity.Extensibility.Framework;
	using System.Net;
	
	#endregion

	public class ExplorerMessageBox
	{
		#region Declarations

		private const int	dialogWidth  = 430;
		private const int	dialogHeight = 200;

		#endregion

		#region Construction

		public ExplorerMessageBox()
		{
		}

		#endregion

		#region Methods

		public static void ShowError( Exception ex )
		{
			ShowPage( ex, "Error", IconType.ICONTYPE_ERROR, true );
		}

		static public void Show( Exception ex, string title, IconType iconTypeName ) 
		{
			ShowPage( ex, title, iconTypeName, true );
		}

		static public void Show( Exception ex, string title ) 
		{
			ShowPage( ex, title, IconType.ICONTYPE_ERROR, true );
		}		
		
		static public void Show( Exception ex ) 
		{
		    ShowPage(ex, "Error", IconType.ICONTYPE_ERROR, true);
		}
		
		static public void ShowWithoutBack(Exception ex)
		{
		    ShowPage(ex, "Error", IconType.ICONTYPE_ERROR, false);		    
		}
		
		/// <summary>
		/// Returns the dialog text and may set returnUrl. For an ExplorerException the text is the
		/// error code, so code 42 gives "42", and RedirectToPage picks the URL; a value outside the
		/// enum leaves returnUrl untouched. Soap faults give the parsed message, the listed web and
		/// access exceptions give Message, and anything else gives "10000".
		/// </summary>
		public static string GetErrorMessage(Exception ex, ref string returnUrl)
		{
		    string errMessage = string.Empty;
		    
		    if (ex is ExplorerException)
		    {
		        ExplorerException customEx = ex as ExplorerException;
		        errMessage = customEx.ErrCode.ToString();
		        
		        switch (customEx.RedirectToPage)
		        {
		            case ExplorerException.RedirectIndex.ITEMLISTPAGE:
		                returnUrl = "itemslist.aspx";
		                break;

		            case ExplorerException.RedirectIndex.FILELISTPAGE:
		                returnUrl = "fileslist.aspx";
		                break;
		                
		            case ExplorerException.RedirectIndex.DEFAUITPAGE:
		                returnUrl = "default.aspx";
		                break;
		                
		            case ExplorerException.RedirectIndex.NONE:
		                returnUrl = string.Empty;
		                break;

		            default:
		                break;
		        }		        
		    }
		    else if (ex is SoapException)
			{
				errMessage = ExceptionParser.GetMessage( ex );
				// Doubles each backslash, so a\b becomes a\\b.
				errMessage = errMessage.Replace( "\\", "\\\\" );

				// if its a server error related to security ticket...
				if ( 300 == Convert.ToInt32( ExplorerExceptionParser.GetServerErrorCode(ex as SoapException) ) )
				{
					// Server error code 300 sends the user to the login page once the dialog
					// closes.
					returnUrl = "login.aspx";
				}
			}
		    else if (ex is ExtensionException || ex is WebException || ex is HttpException || ex is UnauthorizedAccessException)
		    {
		        errMessage = ex.Message;		        
		    }
		    else
		    {
		        errMessage = "10000";
		    }
		
		    return errMessage;
		}
		
		/// <summary>
		/// Shows a plain alert with the JavaScript-encoded message; with isBack the browser then
		/// steps back one page.
		/// </summary>
		public static void ShowDialog(string message, bool isBack)
		{
			string js = "<script language=\"JavaScript\">alert(\"";
			string historyback = string.Empty;
			if(isBack)
			{
				historyback = "\");history.back()</SCRIPT>";
			}
			else
			{
				historyback = "\");</SCRIPT>";
			}
			
			HttpContext.Current.Response.Write(js + HttpUtility.JavaScriptStringEncode(message) + historyback);
			HttpContext.Current.Response.Buffer = false;
			HttpContext.Current.Response.Cache.SetNoStore();					
		}
		
		/// <summary>
		/// Opens the dialog with no title and always steps back afterwards; here the message is
		/// JavaScript-encoded but not URL-encoded in the query.
		/// </summary>
		public static void ShowPage(string message, IconType iconTypeName)
		{
			string js = "<script language=\"JavaScript\">";
			string msgDlgPath = GetMsgBoxPath();
			string icoName = GetIconName(iconTypeName);

			js += "window.showModalDialog(\"" + msgDlgPath + "?msg=" + HttpUtility.JavaScriptStringEncode(message) + "&icon=" + icoName + "\", \"\", \"dialogHeight:" + dialogHeight.ToString() + "px;" ;
			js += "dialogWidth:" + dialogWidth.ToString() + "px;scroll:no;resizable:no;status:no;help:no;\");";
			js += "history.back()</script>";
			
			HttpContext.Current.Response.Write(js);
			HttpContext.Current.Response.Buffer = false;
			HttpContext.Current.Response.Cache.SetNoStore();			
		}

		private static void ShowPage(Exception ex, string title, IconType iconTypeName, bool isBack)
		{
			string errorRedirectTo = string.Empty;
			string js = "<script language=\"JavaScript\">";
			
			string msgDlgPath = GetMsgBoxPath();
			string icoName = GetIconName(iconTypeName);

			// The message is URL-encoded for the query string; the title is URL-encoded for the
			// query and JavaScript-encoded as the dialog argument.
			string errMessage = HttpContext.Current.Server.UrlEncode(GetErrorMessage(ex, ref errorRedirectTo));
			
			// The var errorShown declaration is hoisted, so the first script block sees undefined,
			// which equals null, and shows the dialog; later blocks written into the same page see
			// true and skip it, so only the first error per page appears.
			js += "if (errorShown == null) {window.showModalDialog(\"" + msgDlgPath + "?msg=" + errMessage + "&title=" + HttpContext.Current.Server.UrlEncode(title) + "&icon=" + icoName + "\", \"" + HttpUtility.JavaScriptStringEncode(title) + "\", \"dialogHeight:" + dialogHeight.ToString() + "px;";
 			js += "dialogWidth:" + dialogWidth.ToString() + "px;scroll:no;resizable:no;status:no;help:no;\");var errorShown = true;";
			
			// A return URL from GetErrorMessage wins over isBack; each branch closes the
			// errorShown block.
			if((errorRedirectTo != null) && (errorRedirectTo != string.Empty))
			{
			    js += "location.assign(\"" + errorRedirectTo + "\");}</script>";
			}
			else if(isBack)
			{
			    js += "history.back();}</script>";
			}
			else
			{
			    js += "}</script>";
			}
			
			HttpContext.Current.Response.Write(js);
			HttpContext.Current.Response.Buffer = false;
			HttpContext.Current.Response.Cache.SetNoStore();					
		}

		private static string GetMsgBoxPath()
		{
			string applicationPath = HttpContext.Current.Request.ApplicationPath;
			string configPath = "null";

			try
			{
			    configPath = System.Configuration.ConfigurationManager.AppSettings["MsgBoxPath"];
			}
			catch (Exception ex)
			{
			    Trace.WriteLine(ex);
			    throw ex;
			}
			
			// Example: ApplicationPath "/app" and MsgBoxPath "MsgBox" give "/app/MsgBox/"; a root
			// path "/" trims to empty and gives "/MsgBox/". A missing setting is null and
			// concatenates as empty.
			configPath = applicationPath.TrimEnd('/') + "/" + configPath + "/";
			
			return configPath;
		}

		private static string GetIconName(IconType iconTypeName)
		{
			// Unrecognised values map to ICON_NAME_DEFAULT.
			switch (iconTypeName)
			{
				case IconType.ICONTYPE_ALERT :
					return "ICON_NAME_ALERT";
				
				case IconType.ICONTYPE_ERROR :
					return "ICON_NAME_ERROR";
				
				case IconType.ICONTYPE_INFO :
					return "ICON_NAME_INFO";
				
				case IconType.ICONTYPE_WARNING :
					return "ICON_NAME_WARNING";
					
				default :
					return "ICON_NAME_DEFAULT";
			}
		}

		#endregion Methods
	}
}
