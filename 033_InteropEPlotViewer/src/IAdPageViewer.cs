/*
 * Exposes an unmanaged page viewer component to .NET as an imported COM dual interface, so managed
 * code can read and set its display settings, reach the objects it returns and drive commands such
 * as printing, view changes and point transforms. No member has a managed body: each accessor and
 * method is an InternalCall that the runtime routes to the COM object the caller holds.
 * Early-bound calls go through vtable slots that follow the declaration order below. Late-bound
 * callers use the DispId on each member instead. Members with DispIds from 201 upward are flagged
 * hidden but are reached the same way.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EPlotViewer
{
    /// <summary>
    /// The Guid is the interface IID the runtime asks the COM object for, so a cast to
    /// IAdPageViewer only succeeds if the object answers to this exact value; otherwise it throws
    /// InvalidCastException. FDual allows both vtable and IDispatch access, and ComImport marks the
    /// interface as defined outside managed code.
    /// </summary>
    [Guid("D05F7AE6-1DC2-45F2-AD17-4028E45E8DFB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IAdPageViewer
    {
        /// <summary>
        /// OLE_COLOR crosses as a plain 32-bit unsigned value; ComAliasName only records the type
        /// library alias and converts nothing. Red sits in the low byte, so 0x000000FF is pure red
        /// and 0x00FF0000 is pure blue. System.Drawing.ColorTranslator.FromOle and ToOle convert to
        /// and from Color. PaperColor, HyperlinkColor, ObjectHighlightColor, ObjectSelectedColor
        /// and SwapColors use the same encoding.
        /// </summary>
        [DispId(1)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// DocumentLoaded has no setter, so assigning it does not compile. Like every bool member
        /// here without MarshalAs, it is marshaled as a COM VARIANT_BOOL, where true crosses as -1.
        /// </summary>
        [DispId(2)]
        bool DocumentLoaded
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        bool HighlightLinks
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns an IDispatch reference wrapped in a runtime callable wrapper, and its members
        /// are not declared in this interface. Callers reach them late-bound, for example through
        /// dynamic, or by casting to a matching imported interface. Links, NamedViews, ObjectNodes,
        /// Pages, Document and MissingFonts are returned the same way.
        /// </summary>
        [DispId(4)]
        object Layers
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Links
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        bool LinksEnabled
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(7)]
        object NamedViews
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(8)]
        bool NotifyMissingFonts
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(9)]
        object ObjectNodes
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object marshals the value as a VARIANT, so Page takes and
        /// returns whatever variant type the component uses rather than one fixed CLR type. Check
        /// the runtime type of the result before casting it.
        /// </summary>
        [DispId(10)]
        object Page
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(11)]
        object Pages
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        bool PageLoaded
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is a 16-bit unsigned value, so only 0 through 65535 fit. An int such as 70000 needs
        /// an explicit cast and either wraps to 4464 when unchecked or throws OverflowException in
        /// a checked context. ZoomIncrement uses the same type.
        /// </summary>
        [DispId(13)]
        ushort PanIncrement
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(14)]
        bool PaperVisible
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(15)]
        bool TilesVisible
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(16)]
        bool ToolbarVisible
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(17)]
        bool UserInterfaceEnabled
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// View has both a getter and a setter, each marshaled as an IDispatch reference, whereas
        /// SetView below takes numeric bounds instead of an object.
        /// </summary>
        [DispId(18)]
        object View
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(19)]
        ushort ZoomIncrement
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(20)]
        object Document
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// DocumentName is get-only and returns a BSTR converted to a managed string. The hidden
        /// _DocumentName with DispId 220 is a separate, set-only member, so a name can only be
        /// written through that one.
        /// </summary>
        [DispId(21)]
        string DocumentName
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(22)]
        object MissingFonts
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(23)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint PaperColor
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        [DispId(24)]
        bool SingleClickHyperlink
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(25)]
        bool HyperlinkTooltipsVisible
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(26)]
        bool MarkupsVisible
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(27)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint HyperlinkColor
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        [DispId(28)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ObjectHighlightColor
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        [DispId(29)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ObjectSelectedColor
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// None of these members uses PreserveSig, so the runtime checks every HRESULT and raises a
        /// failure code as a COMException or a mapped .NET exception instead of returning it. This
        /// holds for every method and accessor in the interface. The command string is passed as a
        /// BSTR.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommand([In] [MarshalAs(UnmanagedType.BStr)] string bstrCommand);

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Print();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreColors();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBlackAndWhite();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetClearScale();

        /// <summary>
        /// Bounds come in left, bottom, right, top order, not the left, top, right, bottom order of
        /// System.Drawing rectangles. Passing top before bottom hands the component different
        /// bounds. PrintEx takes its rectangle in the same order.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetView([In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop);

        /// <summary>
        /// Both colors use the OLE_COLOR encoding described on BackColor. For example, passing
        /// 0x00000000 and then 0x00FFFFFF gives black as the old color and white as the new one.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SwapColors([In] [ComAliasName("stdole.OLE_COLOR")] uint cOldColor, [In] [ComAliasName("stdole.OLE_COLOR")] uint cNewColor);

        /// <summary>
        /// Both points travel by reference as VARIANTs. SrcPoint is marked In only, so the
        /// marshaler does not copy changes made by the callee back into it. DstPoint is In and Out
        /// and carries the result back into the caller's variable.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPoint([In] [MarshalAs(UnmanagedType.Struct)] ref object SrcPoint, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object DstPoint);

        /// <summary>
        /// DispId 114 is declared between 108 and 109. DispIds need not follow declaration order,
        /// but vtable slots do, so moving this declaration would shift every later early-bound
        /// call. SrcPnt is passed as a pointer to one double, and DstPnt receives one double
        /// written by the callee. SrcType and DstType are 16-bit codes whose values this interface
        /// does not name.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointC([In] ushort SrcType, [In] ref double SrcPnt, [In] ushort DstType, out double DstPnt);

        /// <summary>
        /// The call is synchronous, so the calling thread waits until the component returns from
        /// it.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WaitForPageLoaded();

        /// <summary>
        /// nDc is a 32-bit int and the rectangle follows the same left, bottom, right, top order as
        /// SetView. bWhiteBackground crosses as VARIANT_BOOL like the other bool arguments.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintEx([In] int nDc, [In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop, [In] bool bWhiteBackground);

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SimplePrint([In] bool bFullPage, [In] bool bWhiteBackground);

        /// <summary>
        /// nX and nY are 32-bit ints. The result is an IDispatch reference, or null if the
        /// component returns no object, and like the collection getters it needs late binding to
        /// use.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Select([In] int nX, [In] int nY);

        /// <summary>
        /// As with ExecuteCommand, the command is passed as a BSTR; bShow crosses as VARIANT_BOOL.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowCommand([In] [MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] bool bShow);

        /// <summary>
        /// FHidden hides this member from type library object browsers, but it keeps its vtable
        /// slot and is still callable. _EnablePrint has only a setter, so C# code can assign it but
        /// cannot read it; _EnableOpen and _DocumentName follow the same pattern.
        /// </summary>
        [DispId(201)]
        bool _EnablePrint
        {
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a VARIANT, so the CLR type of the result depends on what the component puts in
        /// it. _LocalizedResourceHandle is returned the same way.
        /// </summary>
        [DispId(202)]
        object _FrameWindow
        {
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// _LayersOff and _LayersOn are read and written as BSTR strings. A null assigned from C#
        /// crosses as a null BSTR.
        /// </summary>
        [DispId(203)]
        string _LayersOff
        {
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(204)]
        string _LayersOn
        {
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(205)]
        object _LocalizedResourceHandle
        {
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(207)]
        string _PageDescriptor
        {
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// IndexerName gives this indexer the metadata name _Params, so C# callers write
        /// viewer[type] while other languages see the _Params name. Both get and set go through
        /// DispId 210 with a 32-bit unsigned key.
        /// </summary>
        [IndexerName("_Params")]
        [DispId(210)]
        string this[[In] uint paramsType]
        {
            [DispId(210)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(210)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(212)]
        string _SourcePath
        {
            [DispId(212)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(212)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _StateManager is read and written as an IDispatch reference, like View.
        /// </summary>
        [DispId(213)]
        object _StateManager
        {
            [DispId(213)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(213)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(214)]
        bool _StreamWhenLoading
        {
            [DispId(214)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [DispId(214)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }

        [DispId(215)]
        bool _TilesEnabled
        {
            [DispId(215)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [DispId(215)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }

        /// <summary>
        /// _View is a BSTR string with its own DispId 216, separate from the View object property
        /// with DispId 18, so the two are not interchangeable.
        /// </summary>
        [DispId(216)]
        string _View
        {
            [DispId(216)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(216)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _IsPrinting and _IsGreeking are get-only bools, so assigning them does not compile.
        /// </summary>
        [DispId(218)]
        bool _IsPrinting
        {
            [DispId(218)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [DispId(219)]
        bool _IsGreeking
        {
            [DispId(219)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [DispId(220)]
        string _DocumentName
        {
            [DispId(220)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _ConfigDir is get-only and returns a BSTR as a managed string.
        /// </summary>
        [DispId(221)]
        string _ConfigDir
        {
            [DispId(221)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(222)]
        bool _EnableOpen
        {
            [DispId(222)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }

        /// <summary>
        /// Hidden methods from DispId 301 up follow the same failure rule as the public ones: an
        /// error HRESULT is thrown as an exception.
        /// </summary>
        [DispId(301)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _AbortPageLoad();

        /// <summary>
        /// bApplicationShutdown crosses as VARIANT_BOOL.
        /// </summary>
        [DispId(302)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _AbortDocumentLoad([In] bool bApplicationShutdown);

        [DispId(306)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _DisplayPage([In] [MarshalAs(UnmanagedType.BStr)] string bstr_page_descriptor);

        /// <summary>
        /// pIDispAdPage is marshaled as an IDispatch pointer, so a COM object read from one of the
        /// IDispatch getters here can be passed straight through. bPrinting crosses as
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(307)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _LoadPage([In] [MarshalAs(UnmanagedType.IDispatch)] object pIDispAdPage, [In] bool bPrinting);

        /// <summary>
        /// X and Y are converted in place: the caller passes a point and reads the converted values
        /// back from the same variables. For example, after double x = 10, y = 20;
        /// viewer._PaperToScreen(ref x, ref y); the results are in x and y. _ScreenToPaper at
        /// DispId 311 has the same in-place contract.
        /// </summary>
        [DispId(308)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _PaperToScreen([In] [Out] ref double X, [In] [Out] ref double Y);

        [DispId(309)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _Print();

        [DispId(311)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _ScreenToPaper([In] [Out] ref double X, [In] [Out] ref double Y);

        /// <summary>
        /// hThread is marshaled as a VARIANT, so whatever value is passed is boxed into an object
        /// and converted to a variant by the marshaler.
        /// </summary>
        [DispId(312)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _SetReaderThreadHandle([In] [MarshalAs(UnmanagedType.Struct)] object hThread);

        /// <summary>
        /// This is the last declaration, so it holds the final vtable slot. Adding members after it
        /// keeps every earlier slot unchanged, while inserting above it would shift them.
        /// </summary>
        [DispId(313)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void _SaveHistory();
    }
}
