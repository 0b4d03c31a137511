using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

using Connectivity.Explorer.Framework;
using ConFramework = Connectivity.Explorer.Framework;
using static Connectivity.Explorer.Framework.PropertyProvider;

using Connectivity.Application.VaultBase;

using Connectivity.Common;

using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Services.ChangeOrder;
using Connectivity.Services.Item;
using Connectivity.Request.Foundation.Currency;


namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// property provider for item's properties
    /// </summary>
    public class ItemPropertyObjectType : IExplorerObjectType, IPropertyValueProvider, IPropertyDefinitionProvider
    {
        /// <summary>
        /// Set only through DataMgr. LoadDefinitions reads ItemDataMgr.Instance instead of this
        /// field.
        /// </summary>
        private ItemDataMgr m_itemDataMgr;
        private PropertyProvider m_provider;

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// constructor
        /// </summary>
        /// ----------------------------------------------------------------------------------------
        public ItemPropertyObjectType()
        {
            // Columns are offered for ItemUIObject rows, under the item field group name.
            m_provider = new PropertyProvider(typeof(ItemUIObject));
            m_provider.DefinitionProvider = this;
            m_provider.ValueProvider = this;
            m_provider.Name = Resource.IDS_ITEM_FIELDS;
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// the info for PropertyProvider
        /// </summary>
        /// ----------------------------------------------------------------------------------------
        public PropertyProvider PropertyProvider
        {
            get { return m_provider; }
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// The data type implemented by the provider
        /// </summary>
        /// ----------------------------------------------------------------------------------------
        public override Type Type
        {
            get { return typeof(ItemUIObject); }
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the column header image
        /// </summary>
        /// <param name="propDef">property definition</param>
        /// <returns>column header image</returns>
        /// ----------------------------------------------------------------------------------------
        public Image GetPropertyHeaderImage(PropertyDefinition propDef)
        {
            return null;
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Customizes the cell appearance for a given cell
        /// </summary>
        /// <param name="explorerObject">the item object</param>
        /// <param name="propDef">the property definition</param>
        /// <param name="cellValue">the cell value</param>
        /// <param name="appearance">(OUT) cell appearance</param>
        /// ----------------------------------------------------------------------------------------
        public void ModifyCellStyle(IExplorerObject explorerObject, PropertyDefinition propDef, object cellValue, DevExpress.Utils.AppearanceObject appearance)
        {
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the type of the persistent grid state
        /// </summary>
        /// <param name="context">a context like "Library" or "Explorer"</param>
        /// <returns>type of the grid state</returns>
        /// ----------------------------------------------------------------------------------------
        public Type GetPersistentGridStateType(string context)
        {
            return null;
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Retrieves the dynamic values for the specified property definitions
        /// </summary>
        /// <param name="worker">the background thread</param>
        /// <param name="args">property retreival argument</param>
        /// ----------------------------------------------------------------------------------------
        public void GetPropertyValues(BackgroundWorker worker, PropertyRetrievalArguments args)
        {
            // Sends a single progress report at 100 percent with the full result.
            PropertyRetrievalIncrementalResults incrementalResults =
                new PropertyRetrievalIncrementalResults(GetPropertyValues(args), args.Definitions);

            worker.ReportProgress(100, incrementalResults);
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Retrieves the dynamic values for the specified property definitions
        /// </summary>
        /// <param name="args">the property retreival argument</param>
        /// <returns>the property retrieval value</returns>
        /// ----------------------------------------------------------------------------------------
        public PropertyRetrievalValues GetPropertyValues(PropertyRetrievalArguments args)
        {
            // No dynamic values are computed, so the result is always empty.
            return new PropertyRetrievalValues();
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Optional in-cell control for each property value
        /// </summary>
        /// ----------------------------------------------------------------------------------------
        public IPropertyEditor PropertyEditor
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Overrides default property lookup
        /// </summary>
        /// <param name="explorerObject">the item object</param>
        /// <param name="propDef">property definition</param>
        /// <param name="strCurrentValue">the current value</param>
        /// <param name="currentValue">the current object</param>
        /// <returns>the description for the object</returns>
        /// ----------------------------------------------------------------------------------------
        public string GetCellTextOverride(IExplorerObject explorerObject, PropertyDefinition propDef, string strCurrentValue, object currentValue)
        {
            return null;
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Overrides data tip in property grid cells
        /// </summary>
        /// <param name="explorerObject">the item object</param>
        /// <param name="propDef">property definition</param>
        /// <param name="currentCellValue">the current object</param>
        /// <param name="strCurrentValue">the current value(string)</param>
        /// <returns>the description for the object</returns>
        /// ----------------------------------------------------------------------------------------
        public string GetDataTip(IExplorerObject explorerObject, PropertyDefinition propDef, object currentCellValue, string strCurrentValue)
        {
            return null;
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Load property definitions
        /// </summary>
        /// <returns>property definition collection</returns>
        /// ----------------------------------------------------------------------------------------
        public PropertyDefinitionDictionary LoadDefinitions()
        {
            // Initialize list to be returned
            PropertyDefinitionDictionary propDefdict = new PropertyDefinitionDictionary();

            // If this list is null, only the three internal definitions below are returned.
            List<PropertyDefinition> itemPropDefs = ItemDataMgr.Instance.GetAllItemPropertyDefinitions();
            if (itemPropDefs != null)
            {
                foreach (PropertyDefinition itemProp in itemPropDefs)
                {
                    // Inactive definitions are left out, and so is the definition whose system
                    // name is "VersionNumber". Entries are keyed by Id, so the last one with a
                    // given Id wins.
                    if (itemProp.Active && itemProp.SystemName != "VersionNumber")
                        propDefdict[itemProp.Id] = itemProp;
                }
            }

            // These internal definitions all use Id 0. They are added with Add after the server
            // definitions.
            PropertyDefinition tempProp;
            //Add internal system properties to dict
            tempProp = new PropertyDefinition(0, null, "ItemAssocFile{Internal}", ItemPropertyDefinitionIdentifiers.PROP_ITEM_ASSOCFILENAME_NAME, PropertyDefinition.EDataType.String);
            propDefdict.Add(tempProp);

            tempProp = new PropertyDefinition(0, null, "ItemAssocFileVersion{Internal}", ItemPropertyDefinitionIdentifiers.PROP_ITEM_ASSOCFILEVERSION_NAME, PropertyDefinition.EDataType.String);
            propDefdict.Add(tempProp);

            tempProp = new PropertyDefinition(0, null, "ItemBomOrder{Internal}", ItemPropertyDefinitionIdentifiers.PROP_ITEM_BOMORDER_NAME, PropertyDefinition.EDataType.String);
            propDefdict.Add(tempProp);

            // Example: five server definitions, one inactive and one named VersionNumber, give
            // three server entries plus three internal ones, six in all.
            return propDefdict;
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Clears cached computed properties (no-op)
        /// </summary>
        /// <param name="explorerObjects">explorer objects</param>
        /// ----------------------------------------------------------------------------------------
        public void ClearDynamicPropertyValues(IList<IExplorerObject> explorerObjects)
        {
        }

        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Gets/sets the item data mgr
        /// </summary>
        /// ----------------------------------------------------------------------------------------
        public ItemDataMgr DataMgr
        {
            // Holds whatever was assigned, and is null until it is set.
            get { return m_itemDataMgr; }
            set { m_itemDataMgr = value; }
        }
    }
}
