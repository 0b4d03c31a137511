/*
 * Declares a dual COM interface over indexed page links. It exposes a count, extents, a link
 * string and a name string looked up by index, and Show and Hide calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("343DB6ED-787C-4AE3-B047-79E74FA2BB35")]
	public interface IAdPageLink
	{
		[DispId(1)]
		int Count
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(2)]
		object Extents
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// IndexerName gives this indexer the property name Link for COM and other languages, while
		/// C# callers still write links[i].
		/// </summary>
		[IndexerName("Link")]
		[DispId(3)]
		string this[[In] int index]
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// SpecialName marks this as the getter of a parameterized Name property, which C# cannot
		/// declare, so C# calls it as the method get_Name(i).
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Name([In] int index);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Show();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Hide();
	}
}
