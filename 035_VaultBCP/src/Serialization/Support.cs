/*
 * Static helpers read and write the XML fragments shared by package entries: creation data,
 * lifecycle state, behavior assignments, ACLs, UDPs, file associations, container links and icons.
 * Each Read method expects the reader on a given element and moves it past that element. It turns
 * names into Vault ids through lookups on the Context and reports bad input to the context's
 * output buffer, mostly returning null instead of throwing. Write methods map ids back to names
 * through the same Context and use the attribute defaults that the Read side assumes, such as
 * omitted AssignmentType meaning Enabled and omitted NeedsResolution meaning true. Icons also
 * touch the file system, in an icons folder under the package directory.
 */
using System;
using System.Linq;

using Vault = Autodesk.Connectivity.WebServices;
using ACET = Autodesk.Connectivity.WebServices.Acet;
using ACW = Autodesk.Connectivity.WebServices;
using ACTW = Autodesk.Connectivity.WebServices.Tools;

namespace VaultBCP.Serialization
{
   using System.Collections.Generic;
   using System.IO;
   using System.Xml;

   using COREB = Connectivity.Core.Behaviors.Objects;
   using COREO = Connectivity.Core.Objects;
   using CSP = Connectivity.ContentSourceProperties.Currency;
   using DAO = Connectivity.Document.Objects;

   internal class Support
   {
      /// <summary>Custom objects fetched per page on export.</summary>
      public const int CUSTOMENT_PAGE_SIZE = 100;

      /// <summary>
      /// This is evaluated once, when the type initializes, from Context.IsProductStream. A product
      /// stream allows Folder, File, Item and CustomEntity; otherwise only Folder and File are
      /// allowed. ToEntityClassBaseId gates Item and CustomEntity on the same flag.
      /// </summary>
      public static String[] supportedLinkClasses =
         Context.IsProductStream ?
            new String[] { COREO.EntityClass.Base.Folder, COREO.EntityClass.Base.File, COREO.EntityClass.Base.Item, COREO.EntityClass.CustomEntity } :
            new String[] { COREO.EntityClass.Base.Folder, COREO.EntityClass.Base.File };

      /// <summary>
      /// String for outputting a revision attribute.
      /// </summary>
      /// <param name="revisionattr"></param>
      /// <returns></returns>
      public static String LogRevisionAttr(File.RevisionAttr revisionattr)
      {
         // A null revision gives an empty string instead of an exception.
         if (revisionattr == null) { return ""; }

         return String.Format("Revision {0} will be imported on definition {1}",
                                 revisionattr.Label,
                                 revisionattr.Definition.DisplayName);
      }

      public static String LogCOREBCategory(COREB.Category category)
      {
         if (category == null) { return ""; }

         return String.Format("Category {0}", category.DisplayName);
      }


      /// <summary>
      /// These two helpers only format messages; they read nothing from Vault.
      /// </summary>
      public static string LogVersionNum(int versionNum)
      {
         return string.Format("Version Number {0} will be imported", versionNum);
      }

      public static string LogVersionNumAlreadyImported(int versionNum)
      {
         return string.Format("Version Number {0} already exists", versionNum);
      }

      #region Read

      public static CreateData ReadCreateData(XmlReader reader, Context ctx)
      {
         // When the element is missing, the reader is left where it is, so the caller's next read
         // starts on the same node.
         if (!reader.IsStartElement("Created")) {
            ctx.addToOutputBuffer("ERROR: No create information");
            return null;
         }

         // Attributes are captured before Skip, because Skip moves the reader past the element and
         // its attributes.
         String userName = reader.GetAttribute("User");
         String dateStr = reader.GetAttribute("Date");

         // The element is skipped before validation, so every error path below still leaves the
         // reader after Created, ready for the next sibling.
         reader.Skip();

         if (String.IsNullOrEmpty(userName)) {
            ctx.addToOutputBuffer("ERROR: No create user");
            return null;
         }

         if (String.IsNullOrEmpty(dateStr)) {
            ctx.addToOutputBuffer("ERROR: No create date");
            return null;
         }

         //
         // Convert pieces to Vault types
         //

         Nullable<long> userId = ctx.LookupUsergroup(userName);
         if (!userId.HasValue) {
            ctx.addToOutputBuffer("ERROR: Create user doesn't exist: " + userName);
            return null;
         }

         Nullable<DateTime> date = null;
         // The date is parsed in UTC mode, which matches WriteCreateData. Any parse failure
         // becomes an error message and a null result rather than an exception.
         try {
            date = XmlConvert.ToDateTime(dateStr, XmlDateTimeSerializationMode.Utc);
         }
         catch (Exception) {
            ctx.addToOutputBuffer("ERROR: Create date is invalid: " + dateStr);
            return null;
         }

         return new CreateData { UserId = userId.Value, Date = date.Value };
      }

      
      public static LCStateUsage ReadState(XmlReader reader, Context ctx)
      {
         // A missing State gives an empty LCStateUsage, not null. Callers can tell "no lifecycle"
         // (empty object) apart from "bad lifecycle data" (null).
         if (!reader.IsStartElement("State")) {
            return new LCStateUsage();
         }

         String defName     = reader.GetAttribute("Definition");
         String defStateName = reader.GetAttribute("Name");

         reader.Skip();

         if (String.IsNullOrEmpty(defName)) {
            ctx.addToOutputBuffer("ERROR: No Lifecycle definition");
            return null;
         }

         if (String.IsNullOrEmpty(defStateName)) {
            ctx.addToOutputBuffer("ERROR: No state name");
            return null;
         }

         //
         // Convert pieces to Vault types
         //

         COREB.LifeCycleDefinition def = ctx.LifecycleDefs.Lookup(defName);
         if (def == null) {
            ctx.addToOutputBuffer("ERROR: Lifecycle definition doesn't exist: " + defName);
            return null;
         }

         // The state name is looked up only within the resolved definition, so a name that exists
         // only under another definition counts as missing.
         COREB.LifeCycleDefinitionState state = def.FindState(defStateName);
         if (state == null) {
            ctx.addToOutputBuffer("ERROR: State doesn't exist: " + defStateName);
            return null;
         }

         return new LCStateUsage(def, state);
      }


      /// <summary>
      /// Consecutive Assignment siblings are read until another element appears. An assignment
      /// whose class fails to resolve still has its Category children consumed, so the reader stays
      /// in step with the document.
      /// </summary>
      public static Assignments ReadAssignments(XmlReader reader, Context ctx)
      {
         Assignments assignments = new Assignments();

         while (reader.IsStartElement("Assignment")) {
            String classStr      = reader.GetAttribute("Class");
            String packageClass  = ReadAssignmentClass(classStr, ctx);
            if (packageClass != null) {
               assignments.AddAssignment(packageClass);
            }

            // An empty element has no end tag, so ReadStartElement/ReadEndElement would fail; Skip
            // consumes it instead.
            if (reader.IsEmptyElement) {
               reader.Skip();
               continue;
            }

            reader.ReadStartElement("Assignment");

            // Each ReadAssignmentCategory call skips its element, so this loop always advances and
            // ends at the first non-Category node.
            while (reader.IsStartElement("Category")) {
               COREB.BehaviorAssignmentType assignment;
               COREB.Category category = ReadAssignmentCategory(reader, ctx, packageClass, out assignment);
               if (category != null) {
                  assignments.AddAssignmentCategory(packageClass, category, assignment);
               }
            }

            reader.ReadEndElement();
         }

         return assignments;
      }

      static COREB.Category ReadAssignmentCategory(XmlReader reader, Context ctx, String ecBaseId, 
         out COREB.BehaviorAssignmentType assign_result)
      {
         // Every failure path leaves the out value as Disabled; only a fully resolved category
         // gets the parsed type.
         assign_result = COREB.BehaviorAssignmentType.Disabled;

         String categoryName = reader.GetAttribute("Name");
         // A missing AssignmentType attribute defaults to "Enabled", which is why WriteAssignments
         // omits the attribute for enabled categories.
         var enabled  = ReadAssignmentType(reader, "Enabled", ctx);
         reader.Skip();

         // A null class was already reported by ReadAssignmentClass, so the category is dropped
         // without a second message.
         if (ecBaseId == null)           { return null; }

         if (String.IsNullOrEmpty(categoryName)) {
            ctx.addToOutputBuffer("ERROR: Missing assignment category name");
            return null;
         }

         // An unknown type produces two messages: one from ReadAssignmentType and this one with
         // the category name.
         if (!enabled.HasValue) {
            // We warn before reaching this code.
            ctx.addToOutputBuffer("ERROR: Invalid assignment type for category: " + categoryName);
            return null;
         }

         // Categories are looked up per entity class, so the same name can resolve differently, or
         // not at all, for File and Folder.
         COREB.Category category = ctx.GetCategories(ecBaseId).Lookup(categoryName);

         if (category == null) {
            ctx.addToOutputBuffer("ERROR: Invalid assignment category: " + categoryName);
            return null;
         }

         assign_result = enabled.Value;
         return category;
      }

      static String ReadAssignmentClass(String classStr, Context ctx)
      {
         if (String.IsNullOrEmpty(classStr)) {
            ctx.addToOutputBuffer("ERROR: assignment is missing class");
            return null;
         }

         // For example, "Item" on a non-product stream maps to null and is reported as an invalid
         // class, just like an unknown string.
         String ecBaseId = ToEntityClassBaseId(classStr);
         if (ecBaseId == null) {
            ctx.addToOutputBuffer(String.Format("ERROR: Invalid assignment class '{0}'", classStr));
            return null;
         }

         return ecBaseId;
      }

      public static ICollection<COREO.ACE> ReadACL(XmlReader reader, Context ctx)
      {
         // No ACL element gives null, while an empty <ACL/> gives an empty list. The two cases
         // stay distinguishable to callers.
         if (!reader.IsStartElement("ACL")) { return null; }

         var entries = new List<COREO.ACE>();

         if (reader.IsEmptyElement) {
            reader.Skip();
            return entries;
         }

         reader.ReadStartElement("ACL");

         while (reader.IsStartElement("ACE")) {
            // ReadACE returns null for an entry it cannot resolve, and that value is added as is.
            // The list therefore holds one element per ACE element read.
            entries.Add(ReadACE(reader, ctx));
         }

         reader.ReadEndElement();
         return entries;
      }

      public static UDPs ReadUDPs(XmlReader reader, Context ctx, String baseEntityClass)
      {
         UDPs udps = new UDPs();

         // After any UDP fails, udps stays null for the rest of the loop, but the remaining UDP
         // elements are still consumed. The result is all-or-nothing, and the reader ends after
         // the last UDP.
         while (reader.IsStartElement("UDP")) {
            String name = reader.GetAttribute("Name");

            Object value = null;
            var propdef = ResolvePropertyDefinition(ctx, name, baseEntityClass);
            if (propdef == null) { udps = null; }

            try {
               // When the definition is unknown, the value is still read as a String so the
               // element is consumed. For a Numeric definition, "3.5" becomes the double 3.5.
               value = ReadPropertyValue(reader, "UDP", propdef != null ? (CSP.PropertyDataTypeEnum)propdef.DataType : CSP.PropertyDataTypeEnum.String);
            }
            catch (Exception e) {
               ctx.addToOutputBuffer("ERROR: Cannot read UDP value: " + e.Message);
               udps = null;
            }
            
            if (udps != null) {
               udps.Add(new UDP(name, value, propdef.Id));
            }
         }

         return udps;
      }

      public static ICollection<PackageAssociation> ReadAssociations(XmlReader reader, Context ctx)
      {
         var res = new List<PackageAssociation>();

         // Like ReadUDPs, this is all-or-nothing: one bad association nulls the result, yet later
         // Association elements are still read and skipped.
         while (reader.IsStartElement("Association")) {
            var assoc = new PackageAssociation();

            assoc.ChildPackageId = reader.GetAttribute("ChildId");
            assoc.Source = reader.GetAttribute("Source");
            assoc.RefId = reader.GetAttribute("RefId");
            // A missing NeedsResolution counts as true; WriteAssociations only ever writes
            // "false". A value XmlConvert.ToBoolean cannot parse throws out of this method instead
            // of being reported.
            assoc.NeedsResolution = XmlConvert.ToBoolean(reader.GetAttribute("NeedsResolution") ?? "true");

            if (String.IsNullOrEmpty(assoc.ChildPackageId)) {
               ctx.addToOutputBuffer("ERROR: No ChildId for association");
               res = null;
            }

            // A missing Type means Dependency. Only the two exact strings below are accepted.
            var assocType = reader.GetAttribute("Type") ?? "Dependency";
            switch (assocType) {
            case "Dependency":
               assoc.Type = DAO.AssociationTypeEnum.Dependency;
               break;
            case "Attachment":
               assoc.Type = DAO.AssociationTypeEnum.Attachment;
               break;
            default:
               ctx.addToOutputBuffer("ERROR: Invalid Type for association");
               res = null;
               break;
            }

            // The attributes are all captured above, so the element can be skipped regardless of
            // which checks failed.
            reader.Skip();

            if (res != null) {
               res.Add(assoc);
            }
         }

         return res;
      }

      public static List<PackageReference> ReadLinks(XmlReader reader, Context ctx, String parentName)
      {
         List<PackageReference> res = new List<PackageReference>();

         while (reader.IsStartElement("Link")) {

            // With no parent name, links are consumed and ignored, and the result is an empty list
            // rather than null.
            if (parentName == null) {
               reader.Skip();
               continue;
            }

            var link = new PackageReference();

            link.ChildPackageId = reader.GetAttribute("TargetId");

            reader.Skip();

            // Unlike associations, a bad link drops only itself; valid links before and after it
            // are kept.
            if (String.IsNullOrEmpty(link.ChildPackageId)) {
               ctx.addToOutputBuffer("ERROR: Missing target for link in container: " + parentName);
               continue;
            }

            res.Add(link);
         }

         return res;
      }

      
      public static Object ReadPropertyValue(XmlReader reader, String elementName, CSP.PropertyDataTypeEnum dataType)
      {
         // An empty element such as <UDP/> gives null, and the reader moves past it.
         if (reader.IsEmptyElement) {
            reader.Skip();
            return null;
         }

         // elementName must match the current element, or ReadStartElement throws.
         reader.ReadStartElement(elementName);

         Object value;
         try {
            // Only Boolean, DateTime and Numeric get typed reads; every other type, Blob included,
            // comes back as a string. Numeric is always returned as a double.
            switch (dataType) {
            case CSP.PropertyDataTypeEnum.Boolean:
               value = reader.ReadContentAsBoolean();
               break;
            case CSP.PropertyDataTypeEnum.DateTime:
               value = reader.ReadContentAsDateTime();
               break;
            case CSP.PropertyDataTypeEnum.Numeric:
               value = reader.ReadContentAsDouble();
               break;
            default:
               value = reader.ReadContentAsString();
               break;
            }
         }
         finally {
            // The end tag is read in finally, so a successful read leaves the reader after the
            // element. A conversion exception still propagates to the caller, which in ReadUDPs
            // becomes an error message.
            reader.ReadEndElement();
         }

         return value;
      }

      #region Helpers

      static COREO.PropertyDefinition ResolvePropertyDefinition(Context ctx, String name, String baseEntityClass)
      {
         if (String.IsNullOrEmpty(name)) {
            ctx.addToOutputBuffer("ERROR: No UDP name");
            return null;
         }

         // The lookup uses the name alone.
         COREO.PropertyDefinition propDef = ctx.PropertyDefs.Lookup(name);
         if (propDef == null) {
            ctx.addToOutputBuffer("ERROR: Property definition for UDP not found: " + name);
            return null;
         }

         return propDef;
      }


      static COREO.ACE ReadACE(XmlReader reader, Context ctx)
      {
         String userName = reader.GetAttribute("User");
         String readStr  = reader.GetAttribute("Read");
         String writeStr = reader.GetAttribute("Write");
         String delStr   = reader.GetAttribute("Delete");

         // Skipping after capturing the attributes keeps the reader moving even when the user
         // cannot be resolved.
         reader.Skip();

         if (String.IsNullOrEmpty(userName)) {
            ctx.addToOutputBuffer("ERROR: No ACE user");
            return null;
         }

         //
         // Convert pieces to Vault types
         //
         Nullable<Int64> userId = ctx.LookupUsergroup(userName);
         if (userId == null) {
            ctx.addToOutputBuffer("ERROR: ACE user doesn't exist: " + userName);
            return null;
         }

         // Each permission attribute is optional and adds an entry only when present, so an ACE
         // carries zero to three permissions. For example, Read="true" Delete="false" gives two
         // entries.
         List<COREO.AccessPermission> perms = new List<COREO.AccessPermission>();
         if (readStr != null) {
            perms.Add(new COREO.AccessPermission( (Int64)ACW.AccessType.Read, XmlConvert.ToBoolean(readStr) ));
         }
         if (writeStr != null) {
            perms.Add(new COREO.AccessPermission( (Int64)ACW.AccessType.Write, XmlConvert.ToBoolean(writeStr) ));
         }
         if (delStr != null) {
            perms.Add(new COREO.AccessPermission( (Int64)ACW.AccessType.Delete, XmlConvert.ToBoolean(delStr) ));
         }

         return new COREO.ACE(userId.Value, perms);
      }

      public static Nullable<COREB.BehaviorAssignmentType> ReadAssignmentType(XmlReader reader, String defaultType, Context ctx)
      {
         // defaultType applies only when the attribute is absent; a present but unknown value is
         // reported and gives null.
         String enabled = reader.GetAttribute("AssignmentType") ?? defaultType;
         switch (enabled) {
         case "Enabled":
            return COREB.BehaviorAssignmentType.Enabled;
         case "Disabled":
            return COREB.BehaviorAssignmentType.Disabled;
         // The XML word "Default" corresponds to Optional, and WriteAssignmentType maps Optional
         // back to "Default".
         case "Default":
            return COREB.BehaviorAssignmentType.Optional;
         }

         ctx.addToOutputBuffer(String.Format("ERROR: Unknown assignment type: '{0}'", enabled));
         return null;
      }
      #endregion

      #endregion


      #region Write

      public static void WriteCreateData(XmlWriter writer, String userName, DateTime date)
      {
         writer.WriteStartElement("Created");
         writer.WriteAttributeString("User", userName);
         // The date is written in UTC mode so that ReadCreateData, which parses in UTC mode, gets
         // the same instant back.
         writer.WriteAttributeString("Date", XmlConvert.ToString(date, XmlDateTimeSerializationMode.Utc));
         writer.WriteEndElement();
      }


      public static void WriteAssignments(XmlWriter writer, Assignments assignments)
      {
         foreach(String pkgClass in assignments.AssignmentClasses) {
            String ecClassStr = FromEntityClassBaseId(pkgClass);
            // A class with no XML name is skipped together with all its categories.
            if (ecClassStr == null) { continue; }

            writer.WriteStartElement("Assignment");
            writer.WriteAttributeString("Class", ecClassStr);

            foreach(Assignments.CategoryAssignment category in assignments.GetAssignmentCategories(pkgClass)) {
               writer.WriteStartElement("Category");
                  writer.WriteAttributeString("Name", category.Category.DisplayName);

                  // Enabled is left implicit because the reader defaults a missing AssignmentType
                  // to Enabled.
                  if (category.AssignmentType != COREB.BehaviorAssignmentType.Enabled) {
                     WriteAssignmentType(writer, category.AssignmentType);
                  }

               writer.WriteEndElement();
            }

            writer.WriteEndElement();
         }
      }

      public static void WriteAssignmentType(XmlWriter writer, COREB.BehaviorAssignmentType assignment)
      {
         // Values other than the three handled here write no attribute at all.
         switch (assignment) {
         case COREB.BehaviorAssignmentType.Enabled:
            writer.WriteAttributeString("AssignmentType", "Enabled");
            break;
         case COREB.BehaviorAssignmentType.Disabled:
            writer.WriteAttributeString("AssignmentType", "Disabled");
            break;
         case COREB.BehaviorAssignmentType.Optional:
            writer.WriteAttributeString("AssignmentType", "Default");
            break;
         }
      }

      public static void WriteLCState(XmlWriter writer, Context ctx, COREB.EntityLifeCycleInfo lcInfo)
      {
         // A definition id of zero or less means no lifecycle, and no State element is written;
         // ReadState then returns an empty LCStateUsage.
         if (lcInfo.LifeCycleDefId <= 0) { return; }

         // First throws if the context holds no definition with this id; the state is matched by
         // id within that definition.
         var def  = ctx.LifecycleDefs.Values.First(lc => lc.Id == lcInfo.LifeCycleDefId);
         var state = def.States.FirstOrDefault(ste => ste.Id == lcInfo.LifeCycleStateId);

         writer.WriteStartElement("State");
            writer.WriteAttributeString("Definition", def.DisplayName);
            writer.WriteAttributeString("Name",      state.DisplayName);
         writer.WriteEndElement();
      }

      public static void WriteLCState(XmlWriter writer, Context ctx, DAO.FileLifeCycleInfo lcinfo)
      {
         if (lcinfo.LifeCycleDefId <= 0) { return; }

         var def = ctx.LifecycleDefs.Values.First(lc => lc.Id == lcinfo.LifeCycleDefId);
         // The state is matched by the name recorded for this file revision (case-sensitive
         // String.Compare) before falling back to the id below.
         var state = def.States.FirstOrDefault(ste => String.Compare(ste.DisplayName, lcinfo.LifeCycleStateName) == 0);

         if (state == null) {
            // The fallback uses the state id. The warning goes to both the output buffer and an
            // XML comment, so the written package records the substitution.
            state = def.States.First(ste => ste.Id == lcinfo.LifeCycleStateId);

            String msg = String.Format(
               "WARNING: Could not resolve historical state name: '{0}'. Using final state for the revision",
               lcinfo.LifeCycleStateName);
            ctx.addToOutputBuffer(msg);

            writer.WriteComment(msg);
         }

         writer.WriteStartElement("State");
         writer.WriteAttributeString("Definition", def.DisplayName);
         writer.WriteAttributeString("Name",       state.DisplayName);
         writer.WriteEndElement();
      }

      public static void WriteACL(XmlWriter writer, Context ctx, COREB.StateACL acl)
      {
         if (acl == null) { return; }

         // Each StateACL entry is converted into an ACE built from its user id and permission
         // list, so both ACL shapes share one writer.
         WriteACL(writer, ctx, acl.ACLEntries.Select(acle => new COREO.ACE(acle.UserId, acle.Permission.Permissions.Cast<COREO.AccessPermission>().ToList())));
      }

      public static void WriteACL(XmlWriter writer, Context ctx, COREO.ACL acl)
      {
         if (acl == null) { return; }

         WriteACL(writer, ctx, acl.Entries);  
      }


      static void WriteACL(XmlWriter writer, Context ctx, IEnumerable<COREO.ACE> aclEntries)
      {
         // An ACL element is written even when there are no entries, which ReadACL reads back as
         // an empty list.
         writer.WriteStartElement("ACL");

         foreach(COREO.ACE ace in aclEntries) {
            Nullable<Boolean> read, write, delete;
            ace.Flags(out read, out write, out delete);

            writer.WriteStartElement("ACE");

            // User ids are turned back into names so ReadACE can resolve them with LookupUsergroup
            // on import.
            writer.WriteAttributeString("User", ctx.ReverseLookupUsergroup(ace.UserGroupId));

            // Only flags that have a value become attributes; an unset flag comes back from
            // ReadACE as no permission entry for that access type.
            if (read.HasValue)      { writer.WriteAttributeString("Read",   XmlConvert.ToString(read.Value)); }
            if (write.HasValue)     { writer.WriteAttributeString("Write",  XmlConvert.ToString(write.Value)); }
            if (delete.HasValue)    { writer.WriteAttributeString("Delete", XmlConvert.ToString(delete.Value)); }

            writer.WriteEndElement();
         }

         writer.WriteEndElement();
      }


      public static void WriteUDPs(XmlWriter writer, Context ctx, IEnumerable<COREO.PropertyInstance> insts)
      {
         foreach (COREO.PropertyInstance inst in insts)
         {
            // Null values, empty strings and Blob properties are not written, so they do not
            // appear on import.
            if (inst.Value == null)                        { continue; }
            if (inst.Value as String == String.Empty)      { continue; }
            if ((CSP.PropertyDataTypeEnum)inst.ValueType == CSP.PropertyDataTypeEnum.Blob)  { continue; }

            writer.WriteStartElement("UDP");
            // The name comes from a reverse lookup of the definition id, and ReadUDPs resolves it
            // again by name.
            writer.WriteAttributeString("Name", ctx.PropertyDefs.ReverseLookup(udp => udp.Id == inst.PropertyDefinitionId));
            // WriteValue writes typed values in XML schema format, which the ReadContentAs calls
            // in ReadPropertyValue parse.
            writer.WriteValue(inst.Value);
            writer.WriteEndElement();
         }
      }


      public static void WriteAssociations(XmlWriter writer, Context ctx, DAO.File iteration, IEnumerable<DAO.FileAssociation> associations)
      {
         foreach (DAO.FileAssociation assoc in associations) {

            // Only associations that start from this iteration are written; the rest of the
            // collection is ignored.
            if (assoc.FromId != iteration.IterationId) { continue; }

            writer.WriteStartElement("Association");

            // Attributes
            writer.WriteAttributeString("ChildId", GetUniqueAssociationId(assoc.ChildFile));

            if (!String.IsNullOrEmpty(assoc.Source))  { writer.WriteAttributeString("Source", assoc.Source); }
            if (!String.IsNullOrEmpty(assoc.RefId))   { writer.WriteAttributeString("RefId", assoc.RefId); }

            // NeedsResolution is written only as "false", when the vault path did not change;
            // leaving it out means true on import.
            if (!assoc.VaultPathChanged) {
               writer.WriteAttributeString("NeedsResolution", "false");
            }

            // Any type other than Attachment is written as Dependency.
            writer.WriteAttributeString("Type", assoc.AssociationType == DAO.AssociationTypeEnum.Attachment ? "Attachment" : "Dependency");

            writer.WriteEndElement();
         }
      }

      public static String GetUniqueAssociationId(DAO.File iteration)
      {
         return GetUniqueAssociationId(iteration.IterationId);
      }
      public static String GetUniqueAssociationId(DAO.Folder folder)
      {
         return GetUniqueAssociationId(folder.FolderId);
      }
      public static String GetUniqueAssociationId(long entityId)
      {
         // For example, iteration id 42 becomes "_42", the form ReadAssociations and ReadLinks
         // receive as ChildId or TargetId.
         return "_" + entityId;
      }


      #region Helpers

      /// <summary>
      /// This is the inverse of ToEntityClassBaseId. Writing does not depend on the product stream
      /// flag, so Item and CustomEntity are always written but read back only on a product stream.
      /// </summary>
      public static String FromEntityClassBaseId(String ecBaseId)
      {
         if (ecBaseId == COREO.EntityClass.Base.File)            { return "File"; }
         if (ecBaseId == COREO.EntityClass.Base.Folder)          { return "Folder"; }
         if (ecBaseId == COREO.EntityClass.Base.Item)            { return "Item"; }
         if (ecBaseId == COREO.EntityClass.Base.ItemRefDesMaster){ return "ItemRefDesMaster"; }
         if (ecBaseId == COREO.EntityClass.Base.CustomEntity)    { return "CustomEntity"; }

         return null;
      }

      public static String ToEntityClassBaseId(String packageClass)
      {
         switch (packageClass) {
         case "Folder":           return COREO.EntityClass.Base.Folder;
         case "File":             return COREO.EntityClass.Base.File;
         // Item and CustomEntity resolve only on a product stream; otherwise they give null, the
         // same as an unknown class.
         case "Item":             return Context.IsProductStream ? COREO.EntityClass.Base.Item : null;
         case "ItemRefDesMaster": return COREO.EntityClass.Base.ItemRefDesMaster;
         case "CustomEntity": return
            Context.IsProductStream ? COREO.EntityClass.Base.CustomEntity : null;
         }

         return null;
      }
      #endregion

      #endregion

      internal static byte[] ReadIcon(XmlReader reader, Context ctx)
      {
         if (!reader.IsStartElement("Icon")) { return null; }

         byte[] cedIco = null;
         try
         {
            String relaPath = reader.GetAttribute("Path");
            // Both paths go through GetFullPath, so ".." segments are resolved before the
            // containment check below.
            String baseDir = System.IO.Path.GetFullPath(ctx.PackageDir.FullName);
            String absPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, relaPath));

            // The element is skipped before the check, so a rejected path still leaves the reader
            // after Icon.
            reader.Skip();

            // A trailing separator is appended so that a sibling folder sharing the name's start,
            // such as pkg-old next to pkg, does not pass the prefix test.
            String basePrefix = baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())
               ? baseDir
               : baseDir + System.IO.Path.DirectorySeparatorChar;
            if (!absPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
               ctx.addToOutputBuffer("ERROR: Icon path is outside the package folder: " + relaPath);
               return null;
            }

            using (Stream stream = new System.IO.FileStream(absPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
               // The buffer is sized from the stream length and then filled one byte at a time
               // until ReadByte returns -1.
               cedIco = new byte[stream.Length];
               int iByte = -1;
               int index = 0;

               while ((iByte = stream.ReadByte()) != -1)
               {
                  cedIco[index++] = (byte)iByte;
               }
            }
         }
         catch (System.IO.IOException e) {
            // Only IOException is handled here; it is logged with its full text, and the icon
            // comes back as null.
            ctx.addToOutputBuffer("ERROR: Exception in reading icon:");
            ctx.addToOutputBuffer(e.ToString());
            cedIco = null;
         }
         return cedIco;
      }


      internal static void WriteIcon(XmlWriter writer, Context ctx, byte[] cedIco, long cedId)
      {
         // Icons go into an icons subfolder of the package directory, which is created on first
         // use.
         String packageDir = ctx.PackageDir.FullName;
         String iconDir = "icons";
         String iconDirAbs = System.IO.Path.Combine(packageDir, iconDir);

         if (!System.IO.Directory.Exists(iconDirAbs))
         {
            System.IO.Directory.CreateDirectory(iconDirAbs);
         }

         // For example, cedId 7 gives icon-7.ico, and the Path attribute becomes icons/icon-7.ico
         // (with the platform separator), relative to the package directory, which is where
         // ReadIcon resolves it.
         String icoFileName = String.Format("{0}-{1}.{2}", "icon", cedId, "ico");
         String icoPathAbs = System.IO.Path.Combine(iconDirAbs, icoFileName);

         try
         {
            // File.Create overwrites an existing file with the same id.
            using (System.IO.FileStream fs = System.IO.File.Create(icoPathAbs))
            {
               fs.Write(cedIco, 0, cedIco.Length);
            }

            // The Icon element is written only after the file is saved, so a failed write leaves
            // no reference to a missing file.
            writer.WriteStartElement("Icon");
            writer.WriteAttributeString("Path",
               System.IO.Path.Combine(iconDir, icoFileName));
            writer.WriteEndElement();

         }
         catch(System.IO.IOException e)
         {
            ctx.addToOutputBuffer("ERROR: Exception in writing icon:");
            ctx.addToOutputBuffer(e.ToString());
         }
      }


   }
}
