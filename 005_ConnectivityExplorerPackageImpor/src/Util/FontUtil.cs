/*
 * Rescales a control for the system icon title font. UpdateControlStyles compares the font passed
 * in with that system font. When they differ, it scales the control by the ratio of the two fonts'
 * auto-scale sizes and records the system font in a static field, which the read-only Font
 * property returns. The field is static, so all instances share the last font recorded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Connectivity.Common;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public  class FontUtil
    {
        public enum ScaleStyle
        {
            ALL = 1, CORE, CHILDREN
        };

        private static Font m_currentFont;

        public FontUtil()
        {

        }

        public static Font Font //read only 
        {
            get { return FontUtil.m_currentFont; }
        }

        /// <summary>
        /// A hidden control gets back its own font, with no scaling and no change to the static
        /// font. Otherwise the result is the recorded static font, which is null if no non-null
        /// system font has been recorded yet.
        /// </summary>
        public Font UpdateControlStyles(Font curFont, Control curControl)
        {
            if (!curControl.Visible)
            {
                return curControl.Font;
            }

            float dx;
            float dy;
            Font scaleFrom = Connectivity.Common.SystemFonts.IconTitleFont;
            // ALL has no case of its own in ScaleByStyle, so it falls to the default branch and
            // scales the control itself.
            FontUtil.SetFont(scaleFrom, curFont, curControl, FontUtil.ScaleStyle.ALL, out dx, out dy);

            if (scaleFrom != null)
            {
                m_currentFont = scaleFrom;
            }

            return m_currentFont;
        }

        private static SizeF GetAutoScaleSize(Font f)
        {
            return Form.GetAutoScaleSize(f).ToSize();
        }

        /// <summary>
        /// Sets dx and dy to the new font's auto-scale size divided by the old one's. For example,
        /// an old size of 6x13 and a new size of 7x15 give dx = 7/6 ≈ 1.167 and dy = 15/13 ≈ 1.154.
        /// If either font is null or the two are equal, both stay at 1.0, nothing is scaled, and
        /// the method returns false.
        /// </summary>
        private static bool SetFont(Font font, Font f, Control control, FontUtil.ScaleStyle style, out float dx, out float dy)
        {
            dx = 1.0F;
            dy = 1.0F;

            bool setFont = false;

            if (f != null && font != null && !f.Equals(font))
            {
                SizeF sizeF = FontUtil.GetAutoScaleSize(f);
                dx = sizeF.Width;
                dy = sizeF.Height;
                f = font;
                sizeF = FontUtil.GetAutoScaleSize(font);
                dx = sizeF.Width / dx;
                dy = sizeF.Height / dy;

                FontUtil.ScaleByStyle(control, style, dx, dy);

                setFont = true;
            }

            return setFont;
        }

        private static void Scale(Control control, float dx, float dy)
        {
            control.Scale(dx, dy);
        }

        /// <summary>
        /// CORE and every other style scale the control itself; CHILDREN scales only its direct
        /// child controls, one by one.
        /// </summary>
        private static void ScaleByStyle(Control control, FontUtil.ScaleStyle style, float dx, float dy)
        {

            switch (style)
            {
                case FontUtil.ScaleStyle.CORE:
                    FontUtil.Scale(control, dx, dy);
                    break;
                case FontUtil.ScaleStyle.CHILDREN:
                    foreach (Control child in control.Controls)
                    {
                        FontUtil.Scale(child, dx, dy);
                    }
                    break;
                default:
                    FontUtil.Scale(control, dx, dy);
                    break;
            }
        }
    }
}
