/*
 * Edits the effectivity start and end dates of a list of life-cycle-controlled items and checks
 * them before they are passed on. InitializeEffectivity must run before ValidateEffectivity,
 * because it caches each item's original dates by Id and validation unboxes those cached values to
 * tell whether a date was changed. The setters write straight into the selected items, validation
 * fills three parallel arrays of ids and dates, and ResetEffectivity clears both dates on every
 * item.
 */
using System;
using System.Collections;
using Connectivity.Services.LifeCyclesAndRevisions;


namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Main logic of ISetEffectivityController
	/// </summary>
	public class SetEffectivityController : ISetEffectivityController
	{
		/// <summary>
		/// Untyped list; every loop casts its entries to ILifeCycleControlled, so each entry has to
		/// implement it.
		/// </summary>
		private IList m_selections;
        /// <summary>
        /// Only stored and returned through SetEffectivityExplicitly.
        /// </summary>
        private bool m_bEffectivitySet;

        public SetEffectivityController(IList selections)
		{
			m_selections = selections;
		}

		#region ----- ISetEffectivityController Interface implementation -----
		/// <summary>
        /// Gets the number of items selected by the user.
        /// </summary>
        /// <returns>The item count.</returns>
        public int GetSelectionsCount()
        {
            if (m_selections == null)
            {
                return 0;
            }

            return m_selections.Count;
        }

        public bool SetEffectivityExplicitly
        {
            get { 
                return m_bEffectivitySet; 
            }
            
            set
            {
                m_bEffectivitySet = value;
            }
        }

		public string GetTitle()
		{
			return Resource.IDS_SET_ITEM_EFFECTIVITY_TITLE;
        }

		
        public void InitializeEffectivity()
        {
            // With no selections, nothing is cached.
            if (GetSelectionsCount() > 0)
            {
                foreach (ILifeCycleControlled item in m_selections)
                {
                 	// Only the first value seen for an Id is kept, so calling this again after
                 	// edits still holds the original dates, and duplicate Ids share one entry.
                 	if (!m_revToStartDateMap.Contains(item.Id))
                    {
                        m_revToStartDateMap.Add(item.Id, item.EffectStartDate);
                    }
                    
                    if (!m_revToEndDateMap.Contains(item.Id))
                    {
                        m_revToEndDateMap.Add(item.Id, item.EffectEndDate);
                    }
                }
            }
        }

        


        /// <summary>
        /// Returns null rather than an empty collection when there are no selections.
        /// </summary>
        public ICollection GetEffectivityGridData()
        {
        	if (m_selections.Count == 0)
            {
                return null;
            }

            LifeCycleControlledCollection list = new LifeCycleControlledCollection();

            foreach (ILifeCycleControlled item in m_selections)
            {
                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// Overwrites the start of every item; a changed past start then fails ValidateEffectivity.
        /// </summary>
        public void SetAllSelectionsEffectivityStartDate(DateTime start)
        {
            if (GetSelectionsCount() > 0)
            {
                foreach (ILifeCycleControlled item in m_selections)
                {
                    item.EffectStartDate = start;
                }
            }
        }

        public void SetAllSelectionsEffectivityEndDate(DateTime end)
        {
            if (GetSelectionsCount() > 0)
            {
                foreach (ILifeCycleControlled item in m_selections)
                {
                    item.EffectEndDate = end;
                }
            }
        }

        /// <summary>
        /// A null selection is ignored.
        /// </summary>
        public void SetEffectivityStartDate(ILifeCycleControlled selection, DateTime start)
        {
        	if (selection == null)
            {
                return;
            }

            selection.EffectStartDate = start;
        }

        public void SetEffectivityEndDate(ILifeCycleControlled selection, DateTime end)
        {
        	if (selection == null)
            {
                return;
            }

            selection.EffectEndDate = end;
        }

        /// <summary>
        /// Stops at the first failing item, naming it in caption and giving the reason in text;
        /// array slots from that index on keep their defaults, so the arrays are complete only when
        /// true is returned.
        /// </summary>
        public bool ValidateEffectivity(out string caption, out string text, out long[] ids, out DateTime[] effectiveStarts, out DateTime[] effectiveEnds)
        {
            bool ret = true;
            caption = string.Empty;
            text = string.Empty;

            ids = new long[m_selections.Count];
            effectiveStarts = new DateTime[m_selections.Count];
            effectiveEnds = new DateTime[m_selections.Count];

            for (int index = 0; index < m_selections.Count; index++)
            {
                ILifeCycleControlled item = m_selections[index] as ILifeCycleControlled;

                // Get the cached data
                DateTime orgStart = (DateTime)m_revToStartDateMap[item.Id];
                DateTime orgEnd = (DateTime)m_revToEndDateMap[item.Id];

                //validation will go fail if EffectStartDate is being modified and 
                //EffectStartDate is earlier than today
                if (item.EffectStartDate < DateTime.Today)
                {
                    // A past start passes only if unchanged: today the 10th, cached start the 5th;
                    // keeping the 5th passes and is cleared, changing it to the 8th fails.
                    if (item.EffectStartDate != orgStart)
                    {
                        ret = false;
                        caption = string.Format(Resource.IDS_INVALID_SETEFFECTIVITY_DATE, item.Name);
                        text = Resource.IDS_EFFECTDATE_EARLY;
                        break;
                    }
                    else
                    {
                        // This changes the item itself, so an unchanged past start is sent as
                        // MinValue and the start-before-end check below compares against MinValue.
                        // The cached start follows, so a later check still sees it as unchanged.
                        item.EffectStartDate = DateTime.MinValue;    //an unchanged past start date is reset to MinValue
                        m_revToStartDateMap[item.Id] = DateTime.MinValue;
                    }
                }

                //validation will go fail if EffectEndDate is being modified and 
                //EffectEndDate is earlier than today, or if it is not later than EffectStartDate
                if (DateTime.Compare(item.EffectEndDate, DateTime.MinValue) != 0)
                {
	                // A past end date is accepted only when it equals the cached original.
	                if (item.EffectEndDate < DateTime.Today && item.EffectEndDate != orgEnd)
	                {
	                    ret = false;
	                    caption = string.Format(Resource.IDS_INVALID_SETEFFECTIVITY_DATE, item.Name);
	                    text = Resource.IDS_EXPIREDATE_EARLY;
	                    break;
	                }

	                // Compares calendar dates and ignores time, so a start at 17:00 and an end at
	                // 09:00 on the same day count as equal and fail; a start reset to MinValue is
	                // earlier than any set end and passes.
	                if (new DateTime(item.EffectStartDate.Year, item.EffectStartDate.Month, item.EffectStartDate.Day) >=
	                    new DateTime(item.EffectEndDate.Year, item.EffectEndDate.Month, item.EffectEndDate.Day))
	                {
	                    ret = false;
	                    caption = string.Format(Resource.IDS_INVALID_SETEFFECTIVITY_DATE, item.Name);
	                    text = Resource.IDS_EXPIREDATE_EARLYTHAN_EFFECTDATE;
	                    break;
	                }
                }

                // Written only for items that passed every check.
                ids[index] = item.Id;
                effectiveStarts[index] = item.EffectStartDate;
                effectiveEnds[index] = item.EffectEndDate;
            }

            return ret;
        }

        /// <summary>
        /// Leaves the cached originals untouched, so a later validation still compares against the
        /// first dates seen.
        /// </summary>
        public void ResetEffectivity()
        {
            for (int index = 0; index < m_selections.Count; index++)
            {
                ILifeCycleControlled item = m_selections[index] as ILifeCycleControlled;
                item.EffectStartDate = System.DateTime.MinValue;
                item.EffectEndDate = System.DateTime.MinValue;
            }
        }
        #endregion
    

        #region ----- Fields ----- 
        private ArrayList m_effectivityAppliesIDList = new ArrayList();
		private string m_strLifeCycleName = string.Empty;

        private ArrayList m_validIDList = new ArrayList();
        /// <summary>
        /// Original start dates by Id, filled by InitializeEffectivity and read by
        /// ValidateEffectivity.
        /// </summary>
        private Hashtable m_revToStartDateMap = new Hashtable();
        /// <summary>
        /// Original end dates by Id; unlike the start cache, validation never changes it.
        /// </summary>
        private Hashtable m_revToEndDateMap = new Hashtable();
        #endregion
    }
}
