/*
 * Collects attribute-to-field mappings for the import and export wizard steps and wraps a server
 * Map of pairs. When built from an export or import step, MappingInfo subscribes to that step's
 * drag-drop, clear, rename, BOM and load events. It keeps four parallel lists (from name, from ID,
 * to name, to ID) that stay aligned by index, and raises LoadMappingEvent after most changes so
 * listeners can redraw. The Map side is separate: Pairs lazily wraps Map.PairArray in MappingPair
 * objects, and ToProxyClass copies them into a fresh Map. Nothing here copies the lists into the
 * pairs or back.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Explorer.Package.ImportExport.Forms;
using DevExpress.XtraTreeList;

using Autodesk.Connectivity.WebServices;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    /// <summary>
    /// Every handler here adds, removes or clears all four lists together, so entry i in each list
    /// describes one mapping. Callers that change the lists returned by the getters must keep the
    /// same alignment.
    /// </summary>
    public class MappingInfo
    {
        public delegate void LoadMappingEventHandler();
        /// <summary>
        /// Carries no arguments, so subscribers re-read the four lists themselves. It is raised
        /// after a load, clear, insert or removal, but not after a BOM insertion or a rename.
        /// </summary>
        public event LoadMappingEventHandler LoadMappingEvent;
        
        private List<string> m_fromNameList = new List<string>();
		private List<string> m_fromIdList = new List<string>();
		private List<string> m_toNameList = new List<string>();
		private List<string> m_toIdList = new List<string>();
		
		/// <summary>
		/// Wrapper cache built by the Pairs getter; null means not built yet or discarded by the
		/// setter.
		/// </summary>
		private List<MappingPair> m_mappingPair = null;
		/// <summary>
		/// The export and import constructors create an empty Map here, while the third constructor
		/// adopts the caller's Map.
		/// </summary>
		private Map m_serverMappingInfoStatue = null;
		
		public MappingInfo( ExportSpecifyAttributsStep attributeStep )
		{
		    CreateEventOnExport( attributeStep );
		}
		
		public MappingInfo( ImportSpecifyMappingStep mappingStep )
		{
		    CreateEventOnImport( mappingStep );
		}
		
		public MappingInfo( Map serverState )
		{
		    m_serverMappingInfoStatue = serverState;
		}
		
		public List<MappingPair> Pairs
		{
		    get
		    {
		        // Builds the wrapper list once, on first read. If the map has no pair array, the
		        // getter returns null rather than an empty list. Wrappers share the map's MapPair
		        // objects, so setting FromName on one changes the map.
		        if (m_mappingPair == null && m_serverMappingInfoStatue.PairArray != null)
		        {
		            m_mappingPair = new List<MappingPair>( m_serverMappingInfoStatue.PairArray.Length );
		            for (int i = 0; i < m_serverMappingInfoStatue.PairArray.Length; i++)
		            {
		                m_mappingPair.Add( new MappingPair( m_serverMappingInfoStatue.PairArray[i] ) );
		            }
		        }
		        
		        return m_mappingPair;
		    }
		    
		    set
		    {
		        // This replaces the server array with the pairs' own server objects, not copies,
		        // so later edits to a pair change the map. The cached list read by the getter is
		        // cleared, so it is rebuilt from the new array.
		        m_serverMappingInfoStatue.PairArray = new MapPair[ value.Count ];
		        m_mappingPair = null;
		        int i = 0;
		        foreach (MappingPair pair in value)
		        {
		            m_serverMappingInfoStatue.PairArray[i++] = pair.GetServerState();
		        }
		    }
		}
		
		/// <summary>
		/// These getters return the live backing lists, so edits made by callers change this
		/// mapping directly.
		/// </summary>
		public List<string> FromNameArray 
		{
		    get
		    {
		        return m_fromNameList;
		    }
		}
		
		public List<string>FromIDArray
		{
		    get
		    {
		        return m_fromIdList;
		    }
		}
		
		public List<string> ToNameArray 
		{
		    get
		    {
		        return m_toNameList;
		    }
		}
		
		public List<string> ToIDArray 
		{
		    get
		    {
		        return m_toIdList;
		    }
		}
    	
		/// <summary>
		/// Produces a detached Map, since the pairs are copied through MappingPair.ToProxyArray and
		/// later edits here do not reach it. With a null argument or no pairs, PairArray is left as
		/// a new Map sets it.
		/// </summary>
		public static Map ToProxyClass( MappingInfo mapInfo )
		{
			Map returnMap = new Map();
			
			if (mapInfo != null && mapInfo.Pairs != null && mapInfo.Pairs.Count > 0)
			{
			    returnMap.PairArray = MappingPair.ToProxyArray( mapInfo.Pairs );
}
			
			return returnMap;
		}
	
	    /// <summary>
		/// create mapping event when open export specify attributs form.
		/// </summary>
        #region create mapping event when open export specified attributes form.
        private void CreateEventOnExport(ExportSpecifyAttributsStep attributeStep)
        {
            // A null step leaves the instance with no subscriptions, but an empty map is still
            // created.
            if (attributeStep != null)
            {
                // For export, dragging attributes into the file inserts a mapping and dragging
                // back removes one, using the same handlers as import.
                attributeStep.DragDropFromAttributesToFileEvent += new ExportSpecifyAttributsStep.DragDropFromAttributesToFileEventHandler( InsertMappingData );
                attributeStep.DragDropFromFileToAttributesEvent += new ExportSpecifyAttributsStep.DragDropFromFileToAttributesEventHandler( RemoveMappingData );
                attributeStep.ClearListViewEvent += new ExportSpecifyAttributsStep.ClearListViewEventHandler( ClearListViewData );
                attributeStep.ChangeAttributeNameEvent += new ExportSpecifyAttributsStep.ChangeAttributeNameEventHandler( ChangeMappingData );
                attributeStep.InsertBOMIndicaterEvent += new ExportSpecifyAttributsStep.InsertBOMIndicaterEventHandler( InsertBOMIndicater ); 
                attributeStep.LoadMappingDataEvent += new ExportSpecifyAttributsStep.LoadMappingDataEventHandler( LoadPreferenceMapping );
            }

            m_serverMappingInfoStatue = new Map();
        }
        #endregion

		/// <summary>
		/// create mapping event when open import specify mapping form.	
		/// </summary>
        #region create mapping event when open import specify mapping form.
        private void CreateEventOnImport(ImportSpecifyMappingStep mappingStep)
        {
            if (mappingStep != null)
            {
                // For import the drag directions are reversed: file to PS inserts and PS to file
                // removes.
                mappingStep.DragDropFromPSToFileEvent += new ImportSpecifyMappingStep.DragDropFromPSToFileEventHandler( RemoveMappingData );
                mappingStep.DragDropFromFileToPSEvent += new ImportSpecifyMappingStep.DragDropFromFileToPSEventHandler( InsertMappingData );
                mappingStep.ClearListViewEvent += new ImportSpecifyMappingStep.ClearListViewEventHandler( ClearListViewData );
                mappingStep.LoadMappingDataEvent += new ImportSpecifyMappingStep.LoadMappingDataEventHandler( LoadPreferenceMapping );
            }
            m_serverMappingInfoStatue = new Map();
        }            
        #endregion
        
        #region load user preference setting when process is in export and import operations.
        /// <summary>
        /// operationType true means import, matching the importMap check and the import error
        /// message. A missing file only notifies and leaves the current lists untouched.
        /// </summary>
        private void LoadPreferenceMapping( string fileName, bool operationType )
        {
            if (!File.Exists( fileName ))
            {
                MappingEventNotify();
                return;
            }
            
            UserPreferenceInfo userPreInfo = new UserPreferenceInfo();
            List<object> lstPreMapping = null;
            
            // A GenericERPException from loading passes through unchanged. Any other failure, such
            // as a file with no Mapping entry or a null preference object, becomes a
            // GenericERPException whose message names import or export.
            try
            {
                userPreInfo.Load( fileName );
                Dictionary<string, object> dicUserPref = userPreInfo.UserPreference;
                UserPreInfo preMapInfo = (dicUserPref["Mapping"] as UserPreInfo);
                lstPreMapping = preMapInfo.Locations;             
            }
            catch(GenericERPException)
            {
                throw;
            }
            catch
            {
                if (operationType)
                    throw new GenericERPException( Resource.PropertyImportMappingFileType_Error_Message );
                else
                    throw new GenericERPException( Resource.PropertyExportMappingFileType_Error_Message );
            }

            // An empty mapping section notifies without clearing, so the previous lists stay.
            if (lstPreMapping == null || lstPreMapping.Count <= 0)
            {
                MappingEventNotify();
                return;
            }

            // clear up data in listvie and re-write new mapping data
            ClearUpMappingData();

            // judge the processing type is export or import
            if ((operationType && userPreInfo.PropertyMappingFileType == "importMap") || 
                (!operationType && userPreInfo.PropertyMappingFileType == "exportMap"))
            {
                // The file type matches the operation, so From and To fill the same-named lists.
                // Entries with an empty From or To are skipped, and duplicates are not filtered as
                // InsertMappingData does.
                foreach (UserPreMapping userPreMap in lstPreMapping)
                {
                    if (IsUserPreferenceMappingValid(userPreMap))
                    {
                        m_fromNameList.Add(userPreMap.From);
                        m_fromIdList.Add(userPreMap.FromID);
                        m_toNameList.Add(userPreMap.To);
                        m_toIdList.Add(userPreMap.ToID);
                    }
                }
            }
            else
            {
                // This branch runs on a mismatch or any unrecognised file type, and it swaps the
                // sides. Example: an exportMap entry From=Part, To=Number read during import
                // yields from name Number and to name Part.
                foreach (UserPreMapping userPreMap in lstPreMapping)
                {
                    if (IsUserPreferenceMappingValid(userPreMap))
                    {
                        m_fromNameList.Add(userPreMap.To);
                        m_fromIdList.Add(userPreMap.ToID);
                        m_toNameList.Add(userPreMap.From);
                        m_toIdList.Add(userPreMap.FromID);
                    }
                }
            }

            // update system name to property definition name in imported or exported file
            UpdateSystemNameToPropertyDefIDInMapping(operationType);

            MappingEventNotify();    
        }
        #endregion
		
		/// <summary>
		/// update system name to property definition name in imported or exported file
		/// </summary>
		#region update system name to property definition name in imported or exported file
		private void UpdateSystemNameToPropertyDefIDInMapping( bool operationType )
		{
		    // Import resolves the to side and export the from side. Each ID is treated as a system
		    // name and replaced by the matching property definition's Id as text; for example, a
		    // name whose definition has Id 42 becomes "42". IDs with no matching definition stay
		    // as read.
		    if (operationType)
		    {
                for (int i = 0; i < m_toIdList.Count; i++)
                {
                    string systemName = m_toIdList[i];
                    PropertyDefinition propDef = PSEnumNames.GetPropertyDefinitionBySystemName(systemName);
                    if (propDef != null)
                    {
                        m_toIdList[i] = propDef.Id.ToString();
                    }
                }
		    }
		    else
		    {
                for (int i = 0; i < m_fromIdList.Count; i++)
                {
                    string systemName = m_fromIdList[i];
                    PropertyDefinition propDef = PSEnumNames.GetPropertyDefinitionBySystemName(systemName);

                    if (propDef != null)
                    {
                        m_fromIdList[i] = propDef.Id.ToString();
                    }
                }
		    }
		}
		#endregion
		
		/// <summary>
		/// Validates user preference mapping record.
		/// </summary>
		private bool IsUserPreferenceMappingValid( UserPreMapping userPreMap )
		{
		    // Only an empty From or To rejects an entry, and IDs are not checked. A null name does
		    // not equal the empty string, so it passes.
		    bool isValid = true;
		    if (userPreMap.From == string.Empty || userPreMap.To == string.Empty)
		    {
		        isValid = false;
		    }
		    
		    return isValid;
		}
		
		private void MappingEventNotify()
        {
            // Null when nothing has subscribed; the check keeps the call from throwing.
            if (LoadMappingEvent != null)
            {
                LoadMappingEvent();
            }
        }
		
		/// <summary>
		/// remove all data in memory object.
		/// </summary>
		private void ClearListViewData()
		{
		    ClearUpMappingData();
		    MappingEventNotify();
		}
		
		/// <summary>
		/// Clears without notifying, so callers raise LoadMappingEvent when done.
		/// LoadPreferenceMapping relies on this to notify once, after refilling.
		/// </summary>
		private void ClearUpMappingData()
		{
			if (m_fromNameList != null && m_fromIdList  != null && m_toNameList != null && m_toIdList != null)
			{
				m_fromNameList.Clear();
				m_fromIdList.Clear();
				m_toNameList.Clear();
				m_toIdList.Clear();
			}
		}
		
		/// <summary>
		/// remove specified index mapping data from memory object.
		/// </summary>
		/// <param name="index">index of mapping data</param>
		private void RemoveMappingData( int index )
		{
			// The same index is removed from all four lists to keep them aligned. It must lie
			// inside the lists' range, or RemoveAt throws.
			if (m_fromNameList != null && m_fromIdList  != null && m_toIdList != null && m_toNameList != null)
			{
				m_fromNameList.RemoveAt( index );
				m_fromIdList.RemoveAt( index );
				m_toNameList.RemoveAt( index );
				m_toIdList.RemoveAt( index );
				
				MappingEventNotify();
			}
		}
		
		/// <summary>
		/// insert mapping data to memory object.
		/// </summary>
		/// <param name="fromName">attribute name</param>
		/// <param name="toName">field name</param>
		private void InsertMappingData( string fromName, string fromID, string toName, string toID )
		{
			// Rejects the entry when its from name, from ID or to name is already present, though
			// a repeated to ID alone is allowed. Example: with Part/1/Number/5 stored, inserting
			// Part/2/Desc/6 changes nothing and raises no event.
			if (m_fromNameList != null && !m_fromNameList.Contains( fromName ) && 
			    m_fromIdList != null && !m_fromIdList.Contains( fromID ) && 
			    m_toIdList != null && m_toNameList != null && !m_toNameList.Contains( toName ))
			{
				m_fromNameList.Add( fromName );
				m_fromIdList.Add( fromID );
				m_toNameList.Add( toName );
				m_toIdList.Add( toID );
				
				MappingEventNotify();
			}	
		}
		
		/// <summary>
		/// Places the entry at index 0 with no duplicate check and no notification. This shifts
		/// every existing entry up by one, so indexes later passed to remove or rename refer to the
		/// new positions.
		/// </summary>
		private void InsertBOMIndicater( string fromName, string fromID , string toName, string toID )
		{
			if (m_fromNameList != null && m_fromIdList != null && m_toIdList != null && m_toNameList != null)
			{
				m_fromNameList.Insert( 0, fromName );
				m_fromIdList.Insert( 0, fromID );
				m_toNameList.Insert( 0, toName );
				m_toIdList.Insert( 0, toID );
			}
		}
		
		/// <summary>
		/// Only the to name is replaced; the to ID at that index is kept and no event is raised.
		/// The index must be in range.
		/// </summary>
		private void ChangeMappingData( string toName, int index )
		{
			if (m_toNameList != null)
			{
				m_toNameList[index] = toName;
			}
		}
    }
    
    /// <summary>
    /// Its properties read and write the wrapped MapPair directly, so changes are visible to
    /// anything holding that same MapPair.
    /// </summary>
    public class MappingPair
    {
        public MappingPair()
        {
            // A fresh MapPair gives the properties a backing object to write to.
            m_serverMappingPairStatue = new MapPair();
        }
        
        public MappingPair(MapPair serverState)
        {
            m_serverMappingPairStatue = serverState;
        }
        
        public int FromID
        {
            get
            {
                return m_serverMappingPairStatue.FromID;
            }
            set
            {
                m_serverMappingPairStatue.FromID = value;
            }
        }
        
        public string FromName
        {
            get
            {
                return m_serverMappingPairStatue.FromName;
            }
            set
            {
                m_serverMappingPairStatue.FromName = value;
            }
        }
        
        public int ToID
        {
            get
            {
                return m_serverMappingPairStatue.ToID;
            }
            set
            {
                m_serverMappingPairStatue.ToID = value;
            }
        }
        
        public string ToName
        {
            get
            {
                return m_serverMappingPairStatue.ToName;
            }
            set
            {
                m_serverMappingPairStatue.ToName = value;
            }
        }
        
        /// <summary>
        /// Returns the wrapped instance itself, not a copy; the MappingInfo.Pairs setter stores
        /// these into the map.
        /// </summary>
        public MapPair GetServerState()
        {
            return m_serverMappingPairStatue;
        }
        
        /// <summary>
        /// A null or empty list gives null, not an empty array. Otherwise each element is copied
        /// through ToProxyClass.
        /// </summary>
        public static MapPair[] ToProxyArray( List<MappingPair> mappingArray )
        {
        	MapPair[] returnArray = null;
        	if (mappingArray != null && mappingArray.Count > 0)
        	{
        		returnArray = new MapPair[mappingArray.Count];
        		for (int i = 0; i < mappingArray.Count; i++)
        		{
        			returnArray[i] = mappingArray[i].ToProxyClass();
        		}
        	}
        	return returnArray;
        }
        
        public MapPair ToProxyClass()
        {
        	// Copies the four fields into a new MapPair, so the result stays independent of this
        	// wrapper, unlike GetServerState.
        	return new MapPair { FromID = FromID, FromName = FromName, ToID = ToID, ToName = ToName };
        }
        
        private MapPair m_serverMappingPairStatue;
    }
    
}
