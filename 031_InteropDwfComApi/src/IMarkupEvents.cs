/*
 * Declares a COM dispatch interface with four markup notification methods, such as creation,
 * deletion, modification and selection. Each takes the same two inputs: an object marshaled as
 * IDispatch and a page descriptor marshaled as a BSTR string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DwfComApi
{
	/// <summary>
	/// Because the interface is IDispatch-only, calls are bound by DispId rather than by vtable
	/// order, so the numbers 1 to 4 must match the COM side.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("B719F3CC-3718-422D-9D5E-C6579ED318E5")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IMarkupEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnMarkupCreated([In][MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In][MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnDeletingMarkup([In][MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In][MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnMarkupModified([In][MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In][MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnMarkupSelected([In][MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In][MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);
	}
}
