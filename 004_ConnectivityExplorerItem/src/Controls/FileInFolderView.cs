/*
 * Hosts a single tree view inside a user control, with every layout, font and accessibility
 * setting of both read from localized resources when the constructor runs InitializeComponent.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connectivity.Explorer.Item.Controls
{
    /// <summary>
    /// Summary description for FileInFolderView.
    /// </summary>
    public class FileInFolderView : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TreeView m_fileTreeView;

        private System.ComponentModel.Container components = null;

        #region Constructor
        public FileInFolderView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // True when called through Dispose(); false from the finalizer, where managed objects
            // must not be touched.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base call disposes child controls, including the tree view.
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileInFolderView));
            this.m_fileTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // m_fileTreeView
            // 
            this.m_fileTreeView.AccessibleDescription = resources.GetString("m_fileTreeView.AccessibleDescription");
            this.m_fileTreeView.AccessibleName = resources.GetString("m_fileTreeView.AccessibleName");
            this.m_fileTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_fileTreeView.Anchor")));
            this.m_fileTreeView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_fileTreeView.BackgroundImage")));
            this.m_fileTreeView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_fileTreeView.Dock")));
            this.m_fileTreeView.Enabled = ((bool)(resources.GetObject("m_fileTreeView.Enabled")));
            this.m_fileTreeView.Font = ((System.Drawing.Font)(resources.GetObject("m_fileTreeView.Font")));
            this.m_fileTreeView.ImageIndex = ((int)(resources.GetObject("m_fileTreeView.ImageIndex")));
            this.m_fileTreeView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_fileTreeView.ImeMode")));
            this.m_fileTreeView.Indent = ((int)(resources.GetObject("m_fileTreeView.Indent")));
            this.m_fileTreeView.ItemHeight = ((int)(resources.GetObject("m_fileTreeView.ItemHeight")));
            this.m_fileTreeView.Location = ((System.Drawing.Point)(resources.GetObject("m_fileTreeView.Location")));
            this.m_fileTreeView.Name = "m_fileTreeView";
            this.m_fileTreeView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_fileTreeView.RightToLeft")));
            this.m_fileTreeView.SelectedImageIndex = ((int)(resources.GetObject("m_fileTreeView.SelectedImageIndex")));
            this.m_fileTreeView.Size = ((System.Drawing.Size)(resources.GetObject("m_fileTreeView.Size")));
            this.m_fileTreeView.TabIndex = ((int)(resources.GetObject("m_fileTreeView.TabIndex")));
            this.m_fileTreeView.Text = resources.GetString("m_fileTreeView.Text");
            this.m_fileTreeView.Visible = ((bool)(resources.GetObject("m_fileTreeView.Visible")));
            // 
            // FileInFolderView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_fileTreeView);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FileInFolderView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

    }
}
