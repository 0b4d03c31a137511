/*
 * Signs a Windows-authenticated caller into a vault and sends them back to a caller-supplied page.
 * The page reads a vault, a server and a continue URL from the query string, signs the caller's
 * Windows identity into that vault through the local WinAuth service, and redirects to the
 * continue URL with the session details appended. If any of the three parameters or the Windows
 * identity is missing, Page_Load does nothing.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Principal;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Services;
using Connectivity.Server.Proxies.WinauthService;
using Connectivity.Server.Common.Util;
using Connectivity.Web.Framework.Services;
using Connectivity.Web.Services.v16;
using SecurityService = Connectivity.Web.Services.v16.SecurityService;
using WinAuthService = Connectivity.Web.Services.v16.WinAuthService;

namespace Connectivity.Services.v16.WinAuth.Application
{
    public class Login : Page
    {
        protected static SecurityService m_securityService = new SecurityService();

        protected void Page_Load(object sender, EventArgs e)
        {
            //Obtain URL parameteres.
            string vault = Request.QueryString["vault"];
            string server = Request.QueryString["server"];
            string cont = Request.QueryString["continue"];

            //Obtain Windows identity for user.
            WindowsIdentity windowsIdentity = this.User.Identity as WindowsIdentity;

            // All four values are required; a null identity means the request was not
            // Windows-authenticated.
            if (vault != null && server != null && windowsIdentity != null && cont != null)
            {

                StringBuilder parameters = new StringBuilder();

                try
                {
                    SecurityHeader securityHeader = null;

                    // The lambda sets securityHeader through the closure, so the header only has a
                    // value once CallLocalWinauth has run it.
                    WinAuthService.CallLocalWinauth((ctx) =>
                        securityHeader = ctx.Service.SignInReadOnly(LocalSiteConfiguration.Instance.DataManager.Uri, vault));

                    parameters.Append("?");

                    parameters.Append("UserName=" + HttpUtility.UrlEncode(this.User.Identity.Name) + "&");
                    parameters.Append("Database=" + HttpUtility.UrlEncode(vault) + "&");
                    parameters.Append("Server=" + HttpUtility.UrlEncode(server) + "&");
                    parameters.Append("UserID=" + securityHeader.UserId.ToString() + "&");
                    parameters.Append("Ticket=" + HttpUtility.UrlEncode(securityHeader.Ticket));
                }
                catch (Exception ex)
                {
                    // Only an EncodableException adds an ErrorCode; any other exception is
                    // swallowed and the redirect carries no parameters.
                    if (ex is EncodableException)
                    {
                        parameters.Append("?");
                        parameters.Append("ErrorCode=" + (ex as EncodableException).Code.GetHashCode());
                    }
                }

                // Runs on success and on failure alike, so the caller is always sent back to the
                // continue URL.
                Response.Redirect(cont + parameters.ToString());
            }
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();

        }

        private void InitializeComponent()
        {

        }
    }
}
