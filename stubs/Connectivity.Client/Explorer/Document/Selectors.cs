// Stands in for the document explorer's file pickers and small helpers (Connectivity.Explorer.Document):
// the vault file selector, the folders-of-files dialog, the entity icon column, and what the
// property grids share (Connectivity.Explorer.Framework, Connectivity.Proxies.Utils).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Client;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    /// <summary>The grid column that shows an entity's icon.</summary>
    public static class EntityIconColumn
    {
        public const string FIELD_ID = "EntityIcon";
    }

    /// <summary>Lets the user pick files of the vault (their latest versions).</summary>
    public class SelectVaultEntityWrapper
    {
        public class Settings
        {
            public string Title { get; set; }
            public Folder CurrentFolder { get; set; }
            public File CurrentFile { get; set; }
            public bool UseDefaultFilters { get; set; }
            public Action<ArrayList> DisplayRestrictionsFormAction { get; set; }
            public string PersistenceKey { get; set; }
        }

        public class Results
        {
            public bool Cancelled { get; set; }
            public List<FileVersion> SelectedFiles { get; set; }
            public FileVersion[] GetSelectedFilesAsFileVersionArray() { return SelectedFiles.ToArray(); }
        }

        /// <summary>Shows the latest version of every vault file (by path) and returns the checked ones.</summary>
        public Results SelectVaultFiles(Settings settings)
        {
            VaultStore store = ConnectionManager.Instance.Connection.Store;
            List<FileVersion> latest = store.FileVersions.GroupBy(f => f.MasterId).Select(g => g.OrderBy(f => f.VersionNumber).Last()).ToList();
            using (Form form = new Form { Text = settings.Title, ClientSize = new Size(420, 320), StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox list = new CheckedListBox { Name = "m_files", Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (FileVersion v in latest)
                    list.Items.Add(store.PathOf(v));
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                bool chosen = form.ShowDialog() == DialogResult.OK;
                return new Results
                {
                    Cancelled = !chosen,
                    SelectedFiles = chosen ? list.CheckedIndices.Cast<int>().Select(i => latest[i].Clone()).ToList() : new List<FileVersion>()
                };
            }
        }
    }

    public static class DuplicateFileUtil
    {
        /// <summary>Shows why some picked files were refused (restrictor and reason pairs).</summary>
        public static void DisplayRestrictionsForm(ArrayList restrictions)
        {
            if (restrictions == null || restrictions.Count == 0)
                return;
            Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(
                string.Join(Environment.NewLine, restrictions.Cast<object>().Select(r => r.ToString()).ToArray()), "Restrictions",
                Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.OK);
        }
    }

    /// <summary>Lists the folders the given file versions are in.</summary>
    public class ShowFoldersDialog : Form
    {
        public ShowFoldersDialog(List<FileVersion> fileVersions)
        {
            Text = "Folders";
            ClientSize = new Size(420, 260);
            StartPosition = FormStartPosition.CenterParent;
            VaultStore store = ConnectionManager.Instance.Connection.Store;
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            foreach (FileVersion v in fileVersions)
                list.Items.Add(v.Name + "  " + store.Folders.First(f => f.Id == v.FolderId).FullName);
            Controls.Add(list);
        }
    }
}

namespace Connectivity.Explorer.Framework
{
    /// <summary>Images of property column headers.</summary>
    public static class PropertyImageConstants
    {
        public static readonly Image CategoryGlyphColumnHeader = new Bitmap(16, 16);
    }
}

namespace Connectivity.Proxies.Utils
{
    public static class ResourcePartsUtils
    {
        /// <summary>How many MIME parts (images...) one server reply may carry.</summary>
        public const int MaxMimeParts = 100;
    }
}
