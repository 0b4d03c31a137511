/*
 * Declares the COM interfaces that managed code uses to work with a native model viewer component:
 * two event-object interfaces that expose an item name, state and data, a dispatch interface that
 * lists viewer callbacks by DispId, and IUnknown-based interfaces for an animation control and
 * command contexts. Every member is marked MethodImplOptions.InternalCall with
 * MethodCodeType.Runtime, so it has no managed body and the runtime forwards each call to the COM
 * object, either through its vtable or through IDispatch. The Guid on each interface is the
 * interface ID the runtime passes to QueryInterface, so changing one breaks casts to the native
 * object. In these signatures, object marked Struct maps to a VARIANT, object marked IDispatch
 * maps to a dispatch pointer, and string maps to a BSTR.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Dual interface over an event object. FDual and FDispatchable let callers reach it through
    /// its vtable or through IDispatch by DispId, so both the declared member order and the DispIds
    /// must match the native definition. It derives from IAdViewerEvent_Base and adds ItemName,
    /// State, Data and Handled.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("4EF56DDF-B335-4117-B1CF-5960DD29C3D0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IAdViewerEvent_ShowUiItem : Interop.EModelViewer.IAdViewerEvent_Base {
        
        /// <summary>
        /// Only a getter is declared, so assigning EventType from managed code does not compile.
        /// DispId 1 is shared with the same property on IAdViewerEvent_UpdateUiItem.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string EventType {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The getter returns a BSTR as a string. The setter's [In] marks the string as marshaled
        /// only into the native object. DispId 1002 is the same as on the update-item event, so
        /// late-bound code can read the name from either event by one ID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1002)]
        string ItemName {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1002)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so State can hold any
        /// VARIANT-compatible value, and a managed null becomes an empty VARIANT. Data below uses
        /// the same mapping.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1003)]
        object State {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1003)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1003)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Same VARIANT marshaling as State. The declaration does not limit what kind of value Data
        /// holds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1004)]
        object Data {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1004)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1004)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Unlike State and Data, Handled is marshaled as an IDispatch pointer rather than a
        /// VARIANT, so any value assigned to it must be a COM object that exposes IDispatch. Its
        /// type matches the pHandled parameter of the IAdViewerEvents callbacks.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1005)]
        object Handled {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1005)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
    
    /// <summary>
    /// Uses the same dual layout as the show-item interface but has no Handled property. An
    /// update-item event exposes only EventType, ItemName, State and Data, each with the same
    /// DispId as on the show-item interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("63D75159-E513-4EFC-BFDA-4486D736BBB5")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IAdViewerEvent_UpdateUiItem : Interop.EModelViewer.IAdViewerEvent_Base {
        
        [System.Runtime.InteropServices.DispId(1)]
        string EventType {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(1002)]
        string ItemName {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1002)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(1003)]
        object State {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1003)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1003)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(1004)]
        object Data {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1004)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [System.Runtime.InteropServices.DispId(1004)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
    
    /// <summary>
    /// Pure dispinterface. With InterfaceIsIDispatch, every call goes through IDispatch::Invoke
    /// using the DispId, so the numbers 1 through 34 bind each method, not its position in the
    /// list. Within a call, arguments are matched by position, so parameter order and types must
    /// match the native definitions.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("A7D421C8-FC4D-488F-AA61-4FEC541A57B8")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IAdViewerEvents {
        
        /// <summary>
        /// The draw pair shares nReason as its first argument. OnBeginDraw passes a dispatch
        /// object, and OnEndDraw at DispId 2 passes a VARIANT result in its place.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnBeginDraw([In()] int nReason, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pRect);
        
        [System.Runtime.InteropServices.DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnEndDraw([In()] int nReason, [In()] [MarshalAs(UnmanagedType.Struct)] object vResult);
        
        /// <summary>
        /// The button state arrives as a single int, nButtons, ahead of the coordinates. The button
        /// callbacks at DispIds 4 through 12 leave out nButtons and take only nX, nY and pHandled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMouseMove([In()] int nButtons, [In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLButtonDown([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLButtonUp([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLButtonDblClick([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMButtonDown([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMButtonUp([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMButtonDblClick([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnRButtonDown([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnRButtonUp([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnRButtonDblClick([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        /// <summary>
        /// nWheeldelta comes after the coordinates and before pHandled, so a sink that reads the
        /// delta must take the third argument, not the last one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMouseWheel([In()] int nX, [In()] int nY, [In()] int nWheeldelta, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        /// <summary>
        /// The only link callback without coordinates. It carries the link object, an int index and
        /// pHandled. OnOverURL and OnLeaveURL instead take nX, nY and the link, and OnLeaveURL has
        /// no pHandled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnExecuteURL([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAdPageLink, [In()] int nIndex, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnOverURL([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pLink, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLeaveURL([In()] int nX, [In()] int nY, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pLink);
        
        /// <summary>
        /// wChar is passed as an int in both key callbacks, so a sink that wants a char must narrow
        /// it itself.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnKeyDown([In()] int wChar, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnKeyUp([In()] int wChar, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        /// <summary>
        /// OnOverObject, OnLeaveObject and OnSelectObject pass the object node as a dispatch
        /// pointer. Their Ex variants at DispIds 31 to 33 replace it with a BSTR object ID, and
        /// OnSelectObjectEx passes no identifier, only pHandled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnOverObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLeaveObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode);
        
        [System.Runtime.InteropServices.DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnSelectObject([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        /// <summary>
        /// Load start passes only the item type and a VARIANT. OnEndLoadItem at DispId 23 passes an
        /// item name instead of a type and adds a VARIANT result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnBeginLoadItem([In()] [MarshalAs(UnmanagedType.BStr)] string bstrItemType, [In()] [MarshalAs(UnmanagedType.Struct)] object vData);
        
        [System.Runtime.InteropServices.DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnEndLoadItem([In()] [MarshalAs(UnmanagedType.BStr)] string bstrItemName, [In()] [MarshalAs(UnmanagedType.Struct)] object vData, [In()] [MarshalAs(UnmanagedType.Struct)] object vResult);
        
        /// <summary>
        /// The arguments follow the properties of IAdViewerEvent_ShowUiItem: ItemName, State, Data
        /// and Handled, in that order. OnUpdateUiItem below follows IAdViewerEvent_UpdateUiItem the
        /// same way and, like that interface, has no handled argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnShowUiItem([In()] [MarshalAs(UnmanagedType.BStr)] string bstrItemName, [In()] [MarshalAs(UnmanagedType.Struct)] object vState, [In()] [MarshalAs(UnmanagedType.Struct)] object vData, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnUpdateUiItem([In()] [MarshalAs(UnmanagedType.BStr)] string bstrItemName, [In()] [MarshalAs(UnmanagedType.Struct)] object vState, [In()] [MarshalAs(UnmanagedType.Struct)] object vData);
        
        /// <summary>
        /// The three message values arrive as ints, followed by pHandled like the mouse and key
        /// callbacks.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnCommand([In()] int msg, [In()] int wparam, [In()] int lparam, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        /// <summary>
        /// OnInitLoadItem, OnUnloadItem and OnExecuteCommandEx share one signature: a BSTR item
        /// type, State and Data VARIANTs, and pHandled. A sink can therefore route all three
        /// through one helper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnInitLoadItem([In()] [MarshalAs(UnmanagedType.BStr)] string bstrItemType, [In()] [MarshalAs(UnmanagedType.Struct)] object vState, [In()] [MarshalAs(UnmanagedType.Struct)] object vData, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnUnloadItem([In()] [MarshalAs(UnmanagedType.BStr)] string bstrItemType, [In()] [MarshalAs(UnmanagedType.Struct)] object vState, [In()] [MarshalAs(UnmanagedType.Struct)] object vData, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        /// <summary>
        /// OnEventGroup and OnInternalEventGroup at DispId 34 both take a single VARIANT and differ
        /// only by DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnEventGroup([In()] [MarshalAs(UnmanagedType.Struct)] object vData);
        
        [System.Runtime.InteropServices.DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnExecuteCommandEx([In()] [MarshalAs(UnmanagedType.BStr)] string bstrItemType, [In()] [MarshalAs(UnmanagedType.Struct)] object vState, [In()] [MarshalAs(UnmanagedType.Struct)] object vData, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnOverObjectEx([In()] [MarshalAs(UnmanagedType.BStr)] string bObjectID, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnLeaveObjectEx([In()] [MarshalAs(UnmanagedType.BStr)] string bObjectID);
        
        [System.Runtime.InteropServices.DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnSelectObjectEx([In()] [MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [System.Runtime.InteropServices.DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnInternalEventGroup([In()] [MarshalAs(UnmanagedType.Struct)] object vData);
    }
    
    /// <summary>
    /// IUnknown-based, so calls go through the vtable only and the declared method order must match
    /// the native slot order. The interface cannot be called late-bound through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("3430B455-DCB0-4482-AFD9-0C1D52D110C7")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnimationCtrl : Interop.EModelViewer.IAdUiControlPrivate {
        
        /// <summary>
        /// The viewer is passed as an IDispatch pointer, so the argument must be a COM object that
        /// exposes IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetViewer([In()] [MarshalAs(UnmanagedType.IDispatch)] object pVal);
    }
    
    /// <summary>
    /// Vtable-only interface with no base interface, so its slots follow those of IUnknown in the
    /// order Complete, CaptureViewState, RestoreViewState. Reordering these declarations changes
    /// which native method each call reaches.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("AF636030-EE31-4F30-B6CA-411298511A2B")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandContext2 {
        
        /// <summary>
        /// None of these methods is marked PreserveSig, so the runtime turns a failing HRESULT into
        /// an exception instead of returning it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Complete();
        
        /// <summary>
        /// Both strings are passed by reference as BSTRs, description first and view second.
        /// RestoreViewState takes the same pair by value, in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CaptureViewState([In()] [MarshalAs(UnmanagedType.BStr)] ref string currDesc, [In()] [MarshalAs(UnmanagedType.BStr)] ref string currView);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RestoreViewState([In()] [MarshalAs(UnmanagedType.BStr)] string savedDesc, [In()] [MarshalAs(UnmanagedType.BStr)] string savedView);
    }
    
    /// <summary>
    /// FRestricted and FHidden mark the interface in the type library as hidden from object
    /// browsers and not meant for macro languages. Managed code can still reach it by casting to
    /// this ComImport type, which queries for its GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("836C62C5-3F08-4C1B-8ED8-343C79914230")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface ICommandContextVendor2 {
        
        /// <summary>
        /// The context is passed by reference as an interface pointer typed CEModelViewerCmdCtx
        /// rather than as a plain object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Vend([In()] [MarshalAs(UnmanagedType.Interface)] ref CEModelViewerCmdCtx pNewContext);
        
        /// <summary>
        /// This Complete takes the context as an argument, whereas ICommandContext2.Complete takes
        /// none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Complete([In()] [MarshalAs(UnmanagedType.Interface)] CEModelViewerCmdCtx pContext);
    }
}
