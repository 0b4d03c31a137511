// Stands in for the client's progress dialog (Connectivity.Common.CommonProgressDlg): runs a
// piece of work on a background thread while showing its progress, and closes when it is done.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Common
{
    /// <summary>What long work reports its progress to.</summary>
    public interface ICommonProgressReporter
    {
        bool CancellationPending { get; }
        int PercentageComplete { get; }
        string DialogTitle { get; }
        string Text1 { get; set; }
        string Text2 { get; set; }
        string Text3 { get; set; }
        void ReportProgress(int percent, string text);
        void ReportProgress(int percent, string title, string text1, string text2, string text3);
    }

    public class CommonProgressDlg : Form, ICommonProgressReporter
    {
        readonly BackgroundWorker m_worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        readonly Label m_text1 = new Label { Dock = DockStyle.Top, Height = 20 };
        readonly Label m_text2 = new Label { Dock = DockStyle.Top, Height = 20 };
        readonly Label m_text3 = new Label { Dock = DockStyle.Top, Height = 20 };
        readonly ProgressBar m_bar = new ProgressBar { Dock = DockStyle.Top, Height = 18 };
        readonly Button m_cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom };

        public CommonProgressDlg()
        {
            Size = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(m_cancel);
            Controls.Add(m_text3);
            Controls.Add(m_bar);
            Controls.Add(m_text2);
            Controls.Add(m_text1);
            AllowCancel = true;
            m_cancel.Click += delegate { m_worker.CancelAsync(); m_cancel.Enabled = false; };
            m_worker.DoWork += delegate (object s, DoWorkEventArgs e)
            {
                if (DoWork != null)
                    DoWork(this, e);
            };
            m_worker.ProgressChanged += delegate (object s, ProgressChangedEventArgs e) { m_bar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage)); };
            m_worker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs e)
            {
                Result = e;
                if (RunWorkerCompleted != null)
                    RunWorkerCompleted(this, e);
                Close();
            };
        }

        public CommonProgressDlg(string title, string text1, string text2, string text3, bool allowCancel) : this(title, text1, allowCancel)
        {
            Text2 = text2;
            Text3 = text3;
        }

        public CommonProgressDlg(string title, string text, bool allowCancel) : this()
        {
            Text = title;
            Text1 = text;
            AllowCancel = allowCancel;
        }

        /// <summary>The work, run on a background thread once the dialog shows.</summary>
        public event DoWorkEventHandler DoWork;
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        public object Argument { get; set; }
        public RunWorkerCompletedEventArgs Result { get; private set; }
        public bool AllowCancel { get { return m_cancel.Visible; } set { m_cancel.Visible = value; } }
        public bool CancellationPending { get { return m_worker.CancellationPending; } }
        public int PercentageComplete { get; private set; }
        public string DialogTitle { get { return Text; } }
        public string Text1 { get { return m_text1.Text; } set { SetText(m_text1, value); } }
        public string Text2 { get { return m_text2.Text; } set { SetText(m_text2, value); } }
        public string Text3 { get { return m_text3.Text; } set { SetText(m_text3, value); } }

        public void ReportProgress(int percent, string text)
        {
            PercentageComplete = percent;
            Text1 = text;
            if (m_worker.IsBusy)
                m_worker.ReportProgress(percent);
        }

        public void ReportProgress(int percent, string title, string text1, string text2, string text3)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => Text = title));
            else
                Text = title;
            Text2 = text2;
            Text3 = text3;
            ReportProgress(percent, text1);
        }

        /// <summary>
        /// A dialog disposed by its own completion handler while still shown is disposed once its
        /// modal loop has ended (disposed at once, Mono's loop would never end).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal && Visible)
                return;
            base.Dispose(disposing);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_worker.RunWorkerAsync(Argument);
        }

        void SetText(Label label, string text)
        {
            if (label.InvokeRequired)
                label.BeginInvoke(new Action(() => label.Text = text));
            else
                label.Text = text;
        }
    }
}
