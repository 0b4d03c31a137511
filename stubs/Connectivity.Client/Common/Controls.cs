// Stands in for the client's common controls (Connectivity.Common): the message bar shown on top
// of a view, the header label of a panel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Common
{
    /// <summary>A one-line message (with an image) docked on top of a control.</summary>
    public class PopupMessageBar : UserControl
    {
        readonly PictureBox m_picture = new PictureBox { Dock = DockStyle.Left, Width = 20, SizeMode = PictureBoxSizeMode.CenterImage };
        readonly Label m_label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        readonly ToolTip m_toolTip = new ToolTip();

        public PopupMessageBar()
        {
            Dock = DockStyle.Top;
            Height = 24;
            BackColor = SystemColors.Info;
            Controls.Add(m_label);
            Controls.Add(m_picture);
            m_label.Click += delegate { OnClick(EventArgs.Empty); };
        }

        /// <summary>A bar docked on top of <paramref name="parent"/>.</summary>
        public PopupMessageBar(Control parent) : this()
        {
            parent.Controls.Add(this);
            BringToFront();
        }

        public string Message { get { return m_label.Text; } set { m_label.Text = value; } }
        public Image Image { get { return m_picture.Image; } set { m_picture.Image = value; } }
        public bool AllowCloseButton { get; set; }
        public bool ResizeParent { get; set; }

        public string ToolTip
        {
            get { return m_toolTip.GetToolTip(m_label); }
            set { m_toolTip.SetToolTip(m_label, value); }
        }
    }
}

namespace Connectivity.Common.CommonDialog
{
    /// <summary>Marks a dialog that has no default Cancel button (Escape does not close it).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NoCancelButtonAttribute : Attribute { }

    /// <summary>Marks a dialog that has no default accept button (Enter does not close it).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NoAcceptButtonAttribute : Attribute { }

}
