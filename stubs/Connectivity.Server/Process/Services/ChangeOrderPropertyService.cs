// Stand-in for the server core's Connectivity.Process.Services.ChangeOrderPropertyService: the properties
// of change orders (the core property definitions of class CO, and association properties of class COI
// on a change order's items) with their values on change orders.
using System;
using System.Collections;
using System.Linq;
using Connectivity.Core.Enums;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Product.Services;
using Connectivity.Server.Storage;
using ChangeOrder = Connectivity.Process.Objects.ChangeOrder;

namespace Connectivity.Process.Services
{
    public partial class ChangeOrderPropertyService
    {
        public ArrayList GetAllPropertyDefinitions() { return new ArrayList(ItemPropertyService.DefinitionsOf(EntityClass.ChangeOrder)); }

        public ArrayList GetAllUserDefinedPropertyDefinitions()
        {
            return new ArrayList(ItemPropertyService.DefinitionsOf(EntityClass.ChangeOrder).Where(d => !d.IsSystem).ToList());
        }

        public ArrayList GetItemPropertyDefinitions()
        {
            return new ArrayList(Store.Table<AssociationPropertyDefinition>().Where(d => d.Active));
        }

        /// <summary>Deletes user-defined definitions of change orders (their values on change orders go too).</summary>
        public void DeleteUserDefinedPropertyDefinitions(long[] propertyDefIds)
        {
            foreach (long id in propertyDefIds ?? new long[0])
            {
                PropertyDefinition d = Store.Table<PropertyDefinition>().Find(id);
                if (d == null || d.IsSystem || !ItemPropertyService.DefinitionsOf(EntityClass.ChangeOrder).Any(x => x.Id == id))
                    throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "property " + id);
                Store.Table<PropertyDefinition>().Remove(id);
                foreach (ChangeOrder co in Store.Table<ChangeOrder>("ChangeOrder").Where(c => c.Properties.ContainsKey(id)))
                    Store.Table<ChangeOrder>("ChangeOrder").Update(co.ChangeOrderId, c => c.Properties.Remove(id));
            }
        }

        public void DeleteItemUserDefinedPropertyDefinitions(long[] propertyDefIds)
        {
            foreach (long id in propertyDefIds ?? new long[0])
            {
                if (!Store.Table<AssociationPropertyDefinition>().Remove(id))
                    throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "property " + id);
                foreach (ChangeOrder co in Store.Table<ChangeOrder>("ChangeOrder").All())
                    Store.Table<ChangeOrder>("ChangeOrder").Update(co.ChangeOrderId, c => c.ItemProperties.RemoveAll(x => Convert.ToInt64(x[2]) == id));
            }
        }

        /// <summary>Writes a definition's display name, default, activity and search flag.</summary>
        public void UpdateUserDefinedPropertyDefinition(PropertyDefinition def)
        {
            if (def == null) throw new CoreException(CoreErrCodes.ArguementNull, "def");
            if (!Store.Table<PropertyDefinition>().Update(def.Id, d => { d.DisplayName = def.DisplayName; d.DefaultValue = def.DefaultValue; d.Active = def.Active; d.BasicSearch = def.BasicSearch; }))
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "property " + def.Id);
        }

        public ArrayList GetPropertiesByChangeOrderIds(long[] changeOrderIds, long[] propertyListIds)
        {
            ArrayList result = new ArrayList();
            foreach (long id in changeOrderIds ?? new long[0])
            {
                ChangeOrder co = ChangeOrderService.Find(id);
                foreach (var p in co.Properties.Where(p => propertyListIds == null || propertyListIds.Contains(p.Key)))
                {
                    PropertyDefinition d = Store.Table<PropertyDefinition>().Find(p.Key);
                    result.Add(new PropertyInstance(id, p.Key, p.Value, d == null ? DataType.String : d.DataType));
                }
            }
            return result;
        }

        public ArrayList GetItemPropertiesByChangeOrderIdsAndItemIds(long[] changeOrderIds, long[] propertyListIds, long[] itemListIds)
        {
            ArrayList result = new ArrayList();
            foreach (long id in changeOrderIds ?? new long[0])
                foreach (object[] p in ChangeOrderService.Find(id).ItemProperties)
                {
                    long item = Convert.ToInt64(p[1]), def = Convert.ToInt64(p[2]);
                    if ((propertyListIds != null && !propertyListIds.Contains(def)) || (itemListIds != null && !itemListIds.Contains(item))) continue;
                    AssociationPropertyDefinition d = Store.Table<AssociationPropertyDefinition>().Find(def);
                    result.Add(new AssociationPropertyItem(0, id, item, def, p[3], d == null ? DataType.String : d.DataType));
                }
            return result;
        }
    }
}
