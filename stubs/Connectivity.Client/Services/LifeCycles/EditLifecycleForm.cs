// Stands in for the client's change-state dialog (EditLifecycleForm): picks the lifecycle state the
// selected objects move to, whether their children follow, and whether effectivity is set by hand
// (its start date, checked by the effectivity controller), all through the add-in's controllers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Connectivity.Services.LifeCyclesAndRevisions
{
    public class EditLifecycleForm : Form
    {
        readonly IEditLifeCycleController m_controller;
        readonly ISetEffectivityController m_effectivity;
        readonly ListBox m_states = new ListBox();
        readonly CheckBox m_applyToChildren = new CheckBox();
        readonly CheckBox m_setEffectivity = new CheckBox();
        readonly DateTimePicker m_effectivityStart = new DateTimePicker();
        readonly Button m_ok = new Button();

        public EditLifecycleForm(IEditLifeCycleController controller, ISetEffectivityController effectivity)
        {
            m_controller = controller;
            m_effectivity = effectivity;
            Text = controller.GetTitle();
            ClientSize = new Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label { Text = controller.LifeCycleName, Dock = DockStyle.Top, Height = 24 };
            m_states.Dock = DockStyle.Fill;
            m_states.Name = "m_states";
            m_applyToChildren.Name = "m_applyToChildren";
            m_setEffectivity.Name = "m_setEffectivity";
            m_effectivityStart.Name = "m_effectivityStart";
            m_effectivityStart.Dock = DockStyle.Bottom;
            m_ok.Name = "m_ok";
            m_setEffectivity.CheckedChanged += delegate { UpdateButtons(); };
            foreach (List<ILifeCycleState> states in controller.GetLifeCycleSchemeNameStatesPairs().Values)
                foreach (ILifeCycleState state in states.Where(s => controller.IsValidLifeCycleId(s.Id)))
                    m_states.Items.Add(new StateItem(state));
            m_states.SelectedIndexChanged += delegate { UpdateButtons(); };
            m_applyToChildren.Text = "Apply to children";
            m_applyToChildren.Dock = DockStyle.Bottom;
            m_setEffectivity.Text = "Set effectivity";
            m_setEffectivity.Dock = DockStyle.Bottom;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            m_ok.Text = "OK";
            m_ok.Click += OnOk;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(m_ok);
            Controls.Add(m_states);
            Controls.Add(label);
            Controls.Add(m_applyToChildren);
            Controls.Add(m_setEffectivity);
            Controls.Add(m_effectivityStart);
            Controls.Add(buttons);
            AcceptButton = m_ok;
            CancelButton = cancel;
            UpdateButtons();
        }

        void UpdateButtons()
        {
            StateItem item = m_states.SelectedItem as StateItem;
            m_ok.Enabled = item != null;
            m_setEffectivity.Enabled = item != null && m_controller.DoesEffectivityApplyToLifeCycleId(item.State.Id);
            m_effectivityStart.Enabled = m_setEffectivity.Enabled && m_setEffectivity.Checked;
        }

        void OnOk(object sender, EventArgs e)
        {
            StateItem item = m_states.SelectedItem as StateItem;
            if (item == null)
                return;
            m_controller.SelectedLifeCycleState = item.State;
            m_controller.ApplyToChildren = m_applyToChildren.Checked;
            m_effectivity.SetEffectivityExplicitly = m_setEffectivity.Enabled && m_setEffectivity.Checked;
            if (m_effectivity.SetEffectivityExplicitly)
            {
                // The start date goes to every selection; a date the controller refuses keeps the dialog open.
                string caption, text;
                long[] ids;
                DateTime[] starts, ends;
                m_effectivity.InitializeEffectivity();
                m_effectivity.SetAllSelectionsEffectivityStartDate(m_effectivityStart.Value.Date);
                if (!m_effectivity.ValidateEffectivity(out caption, out text, out ids, out starts, out ends))
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(text, caption);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }

        class StateItem
        {
            public StateItem(ILifeCycleState state) { State = state; }
            public ILifeCycleState State { get; private set; }
            public override string ToString() { return State.Name; }
        }
    }
}
