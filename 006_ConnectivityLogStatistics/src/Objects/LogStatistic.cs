/*
 * Holds request counts by status code for one log date, with a serialized StatusRequests list and
 * a private lookup keyed by code that ignores case. AddStatusRequests fills both. XML
 * deserialization fills only the list, so OnXmlDeserialized must run afterwards before
 * GetRequestsByStatus can find entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.LogStatistics.Objects
{
    public class LogStatistic
    {
        public LogStatistic()
        {
            StatusRequests = new List<StatusRequests>();
        }

        [XmlAttribute("Date")]
        public DateTime LogDate
        {
            get;
            set;
        }

        [XmlAttribute("TotalReqs")]
        public uint TotalRequests
        {
            get;
            set;
        }

        [XmlElement("Reqs")]
        public List<StatusRequests> StatusRequests
        {
            get;
            set;
        }

		public void AddStatusRequests(StatusRequests req)
        {
            if (req == null)
            {
                throw new ArgumentNullException("StatusRequests req is null.");
            }

            // A code already stored is ignored, so after "ok" then "OK" only the first entry
            // stays.
            if (m_statusCodeToRequests.ContainsKey(req.StatusCode))
            {
                return;
            }

			m_statusCodeToRequests[req.StatusCode] = req;
			StatusRequests.Add(req);
        }

		public StatusRequests GetRequestsByStatus(string statusCode)
        {
            if (String.IsNullOrEmpty(statusCode))
            {
                // Never returns null: an empty or unknown code gets a placeholder with zero
                // requests.
                return new NullStatusRequests(String.Empty);
            }

            if (!m_statusCodeToRequests.ContainsKey(statusCode))
            {
                return new NullStatusRequests(statusCode);
            }

            return m_statusCodeToRequests[statusCode];
        }

        internal void OnXmlDeserialized()
        {
            // A non-empty lookup means it was already built, so repeat calls do nothing.
            if (m_statusCodeToRequests.Keys.Count > 0)
            {
                return;
            }

            if (StatusRequests != null)
            {
                // The list is copied before clearing so it can be refilled through
                // AddStatusRequests, which drops duplicate codes.
                var storage = new List<StatusRequests>(StatusRequests);
                
                StatusRequests.Clear();
                foreach (var status in storage)
                {
                    AddStatusRequests(status);
                }
            }
        }

		private Dictionary<string, StatusRequests> m_statusCodeToRequests = new Dictionary<string, StatusRequests>(StringComparer.OrdinalIgnoreCase);
    }
}
