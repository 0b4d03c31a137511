using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Web;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Util;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Common.Admin;
using Connectivity.Core.Services;
using Connectivity.Core.Security;
using Connectivity.Core.DataAccess;
using Connectivity.Server.Common.Util;

namespace Connectivity.Web.Services
{
	public class Global : HttpApplication
	{
        public const string ADMSEnabled = "ADMSEnabled";

		public Global()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Facilities and the extension cache are initialized before the site is enabled; the token
		/// security plugin is installed last.
		/// </summary>
		protected void Application_Start(Object sender, EventArgs e)
		{
			// initialize the facilities.
			FacilityConfiguration.Instance();
			// Validate the extensions configuration.
			ServiceExtensionCache.GetCacheObject();

			EnableCurrentsite();

			SecurityUtil.EnsureProcessesTemporaryDirectoryPermission();

            SecurityExtension.SecurityPlugin = new TokenSecurity(CreateExceptionFilter());
		}

        protected void Application_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            // Retries enabling on each request until a previous attempt has succeeded and set the
            // application flag.
            if (!CurrentsiteEnabled)
                EnableCurrentsite();
        }

        private bool CurrentsiteEnabled
        {
            get
            {
                return Application[ADMSEnabled] != null;
            }
        }

        /// <summary>
        /// Sets the flag only after every step succeeds; any exception is swallowed so a later
        /// request can try again.
        /// </summary>
        private void EnableCurrentsite()
        {
            // On install, get_Current() will fail (invalid current site gets saved in Windows
            // registry). To be safe, wrap with try-catch block.

            try
            {
                SystemPrincipal.Assign();

                // Local site configuration is applied only once, taking its crypto exchange from
                // the knowledge master's local site.
                if (!LocalSiteConfiguration.Instance.IsConfigured)
                    LocalSiteConfiguration.Configure(new KnowledgeMasterService().GetLocalSite().CryptoExchange);

                (new EventService()).UnreserveQueuedEvents(Connectivity.Server.Common.Admin.Events.ServerReservationName);

                Application[ADMSEnabled] = ADMSEnabled;
            }
            catch { }
        }

        private Func<EncodableException, EncodableException> CreateExceptionFilter()
        {
            return e =>
            {
                string action = string.Empty;
                
                try
                {
                    // Without an operation context the action stays empty, so neither special case
                    // below applies.
                    action = OperationContext.Current.IncomingMessageHeaders.Action;
                }
                catch (ObjectDisposedException)
                {
                    // We are in a scenario when there is no action (e.g. Test Connection for the configure upgrade 
                    // location utility, and exception (e.g. timeout exception)).
                }

                // For actions containing this marker, a privilege-check-in-progress error is
                // rewrapped in a new exception with the same code.
                if (action.Contains("1/20/2011") && e.Code == SecurityErrCodes.PrivilegeCheckInProgress)
                {
                    return new EncodableException(SecurityErrCodes.PrivilegeCheckInProgress, e);
                }

                // Invalid-token errors are still returned to the caller but are not logged.
                if (e.Code == SecurityErrCodes.InvalidToken)
                {
                    e.LoggingDisabled = true;
                }

                return e;
            };
        }
		
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
