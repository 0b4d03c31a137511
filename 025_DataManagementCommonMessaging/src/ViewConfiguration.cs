using System.Runtime.Serialization;

namespace DataManagement.Common.Messaging
{
    /// <summary>
    /// The settings of a message viewer's display. The messaging layer only registers it for
    /// data-contract display when it is logged as a property.
    /// </summary>
    [DataContract]
    public class ViewConfiguration
    {
    }
}
