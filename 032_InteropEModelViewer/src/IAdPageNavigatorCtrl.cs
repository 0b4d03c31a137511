/*
 * Declares a two-method dual COM interface: one method takes a viewer as an IDispatch pointer, and
 * the other takes a string command with an integer index.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("43F5A909-56B9-4106-9472-27D9BDE5B745")]
	public interface IAdPageNavigatorCtrl
	{
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetViewer([In] [MarshalAs(UnmanagedType.IDispatch)] object pVal);

		/// <summary>
		/// The command is marshalled as a BSTR, and the index as a 32-bit integer.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ExecuteCommandEx([In] [MarshalAs(UnmanagedType.BStr)] string bstrVal, [In] int lIndex);
	}
}
