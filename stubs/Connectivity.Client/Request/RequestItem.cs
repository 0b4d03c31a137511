// Stands in for the item request layer's shared parts (Connectivity.Request.Item.Resource: the
// placeholder thumbnail of items without one) and the converter registry from client SDK entities
// to request-layer entities (Connectivity.Request.Foundation.Services.VdfEntToReqEnt).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Connectivity.Request.Item
{
    public static class Resource
    {
        static Image s_emptyItemThumbnail;

        /// <summary>The thumbnail shown for an item that has none (a blank image).</summary>
        public static Image EmptyItemThumbnail
        {
            get { return s_emptyItemThumbnail ?? (s_emptyItemThumbnail = new Bitmap(64, 64)); }
        }
    }
}

namespace Connectivity.Request.Foundation.Services
{
    using VdfEntity = Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.IEntity;
    using ReqEntity = Connectivity.Request.Foundation.Currency.IEntity;

    /// <summary>Turns client SDK entities into request-layer entities, by the converter each add-in registers for its entity class.</summary>
    public class VdfEntToReqEnt
    {
        public static readonly VdfEntToReqEnt Instance = new VdfEntToReqEnt();

        readonly Dictionary<string, Func<VdfEntity, bool, ReqEntity>> m_converters = new Dictionary<string, Func<VdfEntity, bool, ReqEntity>>();

        public void RegisterConverter(string entityClassId, Func<VdfEntity, bool, ReqEntity> converter)
        {
            m_converters[entityClassId] = converter;
        }

        public void UnregisterConverter(string entityClassId)
        {
            m_converters.Remove(entityClassId);
        }

        /// <summary>The request-layer entity, or null when no converter knows the class.</summary>
        public ReqEntity Convert(string entityClassId, VdfEntity entity, bool versionBased)
        {
            Func<VdfEntity, bool, ReqEntity> converter;
            return m_converters.TryGetValue(entityClassId, out converter) ? converter(entity, versionBased) : null;
        }
    }
}
