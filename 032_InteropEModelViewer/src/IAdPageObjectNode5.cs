/*
 * Top of the page object node chain: adds a Layers getter that returns an IDispatch object. Before
 * it, the interface restates all members of IAdPageObjectNode through IAdPageObjectNode4 in their
 * established order. A caller holding this interface reaches every earlier member through it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("071BFDF4-F8D1-403B-89E0-4ECE6CDC3E37")]
	public interface IAdPageObjectNode5 : IAdPageObjectNode4
	{
		/// <summary>
		/// DispIds 1 to 6 match the first interface, so IDispatch::Invoke calls land on the same
		/// properties at every level.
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

		[DispId(1610874880)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void _CObject([In] [MarshalAs(UnmanagedType.Struct)] ref object pObj);

		/// <summary>
		/// The methods from IAdPageObjectNode4 are restated here, before Layers, so they keep their
		/// slot positions.
		/// </summary>
		[DispId(1610940416)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string getInvisibleLayersNames();

		[DispId(1610940417)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Center2DObjectToView();

		/// <summary>
		/// Layers is typed object: the marshaller returns the IDispatch pointer wrapped as a
		/// runtime callable wrapper. Callers cast it or use dynamic, and a cast to a specific
		/// interface succeeds only if the COM object implements that Guid.
		/// </summary>
		[DispId(1611005952)]
		object Layers
		{
			[DispId(1611005952)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
	}
}
