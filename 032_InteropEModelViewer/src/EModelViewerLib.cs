/*
 * Bridges a COM object's connection-point events to .NET delegates for undo and redo state
 * changes. The event provider wraps the object's IConnectionPointContainer and looks up the
 * connection point lazily on the first handler added. Each added handler gets its own sink helper,
 * which is advised to that point and kept with its cookie. The COM source then calls the sink, and
 * the sink forwards the flag to its stored delegate. Removing a handler unadvises the first
 * matching sink and, once the list empties, releases the point so the next add starts over; two
 * enums number command parameters.
 */
namespace Interop.EModelViewer {
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IDataChangeCommandReceiverEvents_SinkHelper : IDataChangeCommandReceiverEvents {
        /// <summary>
        /// An add call sets only one of these two fields, so each sink carries at most one handler
        /// and the other field stays null.
        /// </summary>
        public IDataChangeCommandReceiverEvents_OnUndoStateChangeEventHandler m_OnUndoStateChangeDelegate;
        public IDataChangeCommandReceiverEvents_OnRedoStateChangeEventHandler m_OnRedoStateChangeDelegate;
        /// <summary>
        /// Cookie returned by Advise; Unadvise needs it to detach exactly this sink.
        /// </summary>
        public int m_dwCookie;
        public void OnUndoStateChange(bool a) {
            // A sink created for redo has no undo delegate, so undo notifications reaching it are
            // ignored.
            if ((m_OnUndoStateChangeDelegate != null)) {
                m_OnUndoStateChangeDelegate(a);
            }
        }
        public void OnRedoStateChange(bool a) {
            if ((m_OnRedoStateChangeDelegate != null)) {
                m_OnRedoStateChangeDelegate(a);
            }
        }
        /// <summary>
        /// Internal, so only code in this assembly creates sinks.
        /// </summary>
        internal IDataChangeCommandReceiverEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnUndoStateChangeDelegate = null;
            m_OnRedoStateChangeDelegate = null;
        }
    }
    internal sealed class IDataChangeCommandReceiverEvents_EventProvider : Interop.EModelViewer.IDataChangeCommandReceiverEvents_Event, System.IDisposable {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null until Init runs and again after the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Requires the container from the constructor; the add methods call it only while holding
        /// the lock.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp = new System.Guid(new byte[] {
                        167,
                        239,
                        158,
                        28,
                        34,
                        116,
                        186,
                        71,
                        180,
                        118,
                        186,
                        75,
                        184,
                        226,
                        180,
                        204});
            // Asks the container for the connection point whose interface GUID is built from the
            // bytes above.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnUndoStateChange(Interop.EModelViewer.IDataChangeCommandReceiverEvents_OnUndoStateChangeEventHandler fn) {
            try {
                // Locking on this serialises every add and remove, so the list and connection
                // point change together.
                System.Threading.Monitor.Enter(this);
                // The point is null before the first add and after the last removal, so this
                // re-creates both the point and the list.
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper esh = new Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the sink is listed, so if it throws, nothing is added and the
                // lock is still released.
                m_ConnectionPoint.Advise(esh, out cookie);
                esh.m_dwCookie = cookie;
                esh.m_OnUndoStateChangeDelegate = fn;
                m_aEventSinkHelpers.Add(esh);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_OnUndoStateChange(Interop.EModelViewer.IDataChangeCommandReceiverEvents_OnUndoStateChangeEventHandler fn) {
            try {
                System.Threading.Monitor.Enter(this);
                if (((m_aEventSinkHelpers != null) && (0 < m_aEventSinkHelpers.Count))) {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1)) {
                        Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper esh = ((Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        // Delegate equality compares target and method; only the first match is
                        // removed, so a handler added twice needs two removals.
                        if (((esh.m_OnUndoStateChangeDelegate != null) && ((esh.m_OnUndoStateChangeDelegate == fn) == true))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                            // cnt is the count before RemoveAt, so 1 means the list is now empty:
                            // with one sink, cnt is 1 and the point is released; with three, cnt
                            // is 3 and the point is kept.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_OnUndoStateChange, storing the handler in the redo field instead.
        /// </summary>
        public void add_OnRedoStateChange(Interop.EModelViewer.IDataChangeCommandReceiverEvents_OnRedoStateChangeEventHandler fn) {
            try {
                System.Threading.Monitor.Enter(this);
                if ((m_ConnectionPoint == null)) {
                    this.Init();
                }
                Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper esh = new Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(esh, out cookie);
                esh.m_dwCookie = cookie;
                esh.m_OnRedoStateChangeDelegate = fn;
                m_aEventSinkHelpers.Add(esh);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and release rules as remove_OnUndoStateChange, applied to the redo field.
        /// </summary>
        public void remove_OnRedoStateChange(Interop.EModelViewer.IDataChangeCommandReceiverEvents_OnRedoStateChangeEventHandler fn) {
            try {
                System.Threading.Monitor.Enter(this);
                if (((m_aEventSinkHelpers != null) && (0 < m_aEventSinkHelpers.Count))) {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1)) {
                        Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper esh = ((Interop.EModelViewer.IDataChangeCommandReceiverEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((esh.m_OnRedoStateChangeDelegate != null) && ((esh.m_OnRedoStateChangeDelegate == fn) == true))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        public IDataChangeCommandReceiverEvents_EventProvider(object rcw) {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(rcw));
        }

        /// <summary>
        /// Only suppresses finalization; it does not touch the connection point or any advised
        /// sinks.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Parameter identifiers numbered consecutively from 20 through 30.
    /// </summary>
    public enum AnnotationCmd_Params {
        AnnotationCmd_Param_ID = 20, // [0x00000014]
        AnnotationCmd_Param_OverlayLevel = 21, // [0x00000015]
        AnnotationCmd_Param_Page = 22, // [0x00000016]
        AnnotationCmd_Param_View = 23, // [0x00000017]
        AnnotationCmd_Param_Label = 24, // [0x00000018]
        AnnotationCmd_Param_PointArray = 25, // [0x00000019]
        AnnotationCmd_Param_SegmentID = 26, // [0x0000001A]
        AnnotationCmd_Param_Width = 27, // [0x0000001B]
        AnnotationCmd_Param_Height = 28, // [0x0000001C]
        AnnotationCmd_Param_SegmentMatrix = 29, // [0x0000001D]
        AnnotationCmd_Param_Status = 30, // [0x0000001E]
    }

    /// <summary>
    /// Parameter identifiers numbered consecutively from 1 through 5.
    /// </summary>
    public enum Bring3DToViewCmd_Params {
        Bring3DToViewCmd_Param_ViewEngine = 1, // [0x00000001]
        Bring3DToViewCmd_Param_Presenter = 2, // [0x00000002]
        Bring3DToViewCmd_Param_Objects = 3, // [0x00000003]
        Bring3DToViewCmd_Param_Visible = 4, // [0x00000004]
        Bring3DToViewCmd_Param_Transparent = 5, // [0x00000005]
    }
}
