/*
 * Declares managed views of COM interfaces for a viewer component's event objects, event
 * notifications, command contexts and component registration. None of these interfaces has a body.
 * ComImport with InternalCall members means the runtime forwards each call to the COM object
 * through a runtime callable wrapper. Strings are marshaled as BSTR, and object values as VARIANT
 * or IDispatch, as each attribute says. Dual and IUnknown-based interfaces bind by slot order, so
 * their member order must match the COM definition, while the IDispatch-only events interface
 * binds by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EPlotViewer
{
	/// <summary>
	/// Dual interface, so early-bound callers reach members by vtable slot in declaration order and
	/// late-bound callers by DispId. Each member is redeclared with new because a ComImport
	/// interface gets no slots from a managed base interface, so leaving one out would shift every
	/// later slot.
	/// </summary>
	[Guid("4EF56DDF-B335-4117-B1CF-5960DD29C3D0")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IAdViewerEvent_ShowUiItem : IAdViewerEvent_Base
	{
		/// <summary>
		/// Only a getter is declared, so EventType takes one slot; adding a setter would insert a
		/// slot and move ItemName and everything after it.
		/// </summary>
		[DispId(1)]
		new string EventType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// The getter and setter each take their own slot, getter first. The returned BSTR is
		/// copied into a managed string and freed by the marshaler.
		/// </summary>
		[DispId(1002)]
		new string ItemName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// UnmanagedType.Struct marshals the object as a VARIANT, so State can hold any
		/// VARIANT-compatible value, and a null assignment crosses as VT_EMPTY.
		/// </summary>
		[DispId(1003)]
		new object State { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(1004)]
		new object Data { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Handled crosses as an IDispatch pointer rather than a VARIANT, so only COM-visible
		/// objects or null can be assigned.
		/// </summary>
		[DispId(1005)]
		new object Handled { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: MarshalAs(UnmanagedType.IDispatch), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	/// <summary>
	/// Same slots as the show-item event up to Data but with no Handled member, so code must not
	/// expect Handled through this interface.
	/// </summary>
	[ComImport]
	[Guid("63D75159-E513-4EFC-BFDA-4486D736BBB5")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IAdViewerEvent_UpdateUiItem : IAdViewerEvent_Base
	{
		[DispId(1)]
		new string EventType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1002)]
		new string ItemName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(1003)]
		new object State { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(1004)]
		new object Data { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	/// <summary>
	/// Dispatch-only interface: every call goes through IDispatch.Invoke keyed by DispId, so member
	/// order here does not matter but each DispId must match; the ids run from 1 to 34 with no
	/// gaps.
	/// </summary>
	[Guid("A7D421C8-FC4D-488F-AA61-4FEC541A57B8")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface IAdViewerEvents
	{
		/// <summary>
		/// pRect arrives as an IDispatch reference; a null pointer on the COM side shows up as null
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnBeginDraw([In] int nReason, [MarshalAs(UnmanagedType.IDispatch), In] object pRect);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnEndDraw([In] int nReason, [MarshalAs(UnmanagedType.Struct), In] object vResult);

		/// <summary>
		/// The mouse methods mostly take nX, nY then pHandled, but OnMouseMove puts nButtons first,
		/// so arguments must not be assumed to sit in the same positions across these methods.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnMouseMove([In] int nButtons, [In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnLButtonDown([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnLButtonUp([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnLButtonDblClick([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnMButtonDown([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void OnMButtonUp([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void OnMButtonDblClick([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRButtonDown([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void OnRButtonUp([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRButtonDblClick([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		/// <summary>
		/// nWheeldelta comes after the coordinates and before pHandled, making this the only mouse
		/// method with four arguments besides OnMouseMove.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnMouseWheel([In] int nX, [In] int nY, [In] int nWheeldelta, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		/// <summary>
		/// Unlike OnOverURL and OnLeaveURL, this takes no coordinates, only the link object, an int
		/// index and pHandled.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnExecuteURL([MarshalAs(UnmanagedType.IDispatch), In] object pIAdPageLink, [In] int nIndex, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnOverURL([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pLink, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnLeaveURL([In] int nX, [In] int nY, [MarshalAs(UnmanagedType.IDispatch), In] object pLink);

		/// <summary>
		/// wChar is declared int, so the 32-bit value is passed through unchanged with no
		/// conversion to char.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnKeyDown([In] int wChar, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnKeyUp([In] int wChar, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void OnOverObject([MarshalAs(UnmanagedType.IDispatch), In] object pIAdPageObjectNode, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void OnLeaveObject([MarshalAs(UnmanagedType.IDispatch), In] object pIAdPageObjectNode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void OnSelectObject([MarshalAs(UnmanagedType.IDispatch), In] object pIAdPageObjectNode, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void OnBeginLoadItem([MarshalAs(UnmanagedType.BStr), In] string bstrItemType, [MarshalAs(UnmanagedType.Struct), In] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void OnEndLoadItem([MarshalAs(UnmanagedType.BStr), In] string bstrItemName, [MarshalAs(UnmanagedType.Struct), In] object vData, [MarshalAs(UnmanagedType.Struct), In] object vResult);

		/// <summary>
		/// vState and vData arrive as VARIANTs unpacked into boxed managed values, or null for
		/// VT_EMPTY.
		/// </summary>
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnShowUiItem([MarshalAs(UnmanagedType.BStr), In] string bstrItemName, [MarshalAs(UnmanagedType.Struct), In] object vState, [MarshalAs(UnmanagedType.Struct), In] object vData, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		/// <summary>
		/// Like IAdViewerEvent_UpdateUiItem, this update notification carries no pHandled argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void OnUpdateUiItem([MarshalAs(UnmanagedType.BStr), In] string bstrItemName, [MarshalAs(UnmanagedType.Struct), In] object vState, [MarshalAs(UnmanagedType.Struct), In] object vData);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCommand([In] int msg, [In] int wparam, [In] int lparam, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnInitLoadItem([MarshalAs(UnmanagedType.BStr), In] string bstrItemType, [MarshalAs(UnmanagedType.Struct), In] object vState, [MarshalAs(UnmanagedType.Struct), In] object vData, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void OnUnloadItem([MarshalAs(UnmanagedType.BStr), In] string bstrItemType, [MarshalAs(UnmanagedType.Struct), In] object vState, [MarshalAs(UnmanagedType.Struct), In] object vData, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnEventGroup([MarshalAs(UnmanagedType.Struct), In] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void OnExecuteCommandEx([MarshalAs(UnmanagedType.BStr), In] string bstrItemType, [MarshalAs(UnmanagedType.Struct), In] object vState, [MarshalAs(UnmanagedType.Struct), In] object vData, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		/// <summary>
		/// The Ex object events identify the object by a BSTR id instead of an IDispatch node;
		/// OnSelectObjectEx takes pHandled alone.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnOverObjectEx([MarshalAs(UnmanagedType.BStr), In] string bObjectID, [MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		void OnLeaveObjectEx([MarshalAs(UnmanagedType.BStr), In] string bObjectID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		void OnSelectObjectEx([MarshalAs(UnmanagedType.IDispatch), In] object pHandled);

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnInternalEventGroup([MarshalAs(UnmanagedType.Struct), In] object vData);
	}

	/// <summary>
	/// IUnknown-based with no IDispatch, so calls bind purely by slot after the three IUnknown
	/// methods, in the order Complete, CaptureViewState, RestoreViewState; reordering or inserting
	/// a member breaks every later call.
	/// </summary>
	[Guid("AF636030-EE31-4F30-B6CA-411298511A2B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface ICommandContext2
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Complete();

		/// <summary>
		/// Both strings are passed by ref as BSTRs, in description-then-view order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CaptureViewState(
			[MarshalAs(UnmanagedType.BStr), In] ref string currDesc,
			[MarshalAs(UnmanagedType.BStr), In] ref string currView);

		/// <summary>
		/// Takes the same pair by value, in the same description-then-view order that
		/// CaptureViewState uses.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RestoreViewState(
			[MarshalAs(UnmanagedType.BStr), In] string savedDesc,
			[MarshalAs(UnmanagedType.BStr), In] string savedView);
	}

	/// <summary>
	/// FRestricted and FHidden keep this interface out of type-library browsers and macro
	/// languages. It stays callable from .NET by slot order: Vend, Complete, then the ContextId
	/// getter and setter.
	/// </summary>
	[Guid("836C62C5-3F08-4C1B-8ED8-343C79914230")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FRestricted | TypeLibTypeFlags.FHidden)]
	[ComImport]
	public interface ICommandContextVendor2
	{
		/// <summary>
		/// The context is passed by ref, so the callee receives the address of the caller's
		/// interface reference rather than the pointer alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Vend([MarshalAs(UnmanagedType.Interface), In] ref ICommandContext2 pNewContext);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Complete([MarshalAs(UnmanagedType.Interface), In] ICommandContext2 pContext);

		/// <summary>
		/// The getter and setter take the last two slots, getter first, with values crossing as
		/// BSTR.
		/// </summary>
		[DispId(1610678274)]
		string ContextId { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	/// <summary>
	/// Dual, so early-bound calls follow declaration order and late-bound calls use DispIds 1 to 6.
	/// </summary>
	[Guid("A817E7A2-43FA-11D0-9E44-00AA00B6770A")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IComponentRegistrar
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Attach([MarshalAs(UnmanagedType.BStr), In] string bstrPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void RegisterAll();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void UnregisterAll();

		/// <summary>
		/// Neither array carries MarshalAs, so COM interop's default applies: each crosses as a
		/// SAFEARRAY of BSTR and is converted into a new managed string array.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetComponents(out string[] pbstrCLSIDs, out string[] pbstrDescriptions);

		/// <summary>
		/// The class id is passed as BSTR text rather than a Guid, so the caller supplies it in
		/// string form.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void RegisterComponent([MarshalAs(UnmanagedType.BStr), In] string bstrCLSID);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnregisterComponent([MarshalAs(UnmanagedType.BStr), In] string bstrCLSID);
	}
}
