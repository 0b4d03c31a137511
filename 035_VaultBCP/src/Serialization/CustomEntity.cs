/*
 * Serializes custom entities to and from a CustomObject XML element. Export writes the Id, Name
 * and Category attributes, then create data, lifecycle state, properties, an optional system ACL
 * and parent links, and Import reads them back with the matching Support readers in that order.
 * ExportCustomObjects pages through the entities of one definition and passes each to Export, with
 * ACL sets fetched once per page.
 */
namespace VaultBCP.Serialization
{
    using System;
    using Connectivity.Core.Behaviors.Objects;
    using Connectivity.Core.Objects;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using VaultBCP.Vault;
    using VaultBCP.Util;

    public static class CustomEntity
    {
        public static void Import(CustomEntityDef definition, XmlReader reader, Context ctx)
        {
            // Each failed check below sets this but does not stop, so every problem with the
            // element is logged, not just the first.
            bool isBad = false;

            // Attributes must be read before ReadStartElement moves the reader past the
            // CustomObject start tag.
            string packageId = reader.GetAttribute("Id");
            string name = reader.GetAttribute("Name");
            string category = reader.GetAttribute("Category");
            if(string.IsNullOrWhiteSpace(packageId))
            {
                isBad = true;
                ctx.addToOutputBuffer("ERROR: Invalid packageId for Custom Object: " + name);
            }
            if (string.IsNullOrWhiteSpace(name))
            {
                isBad = true;
                ctx.addToOutputBuffer("ERROR: Invalid name for Custom Object: " + packageId);
            }

            // A missing Category attribute maps to the context's null category. A named one is
            // looked up among custom entity categories, and a null result is logged as invalid.
            Category catsubj = (category == null) ? ctx.NullCategory : ctx.GetCategories(EntityClass.Base.CustomEntity).Lookup(category);
            if (catsubj == null)
            {
                isBad = true;
                ctx.addToOutputBuffer("ERROR: Invalid Custom Object category: " + category);
            }

            reader.ReadStartElement("CustomObject");
            // These reads must follow the order in which Export writes the children: create data,
            // state, properties, ACL, then links.
            var createData = Support.ReadCreateData(reader, ctx);
            if (createData == null)
            {
                isBad = true;
                ctx.addToOutputBuffer("ERROR: Failed to load create data for Custom Object: " + name);
            }

            // read life cycle state data
            var lcStateUsage = Support.ReadState(reader, ctx);
            if (lcStateUsage == null)
            {
                isBad = true;
                ctx.addToOutputBuffer("ERROR: Failed to load lifecycle state data for custom entity: " + name);
            }

            var propResults = Support.ReadUDPs(reader, ctx, EntityClass.Base.CustomEntity);
            IDictionary<long, object> results = null;
            if (propResults != null)
            {
                results = propResults.GetResultsView();
            }
            else
            {
                isBad = true;
                ctx.addToOutputBuffer("ERROR: Failed to load property data for custom entity: " + name);
            }

            var acl = Support.ReadACL(reader, ctx);

            Connectivity.Core.Objects.CustomEntity newEntity;
            var packageReferences = new List<PackageReference>();

            // Creation is nested in ProcessingAssert scopes on isBad and on the new entity being
            // non-null. The ACL is applied under a further scope that needs acl non-null and
            // Anynull false.
            using (ctx.ProcessingAssert(!isBad))
            {
                newEntity = ImportUtil.AddCustomEntity(ctx, definition, name,
                    createData, catsubj, results, lcStateUsage, packageId);
                using (ctx.ProcessingAssert(newEntity != null))
                {
                    using (ctx.ProcessingAssert(acl != null && !acl.Anynull()))
                    {
                        ImportUtil.SetSystemACL(ctx, newEntity, acl);
                    }

                    // Import links to parents
                    packageReferences = Support.ReadLinks(reader, ctx, newEntity == null ? null : newEntity.Name);
                    if (newEntity != null && packageReferences.Count > 0)
                    {
                        VaultBCP.Vault.ImportUtil.AddLinks(ctx, newEntity.EntityId, packageReferences);
                    }
                }
            }

            // Closes the CustomObject element after the links, which are its last children.
            reader.ReadEndElement();

            // Create any previously-queued implicit references.
            ImportUtil.CreateQueuedReferences(ctx);

            // Log progress.
            ctx.OnProcessCustomEntity(name);
        }

        internal static void Export(Connectivity.Core.Objects.CustomEntity ce, EntityAclSets aclsets, XmlWriter writer, Context ctx)
        {
            // A null entity writes nothing, leaving the writer's output unchanged.
            if (ce == null)
                return;

            writer.WriteStartElement("CustomObject");
            // Id has the same association id form that ExportLinks writes for each TargetId.
            writer.WriteAttributeString("Id", Support.GetUniqueAssociationId(ce.EntityId));
            writer.WriteAttributeString("Name", ce.Name);
            writer.WriteAttributeString("Category", ce.CategoryDefName);
            Support.WriteCreateData(writer, ce.CreateUserName, ce.CreateDate);
            Support.WriteLCState(writer, ctx, ce.LifeCycleInfo);
            Support.WriteUDPs(writer, ctx, ctx.PropertyService.GetProperties(EntityClass.CustomEntity, new long[] { ce.EntityId }, ctx.UDPIds));


            // The ACL element is written only when the entity has an ACL set with a non-null
            // SystemAclId. Otherwise it is left out.
            if (aclsets.GetEntityACLSet(ce.EntityId)?.SystemAclId is long id)
            {
                Support.WriteACL(writer, ctx, aclsets.GetACL(id));
            }

            ExportLinks(ce, writer, ctx);
            writer.WriteEndElement();
        }

        public static void ExportLinks(Connectivity.Core.Objects.CustomEntity entity, XmlWriter writer, Context ctx)
        {
            var linkService = ctx.LinkService;
            // Takes the links where this entity is the parent, limited to the supported link
            // classes. Each becomes an empty Link element holding the target's association id.
            IEnumerable<Link> links = linkService.GetLinksByParentIds(new[] { entity.EntityId }, VaultBCP.Serialization.Support.supportedLinkClasses).Cast<Link>();

            foreach (var link in links)
            {
                writer.WriteStartElement("Link");
                string tId = VaultBCP.Serialization.Support.GetUniqueAssociationId(link.ToEntityId);
                writer.WriteAttributeString("TargetId", tId);
                writer.WriteEndElement();
            }
        }

        internal static void ExportCustomObjects(long defId, string defSysname, XmlWriter writer, Context ctx)
        {
            int count = 0;

            var tmp = ctx.PropertyService.FindPropertyDefinitionsBySystemNames(
                            EntityClass.CustomEntity,
                            new string[] { CER.SYSTEM_NAME});
            CustomEntityBookmark bookmark = null;
            // The bookmark is passed by reference and moves forward on each call. Paging stops
            // when it comes back null or a page is empty.
            var batch = ctx.CustomEntityService.GetCustomEntitiesByDefId(Support.CUSTOMENT_PAGE_SIZE, ref bookmark, defId);
            while (bookmark != null && batch.Count > 0)
            {
                long[] entityIds = batch.Select(entity => entity.EntityId).ToArray();
                // One ACL-set lookup covers every entity on the page, so Export makes no security
                // call per entity.
                EntityAclSets aclSets = ctx.SecurityService.GetEntityAclSetsByEntityIds(entityIds);

                // Export entire page so it can be ACLed.
      
                foreach ( var item in batch)
                {
                    Export(item, aclSets, writer, ctx);
                }

                count += batch.Count;

                batch = ctx.CustomEntityService.GetCustomEntitiesByDefId(Support.CUSTOMENT_PAGE_SIZE, ref bookmark, defId);
            }


        }
    }
}
