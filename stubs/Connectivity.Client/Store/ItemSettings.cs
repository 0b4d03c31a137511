// Part of the client stand-in: the item settings of the in-memory vault (enablement, lifecycle
// security and transition actions, DWF watermarks) and the item iterations being edited.
using System.Collections.Generic;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        /// <summary>Iterations opened for edit (or new items), not yet committed: iteration id to iteration.</summary>
        public readonly Dictionary<long, ItemRevision> PendingIterations = new Dictionary<long, ItemRevision>();
        /// <summary>Who opened each pending iteration (iteration id to user id).</summary>
        public readonly Dictionary<long, long> PendingOwners = new Dictionary<long, long>();

        public bool ItemsOverride = true;
        public bool ChangeOrdersOverride = true;

        public bool UseLifeCycleStateAcl;
        public Acl LifeCycleStateAcl = new Acl();
        /// <summary>The action bits of each lifecycle transition (from state id, to state id).</summary>
        public readonly Dictionary<KeyValuePair<long, long>, long> TransitionActions = new Dictionary<KeyValuePair<long, long>, long>();

        public bool DwfWatermarking;
        List<WatermarkingParameter> m_watermarks;

        /// <summary>
        /// The DWF watermark definitions: one per lifecycle state watermark, then the custom text and
        /// the property watermark (type 1 and 2); a new vault has them all inactive.
        /// </summary>
        public List<WatermarkingParameter> Watermarks
        {
            get
            {
                if (m_watermarks == null)
                {
                    m_watermarks = new List<WatermarkingParameter>();
                    foreach (WaterMarkState state in System.Enum.GetValues(typeof(WaterMarkState)))
                        m_watermarks.Add(new WatermarkingParameter
                        {
                            ID = NewId(), Type = 0, State = state, FontName = "Arial", Alpha = 255,
                            Size = WaterMarkSize.wmMedium, Position = WaterMarkPosition.wmDiagonal, Text = string.Empty
                        });
                    m_watermarks.Add(new WatermarkingParameter { ID = NewId(), Type = 1, FontName = "Arial", Alpha = 255, Text = string.Empty });
                    m_watermarks.Add(new WatermarkingParameter
                    {
                        ID = NewId(), Type = 2, FontName = "Arial", Alpha = 255, Text = string.Empty,
                        PropertyDefId = new long[0], EntClassIdArray = new string[0], FreeTextArray = new string[0], FreeTextRankArray = new int[0]
                    });
                }
                return m_watermarks;
            }
        }
    }
}
