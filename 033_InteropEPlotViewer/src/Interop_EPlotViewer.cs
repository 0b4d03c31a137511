/*
 * Declares a COM interop surface with no managed logic of its own. A COM class wrapper forwards
 * every call through the runtime to a native object. Two integer enums list parameter identifiers.
 * Three fixed-layout structs mirror Windows handle and rectangle memory layouts so they can cross
 * the managed/unmanaged boundary unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EPlotViewer {
    /// <summary>
    /// Calling new on this class makes the runtime activate the COM class registered under this
    /// GUID. ClassInterfaceType.None stops the runtime from generating a class interface, so the
    /// object is reached through the implemented interfaces or these virtual externs.
    /// </summary>
    [Guid("8195042B-4BD2-4BE1-92D6-2D11FACEB744")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SteeringWheel2DToolClass : ITool4, SteeringWheel2DTool {
        /// <summary>
        /// Each extern InternalCall member has no managed body, and the runtime forwards the call
        /// to the matching COM slot. PreserveSig is not set, so a failing HRESULT surfaces as an
        /// exception and results come back through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnEnter();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnExit();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDraw();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// Coordinates cross the boundary as two 32-bit ints per event, and nothing here converts
        /// or clamps them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonDown([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonUp([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonDown([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonUp([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonDown([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonUp([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseMove([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseWheel([In] int nX, [In] int nY, [In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnUpArrow([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDownArrow([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftArrow([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightArrow([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnPageUp([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnPageDown([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMinus([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnPlus([In] short nDelta);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsActive(out bool pIsActive);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsTransient(out bool pIsTransient);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnTimer([In] ref uint wparam, [In] ref int lparam);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.Struct)] object vInstance, 
            [In, MarshalAs(UnmanagedType.Struct)] object vControl, 
            [In, MarshalAs(UnmanagedType.IUnknown)] object pTransmitter, 
            [In] bool vTransient, 
            [In, MarshalAs(UnmanagedType.Struct)] object vCanvas);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cursor([MarshalAs(UnmanagedType.Struct)] out object pvCursor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCommand(
            [In] int msg, 
            [In] int wparam, 
            [In] int lparam, 
            [In, MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyDown([In] int wChar);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyUp([In] int wChar);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnLButtonDblClick([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnSize([In] uint newWidth, [In] uint newHeight);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetInteractionMode(out int pMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetToolToken([In, MarshalAs(UnmanagedType.Struct)] object vToolToken);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolToken([MarshalAs(UnmanagedType.Struct)] out object pvToolToken);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RenderFormat([In] uint cf);
        /// <summary>
        /// BStr marshaling converts the returned BSTR into a managed string and frees the native
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolTip([MarshalAs(UnmanagedType.BStr)] out string pToolTip);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void _CObject([In, MarshalAs(UnmanagedType.Struct)] ref object vObject);
    }


    /// <summary>
    /// The values start at 1 and are fixed integers seen by unmanaged code, so renumbering or
    /// reordering members would change what the other side receives.
    /// </summary>
    public enum ZoomCmd_Params : int {
        ZoomCmd_Param_Canvas = 1,
        ZoomCmd_Param_Dx = 2,
        ZoomCmd_Param_Dy = 3,
        ZoomCmd_Param_CenterLeft = 4,
        ZoomCmd_Param_CenterTop = 5,
        ZoomCmd_Param_Presenter = 6
    }

    /// <summary>
    /// This enum is numbered independently of ZoomCmd_Params, so equal integers in the two enums do
    /// not name the same parameter.
    /// </summary>
    public enum ZoomRectCmd_Params : int {
        ZoomRectCmd_Param_Canvas = 1,
        ZoomRectCmd_Param_Rect = 2,
        ZoomRectCmd_Param_Presenter = 3
    }

    /// <summary>
    /// With Pack=4, the int fContext sits at offset 0 and the 4-byte union u sits at offset 4,
    /// giving an 8-byte struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _RemotableHandle {
        public int fContext;
        public __MIDL_IWinTypes_0009 u;
    }

    /// <summary>
    /// Both fields sit at offset 0, making this a 4-byte union: writing hInproc overwrites hRemote
    /// and vice versa.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 4)]
    public struct __MIDL_IWinTypes_0009 {
        [FieldOffset(0)]
        public int hInproc;
        [FieldOffset(0)]
        public int hRemote;
    }

    /// <summary>
    /// The four ints in declaration order give a 16-byte struct matching the Win32 RECT layout,
    /// with Left at 0, Top at 4, Right at 8 and Bottom at 12. Reordering the fields would shift
    /// every offset native code reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct tagRECT {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
