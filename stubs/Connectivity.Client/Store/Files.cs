// Part of the client stand-in: the files of the in-memory vault (folders, file versions).
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Services.Document;

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        public readonly List<Folder> Folders = new List<Folder>();
        public readonly List<FileVersion> FileVersions = new List<FileVersion>();
        /// <summary>Which file version uses which (parent id, child id).</summary>
        public readonly List<KeyValuePair<long, long>> FileDependencies = new List<KeyValuePair<long, long>>();

        /// <summary>Links from item iterations to file versions (primary, secondary, attachments...).</summary>
        public readonly List<Connectivity.Services.Item.ItemFileLink> ItemFileLinks = new List<Connectivity.Services.Item.ItemFileLink>();

        public Folder RootFolder
        {
            get
            {
                if (Folders.Count == 0)
                    Folders.Add(new Folder { Id = NewId(), Name = "$", FullName = "$" });
                return Folders[0];
            }
        }

        /// <summary>The folder at a vault path ("$/Designs/Parts"), made with its parents when missing.</summary>
        public Folder GetOrAddFolder(string path)
        {
            Folder folder = RootFolder;
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Skip(1))
            {
                string full = folder.FullName + "/" + name;
                Folder child = Folders.FirstOrDefault(f => f.FullName == full);
                if (child == null)
                    Folders.Add(child = new Folder { Id = NewId(), ParentId = folder.Id, Name = name, FullName = full });
                folder = child;
            }
            return folder;
        }

        /// <summary>Adds a file (or a new version of the file of that name in that folder).</summary>
        public FileVersion AddFile(string folderPath, string name, long size)
        {
            Folder folder = GetOrAddFolder(folderPath);
            FileVersion last = FileVersions.LastOrDefault(f => f.FolderId == folder.Id && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
            FileVersion v = new FileVersion
            {
                Id = NewId(),
                MasterId = last == null ? NewId() : last.MasterId,
                FolderId = folder.Id,
                Name = name,
                VersionNumber = last == null ? 1 : last.VersionNumber + 1,
                CreateDate = DateTime.Now,
                FileSize = size
            };
            FileVersions.Add(v);
            return v;
        }

        /// <summary>Links a file version to an item iteration.</summary>
        public void AddItemFileLink(long itemIterationId, long fileVersionId, Connectivity.Services.Item.ItemFileLinkType type)
        {
            FileVersion file = FileVersions.First(f => f.Id == fileVersionId);
            ItemFileLinks.Add(new Connectivity.Services.Item.ItemFileLink
            {
                ItemIterationID = itemIterationId,
                FileIterationID = fileVersionId,
                Type = type,
                FileCloaked = file.Cloaked
            });
        }

        public string PathOf(FileVersion version)
        {
            Folder folder = Folders.FirstOrDefault(f => f.Id == version.FolderId);
            return (folder == null ? "$" : folder.FullName) + "/" + version.Name;
        }
    }
}
