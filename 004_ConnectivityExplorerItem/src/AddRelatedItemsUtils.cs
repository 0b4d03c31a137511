using System.Collections.Generic;
using System.Collections;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Holds the interface for active controls like BomViewControl, PreviewCOControl.
    /// This interface provide all necessary method and properties for <seealso cref="BomViewCheckUncheckCommand"/> and <seealso cref="TreeViewCheckUncheckAllCommand"/>.
    /// </summary>
    public class AddRelatedItemsUtils
    {
        /// <summary>
        /// Implementations only set the flags to true for what they find, so callers start both at
        /// false and can accumulate across several objects.
        /// </summary>
        public delegate void QueryExplorerObjectCheckStateDelegate(IExplorerObject explorerObject, ref bool hasChecked, ref bool hasUnchecked);
        /// <summary>
        /// Returns true when the object's state actually changed, which tells the caller to refresh
        /// it.
        /// </summary>
        public delegate bool ChangeExplorerObjectCheckStateDelegate(IExplorerObject explorerObject, ItemRevision.AddToCOTypes addToCOType);
        /// <summary>
        /// Controls that let the user tick related items into or out of a change order implement
        /// this so the shared check and uncheck commands work on any of them.
        /// </summary>
        public interface IAddRelatedItemsActiveControl : ActiveControlObject
        {
            IList GetSelectedTreeListNodes();

            /// <summary>
            /// update the data source for the active control.
            /// <note>For BomViewControl, the data source is a TreeList, For PreviewCOControl, the data source is a DataGridView</note>
            /// </summary>
            /// <param name="updatedExplorerObjects">
            /// null means update complete data source
            /// </param>
            void UpdateDataSourceAfterChangeCheckType(IList<IExplorerObject> updatedExplorerObjects);

            QueryExplorerObjectCheckStateDelegate QueryExplorerObjectCheckState
            {
                get;
            }

            ChangeExplorerObjectCheckStateDelegate ChangeExplorerObjectCheckState
            {
                get;
            }
        }
    }
}
