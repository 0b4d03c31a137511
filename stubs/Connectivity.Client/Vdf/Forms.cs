// Stands in for the client SDK's Forms layer (Autodesk.DataManagement.Client.Framework.Forms):
// the message boxes and the per-user preference store the add-ins call.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms.Currency;
using Autodesk.DataManagement.Client.Framework.Forms.Services;

namespace Autodesk.DataManagement.Client.Framework.Forms.Currency
{
    public enum ButtonConfiguration { OK, OkCancel, YesNo, YesNoCancel, RetryCancel, AbortRetryIgnore }
}

namespace Autodesk.DataManagement.Client.Framework.Forms.Services
{
    public interface IApplicationPreferencesService
    {
        T Get<T>(string category, string name, T defaultValue);
        void Set<T>(string category, string name, T value);
    }
}

namespace Autodesk.DataManagement.Client.Framework.Forms
{
    public static class Library
    {
        /// <summary>Every message shown, newest last (the host and tests read them).</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Every exception shown, newest last (the host prints them with --trace; tests read them).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>When set, answers a message instead of a modal box (scripted runs, tests).</summary>
        public static Func<string, string, ButtonConfiguration, DialogResult> Answer;

        /// <summary>
        /// Preferences here live only in memory for the life of the process, keyed by category and
        /// name joined with a slash, and a stored value of another type gives the default; unlike
        /// the client's own per-user store, nothing is loaded from or saved to the user's settings.
        /// </summary>
        public static IApplicationPreferencesService ApplicationPreferences { get; } = new MemoryPreferences();

        public static void ShowError(Exception ex, string caption) { Show(Library.ExceptionText(ex), caption, ButtonConfiguration.OK); }
        public static void ShowError(Exception ex) { ShowError(ex, null); }
        public static void ShowError(string message) { ShowError(message, null); }
        public static void ShowError(string message, string caption) { Show(message, caption, ButtonConfiguration.OK); }
        public static void ShowError(string message, string caption, Exception ex) { Show(message + Environment.NewLine + ExceptionText(ex), caption, ButtonConfiguration.OK); }
        public static DialogResult ShowMessage(string message, string caption) { return Show(message, caption, ButtonConfiguration.OK); }
        public static DialogResult ShowMessage(string message, string caption, ButtonConfiguration buttons) { return Show(message, caption, buttons); }

        static string ExceptionText(Exception ex)
        {
            if (ex != null)
                Errors.Add(ex);
            return ex == null ? "" : Framework.Library.ExceptionParser.GetMessage(ex);
        }

        static DialogResult Show(string message, string caption, ButtonConfiguration buttons)
        {
            Messages.Add((caption == null ? "" : caption + ": ") + message);
            if (Answer != null)
                return Answer(message, caption, buttons);
            MessageBoxButtons b = buttons == ButtonConfiguration.OkCancel ? MessageBoxButtons.OKCancel
                : buttons == ButtonConfiguration.YesNo ? MessageBoxButtons.YesNo
                : buttons == ButtonConfiguration.YesNoCancel ? MessageBoxButtons.YesNoCancel
                : buttons == ButtonConfiguration.RetryCancel ? MessageBoxButtons.RetryCancel
                : buttons == ButtonConfiguration.AbortRetryIgnore ? MessageBoxButtons.AbortRetryIgnore : MessageBoxButtons.OK;
            return MessageBox.Show(message, caption ?? "", b);
        }

        class MemoryPreferences : IApplicationPreferencesService
        {
            readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
            public T Get<T>(string category, string name, T defaultValue)
            {
                object v;
                return m_values.TryGetValue(category + "/" + name, out v) && v is T ? (T)v : defaultValue;
            }
            public void Set<T>(string category, string name, T value) { m_values[category + "/" + name] = value; }
        }
    }
}
