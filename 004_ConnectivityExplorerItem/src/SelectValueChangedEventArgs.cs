using System;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Carries the effective revision, date and Latest flag together. Every property has a setter,
    /// so a handler can replace the values after construction.
    /// </summary>
    public class SelectValueChangedEventArgs : EventArgs
    {
        #region Member Variables
        private BOMEffectiveRevision m_effRev;
        private DateTime m_date;
        private bool m_isLatest;
        #endregion
        #region Constructor
        /// <summary>
        /// Arguments are stored as given without checks, so effRev may be null.
        /// </summary>
        public SelectValueChangedEventArgs(BOMEffectiveRevision effRev, DateTime date, 
            bool isLatest)
        {
            m_effRev = effRev;
            m_date = date;
            m_isLatest = isLatest;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Boolean property to determine if the Latest option is selected.
        /// </summary>
        public bool IsLatest
        {
            get { return m_isLatest; }
            set { m_isLatest = value; }
        }

        /// <summary>
        /// Property returns selected item revision
        /// </summary>
        public BOMEffectiveRevision EffectiveRev
        {
            get { return m_effRev; }
            set { m_effRev = value; }
        }

        /// <summary>
        /// Property returns selected date
        /// </summary>
        public DateTime ChangedDate
        { 
            get { return m_date; }
            set { m_date = value; }
        }
        #endregion
    }
}
