/*
 * Shows the progress of a property reindex run in XML: latest-only flag, total and completed file
 * counts, start and end dates and priority. Set copies these from the server status and maps the
 * server priority enum onto the v17 web enum.
 */
using System;
using System.Xml.Serialization;
using PropertyReindexPriorityEnum = Connectivity.Web.Services.Objects.v17.PropertyReindexPriorityEnum;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("PropReindexStatus")]
    public class PropertyReindexStatus
    {
        [XmlAttribute(AttributeName = "LatestOnly")]
        public bool m_LatestOnly = false;

        [XmlAttribute(AttributeName = "TotalFiles")]
        public int m_TotalFiles = 0;

        [XmlAttribute(AttributeName = "CompletedFiles")]
        public int m_CompletedFiles = 0;

        [XmlAttribute(AttributeName = "OperationStartDate")]
        public DateTime m_OperationStartDate = DateTime.MinValue;

        /// <summary>
        /// The end date starts at DateTime.MaxValue and the start date at DateTime.MinValue. Set
        /// replaces both with the server's values.
        /// </summary>
        [XmlAttribute(AttributeName = "OperationEndDate")]
        public DateTime m_OperationEndDate = DateTime.MaxValue;

        /// <summary>
        /// Uses the v17 enum through the using alias, so the XML keeps that version's priority
        /// names. The default is Normal.
        /// </summary>
        [XmlAttribute(AttributeName = "Priority")]
        public PropertyReindexPriorityEnum m_Priority = PropertyReindexPriorityEnum.Normal;

        public PropertyReindexStatus() { }
        public PropertyReindexStatus(Connectivity.Document.BusinessLogic.PropertyReindexStatus srvSidePropReindexStatus)
        {
            Set(srvSidePropReindexStatus);
        }

        public void Set(Connectivity.Document.BusinessLogic.PropertyReindexStatus srvSidePropReindexStatus)
        {
            if (srvSidePropReindexStatus == null)
            {
                throw new Connectivity.Web.Services.Objects.XmlSerializeException(typeof(Connectivity.Document.BusinessLogic.PropertyReindexStatus));
            }
            m_OperationStartDate = srvSidePropReindexStatus.OperationStartDate;
            m_OperationEndDate = srvSidePropReindexStatus.OperationEndDate;
            m_LatestOnly = srvSidePropReindexStatus.LatestOnly;
            m_TotalFiles = srvSidePropReindexStatus.TotalFiles;
            m_CompletedFiles = srvSidePropReindexStatus.CompletedFiles;

            // Only Default and Normal are mapped. Any other server priority leaves m_Priority as
            // it was, which is Normal on a new object.
            switch (srvSidePropReindexStatus.Priority)
            {
                case Connectivity.Document.BusinessLogic.PropertyReindexPriorityEnum.Default:
                    this.m_Priority = PropertyReindexPriorityEnum.Default;
                    break;
                case Connectivity.Document.BusinessLogic.PropertyReindexPriorityEnum.Normal:
                    this.m_Priority = PropertyReindexPriorityEnum.Normal;
                    break;
            }
        }
    }
}
