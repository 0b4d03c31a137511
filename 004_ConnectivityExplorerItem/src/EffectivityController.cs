/*
 * Shows lifecycle-controlled objects in a data-bound grid as three read-only string columns: item
 * number, effective date and expire date. The collection implements ITypedList, so a binding grid
 * asks it for column descriptors instead of reflecting over the objects. Each descriptor is named
 * after a SetEffectivityGridColumns caption, and its GetValue and SetValue pick the column by
 * comparing that name. Dates use the current culture's short date pattern. Resource texts replace
 * a start date meaning "immediate" and an end date meaning "none".
 */
using System;
using System.Collections;
using System.ComponentModel;
using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    internal class LifeCycleControlledCollection : CollectionBase, ITypedList
    {
        #region ITypedList Members

        /// <summary>
        /// Adds through InnerList, which skips CollectionBase's OnInsert and OnValidate hooks.
        /// </summary>
        public void Add(Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleControlled lcControlled)
        {
            InnerList.Add(lcControlled);
        }


        /// <summary>
        /// listAccessors is ignored. Every call builds the same three descriptors in a fixed order:
        /// item number, effective date, expire date.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptor[] properties = 
                new ArrayList()
                { 
                    new LCControlledPropertyDescriptor(SetEffectivityGridColumns.ItemNumber_ColumnCaption),
                    new LCControlledPropertyDescriptor(SetEffectivityGridColumns.EffectiveDate_ColumnCaption),
                    new LCControlledPropertyDescriptor(SetEffectivityGridColumns.ExpireDate_ColumnCaption),
                }.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[];
            return new PropertyDescriptorCollection(properties);
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return String.Empty;
        }

        #endregion
    }
    
    internal class LCControlledPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Both placeholder texts are read from resources once per descriptor, when it is
        /// constructed.
        /// </summary>
        private readonly string m_immediate;
        private readonly string m_none;

        public LCControlledPropertyDescriptor(string name)
            : base(name, null)
        {
            m_immediate = Resource.IDS_IMMEDIATE;
            m_none = Resource.IDS_NONE;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }
        public override Type ComponentType
        {
            get { return typeof(Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleControlled); }
        }

        /// <summary>
        /// Returns null for a component that is not ILifeCycleControlled and for a descriptor name
        /// that matches no caption.
        /// </summary>
        public override object GetValue(object component)
        {
            Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleControlled instance = component as Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleControlled;

            if (instance != null)
            {
                if (String.Compare(this.Name, SetEffectivityGridColumns.ItemNumber_ColumnCaption) == 0)
                {
                    return instance.Name;
                }
                else if (String.Compare(this.Name, SetEffectivityGridColumns.EffectiveDate_ColumnCaption) == 0)
                {
                    // The dates are compared as short date strings, so the time of day is ignored.
                    // For example, a start date of today at 15:30 gives the same string as Today,
                    // so the column shows the immediate text. DateTime.MinValue also shows it.
                    if ((String.Compare(instance.EffectStartDate.ToShortDateString(), System.DateTime.Today.ToShortDateString()) == 0) || 
                        System.DateTime.Compare(instance.EffectStartDate, System.DateTime.MinValue) == 0)
                    {
                        return m_immediate;
                    }
                    else
                    {
                        // DateTime.MinValue is 1/1/0001 at midnight, so only a time later that day
                        // reaches this branch. For example, 0001-01-01 08:00 is replaced on the
                        // instance itself with DateTime.Now and is then shown as today's date,
                        // which means reading the column changes the object.
                        if ((instance.EffectStartDate.Day == 1) &&
                            (instance.EffectStartDate.Month == 1) &&
                            (instance.EffectStartDate.Year == 1))
                        {
                            instance.EffectStartDate = DateTime.Now;
                        }
                        return instance.EffectStartDate.ToShortDateString();
                    }
                }
                else if (String.Compare(this.Name, SetEffectivityGridColumns.ExpireDate_ColumnCaption) == 0)
                {
                    // An end date of exactly DateTime.MinValue shows the "none" text. Other times
                    // on 1/1/0001 are overwritten with the current time, as for the start date.
                    if (System.DateTime.Compare(instance.EffectEndDate, System.DateTime.MinValue) == 0)
                    {
                        return m_none;
                    }
                    else
                    {
                        if ((instance.EffectEndDate.Day == 1) &&
                            (instance.EffectEndDate.Month == 1) &&
                            (instance.EffectEndDate.Year == 1))
                        {
                            instance.EffectEndDate = DateTime.Now;
                        }
                        return instance.EffectEndDate.ToShortDateString();
                    }
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reporting read-only keeps a bound grid from editing through this descriptor, but
        /// SetValue still works when it is called directly.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return true; }
        }
        public override Type PropertyType
        {
            get { return typeof(String); }
        }

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Item number is never written. The date columns cast value to string and parse it with
        /// the current culture, so a value that is not a string throws InvalidCastException and
        /// unparseable text throws FormatException.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleControlled instance = component as Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleControlled;

            if (instance != null)
            {
                if (String.Compare(this.Name, SetEffectivityGridColumns.ItemNumber_ColumnCaption) == 0)
                {
                    return;
                }
                else if (String.Compare(this.Name, SetEffectivityGridColumns.EffectiveDate_ColumnCaption) == 0)
                {
                    instance.EffectStartDate = DateTime.Parse((string)value);
                }
                else if (String.Compare(this.Name, SetEffectivityGridColumns.ExpireDate_ColumnCaption) == 0)
                {
                    instance.EffectEndDate = DateTime.Parse((string)value);
                }
            }
        }

        /// <summary>
        /// Returning false tells designers and serializers that no value differs from a default.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
