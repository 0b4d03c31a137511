/*
 * Wraps a server watermark parameter as an editable row. The constructor turns the server's size,
 * position and state enums into localized display strings, and ToProxyArray turns those strings
 * back into enums by comparing text. Every property setter raises ItemChanged on the owning
 * DWFWatermarkList, so a bound grid refreshes while fields are edited. IDataErrorInfo is backed by
 * per-column error texts, where only "Text" is tracked, and by one note-level error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
using Autodesk.Connectivity.WebServices;
using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Explorer.Item
{
    public class WatermarkingParameterExplorerObject : IDataErrorInfo
    {
        /// <summary>
        /// Holds the server object this row came from. ToProxyArray copies its ID, type, property
        /// definition and free-text arrays, which the row does not expose.
        /// </summary>
        private WatermarkingParameter m_serverState;
        private string m_state = string.Empty;
        private Color m_color = Color.Black;
        private string m_text = string.Empty;
        private string m_fontName = string.Empty;
        private string m_size = string.Empty;
        private string m_position = string.Empty;

        /// <summary>
        /// A row built here has no server state, so GetProxy returns null for it.
        /// </summary>
        public WatermarkingParameterExplorerObject()
        {
            propertyErrors = new Dictionary<string, string>();
            propertyErrors.Add("Text", "");
        }

        /// <summary>
        /// base() calls object's constructor, not this(). propertyErrors is therefore created only
        /// at the end. The setters called before that raise no event, because Owner is still null.
        /// </summary>
        public WatermarkingParameterExplorerObject(WatermarkingParameter serverState)
            : base()
        {
            m_serverState = serverState;
            FontName = serverState.FontName;
            Text = serverState.Text;
            // Color.FromArgb throws if any server channel is outside 0 to 255.
            Color = Color.FromArgb(serverState.Alpha, serverState.Red, serverState.Green, serverState.Blue);
            // A size the switch does not handle leaves Size as the empty string, and ToProxyArray
            // then leaves that proxy's Size at its default.
            switch (serverState.Size)
            {
                case WaterMarkSize.wmSmall:
                    Size = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL;
                    break;
                case WaterMarkSize.wmMedium:
                    Size = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM;
                    break;
                case WaterMarkSize.wmLarge:
                    Size = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE;
                    break;
            }
            switch (serverState.Position)
            {
                case WaterMarkPosition.wmDiagonal:
                    Position = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL;
                    break;
                case WaterMarkPosition.wmHorizontal:
                    Position = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL;
                    break;
                case WaterMarkPosition.wmVertical:
                    // wmVertical is shown with the border caption, and ToProxyArray maps that
                    // caption back to wmVertical.
                    Position = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER;
                    break;
            }
            // The released state name is inserted into each of the four released-variant format
            // strings.
            string releaseStateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Released_StateId);
            switch (serverState.State)
            {
                case WaterMarkState.wmWIP:
                    State = ItemUI.ItemStateName(ItemUI.LifeCycleDef_WIP_StateId);
                    break;
                case WaterMarkState.wmUR:
                    State = ItemUI.ItemStateName(ItemUI.LifeCycleDef_InReview_StateId);
                    break;
                case WaterMarkState.wmRelEffective:
                    State = string.Format(Resource.IDS_DWFWATERMARK_RELEASEDEFFECTIVE, releaseStateName);
                    break;
                case WaterMarkState.wmRelSuperceded:
                    State = string.Format(Resource.IDS_DWFWATERMARK_RELEASESUPERCEDED, releaseStateName);
                    break;
                case WaterMarkState.wmRelExpired:
                    State = string.Format(Resource.IDS_DWFWATERMARK_RELEASEEXPIRED, releaseStateName);
                    break;
                case WaterMarkState.wmRelPending:
                    State = string.Format(Resource.IDS_DWFWATERMARK_RELEASEPENDING, releaseStateName);
                    break;
                case WaterMarkState.wmObsolete:
                    State = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
                    break;
            }
            propertyErrors = new Dictionary<string, string>();
            propertyErrors.Add("Text", "");
            noteError = "";
        }

        public WatermarkingParameter GetProxy()
        {
            return m_serverState;
        }

        /// <summary>
        /// Convert DWF watermark settings to SOAP objects.
        /// </summary>
        public static List<WatermarkingParameter> ToProxyArray(DWFWatermarkList watermarks)
        {
            // An empty list returns null, not an empty list.
            int count = watermarks.Count;
            if (count <= 0)
                return null;

            // These two dialog watermarks are read from static members of
            // CustomizeWatermarkDialog, not from the list.
            WatermarkingParameter customWatermark = Connectivity.Explorer.Item.Admin.CustomizeWatermarkDialog.CustomWatermark;
            WatermarkingParameter propertyWatermark = Connectivity.Explorer.Item.Admin.CustomizeWatermarkDialog.PropertyWatermark;
            bool active = false;
            // active is true only when both dialog watermarks exist and both are inactive. For
            // example, with both Active false, every proxy gets Active true. If either one is
            // null, every proxy gets false. The same value goes to all proxies.
            if (customWatermark != null && propertyWatermark != null)
                active = !customWatermark.Active && !propertyWatermark.Active;

            List<WatermarkingParameter> proxies = new List<WatermarkingParameter>();
            for (int i = 0; i < watermarks.Count; i++)
            {
                WatermarkingParameter proxy = new WatermarkingParameter();
                WatermarkingParameterExplorerObject watermark = watermarks[i];
                // A row without server state falls back to a blank parameter, so the copied ID and
                // type take that object's defaults.
                WatermarkingParameter source = watermark.GetProxy() ?? new WatermarkingParameter();

                proxy.ID = source.ID;
                proxy.Type = source.Type;
                proxy.PropertyDefId = source.PropertyDefId;
                // Arrays are assigned by reference, so each proxy shares them with its source
                // object.
                proxy.EntClassIdArray = source.EntClassIdArray;
                proxy.Alpha = watermark.Color.A;
                proxy.Red = watermark.Color.R;
                proxy.Green = watermark.Color.G;
                proxy.Blue = watermark.Color.B;
                proxy.FontName = watermark.FontName;
                proxy.Text = watermark.Text;
                proxy.Active = active;
                proxy.FreeTextRankArray = source.FreeTextRankArray;
                proxy.FreeTextArray = source.FreeTextArray;

                // Both sides are upper-cased and the row's text is trimmed, so " small " matches a
                // "Small" caption. Text that matches no caption leaves the proxy's default size.
                string size = watermark.Size.Trim().ToUpper();
                if (size == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL.ToUpper())
                    proxy.Size = WaterMarkSize.wmSmall;
                else if (size == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM.ToUpper())
                    proxy.Size = WaterMarkSize.wmMedium;
                else if (size == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE.ToUpper())
                    proxy.Size = WaterMarkSize.wmLarge;

                // Matched in the same way as size. The border caption maps to wmVertical, which
                // reverses the constructor's mapping.
                string position = watermark.Position.Trim().ToUpper();
                if (position == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER.ToUpper())
                    proxy.Position = WaterMarkPosition.wmVertical;
                else if (position == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL.ToUpper())
                    proxy.Position = WaterMarkPosition.wmHorizontal;
                else if (position == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL.ToUpper())
                    proxy.Position = WaterMarkPosition.wmDiagonal;

                string releaseStateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Released_StateId);
                // The comparisons ignore case and trim both sides. The released variants must be
                // formatted with the same release state name that the constructor used.
                string state = watermark.State.Trim();
                if (string.Compare(state, ItemUI.ItemStateName(ItemUI.LifeCycleDef_WIP_StateId).Trim(), true) == 0)
                    proxy.State = WaterMarkState.wmWIP;
                else if (string.Compare(state, ItemUI.ItemStateName(ItemUI.LifeCycleDef_InReview_StateId).Trim(), true) == 0)
                    proxy.State = WaterMarkState.wmUR;
                else if (string.Compare(state, string.Format(Resource.IDS_DWFWATERMARK_RELEASEDEFFECTIVE, releaseStateName).Trim(), true) == 0)
                    proxy.State = WaterMarkState.wmRelEffective;
                else if (string.Compare(state, string.Format(Resource.IDS_DWFWATERMARK_RELEASESUPERCEDED, releaseStateName).Trim(), true) == 0)
                    proxy.State = WaterMarkState.wmRelSuperceded;
                else if (string.Compare(state, string.Format(Resource.IDS_DWFWATERMARK_RELEASEEXPIRED, releaseStateName).Trim(), true) == 0)
                    proxy.State = WaterMarkState.wmRelExpired;
                else if (string.Compare(state, string.Format(Resource.IDS_DWFWATERMARK_RELEASEPENDING, releaseStateName).Trim(), true) == 0)
                    proxy.State = WaterMarkState.wmRelPending;
                else if (string.Compare(state, ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId).Trim(), true) == 0)
                    proxy.State = WaterMarkState.wmObsolete;

                proxies.Add(proxy);
            }
            return proxies;
        }
        #region Properties

        /// <summary>
        /// Each setter returns early when the value is unchanged, so a change event fires only on a
        /// real change. The same pattern is used for Color, Text, FontName, Size and Position.
        /// </summary>
        public string State
        {
            get { return m_state; }
            set
            {
                if (m_state == value)
                    return;

                m_state = value;

                OnNoteChanged();
            }
        }

        public Color Color
        {
            get { return m_color; }
            set
            {
                if (m_color == value)
                    return;

                m_color = value;
                OnNoteChanged();
            }
        }
        public string Text
        {
            get { return m_text; }
            set
            {
                if (m_text == value)
                    return;

                m_text = value;

                OnNoteChanged();
            }
        }
        public string FontName
        {
            get { return m_fontName; }
            set
            {
                if (m_fontName == value)
                    return;

                m_fontName = value;

                OnNoteChanged();
            }
        }
        public string Size
        {
            get { return m_size; }
            set
            {
                if (m_size == value)
                    return;

                m_size = value;

                OnNoteChanged();
            }
        }
        public string Position
        {
            get { return m_position; }
            set
            {
                if (m_position == value)
                    return;

                m_position = value;

                OnNoteChanged();
            }
        }
        

        #endregion Properties

        #region IDataErrorInfo
        /// <summary>
        /// Holds the row-level error text returned by IDataErrorInfo.Error. Setting it raises a
        /// change event, so the grid redraws the error.
        /// </summary>
        internal string NoteError
        {
            get { return noteError; }
            set
            {
                if (noteError == value)
                    return;

                noteError = value;

                OnNoteChanged();
            }
        }

        /// <summary>
        /// Raises up to two change events: one for the Text error and one for the note error.
        /// </summary>
        public void ClearErrors()
        {
            SetColumnError("Text", "");
            NoteError = "";
        }

        /// <summary>
        /// Columns not registered in propertyErrors are ignored, so only "Text" can hold an error.
        /// Setting the same text again raises no event.
        /// </summary>
        public void SetColumnError(string elem, string error)
        {
            if (propertyErrors.ContainsKey(elem))
            {
                if (propertyErrors[elem] == error) return;
                propertyErrors[elem] = error;
                OnNoteChanged();
            }
        }

        /// <summary>
        /// An unknown column or a cleared error gives the empty string, which IDataErrorInfo treats
        /// as no error.
        /// </summary>
        public string GetColumnError(string elem)
        {
            if (propertyErrors.ContainsKey(elem))
                return propertyErrors[elem];
            else return "";
        }
        #endregion IDataErrorInfo

        #region Attributes
        private DWFWatermarkList owner;
        /// <summary>
        /// Set by DWFWatermarkList when the row is inserted. It is not cleared when the row is
        /// removed.
        /// </summary>
        internal DWFWatermarkList Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// The row's position comes from a linear IndexOf search. An owner that no longer contains
        /// the row returns -1, and that value is passed on as the event's index.
        /// </summary>
        protected void OnNoteChanged()
        {
            if (Owner != null)
                Owner.OnRecordChanged(
                    new ListChangedEventArgs(ListChangedType.ItemChanged, Owner.IndexOf(this)));
        }

        //
        // Summary:
        //     Gets an error message indicating what is wrong with the specified column.
        //
        // Parameters:
        //   columnName:
        //     The name of the column whose error message to get.
        //
        // Returns:
        //     The error message for the specified column.
        string IDataErrorInfo.this[string columnName] { get { return GetColumnError(columnName); } }
        /// <summary>
        /// Row-level error for IDataErrorInfo, backed by NoteError.
        /// </summary>
        string IDataErrorInfo.Error { get { return noteError; } }
        
        /// <summary>
        /// Maps a column name to its error text, where the empty string means no error. Both
        /// constructors create it with only the "Text" key.
        /// </summary>
        Dictionary<string, string> propertyErrors;
        private string noteError = string.Empty;  // error related to properties
        #endregion Attributes
    }
}
