/*
 * Extends IAdPageObjectNode2 with one method, _CObject, which passes a VARIANT by reference. All
 * members of both base levels are redeclared with new, in the same order and with the same
 * DispIds. As a result, this interface's vtable starts with exactly the layout of its bases.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[Guid("74BDCEFF-ACA0-4160-AC72-08F6A988B6D9")]
	[TypeLibType(4160)]
	public interface IAdPageObjectNode3 : IAdPageObjectNode2
	{
		[DispId(1)]
		new string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		new int Number
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		new object Extents
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(4)]
		new int W2dId
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(5)]
		new bool Selected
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
		new bool Highlighted
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The markup methods keep their DispIds from IAdPageObjectNode2, so late-bound and vtable
		/// calls agree across the interface chain.
		/// </summary>
		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void MarkupHighlight([In] int Status, [In] int Type);

		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void MarkupUnhighlight();

		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetMarkupFillRenditionsInScene();

		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetMarkupRenditionsInScene();

		/// <summary>
		/// The argument travels by reference as a VARIANT, so the callee can read it and may
		/// replace it. Callers must pass an assignable variable.
		/// </summary>
		[DispId(1610874880)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void _CObject([In] [MarshalAs(UnmanagedType.Struct)] ref object pObj);
	}
}
