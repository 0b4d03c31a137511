using System.Runtime.Remoting.Messaging;

namespace DataManagement.Common.Logging.Internal
{
    /// <summary>
    /// One value per type in the current call context (the current request in a web service, else
    /// the current thread).
    /// </summary>
    internal static class CallcontextUtils
    {
        public static T GetCallcontextData<T>() where T : class
        {
            return CallContext.GetData(typeof(T).FullName) as T;
        }

        public static void SetCallcontextData<T>(T data) where T : class
        {
            CallContext.SetData(typeof(T).FullName, data);
        }
    }
}
