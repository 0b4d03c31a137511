/*
 * Feeds a list of lifecycle-controlled objects to a DevExpress grid through IXtraList, using the
 * PropertyDescriptorCollection that the caller supplies as its columns. Reads pick the column by
 * comparing its Name with the same resource captions that SetEffectivityGridColumns holds. Writes
 * pick it by position instead: column 1 is the start date and column 2 is the end date. The rows
 * are copies of the source collection's element references, so later changes to that collection do
 * not show here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraGrid;
using Connectivity.Services.LifeCyclesAndRevisions;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Bridge item and lifecyclecontrolled objects, which the grid view deal with
    /// </summary>
    public class EffectivityGridData : ArrayList, IXtraList
    {
        /// <summary>
        /// ArrayList's collection constructor copies the elements into this list, and the other
        /// constructor does the same. The descriptors are kept by reference.
        /// </summary>
        public EffectivityGridData(ArrayList list, PropertyDescriptorCollection pdc)
            : base(list)
        {
            m_pdc = pdc;
        }

        public EffectivityGridData(ICollection collection, PropertyDescriptorCollection pdc)
            : base(collection)
        {
            m_pdc = pdc;
        }

        #region IXtraList Members

        object IXtraList.GetRow(int rowIndex)
        {
            return this[rowIndex];
        }

        /// <summary>
        /// Unlike LCControlledPropertyDescriptor, a start date of DateTime.MinValue is shown as a
        /// date here, not as the immediate text. A column name that matches no caption returns
        /// null. A row that is not ILifeCycleControlled leaves instance null, which throws when a
        /// known column is read.
        /// </summary>
        object IXtraList.GetRowValue(int rowIndex, int columnIndex)
        {
            object columnValue = null;
            ILifeCycleControlled instance = this[rowIndex] as ILifeCycleControlled;

            string columnName = m_pdc[columnIndex].Name;

            if (columnName == Resource.IDS_SETEFFECT_ITEMNUMBER_TITLE)
            {
                columnValue = instance.Name;
            }
            else if (columnName == Resource.IDS_SETEFFECT_EFFECTDATE_TITLE)
            {
                if (instance.EffectStartDate.ToShortDateString() == System.DateTime.Today.ToShortDateString())
                {
                    columnValue = Resource.IDS_IMMEDIATE;
                }
                else
                {
                    columnValue = instance.EffectStartDate.ToShortDateString();
                }
            }
            else if (columnName == Resource.IDS_SETEFFECT_EXPIREDATE_TITLE)
            {
                if (System.DateTime.Compare(instance.EffectEndDate, System.DateTime.MinValue) == 0)
                {
                    columnValue = Resource.IDS_NONE;
                }
                else
                {
                    columnValue = instance.EffectEndDate.ToShortDateString();
                }
            }

            return columnValue;
        }

        PropertyDescriptorCollection IXtraList.GetColumns()
        {
            return m_pdc;
        }

        /// <summary>
        /// For columns 1 and 2, newValue must be a boxed DateTime or the unboxing cast throws.
        /// Other column indexes write nothing. The closing parse discards its result: it throws
        /// after the assignment if newValue's string form is not a date, and it throws for a null
        /// newValue.
        /// </summary>
        void IXtraList.SetRowValue(int rowIndex, int columnIndex, object newValue)
        {
            ILifeCycleControlled instance = this[rowIndex] as ILifeCycleControlled;
            if (columnIndex == 1)
            {
                instance.EffectStartDate = (System.DateTime)newValue;
            }
            else if (columnIndex == 2)
            {
                instance.EffectEndDate = (System.DateTime)newValue;
            }

            DateTime.Parse(newValue.ToString());
        }

        #endregion

        PropertyDescriptorCollection m_pdc;
    }

    /// <summary>
    /// Each caption is read from resources once, when the class is first used. Both grid sources
    /// compare column names against these values.
    /// </summary>
    internal class SetEffectivityGridColumns
    {
        public static readonly string ItemNumber_ColumnCaption = Resource.IDS_SETEFFECT_ITEMNUMBER_TITLE;
        public static readonly string EffectiveDate_ColumnCaption = Resource.IDS_SETEFFECT_EFFECTDATE_TITLE;
        public static readonly string ExpireDate_ColumnCaption = Resource.IDS_SETEFFECT_EXPIREDATE_TITLE;
    }
}
