/*
 * Declares the base dual COM interface for a page object node: read-only name, number, extents and
 * integer id, plus read-write Selected and Highlighted flags. IAdPageObjectNode2 through
 * IAdPageObjectNode5 repeat these members first, so the order here fixes their leading vtable
 * slots.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("ADD446F9-3F52-4E99-A2A7-8ECF7610E126")]
	public interface IAdPageObjectNode
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		int Number
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Extents arrives as an IDispatch pointer typed as object, so callers must cast it or
		/// late-bind to reach its members.
		/// </summary>
		[DispId(3)]
		object Extents
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(4)]
		int W2dId
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(5)]
		bool Selected
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(6)]
		bool Highlighted
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
