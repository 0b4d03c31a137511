/*
 * Caches item properties by iteration id, reference-designator properties by reference-designator
 * id, and merged views keyed by both ids. GetItemProperties looks at the first object to choose
 * the item path or the BOM path, then calls PopulateAsNeeded to work out which revisions and
 * definitions are missing. It splits those definitions into reference-designator and ordinary ones
 * and asks the item service for each group. ProcessPropertyItems and ProcessBomPropertyItems write
 * the results into the caches but skip dirty entries. The callers get ItemProperties wrappers over
 * the cached dictionaries, and their change events are routed to OnPropertyChange.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

using Connectivity.Common;


using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Application.VaultBase;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;
using ItemRevision = Connectivity.Services.Item.ItemRevision;


namespace Connectivity.Explorer.Item
{

	/*
	 *  Item Property Manager will
	 *  coordinate between item properties that have been locally changed 
	 *  (m_itemPropertiesList) and items/revisions that have properties
	 *  being populated from the item service.
	 */


	public class ItemPropertyMgr
	{
        public enum PropertyDefinitionIdEnum
        {
            FileName = 10
        }

        /// <summary>
        /// Marks the system names of the reference-designator definitions built in
        /// GetAllItemRefDesPropertyDefinitions; IsRefDefPropDef checks for this prefix.
        /// </summary>
        public const string ReferenceDesignatorPropdefPrefix = "RefDes:";

        #region Member variables

        private List<Connectivity.Request.Foundation.Currency.PropertyDefinition> m_bomPropertyDefs = new List<Request.Foundation.Currency.PropertyDefinition>();
		#endregion //Member variables

		#region public methods

        //Combined Item Propeties based on the ItemRevId and the RefDesId
        private Dictionary<string, _ItemProperties> m_combinedItemPropList = new Dictionary<string, _ItemProperties>();
        private Dictionary<long, _ItemProperties> m_itemPropertiesList = new Dictionary<long, _ItemProperties>();
        private Dictionary<long, _ItemProperties> m_bomPropertiesList = new Dictionary<long, _ItemProperties>();
        private Dictionary<int, List<long>> m_typedUserDefinedPropertyDefList = new Dictionary<int, List<long>>();
        private Dictionary<PropertyDefinition, List<ItemProperty>> m_newPropertyDefinitionList = new Dictionary<PropertyDefinition, List<ItemProperty>>();
        /// <summary>
        /// Resolved once when the manager is constructed; this provider supplies all definition
        /// lookups by system name and all user-defined definition lists.
        /// </summary>
        private ItemObjectType m_propertyProvider = (ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)];

        internal void OnPropertyChange(object sender, PropertyChangeEventArgs args)
        {
            // A change is recorded only when its definition is already a key in
            // m_newPropertyDefinitionList; changes to any other definition are ignored here.
            if (m_newPropertyDefinitionList.ContainsKey(args.ItemProperty.PropertyDefinition))
            {
                List<ItemProperty> list = m_newPropertyDefinitionList[args.ItemProperty.PropertyDefinition];
                list.Add(args.ItemProperty);
            }
        }

        public void Clear()
        {
            // Emptying the item cache makes PopulateAsNeeded treat every revision as unseen, and
            // emptying the BOM definitions makes the next call to
            // GetAllItemRefDesPropertyDefinitions rebuild them from the server.
            m_itemPropertiesList.Clear();
            m_propertyProvider.ClearUserDefinedPropertyDefinitionList();
            if (m_bomPropertyDefs != null)
                m_bomPropertyDefs.Clear();
        }

        public void ClearUserDefinedPropertyDefinitions()
        {
            m_propertyProvider.ClearUserDefinedPropertyDefinitionList();
            m_typedUserDefinedPropertyDefList.Clear();
            m_newPropertyDefinitionList.Clear();
        }

		public void ClearItemsProeprties(List<long> itemIterationIds, List<string> propDefSystemNames)
		{
			// With either list null or empty there is nothing to match, so the method returns
			// without touching the cache.
			if (itemIterationIds == null || itemIterationIds.Count == 0 ||
			   propDefSystemNames == null || propDefSystemNames.Count == 0)
				return;


			foreach (long iterId in itemIterationIds)
			{
				// Iterations that were never cached have nothing to remove and are skipped.
				if(!m_itemPropertiesList.ContainsKey(iterId))
					continue;

				foreach (string systemName in propDefSystemNames)
				{
					// Names the provider cannot resolve are skipped, so unknown names are never an
					// error.
					PropertyDefinition propDef = m_propertyProvider.GetPropertyDefinition(systemName);
					if (propDef == null)
						continue;

					Dictionary<PropertyDefinition, ItemProperty> props = m_itemPropertiesList[iterId];
					if (props != null)
						props.Remove(propDef);
				}
			}


		}

        public List<PropertyDefinition> GetItemPropertyDefinitions()
        {
            PropertyDefinitionDictionary propDict = m_propertyProvider.PropertyList;
			// Copies the values into a new list, so adding to or removing from the result leaves
			// the provider's dictionary as it was.
			return new List<PropertyDefinition>(propDict.Values);
		}

        public List<PropertyDefinition> GetAllItemRefDesPropertyDefinitions()
        {
            // Built lazily and also rebuilt whenever the list is empty, so if the server returns
            // no definitions the two requests are repeated on the next call.
            if (m_bomPropertyDefs == null || m_bomPropertyDefs.Count < 1)
            {
                m_bomPropertyDefs = new List<PropertyDefinition>();
                // add the new BOM prop defs
                GetEntityClass gec = new GetEntityClass(ConnectionManager.Instance.Connection, "ITEMRDES");
                RequestRuntimeManager.Instance.RequestExecutor.Execute(gec);

                List<PropertyDefinitionToEntityClassAssociation> entityAssocList = new List<PropertyDefinitionToEntityClassAssociation>();
                // Every definition built below shares this single association with the
                // reference-designator entity class.
                entityAssocList.Add(new PropertyDefinitionToEntityClassAssociation(gec.Result));

                GetPropertyDefinitions gpd = new GetPropertyDefinitions(ConnectionManager.Instance.Connection, "ITEMRDES");
                RequestRuntimeManager.Instance.RequestExecutor.Execute(gpd);

                foreach (PropertyDefinition propDef in gpd.Result.Values)
                {
                    var refPropName = propDef.DisplayName;
                    // A suffix from the resources is added only when the real definition belongs
                    // to more than one entity class, which tells it apart from the item-level
                    // property of the same name.
                    if (propDef.AssociatedEntityClasses.Count > 1)
                        refPropName += Resource.RefDesDisplayName;


                    // Id 0 and the prefixed system name give a definition shaped for
                    // IsRefDefPropDef: one entity-class association plus the prefix. For a real
                    // system name X, the system name becomes "RefDes:X".
                    PropertyDefinition bomAttr = new PropertyDefinition(0, entityAssocList, ReferenceDesignatorPropdefPrefix + propDef.SystemName, refPropName, propDef.DataType);
                    // record the actual bom property definition used to populate the property
                    bomAttr.Dependencies.Add(propDef);
                    m_bomPropertyDefs.Add(bomAttr);
                }
            }
            return m_bomPropertyDefs;
        }

        public List<PropertyDefinition> GetUserDefinedPropertyDefinitions()
        {
            List<PropertyDefinition> propertyDefinitionList = m_propertyProvider.GetUserDefinedPropertyDefinitionList();

            foreach (PropertyDefinition propDef in m_newPropertyDefinitionList.Keys)
            {
                propertyDefinitionList.Add(propDef);
            }

            return propertyDefinitionList;
        }

        public List<Request.Foundation.Currency.PropertyItem> GetPropertyItems(List<long> itemRevisionList, 
            List<long> propDefList)
        {
            // A null list of either kind returns an empty result without calling the service.
            if (itemRevisionList == null || propDefList == null)
                return new List<Request.Foundation.Currency.PropertyItem>();

			return Connectivity.Services.Item.ItemServices.Instance.GetPropertyItems(ConnectionManager.Instance.Connection, itemRevisionList, propDefList);
        }

		public List<Request.Foundation.Currency.PropertyItem> GetPropertyItems(List<long> itemRevisionList,
			List<string> propDefSysNameList)
		{
			List<long> propDefList = new List<long>();
			// Names are resolved through the provider and unknown ones are dropped; a null name
			// list gives an empty id list, which the other overload still passes on to the
			// service.
			if (propDefSysNameList != null)
			{
				foreach (string name in propDefSysNameList)
				{
					PropertyDefinition def = m_propertyProvider.GetPropertyDefinition(name);
					if (def != null)
						propDefList.Add(def.Id);
				}
			}

			return GetPropertyItems(itemRevisionList, propDefList);
        }

        public Dictionary<IExplorerObject, ItemProperties> GetItemProperties(List<IExplorerObject> explorerObjList, List<PropertyDefinition> propDefList)
        {
            // Want to maintain the state of the items:
            // 1) already populated with properties (m_itemPropertiesList)
            // 2) not populated with properties requiring use of the item server info
            bool isItemExplorerObject = true;
            // populate the result properties when we return
            Dictionary<IExplorerObject, ItemProperties> itemPropertyList = new Dictionary<IExplorerObject, ItemProperties>(explorerObjList.Count);

            // The list must not be empty. Only the first element decides the path, and each
            // foreach below casts every element to that path's type, so a mixed list fails with an
            // invalid cast.
            if (explorerObjList[0] is ItemUIObject)
            {
                // BOM UIObject
                isItemExplorerObject = false;
            }
             
            if (isItemExplorerObject)
            {
                // get the ones we haven't seen
                PopulateAsNeeded(explorerObjList, propDefList, null);

                _ItemProperties cacheProps;
                foreach (ItemRevisionExplorerObject itemExpObj in explorerObjList)
                {
                    // Creates the cache entry if it is missing, so a revision the service returned
                    // nothing for still gets an empty entry, and later calls count it as seen.
                    cacheProps = AcquireItemProperties(itemExpObj.ItemRevision.IterationID);

                    var itemProperties = new ItemProperties(cacheProps, propDefList);
                    // The wrapper is built over the cached dictionary, and its change events are
                    // routed to OnPropertyChange.
                    itemProperties.PropertyChange += new OnPropertyChangeEventHandler(OnPropertyChange);
                    itemPropertyList.Add(itemExpObj, itemProperties);
                }
            }
			else
            {
                List<ItemRevision> itemRevList = new List<ItemRevision>(explorerObjList.Count);
                List<long> refDesIds = new List<long>(explorerObjList.Count);
                foreach (ItemUIObject expObj in explorerObjList)
                {
                    itemRevList.Add(expObj.ItemRevision.ItemRevision);
                    // Only positive reference-designator ids are requested; an object with id 0
                    // still reaches AcquireBomProperties below, but nothing is fetched for id 0.
                    if(expObj.RefDesId > 0)
                        refDesIds.Add(expObj.RefDesId);
                }
                // get the ones we haven't seen
                PopulateAsNeeded(itemRevList, propDefList, refDesIds);
                foreach (ItemUIObject itemUIObj in explorerObjList)
                {
                    // The key is the iteration id and the reference designator id joined by a
                    // separator, so each pair of ids gets its own combined entry.
                    string combinedKey = itemUIObj.ItemRevision.ItemRevision.IterationID.ToString() + "_" + itemUIObj.RefDesId.ToString();
                    // The merged entry persists across calls; values are overwritten on each call,
                    // but keys are never removed.
                    _ItemProperties combinedItemProps = AcquireCombinedItemProperties(combinedKey, itemUIObj.ItemRevision.ItemRevision.IterationID);
                    _ItemProperties itemProps = AcquireItemProperties(itemUIObj.ItemRevision.ItemRevision.IterationID);
                    _ItemProperties bomProps = AcquireBomProperties(itemUIObj.RefDesId);

                    foreach (PropertyDefinition propDef in itemProps.Keys)
                        combinedItemProps[propDef] = itemProps[propDef];
                    // BOM values are copied after item values, so when both caches hold the same
                    // definition the reference-designator value wins.
                    foreach (PropertyDefinition propDef in bomProps.Keys)
                        combinedItemProps[propDef] = bomProps[propDef];

                    ItemProperties props = new ItemProperties(combinedItemProps, propDefList);
                    props.PropertyChange += new OnPropertyChangeEventHandler(OnPropertyChange);
                    itemPropertyList.Add(itemUIObj, props);
                }
            }
            
            return itemPropertyList;
        }

        public void Remove(ItemRevision rev)
        {
            // Only the item-level cache is dropped; since PopulateAsNeeded checks that cache, the
            // next request for this revision fetches its properties again.
            m_itemPropertiesList.Remove(rev.IterationID);
        }

        public ItemProperties GetItemProperties(ItemRevisionExplorerObject rev, List<PropertyDefinition> propDefList)
        {
            List<IExplorerObject> explorerObjList = new List<IExplorerObject>(1);
            explorerObjList.Add(rev);
            Dictionary<IExplorerObject, ItemProperties> itemPropertyDictionary = GetItemProperties(explorerObjList, propDefList);


            ItemProperties retVal = null;
            // TryGetValue leaves retVal null when the object has no entry.
            if (itemPropertyDictionary != null)
                itemPropertyDictionary.TryGetValue(rev, out retVal);

            return retVal;
        }

        public bool IsDirty(ItemRevision rev)
        {
            // A revision whose iteration was never cached counts as clean.
            if (m_itemPropertiesList.ContainsKey(rev.IterationID))
            {
                _ItemProperties iProp = m_itemPropertiesList[rev.IterationID] as _ItemProperties;
                return iProp.Dirty;
            }
            return false;
        }

		private void PopulateAsNeeded(List<IExplorerObject> explorerObjList, List<PropertyDefinition> propDefList, List<long> refDesList)
        {
            List<ItemRevision> itemRevList = new List<ItemRevision>(explorerObjList.Count);
            // Objects that are not item revision explorer objects are filtered out instead of
            // cast.
            foreach (IExplorerObject expObj in explorerObjList)
                if (expObj is ItemRevisionExplorerObject)
                    itemRevList.Add((expObj as ItemRevisionExplorerObject).ItemRevision);
            PopulateAsNeeded(itemRevList, propDefList, refDesList);
        }

        private void PopulateAsNeeded(List<ItemRevision> itemRevisionList, List<PropertyDefinition> propDefList,List<long> refDesList)
        {
            List<ItemRevision> tmpRevList = new List<ItemRevision>();
            List<PropertyDefinition> tmpDefList = new List<PropertyDefinition>();

            foreach (ItemRevision rev in itemRevisionList)
            {
                // An unseen revision needs every non-null requested definition, and tmpDefList
                // keeps each definition only once.
                if (!m_itemPropertiesList.ContainsKey(rev.IterationID))
                {
                    tmpRevList.Add(rev);
                    foreach (var propDef in propDefList)
                        if (propDef != null && !tmpDefList.Contains(propDef))
                            tmpDefList.Add(propDef);
                    continue;
                }

                var iProp = m_itemPropertiesList[rev.IterationID] as _ItemProperties;
                foreach (var propDef in propDefList)
                {
                    // A cached revision needs only the definitions it neither holds nor marks as
                    // removed, so removed properties are not fetched again.
                    if (propDef == null || iProp.ContainsKey(propDef) || iProp.IsRemoved(propDef))
                        continue;
                    if (!tmpRevList.Contains(rev))
                        tmpRevList.Add(rev);
                    if (!tmpDefList.Contains(propDef))
                        tmpDefList.Add(propDef);
                }
            }

            // One request covers all collected revisions and all collected definitions, so it can
            // fetch more than needed. For example, if revision A is unseen and revision B lacks
            // only definition X, both revisions are requested for every definition in tmpDefList.
            List<PropertyDefinition> tmpBomPropdefList = new List<PropertyDefinition>();
            List<PropertyDefinition> tmpAttrPropdefList = new List<PropertyDefinition>();

            foreach (PropertyDefinition propDef in tmpDefList)
            {
                if (PropertyDefinitionExtension.IsRefDefPropDef(propDef))
                    tmpBomPropdefList.Add(propDef);
                else
                    tmpAttrPropdefList.Add(propDef);
            }
            List<long> revisionList = null;
            List<long> objectList = null;
            List<long> propIdList = null;
            List<long> abomIdList = null;

            revisionList = ItemRevision.ToIterationIdArray(tmpRevList);
            // Every reference-designator id passed in is requested, whether or not the BOM cache
            // already holds it; this step filters only on the item cache.
            objectList = (refDesList != null) ? new List<long>(refDesList) : new List<long>();
            if (tmpAttrPropdefList != null)
            {
                propIdList = new List<long>(tmpAttrPropdefList.Count);
                foreach (PropertyDefinition propDef in tmpAttrPropdefList)
                    if (propDef != null)
                        propIdList.Add(propDef.Id);
            }

            if (tmpBomPropdefList != null)
            {
                abomIdList = new List<long>(tmpBomPropdefList.Count);
                foreach (PropertyDefinition propDef in tmpBomPropdefList)
                    if (propDef != null && propDef.Dependencies.Count == 1)
                        abomIdList.Add(propDef.Dependencies[0].Id);
            }

            List<Request.Foundation.Currency.PropertyItem> itemPropertyItemsList = new List<Request.Foundation.Currency.PropertyItem>();
            List<Request.Foundation.Currency.PropertyItem> abomPropertyItemsList = new List<Request.Foundation.Currency.PropertyItem>();
            // The item service is called only when there are both revisions and ordinary
            // definitions to fetch.
            if (revisionList != null && revisionList.Count != 0 && propIdList != null && propIdList.Count != 0) 
            {
                itemPropertyItemsList = Connectivity.Services.Item.ItemServices.Instance.GetPropertyItems(ConnectionManager.Instance.Connection, revisionList, propIdList);
                ProcessPropertyItems(itemPropertyItemsList);
            }

            // Reference-designator properties are fetched only when both ids and BOM definitions
            // remain.
            if (objectList != null && objectList.Count != 0 && abomIdList != null  && abomIdList.Count != 0)
            {
                abomPropertyItemsList = Connectivity.Services.Item.ItemServices.Instance.GetItemRefDesProperties(ConnectionManager.Instance.Connection, objectList, abomIdList);
                ProcessBomPropertyItems(abomPropertyItemsList);
			}
        }

		protected _ItemProperties AcquireCombinedItemProperties(string key, long iterationID)
        {
            // Entries are created on first use and reused after that, so each key always maps to
            // the same dictionary instance.
            if (!m_combinedItemPropList.ContainsKey(key))
                m_combinedItemPropList.Add(key, new _ItemProperties(iterationID));

            return m_combinedItemPropList[key];
        }

        protected _ItemProperties AcquireItemProperties(long iterationID)
        {
            if (!m_itemPropertiesList.ContainsKey(iterationID))
                m_itemPropertiesList.Add(iterationID, new _ItemProperties(iterationID));

            return m_itemPropertiesList[iterationID];
        }

        protected _ItemProperties AcquireBomProperties(long refDesID)
        {
            // BOM entries are keyed by the reference-designator id, which is also passed to the
            // constructor where item entries pass an iteration id.
            if (!m_bomPropertiesList.ContainsKey(refDesID))
                m_bomPropertiesList.Add(refDesID, new _ItemProperties(refDesID));

            return m_bomPropertiesList[refDesID];
        }

		protected void ProcessPropertyItems(List<Request.Foundation.Currency.PropertyItem> propertyItemsList)
		{
			// All property definitions are fetched again on every call and used to drop result
			// items whose definition id is unknown.
			GetPropertyDefinitions gpd = new GetPropertyDefinitions(ConnectionManager.Instance.Connection);
			RequestRuntimeManager.Instance.RequestExecutor.Execute(gpd);
			PropertyDefinitionDictionary propDefs = gpd.Result;

			foreach (Request.Foundation.Currency.PropertyItem propItem in propertyItemsList)
			{
				if (!propDefs.ContainsKey(propItem.PropertyDefinitionID))
					continue;

				// The result's object id is used as the iteration id of the cache entry.
				_ItemProperties curProp = AcquireItemProperties(propItem.ObjectID);
				// Dirty entries hold local edits, so server values are not written over them.
				if (curProp.Dirty)
					continue;

				var tmpPropDef = new PropertyDefinition(propDefs[propItem.PropertyDefinitionID]);
				if (tmpPropDef != null)
				{
					// The old entry is removed first, so the Add that follows never meets an
					// existing key.
					curProp.Remove(tmpPropDef);
					curProp.Add(tmpPropDef, new ItemProperty(curProp, tmpPropDef, propItem));
				}
			}
		}

		protected void ProcessBomPropertyItems(List<Request.Foundation.Currency.PropertyItem> propertyItemsList)
		{
			Dictionary<long, PropertyDefinition> refDesPropDefs = new Dictionary<long, PropertyDefinition>();
			List<PropertyDefinition> predefinedProps = GetAllItemRefDesPropertyDefinitions();
			foreach (var propDef in predefinedProps)
			{
				if (PropertyDefinitionExtension.IsRefDefPropDef(propDef))
					refDesPropDefs[propDef.Dependencies[0].Id] = propDef;
			}

			foreach (Request.Foundation.Currency.PropertyItem propItem in propertyItemsList)
			{
				if(!refDesPropDefs.ContainsKey(propItem.PropertyDefinitionID))
					continue;

				// The result's object id is used as the reference-designator id of the BOM cache
				// entry.
				_ItemProperties curProp = AcquireBomProperties(propItem.ObjectID);
				if (curProp.Dirty)
					continue;

				// Values are stored under the synthetic definition, so they line up with the
				// definitions the callers asked for.
				PropertyDefinition propDef = refDesPropDefs[propItem.PropertyDefinitionID];
				if (propDef != null)
				{
					curProp.Remove(propDef);
					curProp.Add(propDef, new ItemProperty(curProp, propDef, propItem));
				}
			}
		}

		#endregion //public methods 
		public PropertyDefinition GetPropDefById(long id)
		{
            // The provider's user-defined definitions are searched first, then the new ones, and
            // the first match wins; if neither holds the id, the result is null.
            List<PropertyDefinition> userProps = m_propertyProvider.GetUserDefinedPropertyDefinitionList();
            foreach (var prop in userProps)
            {
                if (prop.Id != id)
                    continue;
                return prop;
            }

            foreach (var prop in m_newPropertyDefinitionList.Keys)
            {
                if (prop.Id != id)
                    continue;
                return prop;
            }
            return null;
        }
    }

    internal static class PropertyDefinitionExtension
    {
        public static bool IsRefDefPropDef(this PropertyDefinition propDef)
        {
            // The conditions are checked in order and short-circuit, so the element at index 0 is
            // read only when there is exactly one association.
            return propDef.AssociatedEntityClasses.Count == 1 &&
                   propDef.AssociatedEntityClasses[0].EntityClass.Id == "ITEMRDES" &&
                   propDef.SystemName.StartsWith(ItemPropertyMgr.ReferenceDesignatorPropdefPrefix);
        }
    }
}
