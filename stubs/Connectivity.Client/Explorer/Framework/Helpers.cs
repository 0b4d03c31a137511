// Stands in for small helpers of the explorer framework (Connectivity.Explorer.Framework): the
// properties pane's bulk loading and its edit command, compliance failures, list and grid column
// helpers and the tab decorator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Framework
{
    /// <summary>Why a property value of an entity breaks a rule (its messages).</summary>
    public class ComplianceFailures
    {
        public readonly List<string> Messages = new List<string>();
        public override string ToString() { return string.Join(Environment.NewLine, Messages.ToArray()); }
    }

    public static class VerticalGridLoadingUtilities
    {
        /// <summary>
        /// Loads the values of every property of the entity class for the bound objects (all but the
        /// ignored ones), in requests of at most maxObjectsPerRequest objects (0 for one request).
        /// </summary>
        public static void BulkLoadPropertyValues(string entityClassId, Func<VerticalGridBoundObject, IEntity> getEntity,
            IList<VerticalGridBoundObject> boundObjects, List<string> propertiesToIgnore, int maxObjectsPerRequest)
        {
            Connectivity.Request.Foundation.Requests.GetPropertyDefinitions defsRequest =
                new Connectivity.Request.Foundation.Requests.GetPropertyDefinitions(ConnectionManager.Instance.Connection, entityClassId);
            RequestRuntimeManager.Instance.RequestExecutor.Execute(defsRequest);
            List<PropertyDefinition> defs = defsRequest.Result.Values
                .Where(d => propertiesToIgnore == null || (!propertiesToIgnore.Contains(d.SystemName) && !propertiesToIgnore.Contains(d.DisplayName))).ToList();
            int size = maxObjectsPerRequest > 0 ? maxObjectsPerRequest : Math.Max(1, boundObjects.Count);
            for (int start = 0; start < boundObjects.Count; start += size)
            {
                List<VerticalGridBoundObject> chunk = boundObjects.Skip(start).Take(size).ToList();
                Dictionary<long, VerticalGridBoundObject> byId = new Dictionary<long, VerticalGridBoundObject>();
                List<IEntity> entities = new List<IEntity>();
                foreach (VerticalGridBoundObject o in chunk)
                {
                    IEntity entity = getEntity(o);
                    if (entity == null)
                        continue;
                    byId[entity.EntityIterationId] = o;
                    entities.Add(entity);
                }
                Connectivity.Request.Foundation.Requests.GetPropertyValues values =
                    new Connectivity.Request.Foundation.Requests.GetPropertyValues(ConnectionManager.Instance.Connection, entities, defs);
                RequestRuntimeManager.Instance.RequestExecutor.Execute(values);
                foreach (PropertyItem item in values.Result.GetValues())
                {
                    VerticalGridBoundObject o;
                    if (byId.TryGetValue(item.ObjectID, out o))
                        o.Values[defs.First(d => d.Id == item.PropertyDefinitionID)] = item.Value;
                }
            }
        }
    }

    /// <summary>
    /// Edits properties of objects through the edit-properties provider of their entity class:
    /// reserves the entities, asks for the new values, updates each entity, then frees them.
    /// </summary>
    public class EditPropertiesCommand : ExplorerCommand
    {
        readonly IList<IExplorerObject> m_objects;
        readonly List<PropertyDefinition> m_properties;

        public EditPropertiesCommand(IList<IExplorerObject> objects, List<PropertyDefinition> properties)
        {
            m_objects = objects;
            m_properties = properties;
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            List<IEntity> entities = m_objects.Select(o => o.ContainedObject as IEntity).Where(e => e != null).ToList();
            if (entities.Count == 0)
                return;
            IEditPropertiesProvider provider = CommonApp.Instance.Services.Get<IEditPropertiesProvider, string>(entities[0].EntityClassName);
            if (provider == null)
                return;
            Dictionary<IEntity, Connectivity.ClientShared.Doc.Presentation.API.Dialogs.RequestStringInformation> restrictions;
            List<IEntity> reserved = provider.ReserveEntities(entities, out restrictions);
            try
            {
                List<PropertyDefinition> defs = (m_properties ?? new List<PropertyDefinition>())
                    .Where(d => reserved.Any(e => provider.IsPropertyEditableForEntity(e, d))).ToList();
                Dictionary<PropertyDefinition, object> changes = AskValues(defs);
                if (changes == null)
                    return;
                for (int i = 0; i < reserved.Count; i++)
                {
                    List<Connectivity.ClientShared.Doc.Presentation.API.Dialogs.Result> results;
                    reserved[i] = provider.UpdateEntity(reserved[i], changes, false, null, out results);
                }
                reserved.Clear();
            }
            finally
            {
                if (reserved.Count > 0)
                    provider.RemoveReservations(reserved);
            }
        }

        /// <summary>Asks a value per property (null when cancelled).</summary>
        static Dictionary<PropertyDefinition, object> AskValues(List<PropertyDefinition> defs)
        {
            using (Form form = new Form { Text = "Edit Properties", ClientSize = new Size(400, 60 + 28 * defs.Count), StartPosition = FormStartPosition.CenterParent })
            {
                TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
                List<TextBox> boxes = new List<TextBox>();
                foreach (PropertyDefinition def in defs)
                {
                    table.Controls.Add(new Label { Text = def.DisplayName, AutoSize = true });
                    TextBox box = new TextBox { Width = 220 };
                    boxes.Add(box);
                    table.Controls.Add(box);
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(table);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                Dictionary<PropertyDefinition, object> changes = new Dictionary<PropertyDefinition, object>();
                for (int i = 0; i < defs.Count; i++)
                    changes[defs[i]] = boxes[i].Text;
                return changes;
            }
        }
    }

    public static class ListViewUtils
    {
        /// <summary>Orders list view rows by the text of one column.</summary>
        public class ListViewItemTextComparer : IComparer
        {
            readonly int m_column;

            public ListViewItemTextComparer(int column) { m_column = column; }

            public int Compare(object x, object y)
            {
                return string.Compare(Text(x as ListViewItem), Text(y as ListViewItem), StringComparison.CurrentCultureIgnoreCase);
            }

            string Text(ListViewItem item)
            {
                return item == null || m_column >= item.SubItems.Count ? string.Empty : item.SubItems[m_column].Text;
            }
        }
    }

    public static class GridColUtils
    {
        /// <summary>An editor that shows a check mark image for true and nothing for false.</summary>
        public static DevExpress.XtraEditors.Repository.RepositoryItem CreateCheckMarkRepository(ImageList images, DevExpress.XtraGrid.GridControl grid)
        {
            // This stub never uses the images argument: it returns a plain DevExpress check edit,
            // which draws its ordinary check box rather than a check mark image for true and
            // nothing for false.
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            if (grid != null)
                grid.RepositoryItems.Add(edit);
            return edit;
        }
    }

    /// <summary>Gives a tab control the explorer's look (its font follows the system font).</summary>
    public class TabDecorator
    {
        readonly TabControl m_tabControl;

        public TabDecorator(TabControl tabControl)
        {
            m_tabControl = tabControl;
            Apply();
            tabControl.SystemColorsChanged += delegate { Apply(); };
        }

        void Apply()
        {
            if (Connectivity.Common.SystemFonts.IconTitleFont != null)
                m_tabControl.Font = Connectivity.Common.SystemFonts.IconTitleFont;
        }
    }
}
