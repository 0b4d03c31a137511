// Part of the stand-in desktop client shell: puts a small product into the in-memory vault for a
// demonstration run (--seed): a frame assembly whose BOM holds a bracket and bolts, its design file
// linked to it, the bracket released, a gearbox design with no items yet, and ERP data systems for the ERP
// wizards (a file-based one, one on a message queue with an order waiting, one on a TCP/IP link).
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
            // A gearbox design no item is assigned to yet (its gear used twice, the bracket once).
            FileVersion gearbox = store.AddFile("$/Designs/Gearbox", "Gearbox.iam", 64800);
            FileVersion gear = store.AddFile("$/Designs/Gearbox", "Gear.ipt", 9600);
            FileVersion shaft = store.AddFile("$/Designs/Gearbox", "Shaft.ipt", 7200);
            foreach (FileVersion used in new[] { gear, gear, shaft, part })
                store.FileDependencies.Add(new System.Collections.Generic.KeyValuePair<long, long>(gearbox.Id, used.Id));
            bracket.LifecycleID = VaultStore.ReleasedStateId;
            bracket.EffectStartDate = bracket.CreateDate;
            store.AddDataSystem("ERP", Autodesk.Connectivity.WebServices.SystemTargetType.BOTH_IMPORT_EXPORT,
                Autodesk.Connectivity.WebServices.MessagingSystemType.FILE_BASED, true);
            // An ERP system reached through a message queue, with an order waiting in it, and one on a link the wizards refuse.
            store.MsmqSettings.MachName = ".";
            store.MsmqSettings.OutQueue = @".\private$\vault_out";
            store.MsmqSettings.InQueue = @".\private$\vault_in";
            store.MsmqSettings.DeadQueue = @".\private$\vault_dead";
            store.AddImportPackage(store.AddDataSystem("ERP Queue", Autodesk.Connectivity.WebServices.SystemTargetType.BOTH_IMPORT_EXPORT,
                Autodesk.Connectivity.WebServices.MessagingSystemType.MSMQ, false), "PUMP-ORDER.XML", System.Text.Encoding.UTF8.GetBytes(
                "<Package><Item Number=\"200001\" Title=\"Pump\" Units=\"Each\"><Item Number=\"200002\" Title=\"Impeller\" Quantity=\"1\"/></Item></Package>"));
            store.AddDataSystem("ERP Link", Autodesk.Connectivity.WebServices.SystemTargetType.IMPORT,
                Autodesk.Connectivity.WebServices.MessagingSystemType.TCP_IP, false);
        }
    }
}
