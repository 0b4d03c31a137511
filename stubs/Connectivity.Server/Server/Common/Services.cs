// Stand-in for the server's Connectivity.Server.Common.Services: the contract of the notification service
// that the sites and the scheduler call.
using System.ServiceModel;

namespace Connectivity.Server.Common.Services
{
    [ServiceContract(Namespace = "http://AutodeskDM/Notification/", Name = "NotificationService")]
    public partial interface NotificationContract
    {
        [OperationContract]
        string GetPollingInterval();

        [OperationContract]
        void Notify();

        [OperationContract]
        void ResetWebSession();
    }
}

namespace Connectivity.Server.Services.Filestore
{
    /// <summary>The server roles of a site, as the file store service names them.</summary>
    public static partial class Sites
    {
        public static partial class Servers
        {
            public const string FileStore = Connectivity.Core.DataAccess.Sites.Servers.FileStore;
        }
    }
}
