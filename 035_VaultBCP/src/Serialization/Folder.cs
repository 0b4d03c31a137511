/*
 * Reads and writes the Folder elements of a package, recursing through the folder tree. Export
 * writes a folder's attributes, then its create data, ACL, lifecycle state and properties, then
 * its subfolders, files and links. Import reads the same parts in that order, so the two sides
 * must stay in step. Import logs problems with a folder's data and passes the combined result to
 * ctx.ProcessingAssert around the creation step. In both directions, ctx.OnProcessFolder is called
 * only after the whole subtree is done.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using Connectivity.BCP.Platform;
using Connectivity.Core;
using Connectivity.Core.Services;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Util;
using Connectivity.Document.FileStore;
using Connectivity.Core.Security;
using Connectivity.Core.Local;
using System.Collections.Generic;
using VaultBCP.Vault;
using Connectivity.Core.Security.Utilities;
using System.Security.AccessControl;

namespace VaultBCP.Serialization
{

  public static class Folder
  {

    #region Import

    public static void Import(Connectivity.Document.Objects.Folder parent, XmlReader reader, VaultBCP.Serialization.Context ctx)
    {
      string name = reader.GetAttribute("Name");
      string islib = reader.GetAttribute("IsLibrary");
      string category = reader.GetAttribute("Category");
      string id = reader.GetAttribute("Id");
      // An absent IsLibrary means false. XmlConvert accepts only "true", "false", "1" or "0" and
      // throws on anything else.
      bool isLibrary = (islib == null) ? false : XmlConvert.ToBoolean(islib);
      // An absent Category maps to the context's null category. A named category is looked up
      // among folder categories, and a failed lookup is reported below.
      Category folderCategory = (category == null) ? ctx.NullCategory : ctx.GetCategories(Connectivity.Core.Objects.EntityClass.Base.Folder).Lookup(category);

      // Problems found here are only logged. Processing goes on, and these checks are gathered in
      // the ProcessingAssert below.
      if (String.IsNullOrEmpty(name))
        ctx.addToOutputBuffer("ERROR: Missing folder name");

      if (name != null && name.EndsWith("."))
      {
        // Strips every trailing period, so "Plans.." becomes "Plans".
        while (name.EndsWith("."))
          name = name.Substring(0, name.Length - 1);

        ctx.addToOutputBuffer(String.Format("WARNING: Folder name ending in a period. Changing to {0}", name));
      }

      if (folderCategory == null)
      {
        ctx.addToOutputBuffer("ERROR: Invalid folder category: " + category);
      }

      // The attributes are read first because ReadStartElement moves past the start tag.
      reader.ReadStartElement("Folder");

      // These four reads must follow the order in which Export writes them: create data, ACL,
      // state, then properties.
      CreateData cdata = Support.ReadCreateData(reader, ctx);
      if (cdata == null)
        ctx.addToOutputBuffer("ERROR: Failed to load create data for folder: " + name);

      var acl = Support.ReadACL(reader, ctx);
      LCStateUsage state = Support.ReadState(reader, ctx);
      if (state == null)
        ctx.addToOutputBuffer("ERROR: Failed to load lifecycle state data for folder: " + name);

      UDPs udpdefs = Support.ReadUDPs(reader, ctx, Connectivity.Core.Objects.EntityClass.Base.Folder);
      IDictionary<long, object> udps = null;
      if (udpdefs != null)
        udps = udpdefs.GetResultsView();

      ImportUtil.BCPFolder newFolder;
      using (ctx.ProcessingAssert(name != null && cdata != null && folderCategory != null && udpdefs != null && state != null))
      {
        newFolder = ImportUtil.AddFolder(ctx, parent, name, isLibrary, cdata, folderCategory, udps, id, state);

        using (ctx.ProcessingAssert(newFolder.GetType() == typeof(ImportUtil.BCPFolder)))
        {
          // Nested folders, then files, then links must appear in this order, matching Export.
          while (reader.IsStartElement("Folder"))
            Import(newFolder, reader, ctx);

          while (reader.IsStartElement("File"))
            File.Import(newFolder, reader, ctx);

          var links = Support.ReadLinks(reader, ctx, newFolder == null ? null : newFolder.FullName);

          if (links.Count > 0)
            ImportUtil.AddLinks(ctx, newFolder.EntityId, links);

          // The ACL is applied after the folder's contents are imported, under a check that it was
          // read and has no null entries.
          using (ctx.ProcessingAssert(acl != null && !acl.Anynull()))
          {
            ImportUtil.SetUserACL(ctx, newFolder, acl);
          }
        }
      }

      reader.ReadEndElement();

      // References queued while importing this subtree are created once it is done.
      ImportUtil.CreateQueuedReferences(ctx);
      ctx.OnProcessFolder(name);
    }

    #endregion

    #region Export

    public static void ExportSubfolders(Connectivity.Document.Objects.Folder current, XmlWriter writer, VaultBCP.Serialization.Context ctx)
    {
      IEnumerable<Connectivity.Document.Objects.Folder> children = ctx.FolderService.GetFoldersByParentId(current.FolderId, false).Cast<Connectivity.Document.Objects.Folder>();

      foreach (Connectivity.Document.Objects.Folder child in children)
      {
        Export(child, writer, ctx);
      }
    }

    internal static void ExportFiles(Connectivity.Document.Objects.Folder current, XmlWriter writer, VaultBCP.Serialization.Context ctx)
    {
      // Only the latest version of each file in the folder is exported.
      IEnumerable<Connectivity.Document.Objects.File> children = ctx.FileService.GetLatestFilesByFolderId(current.FolderId, true).Cast<Connectivity.Document.Objects.File>();

      foreach (Connectivity.Document.Objects.File child in children)
      {
        File.Export(child, writer, ctx);
      }
    }

    public static void ExportLinks(Connectivity.Document.Objects.Folder current, XmlWriter writer, VaultBCP.Serialization.Context ctx)
    {
      IEnumerable<Link> links = ctx.LinkService.GetLinksByParentIds(new[] { current.FolderId }, Support.supportedLinkClasses).Cast<Link>();

      foreach (Link l in links)
      {
        writer.WriteStartElement("Link");
        // TargetId identifies the linked entity through Support.GetUniqueAssociationId.
        writer.WriteAttributeString("TargetId", Support.GetUniqueAssociationId(l.ToEntityId));
        writer.WriteEndElement();
      }
    }

    public static void Export(Connectivity.Document.Objects.Folder current, XmlWriter writer, VaultBCP.Serialization.Context ctx)
    {
      // Takes the first ACL returned for this folder.
      ACL acl = ctx.SecurityService.GetAccessControlListsByEntityIds(new[] { current.FolderId })[0] as ACL;

      writer.WriteStartElement("Folder");
      writer.WriteAttributeString("Name", current.FolderName);
      // IsLibrary is written only when true, and Category only for a real category, matching the
      // defaults Import uses when they are absent.
      if (current.Library)
        writer.WriteAttributeString("IsLibrary", "true");
      if (current.CategoryDefId > 0)
        writer.WriteAttributeString("Category", current.CategoryDefName);
      // An Id is written only when some link targets this folder, so that Link elements elsewhere
      // have a TargetId to refer to.
      if (ctx.LinkService.GetLinksByTargetEntityIds(new[] { current.FolderId }).Count > 0)
        writer.WriteAttributeString("Id", Support.GetUniqueAssociationId(current));

      Support.WriteCreateData(writer, current.CreateUserName, current.CreateDate);
      Support.WriteACL(writer, ctx, acl);
      Support.WriteLCState(writer, ctx, current.LifeCycleInfo);
      Support.WriteUDPs(writer, ctx, ctx.PropertyService.GetProperties(Connectivity.Core.Objects.EntityClass.Folder, new[] { current.FolderId }, ctx.UDPIds));
      ExportSubfolders(current, writer, ctx);

      ExportFiles(current, writer, ctx);
      ExportLinks(current, writer, ctx);

      writer.WriteEndElement();
      ctx.OnProcessFolder(current.FolderName);
    }

    #endregion

  }

}
