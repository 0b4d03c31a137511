/*
 * Holds image-list index constants for status icons, plus a cache of each CheckView control's size
 * and location. The cache snapshots the view's controls when constructed. OnResize, used as an
 * event handler, re-snapshots them, and Restore or ResetWidths writes stored values back.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace TalnoVel.Controls
{
    class MasterImageListIndex
    {
        public const int Success = 0;
        public const int Failure = 1;
        public const int Warning = 2;
        public const int Indent  = 3;
        public const int Step    = 4;
    }

    class CacheControlsPositionAndLocation
    {
        /// <summary>
        /// Boxed SizeAndLocation values, one per control, in the order of view.Controls.
        /// </summary>
        ArrayList m_cache = new ArrayList();

        /// <summary>
        /// As a struct, copies taken in foreach can still write to the control but Refresh updates
        /// only the copy, so OnResize stores each refreshed copy back.
        /// </summary>
        struct SizeAndLocation
        {
            Size m_size;
            Point m_location;
            Control m_control;

            /// <summary>
            /// Captures the control's current size and location; later changes to the control are
            /// not seen until Refresh.
            /// </summary>
            public SizeAndLocation(Control ctrl)
            {
                m_control  = ctrl;
                m_location = ctrl.Location;
                m_size     = ctrl.Size;
            }

            public void Reset()
            {
                m_control.Size     = m_size;
                m_control.Location = m_location;
            }

            /// <summary>
            /// Only the width is restored; height and location keep their current values.
            /// </summary>
            public void ResetWidth()
            {
                m_control.Width     = m_size.Width;
            }

            public void Refresh()
            {
                m_size     = m_control.Size;
                m_location = m_control.Location;
            }
        }

        public CacheControlsPositionAndLocation(CheckView view)
        {
            // Only the view's direct children are cached, not controls nested inside containers.
            foreach(Control ctrl in view.Controls)
            {
                m_cache.Add(new SizeAndLocation(ctrl));
            }
        }

        public void Restore()
        {
            foreach(SizeAndLocation sizeAndLocation in m_cache)
            {
                // Reset writes through the copied control reference, so working on the foreach
                // copy is enough here.
                sizeAndLocation.Reset();
            }
        }

        public void ResetWidths()
        {
            foreach(SizeAndLocation sizeAndLocation in m_cache)
            {
                sizeAndLocation.ResetWidth();
            }
        }

        /// <summary>
        /// Refresh works on copies, so each refreshed copy is stored back into the cache.
        /// </summary>
        public void OnResize(object sender, EventArgs e)
        {
            for(int i = 0; i < m_cache.Count; i++)
            {
                SizeAndLocation sizeAndLocation = (SizeAndLocation)m_cache[i];
                sizeAndLocation.Refresh();
                m_cache[i] = sizeAndLocation;
            }
        }
    }
}
