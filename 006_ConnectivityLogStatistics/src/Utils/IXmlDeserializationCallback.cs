/*
 * Lets an object finish its setup after XmlSerializer has filled it.
 */
namespace Connectivity.LogStatistics.Utils
{
    public interface IXmlDeserializationCallback
    {
        void OnXmlDeserialized();
    }
}
