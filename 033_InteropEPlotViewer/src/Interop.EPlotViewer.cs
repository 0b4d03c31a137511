/*
 * Declares managed wrappers for three COM classes, so .NET code can create them with new and call
 * them as ordinary objects. Each class carries a GUID that the runtime uses as the class ID when
 * it creates the instance. Every method is an extern stub whose call the runtime forwards to the
 * matching slot of one of the COM interfaces the class lists. Two classes expose the same tool
 * surface of input, lifecycle and token methods, while the third exposes viewer and layer calls,
 * some declared once per interface. The classes declare no fields, so all behaviour and state live
 * in the COM object behind each wrapper.
 */
namespace Interop.EPlotViewer {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// ComImport with this GUID makes new CIntelliZoomToolClass() ask COM to create an instance of
    /// that class ID and wrap it in a runtime callable wrapper; creation throws if that class is
    /// not registered. ClassInterfaceAttribute value 0 is ClassInterfaceType.None, so no class
    /// interface is generated and calls go through the listed interfaces. TypeLibTypeAttribute
    /// value 2 is the FCanCreate flag.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("014C3816-6B65-4DFE-B4E6-04FCEFE261FD")]
    [ClassInterfaceAttribute(((short)(0)))]
    [TypeLibTypeAttribute(((short)(2)))]
    public class CIntelliZoomToolClass : ITool4, CIntelliZoomTool {
        
        /// <summary>
        /// InternalCall on an extern member of a ComImport class means there is no managed body:
        /// the runtime forwards the call through the COM interface slot it implements. These
        /// signatures return void without PreserveSig, so a failing HRESULT from the COM side is
        /// thrown as an exception rather than returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnEnter();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnExit();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnDraw();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonDown([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonUp([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonDown([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonUp([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonDown([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonUp([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseMove([In()] int nX, [In()] int nY);
        
        /// <summary>
        /// The wheel delta is a signed 16-bit value, so both positive and negative amounts fit, and
        /// it arrives together with the 32-bit pointer position.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseWheel([In()] int nX, [In()] int nY, [In()] short nDelta);
        
        /// <summary>
        /// Each arrow, page and plus or minus key handler takes only a signed 16-bit nDelta and no
        /// position, unlike the mouse handlers that also receive coordinates.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnUpArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnDownArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnPageUp([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnPageDown([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMinus([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnPlus([In()] short nDelta);
        
        /// <summary>
        /// IsActive and IsTransient answer through out parameters instead of return values; in COM
        /// interop a bool parameter marshals as a VARIANT_BOOL by default, where true crosses as -1
        /// and false as 0.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsActive(out bool pIsActive);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsTransient(out bool pIsTransient);
        
        /// <summary>
        /// Both timer arguments are passed by reference, so the COM side receives the addresses of
        /// the caller's uint and int variables instead of the bare values.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnTimer([In()] ref uint wparam, [In()] ref int lparam);
        
        /// <summary>
        /// Init takes three parameters marshaled as VARIANTs, one as a bare IUnknown pointer and
        /// one bool; managed values passed for the VARIANT parameters are converted to VARIANTs
        /// before the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.Struct)] object vInstance, [In()] [MarshalAs(UnmanagedType.Struct)] object vControl, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pTransmitter, [In()] bool vTransient, [In()] [MarshalAs(UnmanagedType.Struct)] object vCanvas);
        
        /// <summary>
        /// The cursor comes back as a VARIANT converted to a managed object, so its runtime type
        /// depends on what the COM side puts in it and callers must check it before casting.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Cursor([MarshalAs(UnmanagedType.Struct)] out object pvCursor);
        
        /// <summary>
        /// The call returns nothing, so any handled result can only travel through the pHandled
        /// object, which crosses as an IDispatch pointer; the message and its two parameters cross
        /// as 32-bit integers.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnCommand([In()] int msg, [In()] int wparam, [In()] int lparam, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyDown([In()] int wChar);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyUp([In()] int wChar);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLButtonDblClick([In()] int nX, [In()] int nY);
        
        /// <summary>
        /// Width and height are unsigned, so a managed caller passing a computed int must cast, and
        /// an unchecked cast turns a negative value into a large one, for example -1 becomes
        /// 4294967295.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnSize([In()] uint newWidth, [In()] uint newHeight);
        
        /// <summary>
        /// Only the raw int mode is surfaced, through an out parameter, with no enum mapping in
        /// this wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetInteractionMode(out int pMode);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        
        /// <summary>
        /// The tool token travels in both directions as a VARIANT, written by this setter and read
        /// back through GetToolToken.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetToolToken([In()] [MarshalAs(UnmanagedType.Struct)] object vToolToken);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolToken([MarshalAs(UnmanagedType.Struct)] out object pvToolToken);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RenderFormat([In()] uint cf);
        
        /// <summary>
        /// The tooltip is returned as a BSTR that the marshaler converts to a managed string and
        /// then frees, so the caller holds no native memory; a null BSTR arrives as null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolTip([MarshalAs(UnmanagedType.BStr)] out string pToolTip);
        
        /// <summary>
        /// _CObject takes its VARIANT by reference and marked In, so the COM side receives a
        /// pointer to a VARIANT built from the caller's value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void _CObject([In()] [MarshalAs(UnmanagedType.Struct)] ref object vObject);
    }
    
    /// <summary>
    /// Same creation rules as the first class, under its own GUID; the four listed interfaces
    /// decide which interface slot each call goes through.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("FB5C8867-34C9-43B3-9A03-4A8C37F59B24")]
    [ClassInterfaceAttribute(((short)(0)))]
    [TypeLibTypeAttribute(((short)(2)))]
    public class CLayersCtrlClass : ILayersCtrl2, CLayersCtrl, ILayersCtrl, IAdUiControlPrivate {
        
        /// <summary>
        /// By C# interface mapping, this public SetViewer and SetFocus implement the listed
        /// interface members that have no explicit implementation below; the viewer object crosses
        /// as an IDispatch pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetViewer([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetFocus();
        
        /// <summary>
        /// SetSelectedLayersOff and SetSelectedLayersOn take no arguments, so whatever selection
        /// they act on must already be held by the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectedLayersOff();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectedLayersOn();
        
        /// <summary>
        /// Explicit implementations give ILayersCtrl its own SetViewer and SetFocus, reached only
        /// when the caller holds an ILayersCtrl reference, while calls on the class reference use
        /// the public members above.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ILayersCtrl.SetViewer([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ILayersCtrl.SetFocus();
        
        /// <summary>
        /// With this member, SetViewer is declared three times in the class with the same IDispatch
        /// parameter, and which declaration runs depends on the reference type the caller uses.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IAdUiControlPrivate.SetViewer([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVal);
    }
    
    /// <summary>
    /// Same shape as CIntelliZoomToolClass but with its own GUID, so new creates a different COM
    /// class; the differing attribute order has no effect.
    /// </summary>
    [ComImportAttribute()]
    [ClassInterfaceAttribute(((short)(0)))]
    [GuidAttribute("5FEBBAD4-0A12-423A-AEAE-77BFE03081F5")]
    [TypeLibTypeAttribute(((short)(2)))]
    public class CPanToolClass : ITool4, CPanTool {
        
        /// <summary>
        /// Every member below matches the first tool class in name and marshaling, so code written
        /// against ITool4 can drive either object the same way.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnEnter();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnExit();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnDraw();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        
        /// <summary>
        /// Each button has separate down and up calls and the wrapper keeps no fields, so any press
        /// state between the two calls is held by the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonDown([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonUp([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonDown([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonUp([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonDown([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonUp([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseMove([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseWheel([In()] int nX, [In()] int nY, [In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnUpArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnDownArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnRightArrow([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnPageUp([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnPageDown([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnMinus([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnPlus([In()] short nDelta);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsActive(out bool pIsActive);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsTransient(out bool pIsTransient);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnTimer([In()] ref uint wparam, [In()] ref int lparam);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.Struct)] object vInstance, [In()] [MarshalAs(UnmanagedType.Struct)] object vControl, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pTransmitter, [In()] bool vTransient, [In()] [MarshalAs(UnmanagedType.Struct)] object vCanvas);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Cursor([MarshalAs(UnmanagedType.Struct)] out object pvCursor);
        
        /// <summary>
        /// A managed object passed as pHandled reaches COM through a COM callable wrapper that
        /// exposes it as IDispatch.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnCommand([In()] int msg, [In()] int wparam, [In()] int lparam, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyDown([In()] int wChar);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyUp([In()] int wChar);
        
        /// <summary>
        /// The double click has its own handler with coordinates, separate from the left button
        /// down and up pair.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnLButtonDblClick([In()] int nX, [In()] int nY);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void OnSize([In()] uint newWidth, [In()] uint newHeight);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetInteractionMode(out int pMode);
        
        /// <summary>
        /// Close is only a COM call; it does not release the runtime callable wrapper, which is
        /// released when it is collected or through Marshal.ReleaseComObject.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SetToolToken([In()] [MarshalAs(UnmanagedType.Struct)] object vToolToken);
        
        /// <summary>
        /// The returned VARIANT becomes a managed object, which is null when the COM side leaves it
        /// VT_EMPTY.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolToken([MarshalAs(UnmanagedType.Struct)] out object pvToolToken);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RenderFormat([In()] uint cf);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolTip([MarshalAs(UnmanagedType.BStr)] out string pToolTip);
        
        /// <summary>
        /// As in the first tool class, vObject is sent as a pointer to a VARIANT, and a null
        /// reference becomes a VT_EMPTY VARIANT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void _CObject([In()] [MarshalAs(UnmanagedType.Struct)] ref object vObject);
    }
}
