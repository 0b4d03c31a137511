/*
 * Implements the notification contract explicitly, so its three operations are reachable only
 * through NotificationContract; they report the scheduler's polling interval, run scheduled
 * events, and drop all sessions and cached objects.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Server.Common.Services;
using Connectivity.Server.Proxies;
using Connectivity.Core.EventMonitor;
using Connectivity.Core.Security;
using Connectivity.Core.BusinessLogic;

namespace Connectivity.Web.Services.Internal
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Notification/")]
    public class NotificationService : NotificationContract
    {
	    string NotificationContract.GetPollingInterval()
	    {
		    return Scheduler.PollingInterval.ToString();
	    }

	    /// <summary>
	    /// Casts the shared DataManagementScheduler instance to Scheduler to run its events.
	    /// </summary>
	    void NotificationContract.Notify()
	    {
		    ((Scheduler)DataManagementScheduler.Instance).ExecuteScheduledEvents();
	    }

        void NotificationContract.ResetWebSession()
        {
            SessionManager.ResetAllSessions();
            // Runs after the sessions are reset and clears every cache object held by the
            // CacheManager instance.
            CacheManager.GetInstance().RemoveAllCacheObjects();
        }
    }
}
