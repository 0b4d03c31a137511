/*
 * Root object of the saved statistics file, holding an upload flag, the latest completed log date
 * and one LogStatistic per log.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.LogStatistics.Utils;

namespace Connectivity.LogStatistics.Objects
{
    public class StatisticResult : IXmlDeserializationCallback
    {
        public StatisticResult()
        {
            LatestCompletedLogDate = DateTime.MinValue.Date;
            LogStatistics = new List<LogStatistic>();
        }

        [XmlAttribute]
        public bool Uploaded
        {
            get;
            set;
        }

        [XmlAttribute]
        public DateTime LatestCompletedLogDate
        {
            get;
            set;
        }

        public List<LogStatistic> LogStatistics
        {
            get;
            set;
        }

        /// <summary>
        /// StatisticResultUtil.Load calls this after deserializing, so each LogStatistic builds its
        /// status-code lookup.
        /// </summary>
        public void OnXmlDeserialized()
        {
            foreach (var log in LogStatistics)
            {
                log.OnXmlDeserialized();
            }
        }
    }
}
