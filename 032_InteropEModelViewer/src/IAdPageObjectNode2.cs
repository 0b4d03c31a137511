/*
 * Extends the page object node interface with markup highlighting and rendition calls. COM interop
 * does not place inherited members in a derived interface's vtable. Because of that, every base
 * member is redeclared with new, in the base order, ahead of the added methods.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[Guid("A373AAA3-3FF3-4C8B-95DB-063ECFB45455")]
	[TypeLibType(4160)]
	public interface IAdPageObjectNode2 : IAdPageObjectNode
	{
		/// <summary>
		/// These redeclarations fill the same slots as in IAdPageObjectNode and keep its DispIds,
		/// so a call through either interface reaches the same member. Removing or moving one
		/// shifts every later slot.
		/// </summary>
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
		/// This is the first slot this interface adds, placed after the six inherited properties.
		/// Further members belong after the last of these methods, never among the inherited ones.
		/// </summary>
		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MarkupHighlight([In] int Status, [In] int Type);

		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MarkupUnhighlight();

		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMarkupFillRenditionsInScene();

		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMarkupRenditionsInScene();
	}
}
