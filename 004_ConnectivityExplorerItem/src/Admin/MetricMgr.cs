/*
 * Keeps two lazily filled caches of units of measure fetched from the item service, both keyed by
 * unit Id: one for all units and one for base units. Reads fill a cache only when it is empty;
 * creating or deleting a unit empties both caches so the next read fetches again. Unit symbols are
 * copied from the base-unit cache, so base units must be loaded before all units or a unit family
 * is read, or those symbols stay null.
 */
using System.Collections.Generic;

namespace Connectivity.Explorer.Item.Admin
{
    public class MetricMgr
    {
        #region Class Data Members

        /// <summary>
        /// All units by Id; an empty dictionary means "not loaded" and triggers a refetch in
        /// GetAllUnitsOfMeasure.
        /// </summary>
        private Dictionary<long, Services.Item.UnitOfMeasure> m_allUnitsList = new Dictionary<long, Services.Item.UnitOfMeasure>();
        /// <summary>
        /// Base units by Id; the only source of the BaseUofMSymbol values set on other units.
        /// </summary>
        private Dictionary<long, Services.Item.UnitOfMeasure> m_baseUnitsList = new Dictionary<long, Services.Item.UnitOfMeasure>();
        #endregion

        #region Constructor

        public MetricMgr()
        {
            
        }

        /// <summary>
        /// Empties both caches, so the next GetAllUnitsOfMeasure and GetBaseUnitsOfMeasure calls go
        /// back to the service.
        /// </summary>
        public void Clear()
        {
            
            m_allUnitsList.Clear();
            m_baseUnitsList.Clear();
        }

        #endregion Constructor

        #region Item Service Methods
        public void DeleteUnitOfMeasure(long uomID)
        {
            // The service call runs first; if it throws, the caches are left as they were.
            Services.Item.ItemServices.Instance.DeleteUnitOfMeasure(Application.VaultBase.ConnectionManager.Instance.Connection, uomID);

            //
            // Clear collections since deletion will cause the base list to change
            //
            m_allUnitsList.Clear();
            m_baseUnitsList.Clear();
        }

        public Services.Item.UnitOfMeasure CreateUnitOfMeasure(Services.Item.UnitOfMeasure UofM)
        {
            // Returns the unit the service hands back, not the argument passed in.
            Services.Item.UnitOfMeasure retVal = 
                Services.Item.ItemServices.Instance.AddUnitOfMeasure(Application.VaultBase.ConnectionManager.Instance.Connection, UofM);
            //
            // Clear collections since creation will cause the base list to change
            //
            m_allUnitsList.Clear();
            m_baseUnitsList.Clear();
            return retVal;
        }

        public void EditUnitOfMeasure(Services.Item.UnitOfMeasure UofM)
        {
            // Both caches are left as they are, so GetUnitOfMeasure can still return the cached
            // unit as it was before this update.
            Services.Item.ItemServices.Instance.UpdateUnitOfMeasure(Application.VaultBase.ConnectionManager.Instance.Connection, UofM);

        }

        public Services.Item.UnitOfMeasure GetUnitOfMeasure(long uomId)
        {
            Services.Item.UnitOfMeasure retVal = null;

            // A cache hit returns the cached unit; a miss asks the service and does not store or
            // symbol-fill the result.
            if(m_allUnitsList.ContainsKey(uomId))
                retVal = m_allUnitsList[uomId];
            else
                retVal = Services.Item.ItemServices.Instance.GetUnitOfMeasure(Application.VaultBase.ConnectionManager.Instance.Connection, uomId);
             
            return retVal;
   
        }

        public List<Services.Item.UnitOfMeasure> GetUnitOfMeasureFamily(long uomId)
        {
            // Each unit's symbol comes from the base cache only, so it is null when
            // GetBaseUnitsOfMeasure has not filled that cache.
            List<Services.Item.UnitOfMeasure> retVal =
                Services.Item.ItemServices.Instance.GetUnitOfMeasureFamily(Application.VaultBase.ConnectionManager.Instance.Connection, uomId);
            //
            // This sevice does not load up symbols, so we do it here
            //
            foreach(Services.Item.UnitOfMeasure unit in retVal)
            {
                //
                // May initialize from cache
                //
                unit.BaseUofMSymbol = GetBaseUnitsOfMeasureSymbolById(unit.BaseUnitOfMeasureId);
            }

            return retVal;

        }

        public List<Services.Item.UnitOfMeasure> GetAllUnitsOfMeasure()
        {
            
            // A service call returning no units leaves the cache empty, so every later call
            // fetches again.
            if (m_allUnitsList == null || m_allUnitsList.Count == 0 )
            {
                SetUnitList(Services.Item.ItemServices.Instance.GetAllUnitsOfMeasure(Application.VaultBase.ConnectionManager.Instance.Connection));
            }
            // Returns a new list, so callers can change it without touching the cache; the unit
            // objects themselves are shared.
            return new List<Services.Item.UnitOfMeasure>(m_allUnitsList.Values);
        }

        public List<Services.Item.UnitOfMeasure> GetBaseUnitsOfMeasure()
        {
            
            if (m_baseUnitsList == null || m_baseUnitsList.Count == 0 )
            {
                SetBaseUnitList(Services.Item.ItemServices.Instance.GetAllBaseUnitsOfMeasure(Application.VaultBase.ConnectionManager.Instance.Connection));
            }

            return new List<Services.Item.UnitOfMeasure>(m_baseUnitsList.Values);
        }

        #endregion
        #region Internal Methods

        /// <summary>
        /// Returns the symbol of a base unit of measure from the cached base units,
        /// or null if the base unit is not cached.
        /// </summary>
        internal string GetBaseUnitsOfMeasureSymbolById(long baseUofMId)
        {
            if (m_baseUnitsList.ContainsKey(baseUofMId))
            {
                Services.Item.UnitOfMeasure u = m_baseUnitsList[baseUofMId];
                return u.Abbreviation;
            }
            return null;
        }

            /// <summary>
        /// Adds the units to the cache of all units.
        /// Each unit gets its base symbol from the cached base units.
        /// </summary>
        internal void SetUnitList(List<Services.Item.UnitOfMeasure> unitList)
        {
            foreach (Services.Item.UnitOfMeasure unit in unitList)
            {
                unit.BaseUofMSymbol = GetBaseUnitsOfMeasureSymbolById(unit.BaseUnitOfMeasureId);
                // Dictionary.Add throws on a repeated Id, so a service list holding the same Id
                // twice fails here.
                m_allUnitsList.Add(unit.Id, unit);

            }
        }

         /// <summary>
        /// Adds the units to the cache of base units.
        /// </summary>
        internal void SetBaseUnitList(List<Services.Item.UnitOfMeasure> unitList)
        {
            foreach(Services.Item.UnitOfMeasure unit in unitList)
            {
                // Same as above: a repeated Id throws, leaving the units added so far in the
                // cache.
                m_baseUnitsList.Add(unit.Id, unit);
            }
      
        }

        #endregion
    }
}
