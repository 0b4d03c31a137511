// Stand-in for the server core's Connectivity.Product.Services.WatermarkService: the watermarks drawn over
// the DWF files of items, one definition per item state (with released items split by effectivity),
// kept in the store; the text of an item's watermark is made from its state, its property values or
// the free texts, in rank order.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Product.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Product.Services
{
    public partial class WatermarkService
    {
        static Table<DWFWatermark> Watermarks
        {
            get
            {
                Table<DWFWatermark> t = Store.Table<DWFWatermark>("Watermark");
                if (!t.Exists)
                    foreach (WatermarkLifeCycleState s in Enum.GetValues(typeof(WatermarkLifeCycleState)))
                        if (s != WatermarkLifeCycleState.None)
                            t.Add(id => new DWFWatermark("Arial", s, 230, 230, 230, 255, WatermarkSize.Small, WatermarkLocation.Horizontal, false, null, null, null, null, id, WatermarkType.LifeCycle));
                return t;
            }
        }

        public DWFWatermark[] GetAllDWFWatermarkDefinitions() { return Watermarks.All().ToArray(); }

        /// <summary>Replaces the definitions of the states given (matched by id, else by state).</summary>
        public void UpdateDWFWatermarkDefinitions(DWFWatermark[] watermarks)
        {
            foreach (DWFWatermark w in watermarks ?? new DWFWatermark[0])
            {
                DWFWatermark old = Watermarks.Find(w.ID) ?? Watermarks.Where(x => x.State == w.State).FirstOrDefault();
                if (old == null)
                    throw new CoreException(ProductErrCodes.WatermarkNotFound, w.ID.ToString());
                w.ID = old.ID;
                w.Text = null;
                Watermarks.Put(old.ID, w);
            }
        }

        public bool GetEnableDWFWatermarking() { return Items.Settings.EnableDWFWatermarking; }

        public void SetEnableDWFWatermarking(bool enabled) { Items.SaveSettings(s => s.EnableDWFWatermarking = enabled); }

        /// <summary>The watermark for a file of an item: the active definition of the item's state (null
        /// when watermarking is off or the state has no active one), with the text to draw.</summary>
        public DWFWatermark GetDWFWatermarkByItemAndFileId(long itemId, long fileId)
        {
            ItemRevision it = Items.Iteration(itemId);
            if (!Items.FileLinks.Where(f => f.ParentItemIteration == it.ItemIterationId && Files.Versions(fileId).Contains(f.ChildFileIteration)).Any()
                && !new ItemService().GetItemIterationAttachments(it.ItemIterationId).Any(a => Files.Versions(fileId).Contains(a.IterationID)))
                throw new CoreException(ProductErrCodes.ItemNotFound, fileId.ToString());
            if (!GetEnableDWFWatermarking()) return null;
            WatermarkLifeCycleState state = StateOf(it);
            DWFWatermark w = Watermarks.Where(x => x.State == state && x.Active).FirstOrDefault();
            if (w == null) return null;
            w.Text = Text(w, it);
            return w;
        }

        internal static WatermarkLifeCycleState StateOf(ItemRevision it)
        {
            if (it.LifeCycleState == Items.WorkInProgress) return WatermarkLifeCycleState.WorkInProgress;
            if (it.LifeCycleState == Items.InReview) return WatermarkLifeCycleState.In_Review;
            if (it.LifeCycleState == Items.Obsolete) return WatermarkLifeCycleState.Obsolete;
            switch (ItemService.Effectivity(it, DateTime.UtcNow))
            {
                case ItemEffectivity.Pending: return WatermarkLifeCycleState.Released_Pending;
                case ItemEffectivity.Superseded: return WatermarkLifeCycleState.Released_Superceded;
                case ItemEffectivity.Expired: return WatermarkLifeCycleState.Released_Expired;
                default: return WatermarkLifeCycleState.Released_Effective;
            }
        }

        internal static string Text(DWFWatermark w, ItemRevision it)
        {
            switch (w.Type)
            {
                case WatermarkType.LifeCycle:
                    return Items.StateOrThrow(it.LifeCycleState).Name;
                case WatermarkType.Property:
                    return string.Join(" ", w.PropertyDefIds.Select(id => ItemPropertyService.DisplayValue(it, id)).Where(v => !string.IsNullOrEmpty(v)));
                default:
                    List<KeyValuePair<int, string>> texts = new List<KeyValuePair<int, string>>();
                    for (int i = 0; i < w.FreeTexts.Count; i++)
                        texts.Add(new KeyValuePair<int, string>(i < w.FreeTextRanks.Count ? w.FreeTextRanks[i] : i, w.FreeTexts[i]));
                    return string.Join(" ", texts.OrderBy(t => t.Key).Select(t => t.Value));
            }
        }
    }
}
