// Part of the stand-in desktop client shell: puts a small product into the in-memory vault for a
// demonstration run (--seed): a frame assembly whose BOM holds a bracket and bolts, its design file
// linked to it, the bracket released, and an ERP data system for the ERP wizards.
using Connectivity.Client;
using Connectivity.Services.Document;
using Connectivity.Services.Item;

namespace ExplorerHost
{
    public static class DemoData
    {
        public static void Seed(VaultStore store)
        {
            if (store.ItemIterations.Count > 0)
                return;
            ItemRevision bracket = store.AddItem("100001", "Bracket", "Steel mounting bracket", "Part", "Each", null);
            ItemRevision bolt = store.AddItem("100002", "Bolt M8x20", "Hex bolt", "Part", "Each", null);
            ItemRevision frame = store.AddItem("100003", "Frame Assembly", "Welded frame with brackets", "Assembly", "Each", null);
            store.AddItem("100004", "Assembly Manual", "Manual of the frame", "Document", "Each", null);
            store.AddBomLink(frame.IterationID, bracket.IterationID, 2);
            store.AddBomLink(frame.IterationID, bolt.IterationID, 8);
            FileVersion design = store.AddFile("$/Designs", "Frame.iam", 52400);
            FileVersion part = store.AddFile("$/Designs", "Bracket.ipt", 12800);
            store.FileDependencies.Add(new System.Collections.Generic.KeyValuePair<long, long>(design.Id, part.Id));
            store.AddItemFileLink(frame.IterationID, design.Id, ItemFileLinkType.PRIMARY);
            store.AddItemFileLink(bracket.IterationID, part.Id, ItemFileLinkType.PRIMARY);
            bracket.LifecycleID = VaultStore.ReleasedStateId;
            bracket.EffectStartDate = bracket.CreateDate;
            store.AddDataSystem("ERP", Autodesk.Connectivity.WebServices.SystemTargetType.BOTH_IMPORT_EXPORT,
                Autodesk.Connectivity.WebServices.MessagingSystemType.FILE_BASED, true);
        }
    }
}
