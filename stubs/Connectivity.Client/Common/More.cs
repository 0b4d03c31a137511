// Stands in for more client common helpers (Connectivity.Common).
using System;
using System.Collections.Generic;

namespace Connectivity.Common
{
    /// <summary>A section header of a settings page: its text in bold over a line.</summary>
    public class HeaderLabelControl : System.Windows.Forms.Label
    {
        public HeaderLabelControl()
        {
            AutoSize = false;
            Height = 22;
            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont, System.Drawing.FontStyle.Bold);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(System.Drawing.SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }

    /// <summary>The error provider of the client's dialogs.</summary>
    public class ExtendedErrorProvider : System.Windows.Forms.ErrorProvider
    {
        public ExtendedErrorProvider() { }
        public ExtendedErrorProvider(System.ComponentModel.IContainer container) : base(container) { }
    }


    /// <summary>What a DWF viewer stamps on a file: text, colour, font, size and place.</summary>
    public struct WMParameters
    {
        public enum WatermarkSize { Small, Medium, Large }
        public enum WatermarkLocation { Diagonal, Horizontal, Border }

        public string m_waterMarkText;
        public int m_colorRed;
        public int m_colorGreen;
        public int m_colorBlue;
        public int m_colorAlpha;
        public string m_fontName;
        public WatermarkSize m_size;
        public WatermarkLocation m_position;
    }

    /// <summary>DWF helpers: the viewer asks WatermarkInfoDelegate for the watermark of a file it shows.</summary>
    public static class DWFUtils
    {
        public delegate WMParameters WatermarkDelegate(Connectivity.Services.Document.FileVersion fileVersion);

        public static WatermarkDelegate WatermarkInfoDelegate { get; set; }
    }
}
