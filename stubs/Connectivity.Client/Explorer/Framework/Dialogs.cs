// Stands in for the explorer framework's dialog bases (Connectivity.Explorer.Framework): the
// ExplorerDialog every add-in dialog derives from (help provider, help key, remembered location),
// the wizard that steps through pages, and the dialog listing the restrictions of an operation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Explorer.Framework
{
    public class ExplorerDialog : Form
    {
        Connectivity.Common.PopupMessageBar m_popupMessageBar;

        /// <summary>The message bar at the top of the dialog (hidden until shown).</summary>
        public Connectivity.Common.PopupMessageBar PopupMessageBarControl
        {
            get
            {
                if (m_popupMessageBar == null)
                {
                    m_popupMessageBar = new Connectivity.Common.PopupMessageBar { Dock = DockStyle.Top, Height = 24, Visible = false };
                    Controls.Add(m_popupMessageBar);
                }
                return m_popupMessageBar;
            }
        }

        static readonly Dictionary<string, Point> s_locations = new Dictionary<string, Point>();

        protected HelpProvider m_helpProviderDialog;

        public ExplorerDialog()
        {
            m_helpProviderDialog = new HelpProvider();
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>The help topic (page) of the dialog.</summary>
        public string HelpKeyword { get; set; }
        /// <summary>The product whose help the dialog opens.</summary>
        public string HelpProductName { get; set; }

        /// <summary>Reopens the dialog where it was last closed.</summary>
        public bool PersistLocation { get; set; }

        /// <summary>The bar manager of a dialog with menus and toolbars (their shortcut keys work in the dialog).</summary>
        protected virtual DevExpress.XtraBars.BarManager BarManager { get { return null; } }

        /// <summary>Shows the dialog's help topic (here: says which topic).</summary>
        public virtual void ShowHelp()
        {
            Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(
                "Help: " + (HelpKeyword ?? Name), ExplorerApp.Application.HelpProductName);
        }

        protected override void OnLoad(EventArgs e)
        {
            Point p;
            if (PersistLocation && s_locations.TryGetValue(GetType().FullName, out p))
            {
                StartPosition = FormStartPosition.Manual;
                Location = p;
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (PersistLocation)
                s_locations[GetType().FullName] = Location;
            base.OnFormClosed(e);
        }

        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            e.Cancel = true;
            ShowHelp();
        }
    }

    /// <summary>
    /// A wizard: pages (user controls made with the wizard as argument) shown one after another.
    /// Next asks the page (IPage.OnNextButtonPressed) and goes to the page chosen for it with SetNextPage
    /// (while it was shown), else to the following one; Next on the last page finishes.
    /// </summary>
    public class WizardDialog : ExplorerDialog
    {
        public interface IPage
        {
            bool OnNextButtonPressed(WizardDialog workFlow);
            bool OnBackButtonPressed(WizardDialog workFlow);
        }

        /// <summary>Text, enabled and visible state of one wizard button.</summary>
        public class ButtonStyle
        {
            readonly Button m_button;
            internal ButtonStyle(Button button) { m_button = button; }
            public string Text { get { return m_button.Text; } set { m_button.Text = value; } }
            public bool Enabled { get { return m_button.Enabled; } set { m_button.Enabled = value; } }
            public bool Visible { get { return m_button.Visible; } set { m_button.Visible = value; } }
        }

        class Page
        {
            public string Title;
            public Type Type;
            public Control Control;
            public Page Next;
        }

        readonly List<Page> m_pages = new List<Page>();
        readonly Stack<Page> m_history = new Stack<Page>();
        readonly Label m_title = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Control.DefaultFont, FontStyle.Bold), Padding = new Padding(8, 6, 0, 0) };
        readonly Panel m_body = new Panel { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        readonly Button m_next = new Button { Text = "Next >" };
        readonly Button m_back = new Button { Text = "< Back" };
        readonly Button m_cancel = new Button { Text = "Cancel" };
        Page m_current;

        public WizardDialog()
        {
            Size = new Size(720, 540);
            Controls.Add(m_body);
            Controls.Add(m_title);
            Controls.Add(m_buttons);
            m_buttons.Controls.Add(m_cancel);
            m_buttons.Controls.Add(m_next);
            m_buttons.Controls.Add(m_back);
            NextButtonStyle = new ButtonStyle(m_next);
            BackButtonStyle = new ButtonStyle(m_back);
            CancelButtonStyle = new ButtonStyle(m_cancel);
            m_next.Click += delegate { Next(); };
            m_back.Click += delegate { PreviousPage(); };
            m_cancel.Click += delegate { Cancel(); };
            ForceCreateNewPage = true;
        }

        public WizardDialog(object dataModel) : this()
        {
            DataModel = dataModel;
        }

        public object DataModel { get; set; }
        public string HelpKey { get { return HelpKeyword; } set { HelpKeyword = value; } }
        public string WizardName { get { return Text; } set { Text = value; } }
        /// <summary>Make a page anew each time it is shown (else it is kept once made).</summary>
        public bool ForceCreateNewPage { get; set; }
        public ButtonStyle NextButtonStyle { get; private set; }
        public ButtonStyle BackButtonStyle { get; private set; }
        public ButtonStyle CancelButtonStyle { get; private set; }

        /// <summary>The page shown now, or null before the wizard shows.</summary>
        public Control CurrentPage { get { return m_current == null ? null : m_current.Control; } }
        public string CurrentPageTitle { get { return m_current == null ? null : m_current.Title; } }

        /// <summary>Raised when Cancel is pressed; cancelling the event keeps the wizard open.</summary>
        public event CancelEventHandler Cancelling;
        public event EventHandler CancelButtonEvent;

        public void AddPage(string title, Type pageType)
        {
            m_pages.Add(new Page { Title = title, Type = pageType });
        }

        /// <summary>Makes the page of that title come after the current one.</summary>
        public void SetNextPage(string title)
        {
            if (m_current != null)
                m_current.Next = m_pages.Find(p => p.Title == title);
        }

        public void Next()
        {
            IPage page = CurrentPage as IPage;
            if (page != null && !page.OnNextButtonPressed(this))
                return;
            Page next = m_current.Next;
            if (next == null)
            {
                int i = m_pages.IndexOf(m_current);
                if (i + 1 >= m_pages.Count)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                next = m_pages[i + 1];
            }
            m_history.Push(m_current);
            Show(next);
        }

        public void PreviousPage()
        {
            IPage page = CurrentPage as IPage;
            if (page != null && !page.OnBackButtonPressed(this))
                return;
            if (m_history.Count > 0)
                Show(m_history.Pop());
        }

        void Cancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (Cancelling != null)
                Cancelling(this, e);
            if (e.Cancel)
                return;
            if (CancelButtonEvent != null)
                CancelButtonEvent(this, EventArgs.Empty);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_current == null && m_pages.Count > 0)
                Show(m_pages[0]);
        }

        /// <summary>Disposes the pages made (also those not shown now) with the wizard.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (Page page in m_pages)
                    if (page.Control != null)
                        page.Control.Dispose();
            base.Dispose(disposing);
        }

        void Show(Page page)
        {
            m_body.Controls.Clear();
            m_current = page;
            if (page.Control == null || ForceCreateNewPage)
            {
                if (page.Control != null)
                    page.Control.Dispose();
                page.Next = null;
                page.Control = (Control)Activator.CreateInstance(page.Type, this);
                page.Control.Dock = DockStyle.Fill;
            }
            m_title.Text = page.Title;
            BackButtonStyle.Enabled = m_history.Count > 0;
            m_body.Controls.Add(page.Control);
        }
    }

    /// <summary>Lists what stops an operation (object, reason) and asks how to go on.</summary>
    public class RestrictionsDialog : ExplorerDialog
    {
        public enum DialogType { Restriction, Warning, ERROR = Restriction, WARNINGYESNO, Question, YesNo = Question }
        public enum ButtonConfiguration { OK, OKCancel, YesNo, YesNoCancel, OK_Cancel = OKCancel, YESNO = YesNo }

        public interface IRestrictionReasonPair
        {
            string Restriction { get; }
            string Reason { get; }
        }

        public class RestrictionReasonPair : IRestrictionReasonPair
        {
            public RestrictionReasonPair(string restriction, string reason)
            {
                Restriction = restriction;
                Reason = reason;
            }

            public string Restriction { get; private set; }
            public string Reason { get; private set; }
        }

        readonly Label m_info = new Label { Dock = DockStyle.Top, Height = 48 };
        readonly ListView m_list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
        readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        ButtonConfiguration m_buttonConfig;

        public RestrictionsDialog(IList restrictionReasonPairs)
        {
            Size = new Size(560, 360);
            Controls.Add(m_list);
            Controls.Add(m_info);
            Controls.Add(m_buttons);
            m_list.Columns.Add("Object", 200);
            m_list.Columns.Add("Reason", 320);
            Pairs = new List<IRestrictionReasonPair>();
            if (restrictionReasonPairs != null)
                foreach (object o in restrictionReasonPairs)
                    if (o is IRestrictionReasonPair)
                    {
                        IRestrictionReasonPair p = (IRestrictionReasonPair)o;
                        Pairs.Add(p);
                        m_list.Items.Add(new ListViewItem(new[] { p.Restriction, p.Reason }));
                    }
            Buttons = ButtonConfiguration.OK;
        }

        public List<IRestrictionReasonPair> Pairs { get; private set; }
        public DialogType Type { get; set; }
        public bool ItemsDisplay { get { return m_list.Visible; } set { m_list.Visible = value; } }
        public bool ShowDetails { get; set; }
        /// <summary>Whether the user may override the restrictions (the override choice is offered).</summary>
        public bool HasOverride { get; set; }

        public ButtonConfiguration Buttons
        {
            get { return m_buttonConfig; }
            set
            {
                m_buttonConfig = value;
                m_buttons.Controls.Clear();
                if (value == ButtonConfiguration.YesNoCancel || value == ButtonConfiguration.OKCancel)
                    AddButton("Cancel", DialogResult.Cancel);
                if (value == ButtonConfiguration.YesNo || value == ButtonConfiguration.YesNoCancel)
                {
                    AddButton("No", DialogResult.No);
                    AddButton("Yes", DialogResult.Yes);
                }
                else
                    AddButton("OK", DialogResult.OK);
            }
        }

        void AddButton(string text, DialogResult result)
        {
            m_buttons.Controls.Add(new Button { Text = text, DialogResult = result });
        }

        public void SetMessagesExplicit(string caption, string info, string warning, string listLabel)
        {
            Text = caption;
            m_info.Text = info + (string.IsNullOrEmpty(warning) ? "" : Environment.NewLine + warning);
        }

        /// <summary>As SetMessagesExplicit, for a dialog whose restrictions the user may override.</summary>
        public void SetMessagesExplicitWithOverride(string caption, string info, string warning, string listLabel)
        {
            SetMessagesExplicit(caption, info, warning, listLabel);
            HasOverride = true;
        }

        /// <summary>
        /// As SetMessagesExplicit; when the user may override (HasOverride), offers the override text as a
        /// button that asks the question and, on Yes, closes the dialog with Yes.
        /// </summary>
        public void SetMessagesExplicitWithOverride(string caption, string info, string warning, string listLabel,
            string overrideText, string overrideQuestion)
        {
            SetMessagesExplicit(caption, info, warning, listLabel);
            if (!HasOverride || string.IsNullOrEmpty(overrideText))
                return;
            Button overrideButton = new Button { Text = overrideText, AutoSize = true };
            overrideButton.Click += delegate
            {
                if (MessageBox.Show(this, overrideQuestion, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    DialogResult = DialogResult.Yes;
                    Close();
                }
            };
            m_buttons.Controls.Add(overrideButton);
        }
    }
}
