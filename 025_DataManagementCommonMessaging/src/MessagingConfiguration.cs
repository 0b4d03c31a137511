using System.Collections.Generic;

namespace DataManagement.Common.Messaging
{
    /// <summary>
    /// Holds the settings of the messaging layer, handed in once by the component that owns them
    /// (the logging library reads them from its appSettings).
    /// </summary>
    public static class MessagingConfiguration
    {
        public interface IMessagingConfiguration
        {
            bool IsEnabled { get; }
            ICollection<string> ServiceMachines { get; }
            string LogFile { get; }
            bool SerializeProperties { get; }
            int SerializePropertiesMaxLength { get; }
            string ApplicationName { get; }
        }

        private static IMessagingConfiguration m_configuration;

        public static void Initialize(IMessagingConfiguration configuration)
        {
            m_configuration = configuration;
        }

        public static IMessagingConfiguration Instance()
        {
            return m_configuration;
        }
    }
}
