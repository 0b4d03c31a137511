/*
 * Builds a web-service copy of a server-side property reindex status, so XmlSerializer can write
 * it as a PropReindexStatus element with each public field as an attribute. The server object
 * comes in through the converting constructor, which hands it to Set. Set copies the counts, the
 * dates and the latest-only flag, and translates the priority from the server enum to the web
 * enum.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using Connectivity.Document.BusinessLogic;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Status of  a given property reindex operation.
	/// </summary>
    [XmlType("PropReindexStatus")]
    public class PropertyReindexStatus
	{
        [XmlAttribute(AttributeName = "LatestOnly")]        public bool m_LatestOnly;
        [XmlAttribute(AttributeName = "TotalFiles")]        public int m_TotalFiles;
        [XmlAttribute(AttributeName = "CompletedFiles")]    public int m_CompletedFiles;
        /// <summary>
        /// MinValue here and MaxValue on the next field stay only when the object is built through
        /// the parameterless constructor and the XML lacks these attributes; Set overwrites both.
        /// </summary>
        [XmlAttribute(AttributeName = "OperationStartDate")]public DateTime m_OperationStartDate = DateTime.MinValue;
        [XmlAttribute(AttributeName = "OperationEndDate")]  public DateTime m_OperationEndDate = DateTime.MaxValue;
        [XmlAttribute(AttributeName = "Priority")]
        public PropertyReindexPriorityEnum m_Priority = PropertyReindexPriorityEnum.Normal;

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="srvSidePropReindexStatus">Server side PropertyReindexStatus</param>
		public PropertyReindexStatus(Connectivity.Document.BusinessLogic.PropertyReindexStatus srvSidePropReindexStatus)
		{
			Set( srvSidePropReindexStatus );
		}

        /// <summary>
        /// Needed by XmlSerializer, which creates the object this way before filling the fields
        /// from attributes.
        /// </summary>
        public PropertyReindexStatus() { }

		/// <summary>
		/// Set the web side object
		/// </summary>
		/// <param name="srvSidePropReindexStatus">Server side PropertyReindexStatus</param>
		public void Set(Connectivity.Document.BusinessLogic.PropertyReindexStatus srvSidePropReindexStatus)
		{
			if ( srvSidePropReindexStatus == null )
			{
				throw new XmlSerializeException( typeof(Connectivity.Document.BusinessLogic.PropertyReindexStatus));
			}
			else
			{
				m_OperationStartDate = srvSidePropReindexStatus.OperationStartDate;
				m_OperationEndDate = srvSidePropReindexStatus.OperationEndDate;
				m_LatestOnly = srvSidePropReindexStatus.LatestOnly;
				// CompletedFiles is copied from the server object.
				m_CompletedFiles = srvSidePropReindexStatus.CompletedFiles;
				m_TotalFiles = srvSidePropReindexStatus.TotalFiles;

				// Only BelowNormal and Normal are mapped, and BelowNormal becomes the web Default
				// value. Any other server priority leaves m_Priority as it was, which is Normal on
				// a fresh object.
				switch ( srvSidePropReindexStatus.Priority )
				{
					case Connectivity.Document.BusinessLogic.PropertyReindexPriorityEnum.BelowNormal:
					{
						m_Priority = PropertyReindexPriorityEnum.Default;
						break;
					}
					case Connectivity.Document.BusinessLogic.PropertyReindexPriorityEnum.Normal:
					{
						m_Priority = PropertyReindexPriorityEnum .Normal;
						break;
					}
				}
			}
		}
	}
}
