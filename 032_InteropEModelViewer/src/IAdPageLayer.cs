/*
 * Declares a dual COM interface for a page layer, which the runtime binds to a COM object by its
 * Guid. Calls go through the interface's vtable in declaration order, and late-bound callers reach
 * each member through its DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	/// <summary>
	/// TypeLibType 4160 combines the dual and dispatchable flags. The member order below must match
	/// the COM vtable, so inserting or reordering members sends calls to the wrong slot.
	/// </summary>
	[ComImport]
	[Guid("BF7FB2E1-C9E3-42C5-868B-1A54CD1D3C86")]
	[TypeLibType(4160)]
	public interface IAdPageLayer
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
		bool Visible
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// _Name has only a setter, so C# code cannot read a value through this property.
		/// </summary>
		[DispId(101)]
		string _Name
		{
			[DispId(101)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(102)]
		int _Index
		{
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The value is marshalled as a VARIANT, so any object the marshaller can wrap in one is
		/// accepted.
		/// </summary>
		[DispId(103)]
		object _Scene
		{
			[DispId(103)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
	}
}
