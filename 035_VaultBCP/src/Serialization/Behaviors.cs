/*
 * Reads and writes the Vault behavior configuration (categories, user-defined property
 * definitions, lifecycle definitions, revision sequences and revision definitions) as children of
 * one Behaviors XML element. Import and Export each check the Behaviors flag in ctx.Inclusions,
 * handle the five kinds in the same fixed order, and then call ctx.OnProcessBehaviors. On import,
 * each element is fully consumed before it is validated, so a bad definition is reported to ctx's
 * output buffer and dropped without throwing the reader off. Valid definitions are created through
 * ImportUtil and then get their behavior assignments from an AssignmentFactory. On export, a
 * definition with no supported assignment classes is left out.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Objects;
using Connectivity.ContentSourceProperties.Currency;

using Vdf = Autodesk.DataManagement.Client.Framework.Vault;
using Hdi = Connectivity.Content.HostDataInterfaceTypes;

using VaultBCP.Vault;

namespace VaultBCP.Serialization {

public static class Behaviors {
   /// <summary>
   /// System names of the three behavior classes, used to build each AssignmentFactory and passed
   /// to UpdateBehaviorAssignments so each assignment goes to the right behavior.
   /// </summary>
   public static string PropertyBehaviorName = UserDefinedPropertyBehaviorClass.SystemName;
   public static string RevisionBehaviorName = RevisionBehaviorClass.SystemName;
   public static string LifecycleBehaviorName = LifeCycleBehaviorClass.SystemName;
   /// <summary>
   /// Predicate for ReadLifecycleStates: a state whose ACL list holds any null entry is rejected.
   /// </summary>
   static Func<ACE,bool> NullACE = (ace => (ace == null));

   /// <summary>
   /// Import behaviors
   /// </summary>
   public static void Import(XmlReader reader, Context ctx) {
      // Skip moves past the whole element, children included, so the caller's next read stays
      // aligned; in this branch OnProcessBehaviors is not called.
      if (reader.IsEmptyElement || ((ctx.Inclusions & Inclusions.Behaviors) == 0)) {
         reader.Skip();
         return;
      }

      reader.ReadStartElement("Behaviors");

      // Each helper loops only while the current element has its own name, so the file must list
      // kinds in this order. A kind placed elsewhere is left unread, and the ReadEndElement below
      // then throws because the reader is not on an end tag.
      ImportCategories(reader, ctx);
      ImportPropertyDefs(reader, ctx);
      ImportLifecycleDefs(reader, ctx);
      ImportRevisionSeqs(reader, ctx);
      ImportRevisionDefs(reader, ctx);

      reader.ReadEndElement(); // </Behaviors>

      // Reached only after a real import, once every kind has been processed.
      ctx.OnProcessBehaviors();
   }

   /// <summary>
   /// Export behaviors
   /// </summary>
   public static void Export(XmlWriter writer, Context ctx) {
      if ((ctx.Inclusions & Inclusions.Behaviors) == 0) return;

      writer.WriteStartElement("Behaviors");

      // Written in the same order that Import reads them.
      ExportCategories(writer, ctx);
      ExportPropertyDefs(writer, ctx);
      ExportLifecycleDefs(writer, ctx);
      ExportRevisionSeqs(writer, ctx);
      ExportRevisionDefs(writer, ctx);

      writer.WriteEndElement();

      ctx.OnProcessBehaviors();
   }

   // ===============================================================

   /// <summary>
   /// Import all category definitions
   /// </summary>
   /// <param name="reader">XML reader pointing at first category definition element</param>
   static void ImportCategories(XmlReader reader, Context ctx) {
      // All attributes are taken before the Skip below, because Skip moves the reader off this
      // element.
      while (reader.IsStartElement("CategoryDefinition")) {
         string entityClass = reader.GetAttribute("Class");
         string name        = reader.GetAttribute("Name");
         string descr       = reader.GetAttribute("Description") ?? String.Empty;
         // A missing Color becomes "-1", the same value export leaves out; an empty Color
         // attribute is rejected below.
         string color       = reader.GetAttribute("Color") ?? "-1";

         // Assignment type comes from the Enabled attribute; a null result is reported as invalid
         // below.
         var assignmentType = Support.ReadAssignmentType(reader, "Enabled", ctx);

         // The element is consumed before validation, so each continue below moves on to the next
         // sibling instead of rereading the same element forever.
         reader.Skip();

         // validate
         if (String.IsNullOrEmpty(name)) {
            ctx.addToOutputBuffer("ERROR: No category definition name");
            continue;
         }
         if (String.IsNullOrEmpty(entityClass)) {
            ctx.addToOutputBuffer(String.Format("ERROR: No category class for '{0}'", name));
            continue;
         }
         if (String.IsNullOrEmpty(color)) {
            ctx.addToOutputBuffer(String.Format("ERROR: Invalid category color for '{0}'", name));
            continue;
         }

         // Parsed with XML number rules, e.g. "255" gives 255 and the default "-1" gives -1; text
         // that is not an integer throws here.
         int iColor = XmlConvert.ToInt32(color);

         // Maps the Class text to an entity class base id; null means the text was not recognized.
         var entBaseId = Support.ToEntityClassBaseId(entityClass);
         if (entBaseId == null) {
            ctx.addToOutputBuffer(String.Format("ERROR: Invalid category class '{0}'", entityClass));
            continue;
         }
         if (!assignmentType.HasValue) {
            ctx.addToOutputBuffer(String.Format("ERROR: Invalid assignment type for '{0}'", name));
            continue;
         }

         ImportUtil.CreateCategory(ctx, entBaseId, name, descr, iColor, assignmentType.Value);
      }
   }

   // ===============================================================

   /// <summary>
   /// Import revision sequences
   /// </summary>
   static void ImportRevisionSeqs(XmlReader reader, Context ctx) {
      // A sequence with no Name is skipped whole, labels included.
      while (reader.IsStartElement("RevisionSequence")) {
         string name = reader.GetAttribute("Name");
         if (String.IsNullOrEmpty(name)) {
            ctx.addToOutputBuffer("ERROR: No revision sequence name");
            reader.Skip();
            continue;
         }

         reader.ReadStartElement("RevisionSequence");

         var labels = ReadLabels(reader);

         reader.ReadEndElement();

         // Labels are passed in document order, the order export writes them.
         ImportUtil.CreateRevisionSeq(ctx, name, labels);
      }
   }

   /// <summary>
   /// Import revision definitions
   /// </summary>
   static void ImportRevisionDefs(XmlReader reader, Context ctx) {
      // One factory serves every revision definition in the loop.
      AssignmentFactory asf = new AssignmentFactory(ctx, RevisionBehaviorName);

      while (reader.IsStartElement("RevisionDefinition")) {
         string name     = reader.GetAttribute("Name");
         string descr    = reader.GetAttribute("Description") ?? String.Empty;
         string seqDelim = reader.GetAttribute("Delimiter");
         string seqPrim  = reader.GetAttribute("PrimarySequence");
         string seqSec   = reader.GetAttribute("SecondarySequence");
         string seqTert  = reader.GetAttribute("TertiarySequence");

         reader.ReadStartElement("RevisionDefinition");

         // Assignments are read before validation so the element is fully consumed; null means
         // they were bad or missing.
         Assignments assignments = Support.ReadAssignments(reader, ctx);

         reader.ReadEndElement();

         // Validate
         if (String.IsNullOrEmpty(name)) {
            ctx.addToOutputBuffer("ERROR: No revision definition name");
            continue;
         }
         // The delimiter must be exactly one character, e.g. "." gives '.', while "" or ".-" is
         // rejected.
         if (seqDelim == null || seqDelim.Length != 1) {
            ctx.addToOutputBuffer("ERROR: Revision delimiter must be a single character: " + name);
            continue;
         }
         // All three sequence names are required, even when two of them name the same sequence.
         if (String.IsNullOrEmpty(seqPrim) || (String.IsNullOrEmpty(seqSec)) || (String.IsNullOrEmpty(seqTert))) {
            ctx.addToOutputBuffer("ERROR: Revision definition is missing sequence(s): " + name);
            continue;
         }

         char delimiter = seqDelim[0];

         // Sequences are found by name, the same names export writes via ReverseLookup; Lookup
         // returns null for an unknown name, which is checked below.
         var primSeq = ctx.RevisionSeqs.Lookup(seqPrim);
         var secSeq  = ctx.RevisionSeqs.Lookup(seqSec);
         var tertSeq = ctx.RevisionSeqs.Lookup(seqTert);

         if (primSeq == null || secSeq == null || tertSeq == null) {
            ctx.addToOutputBuffer("ERROR: Revision definition references unknown sequence(s): " + name);
            continue;
         }

         if (assignments == null) {
            ctx.addToOutputBuffer("ERROR: Bad or missing assignments for revision definition: " + name);
            continue;
         }

         var revDef = ImportUtil.CreateRevisionDef(ctx, name, descr, delimiter,
                                                   primSeq, secSeq, tertSeq);
         // CreateRevisionDef can return null, in which case no assignments are applied.
         if (revDef != null) {
            ImportUtil.UpdateBehaviorAssignments(ctx, RevisionBehaviorName, revDef.ID,
                                                 asf.GetAllAssignments(revDef, revDef.ID, assignments));
         }
      }
   }

   /// <summary>
   /// Import lifecycle definitions
   /// </summary>
   static void ImportLifecycleDefs(XmlReader reader, Context ctx) {
      // One factory serves every lifecycle definition in the loop.
      AssignmentFactory asf = new AssignmentFactory(ctx, LifecycleBehaviorName);

      while (reader.IsStartElement("LifecycleDefinition")) {
         string name  = reader.GetAttribute("Name");
         string descr = reader.GetAttribute("Description") ?? String.Empty;

         reader.ReadStartElement("LifecycleDefinition");

         // Assignments must come before the State elements, the order export writes them in.
         var assignments = Support.ReadAssignments(reader, ctx);
         var lcStates    = ReadLifecycleStates(reader, ctx);

         reader.ReadEndElement();

         // Validate
         if (String.IsNullOrEmpty(name)) {
            ctx.addToOutputBuffer("ERROR: No lifecycle definition name");
            continue;
         }
         if (assignments == null) {
            ctx.addToOutputBuffer("ERROR: Bad or missing assignments for lifecycle definition: " + name);
            continue;
         }
         if (lcStates == null) {
            ctx.addToOutputBuffer("ERROR: Bad or missing states for lifecycle definition: " + name);
            continue;
         }

         // States are created only after the definition exists and its assignments are applied,
         // since each state is tied to lcDef.
         var lcDef = ImportUtil.CreateLifecycleDef(ctx, name, descr);
         if (lcDef != null) {
            ImportUtil.UpdateBehaviorAssignments(
                    ctx,
                    LifecycleBehaviorName, lcDef.Id,
                    asf.GetAllAssignments(lcDef, lcDef.Id, assignments));

            // States are created in the order they were read.
            foreach (LCState state in lcStates)
               ImportUtil.CreateLifecycleState(ctx, lcDef, state);
         }
      }
   }

   /// <summary>
   /// Read all life cycle states
   /// </summary>
   static ICollection<LCState> ReadLifecycleStates(XmlReader reader, Context ctx) {
      // if we find a bad lifecycle state, we abort entire lifecycle def advance to end

      var states = new List<LCState>();

      // After a bad state, states becomes null but the loop keeps reading, so every remaining
      // State element is still consumed. Later valid states are not added because of the null
      // check below, and the caller gets null and drops the whole definition. No State elements at
      // all gives an empty list, not null.
      while (reader.IsStartElement("State")) {
         string name      = reader.GetAttribute("Name");
         string descr     = reader.GetAttribute("Description") ?? String.Empty;
         string isRlsd    = reader.GetAttribute("IsReleased");
         // IsDefault is optional and defaults to false; export writes it only when true.
         bool   isDefault = XmlConvert.ToBoolean(reader.GetAttribute("IsDefault") ?? "false");

         // Read while the reader is still on the State element, before its children are consumed.
         var purgeOpts = ReadPurgeOptions(reader);

         // Stays null for an empty <State/>, which export writes when state-based security is off,
         // and is passed to LCState as null.
         ICollection<ACE> aclEntries = null;

         if (reader.IsEmptyElement)
            reader.Skip();
         else {
            reader.ReadStartElement("State");
            aclEntries = Support.ReadACL(reader, ctx);
            reader.ReadEndElement();
         }

         // Each check below comes after the element has been consumed, so continue moves on to the
         // next State.
         if (String.IsNullOrEmpty(name)) {
            ctx.addToOutputBuffer("ERROR: No lifecycle state name");
            states = null; // abort advance to end
            continue;
         }

         if (purgeOpts == null) {
            ctx.addToOutputBuffer("ERROR: Missing or invalid purge option for lifecycle state: " + name);
            states = null; // abort advance to end
            continue;
         }

         // IsReleased has no default; export always writes it.
         if (isRlsd == null) {
            ctx.addToOutputBuffer("ERROR: Missing IsReleased attribute for lifecycle state: " + name);
            states = null; // abort advance to end
            continue;
         }

         // A null ACL list passes this check; only a list holding a null entry fails.
         if (aclEntries != null && aclEntries.Any(NullACE)) {
            ctx.addToOutputBuffer("ERROR: Bad or missing ACL entries for lifecycle state: " + name);
            states = null; // abort advance to end
            continue;
         }

         // Guards against adding to a list already discarded by an earlier bad state.
         if (states != null)
            states.Add(new LCState(
                              name, descr,
                              XmlConvert.ToBoolean(isRlsd), isDefault,
                              purgeOpts.Value,
                              aclEntries));
      }

      return states;
   }

   /// <summary>
   /// Read and parse state purge options
   /// </summary>
   private static RestrictPurgeOptionEnum? ReadPurgeOptions(XmlReader reader) {
      // A missing attribute gives null, which ReadLifecycleStates reports as an error.
      var optStr = reader.GetAttribute("PurgeRestrictions");
      if (optStr == null) return null;

      // These four names must match the strings ExportLifecycleDefs writes for the same enum
      // values; any other text gives null.
      switch (optStr) {
         case "None": return RestrictPurgeOptionEnum.NoRestrictions;
         case "All": return RestrictPurgeOptionEnum.RestrictFirstAndLastVersionPurge;
         case "FirstAndLast": return RestrictPurgeOptionEnum.FirstAndLastVersionPurgeRestricted;
         case "Last": return RestrictPurgeOptionEnum.LastVersionPurgeRestricted;
         default: return null;
      }
   }

   // ===============================================================

   /// <summary>
   /// Import UDPs
   /// </summary>
   static void ImportPropertyDefs(XmlReader reader, Context ctx) {
      // One factory serves every property definition in the loop.
      AssignmentFactory asf = new AssignmentFactory(ctx, PropertyBehaviorName);

      while (reader.IsStartElement("PropertyDefinition")) {
         string       name    = reader.GetAttribute("Name");
         // A missing Type means String; an unknown Type gives null, already logged by
         // GetPropertyType and logged again below.
         var          type    = GetPropertyType(reader.GetAttribute("Type"), ctx);
         // Active defaults to true and BasicSearch to false; export writes them only when they
         // differ from these.
         bool active          = XmlConvert.ToBoolean(reader.GetAttribute("Active")      ?? "true");
         bool basicSearch     = XmlConvert.ToBoolean(reader.GetAttribute("BasicSearch") ?? "false");
         object defVal        = null;
         List<object> listVals = new List<object>();
         Assignments asm      = null;

         reader.ReadStartElement("PropertyDefinition");
               // Child order is fixed: assignments, then an optional Default, then any number of
               // List elements.
               asm = Support.ReadAssignments(reader, ctx);
  
                 // When the type is unknown, values are still parsed as String so the reader moves
                 // past them before the definition is rejected.
                 if (reader.IsStartElement("Default"))
                     defVal = Support.ReadPropertyValue(reader, "Default", type ?? PropertyDataTypeEnum.String);
                 while (reader.IsStartElement("List"))
                     listVals.Add(Support.ReadPropertyValue(reader, "List", type ?? PropertyDataTypeEnum.String));

         reader.ReadEndElement();

         // validate
         if (String.IsNullOrEmpty(name)) {
            ctx.addToOutputBuffer("ERROR: No property definition name");
            continue;
         }
         if (type == null) {
            ctx.addToOutputBuffer("ERROR: Bad type for property definition: " + name);
            continue;
         }
         if (asm == null) {
            ctx.addToOutputBuffer("ERROR: Bad or missing assignments for property definition: " + name);
            continue;
         }

         // The parsed assignments go both to creation and to the factory that builds the behavior
         // assignments.
         var propDef = ImportUtil.CreatePropertyDefinition(ctx, name, type.Value,
               active, basicSearch, defVal, listVals, asm);
         // A null result from creation means no assignments are applied.
         if (propDef != null)
            ImportUtil.UpdateBehaviorAssignments(
                  ctx,
                  PropertyBehaviorName,
                  propDef.Id,
                  asf.GetAllAssignments(propDef, asm));
      }
   }

   /// <summary>
   /// Parse the type string to get the type code
   /// </summary>
   /// <param name="typeStr">String to parse</param>
   static PropertyDataTypeEnum? GetPropertyType(string typeStr, Context ctx) {
      // A missing Type means String, matching export, which leaves Type out for string properties.
      if (typeStr == null) return PropertyDataTypeEnum.String;

      // Export writes prop.DataType.ToString(), so these names are the type strings import accepts
      // from it.
      switch (typeStr) {
         case "String":   return PropertyDataTypeEnum.String;
         case "Numeric":  return PropertyDataTypeEnum.Numeric;
         case "DateTime": return PropertyDataTypeEnum.DateTime;
         case "Bool":     return PropertyDataTypeEnum.Bool;
         default:
            ctx.addToOutputBuffer("ERROR: Unknown UDP type: " + typeStr);
            return null;
      }
   }

   // ===============================================================

   /// <summary>
   /// Read all sequence labels
   /// </summary>
   static List<string> ReadLabels(XmlReader reader) {
      // No Label elements gives an empty list; each label's text content is added in document
      // order.
      var labels = new List<string>();

      while (reader.IsStartElement("Label")) {
         reader.ReadStartElement("Label");
         labels.Add(reader.ReadContentAsString());
         reader.ReadEndElement();
      }

      return labels;
   }

   // ===============================================================


   /// <summary>
   /// Export all categories
   /// </summary>
   static void ExportCategories(XmlWriter writer, Context ctx) {
      // File and folder categories are always written; item and custom entity categories only when
      // Context.IsProductStream is set.
      ExportCategories(writer, ctx, ctx.GetCategories(EntityClass.Base.File).Values, "File");
      ExportCategories(writer, ctx, ctx.GetCategories(EntityClass.Base.Folder).Values, "Folder");

      if (Context.IsProductStream) {
         ExportCategories(writer, ctx, ctx.GetCategories(EntityClass.Base.Item).Values, "Item");
         ExportCategories(writer, ctx, ctx.GetCategories(EntityClass.Base.CustomEntity).Values, "CustomEntity");
      }
   }

   /// <summary>
   /// Export all categories of a given type
   /// </summary>
   static void ExportCategories(XmlWriter writer, Context ctx, IEnumerable<Category> categories, string classStr) {
      foreach (Category cat in categories) {
         // Only the first entity-class association's assignment type is written.
         var assignType = cat.EntityClassAssocs.First().AssignmentType;

         writer.WriteStartElement("CategoryDefinition");
               writer.WriteAttributeString("Class", classStr);
               writer.WriteAttributeString("Name", cat.DisplayName);
               if (!String.IsNullOrEmpty(cat.Description))
                  writer.WriteAttributeString("Description", cat.Description);
               // A color of -1 is left out; import restores it as -1.
               if (cat.Color != -1)
                  writer.WriteAttributeString("Color", XmlConvert.ToString(cat.Color));
               // A None assignment type writes no attribute.
               if (assignType != BehaviorAssignmentType.None)
                  Support.WriteAssignmentType(writer, assignType);
         writer.WriteEndElement(); // CategoryDefinition
      }
   }

   // ===============================================================

   /// <summary>
   /// Export all revision sequences
   /// </summary>
   static void ExportRevisionSeqs(XmlWriter writer, Context ctx) {
      foreach (RevisionSequence seq in ctx.RevisionSeqs.Values) {
         writer.WriteStartElement("RevisionSequence");
               writer.WriteAttributeString("Name", seq.DisplayName);

               // Labels before StartIndex are skipped. E.g. StartIndex 2 with labels A, B, C, D: A
               // sees 2 and B sees 1, both skipped, then C sees 0 and D sees -1, so only C and D
               // are written.
               int iStart = seq.Labels.StartIndex;

               foreach (string label in seq.Labels.Labels)
                  if (iStart-- <= 0) {
                     writer.WriteStartElement("Label");
                     writer.WriteString(label);
                     writer.WriteEndElement();
                  }
         writer.WriteEndElement(); // RevisionSequence
      }
   }

   /// <summary>
   /// Export all revision definitions
   /// </summary>
   private static void ExportRevisionDefs(XmlWriter writer, Context ctx) {
      AssignmentFactory asf = new AssignmentFactory(ctx, RevisionBehaviorName);

      foreach (RevisionDefinition def in ctx.RevisionDefs.Values) {
         // Only assignment classes the factory supports are counted, and a definition with none of
         // them is skipped.
         var asm = asf.GetSupportedAssignments(def, def.ID);
         if (asm.AssignmentClasses.Count == 0) continue;

         writer.WriteStartElement("RevisionDefinition");
                  writer.WriteAttributeString("Name",  def.DisplayName);
                  if (!String.IsNullOrEmpty(def.Description))
                     writer.WriteAttributeString("Description", def.Description);
                  writer.WriteAttributeString("Delimiter", def.Delimiter.ToString());
                  // Sequence ids are written as sequence names, which import turns back into
                  // sequences with Lookup.
                  writer.WriteAttributeString("PrimarySequence",
                        ctx.RevisionSeqs.ReverseLookup((seq => seq.ID == def.PrimarySchemeID)));
                  writer.WriteAttributeString("SecondarySequence",
                        ctx.RevisionSeqs.ReverseLookup((seq => seq.ID == def.SecondarySchemeID)));
                  writer.WriteAttributeString("TertiarySequence",
                        ctx.RevisionSeqs.ReverseLookup((seq => seq.ID == def.TertiarySchemeID)));

                  Support.WriteAssignments(writer, asm);
         writer.WriteEndElement(); // RevisionDefinition
      }
   }

   /// <summary>
   /// Export all lifecycle definitions
   /// </summary>
   private static void ExportLifecycleDefs(XmlWriter writer, Context ctx) {
      AssignmentFactory asf = new AssignmentFactory(ctx, LifecycleBehaviorName);

      foreach (LifeCycleDefinition def in ctx.LifecycleDefs.Values) {
         // A lifecycle definition with no supported assignment classes is skipped along with all
         // its states.
         var asm = asf.GetSupportedAssignments(def, def.Id);
         if (asm.AssignmentClasses.Count == 0) continue;

         writer.WriteStartElement("LifecycleDefinition");
                  writer.WriteAttributeString("Name",  def.DisplayName);
                  if (!String.IsNullOrEmpty(def.Description))
                     writer.WriteAttributeString("Description", def.Description);

                  // Assignments are written before the states, the order ImportLifecycleDefs reads
                  // them in.
                  Support.WriteAssignments(writer, asm);

                  foreach (LifeCycleDefinitionState state in def.States) {
                     writer.WriteStartElement("State");
                              writer.WriteAttributeString("Name",  state.DisplayName);
                              if (!string.IsNullOrEmpty(state.Description))
                                 writer.WriteAttributeString("Description", state.Description);
                              // IsReleased is always written, since import rejects a state without
                              // it.
                              writer.WriteAttributeString("IsReleased", XmlConvert.ToString(state.IsReleasedState));
                              if (state.IsDefault)
                                 writer.WriteAttributeString("IsDefault", XmlConvert.ToString(state.IsDefault));

                              // Mirrors ReadPurgeOptions; a value outside these four writes no
                              // PurgeRestrictions attribute.
                              switch ((RestrictPurgeOptionEnum)state.RestrictPurgeOption) {
                                 case RestrictPurgeOptionEnum.NoRestrictions:
                                    writer.WriteAttributeString("PurgeRestrictions", "None");
                                    break;
                                 case RestrictPurgeOptionEnum.RestrictFirstAndLastVersionPurge:
                                    writer.WriteAttributeString("PurgeRestrictions", "All");
                                    break;
                                 case RestrictPurgeOptionEnum.FirstAndLastVersionPurgeRestricted:
                                    writer.WriteAttributeString("PurgeRestrictions", "FirstAndLast");
                                    break;
                                 case RestrictPurgeOptionEnum.LastVersionPurgeRestricted:
                                    writer.WriteAttributeString("PurgeRestrictions", "Last");
                                    break;
                              }

                              // The ACL is fetched per state only when state-based security is on.
                              // Otherwise the State has no children and is written as an empty
                              // element, which import reads through its IsEmptyElement branch.
                              if (state.UseStateBasedSecurity) {
                                 StateACL acl = ctx.LifecycleService.GetStateACLByLifeCycleStateId(state.Id);
                                 Support.WriteACL(writer, ctx, acl);
                              }

                     writer.WriteEndElement(); // State
                  }

         writer.WriteEndElement(); // LifecycleDefinition
      }
   }

   /// <summary>
   /// Export all property definitions
   /// </summary>
   private static void ExportPropertyDefs(XmlWriter writer, Context ctx) {
      AssignmentFactory asf = new AssignmentFactory(ctx, PropertyBehaviorName);

      foreach (Connectivity.Core.Objects.PropertyDefinition prop in ctx.PropertyDefs.Values) {
         // Image properties and system properties are never exported.
         if ((PropertyDataTypeEnum)prop.DataType == PropertyDataTypeEnum.Image) continue;
         if (prop.IsSystem) continue;
         var asm = asf.GetSupportedAssignments(prop);
         // Properties with no supported assignment classes are skipped, before the service call
         // below.
         if (asm.AssignmentClasses.Count == 0) continue;

         // One service call per exported property fetches its list values, which this property
         // object does not carry.
         var propInfo = ctx.PropertyService.GetPropertyDefinitionInfosByIds(null, new long[] { prop.Id }).First();

         writer.WriteStartElement("PropertyDefinition");
                  writer.WriteAttributeString("Name",   prop.DisplayName);
                  // String is left out because import treats a missing Type as String.
                  if ((PropertyDataTypeEnum)prop.DataType != PropertyDataTypeEnum.String)
                     writer.WriteAttributeString("Type", prop.DataType.ToString());
                  if (!prop.Active)
                     writer.WriteAttributeString("Active", "false");
                  if (prop.BasicSearch)
                     writer.WriteAttributeString("BasicSearch", "true");

                  // Assignments are written before Default and List, the order ImportPropertyDefs
                  // reads them in.
                  Support.WriteAssignments(writer, asm);

                  if (prop.DefaultValue != null) {
                     writer.WriteStartElement("Default");
                              // WriteValue converts the typed value to XML text, which import
                              // parses back using the declared type.
                              writer.WriteValue(prop.DefaultValue);
                     writer.WriteEndElement();
                  }

                  // Each list value gets its own List element, in the order the service returned
                  // them.
                  if (propInfo.ListValues != null)
                     foreach (object item in propInfo.ListValues) {
                        writer.WriteStartElement("List");
                                 writer.WriteValue(item);
                        writer.WriteEndElement();
                     }
         writer.WriteEndElement();
      }
   }
}

}
