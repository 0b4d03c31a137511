/*
 * Signs a user into a Vault server through the Vault client framework's ConnectionManager and
 * keeps the resulting Connection in m_vdfConn. The Connection's identity and ticket are written to
 * a cookie named by ContextName, and a Connection is rebuilt from that cookie on later requests. A
 * separate year-long "PSLogInfo" cookie stores the user name, vault, server and Windows-auth flag
 * for later requests. SaveSecurityContext reads m_vdfConn, so SignIn or LoadVdfConnection must
 * have produced a connection first. All cookie methods go through HttpContext.Current, so they
 * work only inside a request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Autodesk.Connectivity.WebServicesTools;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Results;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Library;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Manages HTTP context information for the App server's login.
    /// Generally handles security and connection aspects.
    /// Note that this SecurityContext offers the niceties of the Client side api with regards
    /// to Security Context management.
    /// Basically, this is an adapted SecurityContext class for web application's security context needs.
    /// This implementation adapts the SecurityContext to a web cookie...  
    /// Contexts that might be loaded from other configuration types should inject different Load/Save methods.
    /// </summary>
    public class PSSecurityContext
    {
        /// <summary>
        /// The cookie name for the connection ticket; it is fixed per instance once constructed.
        /// </summary>
        readonly string m_contextName = "SecurityContext";
        const string m_psloginfo = "PSLogInfo";

        string m_userName;
        string m_vault;
        string m_server;
        bool m_winAuth;
        /// <summary>
        /// The shared connection that SignIn, the LoadVdfConnection overloads, SaveSecurityContext
        /// and SignOut read or replace.
        /// </summary>
        Connection m_vdfConn;

        public PSSecurityContext()
        {
            this.m_contextName = "SecurityContext";
        }

        public PSSecurityContext(Connection vdfConn, string contextName)
        {
            this.m_vdfConn = vdfConn;
            this.m_contextName = contextName;
        }

        public String ContextName
        {
            get { return this.m_contextName; }
        }

        public string UserName
        {
            get { return this.m_userName; }
        }

        public string Server
        {
            get { return this.m_server; }
        }

        public string Vault
        {
            get { return this.m_vault; }
        }

        public bool WinAuth
        {
            get { return this.m_winAuth; }
        }

        /// <summary>
        /// Signs into vault using specified username, password, and database and remote host. <br/>
        /// Discovers proxies if they have not been initialized.
        /// </summary>
        /// <param name="userName">Valid user name.</param>
        /// <param name="userpassword">Password.</param>
        /// <param name="knowledgeVault">Vault that user is authenticating agains.</param>
        /// <param name="remoteHost">Remote host.</param>
        public Connection SignIn(string userName, string userPassword, string knowledgeVault, string remoteHost, bool bReadOnly)
        {
            // The connection is reset first, so any failed or abandoned sign-in returns null
            // rather than a stale connection.
            m_vdfConn = null;

            try
            {
                // If discovery fails, the user has already been shown a dialog and SignIn returns
                // null without logging in.
                if (DiscoverProxies(remoteHost))
                {
                    var requestRuntime = Connectivity.Common.RequestRuntimeManager.Instance;
                    Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags authFlags;
                    authFlags = Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.VdfAndFsAuthentication;
                    if (bReadOnly)
                        authFlags = Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.ReadOnly;
                    if (userName.IndexOf('\\') >= 0)
                        authFlags |= Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.VaultUsersDomain;
                    System.Guid vaultSupergroupID = System.Guid.Empty;
                    string client = null;
                    // The supergroup ID and client name are used only for non-read-only logins;
                    // read-only logins take the shorter LogIn overload below.
                    if ((authFlags & Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.ReadOnly) != Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.ReadOnly)
                    {
                        vaultSupergroupID = new System.Guid("{A32A9B71-82DD-4a9a-B877-968491C47D12}");
                        client = "Autodesk.VaultOffice";
                    }

                    // Create todays stealth connection, yesterdays behavior.
                    var  conn = Autodesk.DataManagement.Client.Framework.Vault.Library.ConnectionManager.GetExistingConnection(remoteHost, knowledgeVault, userName, userPassword ?? string.Empty, authFlags);
                    // A call is made on an existing connection for the same server, vault, user
                    // and flags; when none exists it is skipped.
                    if(conn != null)
                    conn.WebServiceManager.DocumentService.GetBulkFileThreshold();

                    LogInResult result = null;
                    if (vaultSupergroupID == System.Guid.Empty)
                        result = Autodesk.DataManagement.Client.Framework.Vault.Library.ConnectionManager.LogIn(remoteHost, knowledgeVault, userName, userPassword == null ? string.Empty : userPassword, authFlags);
                    else
                        result = Autodesk.DataManagement.Client.Framework.Vault.Library.ConnectionManager.LogIn(remoteHost, knowledgeVault, userName, userPassword == null ? string.Empty : userPassword, authFlags, vaultSupergroupID, client);

                    // A failed login that carries no exception falls through and returns null.
                    if (result.Success)
                    {
                        m_vdfConn = result.Connection;
                        //Determine capabilities for Web Client...
                        Connectivity.Request.Vault.Request.Authentication.Utils.PostSignIn(m_vdfConn);                        
                    }
                    else if (result.Exception != null)
                        throw result.Exception;
                }
            }

            catch (System.Web.Services.Protocols.SoapException soapEx)
            {
                // The SOAP fault is shown to the user rather than rethrown. If it came from
                // PostSignIn, m_vdfConn is already set and that connection is returned.
                ExplorerMessageBox.Show(soapEx);
            }
            catch (System.Net.WebException)
            {
                // Any network failure is reported as the invalid user or password security code.
                throw new ExplorerException(System.Convert.ToInt32(SecurityExCode.SECURITY_INVALID_USER_PASSWORD));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return m_vdfConn;
        }

        /// <summary>
        /// Performs initial discovery of services using the specified servername.
        /// </summary>
        /// <param name="remoteHost">Vault server name.</param>
        /// <returns>True, if proxy discovery is successful; false, otherwise.</returns>
        public bool DiscoverProxies(string remoteHost)
        {
            // Discovery of the document service on the host decides the result; any exception
            // turns it false.
            bool retVal = true;

            try
            {
                Autodesk.Connectivity.WebServices.DocumentService ds = new Autodesk.Connectivity.WebServices.DocumentService();
                Connectivity.Proxies.Utils.ServiceExtension.InitializeService(ds, remoteHost);
                ds.Discover();
            }
            catch
            {
                ResourceUtil resourceUtil = new ResourceUtil("Resource");
                string strErrorMessage;

                string strTitle = resourceUtil.GetString("IDS_WEBCLIENT_TITLE_TEXT");

                var requestRuntime = Connectivity.Common.RequestRuntimeManager.Instance;
                bool informationServiceValidated = true;

                Autodesk.Connectivity.WebServices.InformationService infoSvcProxy;
                // A second probe of the information service decides which message to show. If it
                // answers, the message lists the products the server supports; otherwise it names
                // only the title and host.
                try
                {
                    infoSvcProxy = new Autodesk.Connectivity.WebServices.InformationService();
                    Connectivity.Proxies.Utils.ServiceExtension.InitializeService(infoSvcProxy, remoteHost);
                    infoSvcProxy.Discover();
                }
                catch
                {
                    informationServiceValidated = false;
                }

                if (informationServiceValidated)
                {
                    strErrorMessage = resourceUtil.Format("IncompatableServerWithVersion", strTitle, remoteHost) + "\\r\\n";
                    List<Product> supportedProducts = new List<Product>(Connectivity.Proxies.Information.InformationServiceMethods.GetService(remoteHost).GetSupportedProducts());

                    foreach (Product product in supportedProducts)
                    {
                        String productVersion = resourceUtil.Format("ProductNameAndVersion", product.DisplayName, product.ProductVersion);
                        strErrorMessage += "\\r\\n   " + productVersion;
                    }
                }
                else
                {
                    strErrorMessage = resourceUtil.Format(resourceUtil.GetString("IncompatableServerNoVersion"), strTitle, remoteHost);
                }

                retVal = false;

                // The dialog is shown before returning false, so callers need not report the
                // failure again.
                ExplorerMessageBox.ShowDialog(strErrorMessage, true);
            }

            return retVal;
        }

        /// <summary>
        /// Signs user out of agent.
        /// </summary>
        public void SignOut()
        {
            // Without a connection nothing happens; with one, the server session ends and the
            // context cookie is dropped.
            if (m_vdfConn != null)
            {
                ConnectionManager.LogOut(m_vdfConn);
                ClearSecurityContext();
            }
        }

        /// <summary>
        /// Stores various logon information in client cookie.
        /// </summary>
        public void SaveLogonInfo(string userName, string knowledgeVault, string remoteHost, bool winAuth)
        {
            HttpResponse res = HttpContext.Current.Response;

            // A PSLogInfo cookie already added to this response is reused and its values cleared,
            // so calling this twice leaves a single, fresh cookie.
            HttpCookie psLogInfo = res.Cookies.Get(m_psloginfo);

            if (psLogInfo == null)
                psLogInfo = new HttpCookie(m_psloginfo);

            psLogInfo.Values.Clear();
            psLogInfo.Values.Add("UserName", HttpUtility.UrlEncode(userName));
            psLogInfo.Values.Add("Database", HttpUtility.UrlEncode(knowledgeVault));
            psLogInfo.Values.Add("Server", HttpUtility.UrlEncode(remoteHost));
            psLogInfo.Values.Add("WinAuth", winAuth.ToString());
            // The cookie lasts one year from the server's local time at the moment of saving.
            psLogInfo.Expires = System.DateTime.Now.AddYears(1);

            res.Cookies.Add(psLogInfo);
        }

        /// <summary>
        /// Loads logon information from agent's cookie.
        /// </summary>
        public void LoadLogonInfo()
        {
            HttpRequest req = HttpContext.Current.Request;

            HttpCookie psLogInfo = req.Cookies.Get(m_psloginfo);

            // With no cookie, the fields keep their earlier values; a missing or unparseable
            // WinAuth value leaves m_winAuth false.
            if (psLogInfo != null)
            {
                m_userName = HttpUtility.UrlDecode(psLogInfo.Values.Get("UserName"));
                m_vault = HttpUtility.UrlDecode(psLogInfo.Values.Get("Database"));
                m_server = HttpUtility.UrlDecode(psLogInfo.Values.Get("Server"));
                bool.TryParse(psLogInfo.Values.Get("WinAuth"), out m_winAuth);
            }
        }

        public object LoadVdfConnection(HttpCookie cookie)
        {
            // A null cookie returns m_vdfConn unchanged, which may be null or a connection from an
            // earlier sign-in.
            if (cookie != null)
            {
                long userID = Convert.ToInt64(cookie.Values["UserID"]);
                string ticket = cookie.Values["Ticket"];
                string server = cookie.Values["Server"];
                string vault = cookie.Values["Vault"];
                string userName = cookie.Values["UserName"];

                System.Boolean readOnly;
                // A missing or malformed ReadOnly value is treated as read-only.
                if (!System.Boolean.TryParse(cookie.Values.Get("ReadOnly"), out readOnly))
                    readOnly = true;

                // The Connection is rebuilt from the stored user ID and ticket alone; no password
                // is needed.
                ServerIdentities servIds = WebServiceManager.GetServerIdentities(server);
                UserIdTicketCredentials securityIds = new UserIdTicketCredentials(servIds, vault, userID, ticket);
                WebServiceManager webServMan = new WebServiceManager(securityIds);
                Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags authFlags;
                authFlags = Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.VdfAndFsAuthentication;
                if (readOnly)
                    authFlags = Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.ReadOnly;

                if (userName.IndexOf('\\') > 0)
                {
                    authFlags |= Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.AuthenticationFlags.VaultUsersDomain;
                }

                m_vdfConn = new Connection(webServMan, vault, userID, server, authFlags);
            }
            return m_vdfConn;
        }

        public void SaveSecurityContext()
        {
            HttpResponse res = HttpContext.Current.Response;

            // Reuses a context cookie already added to this response, clearing it so only the
            // current connection's values are written.
            HttpCookie secContext = res.Cookies.Get(m_contextName);
            if (secContext == null)
                secContext = new HttpCookie(m_contextName);

            secContext.Values.Clear();
            secContext.Values.Add("UserID", m_vdfConn.UserID.ToString());
            secContext.Values.Add("Ticket", m_vdfConn.Ticket);
            secContext.Values.Add("Server", m_vdfConn.Server);
            secContext.Values.Add("Vault", m_vdfConn.Vault);
            secContext.Values.Add("UserName", m_vdfConn.UserName);
            secContext.Values.Add("ReadOnly", m_vdfConn.IsReadOnly.ToString());

            res.Cookies.Add(secContext);
        }

        public Connection LoadVdfConnection()
        {
            HttpRequest req = HttpContext.Current.Request;
            Connection conn = null;

            // A request without the context cookie yields whatever m_vdfConn already holds, per
            // the overload above.
            HttpCookie secContext = req.Cookies[m_contextName];

            conn = (Connection)LoadVdfConnection(secContext);
            return conn;
        }

        public void ClearSecurityContext()
        {
            // Only the incoming request's cookie collection is changed, so later reads in this
            // request no longer see the context.
            HttpContext.Current.Request.Cookies.Remove(m_contextName);
        }
    }
}
