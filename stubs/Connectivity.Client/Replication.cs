// Stands in for the client's replication (multi-site) layer: the workgroups of the vault and which
// one owns each entity (Connectivity.Proxies.Replication), the ownership dialogs and helpers of the
// shared client (Connectivity.ClientShared.Doc...). The in-memory vault is one site, its own
// workgroup; ownership records are kept in memory, and a transfer to another site stays pending.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Services.Document;

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        List<Wkgrp> m_workgroups;
        /// <summary>Ownership records by entity master id.</summary>
        public readonly Dictionary<long, EntOwn> Ownership = new Dictionary<long, EntOwn>();

        /// <summary>The workgroups (sites) of the vault; this vault's own site comes first.</summary>
        public List<Wkgrp> Workgroups
        {
            get { return m_workgroups ?? (m_workgroups = new List<Wkgrp> { new Wkgrp { Id = NewId(), Name = "Local" } }); }
        }
    }
}

namespace Connectivity.Proxies.Replication
{
    using Connectivity.Client;

    public static class ReplicationServiceMethods
    {
        public static Wkgrp[] GetAllWorkgroups(Connection connection)
        {
            return connection.Store.Workgroups.ToArray();
        }

        public static Wkgrp GetLocalWorkgroup(Connection connection)
        {
            return connection.Store.Workgroups[0];
        }

        /// <summary>The ownership records of the entities that have one (the lease runs out at ExpDate).</summary>
        public static EntOwn[] GetOwnershipByEntityId(Connection connection, long[] entityIds)
        {
            List<EntOwn> owns = new List<EntOwn>();
            foreach (long id in entityIds)
            {
                EntOwn own;
                if (connection.Store.Ownership.TryGetValue(id, out own))
                    owns.Add(new EntOwn { EntId = own.EntId, WkgrpId = own.WkgrpId, ExpDate = own.ExpDate, IsExp = own.ExpDate < DateTime.Now });
            }
            return owns.ToArray();
        }

        /// <summary>
        /// Gives each group of entities to the workgroup for the minutes; a transfer to this site is
        /// complete at once, to another site pending (the stand-in has no other site to reach).
        /// </summary>
        public static XferStatus[] TransferEntityGroupOwnership(Connection connection, long workgroupId, LongArray[] groups, int minutes)
        {
            VaultStore store = connection.Store;
            if (!store.Workgroups.Any(w => w.Id == workgroupId))
                throw new ServerException(2200, "No workgroup " + workgroupId);
            List<XferStatus> results = new List<XferStatus>();
            foreach (LongArray group in groups.Where(g => g != null && g.Items != null))
                foreach (long id in group.Items)
                {
                    store.Ownership[id] = new EntOwn { EntId = id, WkgrpId = workgroupId, ExpDate = DateTime.Now.AddMinutes(minutes) };
                    results.Add(new XferStatus { EntId = id, IsSuccess = true, IsComplete = workgroupId == store.Workgroups[0].Id });
                }
            return results.ToArray();
        }
    }
}

namespace Connectivity.ClientShared.Doc.API
{
    using Connectivity.Request.Foundation.Currency;

    /// <summary>A relation between two entities (a file documented by a drawing...).</summary>
    public class EntityRelationship
    {
        public class End
        {
            public IEntity Entity { get; set; }
        }

        public End Parent { get; set; }
        public End Child { get; set; }
    }
}

namespace Connectivity.ClientShared.Doc.Presentation.API.Utils
{
    using Connectivity.ClientShared.Doc.API;

    public static class OwnershipUtils
    {
        /// <summary>For each file (by master id), the design visualization files made from it.</summary>
        public static Dictionary<long, List<FileVersion>> GetRelatedDesignVisualizationFiles(Connection connection, List<File> files)
        {
            Dictionary<long, List<FileVersion>> result = new Dictionary<long, List<FileVersion>>();
            foreach (File file in files)
                result[file.MasterId] = connection.Store.FileDependencies.Where(d => d.Key == file.FileVersion.Id)
                    .Select(d => connection.Store.FileVersions.First(v => v.Id == d.Value))
                    .Where(v => v.FileClass == FileClassification.DesignVisualization).Select(v => v.Clone()).ToList();
            return result;
        }

        /// <summary>For each file, the files that document it (the drawings that use it), as relations drawing to file.</summary>
        public static List<List<EntityRelationship>> GetRelatedDocumentationFiles(Connection connection, List<FileVersion> files)
        {
            List<List<EntityRelationship>> result = new List<List<EntityRelationship>>();
            foreach (FileVersion file in files)
                result.Add(connection.Store.FileDependencies.Where(d => d.Value == file.Id)
                    .Select(d => connection.Store.FileVersions.First(v => v.Id == d.Key))
                    .Where(v => v.FileClass == FileClassification.DesignDocument)
                    .Select(v => new EntityRelationship
                    {
                        Parent = new EntityRelationship.End { Entity = v.Clone() },
                        Child = new EntityRelationship.End { Entity = file }
                    }).ToList());
            return result;
        }
    }
}

namespace Connectivity.ClientShared.Doc.Presentation.API.Dialogs
{
    /// <summary>A row of the ownership dialog: an entity, who owns it, until when, and whether this site may give it away.</summary>
    public class EntityOwnershipDataModel
    {
        public EntityOwnershipDataModel(long id, string name, Image image, string imageTooltip, string currentOwner, string leasedUntil, bool canAssignOwnership)
        {
            Id = id;
            Name = name;
            Image = image;
            ImageTooltip = imageTooltip;
            CurrentOwner = currentOwner;
            LeasedUntil = leasedUntil;
            CanAssignOwnership = canAssignOwnership;
        }

        public long Id { get; private set; }
        public string Name { get; private set; }
        public Image Image { get; private set; }
        public string ImageTooltip { get; private set; }
        public string CurrentOwner { get; set; }
        public string LeasedUntil { get; set; }
        public bool CanAssignOwnership { get; set; }
    }

    public class WorkgroupObject
    {
        public WorkgroupObject(Wkgrp workgroup) { Workgroup = workgroup; }
        public Wkgrp Workgroup { get; private set; }
        public override string ToString() { return Workgroup == null ? string.Empty : Workgroup.Name; }
    }

    /// <summary>Picks the entities to give away, the workgroup to give them to and for how long.</summary>
    public class ManageOwnershipForm : Form
    {
        readonly CheckedListBox m_entities = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        readonly ComboBox m_workgroups = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly NumericUpDown m_minutes = new NumericUpDown { Dock = DockStyle.Top, Maximum = 100000, Value = 60 };
        readonly CheckBox m_pair = new CheckBox { Dock = DockStyle.Bottom, Text = "Pair items and files" };
        readonly CheckBox m_documentation = new CheckBox { Dock = DockStyle.Bottom, Text = "Include documentation" };
        readonly List<EntityOwnershipDataModel> m_models;
        string m_helpKeyword;

        public ManageOwnershipForm(Connection connection, List<EntityOwnershipDataModel> models, bool pairItemsAndFiles, bool includeDocumentation)
        {
            m_models = models;
            Text = "Manage Ownership";
            ClientSize = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            foreach (EntityOwnershipDataModel model in models)
                m_entities.Items.Add(model.Name + (string.IsNullOrEmpty(model.CurrentOwner) ? string.Empty : " (" + model.CurrentOwner + ")"), false);
            foreach (Wkgrp workgroup in Connectivity.Proxies.Replication.ReplicationServiceMethods.GetAllWorkgroups(connection))
                m_workgroups.Items.Add(new WorkgroupObject(workgroup));
            if (m_workgroups.Items.Count > 0)
                m_workgroups.SelectedIndex = 0;
            m_pair.Checked = pairItemsAndFiles;
            m_documentation.Checked = includeDocumentation;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(m_entities);
            Controls.Add(m_minutes);
            Controls.Add(m_workgroups);
            Controls.Add(m_pair);
            Controls.Add(m_documentation);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void SetHelpKeyword(string keyword) { m_helpKeyword = keyword; }

        public Wkgrp AssignedWorkgroup
        {
            get { WorkgroupObject w = m_workgroups.SelectedItem as WorkgroupObject; return w == null ? null : w.Workgroup; }
        }

        /// <summary>The checked entities that this site may give away.</summary>
        public List<long> SelectedEntityIds
        {
            get
            {
                return m_entities.CheckedIndices.Cast<int>().Where(i => m_models[i].CanAssignOwnership || string.IsNullOrEmpty(m_models[i].CurrentOwner))
                    .Select(i => m_models[i].Id).ToList();
            }
        }

        public int Minutes { get { return (int)m_minutes.Value; } }
        public bool PairItemsAndFiles { get { return m_pair.Checked; } }
        public bool IncludeDocumentation { get { return m_documentation.Checked; } }
    }

    /// <summary>Shows how an ownership transfer went, a row per entity.</summary>
    public class ManageOwnershipStatusDialog : Form
    {
        public ManageOwnershipStatusDialog(int successCount, string header, DataTable dataSource)
        {
            Text = header;
            ClientSize = new Size(480, 300);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = dataSource, ReadOnly = true, AllowUserToAddRows = false });
            Controls.Add(new Label { Dock = DockStyle.Top, Text = successCount.ToString() });
        }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Internal
{
    /// <summary>Turns a server error code into its message.</summary>
    public class SoapExceptionParser
    {
        public string GetMessage(string errorCode)
        {
            return "Error " + errorCode + ": {0}";
        }
    }
}
