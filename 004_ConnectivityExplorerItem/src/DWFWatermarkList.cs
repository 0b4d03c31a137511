/*
 * Keeps a typed list of watermark parameter rows and reports changes to subscribers through
 * ListChanged, both when a row is inserted and when a row says one of its fields changed. On
 * insert the list sets itself as the row's Owner. Each property setter on that row then calls back
 * into OnRecordChanged with the row's current index. The handler field is updated in a
 * compare-exchange loop, so concurrent subscribe and unsubscribe calls do not overwrite each
 * other.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using Autodesk.Connectivity.WebServices;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    public class DWFWatermarkList : System.Collections.CollectionBase
    {
        /// <summary>
        /// Hides the untyped CollectionBase indexer. The cast throws InvalidCastException if an
        /// object of another type was inserted through the IList interface.
        /// </summary>
        public new WatermarkingParameterExplorerObject this[int index]
        {
            get { return (WatermarkingParameterExplorerObject)(List[index]); }
        }

        /// <summary>
        /// Runs after CollectionBase has stored the value, so index is valid when ItemAdded is
        /// raised. A value of another type still raises the event but gets no Owner.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            WatermarkingParameterExplorerObject noteInfo = value as WatermarkingParameterExplorerObject;
            if (noteInfo != null)
            {
                noteInfo.Owner = this;
            }

            OnRecordChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        public int Add(WatermarkingParameterExplorerObject nInfo)
        {
            return List.Add(nInfo);
        }

        /// <summary>
        /// Raising ListChanged does nothing when no handler is subscribed. Rows call this for
        /// ItemChanged, and OnInsertComplete calls it for ItemAdded.
        /// </summary>
        internal protected void OnRecordChanged(ListChangedEventArgs e)
        {
            if (listChangedHandler != null)
                listChangedHandler(this, e);
        }

        public int IndexOf(WatermarkingParameterExplorerObject nInfo)
        {
            return List.IndexOf(nInfo);
        }


        private ListChangedEventHandler listChangedHandler = null;
        public event ListChangedEventHandler ListChanged
        {
            add
            {
                // Takes a snapshot, builds the combined delegate, and swaps it in only if the
                // field still holds the snapshot. Otherwise it retries with the value
                // CompareExchange returned.
                ListChangedEventHandler h = listChangedHandler;
                ListChangedEventHandler assumed;
                do
                {
                    assumed = h;
                    ListChangedEventHandler x = (ListChangedEventHandler)System.Delegate.Combine(assumed, value);
                    h = System.Threading.Interlocked.CompareExchange(ref listChangedHandler, x, assumed);
                }
                while (h != assumed);
            }
            remove
            {
                // Works like the add accessor, using Delegate.Remove. Removing a handler that is
                // not subscribed leaves the field unchanged.
                ListChangedEventHandler h = listChangedHandler;
                ListChangedEventHandler assumed;
                do
                {
                    assumed = h;
                    ListChangedEventHandler x = (ListChangedEventHandler)System.Delegate.Remove(assumed, value);
                    h = System.Threading.Interlocked.CompareExchange(ref listChangedHandler, x, assumed);
                }
                while (h != assumed);
            }
        }
    }
}
