/*
 * Gives .NET code an early- or late-bound view of a COM viewer control's interface, so calls on a
 * runtime-callable wrapper are forwarded to the native object. No member has a managed body; the
 * runtime turns each property access or method call into either a vtable call in declaration order
 * or an IDispatch.Invoke using the member's DispId. Strings cross as BSTRs and colors as unsigned
 * 32-bit OLE_COLOR values. Object-typed members cross as VARIANTs, IDispatch or IUnknown pointers.
 * A caller gets this view by casting a COM object that implements the matching IID, then reads,
 * sets and calls members in whatever order the native object accepts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
    /// <summary>
    /// The Guid must equal the interface's IID in the COM type library, because a cast to this type
    /// performs a QueryInterface with it and throws InvalidCastException when the object does not
    /// implement it. With no InterfaceType attribute the runtime treats the interface as dual.
    /// Early-bound calls therefore use vtable slots numbered by the order of the members below, so
    /// that order must be kept exactly.
    /// </summary>
    [ComImport]
    [Guid("8A5E1971-62C6-4EA0-B943-6F2833F7AC2C")]
    [TypeLibType(4160)]
    public interface IAdDwfViewer : IAdViewer
    {
        /// <summary>
        /// Negative DispIds are reserved by OLE Automation for standard properties, and late-bound
        /// hosts look the back color up by this value. ComAliasName only records the stdole alias;
        /// the value still marshals as a plain 32-bit unsigned integer.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-501)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-501)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// A bool in a COM interop interface marshals as a VARIANT_BOOL, where the native true is
        /// -1 and false is 0, not as a 4-byte Win32 BOOL.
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
        /// Both accessors marshal through BSTR. A null managed string is sent as a null BSTR. A
        /// returned BSTR is copied into a managed string and then freed by the marshaler, so the
        /// caller owns nothing native.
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
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The returned IDispatch pointer is wrapped in a runtime-callable wrapper typed only as
        /// object. Callers must cast it or use dynamic, and it holds a COM reference until the
        /// wrapper is released or finalized.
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
        /// PreserveSig is not set, so a failing HRESULT from this or any other member below is
        /// raised as a managed exception, usually COMException, instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void ShowPrintDialog();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void NavigateToUrl([In] [MarshalAs(UnmanagedType.BStr)] string bstrUrl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void ExecuteCommand([In] [MarshalAs(UnmanagedType.BStr)] string bstrCommand);

        /// <summary>
        /// All five arguments are 32-bit integers passed by value: the device-context value, then
        /// the target rectangle's edges. For a 200 by 100 area at the origin the call is
        /// DrawToDC(dc, 0, 0, 200, 100).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void DrawToDC([In] int nDc, [In] int nLeft, [In] int nTop, [In] int nRight, [In] int nBottom);

        /// <summary>
        /// UnmanagedType.Struct marshals the result as a VARIANT. The runtime unboxes its contents
        /// into a managed value: VT_I4 becomes int, VT_BSTR becomes string, VT_DISPATCH becomes a
        /// wrapper and VT_EMPTY becomes null. Callers must test the runtime type before using the
        /// result.
        /// </summary>
        [DispId(200)]
        object _ActiveWindow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Uses the same VARIANT conversion as _ActiveWindow, so an empty variant arrives as null.
        /// </summary>
        [DispId(202)]
        object _ClientWindow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// This property and the next two are read-only BSTR properties. A null BSTR comes back as
        /// a null string, not an empty one, so callers should check for both.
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
        /// Setter only, so C# cannot read the value back. The argument is passed as an IUnknown
        /// pointer; a managed object is exposed through a COM-callable wrapper, and null sends a
        /// null pointer.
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
        /// Read-write BSTR property with the same null handling as SourcePath.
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
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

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
        /// The topic is passed in as a BSTR; the native object decides what a null or empty topic
        /// does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(303)]
        void _ShowHelp([In] [MarshalAs(UnmanagedType.BStr)] string bstrTopic);

        /// <summary>
        /// A null interface pointer from the object becomes null here, so check the result before
        /// casting it.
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
        /// Takes the same string command as ExecuteCommand plus one 32-bit integer. The integer is
        /// forwarded unchanged, and its meaning is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void ExecuteCommandEx([In] [MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] int lVal);

        /// <summary>
        /// OLE_COLOR packs red in the low byte, then green, then blue.
        /// ColorTranslator.ToOle(Color.Red) yields 255 (0x000000FF), which can be cast to uint and
        /// assigned here.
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
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL like EmbedSourceDocument. It is set independently of
        /// GradientBackgroundColor.
        /// </summary>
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
        /// The setter passes the managed value as an IDispatch pointer, and the getter wraps
        /// whatever pointer the object returns.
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
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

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
        /// ReservedProperty05 to ReservedProperty20, _ShowCIPDialog and ReservedMethod02 to
        /// ReservedMethod20 take DispIds 405 to 440 and a run of vtable slots, two per read-write
        /// property. Removing or reordering any of them shifts the slots of every later member,
        /// such as IndexPage and AddEventRelayer, so early-bound calls would land on other native
        /// functions.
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Each reserved property is a read-write VARIANT whose contents are converted as described
        /// for _ActiveWindow.
        /// </summary>
        [DispId(406)]
        object ReservedProperty06
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(406)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(406)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// No arguments and no result. Any failure surfaces as an exception, as with
        /// ShowPrintDialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(421)]
        void _ShowCIPDialog();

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
        /// DispIds jump from 440 to 1001 here; DispIds need not be contiguous, since only member
        /// order fixes the vtable slot.
        /// </summary>
        [DispId(1001)]
        string IndexPage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only IDispatch property, wrapped the same way as Viewer.
        /// </summary>
        [DispId(1002)]
        object MarkupEditor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// A string-keyed indexer. C# writes it as viewer[docInterface], where get returns and set
        /// stores a BSTR for that key. IndexerName makes the metadata property
        /// PreferredDocumentHandler, so reflection and other languages see that name instead of
        /// Item.
        /// </summary>
        [IndexerName("PreferredDocumentHandler")]
        [DispId(1003)]
        string this[[In] [MarshalAs(UnmanagedType.BStr)] string DocInterface]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1003)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Setter only, so the value cannot be read back through this interface.
        /// </summary>
        [DispId(1004)]
        string _FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1004)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The path travels as a BSTR; success or failure is reported only through the HRESULT,
        /// which is turned into an exception on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1005)]
        void SaveAs([In] [MarshalAs(UnmanagedType.BStr)] string newPathName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1006)]
        void _SetDirty();

        /// <summary>
        /// Write-only BSTR property. ProductName, the next member, is its read-only counterpart.
        /// </summary>
        [DispId(1007)]
        string PreferredProduct
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1007)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1008)]
        string ProductName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1008)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A parameterized property getter written as a plain method. SpecialName marks it as an
        /// accessor in metadata, but C# binds it to no property, so callers write
        /// get_ProductVersion(product). C# requires every indexer in a type to share one
        /// IndexerName, and this interface already uses PreferredDocumentHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1009)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ProductVersion([In] [MarshalAs(UnmanagedType.BStr)] string bProduct);

        /// <summary>
        /// Typed as a 32-bit int, not bool, so any integer value passes through unchanged in both
        /// directions.
        /// </summary>
        [DispId(1010)]
        int DragAndDropEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1010)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1010)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only IDispatch property. Null is returned when the object gives back a null
        /// pointer.
        /// </summary>
        [DispId(1011)]
        object ECompositeViewer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1011)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Marshals the argument as the COM interface pointer for IAdEventRelayer. A managed
        /// implementation is exposed through a COM-callable wrapper, which keeps the managed object
        /// alive while the native side holds a reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1012)]
        void AddEventRelayer([In] [MarshalAs(UnmanagedType.Interface)] IAdEventRelayer piEventRelayer);
    }
}
