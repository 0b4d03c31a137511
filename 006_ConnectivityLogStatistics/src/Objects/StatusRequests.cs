/*
 * Counts the requests for one status code, stored in XML as the Code and Num attributes;
 * NullStatusRequests is the zero-count result for unknown codes.
 */
using System.Xml.Serialization;

namespace Connectivity.LogStatistics.Objects
{
    public class StatusRequests
    {
        [XmlAttribute("Code")]
        public string StatusCode
        {
            get;
            set;
        }

        [XmlAttribute("Num")]
        public uint NumberOfRequests
        {
            get;
            set;
        }
    }

    public class NullStatusRequests : StatusRequests
    {
        public NullStatusRequests(string statusCode)
        {
            StatusCode = statusCode;
            NumberOfRequests = 0;
        }
    }
}
