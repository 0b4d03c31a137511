// Stand-in for the server's Connectivity.Server.Common.Services: the contract of the notification service
// that the sites and the scheduler call.
using System.ServiceModel;

namespace Connectivity.Server.Common.Services
{
    [ServiceContract(Namespace = "http://AutodeskDM/Notification/", Name = "NotificationService")]
    public interface NotificationContract
    {
        [OperationContract]
        string GetPollingInterval();

        [OperationContract]
        void Notify();

        [OperationContract]
        void ResetWebSession();
    }
}

// Named by callers' using lines only; the class makes the namespace exist.
namespace Connectivity.Server.Services.Filestore
{
    public static class NamespaceMarker
    {
    }
}
