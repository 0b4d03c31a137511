/*
 * Reads and writes custom entity definitions, with their custom objects, as a separate wrapper XML
 * file in the package folder. On import, VaultRoot opens that file. Each CustomObjectDefinition
 * element then becomes a new definition with its ACL and icon, each nested CustomObject goes to
 * CustomEntity.Import, and queued references are created before the context is notified. Export
 * fetches all definitions and their icons in one batch, pairs them by list index, and writes ACL,
 * icon and objects under each definition element. One reader or writer is shared across the whole
 * loop, so each helper called on it must leave the cursor where the next step expects it.
 */
using System;
using System.IO;
using System.Xml;
using Connectivity.Core.Objects;
using VaultBCP.Serialization;
using static VaultBCP.Vault.ImportUtil;
using System.Linq;
using Connectivity.Platform.ClientInterface;
using System.Collections.Generic;
using VaultBCP.Utility;
using VaultBCP.Vault.XMLSchemaClasses.Vault;

namespace VaultBCP.Serialization
{
    class CustomEntityDefinition
    {
        /// <summary>
        /// Entry point for the custom entity file. When verify is true, the reader validates
        /// against the loaded schemas and reports through the context's validation callback. A
        /// missing file is logged and still reaches OnProcessCustomEntities. A wrong root element
        /// or an empty wrapper returns early and skips that notification.
        /// </summary>
        public static void CustomEntityImportRoot(Context ctx, bool verify)
        {
            // The file and root element name is the schema's root name plus "Wrapper": CUSTENT
            // maps to CustomObject, giving CustomObjectWrapper.xml in the package folder.
            var wrapper = VaultRoot.getRootElement(VaultRoot.XMLSchema.CUSTENT) + "Wrapper";
            var ns = VaultRoot.getXMLNamespace(VaultRoot.XMLSchema.CUSTENT);
            using (var reader = VaultRoot.getXmlReader(wrapper, ctx, verify ? VaultRoot.AddValidationCallback(ctx) : null, ns))
            {
                if (reader != null)
                {
                    if (!reader.IsStartElement(wrapper))
                    {
                        ctx.addToOutputBuffer("Error reading " + wrapper + ".xml. Please validate this file with its schema.");
                        return;
                    }
                    if (reader.IsEmptyElement)
                    {
                        reader.Skip();
                        return;
                    }

                    reader.ReadStartElement(wrapper);
                    // Each Import call consumes one whole definition, from start tag to end tag,
                    // so the cursor moves on to the next sibling.
                    while (reader.IsStartElement("CustomObjectDefinition"))
                    {
                        Import(reader, ctx);
                    }
                    if (reader.IsEmptyElement) reader.ReadEndElement();
                }
                else
                    ctx.addToOutputBuffer(wrapper + " File not found");
            }

            ctx.OnProcessCustomEntities();
        }

        public static void Import(System.Xml.XmlReader reader, Context ctx)
        {
            // The id is generated here rather than read from the XML, so each imported definition
            // gets a new GUID.
            string id = Guid.NewGuid().ToString();
            string displayName = reader.GetAttribute("DisplayName");
            string pluralDisplayName = reader.GetAttribute("PluralDisplayName");
            bool errorFound = false; // flag used to prevent further processing if validation fails

            if (string.IsNullOrWhiteSpace(displayName))
            {
                ctx.addToOutputBuffer("ERROR: Missing custom entity defintion display name");
                errorFound = true;
            }

            if (string.IsNullOrWhiteSpace(pluralDisplayName))
            {
                ctx.addToOutputBuffer("ERROR: Missing custom entity defintion plural display name");
                errorFound = true;
            }

            // The start tag is consumed even when attributes are missing, so that the
            // ReadEndElement below still matches this element.
            reader.ReadStartElement("CustomObjectDefinition");

            using (ctx.ProcessingAssert(!errorFound))
            {
                // process ACL, icon, and create custom entity definition
                ICollection<ACE> custEntDefAce = Support.ReadACL(reader, ctx);
                // ACL and icon are read before the objects because the reader is forward-only and
                // they come first inside the definition.
                byte[] image = Support.ReadIcon(reader, ctx);
                CustomEntityDef custEntDef = AddCustEntDef(ctx, id, displayName, pluralDisplayName, image, custEntDefAce, errorFound);

                using (ctx.ProcessingAssert(custEntDef != null))
                {
                    // process custom objects
                    while (reader.IsStartElement("CustomObject"))
                    {
                        CustomEntity.Import(custEntDef, reader, ctx);
                    }
                }
            };

            // Runs whether or not validation failed, so the wrapper loop can continue with the
            // next definition.
            reader.ReadEndElement();

            // Create custom entity references
            VaultBCP.Vault.ImportUtil.CreateQueuedReferences(ctx);

            // When the DisplayName attribute was absent, displayName is null here.
            ctx.OnProcessCustomEntityDef(displayName);
        }

        /// <summary>
        /// Writes to its own wrapper file rather than the main writer used by VaultRoot.ExportRoot.
        /// The file is created before definitions are fetched, so it exists even when there are
        /// none to write.
        /// </summary>
        internal static void Export(Context ctx)
        {
            var wrapper = VaultRoot.getRootElement(VaultRoot.XMLSchema.CUSTENT) + "Wrapper";
            var ns = VaultRoot.getXMLNamespace(VaultRoot.XMLSchema.CUSTENT);
            using (var writer = VaultRoot.getXmlWriter(wrapper, ctx, ns))
            {
                if (writer == null)
                {
                    ctx.addToOutputBuffer("ERROR: Cannot create custom entity export file.");
                    return;
                }

                List<CustomEntityDef> custEntDefs = ctx.CustomEntityService.GetAllCustomEntityDefinitions();
                if (custEntDefs == null || custEntDefs.Count == 0)
                    return;

                List<long> custEntDefId = custEntDefs.Select(ced => ced.CustomEntityDefId).ToList();
                // The loop indexes images with the same i as custEntDefs, so the returned list is
                // assumed to match the ids in order and length.
                List<byte[]> images = ctx.CustomEntityService.GetCustomEntityDefinitionIcons(custEntDefId);

                for (int i = 0; i < custEntDefs.Count; i++)
                {
                    CustomEntityDef custEntDef = custEntDefs[i];
                    writer.WriteStartElement("CustomObjectDefinition");
                    writer.WriteAttributeString("DisplayName", custEntDef.DisplayName);
                    writer.WriteAttributeString("PluralDisplayName", custEntDef.DisplayNamePlural);

                    List<ACE> acl = ctx.CustomEntityService.GetACEsByCustomEntityDefinitionId(custEntDef.CustomEntityDefId);
                    if (acl != null && acl.Count > 0)
                    {
                        Support.WriteACL(writer, ctx, new ACL(0, acl));
                    }

                    byte[] image = images[i];
                    if (image != null)
                    {
                        Support.WriteIcon(writer, ctx, image, custEntDef.CustomEntityDefId);
                    }

                    // Objects are written inside the definition after ACL and icon, the order
                    // Import reads them in.
                    CustomEntity.ExportCustomObjects(custEntDef.CustomEntityDefId, custEntDef.Name, writer, ctx);
                    writer.WriteEndElement();
                }
            }
        }
    }
}
