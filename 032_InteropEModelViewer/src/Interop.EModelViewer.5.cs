/*
 * Exposes a viewer control's dual COM interface to .NET code through the runtime's COM interop. No
 * member has a managed body. A call on an object cast to this type goes through a runtime callable
 * wrapper. The wrapper marshals arguments (string as BSTR, object as VARIANT, IDispatch or
 * IUnknown, bool as VARIANT_BOOL), calls the matching vtable slot, and turns a failing HRESULT
 * into an exception. Dispatch IDs run in blocks (1–3, 101–108, 200–206, 300–303, 401–440,
 * 1001–1032, 1050–1064), which late-bound callers use instead of slot positions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	/// <summary>
	/// ComImport marks the type as implemented by a COM object. The GUID is the interface ID used
	/// for QueryInterface when a wrapped object is cast to this type, and the cast throws
	/// InvalidCastException if the object lacks it. TypeLibType(4160) is FDual (64) plus
	/// FDispatchable (4096), so members can be reached by vtable or by IDispatch::Invoke. The order
	/// of declarations below fixes each member's vtable slot, so inserting, removing or reordering
	/// any member shifts every later slot.
	/// </summary>
	[ComImport]
	[Guid("B73C9E23-0A58-4E18-8E31-AEF5E4003120")]
	[TypeLibType(4160)]
	public interface IAdECompositeViewer2 : IAdECompositeViewer
	{
		/// <summary>
		/// Dispatch ID -501 is the standard OLE ID for the stock BackColor property. OLE_COLOR
		/// travels as a 32-bit uint laid out as 0x00BBGGRR, so pure red is 0x000000FF and pure blue
		/// is 0x00FF0000.
		/// </summary>
		[ComAliasName("stdole.OLE_COLOR")]
		[DispId(-501)]
		uint BackColor
		{
			// Getter and setter share one dispatch ID but each takes its own vtable slot, with the
			// getter declared first, so swapping the accessor order changes which native function
			// runs.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-501)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-501)]
			[param: ComAliasName("stdole.OLE_COLOR")]
			[param: In]
			set;
		}

		/// <summary>
		/// With no MarshalAs, a bool in a COM interface marshals as VARIANT_BOOL: true goes over as
		/// -1 (0xFFFF) and false as 0.
		/// </summary>
		[DispId(3)]
		bool EmbedSourceDocument
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		/// <summary>
		/// Each call copies the managed string into a new BSTR, and the marshaler frees the BSTR
		/// the getter returns after turning it into a string; a null string crosses as a null BSTR.
		/// </summary>
		[DispId(1)]
		string SourcePath
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read-only, and typed only as object: the returned IDispatch pointer is wrapped in an
		/// RCW, so callers use dynamic or late binding to reach its members.
		/// </summary>
		[DispId(2)]
		object Viewer
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Without PreserveSig, the native HRESULT is hidden behind the void signature, and a
		/// failure code surfaces as a COMException or a mapped .NET exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		void ShowPrintDialog();

		/// <summary>
		/// The URL string is passed in as a freshly allocated BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		void NavigateToUrl([MarshalAs(UnmanagedType.BStr)] [In] string bstrUrl);

		/// <summary>
		/// Takes one command string; ExecuteCommandEx further down adds a 32-bit integer argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(104)]
		void ExecuteCommand([MarshalAs(UnmanagedType.BStr)] [In] string bstrCommand);

		/// <summary>
		/// The device context and the four edges are plain 32-bit ints. For example, nLeft 0, nTop
		/// 0, nRight 800, nBottom 600 describes an area 800 wide and 600 high.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(105)]
		void DrawToDC([In] int nDc, [In] int nLeft, [In] int nTop, [In] int nRight, [In] int nBottom);

		/// <summary>
		/// UnmanagedType.Struct on an object return means a VARIANT. The wrapper unpacks it by its
		/// variant type, so VT_I4 arrives as a boxed int and VT_DISPATCH as an RCW.
		/// </summary>
		[DispId(200)]
		object _ActiveWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(200)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(202)]
		object _ClientWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// Read-only BSTR property; the property and its DispId block 200–206 are reached from C#
		/// under the underscore names as written.
		/// </summary>
		[DispId(203)]
		string _DocumentParams
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(203)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(204)]
		string _HistoryParams
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(204)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(205)]
		string _LocalFilePath
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(205)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Write-only: with no getter, reading it from C# does not compile. A managed object
		/// assigned here is passed as an IUnknown pointer through a COM callable wrapper.
		/// </summary>
		[DispId(206)]
		object _SourceStream
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(206)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Declared after DispId 206 although its ID is 201. Slots follow declaration order, not
		/// dispatch ID, so keep it in this position.
		/// </summary>
		[DispId(201)]
		string _ViewerParams
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		/// <summary>
		/// Parameterless calls; any failure HRESULT surfaces as an exception, as with every member
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(300)]
		void _GoBack();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(301)]
		void _GoForward();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(302)]
		void _SaveHistory();

		/// <summary>
		/// The topic string crosses as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(303)]
		void _ShowHelp([MarshalAs(UnmanagedType.BStr)] [In] string bstrTopic);

		/// <summary>
		/// Read-only IDispatch properties, returned as RCW-wrapped objects for late-bound use.
		/// </summary>
		[DispId(106)]
		object DocumentHandler
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(106)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(107)]
		string DocumentType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(107)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// lVal is a 32-bit int, matching a COM long.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(108)]
		void ExecuteCommandEx([MarshalAs(UnmanagedType.BStr)] [In] string bstrCommand, [In] int lVal);

		/// <summary>
		/// Same OLE_COLOR layout as BackColor, 0x00BBGGRR.
		/// </summary>
		[DispId(401)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint GradientBackgroundColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(401)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(401)]
			[param: ComAliasName("stdole.OLE_COLOR")]
			[param: In]
			set;
		}

		[DispId(402)]
		bool GradientBackgroundEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(402)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(402)]
			[param: In]
			set;
		}

		/// <summary>
		/// Readable and writable as IDispatch. Assigning a managed object hands over its IDispatch
		/// through a COM callable wrapper, and assigning null passes a null pointer.
		/// </summary>
		[DispId(403)]
		object ContextMenu
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(403)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(403)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[param: In]
			set;
		}

		/// <summary>
		/// Settable bool, sent as VARIANT_BOOL like the other flags.
		/// </summary>
		[DispId(404)]
		bool CanvasEmpty
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(404)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(404)]
			[param: In]
			set;
		}

		/// <summary>
		/// ReservedProperty05 through ReservedProperty20 are 16 VARIANT properties, each with a
		/// getter and a setter, so they hold 32 vtable slots. Removing them would shift the slot of
		/// every member from _ShowCIPDialog onward.
		/// </summary>
		[DispId(405)]
		object ReservedProperty05
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(405)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(405)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(406)]
		object ReservedProperty06
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(406)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(406)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(407)]
		object ReservedProperty07
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(407)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(407)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(408)]
		object ReservedProperty08
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(408)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(408)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(409)]
		object ReservedProperty09
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(409)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(409)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(410)]
		object ReservedProperty10
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(410)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(410)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(411)]
		object ReservedProperty11
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(411)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(411)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(412)]
		object ReservedProperty12
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(412)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(412)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(413)]
		object ReservedProperty13
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(413)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(413)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(414)]
		object ReservedProperty14
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(414)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(414)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(415)]
		object ReservedProperty15
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(415)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(415)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(416)]
		object ReservedProperty16
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(416)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(416)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(417)]
		object ReservedProperty17
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(417)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(417)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(418)]
		object ReservedProperty18
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(418)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(418)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(419)]
		object ReservedProperty19
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(419)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(419)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(420)]
		object ReservedProperty20
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(420)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(420)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		/// <summary>
		/// Parameterless call that fills the slot just ahead of the reserved methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(421)]
		void _ShowCIPDialog();

		/// <summary>
		/// ReservedMethod02 through ReservedMethod20 are 19 parameterless methods (DispIds
		/// 422–440), one slot each, and they keep Bookmarks and everything after it at their slot
		/// positions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(422)]
		void ReservedMethod02();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(423)]
		void ReservedMethod03();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(424)]
		void ReservedMethod04();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(425)]
		void ReservedMethod05();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(426)]
		void ReservedMethod06();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(427)]
		void ReservedMethod07();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(428)]
		void ReservedMethod08();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(429)]
		void ReservedMethod09();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(430)]
		void ReservedMethod10();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(431)]
		void ReservedMethod11();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(432)]
		void ReservedMethod12();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(433)]
		void ReservedMethod13();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(434)]
		void ReservedMethod14();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(435)]
		void ReservedMethod15();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(436)]
		void ReservedMethod16();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(437)]
		void ReservedMethod17();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(438)]
		void ReservedMethod18();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(439)]
		void ReservedMethod19();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(440)]
		void ReservedMethod20();

		/// <summary>
		/// Read-only IDispatch objects; callers work with them late-bound through the returned
		/// object.
		/// </summary>
		[DispId(1001)]
		object Bookmarks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1001)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(1002)]
		object Commands
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1002)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(1003)]
		string DocumentName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1003)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The boolean switches in this block each have a getter and a setter marshaled as
		/// VARIANT_BOOL.
		/// </summary>
		[DispId(1004)]
		bool HyperlinksEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1004)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1004)]
			[param: In]
			set;
		}

		/// <summary>
		/// OLE_COLOR uint, for example 0x0000FF00 for pure green.
		/// </summary>
		[DispId(1005)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint HyperlinksHighlightColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1005)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1005)]
			[param: ComAliasName("stdole.OLE_COLOR")]
			[param: In]
			set;
		}

		[DispId(1006)]
		bool HyperlinksHighlightingEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1006)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1006)]
			[param: In]
			set;
		}

		[DispId(1007)]
		bool HyperlinksSingleClickEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1007)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1007)]
			[param: In]
			set;
		}

		[DispId(1008)]
		bool HyperlinksTooltipsEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1008)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1008)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read-only bool with no setter.
		/// </summary>
		[DispId(1009)]
		bool IsClassicDWF
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1009)]
			get;
		}

		/// <summary>
		/// IndexerName makes this indexer a parameterized property named Markups for IDispatch and
		/// for other .NET languages. C# reaches it as viewer[value]. The argument goes over as a
		/// VARIANT, so C# null becomes VT_EMPTY.
		/// </summary>
		[IndexerName("Markups")]
		[DispId(1010)]
		object this[[MarshalAs(UnmanagedType.Struct)] [In] object vReserved]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1010)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(1011)]
		bool MarkupsVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1011)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1011)]
			[param: In]
			set;
		}

		[DispId(1012)]
		bool NavigationBarVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1012)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1012)]
			[param: In]
			set;
		}

		[DispId(1013)]
		bool NotifyMissingFonts
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1013)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1013)]
			[param: In]
			set;
		}

		/// <summary>
		/// Both highlight and selection colors use the OLE_COLOR uint layout 0x00BBGGRR.
		/// </summary>
		[ComAliasName("stdole.OLE_COLOR")]
		[DispId(1014)]
		uint ObjectHighlightColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1014)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1014)]
			[param: ComAliasName("stdole.OLE_COLOR")]
			[param: In]
			set;
		}

		[DispId(1015)]
		bool ObjectHighlightingEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1015)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1015)]
			[param: In]
			set;
		}

		[ComAliasName("stdole.OLE_COLOR")]
		[DispId(1016)]
		uint ObjectSelectionColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1016)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1016)]
			[param: ComAliasName("stdole.OLE_COLOR")]
			[param: In]
			set;
		}

		[DispId(1017)]
		bool ObjectSelectionEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1017)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1017)]
			[param: In]
			set;
		}

		/// <summary>
		/// Both directions use VARIANT. A managed int is sent as VT_I4, a string as VT_BSTR and an
		/// array as a SAFEARRAY; the getter's result is unpacked the same way in reverse.
		/// </summary>
		[DispId(1018)]
		object ObjectsSelected
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1018)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1018)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		/// <summary>
		/// Plain 32-bit int with get and set; the shown code puts no range on it.
		/// </summary>
		[DispId(1019)]
		int PanIncrement
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1019)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1019)]
			[param: In]
			set;
		}

		/// <summary>
		/// OLE_COLOR uint, paired with the bool flags that follow it.
		/// </summary>
		[DispId(1020)]
		[ComAliasName("stdole.OLE_COLOR")]
		uint PaperColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1020)]
			[return: ComAliasName("stdole.OLE_COLOR")]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1020)]
			[param: ComAliasName("stdole.OLE_COLOR")]
			[param: In]
			set;
		}

		[DispId(1021)]
		bool PaperColorAsPublished
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1021)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1021)]
			[param: In]
			set;
		}

		[DispId(1022)]
		bool PaperTilesVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1022)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1022)]
			[param: In]
			set;
		}

		[DispId(1023)]
		bool PaperVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1023)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1023)]
			[param: In]
			set;
		}

		/// <summary>
		/// VARIANT property that can be read and assigned, unlike the read-only IDispatch
		/// collections after it.
		/// </summary>
		[DispId(1024)]
		object Section
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1024)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1024)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[param: In]
			set;
		}

		[DispId(1025)]
		object Sections
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1025)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(1026)]
		object SectionTypes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1026)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(1027)]
		bool ToolbarVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1027)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1027)]
			[param: In]
			set;
		}

		[DispId(1028)]
		bool UserInterfaceEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1028)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1028)]
			[param: In]
			set;
		}

		/// <summary>
		/// ZoomIncrement and ColorMode are 32-bit ints passed as is.
		/// </summary>
		[DispId(1029)]
		int ZoomIncrement
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1029)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1029)]
			[param: In]
			set;
		}

		[DispId(1030)]
		int ColorMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1030)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1030)]
			[param: In]
			set;
		}

		/// <summary>
		/// Parameterless calls; a failing HRESULT from either becomes an exception in the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1031)]
		void WaitForDocumentLoaded();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1032)]
		void WaitForSectionLoaded();

		/// <summary>
		/// Read-only BSTR properties, returned as managed strings after the marshaler frees the
		/// native copy.
		/// </summary>
		[DispId(1050)]
		string PublishedCoordinateSystemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1050)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1051)]
		string PublishedCoordinateSystemUnits
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1051)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Both arguments are 32-bit ints. The lower-case method names are used as written, both
		/// for early binding and for IDispatch name lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1060)]
		void initializeGPSDevice([In] int gpsRefreshInterval, [In] int comPort);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1061)]
		void disconnectGPSDevice();

		/// <summary>
		/// The flag is sent as VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1062)]
		void setAutoGPSMode([In] bool gpsOnOff);

		/// <summary>
		/// coordType is a 32-bit int; coordX and coordY are 64-bit doubles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1063)]
		void centerToCoordinates([In] int coordType, [In] double coordX, [In] double coordY);

		/// <summary>
		/// pSection and pView cross as VARIANTs, bWhiteBackground as VARIANT_BOOL, and nDc as a
		/// 32-bit int, like the device context in DrawToDC.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1064)]
		void PrintSection([MarshalAs(UnmanagedType.Struct)] [In] object pSection, [MarshalAs(UnmanagedType.Struct)] [In] object pView, [In] bool bWhiteBackground, [In] int nDc);
	}
}
