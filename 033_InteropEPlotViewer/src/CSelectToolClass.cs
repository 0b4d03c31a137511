/*
 * Gives managed code a creatable handle to a native COM tool object. Constructing the class makes
 * the runtime create the COM coclass named by the Guid, and each extern method is forwarded by the
 * runtime to the member of the same name on ITool4 or CSelectTool on that object. The managed
 * class holds no fields; any state lives in the native object. The host drives it by forwarding
 * mouse, keyboard, timer, command and resize events as calls carrying coordinates, deltas or
 * message values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EPlotViewer
{
	/// <summary>
	/// ClassInterfaceType.None generates no class interface, so calls reach the object only through
	/// ITool4 and CSelectTool; FCanCreate marks the coclass as creatable, which is what lets new
	/// create it through COM.
	/// </summary>
	[ComImport, Guid("5A7B76D3-C078-43B6-8D22-9040D31B14FF"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class CSelectToolClass : ITool4, CSelectTool
	{
		/// <summary>
		/// InternalCall with no body lets the runtime route the call to the native vtable entry.
		/// None of these members uses PreserveSig, so a failing HRESULT surfaces as an exception.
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
		/// Coordinates cross as two 32-bit ints by value, the same pair the other button, move,
		/// wheel and double-click handlers take.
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

		/// <summary>
		/// nDelta is a 16-bit short, so wheel and key deltas must fit in -32768 to 32767.
		/// </summary>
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

		/// <summary>
		/// The result comes back through an out parameter rather than a return value; in COM
		/// interop a bool is marshaled as VARIANT_BOOL by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsActive(out bool pIsActive);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsTransient(out bool pIsTransient);

		/// <summary>
		/// Both values are passed by reference, so the native method receives pointers to the
		/// caller's variables rather than copies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnTimer([In] ref uint wparam, [In] ref int lparam);

		/// <summary>
		/// Struct marshaling sends vInstance, vControl and vCanvas as VARIANTs, so any
		/// VARIANT-compatible value or null can be passed, while pTransmitter goes across as a raw
		/// IUnknown pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init(
			[In, MarshalAs(UnmanagedType.Struct)] object vInstance,
			[In, MarshalAs(UnmanagedType.Struct)] object vControl,
			[In, MarshalAs(UnmanagedType.IUnknown)] object pTransmitter,
			[In] bool vTransient,
			[In, MarshalAs(UnmanagedType.Struct)] object vCanvas);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Cursor([MarshalAs(UnmanagedType.Struct)] out object pvCursor);

		/// <summary>
		/// pHandled is marshaled as an IDispatch pointer, so the object supplied must be
		/// COM-visible and support dispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCommand(
			[In] int msg,
			[In] int wparam,
			[In] int lparam,
			[In, MarshalAs(UnmanagedType.IDispatch)]
			object pHandled);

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
		public virtual extern void SetToolToken([In] [MarshalAs(UnmanagedType.Struct)] object vToolToken);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetToolToken([MarshalAs(UnmanagedType.Struct)] out object pvToolToken);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RenderFormat([In] uint cf);

		/// <summary>
		/// The marshaler converts the returned BSTR to a managed string and frees the native copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetToolTip([MarshalAs(UnmanagedType.BStr)] out string pToolTip);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void _CObject([In, MarshalAs(UnmanagedType.Struct)] ref object vObject);
	}
}
