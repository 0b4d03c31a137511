/*
 * Moves item data in and out of the package as XML strings that the item service produces and
 * consumes. Export pulls property definitions, units of measure, BOMs, items and BOM component
 * reference designators in that order. chunkXML turns each into a string array, with one call for
 * unbounded exporters or ranged calls until an empty string comes back, and
 * VaultRoot.writeOutSubWriter receives each array with its schema tag. ItemImportRoot feeds the
 * same schemas back through VaultRoot.importSubReader in a fixed order followed by misc passes.
 * AddImportedItemIterIdentities pages through the imported ID map to register identities, and the
 * nested types are read-only records describing item iterations.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Core.Objects;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.UORBase;
using Connectivity.Application.Services.BCP;
using Connectivity.Product.Services;

namespace VaultBCP.Serialization
{
    internal static class Item
    {
        /// <summary>
        /// Bounded exporters get an index range; chunkXML asks for consecutive ranges, and an empty
        /// string marks the end.
        /// </summary>
        private delegate string ExportXML(int lowerBound, int upperBound);
        private delegate string ExportXMLUnbounded();
        /// <summary>
        /// With a chunk size of 1, each bounded call covers a single index: (1,1), then (2,2), and
        /// so on.
        /// </summary>
        private const int defaultChunkSize = 1;

        //Import Cleanup
        //Use domnain specific cleanup to reset data where needed
        public static void cleanupItemImport(Context ctx)
        {
            ItemService itemService = ctx.ItemService;
            itemService.PostImportItemDataFromXML(ctx.VaultGuid);
        }

        /*
         * Overloaded method to chu nk export data if needed.
         */
        private static string[] chunkXML(Item.ExportXMLUnbounded exportXML, Context ctx)
        {
            // An unbounded exporter is called once, and its whole output, empty or not, becomes
            // the only chunk.
            return new string[] {exportXML()};
        }

        private static string[] chunkXML(Item.ExportXML exportXML, Context ctx)
        {
            return chunkXML(exportXML, ctx, defaultChunkSize);
        }

        private static string[] chunkXML(Item.ExportXML exportXML, Context ctx, int chunkSize)
        {
            ArrayList result = new ArrayList();
            int startIdx = 0;
            string resultChunk = string.Empty;
            // Arguments are evaluated left to right, so the lower bound uses startIdx before the
            // compound assignment moves it on. With chunk size 100 the calls are (1,100),
            // (101,200), and so on. Only a result equal to "" ends the loop, and that empty chunk
            // is not stored.
            while((resultChunk = exportXML((startIdx+1), (startIdx += chunkSize))) != "")
            {
                result.Add(resultChunk);
            }
            return ((string[])(result.ToArray(typeof(string))));
        }

        /// <summary>
        /// Property definitions and units of measure go out as single chunks; BOM, item and
        /// reference designator data go through ranged calls.
        /// </summary>
        internal static void Export(XmlWriter writer, Context ctx)
        {
            ItemService itemService = ctx.ItemService;

            //Export Prop Def Data
            ExportSubReader(ctx, new ExportXMLUnbounded(itemService.ExportPropDefDataToXML), VaultRoot.XMLSchema.PROPDEF);
            //Export UOfM Data
            ExportSubReader(ctx, new ExportXMLUnbounded(itemService.ExportUOMDataToXML), VaultRoot.XMLSchema.UOM);
            //BOM
            ExportSubReader(ctx, new ExportXML(itemService.ExportBomDataToXML), VaultRoot.XMLSchema.BOM);
            //Item
            ExportSubReader(ctx, new ExportXML(itemService.ExportItemDataToXML), VaultRoot.XMLSchema.ITEM);
            //BCRD
            ExportSubReader(ctx, new ExportXML(itemService.ExportBOMCompRefDesDataToXML), VaultRoot.XMLSchema.BCRD);
        }

        private static void ExportSubReader(Context ctx, ExportXML exportXML, VaultRoot.XMLSchema schema)
        {
            ExportSubReader(ctx, exportXML, schema, null);
        }

        private static void ExportSubReader(Context ctx, ExportXMLUnbounded exportXML, VaultRoot.XMLSchema schema)
        {
            ExportSubReader(ctx, null, schema, exportXML);
        }

        /// <summary>
        /// When both delegates are given, the bounded one wins; otherwise the unbounded one is
        /// used.
        /// </summary>
        private static void ExportSubReader(Context ctx, ExportXML exportXML, VaultRoot.XMLSchema schema, ExportXMLUnbounded unbounded)
        {
            string[] chunkStrings = null;

            if (exportXML != null)
            {
                chunkStrings = chunkXML(exportXML, ctx);
            }
            else
            {
                chunkStrings = chunkXML(unbounded, ctx);
            }

            VaultRoot.writeOutSubWriter(chunkStrings, schema, ctx);
        }

        /// <summary>
        /// Units of measure and property definitions are read before items and BOMs, and the misc
        /// passes over BOM, item and BCRD run only after both main passes. BCRD data comes in here
        /// only through its misc pass. The last flag is false for the item and BOM passes and true
        /// for all the others.
        /// </summary>
        public static void ItemImportRoot(Context ctx, bool verify)
        {
            ItemService itemService = ctx.ItemService;
            VaultRoot.importSubReader(ctx, verify, VaultRoot.XMLSchema.UOM,
                 new VaultRoot.ImportXML(itemService.ImportUOfMDataFromXML),
                 true);
            VaultRoot.importSubReader(ctx, verify, VaultRoot.XMLSchema.PROPDEF,
                 new VaultRoot.ImportXML(itemService.ImportPropDefDataFromXML),
                 true);
            VaultRoot.importSubReader(ctx, verify, VaultRoot.XMLSchema.ITEM,
                      new VaultRoot.ImportXML(itemService.ImportItemDataFromXML),
                      false);
            VaultRoot.importSubReader(ctx, verify, VaultRoot.XMLSchema.BOM,
                      new VaultRoot.ImportXML(itemService.ImportBOMDataFromXML),
                      false);
            //Misc pass for BOM
            VaultRoot.importSubReader(ctx, verify, VaultRoot.XMLSchema.BOM,
                      new VaultRoot.ImportXML(itemService.ImportMiscDataFromXML),
                      true);

            // Misc pass for Item
            VaultRoot.importSubReader(ctx, verify, VaultRoot.XMLSchema.ITEM,
                      new VaultRoot.ImportXML(itemService.ImportMiscDataFromXML),
                      true);
            //Misc pass for BCRD
            VaultRoot.importSubReader(ctx, verify, VaultRoot.XMLSchema.BCRD,
                      new VaultRoot.ImportXML(itemService.ImportMiscDataFromXML),
                      true);


        }

        /// <summary>
        /// Pages the imported ID map for group "II" in windows of 100 and registers each name/ID
        /// pair as an item identity in the package references. The next window starts after the
        /// entries actually returned: if 1..100 yields 40, the next call asks for 41..140. The loop
        /// stops after the first empty map.
        /// </summary>
        internal static void AddImportedItemIterIdentities(Context ctx)
        {
            const int CHUNK_SZ = 100;
            int lowerBound = 1, upperBound = CHUNK_SZ;
            string identGrpName = "II";

            Dictionary<string, long> ids = null;
            do
            {
                ids = ctx.ItemService.GetImportedIDMap(
                            ctx.VaultGuid, identGrpName, lowerBound, upperBound);
                foreach (KeyValuePair<string, long> kVP in ids)
                {
                    ctx.PackageReferences.AddIdentity(kVP.Key, kVP.Value, EntityClass.Base.Item, ctx);
                }

                lowerBound += ids.Count;
                upperBound = lowerBound + CHUNK_SZ - 1;
            } while (ids.Count > 0);
        }

        /// <summary>
        /// Immutable number, title and category of an item, shared by both iteration forms.
        /// </summary>
        internal class ItemAttr
        {
            public readonly string ItemNumber;
            public readonly string ItemTitle;
            public readonly Category Category;
            internal ItemAttr(string inum, string title, Category category)
            {
                ItemNumber = inum;
                ItemTitle  = title;
                Category = category;
            }
        }
        /// <summary>
        /// Immutable pairing of a revision definition with its label.
        /// </summary>
        internal class RevisionAttr
        { 
            public readonly RevisionDefinition Definition;
            public readonly string Label;
            internal RevisionAttr(RevisionDefinition def, string lbl)
            {
                Definition = def;
                Label = lbl;
            }
        }
        /// <summary>
        /// Common read view over a full Iteration and a lighter IterationRef, so callers get the
        /// item, creation date and package id from either.
        /// </summary>
        internal interface IIteration
        {
            ItemAttr Item { get; }
            DateTime CreateDate { get; }
            string PackageId { get; }
        }

        /// <summary>
        /// Full record with revision and creation data; its interface creation date comes from
        /// Created.Date.
        /// </summary>
        internal class Iteration : IIteration
        {
            public readonly ItemAttr Item;
            public readonly RevisionAttr Revision;
            public readonly CreateData Created;
            public readonly string PackageId;
            internal Iteration(ItemAttr item, RevisionAttr 
                revision, CreateData created, string pkId)
            {
                Item = item;
                Revision = revision;
                Created = created;
                PackageId = pkId;
            }
            /// <summary>
            /// Explicit interface members let the public fields keep the interface property names,
            /// which ordinary members of the same class could not share.
            /// </summary>
            ItemAttr IIteration.Item { get { return Item; } }
            string IIteration.PackageId { get { return PackageId; } }
            DateTime IIteration.CreateDate { get { return Created.Date; } }
        }
        /// <summary>
        /// Reference form holding only the item, a creation date and the package id, with no
        /// revision or creation data.
        /// </summary>
        internal class IterationRef : IIteration
        {
            public readonly ItemAttr Item;
            public readonly DateTime CreateDate;
            public readonly string PackageId;
            internal IterationRef(ItemAttr item, 
                DateTime createDate, string pkId)
            {
                Item = item;
                CreateDate = createDate;
                PackageId = pkId;
            }
            ItemAttr IIteration.Item { get { return Item; } }
            string IIteration.PackageId { get { return PackageId; } }
            DateTime IIteration.CreateDate { get { return CreateDate; } }
        }
    }
}
