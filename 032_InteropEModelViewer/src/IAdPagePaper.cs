/*
 * Declares a dual COM interface for page paper, with read-only clip, color, height, units and
 * width. Set-only, underscore-prefixed properties write the same kinds of values under separate
 * DispIds. _Handling and _OriginalColor are both readable and writable, and _Copy takes another
 * IAdPagePaper pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[Guid("24F18BC8-692F-423C-B054-5D3D72237255")]
	[TypeLibType(4160)]
	public interface IAdPagePaper
	{
		[DispId(1)]
		object Clip
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// ComAliasName keeps the stdole OLE_COLOR type name in metadata, while in managed code the
		/// value is just a uint.
		/// </summary>
		[DispId(2)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint Color
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
		}

		[DispId(3)]
		double Height
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(4)]
		int Units
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(5)]
		double Width
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Each underscored setter has its own DispId, distinct from the matching getter, so
		/// reading Clip and writing _Clip are separate calls on the COM object.
		/// </summary>
		[DispId(50)]
		object _Clip
		{
			[DispId(50)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(51)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint _Color
		{
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: ComAliasName("stdole.OLE_COLOR")]
			set;
		}

		[DispId(52)]
		double _Height
		{
			[DispId(52)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(53)]
		int _Units
		{
			[DispId(53)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(54)]
		double _Width
		{
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// ushort maps to the COM unsigned short type, so only values from 0 to 65535 can be
		/// passed.
		/// </summary>
		[DispId(55)]
		ushort _Handling
		{
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(57)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint _OriginalColor
		{
			[DispId(57)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
			[DispId(57)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: ComAliasName("stdole.OLE_COLOR")]
			set;
		}

		/// <summary>
		/// pThat is passed as a COM interface pointer, so the argument must implement IAdPagePaper.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void _Copy([In] [MarshalAs(UnmanagedType.Interface)] IAdPagePaper pThat);
	}
}
