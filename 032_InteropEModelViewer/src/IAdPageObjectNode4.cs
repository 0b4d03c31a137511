/*
 * Extends IAdPageObjectNode3 with a call that returns one string and a call that centres the
 * object in the view. Like the other levels, it restates every inherited member with new, in
 * inherited order, because the runtime builds this interface's vtable only from what is declared
 * here. Casting the same COM object to a lower level still works, since those slots come first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("4EDFF208-0AE6-46A0-9F97-720E353A7495")]
	public interface IAdPageObjectNode4 : IAdPageObjectNode3
	{
		/// <summary>
		/// The slots from IAdPageObjectNode follow, and their order and signatures must stay
		/// identical to the base declarations.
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

		/// <summary>
		/// _CObject is the last inherited slot, and the members added at this level come after it.
		/// </summary>
		[DispId(1610874880)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void _CObject([In] [MarshalAs(UnmanagedType.Struct)] ref object pObj);

		/// <summary>
		/// Returns a single BSTR converted to a managed string. This interface says nothing about
		/// any structure inside it.
		/// </summary>
		[DispId(1610940416)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string getInvisibleLayersNames();

		[DispId(1610940417)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Center2DObjectToView();
	}
}
