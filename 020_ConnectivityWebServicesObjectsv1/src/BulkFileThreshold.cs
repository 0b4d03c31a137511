/*
 * Carries the core bulk-file warning and maximum thresholds as two unsigned attributes of a
 * BlkThres element, copied once in the converting constructor.
 */
using System.Xml.Serialization;

using Ex = Connectivity.Web.Services.Objects.XmlSerializeException;
using Cs = Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("BlkThres")]
    public class BulkFileThreshold
    {
        public BulkFileThreshold() { }

        public BulkFileThreshold(Cs.BulkFileThreshold threshold)
        {
            // A null core object throws the XmlSerializeException built for its type before either
            // threshold is copied.
            if (threshold == null)
            {
                throw new Ex(typeof(Cs.BulkFileThreshold));
            }
            m_warningThreshold = threshold.WarningThreshold;
            m_maximumThreshold = threshold.MaximumThreshold;
        }

        [XmlAttribute(AttributeName = "WarnThres")]
        public uint m_warningThreshold;
        [XmlAttribute(AttributeName = "MaxThres")]
        public uint m_maximumThreshold;
    }
}
