/*
 * Hosts a user control of a given type on an item tab page, keeps it sized to the page, and
 * forwards item selection to it through a dispatcher keyed by the tab's id. The control is created
 * by reflection in the constructor, and each Populate call passes the selected item revision on to
 * it.
 */
using System;
using Autodesk.DataManagement.Client.Framework.Forms;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms.Currency;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Admin;
using Connectivity.Explorer.Item;
using Connectivity.Services.Item;


namespace Connectivity.Explorer.Document
{
    public class CommandExtensionItemTabPageControl : TabPageControl
    {
        private string mId;
        private string mLabel;
        private UserControl mUserControlInstance;
        private ICommandExtensionTabEventDispatcher mEventDispatcher;
        public CommandExtensionItemTabPageControl(string id, string label, System.Type userControlType, ICommandExtensionTabEventDispatcher dispatcher)
        {
            mId = id;
            mEventDispatcher = dispatcher;
            mLabel = label;
            // Any exception while creating or adding the control is swallowed, so the page is
            // still constructed. mUserControlInstance can then be null, which the resize handler
            // guards against.
            try
            {
                // The handler is subscribed before the control exists, which is why it checks for
                // null.
                this.Resize += new EventHandler(FileDetailTabHost_Resize);
                mUserControlInstance = Activator.CreateInstance(userControlType) as UserControl;
                Controls.Add(mUserControlInstance);
                this.SuspendLayout();
                this.Dock = DockStyle.Fill;
                mUserControlInstance.Size = this.Size;
                this.ResumeLayout();
            }
            catch
            {
            }
        }
        private void FileDetailTabHost_Resize(object sender, EventArgs e)
        {
            if (mUserControlInstance != null)
                mUserControlInstance.Size = this.Size;
        }
        public void Populate(ItemRevisionExplorerObject selectedObject)
        {
            mEventDispatcher.SendSelectionChanged(mId, mUserControlInstance, selectedObject);
        }
        public override string Label
        {
            get
            {
                return mLabel;
            }
        }
        public override string HelpContext
        {
            get { return "Item Master"; }
        }
    }
}
