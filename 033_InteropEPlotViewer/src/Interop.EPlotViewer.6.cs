/*
 * Declares the managed side of a COM dual interface for a page viewer control, so that .NET code
 * can drive the native object through a runtime callable wrapper. No member has a managed body:
 * each is marked InternalCall and forwards to the COM object. Early-bound callers reach the native
 * function through the vtable slot given by the member's position in this declaration. Late-bound
 * callers use the IDispatch member ID in its DispId attribute. Values cross the boundary as BSTR
 * strings, VARIANTs (object marked Struct), IDispatch or IUnknown pointers, OLE_COLOR uints and
 * VARIANT_BOOL booleans. The interface keeps no state of its own, and casting a COM object to it
 * triggers a QueryInterface for the Guid below.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EPlotViewer
{
    /// <summary>
    /// The Guid is the IID the runtime asks for in QueryInterface when an object is cast to this
    /// interface. It must match the native type library exactly, or the cast throws
    /// InvalidCastException. FDual with FDispatchable records that the native object offers both
    /// vtable and IDispatch access. The CLR does not merge inherited COM interface members into a
    /// derived vtable, so this declaration has to list every slot itself, in native order.
    /// Inserting, removing or reordering any member shifts every later slot and sends calls to the
    /// wrong native function.
    /// </summary>
    [Guid("1652949F-BA03-4381-AF80-5242901D4A7C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IAdPageViewer2 : IAdViewer
    {
        /// <summary>
        /// DispId -501 is the standard OLE ID for the stock BackColor property, so containers that
        /// set stock properties by ID reach this member. The uint holds an OLE_COLOR: for an RGB
        /// value the low three bytes are red, green and blue, so 0x000000FF is pure red and
        /// 0x00FF0000 pure blue. A value whose high byte is 0x80 names a system color by index
        /// instead.
        /// </summary>
        [DispId(-501), ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [DispId(-501), MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(-501), MethodImpl(MethodImplOptions.InternalCall)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        /// <summary>
        /// Booleans in this interface carry no MarshalAs, so the COM marshaller sends them as
        /// VARIANT_BOOL, with true as -1 and false as 0. Callers still pass and receive plain C#
        /// bools.
        /// </summary>
        [DispId(3)]
        bool EmbedSourceDocument { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The string crosses as a BSTR. On set the marshaller allocates a BSTR copy and frees it
        /// after the call; on get it turns the returned BSTR into a .NET string and frees the
        /// native one. A null C# string goes across as a null BSTR.
        /// </summary>
        [DispId(1)]
        string SourcePath { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// A returned IDispatch pointer arrives as a runtime callable wrapper typed as object, or
        /// as null if the native side returns a null pointer. Callers cast it to a concrete
        /// interface or use late binding to reach its members.
        /// </summary>
        [DispId(2)]
        object Viewer { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Methods here return void because the runtime consumes the native HRESULT: with no
        /// PreserveSig, a failure HRESULT is turned into a managed exception such as COMException
        /// rather than a return value.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowPrintDialog();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NavigateToUrl([In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);

        /// <summary>
        /// The command is a free-form BSTR whose accepted values are defined by the native control;
        /// this declaration only forwards the string.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommand([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand);

        /// <summary>
        /// The device context travels as a 32-bit int rather than an IntPtr, so the caller converts
        /// the handle value itself. The four bounds follow in left, top, right, bottom order.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawToDC([In] int nDc, [In] int nLeft, [In] int nTop, [In] int nRight, [In] int nBottom);

        /// <summary>
        /// UnmanagedType.Struct on an object means the value crosses as a VARIANT, and the
        /// marshaller maps the variant type to a .NET type on return. VT_EMPTY becomes null, VT_I4
        /// an int and VT_DISPATCH a COM object, so callers must check the runtime type before
        /// casting.
        /// </summary>
        [DispId(200)]
        object _ActiveWindow { [DispId(200), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(202)]
        object _ClientWindow { [DispId(202), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(203)]
        string _DocumentParams { [DispId(203), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(204)]
        string _HistoryParams { [DispId(204), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(205)]
        string _LocalFilePath { [DispId(205), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// _SourceStream has only a setter, so C# code can assign it but never read it back. The
        /// value is sent as an IUnknown pointer: a COM object passes its own interface, while a
        /// managed object is exposed through a COM callable wrapper.
        /// </summary>
        [DispId(206)]
        object _SourceStream { [DispId(206), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

        /// <summary>
        /// _ViewerParams is read-write, unlike the read-only _DocumentParams and _HistoryParams
        /// strings above it.
        /// </summary>
        [DispId(201)]
        string _ViewerParams { [DispId(201), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(201), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(300)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _GoBack();

        [DispId(301)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _GoForward();

        [DispId(302)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _SaveHistory();

        [DispId(303)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _ShowHelp([In, MarshalAs(UnmanagedType.BStr)] string bstrTopic);

        /// <summary>
        /// DocumentHandler is read-only; like the other IDispatch getters it may come back null and
        /// should be checked before use.
        /// </summary>
        [DispId(106)]
        object DocumentHandler { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(107)]
        string DocumentType { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// ExecuteCommandEx is a separate member (DispId 108) from ExecuteCommand (DispId 104). It
        /// passes the same BSTR command plus one int value.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommandEx([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] int lVal);

        /// <summary>
        /// GradientBackgroundColor uses the same OLE_COLOR layout as BackColor, so 0x00808080 is a
        /// mid grey built from 0x80 in each of the blue, green and red bytes.
        /// </summary>
        [DispId(401), ComAliasName("stdole.OLE_COLOR")]
        uint GradientBackgroundColor { [DispId(401), MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(401), MethodImpl(MethodImplOptions.InternalCall)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [DispId(402)]
        bool GradientBackgroundEnabled { [DispId(402), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(402), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Setting ContextMenu sends an IDispatch pointer. A managed object assigned here is
        /// exposed through a COM callable wrapper, and null sends a null pointer.
        /// </summary>
        [DispId(403)]
        object ContextMenu { [DispId(403), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(403), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(404)]
        bool CanvasEmpty { [DispId(404), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(404), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The ReservedProperty and ReservedMethod members occupy DispIds 405 through 440 in
        /// unbroken sequence, apart from _ShowCIPDialog at 421. Each also holds a vtable slot, so
        /// they must stay in place even if nothing calls them: dropping one would move every later
        /// member onto the wrong native function.
        /// </summary>
        [DispId(405)]
        object ReservedProperty05 { [DispId(405), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(405), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(406)]
        object ReservedProperty06 { [DispId(406), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(406), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(407)]
        object ReservedProperty07 { [DispId(407), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(407), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(408)]
        object ReservedProperty08 { [DispId(408), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(408), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(409)]
        object ReservedProperty09 { [DispId(409), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(409), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(410)]
        object ReservedProperty10 { [DispId(410), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(410), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(411)]
        object ReservedProperty11 { [DispId(411), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(411), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(412)]
        object ReservedProperty12 { [DispId(412), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(412), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(413)]
        object ReservedProperty13 { [DispId(413), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(413), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(414)]
        object ReservedProperty14 { [DispId(414), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(414), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(415)]
        object ReservedProperty15 { [DispId(415), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(415), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(416)]
        object ReservedProperty16 { [DispId(416), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(416), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(417)]
        object ReservedProperty17 { [DispId(417), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(417), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(418)]
        object ReservedProperty18 { [DispId(418), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(418), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(419)]
        object ReservedProperty19 { [DispId(419), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(419), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(420)]
        object ReservedProperty20 { [DispId(420), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(420), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// _ShowCIPDialog sits at DispId 421, between ReservedProperty20 at 420 and
        /// ReservedMethod02 at 422, so its position in the declaration is fixed by that sequence.
        /// </summary>
        [DispId(421)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _ShowCIPDialog();

        [DispId(422)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod02();

        [DispId(423)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod03();

        [DispId(424)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod04();

        [DispId(425)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod05();

        [DispId(426)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod06();

        [DispId(427)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod07();

        [DispId(428)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod08();

        [DispId(429)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod09();

        [DispId(430)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod10();

        [DispId(431)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod11();

        [DispId(432)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod12();

        [DispId(433)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod13();

        [DispId(434)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod14();

        [DispId(435)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod15();

        [DispId(436)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod16();

        [DispId(437)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod17();

        [DispId(438)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod18();

        [DispId(439)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod19();

        [DispId(440)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod20();

        /// <summary>
        /// From here, DispIds are grouped by hundreds: 1001–1028 are properties, 1101–1114 methods,
        /// and the 1200, 1300 and 1400 blocks hidden members. A new member's DispId must match the
        /// one the native type library assigns, not merely the next free number.
        /// </summary>
        [DispId(1001)]
        object Document
        {
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// DocumentLoaded, like DocumentName and PageLoaded below, has only a getter, so assigning
        /// it from C# is a compile error.
        /// </summary>
        [DispId(1002)]
        bool DocumentLoaded
        {
            [DispId(1002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1003)]
        string DocumentName
        {
            [DispId(1003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1004)]
        bool HighlightLinks
        {
            [DispId(1004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// HyperlinkColor takes the same OLE_COLOR layout, so 0x0000FF00 is pure green and
        /// 0x00FFFFFF white.
        /// </summary>
        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1005)]
        uint HyperlinkColor
        {
            [DispId(1005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(1005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        [DispId(1006)]
        bool HyperlinkTooltipsVisible
        {
            [DispId(1006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Layers, Links, MissingFonts, NamedViews, ObjectNodes and Pages are read-only IDispatch
        /// getters. Each call returns a wrapper for whatever object the control hands back at that
        /// moment.
        /// </summary>
        [DispId(1007)]
        object Layers
        {
            [DispId(1007)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1008)]
        object Links
        {
            [DispId(1008)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1009)]
        bool LinksEnabled
        {
            [DispId(1009)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1009)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1010)]
        bool MarkupsVisible
        {
            [DispId(1010)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1010)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1011)]
        object MissingFonts
        {
            [DispId(1011)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1012)]
        object NamedViews
        {
            [DispId(1012)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1013)]
        bool NotifyMissingFonts
        {
            [DispId(1013)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1013)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1014)]
        uint ObjectHighlightColor
        {
            [DispId(1014)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(1014)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        [DispId(1015)]
        object ObjectNodes
        {
            [DispId(1015)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1016)]
        uint ObjectSelectedColor
        {
            [DispId(1016)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(1016)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// Page reads and writes a VARIANT, so the setter accepts any value the marshaller can turn
        /// into one: an int becomes VT_I4, a string VT_BSTR and a double VT_R8. Which variant types
        /// the control accepts is up to the control. The getter returns whatever type the control
        /// stored, so callers should not assume it matches what they set.
        /// </summary>
        [DispId(1017)]
        object Page
        {
            [DispId(1017)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(1017)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(1018)]
        object Pages
        {
            [DispId(1018)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1019)]
        bool PageLoaded
        {
            [DispId(1019)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// PanIncrement and ZoomIncrement are plain 32-bit ints passed by value with no range
        /// enforced by this declaration.
        /// </summary>
        [DispId(1020)]
        int PanIncrement
        {
            [DispId(1020)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1020)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1021)]
        uint PaperColor
        {
            [DispId(1021)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(1021)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        [DispId(1022)]
        bool PaperVisible
        {
            [DispId(1022)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1022)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1023)]
        bool SingleClickHyperlink
        {
            [DispId(1023)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1023)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1024)]
        bool TilesVisible
        {
            [DispId(1024)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1024)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1025)]
        bool ToolbarVisible
        {
            [DispId(1025)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1025)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1026)]
        bool UserInterfaceEnabled
        {
            [DispId(1026)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1026)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// View, unlike the hidden _View string property further down, exchanges an IDispatch
        /// object, and the two use separate DispIds (1027 and 1217).
        /// </summary>
        [DispId(1027)]
        object View
        {
            [DispId(1027)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(1027)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(1028)]
        int ZoomIncrement
        {
            [DispId(1028)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1028)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// hDc is passed by reference, so the marshaller sends a pointer to the caller's
        /// _RemotableHandle value. The four doubles come in left, bottom, right, top order, unlike
        /// DrawToDC's left, top, right, bottom, and the tagRECT is passed by value after them.
        /// </summary>
        [DispId(1101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Print([In, ComAliasName("Interop.EPlotViewer.wireHDC")] ref _RemotableHandle hDc, [In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop, [In] tagRECT rectClient, [In] bool bWhiteBackground);

        /// <summary>
        /// PrintEx takes the device context as an int, keeps Print's left, bottom, right, top order
        /// for the doubles, and drops the client rectangle.
        /// </summary>
        [DispId(1102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintEx([In] int nDc, [In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop, [In] bool bWhiteBackground);

        [DispId(1103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreColors();

        /// <summary>
        /// Select passes two int coordinates and returns an IDispatch. A null native pointer comes
        /// back as null, so callers should check the result before using it.
        /// </summary>
        [DispId(1104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Select([In] int nX, [In] int nY);

        [DispId(1105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBlackAndWhite();

        [DispId(1106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetClearScale();

        /// <summary>
        /// SetView uses the same left, bottom, right, top order as Print, so a view from (0, 0) to
        /// (100, 50) is passed as 0, 0, 100, 50.
        /// </summary>
        [DispId(1107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetView([In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop);

        [DispId(1108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowCommand([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] bool bShow);

        [DispId(1109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SimplePrint([In] bool bFullPage, [In] bool bWhiteBackground);

        /// <summary>
        /// Both arguments are OLE_COLOR values. For example, passing black and white sends
        /// 0x00000000 and 0x00FFFFFF as the two uints.
        /// </summary>
        [DispId(1110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SwapColors([In, ComAliasName("stdole.OLE_COLOR")] uint cOldColor, [In, ComAliasName("stdole.OLE_COLOR")] uint cNewColor);

        /// <summary>
        /// SrcPoint is a VARIANT passed by reference and marked input only. DstPoint is in/out: its
        /// current value is sent to the control, and whatever the control writes is converted back
        /// into the caller's object variable.
        /// </summary>
        [DispId(1111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPoint([In, MarshalAs(UnmanagedType.Struct)] ref object SrcPoint, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object DstPoint);

        /// <summary>
        /// SrcPnt passes the address of one double. DstPnt is out, so the caller's variable is
        /// written on return and needs no initial value. SrcType and DstType are plain ints whose
        /// meanings the native control defines.
        /// </summary>
        [DispId(1112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointC([In] int SrcType, [In] ref double SrcPnt, [In] int DstType, out double DstPnt);
        
        [DispId(1113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPoint2([In] int SrcType, [In] double SrcX, [In] double SrcY, [In] double SrcZ, [In] int DstType, [MarshalAs(UnmanagedType.Struct)] out object DstX, [MarshalAs(UnmanagedType.Struct)] out object DstY, [MarshalAs(UnmanagedType.Struct)] out object DstZ);

        [DispId(1114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForPageLoaded();

        /// <summary>
        /// Every member from here to the end of the interface carries FHidden, which keeps it out
        /// of type-library browsers and member lists. Hidden members remain fully callable from C#.
        /// </summary>
        [DispId(1201)]
        string _ConfigDir
        {
            [DispId(1201)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// _DocumentName is write-only, while DocumentName (DispId 1003) is read-only. They are
        /// separate native members, not two accessors of one property.
        /// </summary>
        [DispId(1202)]
        string _DocumentName
        {
            [DispId(1202)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _EnableOpen and _EnablePrint are write-only booleans: C# code can switch them but cannot
        /// read back the current setting through this interface.
        /// </summary>
        [DispId(1203)]
        bool _EnableOpen
        {
            [DispId(1203)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1204)]
        bool _EnablePrint
        {
            [DispId(1204)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1205)]
        object _FrameWindow
        {
            [DispId(1205)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1206)]
        bool _IsPrinting
        {
            [DispId(1206)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1207)]
        bool _IsGreeking
        {
            [DispId(1207)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// _LayersOff and _LayersOn are separate read-write BSTR properties (DispIds 1208 and
        /// 1209). The format of their strings is defined by the native control.
        /// </summary>
        [DispId(1208)]
        string _LayersOff
        {
            [DispId(1208)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1208)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1209)]
        string _LayersOn
        {
            [DispId(1209)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1209)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1210)]
        object _LocalizedResourceHandle
        {
            [DispId(1210)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1211)]
        string _PageDescriptor
        {
            [DispId(1211)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1211)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IndexerName("_Params") gives the C# indexer the metadata name _Params. C# callers write
        /// viewer[paramsType], while late-bound callers see a parameterized property named _Params
        /// with DispId 1212. The int argument selects which string is read or written, and its
        /// valid values are set by the native control.
        /// </summary>
        [IndexerName("_Params")]
        [DispId(1212)]
        string this[[In] int paramsType]
        {
            [DispId(1212)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1212)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _SourcePath (DispId 1213) is a separate member from SourcePath (DispId 1); names that
        /// differ only by a leading underscore reach different native functions.
        /// </summary>
        [DispId(1213)]
        string _SourcePath
        {
            [DispId(1213)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1213)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _StateManager exchanges an IDispatch pointer both ways. The getter returns a wrapper or
        /// null, and the setter sends the assigned object's IDispatch or a null pointer.
        /// </summary>
        [DispId(1214)]
        object _StateManager
        {
            [DispId(1214)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(1214)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(1215)]
        bool _StreamWhenLoading
        {
            [DispId(1215)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1215)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1216)]
        bool _TilesEnabled
        {
            [DispId(1216)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1216)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1217)]
        string _View
        {
            [DispId(1217)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1217)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1301)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _AbortPageLoad();

        /// <summary>
        /// The single flag goes across as a VARIANT_BOOL, like every other bool in this interface.
        /// </summary>
        [DispId(1302)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _AbortDocumentLoad([In] bool bApplicationShutdown);

        [DispId(1303)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _DisplayPage([In, MarshalAs(UnmanagedType.BStr)] string bstr_page_descriptor);

        /// <summary>
        /// bHandled is passed by reference, so the control receives a pointer to a VARIANT_BOOL.
        /// The link object and index travel by value ahead of it.
        /// </summary>
        [DispId(1304)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _DoExecuteURL([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageLink, [In] int index, [In] ref bool bHandled);

        /// <summary>
        /// _DoSelectObject, _DoLeaveObject and _DoOverObject each pass one IDispatch. A managed
        /// argument is exposed through a COM callable wrapper, and null sends a null pointer.
        /// </summary>
        [DispId(1305)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _DoSelectObject([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode);

        [DispId(1306)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _DoLeaveObject([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode);

        /// <summary>
        /// _DoLeaveURL and _DoOverURL share one layout: two int coordinates, then the link object,
        /// then bHandled by reference. This differs from _DoExecuteURL, which takes an index
        /// instead of coordinates.
        /// </summary>
        [DispId(1307)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _DoLeaveURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageLink, [In] ref bool bHandled);
        
        [DispId(1308)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _DoOverObject([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode);

        [DispId(1309)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _DoOverURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageLink, [In] ref bool bHandled);

        /// <summary>
        /// _LoadPage passes the page as IDispatch together with a VARIANT_BOOL printing flag.
        /// </summary>
        [DispId(1310)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _LoadPage([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispAdPage, [In] bool bPrinting);

        /// <summary>
        /// X and Y are in/out references: the caller's values are sent, and the values the control
        /// writes replace them in the same variables. For example, after setting x = 10 and y = 20
        /// and calling this, x and y hold the control's results, so copy them first if the
        /// originals are still needed.
        /// </summary>
        [DispId(1311)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _PaperToScreen([In, Out] ref double X, [In, Out] ref double Y);

        /// <summary>
        /// _Print extends Print's parameter list with two more booleans and outSideEdges.
        /// outSideEdges is a single unsigned byte, so only values from 0 to 255 can be passed.
        /// </summary>
        [DispId(1312)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _Print([In, ComAliasName("Interop.EPlotViewer.wireHDC")] ref _RemotableHandle dc, [In] double Left, [In] double Bottom, [In] double Right, [In] double Top, [In] tagRECT clientRect, [In] bool bkWhite, [In] bool backPageOn, [In] bool maintainAspectRatio, [In] byte outSideEdges);

        /// <summary>
        /// _ScreenToPaper uses the same in/out pattern as _PaperToScreen, overwriting the caller's
        /// X and Y with the control's results.
        /// </summary>
        [DispId(1313)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _ScreenToPaper([In, Out] ref double X, [In, Out] ref double Y);
        
        /// <summary>
        /// The thread handle is passed as a VARIANT, so the .NET type of the argument decides which
        /// variant type the control receives.
        /// </summary>
        [DispId(1314)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _SetReaderThreadHandle([In, MarshalAs(UnmanagedType.Struct)] object hThread);

        [DispId(1401)]
        object _Canvas
        {
            [DispId(1401)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// _FileName also carries FRestricted, which keeps it from macro and scripting languages
        /// that honour the flag; C# can still call it. It is write-only.
        /// </summary>
        [DispId(1402)]
        string _FileName
        {
            [DispId(1402)]
            [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _SelectedSheets is write-only and takes a VARIANT, so any value the marshaller can
        /// convert may be assigned.
        /// </summary>
        [DispId(1403)]
        object _SelectedSheets
        {
            [DispId(1403)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// State and Data are VARIANTs, so any marshallable value can be passed. A null object goes
        /// across as an empty VARIANT (VT_EMPTY).
        /// </summary>
        [DispId(1404)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _CndUpdateUiItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object State, [In, MarshalAs(UnmanagedType.Struct)] object Data);

        /// <summary>
        /// The tool stack comes back as a VARIANT converted to object. Because there is no
        /// PreserveSig, a failure HRESULT throws instead of returning a value.
        /// </summary>
        [DispId(1405)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object _GetToolStack();

        [DispId(1406)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _InvalidateControl();

        [DispId(1407)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _GetPreferences();

        [DispId(1408)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _PutPreferences();

        [DispId(1409)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _RestoreDefaultPreferences();
        
        /// <summary>
        /// The @ prefix lets the C# keyword checked serve as a parameter name. The metadata name
        /// stays checked, which is what late-bound callers using named arguments see.
        /// </summary>
        [DispId(1410)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _SetUICommandToggle([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool @checked);

        /// <summary>
        /// _ShowErrorDialog and _ShowWarningDialog share the same layout: two ints, a BSTR function
        /// name and an int line number.
        /// </summary>
        [DispId(1411)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _ShowErrorDialog([In] int error_group, [In] int error_number, [In, MarshalAs(UnmanagedType.BStr)] string function, [In] int line);

        [DispId(1412)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _ShowWarningDialog([In] int error_group, [In] int error_number, [In, MarshalAs(UnmanagedType.BStr)] string function, [In] int line);

        /// <summary>
        /// Name is marshalled as LPWStr, a null-terminated UTF-16 pointer rather than a BSTR. The
        /// pointer is only guaranteed valid for the duration of the call.
        /// </summary>
        [DispId(1413)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _UIMapCommands([In] int itemID, [In, MarshalAs(UnmanagedType.LPWStr)] string Name, [In] int bitmap, [In] bool Show);

        /// <summary>
        /// This flag is declared as an explicit put method followed by a get method rather than as
        /// a C# property, so callers invoke the two methods directly. Their slot order, put first
        /// and then get, must be kept as declared. Both carry FRestricted as well as FHidden.
        /// </summary>
        [DispId(1414)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void put__MarkupStatusHighlightVisible([In] bool Visible);

        /// <summary>
        /// The out bool receives the VARIANT_BOOL written by the native call, converted on return,
        /// so the caller's variable needs no initial value.
        /// </summary>
        [DispId(1415)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        void get__MarkupStatusHighlightVisible(out bool Visible);
    }
}
