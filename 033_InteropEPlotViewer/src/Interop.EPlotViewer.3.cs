/*
 * Declares two COM interfaces that let .NET code call a native plot-section object through runtime
 * callable wrappers. No method body exists here: every member is marked InternalCall with Runtime
 * code type, so the CLR forwards each call to the COM object. IAdEPlotSection2 is a dual
 * interface, so late-bound callers reach members by DispId and early-bound callers by vtable slot.
 * IAdEPlotSectionPrivate is IUnknown-only and hidden, and reaches members only by slot. In both,
 * declaration order fixes slot order, so members must not be moved, inserted or removed without
 * matching the native type library.
 */
namespace Interop.EPlotViewer
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The Guid must equal the native interface ID, or QueryInterface on the wrapped object fails
	/// with an invalid cast. Base members are redeclared with new because an imported COM interface
	/// gets no vtable slots from its base interface, so the derived declaration must repeat them in
	/// base order before adding its own.
	/// </summary>
	[Guid("39b1267d-6670-44bd-ad5e-d6a148789e0d")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IAdEPlotSection2 : IAdEPlotSection
	{
		[DispId(1)]
		new string Descriptor
		{
			// Each accessor has InternalCall and Runtime so the runtime builds the COM call. BStr
			// on the return makes the CLR convert the native BSTR into a managed string.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		new string Href
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		new object Hyperlinks
		{
			// An IDispatch return arrives as a plain object, and the caller must cast it or use
			// late binding to reach its members.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// This parameterised COM property is exposed as a C# indexer, and IndexerName keeps its
		/// metadata name InstanceTree. The object argument is marshalled as a VARIANT, so a null
		/// reference is passed as an empty VARIANT.
		/// </summary>
		[IndexerName("InstanceTree")]
		[DispId(4)]
		new object this[[In][MarshalAs(UnmanagedType.Struct)] object vReserved]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(4)]
			get;
		}

		[DispId(5)]
		new bool Loaded
		{
			// With no MarshalAs, a bool in a COM signature is marshalled as VARIANT_BOOL, which is
			// -1 for true and 0 for false, and not as a 4-byte Win32 BOOL.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(5)]
			get;
		}

		[DispId(6)]
		new object MissingFonts
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(6)]
			get;
		}

		[DispId(7)]
		new double Order
		{
			// A double needs no MarshalAs because it passes unchanged as an 8-byte floating value.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(7)]
			get;
		}

		[DispId(8)]
		new object Paper
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(8)]
			get;
		}

		/// <summary>
		/// This is the first read-write member. Its getter and setter share DispId 9 but take
		/// separate vtable slots, getter first.
		/// </summary>
		[DispId(9)]
		new string Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(9)]
			get;
			// The setter takes the string as an In BSTR, so the native side receives a copy and
			// managed code gets nothing back through this parameter.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(9)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(10)]
		new object Properties
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(10)]
			get;
		}

		[DispId(11)]
		new object SectionType
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(11)]
			get;
		}

		[DispId(12)]
		new string Title
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(12)]
			get;
		}

		[DispId(13)]
		new object Content
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(13)]
			get;
		}

		/// <summary>
		/// This property is write-only, so reading it from C# does not compile. Its single setter
		/// still takes one vtable slot, which keeps the following members aligned.
		/// </summary>
		[DispId(101)]
		new object ReservedProperty01
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(101)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(102)]
		new object ReservedProperty02
		{
			// Struct marshals object as a VARIANT in both directions, so boxed numbers, strings
			// and COM objects may all pass through.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(102)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(102)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(103)]
		new object ReservedProperty03
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(103)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(103)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(104)]
		new object ReservedProperty04
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(104)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(104)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(105)]
		new object ReservedProperty05
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(105)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(105)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(106)]
		new object ReservedProperty06
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(106)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(106)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(107)]
		new object ReservedProperty07
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(107)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(107)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(108)]
		new object ReservedProperty08
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(108)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(108)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(109)]
		new object ReservedProperty09
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(109)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(109)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(110)]
		new object ReservedProperty10
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(110)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(110)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// The reserved methods take no arguments and return nothing, yet each takes a vtable slot.
		/// They must stay in sequence, DispIds 201 to 210, so the slots of later members stay
		/// correct.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(201)]
		new void ReservedMethod01();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(202)]
		new void ReservedMethod02();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(203)]
		new void ReservedMethod03();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(204)]
		new void ReservedMethod04();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(205)]
		new void ReservedMethod05();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(206)]
		new void ReservedMethod06();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(207)]
		new void ReservedMethod07();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(208)]
		new void ReservedMethod08();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(209)]
		new void ReservedMethod09();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(210)]
		new void ReservedMethod10();

		/// <summary>
		/// The members from Layers on are declared without new and, together with the members
		/// before them, form the rest of this interface's slot list. DispIds 1001 to 1007 continue
		/// in declaration order.
		/// </summary>
		[DispId(1001)]
		object Layers
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1001)]
			get;
		}

		/// <summary>
		/// The expression is passed as a BSTR in both directions. The Layers getter returns a
		/// dispatch object.
		/// </summary>
		[DispId(1002)]
		string LayersExpression
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1002)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1002)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1003)]
		object NamedViews
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1003)]
			get;
		}

		/// <summary>
		/// The View setter passes an IDispatch pointer, so the value given must be a COM object
		/// that implements IDispatch.
		/// </summary>
		[DispId(1004)]
		object View
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1004)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1004)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The four bounds are plain In doubles passed by value, so nothing is returned through
		/// them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1005)]
		new void SetView([In] double MinX, [In] double MinY, [In] double MaxX, [In] double MaxY);

		/// <summary>
		/// The source coordinates go in as VARIANTs and the results come back as three out
		/// VARIANTs, each unboxed by the caller. SrcType and DstType are plain ints passed straight
		/// to the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1006)]
		new void TransformPoint(
			[In] int SrcType,
			[In][MarshalAs(UnmanagedType.Struct)] object SrcX,
			[In][MarshalAs(UnmanagedType.Struct)] object SrcY,
			[In][MarshalAs(UnmanagedType.Struct)] object SrcZ,
			[In] int DstType,
			[Out][MarshalAs(UnmanagedType.Struct)] out object DstX,
			[Out][MarshalAs(UnmanagedType.Struct)] out object DstY,
			[Out][MarshalAs(UnmanagedType.Struct)] out object DstZ);

		/// <summary>
		/// The argument is marshalled as an interface pointer of type IAdObject, not as IDispatch.
		/// The result comes back as a dispatch object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(1007)]
		new object GetObjectLayers([In][MarshalAs(UnmanagedType.Interface)] IAdObject pObj);
	}

	/// <summary>
	/// IUnknown-based and flagged hidden and restricted, this interface has no DispIds and can only
	/// be reached early-bound by QueryInterface on the section object. Its slot order is its only
	/// contract with the native side.
	/// </summary>
	[Guid("e0b70246-c3b1-460b-af98-e93bbbb84050")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FRestricted)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAdEPlotSectionPrivate : IAdSectionPrivate
	{
		/// <summary>
		/// SpecialName marks these two methods as the accessor pair of an indexed COM property that
		/// C# cannot declare here as a property. The setter comes first, and that order must match
		/// the native vtable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		new void set_MarkupTree([In][MarshalAs(UnmanagedType.Struct)] object vReserved, [In][MarshalAs(UnmanagedType.IDispatch)] object pVal);

		/// <summary>
		/// The getter takes the same VARIANT index as the setter and returns a dispatch object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object get_MarkupTree([In][MarshalAs(UnmanagedType.Struct)] object vReserved);

		/// <summary>
		/// The parameterless methods from here through ReservedMethod20 each take one slot in
		/// sequence. ClearProperties comes before the reserved block.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ClearProperties();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod11();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod12();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod13();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod14();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod15();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod16();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod17();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod18();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod19();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		new void ReservedMethod20();

		/// <summary>
		/// TypeLibFunc marks each remaining method hidden and restricted in type information. This
		/// changes only how type-library tools show them, not how they are called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
		new void ClearLayerExpressions();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
		new void RestoreColors();

		/// <summary>
		/// X and Y are passed as 32-bit integers by value, and any result is a dispatch object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object Select([In] int X, [In] int Y);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
		new void SetBlackAndWhite();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
		new void SetClearScale();

		/// <summary>
		/// ComAliasName records that both uint arguments are OLE_COLOR values. They travel as
		/// unsigned 32-bit integers, oldColor first.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
		new void SwapColors([In][ComAliasName("stdole.OLE_COLOR")] uint oldColor, [In][ComAliasName("stdole.OLE_COLOR")] uint newColor);
	}
}
